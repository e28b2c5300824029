/*
 * Iron planet that removes itself after DestoryCd seconds (25 by default), or sooner when Die is
 * called, which leaves an explosion at its position and rotation.
 */
using UnityEngine;

public class IronPlanet : MonoBehaviour
{
    public GameObject Explosion;//爆炸

    public float DestoryTime;
    public float DestoryCd = 25;
    void Update()
    {
        if (DestoryTime >= DestoryCd)
        {
            Destroy(this.gameObject);
        }
        else
        {
            DestoryTime += Time.deltaTime;
        }
    }
    public void Die()
    {

        Instantiate(Explosion, transform.position, Quaternion.Euler(transform.eulerAngles));
        Destroy(this.gameObject);
    }


}
