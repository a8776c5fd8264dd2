/// <summary>
/// Scene singleton for the player's protain, upgrade counts, main character level and ID, isFirst,
/// user_cd and the API and bundle connection flags.
/// </summary>
public class GlobalParams : SingletonBase<GlobalParams>
{
	public string mode;
	public bool isAPIConnect;
	public bool isAssetBundleConnect;
	public int protain;
	public int scoreup;
	public int expup;
	public int timeup;
	public int staminaup;
	public int fever;
	public int mainCharacterLv;
	public int mainCharacterID;
	public int isFirst;
	public string user_cd;
}
