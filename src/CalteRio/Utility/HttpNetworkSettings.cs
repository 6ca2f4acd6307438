/*
 * Reads and writes the adapter's wired network settings over HTTP. A caller builds a
 * NetworkSettingsInfo, whose constructor composes the full URL for a get or a set. The caller then
 * passes it to RequestGet or RequestSet, which only forward that URL with the matching
 * classification to RequestHtml. The response text is later fed to Parse, which fills the string
 * fields from comma-separated key=value pairs.
 */
using System;
using CalteRio.Define;
using CalteRio.Utility;
using MelvaVel.Define;

namespace CalteRio.Utility
{
    public class HttpNetworkSettings : HttpNetworkBase
    {
        /// <summary>
        /// Serves both as the request descriptor and as the holder of parsed settings. The same
        /// field names are used as query keys in the set URL and as the keys Parse reads back.
        /// </summary>
        public class NetworkSettingsInfo : HttpNetworkInfoBase
        {
            public string ret;
            public string auto_ip;
            public string auto_dns;
            public string ipaddr;
            public string netmask;
            public string gateway;
            public string dns1;
            public string dns2;
            public string use_proxy;
            public string proxy;
            public string proxy_port;

            public NetworkSettingsInfo(DeviceInfo info, RequestClassification classification, string lpw)
            {
                urlBase = "http://" + info.ipAddress + "/common";

                // Only GetReq adds an endpoint. With any other classification the URL stays at
                // /common plus the optional lpw query.
                if (classification == RequestClassification.GetReq)
                    urlBase += "/get_network_setting";

                if (lpw != null && lpw.Length != 0)
                {
                    this.lpw = lpw;
                    urlBase += "?lpw=" + Uri.EscapeDataString(this.lpw);
                }
            }

            public NetworkSettingsInfo(DeviceInfo info, NetworkSettingsInfo networkSettingsInfo, RequestClassification classification, string lpw)
            {
                urlBase = "http://" + info.ipAddress + "/common";

                // Copies every field of the passed settings into the query in a fixed order. Null
                // fields are sent as empty values, so a set request always carries all ten keys.
                if (classification == RequestClassification.SetReq)
                {
                    urlBase += "/set_network_setting";
                    urlBase += "?auto_ip=" + Uri.EscapeDataString(networkSettingsInfo.auto_ip ?? "");
                    urlBase += "&auto_dns=" + Uri.EscapeDataString(networkSettingsInfo.auto_dns ?? "");
                    urlBase += "&ipaddr=" + Uri.EscapeDataString(networkSettingsInfo.ipaddr ?? "");
                    urlBase += "&netmask=" + Uri.EscapeDataString(networkSettingsInfo.netmask ?? "");
                    urlBase += "&gateway=" + Uri.EscapeDataString(networkSettingsInfo.gateway ?? "");
                    urlBase += "&dns1=" + Uri.EscapeDataString(networkSettingsInfo.dns1 ?? "");
                    urlBase += "&dns2=" + Uri.EscapeDataString(networkSettingsInfo.dns2 ?? "");
                    urlBase += "&use_proxy=" + Uri.EscapeDataString(networkSettingsInfo.use_proxy ?? "");
                    urlBase += "&proxy=" + Uri.EscapeDataString(networkSettingsInfo.proxy ?? "");
                    urlBase += "&proxy_port=" + Uri.EscapeDataString(networkSettingsInfo.proxy_port ?? "");

                    // Here lpw is appended with "&" because auto_ip has already started the query.
                    if (lpw != null && lpw.Length != 0)
                    {
                        this.lpw = lpw;
                        urlBase += "&lpw=" + Uri.EscapeDataString(this.lpw);
                    }
                }
            }

            /// <summary>
            /// Each field gets whatever Util.GetValue finds. A key missing from the response leaves
            /// that field as an empty string rather than null.
            /// </summary>
            public void Parse(string result)
            {
                ret = Util.GetValue(result, "ret");
                auto_ip = Util.GetValue(result, "auto_ip");
                auto_dns = Util.GetValue(result, "auto_dns");
                ipaddr = Util.GetValue(result, "ipaddr");
                netmask = Util.GetValue(result, "netmask");
                gateway = Util.GetValue(result, "gateway");
                dns1 = Util.GetValue(result, "dns1");
                dns2 = Util.GetValue(result, "dns2");
                use_proxy = Util.GetValue(result, "use_proxy");
                proxy = Util.GetValue(result, "proxy");
                proxy_port = Util.GetValue(result, "proxy_port");
            }
        }

        public override void RequestGet(HttpNetworkInfoBase info)
        {
            RequestHtml(info.urlBase, HttpNetworkBase.RequestClassification.GetReq);
        }

        /// <summary>
        /// The URL must already hold the set query, because this method adds nothing to it.
        /// </summary>
        public override void RequestSet(HttpNetworkInfoBase info)
        {
            RequestHtml(info.urlBase, HttpNetworkBase.RequestClassification.SetReq);
        }
    }
}
