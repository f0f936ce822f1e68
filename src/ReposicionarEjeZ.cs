/*
 * Sets the object's z to the Inspector value EjeZRunTime at start, keeping x and y.
 */
using UnityEngine;

public class ReposicionarEjeZ : MonoBehaviour {
	public float EjeZRunTime;
	// Use this for initialization
	void Start () {
		transform.position = new Vector3(transform.position.x, transform.position.y, EjeZRunTime);
	}
}
