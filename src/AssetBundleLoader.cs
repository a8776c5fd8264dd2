/*
 * Downloads one asset bundle through Unity's cache, retrying every 0.1 seconds until it succeeds.
 * It then unloads the bundle, raises OnLoadComplete and destroys its own GameObject. Nothing
 * starts before Setup is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AssetBundleLoader : MonoBehaviour
{


	// コールバック用デリゲートの型定義
	public delegate void LoadCompleteCallback (AssetBundleLoader assetBundleLoader);

	// リクエスト完了時に呼びたいメソッドの登録用イベント
	public event LoadCompleteCallback OnLoadComplete;

	string url;
	int version;

	// Use this for initialization
	void Start ()
	{
	
	}

	public void Setup (string url, int version = 0)
	{
		this.url = url;
		this.version = version;

		StartCoroutine (MainLoop ());
	}

	IEnumerator MainLoop ()
	{
		
		bool isSuccess = false;
		
		while (!isSuccess) {

			// A cached bundle with the same url and version is reused instead of being downloaded
			// again.
			using (WWW www = WWW.LoadFromCacheOrDownload (url, version)) {
				
				// ダウンロード待ち
				while (!www.isDone) {
					yield return null;
				}
				// エラーチェック
				if (!string.IsNullOrEmpty (www.error)) {
					yield return new WaitForSeconds (0.1f);
					continue;
				}
				isSuccess = true;

				// Unload(false) frees the bundle but keeps any objects already loaded from it.
				www.assetBundle.Unload (false); // アセットのアンロード

				// イベント発火
				if (OnLoadComplete != null) {
					OnLoadComplete (this);
				}

				// 自分の破壊

				Destroy (gameObject, 0.1f);
			}
		}
	}

}
