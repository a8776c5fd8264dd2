/*
 * Downloads an album's asset bundle from the server chosen by GlobalParams mode, reporting
 * progress to AlbumManager and marking the album complete when done. A download that stalls or
 * fails is restarted inside the same coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AssetBundleManager : SingletonBase<AssetBundleManager>
{
	private string domain = "http://dev.example/assetbundles/";
	/// <summary>
	/// Created once and yielded repeatedly, so no new WaitForSeconds is allocated on each poll.
	/// </summary>
	private WaitForSeconds DONE_WAIT_FOR_SECONDS = new WaitForSeconds (0.1f);
	private WaitForSeconds RETRY_WAIT_FOR_SECONDS = new WaitForSeconds (0.5f);

	private float timeOutTime = 5.0f;

	// Use this for initialization
	void Start ()
	{

		if (GlobalParams.Instance.mode == "master") {
			domain = "https://api.example/assetbundles/";
		} else if (GlobalParams.Instance.mode == "stg") {
			domain = "http://stg.example/assetbundles/";
		} else {
			domain = "http://dev.example/assetbundles/";
		}

	}

	public IEnumerator LoadAssetBundleCoroutine (string album)
	{
		string url = string.Empty;

		url = domain + "Android/assets/textures/album/" + album + ".unity3d";

		bool isSuccess = false;
		bool isTimeOut = false;

		float timeCount = timeOutTime;
		while (!isSuccess) {

			timeCount = timeOutTime;
			// The version is fixed at 1, so once cached the bundle is not downloaded again.
			using (WWW www = WWW.LoadFromCacheOrDownload (url, 1)) {

				// Progress equal to the value last stored in AlbumManager counts as a stall. With
				// timeOutTime 5.0 and 0.1 taken off per poll, about 50 unchanged polls end the
				// attempt, which is retried after 0.5 s. Any change stores the new value and
				// restarts the countdown.
				while (!www.isDone) {

					//タイムアウト判定
					if (www.progress == AlbumManager.Instance.GetProgress (album)) {
						// Each pass waits 0.1 s (DONE_WAIT_FOR_SECONDS).
						timeCount -= 0.1f;
						if (timeCount < 0) {
							isTimeOut = true;
							break;
						}
					} else {
						//更新したらタイムアウト時間リセット
						AlbumManager.Instance.AddProgress (album, www.progress);
						timeCount = timeOutTime;


					}
					yield return DONE_WAIT_FOR_SECONDS;
				}

				//タイムアウト判定で抜けた時
				if (isTimeOut) {
					isTimeOut = false;
					yield return RETRY_WAIT_FOR_SECONDS;
					continue;
				}

				if (!string.IsNullOrEmpty (www.error)) {
					yield return RETRY_WAIT_FOR_SECONDS;
					continue;
				}

				isSuccess = true;
				AlbumManager.Instance.AddProgress (album, 1.0f);
				AlbumManager.Instance.SetComplete (album);
				www.assetBundle.Unload (false); // アセットのアンロード
			}
		}
	}
}
