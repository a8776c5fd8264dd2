using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// AES-128-CBC with PKCS7 padding; the cipher text travels as Base64. The key and IV are this
/// build's own, shared with the server stand-in.
/// </summary>
public static class AES
{
	private const string KEY = "k7Qm2Vx9Lr4Tz8Wp";
	private const string IV = "n3Hd6Js1Fb5Gc0Ya";

	public static string encrypt (string text)
	{
		using (Aes aes = Create ()) {
			return Convert.ToBase64String (aes.EncryptCbc (Encoding.UTF8.GetBytes (text), aes.IV));
		}
	}

	public static string decrypt (string text)
	{
		using (Aes aes = Create ()) {
			return Encoding.UTF8.GetString (aes.DecryptCbc (Convert.FromBase64String (text), aes.IV));
		}
	}

	private static Aes Create ()
	{
		Aes aes = Aes.Create ();
		aes.Key = Encoding.UTF8.GetBytes (KEY);
		aes.IV = Encoding.UTF8.GetBytes (IV);
		return aes;
	}
}
