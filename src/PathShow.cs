using UnityEngine;

public class PathShow : MonoBehaviour {
    public Transform [] AllPaths;
    public Color Cgizmoz;
    void OnDrawGizmos()
    {
        AllPaths = transform.GetComponentsInChildren<Transform>();
        for(int i=0;i<AllPaths.Length;i++)
        {
            // Lines join each child to the previous transform in hierarchy order, starting at the
            // second child. The root at index 0 is never an end point.
            if(i>1)
            {
                if (AllPaths[i] != transform)
                {
                    int j = i-1;
                    Gizmos.DrawLine(AllPaths[j].position, AllPaths[i].position);
                }
            }
        }
    }
}
