/*
 * Loads the music and sound flags at start: 1 means on, and any other value or a missing key means
 * off.
 */
using UnityEngine;

public class MaquinaEstados : MonoBehaviour {

	public bool	sonido;
	public bool	musica;

	// Use this for initialization
	void Start () {

		if(PlayerPrefs.GetInt("MusicOn") == 1){
			musica = true;
		}else{
			musica = false;
		}

		if(PlayerPrefs.GetInt("SoundOn") == 1){
			sonido = true;
		}else{
			sonido = false;
		}
	}

	/// <summary>
	/// Keeps no state of its own and simply calls AplicarEstado on the given state.
	/// </summary>
	public void CambiarEstado(EstadoAbstracto nuevoEstado){
		nuevoEstado.AplicarEstado();
	}
}
