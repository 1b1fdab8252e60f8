/*
 * Runs one play session: on start it reads the saved "Career" level from PlayerPrefs, sets up that
 * level's start point, vehicles and bystanders, and then each frame polls public static flags.
 * Each flag is cleared before its handler runs. The mission flags M1–M5 move the player, spawn
 * enemies, arrows or checkpoints, and retarget the minimap. isComplete, isFail and zero health
 * show an ad and a result or restart panel. Health and the flags are static, so they are shared
 * with other scripts and keep their values when a scene loads.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using admob;


public class GameManager : MonoBehaviour {

    public AudioSource compleet;
    public AudioSource fail;
    public AudioSource InGame;
    public AudioSource InMission;

    public GameObject PlayerController;

    public GameObject CarController;
    public GameObject HelliController;

    public GameObject minimapDestination;
    public GameObject PausePanel;

   public GameObject ControlsInstruction;

   public GameObject Player;

   public GameObject Enemy1;
   public GameObject Enemy2;
   public GameObject Enemy3;


   public GameObject teleport;
  
   public GameObject Arrow;


   public GameObject Block;

   public GameObject HelliCopter;
   public GameObject HelliCheckPoints;

   public GameObject car1;
   public GameObject car2;
   public GameObject car3;

   public GameObject[] PlayerPOSs;
   public GameObject[] startPOS;
   public GameObject[] carPOSs;
   public GameObject[] EnemyPOSs;
   public GameObject[] RandomPosition;
   public GameObject[] ArrowPOSs;
   public GameObject[] teleportPOS;
   public GameObject[] people;

   public Text Information;
   public Text Money;

   /// <summary>
   /// Each ad-showing method raises this and lowers it again around its ad call.
   /// </summary>
   public static bool adbool;

   /// <summary>
   /// When true, the next Update re-reads CASH from PlayerPrefs into the Money text and lowers the
   /// flag; nothing in this class raises it.
   /// </summary>
   public static bool isReward;

   /// <summary>
   /// When true, the next Update lowers it and runs Complete, so raising it twice before a frame
   /// still gives one call.
   /// </summary>
   public static bool isComplete;

    /// <summary>
    /// Handled like isComplete, but runs Fail.
    /// </summary>
    public static bool isFail;

    /// <summary>
    /// Start raises it and the matching Career branch in GameStart lowers it; a Career value
    /// outside 0–5 matches no branch and leaves it true.
    /// </summary>
    public static bool isGameStart;

    /// <summary>
    /// Mission triggers: when one of M1 to M5 is true, the next Update lowers it and runs the
    /// matching mission_N setup.
    /// </summary>
    public static bool M1; 
    public static bool M2;
    public static bool m2complete;
    public static bool M3;
    public static bool M4;
    public static bool M5;

    /// <summary>
    /// Amount printed in the completion message; Start and Deactive reset it to 0, and nothing in
    /// this class adds to it.
    /// </summary>
    public static int reward;
    /// <summary>
    /// mission_2 sets it to 1, and mission_3 and mission_5 set it to 2, matching the number of
    /// enemies each spawns; this class never lowers it.
    /// </summary>
    public static int EnemyLeft;

    /// <summary>
    /// mission_4 sets it to 6 when it turns on the helicopter checkpoints; this class never lowers
    /// it.
    /// </summary>
    public static int ringsLeft;

    //Health System
    public Slider playerHealth;
    /// <summary>
    /// Starts at 100 in Start; any value at or below 0 runs PlayerDied on the next Update.
    /// </summary>
    public static int health;
    public GameObject ragdoll;

    //Pausing System
    public static bool isPaused;

    //Mission Instructions
    public GameObject[] MissionIntros;

    public GameObject restart;

    public GameObject levelcompletePanel;


    void Start()
    {
        // Time scale is global and PAUSE sets it to 0, so it is reset here for the freshly loaded
        // scene.
        Time.timeScale = 1f;
        PausePanel.gameObject.SetActive(false);
       Money.text = PlayerPrefs.GetInt("CASH").ToString();

         // Career levels 0–4 show the minimap destination; level 5 and above leave it as the scene
         // has it.
         if (PlayerPrefs.GetInt("Career") < 5)
        {
            minimapDestination.gameObject.SetActive(true);

        }
      
        Screen.SetResolution(1280, 720, true);
        InGame.Play();
        reward = 0;
        EnemyLeft = 0;
        ringsLeft = 0;
        isGameStart = true;
        // Hides all five mission intro panels so none is visible before a mission starts.
        Deactive1();
   
        //Health system;
        health = 100;

        // Must come after isGameStart is set above, since every branch in GameStart checks it.
        GameStart();
  

      
	}

    /// <summary>
    /// Each branch handles one saved Career value from 0 to 5 and places the player at startPOS of
    /// that index. Levels 0 and 1 hide car3; levels 2 and up remove Block and show car3, and levels
    /// 3 and up also show the helicopter. Levels 0–2 hide people[4..8], levels 3–4 hide
    /// people[0..4], and level 5 hides none. Levels 0–4 spawn a teleport marker at teleportPOS of
    /// the same index. Example: Career 3 uses startPOS[3] and teleportPOS[3].
    /// </summary>
    void GameStart()
    {
       
      


        
        if (PlayerPrefs.GetInt("Career") == 0 && isGameStart)
        {
            car3.gameObject.SetActive(false);
            Player.transform.position = startPOS[0].transform.position;
            Player.transform.rotation = startPOS[0].transform.rotation;
            people[8].gameObject.SetActive(false);
            people[7].gameObject.SetActive(false);
            people[6].gameObject.SetActive(false);
            people[5].gameObject.SetActive(false); 
            people[4].gameObject.SetActive(false);
            //Canvas added
            ControlsInstruction.SetActive(true);
            //minimap added
            var g = Instantiate(teleport,teleportPOS[0].transform.position,teleportPOS[0].transform.rotation);
            // The minimap tracks the spawned instance g, not the teleport prefab.
            bl_MiniMapItem.TarGet = g.transform;

            isGameStart = false;
        }

         if (PlayerPrefs.GetInt("Career") == 1 && isGameStart)
        {
             car3.gameObject.SetActive(false);
            Player.transform.position = startPOS[1].transform.position;
            Player.transform.rotation = startPOS[1].transform.rotation;
            people[8].gameObject.SetActive(false);
            people[7].gameObject.SetActive(false);
            people[6].gameObject.SetActive(false);
            people[5].gameObject.SetActive(false); 
            people[4].gameObject.SetActive(false);   
            //minimap added
            var g = Instantiate(teleport,teleportPOS[1].transform.position,teleportPOS[1].transform.rotation);
            bl_MiniMapItem.TarGet = g.transform;

            isGameStart = false;
        }

         if (PlayerPrefs.GetInt("Career") == 2 && isGameStart)
        {
            Block.gameObject.SetActive(false);
            car3.gameObject.SetActive(true);
            people[8].gameObject.SetActive(false);
            people[7].gameObject.SetActive(false);
            people[6].gameObject.SetActive(false);
            people[5].gameObject.SetActive(false); 
            people[4].gameObject.SetActive(false);
            Player.transform.position = startPOS[2].transform.position;
            Player.transform.rotation = startPOS[2].transform.rotation;
            //minimap added
            var g = Instantiate(teleport,teleportPOS[2].transform.position,teleportPOS[2].transform.rotation);
            bl_MiniMapItem.TarGet = g.transform;

              isGameStart = false;       
        }

         if (PlayerPrefs.GetInt("Career") == 3 && isGameStart)
        {
            Block.gameObject.SetActive(false);
            car3.gameObject.SetActive(true);
            HelliCopter.gameObject.SetActive(true);
            people[4].gameObject.SetActive(false);
            people[3].gameObject.SetActive(false);
            people[2].gameObject.SetActive(false);
            people[1].gameObject.SetActive(false);
            people[0].gameObject.SetActive(false);
            Player.transform.position = startPOS[3].transform.position;
            Player.transform.rotation = startPOS[3].transform.rotation;
            //minimap added
            var g = Instantiate(teleport,teleportPOS[3].transform.position,teleportPOS[3].transform.rotation);
            bl_MiniMapItem.TarGet = g.transform;


              isGameStart = false;
           
        }

         if (PlayerPrefs.GetInt("Career") == 4 && isGameStart)
        {
       Block.gameObject.SetActive(false);
       car3.gameObject.SetActive(true);
       HelliCopter.gameObject.SetActive(true);
       people[4].gameObject.SetActive(false);
       people[3].gameObject.SetActive(false);
       people[2].gameObject.SetActive(false);
       people[1].gameObject.SetActive(false);
       people[0].gameObject.SetActive(false);
       Player.transform.position = startPOS[4].transform.position;
       Player.transform.rotation = startPOS[4].transform.rotation;
       //minimap added
       var g = Instantiate(teleport,teleportPOS[4].transform.position,teleportPOS[4].transform.rotation);
       bl_MiniMapItem.TarGet = g.transform;

       isGameStart = false;

        }

         // Last level: no teleport marker is spawned and no bystanders are hidden.
         if (PlayerPrefs.GetInt("Career") == 5 && isGameStart)
        {
       Block.gameObject.SetActive(false);
       car3.gameObject.SetActive(true);
       HelliCopter.gameObject.SetActive(true);
       Player.transform.position = startPOS[5].transform.position;
       Player.transform.rotation = startPOS[5].transform.rotation;

       isGameStart = false;

        }


    }


	

   

   

    void Update()
    {

   

          
            if (isReward)
            {
                Money.text = PlayerPrefs.GetInt("CASH").ToString();
                isReward = false;
            }

            //health controlling
            if (!isPaused)
            {
                if (health > 0)
                {
                    playerHealth.value = health;
                }
            }

            // Setting health to 1 keeps this branch from firing again next frame, so the death
            // step and its ad run once per death. The slider then shows 1 unless the game is
            // paused.
            if (health <= 0)
          {
            health = 1;
            PlayerDied();
        
           }


          if (isComplete)
        {
            
            isComplete = false;
            Complete();

        }

        if (isFail) 
        {
            isFail = false;
            Fail();
        
        
        }


        // If several mission flags are raised in one frame, every setup runs from M1 to M5, and
        // the last one's minimap target wins.
        if (M1)
        {
         M1 = false;
         mission_1();
        }

        if (M2)
        {
         M2 = false;
        mission_2();
        }


        if (M3)
        {
        M3 = false;
        mission_3();
        }

        if (M4)
        {
        M4 = false;
        mission_4();
        }

        if (M5)
        {
         M5 = false;
         mission_5();
        }








    }


     /// <summary>
     /// Tries a Heyzap interstitial first and falls back to Unity Ads, then shows the restart
     /// panel; unlike Fail, it leaves the control sets active.
     /// </summary>
     void PlayerDied()
    {
            adbool = true;
        if (adbool)
        {
            if (Heyzap.HZInterstitialAd.isAvailable())
                Heyzap.HZInterstitialAd.show();
            else if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }

            adbool = false;
        }
      


        restart.SetActive(true);
    }

   /// <summary>
   /// Destroy with zero delay takes effect at the end of the frame, so the banner removal and scene
   /// load below still run. The banner name matches the one PAUSE shows.
   /// </summary>
   public void Restart()
   {
       Destroy(this.gameObject , 0f);
        admob.Admob.Instance().removeNativeBanner("pauseR");
        SceneManager.LoadScene(1);
   }

   /// <summary>
   /// Loads scene 0 directly; HOME also resets Menu.GameStart and removes the pause banner first.
   /// </summary>
   public void onHome()
    {
        Application.LoadLevel(0);
    }





    /// <summary>
    /// Same ad order as PlayerDied. It then plays the fail sound and turns off all three control
    /// sets before showing the restart panel.
    /// </summary>
    void Fail()
    {
        adbool = true;
        if (adbool)
        {
            if (Heyzap.HZInterstitialAd.isAvailable())
                Heyzap.HZInterstitialAd.show();
            else if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }

            adbool = false;
        }



        fail.Play();
       
       PlayerController.gameObject.SetActive(false);
        CarController.gameObject.SetActive(false);
        HelliController.gameObject.SetActive(false);
        restart.SetActive(true);
        

    }
    /// <summary>
    /// Reverses the ad order, trying Unity Ads first. It turns off the controls and shows the
    /// reward, e.g. a reward of 500 prints "Mission Successful" and "$500" on two lines. After a
    /// delay, Deactive reloads scene 1.
    /// </summary>
    void Complete()
    {
       adbool = true;
        if (adbool)
        {
            if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
              else if (Heyzap.HZInterstitialAd.isAvailable())
                 Heyzap.HZInterstitialAd.show();
                  
            adbool = false;
        }
      

         compleet.Play();
       

      PlayerController.gameObject.SetActive(false);
        CarController.gameObject.SetActive(false);
        HelliController.gameObject.SetActive(false);
        Information.gameObject.SetActive(true);
        Information.text = "Mission Successful\n $"+ reward.ToString();


        levelcompletePanel.SetActive(true);
        
            Money.text = PlayerPrefs.GetInt("CASH").ToString();

        // Invoke counts scaled time, so while PAUSE holds timeScale at 0 the five-second wait does
        // not advance.
        Invoke("Deactive", 5f);

    }
    /// <summary>
    /// Clears the result UI and reward and turns the on-foot controls back on before loading scene
    /// 1.
    /// </summary>
    void Deactive()
    {
		Information.gameObject.SetActive(false);
        levelcompletePanel.SetActive(false);
        PlayerController.gameObject.SetActive(true);
		reward = 0;
      
        SceneManager.LoadScene(1);
       
    }


   //paysing and pausing Options

   public void PAUSE()
   {
        // Shows a 280×250 native banner at the bottom right under the name "pauseR"; RESUME, HOME
        // and Restart remove it by that name.
        admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 250),admob.AdPosition.BOTTOM_RIGHT,0, "ca-app-pub-0000000000000000/0000000000","pauseR" );



     adbool = true;
        if (adbool)
        {
            Advertisement.Show();
            adbool = false;
        }


       // A time scale of 0 also freezes pending Invoke timers such as Deactive1 and Deactive until
       // RESUME sets it back to 1.
       Time.timeScale = 0f;
       PausePanel.gameObject.SetActive(true);
     
   }

   public void RESUME()
   {
       Time.timeScale = 1f;
       admob.Admob.Instance().removeNativeBanner("pauseR");
       PausePanel.gameObject.SetActive(false);
   }

   public void HOME()
   {

    Menu.GameStart = false;
    admob.Admob.Instance().removeNativeBanner("pauseR");
    SceneManager.LoadScene(0);


   }





   // Mission functions

     void mission_1()
    {
      
          // Every mission setup swaps the free-roam music for the mission track.
          InGame.Stop();

         InMission.Play();
         // The intro panel is hidden five seconds later by the Deactive1 call at the end of this
         // method.
         MissionIntros[0].SetActive(true);
        Player.transform.position = PlayerPOSs[0].transform.position;
        Player.transform.rotation = PlayerPOSs[0].transform.rotation;
      Instantiate(car1, carPOSs[0].transform.position, carPOSs[0].transform.rotation);


        // The arrow is parented to its anchor, becomes the minimap target, and is stored in
        // GameScene.Arrow so entering a car or helicopter destroys it.
        var g = Instantiate(Arrow, ArrowPOSs[0].transform.position, ArrowPOSs[0].transform.rotation);
        g.transform.SetParent(ArrowPOSs[0].transform);
        bl_MiniMapItem.TarGet = g.transform;

        GameScene.Arrow = g;

         Invoke("Deactive1", 5f);
    }

    void mission_2()
    {
          InGame.Stop();

         InMission.Play();
         MissionIntros[1].SetActive(true);
         EnemyLeft = 1;
        Player.transform.position = PlayerPOSs[1].transform.position;
        Player.transform.rotation = PlayerPOSs[1].transform.rotation;

       var e = Instantiate(Enemy1, EnemyPOSs[0].transform.position, EnemyPOSs[0].transform.rotation);

     
        bl_MiniMapItem.TarGet = e.transform;

           Invoke("Deactive1", 5f);
    }
    void mission_3()
    {
           InGame.Stop();

         InMission.Play();
         MissionIntros[2].SetActive(true);
         EnemyLeft = 2;
        Player.transform.position = PlayerPOSs[2].transform.position;
        Player.transform.rotation = PlayerPOSs[2].transform.rotation;
       var e = Instantiate(Enemy1, EnemyPOSs[2].transform.position, EnemyPOSs[2].transform.rotation);
        // Only the first enemy becomes the minimap target; the Enemy3 spawned next gets no marker.
        bl_MiniMapItem.TarGet = e.transform;
        Instantiate(Enemy3, EnemyPOSs[4].transform.position, EnemyPOSs[4].transform.rotation);
      
          Invoke("Deactive1", 5f);

          
          
    }
    void mission_4()
    {
        InGame.Stop();

         InMission.Play();
         MissionIntros[3].SetActive(true);
         ringsLeft = 6;
        // The existing helicopter is moved to carPOSs[1], and the minimap is pointed at that same
        // anchor.
        HelliCopter.transform.position = carPOSs[1].transform.position;
        HelliCopter.transform.rotation = carPOSs[1].transform.rotation;
        HelliCheckPoints.gameObject.SetActive(true);
        CheckingWorkHelli.isArrow = true;

        Player.transform.position = PlayerPOSs[3].transform.position;
        Player.transform.rotation = PlayerPOSs[3].transform.rotation;
        bl_MiniMapItem.TarGet = carPOSs[1].transform;


          Invoke("Deactive1", 5f);
    }
    void mission_5()
    {
        InGame.Stop();

         InMission.Play();
         
         MissionIntros[4].SetActive(true);
         EnemyLeft = 2;
        Player.transform.position = PlayerPOSs[4].transform.position;
        Player.transform.rotation = PlayerPOSs[4].transform.rotation;

             var e = Instantiate(Enemy1, EnemyPOSs[5].transform.position, EnemyPOSs[5].transform.rotation);
        bl_MiniMapItem.TarGet = e.transform;
        Instantiate(Enemy3, EnemyPOSs[6].transform.position, EnemyPOSs[6].transform.rotation);
      
            Invoke("Deactive1", 5f);
    }

    /// <summary>
    /// Indexes entries 0 to 4, so MissionIntros needs at least five entries. Because it hides every
    /// panel, a call scheduled by an earlier mission also hides a later mission's panel if it fires
    /// after that mission starts.
    /// </summary>
    void Deactive1()
    {
        MissionIntros[0].SetActive(false);
         MissionIntros[1].SetActive(false);
         MissionIntros[2].SetActive(false);
         MissionIntros[3].SetActive(false);
         MissionIntros[4].SetActive(false);
    } 
}
