using UnityEngine;

public class Estrella : MonoBehaviour {
	public int idEstrella;
	public MaquinaEstados maquinaEstados;
	public EventoAgarrarEstrella eventoAgarrarEstrella;
	private Nivel nivel;
	public GameObject particulaEstrellaGO;
	private ParticleSystem particulaEstrella;

	// Use this for initialization
	void Start () {
		nivel = GameObject.FindGameObjectWithTag ("Nivel").GetComponent<Nivel>();
		maquinaEstados = GameObject.FindGameObjectWithTag ("Nivel").GetComponent< MaquinaEstados> ();
		eventoAgarrarEstrella = new EventoAgarrarEstrella (idEstrella);
		// Stars sit slightly in front of the blades on z so they draw on top.
		transform.position = new Vector3 (transform.position.x, transform.position.y, -0.001f);
		// Replaces the prefab reference with its scene instance, so later uses of this field refer
		// to the spawned particle object.
		particulaEstrellaGO = Instantiate (particulaEstrellaGO, new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y, 0.0001f), gameObject.transform.rotation) as GameObject;
		particulaEstrella = particulaEstrellaGO.GetComponent< ParticleSystem> ();
	}
	void OnTriggerEnter(Collider other){
		if (other.tag == "Player") {
			if(maquinaEstados.sonido){
				audio.Play();
			}
			// Turning the collider off first prevents repeated pickups while the shrink and fade
			// run.
			gameObject.collider.enabled = false;
			iTween.ScaleTo(gameObject, iTween.Hash( "scale", new Vector3(0.064f,0.064f,0.064f),"time", 0.5f, "easeType", "easeOutQuad"));
			iTween.ColorTo(gameObject,iTween.Hash("a",0.0f,"time",1.0f,"easeType","easeOutQuad"));
			particulaEstrella.Play();
			// idEstrella must be between 1 and 3, since the event uses it as idEstrella minus 1
			// into a three entry array.
			maquinaEstados.CambiarEstado(eventoAgarrarEstrella);
		}
	}
	//Revierte la estrella al estado anterior a agarrarla
	public void Revertir(){
		gameObject.collider.enabled = true;
		iTween.ScaleTo(gameObject, iTween.Hash( "scale", new Vector3(0.032f,0.032f,0.032f),"time", 0.5f, "easeType", "easeOutQuad"));
		iTween.ColorTo(gameObject,iTween.Hash("a",1.0f,"time",1.0f,"easeType","easeOutQuad"));
		// Undoes the count added when the star was picked up.
		nivel.estrellasActuales -- ;
		// esta parte me parece importante para que no toque las otras cuchillas al morir y reanudar desde el checkpoint
		this.gameObject.GetComponent< SphereCollider>().radius = 5 ;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
