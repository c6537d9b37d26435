/*
 * After a delay that depends on the scene, switches from a standing view under the main camera to
 * a seated view under the car camera and turns on car control. Start launches the coroutine once,
 * and it reads the loaded level index, waits, then toggles the assigned objects. Level indices
 * with no branch (below 3 or above 12) change nothing.
 */
using UnityEngine;
using System.Collections;

public class camera_switch : MonoBehaviour {

/// <summary>
/// Only the objects touched by the current level's branch are used.
/// </summary>
public GameObject stand_girl;
public GameObject sit_girl;
public GameObject main_camera;
public GameObject car_camera;
public GameObject stand_boy;
public GameObject sit_boy;
public GameObject car_control;

	// Use this for initialization
	void  Start (){
		
	// The string must match the coroutine's method name below.
	StartCoroutine ("camera");



	}
	
	// Update is called once per frame
	void Update () {
	
	}


	IEnumerator camera(){
		// Each branch pairs level indices with a wait in seconds before switching.
		if (Application.loadedLevel == 3) {
		 
			yield return new WaitForSeconds(6);
			
		main_camera.SetActive (false);
		car_camera.SetActive (true);
			stand_boy.SetActive(false);
			sit_boy.SetActive(true);
			car_control.SetActive(true);
				}

		else if(Application.loadedLevel == 4){
			yield return new WaitForSeconds(5);
			
			main_camera.SetActive (false);
			car_camera.SetActive (true);
			stand_boy.SetActive(false);
			sit_boy.SetActive(true);
			car_control.SetActive(true);

		}


		else if(Application.loadedLevel == 5 || Application.loadedLevel ==6){
			yield return new WaitForSeconds(2.5f);
			
			main_camera.SetActive (false);
			car_camera.SetActive (true);
			stand_boy.SetActive(false);
			sit_boy.SetActive(true);
			car_control.SetActive(true);

		}
		
		else if(Application.loadedLevel == 7 || Application.loadedLevel ==10){
			yield return new WaitForSeconds(2.5f);
			
			main_camera.SetActive (false);
			car_camera.SetActive (true);
			stand_boy.SetActive(false);
			sit_boy.SetActive(true);
			car_control.SetActive(true);
			// Levels 7 and 10 also switch the girl from standing to sitting.
			stand_girl.SetActive(false);
			sit_girl.SetActive(true);
			
		}
		else if(Application.loadedLevel == 8 || Application.loadedLevel ==12){
			yield return new WaitForSeconds(3f);
			
			main_camera.SetActive (false);
			car_camera.SetActive (true);
			stand_boy.SetActive(false);
			sit_boy.SetActive(true);
			car_control.SetActive(true);
			stand_girl.SetActive(false);
			sit_girl.SetActive(true);
			
		}
		
		else if(Application.loadedLevel == 9 || Application.loadedLevel ==11){
			// Here only the girl is switched, and the boy objects keep their current state.
			yield return new WaitForSeconds(2f);
			
			main_camera.SetActive (false);
			car_camera.SetActive (true);

			car_control.SetActive(true);
			stand_girl.SetActive(false);
			sit_girl.SetActive(true);
			
		}




	}



}
