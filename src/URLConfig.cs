/*
 * Holds shared configuration strings as public static fields: web and service roots, database path
 * segments, and advertising identifiers.
 */
using UnityEngine;


public class URLConfig
{
	/// <summary>
	/// None of these fields is readonly, so any code can replace them at runtime.
	/// </summary>
	public static string WEB_LINK = "https://game-project-web.example/";
	public static string ROOT_LOCAL_URL = "http://192.168.1.117:3000";
	public static string ROOT_CLOUD_URL = "https://game-project-functions.example/api";

	public static string EDITOR_DATA_BASE = "https://level-editor-db.example/";
	public static string DATA_BASE = "https://game-project-db.example/";

	/// <summary>
	/// Path segments are relative, and the gold and energy paths are nested under the inventory
	/// path.
	/// </summary>
	public static string USERS = "users";
	
	public static string DATETIME_OBJECT = "dateTimeData";
	public static string INFO_OBJECT = "info";
	public static string POST_GOLD = "PostGold";
	public static string POST_ONLINE = "PostOnline";
	public static string GET_BOT_CONFIG = "GetBotConFig";


	public static string INVENTORY_OBJECT  = "inventory";
	public static string INVENTORY_GOLD    = "inventory/gold";
	public static string INVENTORY_ENERGY    = "inventory/energy";

	/// <summary>
	/// The trophy path is nested under this progress path in the same way.
	/// </summary>
	public static string PROGRESS_OBJECT   = "progress";
	public static string TROPHY_OBJECT   = "progress/trophy";


	public static string MESSAGE_TOKEN_INFO = "info/messageToken";


    public static string UnityAdsID = "YOUR_UNITY_ADS_GAME_ID";
    public static string appIdAdMod = "YOUR_ADMOB_APP_ID";
    public static string adModUnitId = "YOUR_ADMOB_BANNER_UNIT_ID";
    public static string adModUnitInterstitialId = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";


}
