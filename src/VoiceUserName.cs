/*
 * Shows the user name copied by onHomeAPIComplete, read once at Start, and fixes the label's
 * position.
 */
using UnityEngine;
using UnityEngine.UI;

public class VoiceUserName : MonoBehaviour
{

	private Text userNameText;
	private RectTransform rt;
	// Use this for initialization
	void Start ()
	{
		userNameText = gameObject.GetComponent<Text> ();
		userNameText.text = OideGlobal.user_name;
		rt = gameObject.GetComponent<RectTransform> ();
		rt.anchoredPosition = new Vector3 (-11.64f, 6.62f, 0.0f);
	}
}
