using UnityEngine;

/****************** On the car camera: Detection2 sends SetTar when the vehicle parks and SetTar2 when the walk ends ******************/
public class CameraTarget : MonoBehaviour {
    public Transform target;     // the passenger who walks off
    public Transform target2;    // the vehicle
    Transform looking;           // none until the first message, so the camera is left alone

    void SetTar()
    {
        looking = target;
    }

    void SetTar2()
    {
        looking = target2;
    }

    // Update is called once per frame
    void Update()
    {
        if (looking != null)
        {
            transform.LookAt(looking);
        }
    }
}
