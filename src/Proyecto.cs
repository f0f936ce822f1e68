using UnityEngine;

public class Proyecto : MonoBehaviour {
	private static Proyecto proyectoInstancia;
	/// <summary>
	/// Created on first access as a new GameObject named Proyecto; later calls reuse it.
	/// </summary>
	public static Proyecto ProyectoInstancia{
		get{
			if (proyectoInstancia == null){
				proyectoInstancia = new GameObject("Proyecto").AddComponent<Proyecto>();
			}
			return proyectoInstancia;
		}
	}
	
	
	/// <summary>
	/// One star count per level, 25 slots.
	/// </summary>
	public int[] estrellasNivel = new int[25];
	
	public void OnApplicationQuit(){
		// Cleared on quit so no stale reference outlives the application.
		proyectoInstancia = null;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
