/*
 * Sets the main character id to 1, then passes 8 and 0 to AudioManager.PlayVoice.
 */
using UnityEngine;

public class OpAnimControll1 : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}

	public void VoicePlay ()
	{
		GlobalParams.Instance.mainCharacterID = 1;
		AudioManager.Instance.PlayVoice (8, 0);
	}
}
