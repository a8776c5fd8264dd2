/*
 * Builds one voice button per entry of voices.voice_1 under this object, and ChangeCharacter
 * refreshes every button's text and state. The voices must be loaded by onVoiceAPIComplete before
 * Start runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VoiceContents : MonoBehaviour
{

	public GameObject voiceNode;
	private Text btnName;
	private List<GameObject> voiceBtn = new List<GameObject> ();

	// Use this for initialization
	void Start ()
	{
		for (int i=0; i<APIConnectManager.Instance.voices.voice_1.Count; i++) {
			GameObject node = Instantiate (voiceNode);
			node.transform.SetParent (this.gameObject.transform, false);
			RectTransform rectT = node.GetComponent<RectTransform> ();
			rectT.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
			// Even and odd indices form two rows at y -2.0 and -6.5. i / 2 is integer division, so
			// i = 3 lands at x = 7.5 * 1 - 184.8 = -177.3. Init receives 1-based numbers.
			if (i % 2 == 0) {
				rectT.anchoredPosition = new Vector2 ((7.5f) * Mathf.CeilToInt (i / 2) - 184.8f, -2.0f);
			} else {
				rectT.anchoredPosition = new Vector2 ((7.5f) * Mathf.CeilToInt (i / 2) - 184.8f, -6.5f);
			}
			node.name = "vb_" + i;
			node.GetComponent<VoiceButton> ().Init (i + 1);
			voiceBtn.Add (node);
		}

	}

	public void ChangeCharacter ()
	{
		for (int i=0; i<voiceBtn.Count; i++) {
			voiceBtn [i].GetComponent<VoiceButton> ().ChangeText ();
			voiceBtn [i].GetComponent<VoiceButton> ().ChangeBtnBool ();
		}

	}
}
