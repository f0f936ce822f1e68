/*
 * Plays a timed logo sequence and then opens the loading scene. The sponsor logo fades in, stays
 * about four seconds and fades out, then the second logo fades in, stays about two and a half
 * seconds and fades out. Each iTween fade names the next method in its oncomplete key, so the
 * chain runs by itself from Start to MenuPrincipal, whose flag makes OnGUI switch scenes.
 */
using UnityEngine;

public class SplashScreen : MonoBehaviour {

	public GameObject sponsorLogo;
	public GameObject evvaRioLogo;
	public GUISkin iBotSkin;

	private Color tempColor;
	private Color tempColor2;
	
	private bool isLoadingBarVisible;
	

	// Use this for initialization
	void Start () {
		
		tempColor = evvaRioLogo.renderer.material.color;
		tempColor.a = 0f;
		
		tempColor2 = sponsorLogo.renderer.material.color;
		tempColor2.a = 0f;
		
		evvaRioLogo.renderer.material.color = tempColor;
		iTween.FadeTo(sponsorLogo,iTween.Hash("alpha",1f,"delay",0.25f,"time",0.5f,"easetype","easeInOutSine","oncomplete","OcultarSponsorLogo","oncompletetarget",this.gameObject));
			
		isLoadingBarVisible = false;
		
	}
	
	public void OcultarSponsorLogo(){
		iTween.FadeTo(sponsorLogo,iTween.Hash("alpha",0f,"delay",4f,"time",0.5f,"easetype","easeInOutSine","oncomplete","MostrarEvvaRioLogo","oncompletetarget",this.gameObject));
	}
	
	void MostrarEvvaRioLogo(){
		iTween.FadeTo(evvaRioLogo,iTween.Hash("alpha",1f,"delay",0.25f,"time",0.5f,"easetype","easeInOutSine","oncomplete","OcultarEvvaRioLogo","oncompletetarget",this.gameObject));
	}
	
	public void OcultarEvvaRioLogo(){
		iTween.FadeTo(evvaRioLogo,iTween.Hash("alpha",0f,"delay",2.5f,"time",0.5f,"easetype","easeInOutSine","oncomplete","MenuPrincipal","oncompletetarget",this.gameObject));
	}
	
	public void MenuPrincipal(){
		isLoadingBarVisible = true;
	}

	// Update is called once per frame
	void Update () {
		
	}
	
	void OnGUI(){
		GUI.skin = iBotSkin;
		if(isLoadingBarVisible){
			// Tells the loading scene which level to open next, and repeats this on each GUI event
			// until the scene changes.
			PlayerPrefs.SetInt("LevelToLoad",2);
			Application.LoadLevel("LoadingLevel");
		}
	}
}
