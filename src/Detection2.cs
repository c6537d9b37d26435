/*
 * Drives a vehicle's reactions to trigger zones and collisions in a pick-up and drop-off level.
 * Named or tagged triggers freeze the rigidbody with isKinematic and start coroutines, found by
 * string name, that swap which passenger objects are active. Most of them unfreeze the vehicle
 * when they finish. The Parking3 zone also tells the main camera to retarget and later flips
 * TargetPod.arrowTar. The Parking2 zone runs fire, which plays the level's walk animations, shows
 * success and pays a one-time cash bonus saved under the PlayerPrefs key myCash. It then stops
 * time. Collisions with water fail the level at once, and other counted collisions hide life icons
 * until the last one fails the level.
 */
using UnityEngine;
using System.Collections;

public class Detection2 : MonoBehaviour {
public GameObject personsit1;
public  GameObject personstand2;
	public GameObject arrow1;
	public GameObject arrows2;
	public GameObject destin;
	public GameObject boy_stand;
    public GameObject boy_sit;
	public GameObject boy_stand2;
    public GameObject boy_sit2;
	public TextMesh tmCash;
	RaycastHit hit;
    public GameObject personss;
    public  GameObject finalPoint;
    public GameObject firstperson;
    public GameObject arrow2;
	public  GameObject parking;
	public GameObject parkingRef;
	bool parked=false;
    /// <summary>
    /// Decremented on each counted hit but only written to the debug log; failure is decided by
    /// lifeCount.
    /// </summary>
    int life = 150;
    public GameObject[] jalnotraLife;
    int levels;
    public  static bool c2 = false;
    public Transform pi;
	
    public Transform water;
	public  Transform waterfall;
    public GameObject plane;
	
    /// <summary>
    /// Static, so the values are shared by every instance and survive scene loads; Start resets
    /// both to false, and personWalk clears person1.
    /// </summary>
    public static bool person1;
    public static bool person2;
	
    public int lifeCount;
    /// <summary>
    /// Set after a counted hit so that further collisions are ignored until OnCollisionExit clears
    /// it.
    /// </summary>
    bool isCollided;
    public AudioClip failSound;
    bool bonusPaid = false;
    public Texture r;

	
    // Use this for initialization
	void Start () {
        person1 = false;
        person2 = false;
		// PlayerPrefs.GetInt returns 0 for a missing key, so a first run shows "0 $".
		tmCash.text = PlayerPrefs.GetInt("myCash")+" $";
        
        plane = GameObject.FindWithTag("plane");
	 	
        

        levels = Application.loadedLevel;
	 	bonusPaid = false ;
    }
	// Update is called once per frame
	void Update () {


  	}
	/// <summary>
	/// The checks are independent ifs, not else-ifs, so a collider matching several names or tags
	/// starts every matching branch.
	/// </summary>
	void OnTriggerEnter(Collider col){
		if (col.collider.name == "Parking3") {
			Destroy(col.collider.gameObject);
			// Only x and z come from parkingRef and the vehicle keeps its own height; making it
			// kinematic next stops physics from moving it off the spot.
			transform.position=new Vector3(parkingRef.transform.position.x,transform.position.y,parkingRef.transform.position.z);		
			 transform.rigidbody.isKinematic=true;
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
			// Coroutines here are started by string name, so the string must match the method name
			// exactly.
			StartCoroutine("personWalk");
		
		    bo.personWalk=true;
		}
		 // Objects tagged lite are removed on contact; the same tag is excluded from collision
		 // damage below.
		 if(col.collider.tag =="lite")
		{

     Destroy(col.collider.gameObject);
		} 

		if (col.collider.name == "Parking2") {
			// The vehicle stays frozen because fire ends by stopping time and never clears
			// isKinematic.
			transform.rigidbody.isKinematic=true;
			StartCoroutine("fire");
		}




		if (col.collider.name == "destination") {
            Debug.Log("enter");
		    transform.rigidbody.isKinematic=true;
			// dropperson unfreezes the vehicle about 1.1 seconds later.
			StartCoroutine("dropperson");

		}

		if (col.collider.tag == "pick") {
		    transform.rigidbody.isKinematic=true;
			// pickperson unfreezes the vehicle about 4.1 seconds later.
			StartCoroutine("pickperson");
				
		}



    }
	void OnTriggerExit(Collider col){

	}
	/// <summary>
	/// WaitForSeconds uses scaled time, so if Time.timeScale is 0 the rest of this coroutine waits
	/// until time runs again. Setting TargetPod.arrowTar makes TargetPod objects turn toward
	/// arrowTarget2.
	/// </summary>
	IEnumerator personWalk(){
        yield return new WaitForSeconds(5f);
        finalPoint.SetActive(true);
        bo.personWalk = false;
        GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar2");
        firstperson.SetActive(false);
		transform.rigidbody.isKinematic=false;
		person1=false;
		TargetPod.arrowTar = true;

	}
	/// <summary>
	/// The sitting passenger is replaced by a standing one for one second, the arrows and
	/// destination marker are switched, then the standing figure is hidden as well.
	/// </summary>
	IEnumerator dropperson(){
		yield return new WaitForSeconds(0.1f);
        finalPoint.SetActive(true);
	    personsit1.SetActive(false);
        personstand2.SetActive(true);
		arrows2.SetActive(true);
		destin.SetActive(false);
		arrow1.SetActive(false);
		yield return new WaitForSeconds(1f);
        personstand2.SetActive(false);
		transform.rigidbody.isKinematic=false;

		}
	/// <summary>
	/// Shows the standing passenger for four seconds, then the sitting one; this leaves personsit1
	/// active, which dropperson later hides.
	/// </summary>
	IEnumerator pickperson(){
		yield return new WaitForSeconds(0.1f);
        finalPoint.SetActive(true);
        personstand2.SetActive(true);
		arrows2.SetActive(true);
		destin.SetActive(false);
		arrow1.SetActive(false);
		yield return new WaitForSeconds(4f);
        personsit1.SetActive(true);
        personstand2.SetActive(false);
		transform.rigidbody.isKinematic=false;
		}

