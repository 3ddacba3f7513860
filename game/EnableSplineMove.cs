using UnityEngine;

public class EnableSplineMove : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Throws if this object has no splineMove component.
	/// </summary>
	public void startSplineMove(){
		((SWS.splineMove)transform.GetComponent(typeof(SWS.splineMove))).enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
