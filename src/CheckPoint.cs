/*
 * On the first contact from a collider tagged Player, the checkpoint disables its own collider so
 * it triggers only once, scales up and fades out through iTween, and sends the state machine the
 * EventoAgarrarCheckPoint created in Start.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour {
	
	private MaquinaEstados maquinaEstados;
	private EventoAgarrarCheckPoint agarrarCheckpoint;
	
	void OnTriggerEnter(Collider other) {
		if (other.tag == "Player") {
			gameObject.collider.enabled = false;
			iTween.ScaleTo(gameObject,iTween.Hash("scale",new Vector3(1.5f,1.5f,1.5f),"time",.75f,"easeType","easeOutQuad"));
			iTween.ColorTo(gameObject,iTween.Hash("a",0f,"time",1,"easeType","easeOutQuad"));
			maquinaEstados.CambiarEstado(agarrarCheckpoint);
			
			if (maquinaEstados.sonido) {
				audio.Play();
			}
		}
	}
	
	// Use this for initialization
	void Start () {
		maquinaEstados = GameObject.FindGameObjectWithTag("Nivel").GetComponent<MaquinaEstados>();
		agarrarCheckpoint = new EventoAgarrarCheckPoint();
			
		
		// The z position is forced to -0.01 whatever the scene placed.
		transform.position = new Vector3(transform.position.x,transform.position.y,-0.01f);
		
	}
	
	// Update is called once per frame
	void Update () {
	}
}
