/*
 * Sets the main character id to 3 before PlayVoice; DestroyAnim removes the whole GameObject.
 */
using UnityEngine;

public class OpAnimControll3 : MonoBehaviour
{

	public void VoicePlay ()
	{
		GlobalParams.Instance.mainCharacterID = 3;
		AudioManager.Instance.PlayVoice (8, 0);
	}

	public void DestroyAnim ()
	{
		Destroy (this.gameObject);
	}
}
