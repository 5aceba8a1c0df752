/*
 * Opens the privacy policy page in the browser, using a built-in address when the inspector field
 * is left empty.
 */
using UnityEngine;

public class PrivacyScript : MonoBehaviour {
	
	public string PrivacyPolicyLink;
	private string DefaultPrivacyPolicyLink="http://www.studio.example/privacy-policy/";

	void Start()
	{
		if(PrivacyPolicyLink==string.Empty)
		{
			PrivacyPolicyLink=DefaultPrivacyPolicyLink;
		}
	}

	public void PrivacyPolicy()
	{
		Application.OpenURL(PrivacyPolicyLink);
	}
	}
