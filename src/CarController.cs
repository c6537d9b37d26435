using UnityEngine;

/****************** The vehicle's controller: Rotation hands it the steering ******************/
public class CarController : MonoBehaviour {
    public float steer;      // the wheel angle divided by divider
    public float divider;    // set in the inspector
}
