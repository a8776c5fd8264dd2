/// <summary>
/// Static user id, app key and database version; an API reply updates the key and version.
/// </summary>
public static class GlobalData
{
	public static int user_id;
	public static string app_key = string.Empty;
	public static int version_db;
}
