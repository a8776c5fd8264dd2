/*
 * Shows a string set through ChangeText and stays empty until then; ChangeText needs Start to have
 * fetched the Text first.
 */
using UnityEngine;
using UnityEngine.UI;

public class VoicePanelText1 : MonoBehaviour
{
	private Text text;
	// Use this for initialization
	void Start ()
	{
		text = gameObject.GetComponent<Text> ();
		text.text = string.Empty;
	}

	public void ChangeText (string s)
	{
		text.text = s;
	}
}
