using UnityEngine;

public class TestSalir : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider other){
		if(other.tag == "Player"){
			// Sent to this same object, so a component with that method must sit beside this one.
			gameObject.SendMessage("RegresarRobotMaloOrigen");
		}
	}
}
