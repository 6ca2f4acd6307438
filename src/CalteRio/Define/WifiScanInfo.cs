/*
 * Holds one entry of a Wi-Fi scan result, with its number, SSID, security and radio strings,
 * either empty or parsed from a response string by key through Util.GetValue.
 */
using CalteRio.Utility;

namespace CalteRio.Define
{
    public class WifiScanInfo
    {
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public WifiScanInfo()
        {
            this.No = 0;
            this.Ssid = "";
            this.Sec = "";
            this.Radio = "";
        }

        /// <summary>
        /// 引数付きのコンストラクタ
        /// </summary>
        /// <param name="response"></param>
        public WifiScanInfo( string response )
        {
            // int.Parse throws if the "no" value is not an integer, so a malformed entry fails
            // construction instead of getting a default number.
            this.No = int.Parse(Util.GetValue( response , "no" ) );
            this.Ssid = Util.GetValue( response , "ssid" );
            this.Sec = Util.GetValue( response , "sec" );
            this.Radio = Util.GetValue( response , "radio" );
        }

        //-------------------------------------------------------------------------

        #region プロパティ
        public int No { get; set; }
        public string Ssid { get; set; }
        public string Sec { get; set; }
        public string Radio { get; set; }

        #endregion

    }

}
