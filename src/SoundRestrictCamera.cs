/*
 * Creates one child AudioSource per clip, then plays an intro clip followed by a randomly chosen
 * track. Awake builds the sources before starting the coroutine, because the coroutine indexes
 * them.
 */
using UnityEngine;
using System.Collections;

public class SoundRestrictCamera : MonoBehaviour {

	public AudioClip[] audioClips;
	
	public AudioSource[] audioSources;
	
	void Awake(){
		ConfigurarAudioSource();
		StartCoroutine(TocarAudios());
	}
	
	
	void ConfigurarAudioSource(){
		audioSources = new AudioSource[audioClips.Length];
		
		for(int i = 0; i < audioClips.Length; i++) 
        { 
	           GameObject aAudioSourceGO = new GameObject(audioClips[i].name); 
	           aAudioSourceGO.transform.parent = gameObject.transform; 
	     	   audioSources[i] = aAudioSourceGO.AddComponent("AudioSource") as AudioSource;
	           audioSources[i].clip = audioClips[i];
	           audioSources[i].rolloffMode = AudioRolloffMode.Linear; 
	           audioSources[i].volume = 0.7f;
				// These four tracks loop at 0.35, half the usual 0.7 volume.
				if(audioSources[i].clip.name == "NoonMuzik" || audioSources[i].clip.name =="Fat Pixel Monstaz" || audioSources[i].clip.name =="Pixeloopapa" || audioSources[i].clip.name == "Vector panic" ){
					audioSources[i].loop = true;
					audioSources[i].volume = 0.35f;
				}
        } 
	}

	IEnumerator TocarAudios(){
		if(PlayerPrefs.GetInt("SoundOn") == 1){
			//Para que cuando termine el audio de inicio cree e inicie los otros audios
			audioSources[0].Play();
		}
		yield return new WaitForSeconds(audioSources[0].clip.length/1.5f);
		// Random.Range with ints excludes its max, so one of sources 1 to 4 plays and at least
		// five clips are needed. It starts after two thirds of the first clip's length, for
		// example 4 s for a 6 s clip, and is not gated by SoundOn.
		audioSources[Random.Range(1,5)].Play();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
