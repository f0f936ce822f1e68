using UnityEngine;

public class TestRobotMalo : MonoBehaviour {
	
	public Vector3[] caminoSeguir;
	public float porcentajePorSegundo;
	public float porcentajeActual;
	
	// Use this for initialization
	void Start () {
		caminoSeguir = iTweenPath.GetPath("Nivel01");
	}
	
	// Update is called once per frame
	void Update () {
		
		// Movement stops once the path fraction passes 1, leaving the object at the path end.
		if(porcentajeActual <= 1){
			porcentajeActual += porcentajePorSegundo * Time.deltaTime;		
			iTween.PutOnPath(gameObject,caminoSeguir,porcentajeActual);
		}
		
	}
	
	// Sent by TestSalir when the player touches the robot: it starts its path again.
	void RegresarRobotMaloOrigen(){
		porcentajeActual = 0;
	}
}
