/*
 * Keeps a car on its path or parked and lets the player board it. Start turns off the driving
 * components and shows only on-foot control; unless MissionCloneCar is set the car follows its
 * Bezier path, otherwise it stays parked and registers itself and its exit in GameScene. Entering
 * the trigger shows the button, stops the path and registers this car; leaving hides the button
 * and resumes non-mission paths.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;

[RequireComponent(typeof(BoxCollider))]
public class CheckingWork : MonoBehaviour
{
    public GameObject playerControl;
    public GameObject carControl;
    public static bool CamON, MissionCloneCar;
    public Button carEnter;
    public Transform EXIT_position;


    // Use this for initialization
    void Start()
    {
        GetComponent<CarUserControl>().enabled = false;
        GetComponent<CarAudio>().enabled = false;
        GetComponent<CarController>().enabled = false;
        playerControl.gameObject.SetActive(true);
        carControl.gameObject.SetActive(false);
        carEnter.gameObject.SetActive(false);
        CamON = false;
        if (!MissionCloneCar)
        {
            GetComponent<BezierMover>().enabled = true;
        }
        else
        {
            GetComponent<BezierMover>().enabled = false;
            GameScene.car = this.gameObject;
            GameScene.exitPosition = EXIT_position;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // CamON is shared by every car and cleared on the next Update, so a true value set
        // elsewhere lasts about one frame.
        if (CamON)
        {
            CamON = false;
        }
    }


    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            carEnter.gameObject.SetActive(true);
            GetComponent<BezierMover>().enabled = false;
            GameScene.car = this.gameObject;
            GameScene.exitPosition = EXIT_position;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            carEnter.gameObject.SetActive(false);
            if (!MissionCloneCar)
            {
                GetComponent<BezierMover>().enabled = true;
            }
            else
            {
                GetComponent<BezierMover>().enabled = false;
            }
        }
    }
}
