/*
 * Holds one adapter's reported attributes as public string fields, built either empty or from a
 * response string read key by key through Util.GetValue. It also decides from the mode, adapter
 * kind and IP address whether the adapter is in access-point mode. The parsing constructor fills
 * every field except ipAddress and csum, so the owner must assign ipAddress before
 * IsAccessPointMode can match any address.
 */
using System.Web;
using CalteRio.Utility;

namespace CalteRio.Define
{
    public class DeviceInfo
    {
        // FWがAPモードの場合のIPアドレス
        private const string GS_AP_MODE_IP_ADDR = "192.168.3.1";
        /// <summary>
        /// This and GS_AP_MODE_IP_ADDR are consulted only when adp_mode is empty, each for its own
        /// adapter kind.
        /// </summary>
        private const string STM_WLAN_AP_MODE_IP_ADDR = "192.168.0.100";

        // RUNモードのアドレス定義
        private const string AP_DEFAULT_GATEWAY_IP_ADDR = "192.168.127.1";
        /// <summary>
        /// Either gateway address counts as access-point mode when the mode is ap_run, whether that
        /// mode was reported or inferred for a Marvell adapter.
        /// </summary>
        private const string AP_CUSTOM_GATEAWAY_IP_ADDR = "192.168.0.100";

        /// <summary>
        /// Not set by the parsing constructor; DeviceInfoProvider sorts and matches entries on this
        /// value, so it must be assigned before the entry is added.
        /// </summary>
        public string ipAddress;
        public string type;
        public string reg;
        public string ver;
        public string pow;
        public string err;
        public string location;
        public string name;
        public string icon;
        public string method;
        public string port;
        public string id;
        public string pw;
        public string lpw_flag;
        public string adp_kind;
        public string pv;
        public string cpv;
        public string led;
        public string mac;
        public string adp_mode;
        public string csum; // checksum

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public DeviceInfo()
        {
            // Every field starts as an empty string rather than null, so IsAccessPointMode sees an
            // empty mode and kind and returns false.
            this.ipAddress = "";
            this.type = "";
            this.reg = "";
            this.ver = "";
            this.pow = "";
            this.err = "";
            this.location = "";
            this.name = "";
            this.icon = "";
            this.method = "";
            this.port = "";
            this.id = "";
            this.pw = "";
            this.lpw_flag = "";
            this.adp_kind = "";
            this.pv = "";
            this.cpv = "";
            this.led = "";
            this.mac = "";
            this.adp_mode = "";
            this.csum = "";
        }

        /// <summary>
        /// 引数付きのコンストラクタ
        /// </summary>
        /// <param name="response"></param>
        public DeviceInfo(string response)
        {
            this.type        = Util.GetValue(response, "type");
            this.reg         = Util.GetValue(response, "reg");
            this.ver         = Util.GetValue(response, "ver");
            this.pow         = Util.GetValue(response, "pow");
            this.err         = Util.GetValue(response, "err");
            this.location    = Util.GetValue(response, "location");
            // Only name is URL-decoded, so a percent-encoded or plus-separated name in the
            // response becomes plain text.
            this.name        = HttpUtility.UrlDecode(Util.GetValue(response, "name"));
            this.icon        = Util.GetValue(response, "icon");
            this.method      = Util.GetValue(response, "method");
            this.port        = Util.GetValue(response, "port");
            this.id          = Util.GetValue(response, "id");
            this.pw          = Util.GetValue(response, "pw");
            this.lpw_flag    = Util.GetValue(response, "lpw_flag");
            this.adp_kind    = Util.GetValue(response, "adp_kind");
            this.pv          = Util.GetValue(response, "pv");
            this.cpv         = Util.GetValue(response, "cpv");
            this.led         = Util.GetValue(response, "led");
            this.mac         = Util.GetValue(response, "mac");
            this.adp_mode    = Util.GetValue(response, "adp_mode");
        }

        #region public メソッド

        /// <summary>
        /// アクセスポイントモードかどうかの判定
        /// </summary>
        /// <returns></returns>
        public bool IsAccessPointMode()
        {
            // A local copy is used so that the mode inferred for Marvell adapters never overwrites
            // the adp_mode field.
            var mode = this.adp_mode;

            // adp_modeがGET出来ていない場合
            if (string.IsNullOrEmpty(mode))
            {
                // With no reported mode, the decision rests on the kind. GainSpan and STMicro
                // wireless compare against their own fixed address and return at once. Marvell
                // wireless falls through as ap_run. Any other kind, including STMicro wired or an
                // empty kind, is not access-point mode.
                switch (this.adp_kind)
                {
                    case AdapterKind.GainSpan:
                        return this.ipAddress == GS_AP_MODE_IP_ADDR;
                    case AdapterKind.STMicroWireless:
                        return this.ipAddress == STM_WLAN_AP_MODE_IP_ADDR;
                    case AdapterKind.MarvellWireless:
                        // ap_runとしてIPアドレスで判定
                        mode = AdapterMode.AP_RUN_MODE;
                        break;
                    default:
                        return false;
                }
            }

            // A reported "ap" is access-point mode whatever the address. Only "ap_run" goes on to
            // the address check, and "run" or any other value returns false.
            switch (mode)
            {
                case AdapterMode.AP_MODE:
                    return true;
                case AdapterMode.AP_RUN_MODE:
                    break;
                default:
                    return false;
            }

            // Example: adp_mode "ap_run" with ipAddress equal to AP_CUSTOM_GATEAWAY_IP_ADDR
            // returns true, while the same mode with any other address returns false.
            if (this.ipAddress == AP_DEFAULT_GATEWAY_IP_ADDR || this.ipAddress == AP_CUSTOM_GATEAWAY_IP_ADDR)
            {
                return true;
            }

            return false;
        }
        #endregion
    }

}
