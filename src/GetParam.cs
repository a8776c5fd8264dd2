/*
 * Request and reply shapes for JsonUtility. SendParam is serialized as the body of every request,
 * and GetGlobal reads the global block that ParseHeader copies into shared state.
 */
using System;
using UnityEngine;

//------------
//送信パラメータ
//------------
public class SendParam
{
	//共通
	public string os;
	public string udid;
	public string user_id;
	public string app_key;

	//経験値API
	public string exp;
	public string score;
	public string chara_id;

	//アイテム取得API
	public string item2;
	public string item3;
	public string item4;
	public string item5;
	public string item6;

	//名前変更API
	public string user_name;

	//チート対策
	public string count;

	//ジュエル
	public string jewel;

	//イン・アップ
	public string isHome = "0";
	/// <summary>
	/// The purchase fields start as "0", so requests that do not set them still send a value.
	/// </summary>
	public string product_id = "0";
	public string store_id = "0";
	public string receipt = "0";
	public string transactionID = "0";
}

//------------------------
//CommonにパースするGlobal情報
//------------------------
[System.Serializable]
public class GetGlobalParam
{
	/// <summary>
	/// Marked serializable because JsonUtility fills it as a nested field of GetGlobal.
	/// </summary>
	public int jewel;
	public string server_time;
	public int stamina;
	public int stamina_max;
	public string stamina_time;
	public int item2;
	public int item3;
	public int item4;
	public int item5;
	public int item6;
	public int chara_id;
	public int level;

	public string user_cd;

}

public class GetGlobal
{
	public GetGlobalParam global;
}
