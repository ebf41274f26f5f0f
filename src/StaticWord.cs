using UnityEngine;
using UnityEngine.UI;

public class StaticWord : MonoBehaviour {
	public static string[] mainMenu = new string[]{"AlienEvolution_Home", "AlienEvolution_Food"};															//load level main menu
	/// <summary>
	/// Indexed by level from 0 to 11; index 0 costs nothing, and an index past 11 throws
	/// IndexOutOfRangeException.
	/// </summary>
	public static int[] buyGem = new int[] {0,200, 200, 200, 200, 400, 400, 400, 600, 600, 600, 800};															//price for buy gem
	//Link for android
	public static string androidMarket = "market://details?id=com.alreVan.GhostSimulatorEvolution3D";													//market
	public static string androidBanner = "";	
	public static string androidInterstitial = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
	//Link for ios
	public static string iosMarket = "";																												//market
	public static string iosBanner = "";
	public static string iosInterstitial = "";
}
