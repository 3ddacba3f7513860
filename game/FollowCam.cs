/*
 * Each frame, places this object at the local position of the object named "Main Camera" plus 20
 * on y and 40 on z, and copies that camera's local rotation.
 */
using UnityEngine;

public class FollowCam : MonoBehaviour {
    GameObject MainCamera;	
	// Use this for initialization
	void Start () {
        MainCamera = GameObject.Find("Main Camera");
	}

    // Update is called once per frame
    void Update()
    {
        transform.localPosition = new Vector3(MainCamera.transform.localPosition.x, MainCamera.transform.localPosition.y + 20,MainCamera.transform.localPosition.z + 40);  
        transform.localEulerAngles = new Vector3(MainCamera.transform.localEulerAngles.x,MainCamera.transform.localEulerAngles.y,MainCamera.transform.localEulerAngles.z);
	}
}
