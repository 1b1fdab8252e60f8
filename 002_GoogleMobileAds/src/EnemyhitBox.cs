using UnityEngine;

public class EnemyHitBox : MonoBehaviour
{
    public static float TIME;
    public static int damage;
    public AudioSource kick;
    public AudioSource punch;

    // Use this for initialization
    void Start()
    {
        TIME = 10f;
        damage = 5;
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {
        // The shared timer drops one frame time per contact; at 0.02 s it takes 26 contacts after
        // a reset before damage lands.
        TIME -= Time.deltaTime;
        if (other.CompareTag("Player") && TIME < 9.5f)
        {
            kick.Play();
            GameManager.health -= damage;
            TIME = 10f;

        }
    }
}
