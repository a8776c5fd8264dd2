/*
 * Queues server requests and runs them one at a time in a coroutine. Each request's JSON is posted
 * encrypted in a form field, and the decrypted reply is handed to a named method on a target
 * GameObject. A single request from Send is held in fields so that FinishCoroutine can queue it
 * again after a failure. For a known user with a saved purchase record, that record is sent first,
 * and the held request follows only once the purchase reply reports no error. ParseHeader copies
 * header and global fields from each reply into shared game state before the callback runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class APIConnectManager : SingletonBase<APIConnectManager>
{



	private const float SHOW_POPUP_TIME = 2.0f;
	private const float CLOSE_POPUP_TIME = 1.5f;
	private const int RECONNECT_COUNT = 5;
	private const double RECONNECT_TIME = 300000.0d;

	public GameObject retryConnectDialog;

	/// <summary>
	/// First-in, first-out queue of pending requests. MainLoop works on index 0 and removes it only
	/// after its callback has run, so entries added during a callback are served in the same run.
	/// </summary>
	private List<APIData> apiDatas = new List<APIData> ();

	private int version_app = 1;

	/// <summary>
	/// Extra delay in seconds after each network response when greater than zero; zero skips it.
	/// </summary>
	public float simulateWaitTime;

	/// <summary>
	/// True while MainLoop is active; StartMainLoop checks it so that only one loop drains the
	/// queue at a time.
	/// </summary>
	private bool isRunning;

	private GameObject target;
	private string lastRequestAPI;

	/// <summary>
	/// Set by each Send path. When true, the loading-popup flag stays raised after each response,
	/// so a batch keeps it across all its requests.
	/// </summary>
	private bool isMulti;

	private float keepConnectTime;

	/// <summary>
	/// Read by OpenPopupLoading to decide whether to show the loading popup. MainLoop raises it at
	/// the start of a run and, for single requests, lowers it once the response is in.
	/// </summary>
	private bool isPopupLoadingOpen;

	/// <summary>
	/// Set when a response times out, carries a transport error or fails IsErrorCritical.
	/// FinishCoroutine reads it to decide on resending.
	/// </summary>
	private bool isRetry;

	/// <summary>
	/// True while the queued work is the held request from SendReal rather than the purchase
	/// request or a batch; only then does a failure lead to a resend.
	/// </summary>
	private bool isReal;
	/// <summary>
	/// The held request: values saved by the four-argument Send and reused by every SendReal,
	/// including resends, so the same SendParam object is sent again.
	/// </summary>
	private string url;
	private SendParam sendParam;
	private GameObject gametarget;
	private string callback;
	private bool isLocal;

	/// <summary>
	/// Base address prefixed to every request path at the moment it is queued. Start replaces it
	/// according to GlobalParams mode, so paths queued before Start keep this default.
	/// </summary>
	private string domain = "http://dev.example";

	private string apiConnectURL = string.Empty;

	public List<Rank> ranking;
	public Player player;


	/// <summary>
	/// Filled by onVoiceAPIComplete and read by VoiceContents to build its buttons.
	/// </summary>
	public Voices voices;
	public List<InitChara> chara_voice_1;
	public List<InitChara> chara_voice_2;
	public List<InitChara> chara_voice_3;
	public List<InitChara> chara_voice_4;
	public List<InitChara> chara_voice_5;
	public List<Album> albumfiles;



	public BattleResult battleResult;

	public void Awake ()
	{

		// Destroys only this component, not its GameObject, when another instance is already the
		// singleton. It then returns before DontDestroyOnLoad, so the duplicate is not kept across
		// scenes.
		if (this != Instance) {
			Destroy (this);
			return;
		}
		DontDestroyOnLoad (this.gameObject);
	}

	// Use this for initialization
	private void Start ()
	{

		// Exact string match on the mode: "master" and "stg" pick their hosts, and any other
		// value, including an unset one, falls back to the development host.
		if (GlobalParams.Instance.mode == "master") {
			domain = "https://api.example";
		} else if (GlobalParams.Instance.mode == "stg") {
			domain = "http://stg.example";
		} else {
			domain = "http://dev.example";
		}
	}

	/// <summary>
	/// Shorthand for a request with no parameters whose reply goes to the target's
	/// OnConnectComplete method.
	/// </summary>
	public void Send (string apiName, GameObject target, bool isLocal = false)
	{
		GlobalParams.Instance.isAPIConnect = true;
		Send (apiName, new SendParam (), target, "OnConnectComplete", isLocal);
	}

	public void Send (string url, SendParam sendParam, GameObject target, string callback, bool isLocal = false)
	{
		GlobalParams.Instance.isAPIConnect = true;
		// Stores the request instead of queuing it at once, because it may have to wait for the
		// purchase request below and must stay available for resending.
		this.url = url;
		this.sendParam = sendParam;
		this.gametarget = target;
		this.callback = callback;
		this.isLocal = isLocal;

		isReal = false;
		// A positive user id plus a saved "purchase" record sends that record first to the
		// jewel-set endpoint, with this object as callback target. The held request is then queued
		// only from OnCompletePurchase. isReal stays false here, so a failed purchase request is
		// not resent by FinishCoroutine.
		if (GlobalData.user_id > 0) {
			if (SaveAndLoad.IsExist ("purchase")) {
				string json = SaveAndLoad.Load ("purchase");
				SendParam data1 = JsonUtility.FromJson<SendParam> (json);
				sendParam.user_id = GlobalData.user_id.ToString ();
				APIData apiData1 = new APIData ();

				apiData1.url = domain + "/api/purchase/jewelset";

				apiData1.sendParam = data1;
				apiData1.target = this.gameObject;
				apiData1.callback = "OnCompletePurchase";
				apiData1.isLocal = false;
				apiDatas.Add (apiData1);
				isMulti = false;
				StartMainLoop ();
			} else {
				SendReal ();
			}
		} else {
			SendReal ();
		}
	}

	/// <summary>
	/// Receives the purchase reply from MainLoop through SendMessageCW. Only an error value of 0
	/// clears the saved record and queues the held request. Because this runs inside MainLoop while
	/// isRunning is true, SendReal just appends to the queue and the running loop serves it next.
	/// An empty reply or a nonzero error leaves the record saved for the next Send.
	/// </summary>
	public void OnCompletePurchase (string json)
	{
		if (!string.IsNullOrEmpty (json)) {
			GetPurchasaParam getPurchasaParam = JsonUtility.FromJson<GetPurchasaParam> (json);

			int errorStatus = int.Parse (getPurchasaParam.error.ToString ());
			if (errorStatus == 0) {
				SaveAndLoad.Delete ("purchase");
				SendReal ();
			}
		}
	}

	/// <summary>
	/// Queues the held request with the current user id, appending url to the host chosen in Start.
	/// It sets isReal and clears isRetry so that each attempt starts without the previous failure.
	/// </summary>
	public void SendReal ()
	{
		GlobalParams.Instance.isAPIConnect = true;
		isReal = true;
		isRetry = false;
		sendParam.user_id = GlobalData.user_id.ToString ();
		APIData apiData = new APIData ();
		apiData.url = domain + url;
		apiData.sendParam = sendParam;
		apiData.target = gametarget;
		apiData.callback = callback;
		apiData.isLocal = isLocal;
		apiDatas.Add (apiData);
		isMulti = false;
		StartMainLoop ();
	}

	/// <summary>
	/// Queues one request per entry of urls. sendParams and callbacks are read at the same index,
	/// so they must hold at least urls.Count items. All replies go to the same target, and the held
	/// request and isReal are left alone.
	/// </summary>
	public void Send (List<string> urls, List<SendParam> sendParams, GameObject target, List<string> callbacks, bool isLocal = false)
	{
		GlobalParams.Instance.isAPIConnect = true;
		this.target = target;

		for (int i = 0; i < urls.Count; i++) {
			APIData data = new APIData ();
			data.url = domain + urls [i];
			data.sendParam = sendParams [i];
			data.target = target;
			data.callback = callbacks [i];
			data.isLocal = isLocal;
			apiDatas.Add (data);
		}
		isMulti = true;

		StartMainLoop ();
	}

	/// <summary>
	/// Returns when a loop is already running, since that loop re-checks the queue size on every
	/// pass and picks up anything added.
	/// </summary>
	private void StartMainLoop ()
	{
		if (isRunning)
			return;

		CreateMouseBlocker ();

		StartCoroutine (MainLoop ());
	}

	/// <summary>
	/// For each queued entry, local entries skip the network and their callback receives an empty
	/// string. Other entries are posted and their decrypted reply is parsed and passed to the
	/// callback. Each entry is then removed, and when the queue is empty FinishCoroutine ends the
	/// run.
	/// </summary>
	private IEnumerator MainLoop ()
	{
		isRunning = true;
		keepConnectTime = Time.time;
		isPopupLoadingOpen = true;
		while (apiDatas.Count > 0) {
			int status = -1;
			APIData apiData = apiDatas [0];

			string json = string.Empty;
			if (!apiData.isLocal) {

				// A null parameter object is replaced so that the user id and app key can be
				// written into it below.
				if (apiData.sendParam == null) {
					apiData.sendParam = new SendParam ();
				}

				//キャッシュ読み込み
				string cacheJSON = CheckCache (apiData.url, apiData.sendParam);
				// CheckCache as written returns an empty string, so every non-local entry goes to
				// the network.
				if (cacheJSON != string.Empty) {
					json = cacheJSON;
				} else {
					// User id and app key are written at send time, not queue time. A key that
					// ParseHeader stored from an earlier reply in the same run is therefore used
					// by later entries.
					apiData.sendParam.user_id = GlobalData.user_id.ToString ();
					apiData.sendParam.app_key = GlobalData.app_key;
					string sendJSON = JsonUtility.ToJson (apiData.sendParam, true);

					//送信データ暗号化
					string encrypt = AES.encrypt (sendJSON);

					// The whole JSON is encrypted into the single form field "z"; supplying a form
					// makes WWW send a POST.
					WWWForm requestParam = new WWWForm ();
					requestParam.AddField ("z", encrypt);

					string log = apiData.url + "?";
					log += "z=" + sendJSON;
					apiConnectURL = apiData.url;

					// The using block disposes the WWW when it ends, including after a timeout,
					// which abandons an unfinished download.
					using (WWW www = new WWW (apiData.url, requestParam)) {
						float keepTime = Time.time;
						// Polls once per frame and gives up after 30 seconds. Time.time is scaled
						// game time, so a time scale of 0 stops this countdown.
						while (Time.time - keepTime < 30.0f) {
							if (www.isDone)
								break;
							yield return null;
						}

						if (simulateWaitTime > 0) {
							yield return new WaitForSeconds (simulateWaitTime);
						}

						if (!isMulti) {
							isPopupLoadingOpen = false;
						}


						// Three cases set isRetry: not done in time, a transport error, or a body
						// that IsErrorCritical rejects. Only the remaining case is decrypted into
						// json.
						if (!www.isDone) {
							isRetry = true;
						} else if (www.error == null) {
							if (!IsErrorCritical (www.text)) {
								json = AES.decrypt (www.text);
							} else {
								isRetry = true;
							}
						} else {
							isRetry = true;
						}
					}
				}
			}

			// isRetry stays set until FinishCoroutine, so once one entry fails, every later entry
			// of the same run is removed without parsing or callback.
			if (!isRetry) {
				//結果のjsonを解析
				status = ParseHeader (json);
				//結果が受け取れた
				if (apiData.target != null && apiData.callback != string.Empty) {
					apiData.target.SendMessageCW (apiData.callback, json);
				}
			}

			// Removing only after the callback keeps index 0 on this entry while the callback
			// appends new entries behind it.
			apiDatas.RemoveAt (0);

		}
		FinishCoroutine ();
	}

	/// <summary>
	/// Returns the header status, or -1 when the reply is empty or has no status. It also stores
	/// version numbers and a new app key when present, and copies the global block into OideGlobal
	/// and GlobalParams. Numeric fields arrive as strings and go through int.Parse: status "12"
	/// gives 12, and a non-numeric value throws.
	/// </summary>
	private int ParseHeader (string json)
	{
		int status = -1;

		if (string.IsNullOrEmpty (json)) {
			return status;
		}

		GetHeader getHeader = JsonUtility.FromJson<GetHeader> (json);
		if (getHeader.status != null) {
			status = int.Parse (getHeader.status);
		}
		//バージョンアップ
		if (getHeader.version_app != null) {
			version_app = int.Parse (getHeader.version_app);
		}
		//DBバージョンアップ
		if (getHeader.version_db != null) {
			GlobalData.version_db = int.Parse (getHeader.version_db);
		}
		if (getHeader.app_key != null) {
			GlobalData.app_key = getHeader.app_key;
		}


		//  現在時刻と備品の所有状態を取得する
		GetGlobal tempGlobal = JsonUtility.FromJson<GetGlobal> (json);
		// A reply without server_time leaves the other global values untouched and marks
		// server_time as "0". When present, jewel is stored as GlobalParams.protain and item2 to
		// item6 go to the named item fields.
		if (tempGlobal.global.server_time != null) {
			//現在時刻取得
			OideGlobal.server_time = tempGlobal.global.server_time;
			OideGlobal.staminaserver = tempGlobal.global.stamina;
			OideGlobal.stamina_max = tempGlobal.global.stamina_max;
			OideGlobal.stamina_time = tempGlobal.global.stamina_time.ToString ();
			// Records the device clock at the moment of this reply, next to the server's time.
			OideGlobal.connectTime = System.DateTime.Now;
			//パネル番号取得
			OideGlobal.chara_id = tempGlobal.global.chara_id;
			//取得備品
			GlobalParams.Instance.protain = tempGlobal.global.jewel;
			GlobalParams.Instance.scoreup = tempGlobal.global.item2;
			GlobalParams.Instance.expup = tempGlobal.global.item3;
			GlobalParams.Instance.timeup = tempGlobal.global.item4;
			GlobalParams.Instance.staminaup = tempGlobal.global.item5;
			GlobalParams.Instance.fever = tempGlobal.global.item6;
			GlobalParams.Instance.user_cd = tempGlobal.global.user_cd;

			if (tempGlobal.global.server_time != null) {
				// DateTime.Parse uses the current culture and throws on a string it cannot read.
				OideGlobal.serverDateTime = System.DateTime.Parse (tempGlobal.global.server_time);
			}

			GlobalParams.Instance.mainCharacterLv = tempGlobal.global.level;
		} else {
			OideGlobal.server_time = "0";
		}

		return status;
	}

	/// <summary>
	/// Ends a run by stopping every coroutine on this component, including MainLoop, cancelling a
	/// scheduled OpenPopupLoading, and clearing the connecting flag and isRunning. isRunning must
	/// be false before SendReal below, or StartMainLoop would return without starting the resend.
	/// </summary>
	private void FinishCoroutine ()
	{
		StopAllCoroutines ();
		if (IsInvoking ("OpenPopupLoading")) {
			CancelInvoke ("OpenPopupLoading");
		}
		GlobalParams.Instance.isAPIConnect = false;
		isRunning = false;
		target = null;

		// After a failed real request the held request is queued again with no limit on attempts.
		// Otherwise nothing is held any more, and the next loop starts without a failure.
		if (isRetry && isReal) {
			SendReal ();
		} else {
			isRetry = false;
			isReal = false;
		}
	}

	/// <summary>
	/// The Open… handlers all end the run through FinishCoroutine, while the CloseFinish… handlers
	/// call StartMainLoop, which serves whatever is still queued.
	/// </summary>
	private void OpenMaintenance ()
	{
		FinishCoroutine ();
	}

	void OnApplicationPause (bool isPause)
	{
		if (isPause) {
			return;
		}
	}

	private void OpenAppUpdate ()
	{
		FinishCoroutine ();
	}

	private void OpenConnectError ()
	{
		FinishCoroutine ();
	}

	private void CloseFinishConnectError ()
	{
		StartMainLoop ();
	}

	private void CloseStartConnectError ()
	{
	}

	private void OpenConnectErrorCritical (string responce, string sendLog)
	{
		FinishCoroutine ();
	}

	private void CloseFinishConnectErrorCritical ()
	{
		StartMainLoop ();
	}

	private void CloseStartConnectErrorCritical ()
	{
	}

	/// <summary>
	/// Shows the popup only while isPopupLoadingOpen is set, so a late call after a single
	/// request's response has arrived does nothing.
	/// </summary>
	private void OpenPopupLoading ()
	{
		if (isPopupLoadingOpen) {
			SetPopupLoading (true);
		}
	}

	private void SetPopupLoading (bool isShow)
	{
	}

	private void CloseFinishLoadingAPI ()
	{
	}

	private void CloseStartLoadingAPI ()
	{
	}

	/// <summary>
	/// エラーがクリティカルかどうか判定
	/// </summary>
	/// <param name="response">サーバーから返ってくるResponse</param>
	/// <returns>true:クリティカル</returns>
	private bool IsErrorCritical (string response)
	{
		// Checks run in order and stop at the first match, with the decrypt attempt last. Example:
		// "404 Not Found" matches at index 0, but "Error 404" does not and goes on to the decrypt
		// test. A body that passes is decrypted a second time by MainLoop.
		if (string.IsNullOrEmpty (response)) {
			return true;
		}

		// Internal Server Error (500) 判定
		if (response.IndexOf ("500 Internal Server Error") >= 0) {
			return true;
		}

		// nGinx エラー判定
		if (response.IndexOf ("<div style") >= 0) {
			return true;
		}

		// foo 担当　不明エラー判定
		if (response.IndexOf ("404") == 0) {
			return true;
		}

		// 要復号 判定（情報漏洩を警戒させるためのもの）
		try {
			AES.decrypt (response);
		} catch (System.Exception) {
			return true;
		}

		return false;
	}

	/// <summary>
	/// マウスブロッカーを作成
	/// </summary>
	private void CreateMouseBlocker ()
	{
	}

	/// <summary>
	/// マウスブロッカーを破棄
	/// </summary>
	private void DestroyMouseBlocker ()
	{
	}

	/// <summary>
	/// キャッシュからデータ読み込み
	/// </summary>
	/// <returns>The cache.</returns>
	/// <param name="url">URL.</param>
	private string CheckCache (string url, SendParam sendParam)
	{
		// An empty result is what MainLoop treats as a cache miss.
		return string.Empty;
	}

	/// <summary>
	/// ローカルからデータ読み込み
	/// </summary>
	/// <returns>The from local.</returns>
	/// <param name="url">URL.</param>
	private string LoadFromLocal (string url)
	{
		string json = string.Empty;

		// ホスト部分の文字列を削除
		string[] urlArray = url.Split (new string[]{ "http://dev.example" }, System.StringSplitOptions.None);

		// Example: the development host followed by /api/home splits into an empty string and
		// "/api/home". The slash replacement turns that into "_api_home", loaded from Resources as
		// "JSON/_api_home". A URL without that host gives a one-element array, and index 1 throws.
		string fileName = urlArray [1];

		// ファイル名の先方についている "/" を "_" に変更する
		fileName = fileName.Replace ("/", "_");


		// Resourceの取り出し
		TextAsset textAsset = Resources.Load<TextAsset> ("JSON/" + fileName);
		if (textAsset != null) {
			json = textAsset.text;
		}
		return json;
	}

	/// <summary>
	/// Copies the home reply's main character, experience, level, ranking, player, the five
	/// character entries and the user name into GlobalParams, OideGlobal and this object. It also
	/// saves the main character id in PlayerPrefs under "SelectCharacterID", so the id persists
	/// between sessions.
	/// </summary>
	public void onHomeAPIComplete (string json)
	{
		GetHomeParam homeData = JsonUtility.FromJson <GetHomeParam> (json);

		//エラーステータス取得
		int errorStatus = homeData.error;

		GlobalParams.Instance.mainCharacterID = homeData.chara.chara_id;
		OideGlobal.chara_id = homeData.chara.chara_id;
		PlayerPrefs.SetInt ("SelectCharacterID", GlobalParams.Instance.mainCharacterID);

		GlobalParams.Instance.isFirst = homeData.isFirst;

		//経験値取得
		OideGlobal.exp = homeData.chara.exp;

		//レベル取得
		OideGlobal.level = homeData.chara.level;

		//charasリスト
		ranking = homeData.ranking;
		player = homeData.player;

		OideGlobal.album1 = homeData.charas.chara1.album;
		OideGlobal.isRelease1 = homeData.charas.chara1.isRelease;
		OideGlobal.level1 = homeData.charas.chara1.level;
		OideGlobal.name1 = homeData.charas.chara1.name;
		OideGlobal.voice1 = homeData.charas.chara1.voice;

		OideGlobal.album2 = homeData.charas.chara2.album;
		OideGlobal.isRelease2 = homeData.charas.chara2.isRelease;
		OideGlobal.level2 = homeData.charas.chara2.level;
		OideGlobal.name2 = homeData.charas.chara2.name;
		OideGlobal.voice2 = homeData.charas.chara2.voice;

		OideGlobal.album3 = homeData.charas.chara3.album;
		OideGlobal.isRelease3 = homeData.charas.chara3.isRelease;
		OideGlobal.level3 = homeData.charas.chara3.level;
		OideGlobal.name3 = homeData.charas.chara3.name;
		OideGlobal.voice3 = homeData.charas.chara3.voice;

		OideGlobal.album4 = homeData.charas.chara4.album;
		OideGlobal.isRelease4 = homeData.charas.chara4.isRelease;
		OideGlobal.level4 = homeData.charas.chara4.level;
		OideGlobal.name4 = homeData.charas.chara4.name;
		OideGlobal.voice4 = homeData.charas.chara4.voice;

		OideGlobal.album5 = homeData.charas.chara5.album;
		OideGlobal.isRelease5 = homeData.charas.chara5.isRelease;
		OideGlobal.level5 = homeData.charas.chara5.level;
		OideGlobal.name5 = homeData.charas.chara5.name;
		OideGlobal.voice5 = homeData.charas.chara5.voice;

		OideGlobal.user_name = homeData.name;

	}

	/// <summary>
	/// Keeps the voice lists for VoiceContents, which reads voices.voice_1 in its Start.
	/// </summary>
	public void onVoiceAPIComplete (string json)
	{
		GetVoiceParam voiceData = JsonUtility.FromJson <GetVoiceParam> (json);

		voices = voiceData.voices;
	}


}

/// <summary>
/// One queue entry: target and callback name the receiver of the reply, and isLocal makes MainLoop
/// skip the network.
/// </summary>
public class APIData
{
	public string url;
	public SendParam sendParam = new SendParam ();
	public GameObject target;
	public string callback;
	public bool isLocal;
}

//----------------
//ヘッダ情報
//----------------
public class GetHeader
{
	/// <summary>
	/// Kept as strings and parsed with int.Parse in ParseHeader; a field missing from the reply
	/// stays null and is skipped.
	/// </summary>
	public string status;
	public string version_app;
	public string version_db;
	public string app_key;


}

//ランキング
[System.Serializable]
public class Rank
{
	/// <summary>
	/// Entries of the home reply's ranking list, stored unchanged in APIConnectManager.ranking.
	/// </summary>
	public int chara_id;
	public int score;
	public int user_id;
	public string user_name;
}

//チャラ
[System.Serializable]
public class Chara
{
	public int chara_id;
	public int exp;
	public int level;
}

//キャラデータ
[System.Serializable]
public class CharaData
{
	/// <summary>
	/// These values arrive as strings, except isRelease, and onHomeAPIComplete copies them
	/// unchanged into OideGlobal.
	/// </summary>
	public string album;
	public int isRelease;
	public string level;
	public string name;
	public string voice;
}

//チャラ
[System.Serializable]
public class Charas
{
	public CharaData chara1;
	public CharaData chara2;
	public CharaData chara3;
	public CharaData chara4;
	public CharaData chara5;
}

//プレイヤー
[System.Serializable]
public class Player
{
	public int chara_id;
	public int rank;
	public int score;
}

public class GetHomeParam
{
	/// <summary>
	/// Top-level shape of the home reply; its nested types carry the Serializable attribute so that
	/// JsonUtility fills them.
	/// </summary>
	public int error;
	public Chara chara;
	public List<Rank> ranking;
	public Charas charas;
	public Player player;
	public string name;
	public int isFirst;
}

//-------------------
//ボイスAPI
//-------------------
[System.Serializable]
public class Voice
{
	public int chara_id;
	public string comment;
	public int count;
	public string filename;
	public int isGet;
	public int voice_id;
}

[System.Serializable]
public class Voices
{
	/// <summary>
	/// Five parallel lists, one per character slot; VoiceContents creates its buttons from voice_1.
	/// </summary>
	public int error;
	public List<Voice> voice_1;
	public List<Voice> voice_2;
	public List<Voice> voice_3;
	public List<Voice> voice_4;
	public List<Voice> voice_5;
}

public class GetVoiceParam
{
	public int error;
	public Voices voices;
}

//クリエイトキー
public class CreateCode
{
	public int error;
	public string error_message;
	public string key;
	public int status;
}


//コネクト（声とアルバム）

[System.Serializable]
public class InitChara
{
	public string comment;
	public string filename;
}

[System.Serializable]
public class InitVoice
{
	public List<InitChara> chara1;
	public List<InitChara> chara2;
	public List<InitChara> chara3;
	public List<InitChara> chara4;
	public List<InitChara> chara5;
}

//アルバム情報

[System.Serializable]
public class Album
{
	public string album_id;
	public string comment;
	public int count;
	public string filename;
	public int isGet;
	public string no;
	public string story;
}

[System.Serializable]
public class Albums
{
	public List<Album> albums;
}

public class GetInitParam
{
	public int error;
	public int user_id;
	public int user_cd;
	public string app_key;
	public string udid;
	public InitVoice voice;
	public List<Album> album;
}

//-------------------
//プレゼントAPI
//-------------------
[System.Serializable]
public class Present
{
	public string comment;
	public string name;
	public string type;

}

public class GetPresentParam
{
	public int error;
	public List<Present> presents;
}

//---------------
//インアップAPI
//--------------
public class GetPurchasaParam
{
	/// <summary>
	/// Only error is read, by OnCompletePurchase, where 0 clears the saved purchase record.
	/// </summary>
	public int error;
}

//キャラ経験値取得

[System.Serializable]
public class BattleResult
{
	public CharaRelease charas;
	public int error;
	public string error_message;
	public int is_get_album;
	public int is_get_voice;
	public int is_high_score;
	public int is_level_up;
	public int level;
	public int score_all;
	public int score_today;
	public int score_week;
}


[System.Serializable]
public class CharaRelease
{
	public int chara_id1;
	public int chara_id2;
	public int chara_id3;
	public int chara_id4;
	public int chara_id5;
}

public class GetCharaParam
{
	public int error;
}
