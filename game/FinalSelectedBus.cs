/*
 * Activates the vehicle chosen in PlayerPrefs and later releases its physics. SetSelectedBus reads
 * Selected Bus (default 1), shows the matching Truck object, turns on its Front/playerdot sprite
 * and records it in selectedTruck. Values outside 1 to 4 activate nothing and leave selectedTruck
 * unchanged. disableVehcileRigidBodyKinematic then makes the Front and Back rigidbodies
 * physics-driven, so it needs selectedTruck to be set, normally by SetSelectedBus.
 */
using UnityEngine;

public class FinalSelectedBus : MonoBehaviour {

	public GameObject Truck1;
	public GameObject Truck2;
	public GameObject Truck3;
	public GameObject Truck4;
	public GameObject selectedTruck;
	private GameObject back;

	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetSelectedBus ()
	{

		int bus=PlayerPrefs.GetInt("Selected Bus",1);
		print ("Current bus = " + bus);

		if(1==bus)
		{
			Truck1.SetActive(true);
			Truck1.transform.FindChild("Front").transform.FindChild("playerdot").GetComponent<SpriteRenderer>().enabled=true;
			selectedTruck=Truck1;
		}
		else if(2==bus)
		{
			Truck2.SetActive(true);
			Truck2.transform.FindChild("Front").transform.FindChild("playerdot").GetComponent<SpriteRenderer>().enabled=true;
			selectedTruck=Truck2;
		}
		else if(3==bus)
		{
			Truck3.SetActive(true);
			Truck3.transform.FindChild("Front").transform.FindChild("playerdot").GetComponent<SpriteRenderer>().enabled=true;
			selectedTruck=Truck3;
		}
		else if(4==bus)
		{
			Truck4.SetActive(true);
			Truck4.transform.FindChild("Front").transform.FindChild("playerdot").GetComponent<SpriteRenderer>().enabled=true;
			selectedTruck=Truck4;
		}
	}

	public void disableVehcileRigidBodyKinematic()
	{
		selectedTruck.transform.FindChild("Front").GetComponent<Rigidbody> ().isKinematic = false;
		selectedTruck.transform.FindChild("Back").GetComponent<Rigidbody> ().isKinematic = false;	

	}
}
