/*
 * Bullet collision handler that picks an effect from the tag of the object hit. A soldier spawns
 * Blood and Terrain spawns Dust. Those two, plus Tank-T90 and Jedar, destroy the bullet, and any
 * other tag leaves it in flight.
 */
using UnityEngine;

[System.Serializable]
public class BulletImpact : MonoBehaviour {
    public GameObject Spark;
    public GameObject Blood;
    public GameObject Dust;
    public void OnCollisionEnter(Collision hit)
    {
        if (hit.gameObject.tag == "soldier")
        {
            Instantiate(Blood, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
        else if (hit.gameObject.tag == "Tank-T90")
            Destroy(gameObject);
        else if (hit.gameObject.tag == "Terrain")
        {
            Instantiate(Dust, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
        else if (hit.gameObject.tag == "Jedar")
            Destroy(gameObject);
    }
}
