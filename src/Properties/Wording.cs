/*
 * Japanese user-facing messages for firmware update, lock password and network setting results,
 * plus string codes for device types, a region and adapter kinds.
 */
namespace MelvaVel.Properties
{
	public class Wording
	{
		public const string TYPE_AIRCON = "aircon";
		public const string TYPE_ECOCUTE = "Water Heater";
		public const string REGION_JPEQ = "jpeq";
		public const string TYPE_FLOORHEATER = "Floor Heater";
		/// <summary>
		/// The adapter kinds are the text codes "0" to "3", held as strings rather than integers.
		/// </summary>
		public const string ADAPTER_KIND_GAINSPAN = "0";
		public const string ADAPTER_KIND_STM_LAN = "1";
		public const string ADAPTER_KIND_STM_WLAN = "2";
		public const string ADAPTER_KIND_MARVELL_WLAN = "3";

		/// <summary>
		/// Each message constant below has a namesake in WordingEng holding the English text.
		/// </summary>
		public const string SUCCESSED_FWUPDATE = "ファームウェアアップデートが終了しました。";
		public const string ERROR_LPW_NG = "機器ロック設定のパスワードが異なります。";
		public const string ERROR_NETWORK_SETTINGS_NG = "ネットワーク設定に失敗しました。";
		public const string ERROR_FWUPDATE_PARAM_NG = "ファームウェアアップデートに失敗しました。(PARAM NG)";
		public const string ERROR_FWUPDATE_TIME_OUT = "ファームウェアアップデートに失敗しました。(Time Out)";

	}
}
