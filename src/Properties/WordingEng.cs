/*
 * English message texts that match the message constants of Wording name for name; unlike Wording,
 * it holds no device type, region or adapter codes.
 */
namespace MelvaVel.Properties
{
	public class WordingEng
	{
		public const string SUCCESSED_FWUPDATE = "The firmware update has finished.";
		public const string ERROR_LPW_NG = "The unit lock password is incorrect.";
		public const string ERROR_NETWORK_SETTINGS_NG = "Failed to change the network settings.";
		public const string ERROR_FWUPDATE_PARAM_NG = "The firmware update failed. (PARAM NG)";
		public const string ERROR_FWUPDATE_TIME_OUT = "The firmware update failed. (Time Out)";
	}
}
