/*
 * Moves a projectile straight ahead and applies damage when it enters a tagged trigger. It flies
 * along its forward axis at 85 units per second and removes itself after 1.5 s, so its range is
 * about 127 units. On contact it chooses the target's component by tag, writes damage and hit
 * flags into it, resets the shared TIME and destroys itself.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    /// <summary>
    /// Shared by every bullet: each bullet's Start and every hit reset it to 10 and each bullet's
    /// Update lowers it by the frame time, which gates hits for all bullets at once.
    /// </summary>
    public static float TIME;
    public int Damage;
    public GameObject Fire;

    void Start()
    {
        Destroy(gameObject, 1.5f);
        TIME = 10f;
        Damage = 20;
    }

    void Update()
    {
        transform.position += transform.forward * Time.deltaTime * 85f;
        TIME -= Time.deltaTime;
    }
    /// <summary>
    /// A hit needs TIME below 9.5 (9.8 for the last two tags), so all bullets' Updates together
    /// must have subtracted at least 0.5 s (or 0.2 s) since the last reset.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        print("enter");
        if (other.CompareTag("Enemy") && TIME < 9.5f)
        {
            print(other.gameObject.name);
            other.GetComponent<Animation>().PlayQueued("head_hit", QueueMode.PlayNow);
            other.gameObject.GetComponent<Character1>().isAttack = true;
            // At 20 per hit, an enemy that starts at 100 health falls after five hits.
            other.GetComponent<Character1>().health -= Damage;
            // Setting TIME back to 10 before the later checks makes them all fail, so one trigger
            // call applies at most one hit.
            TIME = 10f;
            Destroy(gameObject, 0);
        }
        if (other.CompareTag("Enemy1") && TIME < 9.5f)
        {
            print(other.gameObject.name);

            other.gameObject.GetComponent<Character2>().isAttack = true;
            other.GetComponent<Character2>().health -= Damage;
            TIME = 10f;
            Destroy(gameObject, 0);
        }
        if (other.CompareTag("Enemy2") && TIME < 9.5f)
        {
            print(other.gameObject.name);

            other.gameObject.GetComponent<Character3>().isAttack = true;
            other.GetComponent<Character3>().health -= Damage;
            TIME = 10f;
            Destroy(gameObject, 0);
        }
        if (other.CompareTag("PUBLIC") && TIME < 9.8f)
        {
            other.GetComponent<BezierMover>().enabled = false;
            other.gameObject.GetComponent<People>().isAttack1 = true;
            other.GetComponent<People>().health -= Damage;
            TIME = 10f;
            Destroy(gameObject, 0);
        }
        else if (other.CompareTag("Buildings") && TIME < 9.8f)
        {
            GameObject fire = Instantiate(Fire, other.transform.position, other.transform.rotation);
            fire.transform.SetParent(other.transform);
            Destroy(fire, 2.5f);

            TIME = 10f;
            Destroy(gameObject, 0);
        }
    }
}
