// Stand-in for the game's server, on 127.0.0.1 only: GameServer <port> <data folder>.
// A POST carries the request as field z, encrypted with the game's AES; it is printed with its
// path, and the answer is AES.encrypt of the data folder's <path>.json. A GET answers the file at
// <path> (asset bundles). Without a file: 404 with the body "404 Not Found".
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

public static class GameServer
{
	public static void Main (string[] args)
	{
		Start (int.Parse (args [0]), args [1]);
		Console.WriteLine ("Listening on 127.0.0.1:" + args [0]);
		Thread.Sleep (Timeout.Infinite);
	}

	public static HttpListener Start (int port, string dataFolder)
	{
		HttpListener listener = new HttpListener ();
		listener.Prefixes.Add ("http://127.0.0.1:" + port + "/");
		listener.Start ();
		new Thread (() => {
			try {
				while (true)
					Answer (listener.GetContext (), dataFolder);
			} catch (HttpListenerException) {
			} catch (ObjectDisposedException) {
			}
		}) { IsBackground = true }.Start ();
		return listener;
	}

	private static void Answer (HttpListenerContext context, string dataFolder)
	{
		string file = dataFolder + context.Request.Url.AbsolutePath;
		byte[] body = null;
		if (context.Request.HttpMethod == "POST") {
			string form = new StreamReader (context.Request.InputStream).ReadToEnd ();
			Console.WriteLine (context.Request.Url.AbsolutePath + " " + AES.decrypt (HttpUtility.ParseQueryString (form) ["z"]));
			file += ".json";
			if (File.Exists (file))
				body = Encoding.UTF8.GetBytes (AES.encrypt (File.ReadAllText (file)));
		} else if (File.Exists (file)) {
			body = File.ReadAllBytes (file);
		}
		if (body == null) {
			context.Response.StatusCode = 404;
			body = Encoding.UTF8.GetBytes ("404 Not Found");
		}
		context.Response.OutputStream.Write (body);
		context.Response.Close ();
	}
}
