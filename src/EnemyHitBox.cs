using UnityEngine;

public class EnemyHitBox : MonoBehaviour
{
    public float TIME;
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
        TIME -= Time.deltaTime;
    }
    void OnTriggerEnter(Collider other)
    {
        // Update lowers the timer each frame, so damage lands at most every half second.
        if (other.CompareTag("Player") && TIME < 9.5f)
        {
            kick.Play();
            GameManager.health -= damage;
            TIME = 10f;

        }
    }
}
