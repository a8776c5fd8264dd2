/*
 * Checks APIConnectManager against a served folder of reply files. Each test posts requests, runs
 * frames until a condition holds, and then reads three things: the calls recorded by Receiver as
 * the callback name and reply, the server's printout of each decrypted request in log, and the
 * globals the reply fills. Together the tests show that a single failed request is retried until
 * it is answered. A failed batch, by contrast, just ends and clears isAPIConnect. They also show
 * that a saved purchase is sent before other requests.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ApiTests : SceneTest
{
	private APIConnectManager api;
	private Receiver receiver;

	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts with its own server, manager
	/// and receiver.
	/// </summary>
	public ApiTests ()
	{
		Serve ();
		Add<GlobalParams> ();
		api = Add<APIConnectManager> ();
		receiver = Add<Receiver> ();
	}

	[Fact]
	public void SendPostsEncryptedParamsAndHandsTheDecryptedReplyToTheCallback ()
	{
		// Reply fields map as follows: version_db and app_key to GlobalData, server_time and
		// chara_id to OideGlobal, and jewel, level and user_cd to GlobalParams' protain,
		// mainCharacterLv and user_cd.
		string reply = "{\"status\":\"200\",\"version_db\":\"3\",\"app_key\":\"k9\",\"global\":{\"server_time\":\"2026-12-13 10:00:00\",\"stamina_time\":\"60\",\"jewel\":12,\"level\":4,\"chara_id\":2,\"user_cd\":\"U1\"}}";
		Write ("api/test.json", reply);
		GlobalData.user_id = 7;
		GlobalData.app_key = "k1";

		api.Send ("/api/test", new SendParam (), receiver.gameObject, "First");

		Assert.True (Engine.Run (10.0f, () => receiver.replies.Count > 0));
		Assert.Equal ("First " + reply, receiver.replies [0]);
		Assert.Contains ("/api/test {", log.ToString ());
		// The request carries user_id as a string, with app_key beside it.
		Assert.Contains ("\"user_id\": \"7\"", log.ToString ());
		Assert.Contains ("\"app_key\": \"k1\"", log.ToString ());
		// The reply's app_key replaces the one the request used.
		Assert.Equal ("k9", GlobalData.app_key);
		Assert.Equal (3, GlobalData.version_db);
		Assert.Equal ("2026-12-13 10:00:00", OideGlobal.server_time);
		Assert.Equal (2, OideGlobal.chara_id);
		Assert.Equal (12, GlobalParams.Instance.protain);
		Assert.Equal (4, GlobalParams.Instance.mainCharacterLv);
		Assert.Equal ("U1", GlobalParams.Instance.user_cd);
		Assert.False (GlobalParams.Instance.isAPIConnect);
	}

	[Fact]
	public void ShorthandSendCallsOnConnectCompleteAndAReplyWithoutServerTimeSetsItToZero ()
	{
		Write ("api/ping.json", "{\"error\":0}");

		// With no callback name given, the reply goes to OnConnectComplete.
		api.Send ("/api/ping", receiver.gameObject);

		Assert.True (Engine.Run (10.0f, () => receiver.replies.Count > 0));
		Assert.Equal ("OnConnectComplete {\"error\":0}", receiver.replies [0]);
		// A reply without server_time sets it to the text 0.
		Assert.Equal ("0", OideGlobal.server_time);
	}

	[Fact]
	public void BatchSendHandsEachReplyToItsCallbackInOrder ()
	{
		Write ("api/a.json", "{\"error\":1}");
		Write ("api/b.json", "{\"error\":2}");

		// Paths, parameters and callback names pair up by index.
		api.Send (new List<string> { "/api/a", "/api/b" }, new List<SendParam> { new SendParam (), new SendParam () }, receiver.gameObject, new List<string> { "First", "Second" });

		Assert.True (Engine.Run (10.0f, () => receiver.replies.Count == 2));
		Assert.Equal (new[] { "First {\"error\":1}", "Second {\"error\":2}" }, receiver.replies);
	}

	[Fact]
	public void AFailedBatchNeitherSilencesTheNextBatchNorResendsAnEarlierSingleRequest ()
	{
		Write ("api/a.json", "{\"error\":1}");
		Write ("api/ping.json", "{\"error\":0}");
		List<SendParam> param = new List<SendParam> { new SendParam () };
		List<string> callback = new List<string> { "First" };

		// A batch whose path has no reply file ends with isAPIConnect cleared instead of retrying,
		// and it never calls back.
		api.Send (new List<string> { "/api/missing" }, param, receiver.gameObject, callback);
		Assert.True (Engine.Run (10.0f, () => !GlobalParams.Instance.isAPIConnect));
		api.Send (new List<string> { "/api/a" }, param, receiver.gameObject, callback);
		Assert.True (Engine.Run (10.0f, () => !GlobalParams.Instance.isAPIConnect));
		// This single request must appear only once; the failed batch after it must not send it
		// again.
		api.Send ("/api/ping", receiver.gameObject);
		Assert.True (Engine.Run (10.0f, () => !GlobalParams.Instance.isAPIConnect));
		api.Send (new List<string> { "/api/missing" }, param, receiver.gameObject, callback);
		Assert.True (Engine.Run (10.0f, () => !GlobalParams.Instance.isAPIConnect));

		Assert.Equal (new[] { "First {\"error\":1}", "OnConnectComplete {\"error\":0}" }, receiver.replies);
	}

	[Fact]
	public void ASavedPurchaseGoesFirstAndOnlyAnErrorZeroReplyReleasesTheHeldRequest ()
	{
		Write ("api/home.json", "{\"error\":0}");
		Write ("api/purchase/jewelset.json", "{\"error\":1}");
		GlobalData.user_id = 5;
		// A purchase saved under the key purchase is sent to /api/purchase/jewelset before the
		// requested call.
		PlayerPrefs.SetString ("purchase", "{\"product_id\":\"jewel_100\"}");

		api.Send ("/api/home", new SendParam (), receiver.gameObject, "First");
		Assert.True (Engine.Run (10.0f, () => !GlobalParams.Instance.isAPIConnect));
		Assert.Contains ("jewel_100", log.ToString ());
		// While the purchase reply is not error 0, the held home request is neither sent nor
		// answered, and the saved purchase stays.
		Assert.Empty (receiver.replies);
		Assert.DoesNotContain ("/api/home", log.ToString ());
		Assert.True (SaveAndLoad.IsExist ("purchase"));

		Write ("api/purchase/jewelset.json", "{\"error\":0}");
		api.Send ("/api/home", new SendParam (), receiver.gameObject, "First");
		Assert.True (Engine.Run (10.0f, () => receiver.replies.Count > 0));
		Assert.False (SaveAndLoad.IsExist ("purchase"));
		// The home request must come after the last purchase attempt.
		Assert.True (log.ToString ().LastIndexOf ("/api/purchase/jewelset") < log.ToString ().IndexOf ("/api/home"));
	}

	[Fact]
	public void AFailedRequestIsSentAgainUntilTheServerAnswers ()
	{
		api.Send ("/api/late", new SendParam (), receiver.gameObject, "First");
		// With no reply file the server answers 404, so no reply arrives in half a second while
		// the request keeps being resent.
		Assert.False (Engine.Run (0.5f, () => receiver.replies.Count > 0));

		Write ("api/late.json", "{\"error\":0}");
		Assert.True (Engine.Run (10.0f, () => receiver.replies.Count > 0));
		Assert.Equal ("First {\"error\":0}", receiver.replies [0]);
	}

	[Fact]
	public void HomeReplyFillsTheGlobalsRankingPlayerAndTheSavedCharacter ()
	{
		Serve (SampleData);
		// A saved character 0 is replaced by 1 and saved back, and isFirst -1 becomes 0.
		PlayerPrefs.SetInt ("SelectCharacterID", 0);
		GlobalParams.Instance.isFirst = -1;

		api.Send ("/api/home", new SendParam (), api.gameObject, "onHomeAPIComplete");

		Assert.True (Engine.Run (10.0f, () => OideGlobal.user_name != null));
		Assert.Equal ("Sample User", OideGlobal.user_name);
		Assert.Equal (1, GlobalParams.Instance.mainCharacterID);
		Assert.Equal (1, OideGlobal.chara_id);
		Assert.Equal (1, PlayerPrefs.GetInt ("SelectCharacterID"));
		Assert.Equal (0, GlobalParams.Instance.isFirst);
		Assert.Equal (340, OideGlobal.exp);
		Assert.Equal (7, OideGlobal.level);
		Assert.Equal (new[] { "Chara One", "Chara Two", "Chara Three", "Chara Four", "Chara Five" }, new[] { OideGlobal.name1, OideGlobal.name2, OideGlobal.name3, OideGlobal.name4, OideGlobal.name5 });
		Assert.Equal ("chara1_01", OideGlobal.album1);
		Assert.Equal (new[] { 1, 1, 0, 0, 0 }, new[] { OideGlobal.isRelease1, OideGlobal.isRelease2, OideGlobal.isRelease3, OideGlobal.isRelease4, OideGlobal.isRelease5 });
		Assert.Equal ("2", OideGlobal.level2);
		Assert.Equal ("3", OideGlobal.voice1);
		Assert.Equal (9800, api.ranking [0].score);
		Assert.Equal (1, api.player.rank);
	}
}
