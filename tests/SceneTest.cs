using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// The scene and the globals are shared, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene. Serve starts the server stand-in on a free port; what it
/// prints (each request's path and JSON) is kept in log.
/// </summary>
public abstract class SceneTest : IDisposable
{
	protected static readonly string SampleData = Path.Combine (AppContext.BaseDirectory, "data");
	protected StringWriter log = new StringWriter ();
	protected string data;
	private HttpListener server;

	protected SceneTest ()
	{
		Engine.Clear ();
		GlobalData.user_id = 0;
		OideGlobal.user_name = null;
		PlayerPrefs.DeleteKey ("purchase");
	}

	protected void Serve (string folder = null)
	{
		server?.Close ();
		data = folder ?? Directory.CreateTempSubdirectory ().FullName;
		TcpListener probe = new TcpListener (IPAddress.Loopback, 0);
		probe.Start ();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop ();
		server = GameServer.Start (port, data);
		Environment.SetEnvironmentVariable ("GAME_SERVER_URL", "http://127.0.0.1:" + port);
		Console.SetOut (TextWriter.Synchronized (log));
	}

	protected void Write (string path, string text)
	{
		Put (path, file => File.WriteAllText (file, text));
	}

	// An album bundle: a zip holding <id>.jpg.
	protected void WriteBundle (string id)
	{
		Put ("assetbundles/Android/assets/textures/album/" + id + ".unity3d", file => {
			using (ZipArchive zip = ZipFile.Open (file, ZipArchiveMode.Create))
				zip.CreateEntry (id + ".jpg");
		});
	}

	// Written beside, then moved in place, so the server never reads half a file.
	private void Put (string path, Action<string> write)
	{
		string file = Path.Combine (data, path);
		Directory.CreateDirectory (Path.GetDirectoryName (file));
		write (file + ".part");
		File.Move (file + ".part", file, true);
	}

	protected static T Add<T> () where T : Component, new ()
	{
		return new GameObject (typeof (T).Name).AddComponent<T> ();
	}

	public void Dispose ()
	{
		server?.Close ();
	}
}

/// <summary>
/// A target for APIConnectManager's callbacks.
/// </summary>
public class Receiver : MonoBehaviour
{
	public List<string> replies;

	public void OnConnectComplete (string json)
	{
		replies.Add ("OnConnectComplete " + json);
	}

	public void First (string json)
	{
		replies.Add ("First " + json);
	}

	public void Second (string json)
	{
		replies.Add ("Second " + json);
	}
}
