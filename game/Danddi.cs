using UnityEngine;

public class Danddi : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Every frame, keeps x but pins y at 90 and z at 0.
        transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, 90, 0);
	
	}
}
