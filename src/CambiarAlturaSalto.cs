using UnityEngine;

public class CambiarAlturaSalto : MonoBehaviour {

    public float nuevaAlturaSalto;

    CharacterMotor motorJugador;
	// Use this for initialization
	void Start () {
        // Needs an object tagged Player with a CharacterMotor present when this starts, or the
        // lookup throws.
        motorJugador = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterMotor>();
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // The change stays in effect after leaving the trigger; another trigger must set it
            // back.
            motorJugador.jumping.baseHeight = nuevaAlturaSalto;
        }
    }
	// Update is called once per frame
	void Update () {
	
	}
}
