/*
 * Sets the main character id to 4 before PlayVoice; DestroyAnim removes the whole GameObject.
 */
using UnityEngine;

public class OpAnimControll4 : MonoBehaviour
{

	public void VoicePlay ()
	{
		GlobalParams.Instance.mainCharacterID = 4;
		AudioManager.Instance.PlayVoice (8, 0);
	}

	public void DestroyAnim ()
	{
		Destroy (this.gameObject);
	}
}
