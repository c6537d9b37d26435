using UnityEngine;

/**************** This Class used to change the Game Dialogs if You Complete the Game or game over *****************/

public class GameDialogs : MonoBehaviour
{
    public GameObject success;          //  show when level complete
    public GameObject failed;           //  show when you failed the game due to obstructions
    public GameObject timesup;          //  show when time is over
    public GameObject gameover;
    public GameObject paused;
    public GameObject allBG;

    public GameObject gearpad;          //  all vehicle controlls
    public GameObject breakpad;         //  all vehicle controlls
    public GameObject racepad;          //  all vehicle controlls

    public TextMesh timesuccess;
    public TextMesh timefail;
    /******** time to complete the level *********/
    int[] timeToCompleteLevels = { 0, 0, 0, 10, 160, 140, 120, 100, 120, 130, 145, 150, 165 };

    public GameObject btn_Paused;
    public GameObject loading;

    // Use this for initialization
    void Start()
    {
        // timeScale carries over between scenes, and dialogs and pause leave it at 0, so each
        // scene starts by restoring it.
        Time.timeScale = 1;
        // This lookup by path replaces whatever was assigned in the inspector. ShowAdd hides that
        // button.
        btn_Paused = GameObject.Find ("excavatorcontrollers/pause");
    }

    // Update is called once per frame
    void Update()
    {

    }
	public void ShowAdd(){
		AdMob.showInterstitial();
		btn_Paused.SetActive (false);
		}

    /**************************** When success condition complete *******************************/
    public void Dia_Success()
    {
		TimeController.isGamePaused = true;
        success.SetActive(true);
        allBG.SetActive(true);
        DisableVehControls(false);
		ShowAdd ();
        
        // LevelOpen only ever rises, to the scene index minus one. Completing scene 5 raises it to
        // at least 4.
        if (PlayerPrefs.GetInt("LevelOpen") < (Application.loadedLevel-1))
        {
            PlayerPrefs.SetInt("LevelOpen", Application.loadedLevel-1);
        }

        int playerCash = PlayerPrefs.GetInt("Cash");
        
        // This is a cash floor, not a reward. In scene 5 the value is 3000, and Cash is raised
        // only if it is lower.
        int levelCash = (Application.loadedLevel-2) * 1000;
        if (playerCash < levelCash) {
            PlayerPrefs.SetInt("Cash", levelCash);
        }
     
        
    }
    /**************************** When player Do mistake and level get failed ********************/
    public void Dia_Failed()
    {
		TimeController.isGamePaused = true;
        failed.SetActive(true);
        allBG.SetActive(true);
        DisableVehControls(false);
		ShowAdd ();
    }
    /**************************** When player press pause button *********************************/
    public void Dia_Paused(bool a)
    {
        // true shows the pause dialog and hides the vehicle controls. Time.timeScale is left to
        // the caller.
        paused.SetActive(a);
        allBG.SetActive(a);
        DisableVehControls(!a);
    }

    /**************************** If player did not completed the level in that time *********************************/
    public void Dia_GameOver()
    {
		TimeController.isGamePaused = true;
        gameover.SetActive(true);
        allBG.SetActive(true);
        DisableVehControls(false);
		ShowAdd ();
    }

    /**************************** When Time is over to complete level *********************************/
    public void Dia_TimesUp()
    {
		TimeController.isGamePaused = true;
        timesup.SetActive(true);
        allBG.SetActive(true);
        DisableVehControls(false);
		ShowAdd ();
    }

    public void DisableVehControls(bool a)
    {
        gearpad.SetActive(a);
        breakpad.SetActive(a);
        racepad.SetActive(a);
    }

    public void Btn_Main()
    {
        Application.LoadLevel(0);
    }
    public void Btn_Restart()
    {
        Application.LoadLevel(Application.loadedLevel);
        loading.SetActive(true);
    }
    public void Btn_Next()
    {
       
					Application.LoadLevel(Application.loadedLevel + 1);
        
    }
    public void Btn_Resume()
    {
        Dia_Paused(false);
        TimeController.isGamePaused = false;
		// Resume must undo the timeScale of 0 set when the pause button was pressed.
		Time.timeScale = 1;


       
    }
}
