// Stand-in for Unity's WWW, WWWForm and AssetBundle over real HTTP. The environment variable
// GAME_SERVER_URL (such as http://127.0.0.1:8765) takes the place of the scheme and host of every
// URL, so that requests reach the server stand-in on this machine. An asset bundle here is a zip.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		private static HttpClient client = new HttpClient ();
		private volatile bool done;
		private byte[] bytes = new byte[0];
		private AssetBundle bundle;

		public string error { get; private set; }

		public WWW (string url, WWWForm form)
		{
			Fetch (client.PostAsync (Route (url), new FormUrlEncodedContent (form.fields)));
		}

		private WWW (string url)
		{
			Fetch (client.GetAsync (Route (url)));
		}

		/// <summary>
		/// The version is ignored and nothing is cached; each call downloads again, unlike Unity.
		/// </summary>
		public static WWW LoadFromCacheOrDownload (string url, int version)
		{
			return new WWW (url);
		}

		public bool isDone {
			get { return done; }
		}

		public float progress {
			// Only 0 or 1 here, unlike Unity, which reports partial progress.
			get { return done ? 1.0f : 0.0f; }
		}

		public string text {
			get { return Encoding.UTF8.GetString (bytes); }
		}

		public AssetBundle assetBundle {
			get { return bundle ?? (bundle = new AssetBundle (bytes)); }
		}

		public void Dispose ()
		{
		}

		private static string Route (string url)
		{
			string server = Environment.GetEnvironmentVariable ("GAME_SERVER_URL");
			return string.IsNullOrEmpty (server) ? url : server.TrimEnd ('/') + new Uri (url).PathAndQuery;
		}

		private async void Fetch (Task<HttpResponseMessage> request)
		{
			try {
				HttpResponseMessage response = await request;
				bytes = await response.Content.ReadAsByteArrayAsync ();
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			} catch (Exception e) {
				error = e.Message;
			}
			done = true;
		}
	}

	public class WWWForm
	{
		internal Dictionary<string, string> fields = new Dictionary<string, string> ();

		public void AddField (string fieldName, string value)
		{
			fields [fieldName] = value;
		}
	}

	public class AssetBundle : Object
	{
		private ZipArchive zip;

		internal AssetBundle (byte[] bytes)
		{
			zip = new ZipArchive (new MemoryStream (bytes));
		}

		public T LoadAsset<T> (string name) where T : Object, new ()
		{
			ZipArchiveEntry entry = zip.GetEntry (name);
			// The asset has only the entry's name and no data, unlike Unity, which loads its
			// content.
			return entry == null ? null : new T { name = Path.GetFileNameWithoutExtension (entry.Name) };
		}

		public void Unload (bool unloadAllLoadedObjects)
		{
			zip.Dispose ();
		}
	}
}
