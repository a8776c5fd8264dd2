/*
 * Shows GlobalParams.protain, which ParseHeader fills from the server's jewel value, read once at
 * Start and placed at a fixed position.
 */
using UnityEngine;
using UnityEngine.UI;

public class VoiceUserProtein : MonoBehaviour
{
	private Text userProteinText;
	private RectTransform rt;
	// Use this for initialization
	void Start ()
	{
		userProteinText = gameObject.GetComponent<Text> ();
		userProteinText.text = GlobalParams.Instance.protain.ToString ();
		rt = gameObject.GetComponent<RectTransform> ();
		rt.anchoredPosition = new Vector3 (0.77f, 5.62f, 0.0f);
	}
}
