/*
 * Passes 8 and 0 to AudioManager.PlayVoice, or destroys this whole GameObject, each through a
 * public method with no arguments.
 */
using UnityEngine;
using Stores;
using UnityEngine.UI;
using UnityEngine.Purchasing;



public class OpAnimControl : MonoBehaviour
{



	void Awake ()
	{

	}

	// Use this for initialization
	void Start ()
	{


	}

	public void VoicePlay ()
	{
		AudioManager.Instance.PlayVoice (8, 0);
	}

	public void DestroyAnim ()
	{
		Destroy (this.gameObject);
	}

}
