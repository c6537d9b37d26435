using UnityEngine;

public class TargetPod : MonoBehaviour {
    public GameObject arrowTarget;
    public GameObject arrowTarget2;
    public static bool arrowTar = false;
    // Use this for initialization
    void Start()
    {
        // arrowTar is static, so it would otherwise keep its value from the previous scene.
        arrowTar = false;
	}
	
	// Update is called once per frame
    void Update()
    {
        // The arrow faces the first target until arrowTar turns true after the passenger walk in
        // Detection2, then it faces the second target.
        if (!arrowTar)
        {
            transform.LookAt(arrowTarget.transform);
        }
        else if (arrowTar)
        {
            transform.LookAt(arrowTarget2.transform);
        }
	}
}
