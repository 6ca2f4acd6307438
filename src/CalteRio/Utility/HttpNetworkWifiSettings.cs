/*
 * Reads and writes the adapter's wireless connection settings (SSID, security type and key) over
 * HTTP. NetworkWifiSettingsInfo builds the get or set URL. RequestGet and RequestSet forward it to
 * RequestHtml, and Parse fills the fields from the response.
 */
using System;
using System.Web;
using CalteRio.Define;
using CalteRio.Utility;

namespace CalteRio.Utility
{
    // 無線LAN接続設定
    public class HttpNetworkWifiSettings : HttpNetworkBase
    {
        public class NetworkWifiSettingsInfo : HttpNetworkInfoBase
        {
            public string ret;

            public string ssid;
            public string security;
            public string key;

            /// <summary>
            /// With GetReq the lpw starts the query with "?". Any other classification leaves the
            /// bare /common URL.
            /// </summary>
            public NetworkWifiSettingsInfo(DeviceInfo info, RequestClassification classification, string lpw)
            {
                urlBase = "http://" + info.ipAddress + "/common";

                if (classification == RequestClassification.GetReq)
                    urlBase += "/get_wifi_setting";

                if (lpw != null && lpw.Length != 0)
                {
                    this.lpw = lpw;
                    urlBase += "?lpw=" + Uri.EscapeDataString(this.lpw);
                }
            }

            public NetworkWifiSettingsInfo(DeviceInfo info, NetworkWifiSettingsInfo networkWifiSettingsInfo, RequestClassification classification, string lpw)
            {
                urlBase = "http://" + info.ipAddress + "/common";

                if (classification == RequestClassification.SetReq)
                {
                    // All three values are escaped, and null ones are sent empty. This query must
                    // come first because the lpw step below appends with "&".
                    urlBase += "/set_wifi_setting?ssid=" + Uri.EscapeDataString(networkWifiSettingsInfo.ssid ?? "") + "&security=" + Uri.EscapeDataString(networkWifiSettingsInfo.security ?? "") + "&key=" + Uri.EscapeDataString(networkWifiSettingsInfo.key ?? "");
                }

                if (lpw != null && lpw.Length != 0)
                {
                    this.lpw = lpw;
                    urlBase += "&lpw=" + Uri.EscapeDataString(this.lpw);
                }
            }

            public void Parse(string result)
            {
                ret = Util.GetValue(result, "ret");
                // SSID and key are URL-decoded after extraction, while security is kept exactly as
                // returned.
                ssid = HttpUtility.UrlDecode(Util.GetValue(result, "ssid"));
                security = Util.GetValue(result, "security");
                key = HttpUtility.UrlDecode(Util.GetValue(result, "key"));
            }
        }

        public override void RequestGet(HttpNetworkInfoBase info)
        {
            RequestHtml(info.urlBase, HttpNetworkBase.RequestClassification.GetReq);
        }

        public override void RequestSet(HttpNetworkInfoBase info)
        {
            RequestHtml(info.urlBase, HttpNetworkBase.RequestClassification.SetReq);
        }
    }
}
