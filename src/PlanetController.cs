/*
 * Drifts the object in a direction picked at random in Start, moving it in FixedUpdate in world
 * space.
 */
using UnityEngine;

public class PlanetController : MonoBehaviour
{
    public float speed = 3;
    public Vector2 Dir = Vector2.zero;
    
    void Start()
    {
       
        Dir = new Vector2(Random.Range(-1f, 1f), Random.Range(-1f, 1f));
        if(-0.5f < Dir.x || Dir.x < 0.5f)
            Dir.x += 0.5f;
        if (-0.5f < Dir.y || Dir.y < 0.5f)
            Dir.y += 0.5f;

    }

 
    void FixedUpdate()
    {
        // Each axis moves Dir × speed units per second; with speed 3 and Dir.x 0.5, that is 1.5
        // units per second to the right.
        transform.Translate(Vector3.right * Dir.x * speed * Time.fixedDeltaTime,Space.World);
        transform.Translate(Vector3.up * Dir.y * speed * Time.fixedDeltaTime, Space.World);

    }



}
