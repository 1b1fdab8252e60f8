/*
 * Switches the player between on foot, car and helicopter. EnterCar and EnterHelli hide the player
 * and its camera, aim the follow camera and minimap at the static car or Helli, and enable that
 * vehicle's controls. ExitCar and ExitHelli reverse this and drop the player at the static
 * exitPosition. car, Helli, exitPosition and the M2Support–M5Support flags are not assigned in
 * this class. A raised support flag is lowered in FixedUpdate and a teleport marker is spawned at
 * its Destinations entry.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameScene : MonoBehaviour {

    public Camera playerCam;

    public GameObject player;
    public GameObject carControl;
    public GameObject playerControl;
    public GameObject HelliControl;
    public GameObject teleport;
    public static GameObject car;
    public static GameObject Helli;
    public GameObject camFollow;
    /// <summary>
    /// Both exit methods move the player here, so it must be assigned before either runs.
    /// </summary>
    public static Transform exitPosition;
    public static Transform camPosition;
    /// <summary>
    /// Holds the guide arrow that GameManager.mission_1 spawns; entering either vehicle destroys it
    /// after 0.1 seconds.
    /// </summary>
    public static GameObject Arrow;
    /// <summary>
    /// Start resets it to 0, and MissionStart acts only on 1 and 4, so at 0 no marker is spawned.
    /// </summary>
    public static int LevelNumber;
    public Transform[] Destinations;

    //Mission Start Text
    public Text Information;

    //support bool
    public static bool M2Support;
    public static bool M3Support;
    public static bool M4Support;
    public static bool M5Support;


    /// <summary>
    /// Starts on foot, with the player and its controls active, the vehicle controls and follow
    /// camera off, and the minimap on the player.
    /// </summary>
    void Start()
    {
       camFollow.gameObject.SetActive(false);
       LevelNumber = 0;
        player.gameObject.SetActive(true);
        bl_MiniMap.TARGET = player;
        carControl.gameObject.SetActive(false);
        HelliControl.gameObject.SetActive(false);
        playerControl.gameObject.SetActive(true);
	}


    void FixedUpdate()
    {

        // Each flag is lowered before spawning, so one raise spawns one marker rather than one per
        // physics step. M2Support maps to Destinations[1], up to M5Support at Destinations[4].
        if (M2Support)
        {

            M2Support = false;


            var g = Instantiate(teleport, Destinations[1].transform.position, Destinations[1].transform.rotation);
            bl_MiniMapItem.TarGet = g.transform;

        }

        if (M3Support)
        {
             M3Support = false;


            var g = Instantiate(teleport, Destinations[2].transform.position, Destinations[2].transform.rotation);
            bl_MiniMapItem.TarGet = g.transform;

        }


        if (M4Support)
        {

            
             M4Support = false;

            var g = Instantiate(teleport, Destinations[3].transform.position, Destinations[3].transform.rotation);
            bl_MiniMapItem.TarGet = g.transform;
        }


        if (M5Support)
        {

            M5Support = false;

            
          

            var g = Instantiate(teleport, Destinations[4].transform.position, Destinations[4].transform.rotation);
            bl_MiniMapItem.TarGet = g.transform;
        }   

    }

    

    /// <summary>
    /// Turns off the car's BezierMover and turns on its control, audio and controller components,
    /// so the car stops following its path and takes player input.
    /// </summary>
    public void EnterCar()
    {    playerControl.gameObject.SetActive(false);
        player.gameObject.SetActive(false);
        camFollow.gameObject.SetActive(true);
        FollowTargetCamera.Target = car.transform;
        playerCam.gameObject.SetActive(false);
        bl_MiniMap.TARGET = car;
        car.GetComponent<UnityStandardAssets.Vehicles.Car.CarUserControl>().enabled = true;
        car.GetComponent<UnityStandardAssets.Vehicles.Car.CarAudio>().enabled = true;
        car.GetComponent<UnityStandardAssets.Vehicles.Car.CarController>().enabled = true;
       car.GetComponent<BezierMover>().enabled = false;
        carControl.gameObject.SetActive(true);
        CheckingWork.CamON = true;
        if (Arrow != null)
        {
            Destroy(Arrow,0.1f);
        }
       // Only the mission car runs MissionStart.
       if (CheckingWork.MissionCloneCar)
        {
            MissionStart();
        }
	}


    /// <summary>
    /// BezierMover is turned back on only for cars other than the mission car, so the mission car
    /// stays where it was left.
    /// </summary>
    public void ExitCar()
    {
        car.GetComponent<UnityStandardAssets.Vehicles.Car.CarUserControl>().enabled = false;
        car.GetComponent<UnityStandardAssets.Vehicles.Car.CarAudio>().enabled = false;
        car.GetComponent<UnityStandardAssets.Vehicles.Car.CarController>().enabled = false;

        if (!CheckingWork.MissionCloneCar)
        {
            car.GetComponent<BezierMover>().enabled = true;
        }
        carControl.gameObject.SetActive(false);
        camFollow.gameObject.SetActive(false);
        playerCam.gameObject.SetActive(true);
        player.gameObject.SetActive(true);
        bl_MiniMap.TARGET = player;
           player.transform.position = exitPosition.position;
        playerControl.gameObject.SetActive(true);
       
    }


     /// <summary>
     /// Works like EnterCar, but enables the HelliControl object and leaves the helicopter's own
     /// components unchanged.
     /// </summary>
     public void EnterHelli()
    {    playerControl.gameObject.SetActive(false);
        player.gameObject.SetActive(false);
        camFollow.gameObject.SetActive(true);
        FollowTargetCamera.Target = Helli.transform;
        playerCam.gameObject.SetActive(false);
        bl_MiniMap.TARGET = Helli;
        HelliControl.gameObject.SetActive(true);
        CheckingWorkHelli.CamON = true;
        if (Arrow != null)
        {
            Destroy(Arrow,0.1f);
        }

        if (CheckingWorkHelli.MissionCloneHelli)
        {
            MissionStart();
        }


	}


    /// <summary>
    /// Unlike ExitCar, it leaves the helicopter's components as they are.
    /// </summary>
    public void ExitHelli()
    {
       
        HelliControl.gameObject.SetActive(false);
        camFollow.gameObject.SetActive(false);
        playerCam.gameObject.SetActive(true);
        player.gameObject.SetActive(true);
        bl_MiniMap.TARGET = player;
           player.transform.position = exitPosition.position;
        playerControl.gameObject.SetActive(true);
       
    }


    /// <summary>
    /// Level 1 and level 4 both spawn the marker at Destinations[0].
    /// </summary>
    void MissionStart() 
    {
        if (LevelNumber == 1)
        {

            var g = Instantiate(teleport, Destinations[0].transform.position, Destinations[0].transform.rotation);
            bl_MiniMapItem.TarGet = g.transform;

            Invoke("Deactive", 5f);

        }

        if (LevelNumber == 4)
        {

              var g = Instantiate(teleport, Destinations[0].transform.position, Destinations[0].transform.rotation);
        bl_MiniMapItem.TarGet = g.transform;

        Invoke("Deactive", 5f);

        }

    }


        /// <summary>
        /// Invoke looks up methods by name on this component, so this runs instead of GameManager's
        /// own Deactive.
        /// </summary>
        void Deactive()
    {
		Information.gameObject.SetActive(false);
    }
}
