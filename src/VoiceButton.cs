/*
 * A button for one voice of the selected character. Init stores its number and sets its label and
 * whether it can be pressed. It also hooks a click that plays the voice and shows the voice's
 * comment on the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class VoiceButton : MonoBehaviour
{
	private int no;

	public void Init (int no)
	{
		this.no = no;
		ChangeText ();
		ChangeBtnBool ();
		GetComponent<Button> ().onClick.AddListener (OnClick);
	}

	public void ChangeText ()
	{
		GetComponent<Text> ().text = GetVoice ().comment;
	}

	public void ChangeBtnBool ()
	{
		// The button can be pressed only when isGet is exactly 1.
		GetComponent<Button> ().interactable = GetVoice ().isGet == 1;
	}

	private void OnClick ()
	{
		AudioManager.Instance.PlayVoice (no, 0);
		FindObjectOfType<VoicePanelText1> ().ChangeText (GetVoice ().comment);
	}

	// Voice no (from 1) of the selected character.
	private Voice GetVoice ()
	{
		Voices voices = APIConnectManager.Instance.voices;
		List<Voice>[] lists = { voices.voice_1, voices.voice_2, voices.voice_3, voices.voice_4, voices.voice_5 };
		// Both numbers count from 1: character 2 with voice 3 reads voice_2[2].
		return lists [GlobalParams.Instance.mainCharacterID - 1] [no - 1];
	}
}
