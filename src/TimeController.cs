/*
 * Counts down a per-scene time limit taken from a table indexed by build index and shows whole
 * seconds in timeTM. When the time runs out it raises the Times Up dialog once through the main
 * camera's GameDialogs and stops time. It also opens the pause dialog when a click ray hits the
 * pause button, and on Android the Escape key loads scene 0. The static isTimeOver and
 * isGamePaused flags are shared with the other scripts.
 */
using UnityEngine;
using System.Collections;

/************* This Class Count the time to complete the level *************/
public class TimeController : MonoBehaviour
{
    public GameObject excavator1;
    public GameObject dumper;
    public TextMesh timeTM;
    public float timeToCompleteLevel;
    public static bool isTimeOver;
    public static bool isGamePaused;
    public GameObject buttonPaused;

    public Camera cam;
    RaycastHit hit;
    Ray ray;
    bool checkIt;

    /// <summary>
    /// Has 23 entries, so only build indexes 0 to 22 have a limit; scene 9, for example, gets 180
    /// seconds and scene 12 gets 100.
    /// </summary>
    int[] timeToCompleteLevels = { /**********/ 150,150, 150, 150, 150, 150, 150, 150, 
    /*************/ 180, 180, 180, 180,  
    /*************/  100, 100, 100, 100, 100, 100, 100,
    /*************/  100, 100, 100, 100 };


    void Start()
    {
        timeToCompleteLevel = timeToCompleteLevels[Application.loadedLevel];
        checkIt = false;
        isTimeOver = false;
        // These statics keep their values across scene loads, so each scene start resets them.
        isGamePaused = false;
    }

    void Update()
    {
       

        if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
        {
            Application.LoadLevel(0);
        }
        // The pause button is found by a physics raycast, so it needs a collider, and the hit is
        // matched by GameObject reference.
        ray = cam.ScreenPointToRay(Input.mousePosition);
        if (Input.GetMouseButtonDown(0))
        {
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.gameObject == buttonPaused)
                {
					
                   
						
                    GetComponent<GameDialogs>().Dia_Paused(true);
                    isGamePaused = true;
					HeyzapAds.start(AdNetworkID_Android.HEYZAP_PUBLISHER_ID,0);
					HZInterstitialAd.fetch("default");
					HZInterstitialAd.show("default");
					Time.timeScale = 0;
                }
              }
        }


        // The countdown stops while paused, and Time.deltaTime is 0 whenever timeScale is 0.
        if (timeToCompleteLevel >= 0 && !isGamePaused)
            timeToCompleteLevel -= Time.deltaTime;



        // With 0.3 seconds left and a frame of 0.5, the value becomes -0.2, which fires the
        // dialog; isTimeOver keeps it from firing again.
        if (timeToCompleteLevel < 0 && !isTimeOver)
        {
            GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
            isTimeOver = true;
            Time.timeScale = 0;
        }

        // The cast truncates toward zero, so 12.9 shows 12 and -0.2 shows 0.
        timeTM.text = ((int)timeToCompleteLevel) + "";
    }
    IEnumerator Delay(float t)
    {
        yield return new WaitForSeconds(t);
        GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_TimesUp();
    }
}
