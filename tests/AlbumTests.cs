/*
 * Checks the album side against a scene and a served data folder that each test sets up. The first
 * test drives AlbumManager directly. The others start downloads and run frames until a bundle file
 * appears, showing that a missing bundle is retried rather than given up. Loaders are expected to
 * remove themselves when done, which a destroyed object's falseness lets the tests wait on.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AlbumTests : SceneTest
{
	[Fact]
	public void AlbumManagerKeepsOneInstanceWithItsPicturesProgressAndCompletion ()
	{
		// The scene's pictures are set before Awake, as for an instantiated prefab.
		AlbumManager prefab = Add<AlbumManager> ();
		Sprite older = new Sprite { name = "p2" }, newer = new Sprite { name = "p2" }, added = new Sprite { name = "p3" };
		prefab.pictures = new[] { new Sprite { name = "p1" }, older, newer };
		// The source is destroyed and so leaves the scene, so the copy is the only AlbumManager
		// that Instance can find.
		Object.Destroy (prefab.gameObject);
		AlbumManager album = Object.Instantiate (prefab.gameObject).GetComponent<AlbumManager> ();
		AlbumManager second = Add<AlbumManager> ();

		// A second AlbumManager added later must destroy itself, which makes it compare false.
		Assert.False (second);
		Assert.Same (album, AlbumManager.Instance);
		// Among the scene's pictures, the later one with the same name wins.
		Assert.Same (newer, album.GetPicture ("p2"));
		album.AddPicture (added);
		// Added pictures replace same-named ones, so p2 turns back to older and p3 no longer gives
		// added.
		album.AddPicture (new[] { new Sprite { name = "p3" }, older });
		Assert.Same (older, album.GetPicture ("p2"));
		Assert.NotSame (added, album.GetPicture ("p3"));
		Assert.Null (album.GetPicture ("p4"));

		album.AddProgress ("a", 0.5f);
		album.AddProgress ("a", 0.75f);
		album.AddProgress ("b", 1.0f);
		album.AddProgress ("c", 0.5f);
		Assert.Equal (0.75f, album.GetProgress ("a"));
		Assert.Equal (0.0f, album.GetProgress ("d"));
		// With progress 0.75, 1.0 and 0.5 stored, the expected total is 2.
		Assert.Equal (2, album.GetTotalProgress ());

		album.SetComplete ("a");
		album.SetComplete ("a");
		album.SetComplete ("b");
		// Completing the same album twice counts once.
		Assert.Equal (2, album.GetCompleteCount ());
	}

	[Fact]
	public void AlbumDownloadRetriesUntilTheBundleIsThereThenMarksItComplete ()
	{
		Serve ();
		Add<GlobalParams> ();
		Add<AlbumManager> ();
		AssetBundleManager bundles = Add<AssetBundleManager> ();

		bundles.StartCoroutine (bundles.LoadAssetBundleCoroutine ("a1"));
		// The bundle does not exist yet, so half a second passes with no completion while the
		// download keeps failing and retrying.
		Assert.False (Engine.Run (0.5f, () => AlbumManager.Instance.GetCompleteCount () > 0));
		WriteBundle ("a1");

		Assert.True (Engine.Run (10.0f, () => AlbumManager.Instance.GetCompleteCount () > 0));
		Assert.Equal (1.0f, AlbumManager.Instance.GetProgress ("a1"));
	}

	[Fact]
	public void AssetBundleLoaderRetriesThenRaisesOnLoadCompleteOnceAndRemovesItself ()
	{
		Serve ();
		AssetBundleLoader loader = Add<AssetBundleLoader> ();
		int loaded = 0;
		loader.OnLoadComplete += l => loaded++;

		// The host here does not matter once WWW routes requests to GAME_SERVER_URL; only the path
		// picks the file.
		loader.Setup ("http://dev.example/assetbundles/Android/assets/textures/album/b1.unity3d");
		Assert.False (Engine.Run (0.3f, () => loaded > 0));
		WriteBundle ("b1");

		// Waits until the loader's object is destroyed, which makes it compare false.
		Assert.True (Engine.Run (10.0f, () => !loader));
		Assert.Equal (1, loaded);
	}

	[Fact]
	public void PictureLoaderReusesHeldPicturesAndTakesTheOthersFromTheirBundles ()
	{
		Serve ();
		WriteBundle ("p2");
		Add<GlobalParams> ();
		Sprite held = new Sprite { name = "p1" };
		Add<AlbumManager> ().AddPicture (held);
		PictureLoader loader = Add<PictureLoader> ();
		Dictionary<string, Sprite> pictures = null;
		loader.OnPictureLoaded += p => pictures = p;

		loader.Setup (new[] { "p1", "p2" });

		Assert.True (Engine.Run (10.0f, () => !loader));
		Assert.Same (held, pictures ["p1"]);
		Assert.Equal ("p2", pictures ["p2"].name);
		// The connection flag is expected to be cleared again once loading ends.
		Assert.False (GlobalParams.Instance.isAssetBundleConnect);
	}
}
