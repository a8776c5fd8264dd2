/*
 * Sets the main character id to 5 before PlayVoice; DestroyAnim removes the whole GameObject.
 */
using UnityEngine;

public class OpAnimControll5 : MonoBehaviour
{
	public void VoicePlay ()
	{
		GlobalParams.Instance.mainCharacterID = 5;
		AudioManager.Instance.PlayVoice (8, 0);
	}

	public void DestroyAnim ()
	{
		Destroy (this.gameObject);
	}
}
