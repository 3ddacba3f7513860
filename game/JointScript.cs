/*
 * Handles hooking the trailer. When this object's trigger touches a collider tagged "Joint", it
 * swaps the separate Front and Back objects for the combined FinalTruck and snaps Front to
 * FrontPos. It then updates the GameplayScript objective, removes the object named "Chekpoint" and
 * toggles the gear. GoOn later redirects the camera and the "MAIN" object and enables the parking
 * position.
 */
using UnityEngine;
using UnityEngine.UI;

public class JointScript : MonoBehaviour 
{
    /// <summary>
    /// Ensures the joint is fixed once, even if the trigger fires again.
    /// </summary>
    bool isJoint;
    public GameObject Front;
    public GameObject Back;
    public GameObject FrontPos;
    public GameObject FinalTruck;
    public GameObject ParkingPosition;
   
	// Use this for initialization
	void Start ()
    {
        isJoint = false;
	}
	
	// Update is called once per frame
	void Update () 
    {
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.collider.tag.Equals("Joint")&&!isJoint)
        {
            JointFixing();
        }
    }
    void JointFixing()
    {
        GameObject.Find("jointSound").audio.Play();
        isJoint = true;
        // Front is made kinematic before it is moved so physics does not fight the snap.
        GameObject.Find("MAIN").SendMessage("ResetVals");
        Front.rigidbody.isKinematic = true;
        Front.transform.position = FrontPos.transform.position;
        Front.transform.rotation = FrontPos.transform.rotation;
        Front.SetActive(false);
        Back.SetActive(false);
        FinalTruck.SetActive(true);
        FindObjectOfType<GameplayScript>().ShowObjectiveDialog();
        FindObjectOfType<GameplayScript>().objectiveText.text="Transport cargo to its destination";
        FindObjectOfType<GameplayScript>().isTrailerAttached = true;
        Destroy(GameObject.Find("Chekpoint").gameObject);
         // Toggles, rather than sets, the gear, so the result depends on the gear state when the
         // joint is made.
         FindObjectOfType<GameplayScript>().GearButtonClicked();
        
    }
    public void GoOn()
    {
        GameObject.Find("Main Camera").SendMessage("ChangeTarget");
        GameObject.Find("MAIN").SendMessage("ChangeFinalTruck");
        ParkingPosition.SetActive(true);
        
    }
}