	void  OnCollisionEnter  (  Collision  col  ){
	// Water fails the level directly and does not use the life icons.
	if(col.collider.tag =="water")
	{
			    GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
	    Debug.Log ("nooooooooo");
	    rigidbody.isKinematic = true;
        audio.PlayOneShot(failSound);
	}   
        else
            /******** this condition check for all other collider other then the tag ***********/
            if ((col.collider.tag != "ground") && (col.collider.tag != "plane") && (col.collider.tag != "lite") && (col.collider.tag != "sss") && (col.collider.tag != "parkref") && !(isCollided))
        {

            // One counted hit per contact: isCollided blocks repeats, and the tag list keeps
            // ground, plane, lite, sss and parkref from costing a life.
            life--;
            Debug.Log("Bus Takra with Cone " + life);
            transform.audio.Play();
            // The icon at lifeCount - 1 is hidden before lifeCount is reduced, so lifeCount must
            // stay between 1 and jalnotraLife.Length. With lifeCount 3, hits hide icons 2 and 1,
            // and the third hit hides icon 0 and fails the level.
            jalnotraLife[lifeCount - 1].SetActive(false);
            if (lifeCount > 1)
                lifeCount--;
            else
            {
                GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Failed();
                Debug.Log("Bhai g dobara start karo");
                rigidbody.isKinematic = true;
                    audio.PlayOneShot(failSound);
            }
            isCollided = true;
        }
        // Only logs; a cone still takes a life through the branch above unless its tag is one of
        // the excluded ones.
        if(col.collider.name=="cone")
        {
            Debug.Log("Bus Takra with Cone");
        }        
    }
    void OnCollisionExit(Collision col)
    {
        // Leaving any non-ground collider clears the flag, even if it is a different object from
        // the one that was counted.
        if (col.collider.tag != "ground")
        {
            isCollided = false;
        }
    }
	 /// <summary>
	 /// Branches on the scene build index, and each branch shows success after one second. For
	 /// example, scene 7 stands up the boy and the first passenger and plays walkboy and walklady.
	 /// Scenes outside 3 to 12 skip straight to stopping time.
	 /// </summary>
	 IEnumerator fire()
	 {
        if (Application.loadedLevel == 3 || Application.loadedLevel == 6)
        {
            boy_sit.SetActive(false);
            boy_stand.SetActive(true);
            GameObject.FindWithTag("boy").animation.Play("walkboy");
            // This one-second wait runs on scaled time, so if time is already stopped, success
            // waits until it runs again.
            yield return new WaitForSeconds(1f);
            

           GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
           // Because bonusPaid is set once cash is added, the 100 bonus is paid at most once while
           // this scene is loaded.
           if (!bonusPaid)
           {
               PlayerPrefs.SetInt("myCash", PlayerPrefs.GetInt("myCash") + 100);
               tmCash.text = PlayerPrefs.GetInt("myCash") + " $";
               bonusPaid = true;
           }
        }
        else if (Application.loadedLevel == 4)
        {
            boy_sit.SetActive(false);
            boy_stand.SetActive(true);
            GameObject.FindWithTag("boy").animation.Play("walklady");
            yield return new WaitForSeconds(1f);
                        

            GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
            if (!bonusPaid)
            {
                PlayerPrefs.SetInt("myCash", PlayerPrefs.GetInt("myCash") + 100);
                tmCash.text = PlayerPrefs.GetInt("myCash") + " $";
                bonusPaid = true;
            }
        }
        else if (Application.loadedLevel == 5)
        {
            boy_sit.SetActive(false);
            boy_stand.SetActive(true);
            GameObject.FindWithTag("boy").animation.Play("walk");
            yield return new WaitForSeconds(1f);
            

            GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
            if (!bonusPaid)
            {
                PlayerPrefs.SetInt("myCash", PlayerPrefs.GetInt("myCash") + 100);
                tmCash.text = PlayerPrefs.GetInt("myCash") + " $";
                bonusPaid = true;
            }
        }
        else if (Application.loadedLevel == 7 || Application.loadedLevel == 10)
        {
            boy_sit.SetActive(false);
            boy_stand.SetActive(true);
            personsit1.SetActive(false);
            personstand2.SetActive(true);
            GameObject.FindWithTag("boy").animation.Play("walkboy");
            GameObject.FindWithTag ("girl").animation.Play ("walklady");
            yield return new WaitForSeconds(1f);
            

            GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
            if (!bonusPaid)
            {
                PlayerPrefs.SetInt("myCash", PlayerPrefs.GetInt("myCash") + 100);
                tmCash.text = PlayerPrefs.GetInt("myCash") + " $";
                bonusPaid = true;
            }
        }
        else if (Application.loadedLevel == 8 || Application.loadedLevel == 12)
        {
            boy_sit.SetActive(false);
            boy_stand.SetActive(true);
            GameObject.FindWithTag("boy").animation.Play("walk");
            yield return new WaitForSeconds(1f);
            

            GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
            if (!bonusPaid)
            {
                PlayerPrefs.SetInt("myCash", PlayerPrefs.GetInt("myCash") + 100);
                tmCash.text = PlayerPrefs.GetInt("myCash") + " $";
                bonusPaid = true;
            }
        }
        else if (Application.loadedLevel == 9 || Application.loadedLevel == 11)
        {
            boy_sit.SetActive(false);
            boy_stand.SetActive(true);
            boy_sit2.SetActive(false);
            boy_stand2.SetActive(true);
            GameObject.FindWithTag("boy").animation.Play("walk");
            GameObject.FindWithTag("girl").animation.Play("walkboy");
            yield return new WaitForSeconds(1f);
             GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success();
            if (!bonusPaid)
            {
                PlayerPrefs.SetInt("myCash", PlayerPrefs.GetInt("myCash") + 100);
                tmCash.text = PlayerPrefs.GetInt("myCash") + " $";
                bonusPaid = true;
            }

        }
        // Dia_Success already sets the pause flag; setting timeScale to 0 also stops physics and
        // the TimeController countdown.
        TimeController.isGamePaused = true;
        Time.timeScale = 0;
    }
}
