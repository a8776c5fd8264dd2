/*
 * Centers this object on screen at depth 1 and scales it by the world x of the viewport's
 * top-right corner times 200/552, so a value of 2.76 gives scale 1.
 */
using UnityEngine;

public class OpAnimBase : MonoBehaviour
{

	void Awake ()
	{
		this.gameObject.transform.position = Camera.main.GetComponent<Camera> ().ScreenToWorldPoint (new Vector3 (OideGlobal.scW / 2.0f, OideGlobal.scH / 2.0f, 1.0f));
		var size = Camera.main.ViewportToWorldPoint (new Vector2 (1.0f, 1.0f));
		this.gameObject.transform.localScale = new Vector3 (size.x * 200 / 552, size.x * 200 / 552, 1.0f);
	}

}
