// The start: plays Unity's part for the game's scripts on the engine stand-in. It builds what the
// scene would hold, asks the server at GAME_SERVER_URL for the home and voice data, runs the frame
// loop, delivers the opening's animation events and one voice button press, and prints what the
// screens then show.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Example
{
	public static int Main ()
	{
		// Camera.main finds this camera. At z -10, a viewport z of 10 maps onto the plane z = 0
		// (-10 + 10).
		new GameObject ("Main Camera").AddComponent<Camera> ().transform.position = new Vector3 (0.0f, 0.0f, -10.0f);
		// AddComponent runs each Awake at once, so AudioManager's sources exist before anything
		// plays. Instance then finds these components by type.
		GameObject managers = new GameObject ("Managers");
		managers.AddComponent<GlobalParams> ();
		APIConnectManager api = managers.AddComponent<APIConnectManager> ();
		managers.AddComponent<AlbumManager> ();
		AssetBundleManager bundles = managers.AddComponent<AssetBundleManager> ();
		managers.AddComponent<AudioManager> ();

		// The reply goes to the method of that name on the managers object, and that handler fills
		// OideGlobal.user_name, which the next line waits for.
		api.Send ("/api/home", new SendParam (), managers, "onHomeAPIComplete");
		// A timeout means no home reply came, so everything below that reads its data is skipped.
		if (!Engine.Run (30.0f, () => OideGlobal.user_name != null)) {
			Console.WriteLine ("No answer from the server at GAME_SERVER_URL");
			return 1;
		}
		api.Send ("/api/voice", new SendParam (), managers, "onVoiceAPIComplete");
		Engine.Run (30.0f, () => api.voices.voice_1.Count > 0);
		// StartCoroutine steps the download once right away; each later frame of Run steps it
		// again once its wait is over.
		bundles.StartCoroutine (bundles.LoadAssetBundleCoroutine (OideGlobal.album1));
		Engine.Run (30.0f, () => AlbumManager.Instance.GetCompleteCount () > 0);
		Console.WriteLine ("Album " + OideGlobal.album1 + " progress: " + AlbumManager.Instance.GetProgress (OideGlobal.album1));

		GameObject opening = new GameObject ("Opening");
		opening.AddComponent<OpAnimBase> ();
		opening.AddComponent<OpAnimControl> ();
		// No frame has run since the opening scripts were added, so this shows what their Awake
		// left; Start has not run yet.
		Vector3 position = opening.transform.position;
		Console.WriteLine ("Opening at (" + position.x + ", " + position.y + ", " + position.z + "), scale " + opening.transform.localScale.x);
		// Calls VoicePlay on each component of the object that has that method, as an animation
		// event would.
		opening.SendMessage ("VoicePlay");
		Console.WriteLine ("Opening voice: " + AudioManager.Instance.voiceSource.clip.name);
		opening.SendMessage ("DestroyAnim");

		GameObject panel = new GameObject ("VoicePanel");
		panel.AddComponent<VoiceController> ();
		GameObject node = new GameObject ("VoiceNode");
		node.AddComponent<Text> ();
		node.AddComponent<Button> ();
		node.AddComponent<VoiceButton> ();
		GameObject contents = new GameObject ("VoiceContents");
		contents.transform.SetParent (panel.transform);
		contents.AddComponent<VoiceContents> ().voiceNode = node;
		Text panelText = Label<VoicePanelText1> ();
		Text userName = Label<VoiceUserName> ();
		Text userLevel = Label<VoiceUserLevel> ();
		Text userProtein = Label<VoiceUserProtein> ();
		// With no condition, Run lasts the full 0.2 seconds, enough for the new scripts' first
		// Start and Update.
		Engine.Run (0.2f);

		// Runs the second button's listeners directly, with no frame between the click and the
		// print.
		contents.transform.GetChild (1).GetComponent<Button> ().onClick.Invoke ();
		Console.WriteLine ("Voice screen: " + userName.text + ", " + userLevel.text + ", protein " + userProtein.text);
		for (int i = 0; i < contents.transform.childCount; i++) {
			GameObject button = contents.transform.GetChild (i).gameObject;
			Console.WriteLine (button.name + ": " + button.GetComponent<Text> ().text + (button.GetComponent<Button> ().interactable ? "" : " (not got)"));
		}
		Console.WriteLine ("Panel text: " + panelText.text + ", playing: " + AudioManager.Instance.voiceSource.clip.name);
		return 0;
	}

	/// <summary>
	/// The Text goes on before T, so T's Awake, which runs inside AddComponent, can already find
	/// it.
	/// </summary>
	public static Text Label<T> () where T : Component, new ()
	{
		GameObject label = new GameObject (typeof (T).Name);
		Text text = label.AddComponent<Text> ();
		label.AddComponent<T> ();
		return text;
	}
}
