/*
 * Stops the BGM on start, then each frame moves the panel on screen when OideGlobal.mode is 0 and
 * off screen otherwise.
 */
using UnityEngine;

public class VoiceController : MonoBehaviour
{

	private RectTransform rt;
	// Use this for initialization
	void Start ()
	{
		AudioManager.Instance.StopBGM (0.0f);
		rt = GetComponent<RectTransform> ();
	}

	// Update is called once per frame
	void Update ()
	{
		if (OideGlobal.mode == 0) {
			// The -50 threshold separates the shown y of -10.59 from the hidden y of -1000, so
			// each move happens once per mode change.
			if (rt.anchoredPosition.y < -50.0f) {
				Show ();
			}
		} else {
			if (rt.anchoredPosition.y > -50.0f) {
				Hide ();
			}
		}
	}

	private void Show ()
	{
		rt.anchoredPosition = new Vector2 (-0.44f, -10.59f);
	}

	private void Hide ()
	{
		rt.anchoredPosition = new Vector2 (-1000.0f, -1000.0f);
	}
}
