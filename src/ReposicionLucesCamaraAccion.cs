using UnityEngine;

/// <summary>
/// Keeps x and y and always forces z to -6.5 when the object starts.
/// </summary>
public class ReposicionLucesCamaraAccion : MonoBehaviour {

	// Use this for initialization
	void Start () {
		//Aliquita para que el tonto de unity no deje de fastidiar
		transform.position = new Vector3(transform.position.x, transform.position.y, -6.5f);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
