/*
 * Tests that build small scenes from components and check the opening animation, the voice screen
 * and the example program. Each test starts from the empty scene and reset globals that
 * SceneTest's constructor leaves. The first two call components directly and need no server. The
 * third serves the sample folder and reads what the example prints. Buttons turns the voice
 * buttons into one string, so a whole list is checked in one assertion.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : SceneTest
{
	[Fact]
	public void OpeningCentresOnTheCameraAndPlaysVoiceEightOfTheCharacter ()
	{
		Add<Camera> ().transform.position = new Vector3 (1.0f, 2.0f, -10.0f);
		Add<GlobalParams> ().mainCharacterID = 1;
		AudioManager audio = Add<AudioManager> ();
		GameObject opening = new GameObject ("Opening");
		opening.AddComponent<OpAnimBase> ();
		opening.AddComponent<OpAnimControll3> ();

		// The opening takes the camera's x and y and sits one unit nearer on z: -10 becomes -9.
		Assert.Equal (new Vector3 (1.0f, 2.0f, -9.0f), opening.transform.position);
		// Traced: 5 * 1080 / 1920 is 2.8125, plus 1 is 3.8125, times 200 is 762.5, divided by 552
		// is about 1.3813, compared to four decimal places.
		Assert.Equal ((1.0f + 5.0f * 1080 / 1920) * 200 / 552, opening.transform.localScale.x, 4);

		opening.SendMessage ("VoicePlay");
		// Playing the voice on the opening changes the character from 1 to 3, and the clip is
		// named "<character>_8".
		Assert.Equal (3, GlobalParams.Instance.mainCharacterID);
		Assert.Equal ("3_8", audio.voiceSource.clip.name);
		Assert.True (audio.voiceSource.isPlaying);

		GlobalParams.Instance.mainCharacterID = 2;
		// OpAnimControl keeps character 2 as it is, so its clip is "2_8".
		Add<OpAnimControl> ().VoicePlay ();
		Assert.Equal (2, GlobalParams.Instance.mainCharacterID);
		Assert.Equal ("2_8", audio.voiceSource.clip.name);

		opening.SendMessage ("DestroyAnim");
		// A destroyed Unity object converts to false, so this shows DestroyAnim removed it.
		Assert.False (opening);
	}

	[Fact]
	public void VoiceScreenShowsTheSelectedCharactersVoicesAndPlaysAPressedOne ()
	{
		GlobalParams global = Add<GlobalParams> ();
		global.mainCharacterID = 1;
		global.mainCharacterLv = 3;
		global.protain = 40;
		OideGlobal.user_name = "Aoi";
		OideGlobal.mode = 1;
		// Loads the voice list by handing the sample JSON straight to the callback, with no
		// server.
		Add<APIConnectManager> ().onVoiceAPIComplete (File.ReadAllText (Path.Combine (SampleData, "api/voice.json")));
		AudioManager audio = Add<AudioManager> ();
		audio.bgmSource.clip = new AudioClip ();
		audio.bgmSource.Play ();
		VoiceController panel = Add<VoiceController> ();
		GameObject node = new GameObject ("VoiceNode");
		node.AddComponent<Text> ();
		node.AddComponent<Button> ();
		node.AddComponent<VoiceButton> ();
		VoiceContents contents = Add<VoiceContents> ();
		contents.voiceNode = node;
		Text panelText = Example.Label<VoicePanelText1> ();
		Text userName = Example.Label<VoiceUserName> ();
		Text userLevel = Example.Label<VoiceUserLevel> ();
		Text userProtein = Example.Label<VoiceUserProtein> ();
		Engine.Run (0.1f);

		Assert.False (audio.bgmSource.isPlaying);
		// While mode is 1, the panel is parked off screen at (-1000, -1000). After mode turns 0
		// and the scene runs again, it moves on screen.
		Assert.Equal (new Vector2 (-1000.0f, -1000.0f), panel.GetComponent<RectTransform> ().anchoredPosition);
		Assert.Equal ("Aoi|Lv.3|40", userName.text + "|" + userLevel.text + "|" + userProtein.text);
		Assert.Equal ("vb_0 -184.8 -2 Good morning! True|vb_1 -184.8 -6.5 Let's train. True|vb_2 -177.3 -2 Not yet heard False", Buttons (contents));

		OideGlobal.mode = 0;
		Engine.Run (0.1f);
		Assert.Equal (new Vector2 (-0.44f, -10.59f), panel.GetComponent<RectTransform> ().anchoredPosition);

		global.mainCharacterID = 2;
		// ChangeCharacter relabels the same three buttons for character 2, with a new set of
		// enabled flags.
		contents.ChangeCharacter ();
		Assert.Equal ("vb_0 -184.8 -2 Hello there. True|vb_1 -184.8 -6.5 One more set! False|vb_2 -177.3 -2 Well done. False", Buttons (contents));

		// Pressing the first button plays that voice as "2_1" and copies its line into the panel
		// text.
		contents.transform.GetChild (0).GetComponent<Button> ().onClick.Invoke ();
		Assert.Equal ("2_1", audio.voiceSource.clip.name);
		Assert.Equal ("Hello there.", panelText.text);
	}

	[Fact]
	public void TheExampleShowsTheSampleDataOnItsScreens ()
	{
		Serve (SampleData);

		Assert.Equal (0, Example.Main ());
		// These lines are in log because Serve sent Console output there.
		Assert.Contains ("Album chara1_01 progress: 1", log.ToString ());
		Assert.Contains ("Opening voice: 1_8", log.ToString ());
		Assert.Contains ("Voice screen: Sample User, Lv.7, protein 120", log.ToString ());
		Assert.Contains ("vb_2: Not yet heard (not got)", log.ToString ());
		Assert.Contains ("Panel text: Let's train., playing: 1_2", log.ToString ());
	}

	private static string Buttons (VoiceContents contents)
	{
		string shown = "";
		for (int i = 0; i < contents.transform.childCount; i++) {
			GameObject button = contents.transform.GetChild (i).gameObject;
			Vector2 at = button.GetComponent<RectTransform> ().anchoredPosition;
			// The floats are formatted with the current culture, so "-184.8" needs a dot as the
			// decimal separator.
			shown += (i > 0 ? "|" : "") + button.name + " " + at.x + " " + at.y + " " + button.GetComponent<Text> ().text + " " + button.GetComponent<Button> ().interactable;
		}
		return shown;
	}
}
