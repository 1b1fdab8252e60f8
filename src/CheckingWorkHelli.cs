/*
 * Handles a helicopter's boarding prompt and its gun. Start shows the on-foot control and hides
 * the helicopter control and enter button, and a mission helicopter registers its exit point in
 * GameScene. Each frame it fires while Fire1 is held, limited by fireRate, and shows Arrow once
 * after the shared isArrow flag is raised; entering the trigger shows the button and registers
 * this helicopter.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(BoxCollider))]
public class CheckingWorkHelli : MonoBehaviour
{
    float nextFire;
    public float fireRate = 2f;
    public GameObject Bullet;
    public GameObject muzzleFX;
    public Transform MuzzlePoint;
    public Transform BulletPosition;
    public GameObject playerControl;
    public GameObject helliControl, Arrow;
    public static bool CamON, MissionCloneHelli, isArrow;
    public Button helliEnter;
    public Transform EXIT_position;
    // Use this for initialization
    void Start()
    {
        playerControl.gameObject.SetActive(true);
        helliControl.gameObject.SetActive(false);
        helliEnter.gameObject.SetActive(false);
        CamON = false;
        if (!MissionCloneHelli)
        {

        }
        else
        {
            GameScene.exitPosition = EXIT_position;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (CamON)
        {
            CamON = false;
        }

        if (ControlFreak2.CF2Input.GetButton("Fire1") && Time.time > nextFire)
        {
            // A shot at Time.time 3 with fireRate 2 blocks the next until after 5, so holding the
            // button fires every 2 s.
            nextFire = Time.time + fireRate;
            Instantiate(Bullet, BulletPosition.transform.position, BulletPosition.transform.rotation);
            GameObject fire = Instantiate(muzzleFX, MuzzlePoint.transform.position, MuzzlePoint.transform.rotation);
            // Parented so the flash follows the muzzle; it is removed after 1.5 s.
            fire.transform.SetParent(MuzzlePoint.transform);
            Destroy(fire.gameObject, 1.5f);
        }

        if (isArrow)
        {
            isArrow = false;
            Arrow.gameObject.SetActive(true);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            helliEnter.gameObject.SetActive(true);
            GameScene.Helli = this.gameObject;
            GameScene.exitPosition = EXIT_position;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            helliEnter.gameObject.SetActive(false);

        }
    }
}
