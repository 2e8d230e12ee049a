/*
 * Records whether this object's renderer is currently seen by any camera.
 */
using UnityEngine;

public class CheckVisible : MonoBehaviour {

  

    void Start () {}
	
	void Update () {}

    public bool isVisible;
    void OnBecameInvisible()
    {
        isVisible = false;
    }
    void OnBecameVisible()
    {
        isVisible = true;
    }
}
