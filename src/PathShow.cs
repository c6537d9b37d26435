/*
 * Draws gizmo lines in the editor joining each child transform to the one before it, starting from
 * the second child, as a visible path.
 */
using UnityEngine;

public class PathShow : MonoBehaviour {
    public Transform [] AllPaths;
    public Color Cgizmoz;
    void OnDrawGizmos()
    {
        AllPaths = transform.GetComponentsInChildren<Transform>();
        for(int i=0;i<AllPaths.Length;i++)
        {
            if(i>1)
            {
                if (AllPaths[i] != transform)
                {
                    Gizmos.DrawLine(AllPaths[i-1].position, AllPaths[i].position);
                }
            }
        }
    }
}
