/*
 * Runs a chain of five missions from a trigger. The saved Career value counts finished missions,
 * and GameScene.LevelNumber holds the active mission, with 0 meaning none. When an object with the
 * required tag enters, the trigger either starts the next mission by setting its counter and clone
 * flag, or, once that counter is zero, completes it: it pays cash, advances Career and sets
 * GameManager.isGameStart. Each branch that matches destroys this trigger object.
 */
using UnityEngine;

public class Teleprt_Script : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }
    
    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// The checks are separate ifs, and Destroy takes effect only at the end of the frame, so later
    /// checks still run. Each start branch leaves a nonzero counter or needs a different tag than
    /// its completion branch, so a single contact never both starts and finishes a mission.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
       
        
               
        // Mission 1 starts on foot with no missions finished; it has no counter, so only the CAR
        // tag is needed to finish it.
        if(other.CompareTag("Player") && PlayerPrefs.GetInt("Career")==0 && GameScene.LevelNumber==0)
        {  
			Debug.Log("set M1");
            GameManager.isComplete = false;

            GameScene.LevelNumber =1;
            GameManager.M1 = true;
            
			CheckingWork.MissionCloneCar = true;
            
            
            Destroy(this.gameObject);

        }

         if(other.CompareTag("CAR") && PlayerPrefs.GetInt("Career")==0 && GameScene.LevelNumber==1)
        {
			
			Debug.Log("Complete M1");
            // reward is set to the same amount that is added to CASH below.
            GameManager.reward = 100;
            // GetInt returns 0 for an unset key, so the first reward leaves CASH at 100.
            PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 100);
            GameManager.isComplete = true;
            
				// With Career at 1, only the mission 2 branches can match next.
				PlayerPrefs.SetInt("Career",1);
			
			CheckingWork.MissionCloneCar = false;
            GameManager.isGameStart = true;

            Destroy(this.gameObject);
        }

		/////////////M2//////////////
		if(other.CompareTag("Player") && PlayerPrefs.GetInt("Career")==1 && GameScene.LevelNumber==0)
        {
			
            GameManager.isComplete = false;
			Debug.Log("set M2");
            GameScene.LevelNumber =2;
			// Completing mission 2 needs EnemyLeft to fall from this 2 down to 0.
			GameManager.EnemyLeft = 2;
            GameManager.M2 = true;
            
			CheckingWork.MissionCloneCar = true;
            
            
            Destroy(this.gameObject);

        }
		
		 if(other.CompareTag("Player") && PlayerPrefs.GetInt("Career")==1 && GameScene.LevelNumber==2 && GameManager.EnemyLeft==0)
        {
			
			Debug.Log("Complete M2");
            GameManager.reward = 200;
            PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 200);
            GameManager.isComplete = true;
            
				PlayerPrefs.SetInt("Career",2);
			
			CheckingWork.MissionCloneCar = false;
            GameManager.isGameStart = true;

            Destroy(this.gameObject);
        }
		////////////M2///////////

		///////////////////////M3/////////////////////
		if(PlayerPrefs.GetInt("Career")==2 && GameScene.LevelNumber==0)
        {
			// Mission 3 can be started on foot or by car, but it can be completed only on foot.
			if(other.CompareTag("Player") || other.CompareTag("CAR"))
			{
				Debug.Log("set M3");
            	GameManager.isComplete = false;
				GameScene.LevelNumber =3;
            	GameManager.EnemyLeft = 3;
				GameManager.M3 = true;
            
				CheckingWork.MissionCloneCar = true;
            
            
            	Destroy(this.gameObject);
			}

        }

		if(other.CompareTag("Player") && PlayerPrefs.GetInt("Career")==2 && GameScene.LevelNumber==3 && GameManager.EnemyLeft==0)
        {
			
			Debug.Log("Complete M3");
            GameManager.reward = 1000;
            PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 1000);
            GameManager.isComplete = true;
            
				PlayerPrefs.SetInt("Career",3);
			
			CheckingWork.MissionCloneCar = false;
            GameManager.isGameStart = true;

            Destroy(this.gameObject);
        }
		//////////////////////M3////////////////////




		//////////////////////M4///////////////////////
		if(PlayerPrefs.GetInt("Career")==3 && GameScene.LevelNumber==0)
        {
			if(other.CompareTag("Player") || other.CompareTag("CAR"))
			{
				Debug.Log("set M4");
            	GameManager.isComplete = false;
				GameScene.LevelNumber =4;
            	// Mission 4 counts 6 rings and is finished by the HelliCopter tag, so it sets the
            	// helicopter clone flag instead of the car one.
            	GameManager.ringsLeft = 6;
				GameManager.M4 = true;
            
				CheckingWorkHelli.MissionCloneHelli = true;
            
            
            	Destroy(this.gameObject);
			}

        }

		if(other.CompareTag("HelliCopter") && PlayerPrefs.GetInt("Career")==3 && GameScene.LevelNumber==4 && GameManager.ringsLeft==0)
        {
			
			Debug.Log("Complete M4");
            GameManager.reward = 1200;
            PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 1200);
            GameManager.isComplete = true;
            
				PlayerPrefs.SetInt("Career",4);
			
			CheckingWorkHelli.MissionCloneHelli = false;
            GameManager.isGameStart= true;

            Destroy(this.gameObject);
        }
        //////////////// M4 //////////////////////////



        //////////////////////M5///////////////////////
        if(PlayerPrefs.GetInt("Career")==4 && GameScene.LevelNumber==0 && other.CompareTag("Player"))
        {
            Debug.Log("set M5");
            GameManager.isComplete = false;

            GameScene.LevelNumber =5;
            GameManager.EnemyLeft = 2;
            GameManager.M5 = true;
            
            CheckingWork.MissionCloneCar = true;
            
            
            Destroy(this.gameObject);

        }

        // Completing this mission sets Career to 5, which no branch here matches, so the trigger
        // has no further effect after that.
        if(other.CompareTag("Player") && PlayerPrefs.GetInt("Career")==4 && GameScene.LevelNumber==5 && GameManager.EnemyLeft==0)
        {
            
            Debug.Log("Complete M5");
            GameManager.reward = 2000;
            PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") + 2000);
            GameManager.isComplete = true;
            
                PlayerPrefs.SetInt("Career",5);
            
            CheckingWork.MissionCloneCar = false;
            GameManager.isGameStart = true;

            Destroy(this.gameObject);
        }

        //////////////// M5 //////////////////////////
      
    }
    
}
