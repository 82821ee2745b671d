/// <summary>
/// Static holder of app-wide values: a damage popup amount, the app's identity and version strings,
/// the target OS, per-platform ids, two server base addresses and a set of endpoint paths. Most
/// endpoint paths carry no host, while PolicyURL is a full address. NGUIWebview reads OS and
/// and_aid when it builds its query string.
/// </summary>
public static class Constans
{
    public static readonly decimal DamagePopupMedium = 20M;
	public const string バンドル名 = "jp.example.spirit";
	public const string アプリ名 = "脱出ゲーム 霊峰";
	public const string バンドルバージョン = "1.0.6";
	/// <summary>
	/// The same version as バンドルバージョン with the dots removed.
	/// </summary>
	public const string バージョン = "106";
    public const string OS = "android";

	public const string AppBundle = "spirit";
	public const string and_aid = "YOUR_ANDROID_AID", ios_aid = "YOUR_IOS_AID";

	public const string baseurl = "https://game-host.example/", subbaseurl = "http://sub-host.example/";

	public const string AndroidInstalCheckURL = "access_a.php";
	public const string iOSInstalCheckURL = "access_i.php";

	public const string ActPackageURL = "api/escape/actpackage.php";
	public const string TwitterURL = "twitter/str.php";
	public const string LINEURL = "line/str.php";
	public const string ShareURL = "share/str.php";
	public const string LoadXML_a_URL = "init_and.php";
	public const string LoadXML_i_URL = "init_ios.php";
	public const string RegistryURL = "api/escape/appli_log.php";
	public const string InstallCheck = "installcheck.php";
	public const string EscapeBannerURL = "api/escape/escape_icon.php";
	public const string PolicyURL = "https://game-host.example/api/template/escape/privacypolicy.html";

}
