/*
 * Destroys its object DestoryCd seconds (3 by default) after it appears.
 */
using UnityEngine;

public class PrefabDestory : MonoBehaviour
{

    public float DestoryTime;
    public float DestoryCd = 3;//大爆炸动画时间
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
}
