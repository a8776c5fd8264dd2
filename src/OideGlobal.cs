/*
 * Static state filled from server replies: server time, stamina, the user's name, character,
 * experience and level. It also holds five characters' album, release flag, level, name and voice,
 * in fields numbered 1 to 5, so the home reply's characters map in order to those numbers.
 */
using System;
using UnityEngine;

public static class OideGlobal
{
	/// <summary>
	/// Read once, when the class is first used; a later change to Screen's size is not seen here.
	/// </summary>
	public static int scW = Screen.width;
	public static int scH = Screen.height;
	// 0 while the voice panel is shown.
	public static int mode;

	public static string server_time;
	public static DateTime serverDateTime;
	public static DateTime connectTime;
	public static int staminaserver;
	public static int stamina_max;
	public static string stamina_time;

	public static string user_name;
	public static int chara_id;
	public static int exp;
	public static int level;

	public static string album1, album2, album3, album4, album5;
	public static int isRelease1, isRelease2, isRelease3, isRelease4, isRelease5;
	public static string level1, level2, level3, level4, level5;
	public static string name1, name2, name3, name4, name5;
	public static string voice1, voice2, voice3, voice4, voice5;
}
