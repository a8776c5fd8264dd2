/*
 * Shows the main character level as "Lv." plus the number, for example "Lv.12" for 12, read once
 * at Start and placed at a fixed position.
 */
using UnityEngine;
using UnityEngine.UI;

public class VoiceUserLevel : MonoBehaviour
{
	private Text userLevelText;
	private RectTransform rt;
	// Use this for initialization
	void Start ()
	{
		userLevelText = gameObject.GetComponent<Text> ();
		userLevelText.text = "Lv." + GlobalParams.Instance.mainCharacterLv;
		rt = gameObject.GetComponent<RectTransform> ();
		rt.anchoredPosition = new Vector3 (-6.22f, 5.28f, 0.0f);
	}
}
