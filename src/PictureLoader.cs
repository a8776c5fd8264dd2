/*
 * Loads sprites for a list of picture ids, one download after another. Each id is taken from
 * AlbumManager when it already holds it, and otherwise from that picture's asset bundle as the
 * sprite named id plus ".jpg". When all ids are handled, the loader clears the asset-bundle flag
 * in GlobalParams, passes the sprites to OnPictureLoaded and destroys its own GameObject. Until
 * then, DontDestroyOnLoad keeps the GameObject alive through scene changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PictureLoader : MonoBehaviour
{

	// コールバック用デリゲートの型定義
	public delegate void LoadedCallback (Dictionary<string, Sprite> spriteDict);

	// リクエスト完了時に呼びたいメソッドの登録用イベント
	public event LoadedCallback OnPictureLoaded;

	// Use this for initialization
	public void Setup (string pic_id)
	{
		GlobalParams.Instance.isAssetBundleConnect = true;
		Setup (new string[]{ pic_id });
	}

	public void Setup (string[] pic_ids)
	{
		GlobalParams.Instance.isAssetBundleConnect = true;
	
		DontDestroyOnLoad (gameObject);

		StartCoroutine (Load (pic_ids));
	}

	private string GetDomain ()
	{
		string domain = string.Empty;
		if (GlobalParams.Instance.mode == "master") {
			domain = "https://api.example/assetbundles/";
		} else if (GlobalParams.Instance.mode == "stg") {
			domain = "http://stg.example/assetbundles/";
		} else {
			domain = "http://dev.example/assetbundles/";
		}
		return domain;
	}

	IEnumerator Load (string[] pic_ids)
	{
		Dictionary<string, Sprite> spriteDict = new Dictionary<string, Sprite> ();

		for (int i=0; i<pic_ids.Length; i++) {
			string pic_id = pic_ids [i];
			// A repeated id is loaded once: for "a", "a", "b" the second "a" is skipped and the
			// dictionary holds two entries.
			if (spriteDict.ContainsKey (pic_id) == true) {
				continue;
			}

			if (AlbumManager.Instance.ContainsKeyCheck (pic_id)) {
				spriteDict.Add (pic_id, AlbumManager.Instance.GetPicture (pic_id));
			} else {
				string url = string.Empty; 
				url = GetDomain() + "Android/assets/textures/album/" + pic_id + ".unity3d";
				int version = 0;
				using (WWW www = WWW.LoadFromCacheOrDownload (url, version)) {
					yield return www;

					//エラー処理
					if (string.IsNullOrEmpty (www.error)) {
						spriteDict.Add (pic_id, www.assetBundle.LoadAsset<Sprite> (string.Format ("{0}.jpg", pic_id)));
						www.assetBundle.Unload (false); // アセットのアンロード
					} else {
						// A failed download is only logged, so that id is absent from the
						// dictionary passed to listeners.
						Debug.Log (www.error);
					}
				}
			}
		}
		GlobalParams.Instance.isAssetBundleConnect = false;
		// イベント発火
		if (OnPictureLoaded != null) {
			OnPictureLoaded (spriteDict);
		}
		Destroy (gameObject);
	}
}
