/*
 * In Awake, compares the web player's page URL and source value against a list of allowed
 * contexts. On the first context where both checks pass, it hides hackedBoard and enables
 * SplashScreen. Otherwise hackedBoard is shown.
 */
using UnityEngine;

[System.Serializable]
public class AuthorizedContext
{
	public string absoluteURL;

	/// <summary>
	/// Chooses Equals, StartsWith or EndsWith for comparing against absoluteURL;
	/// srcValueComparisonMethod does the same for srcValue.
	/// </summary>
	public ContextComparisonMethod absoluteURLComparisonMethod;

	public string srcValue;

	public ContextComparisonMethod srcValueComparisonMethod;
}

public class SecuredWebApp : MonoBehaviour {

	public AuthorizedContext[] authorizedContexts;
	
	public GameObject hackedBoard;
	
	public string hackedSceneName ="Hacked";
	
	void Awake( ) {

		bool userIsAuthorized1 = false;
		bool userIsAuthorized2 = false;

		// The loop returns on the first pass where both flags are true. With an empty list both
		// flags stay false, so the board is shown.
		foreach(AuthorizedContext authorizedContext in authorizedContexts){

			switch(authorizedContext.absoluteURLComparisonMethod){
				
			case ContextComparisonMethod.Equals:
				userIsAuthorized1 = Application.absoluteURL.Equals(authorizedContext.absoluteURL);
				break;
				
			case ContextComparisonMethod.StartsWith:
				userIsAuthorized1 = Application.absoluteURL.StartsWith(authorizedContext.absoluteURL);
				break;
				
			case ContextComparisonMethod.EndsWith:
				userIsAuthorized1 = Application.absoluteURL.EndsWith(authorizedContext.absoluteURL);
				break;
			}

			switch(authorizedContext.srcValueComparisonMethod){
				
			case ContextComparisonMethod.Equals:
				userIsAuthorized2 = Application.srcValue.Equals(authorizedContext.srcValue);
				break;
				
			case ContextComparisonMethod.StartsWith:
				userIsAuthorized2 = Application.srcValue.StartsWith(authorizedContext.srcValue);
				break;
				
			case ContextComparisonMethod.EndsWith:
				userIsAuthorized2 = Application.srcValue.EndsWith(authorizedContext.srcValue);
				break;
			}
			
			if(userIsAuthorized1 && userIsAuthorized2){
				hackedBoard.renderer.enabled = false;
				transform.GetComponent<SplashScreen>().enabled = true;
				return;
			}
		}
			
		if(!userIsAuthorized1 || !userIsAuthorized2){
		 hackedBoard.renderer.enabled = true;
		}	
	}	
}
