/*
 * Sets the main character id to 2 before PlayVoice; DestroyAnim removes the whole GameObject.
 */
using UnityEngine;

public class OpAnimControll2 : MonoBehaviour
{

	public void VoicePlay ()
	{
		GlobalParams.Instance.mainCharacterID = 2;
		AudioManager.Instance.PlayVoice (8, 0);
	}

	public void DestroyAnim ()
	{
		Destroy (this.gameObject);
	}
}
