/*
 * Starts a wireless network scan on the adapter and reads back its results over HTTP.
 * NetworkWifiScanInfo composes the URL: SetReq targets the start endpoint and GetReq targets the
 * result endpoint. RequestSet and RequestGet forward that URL to RequestHtml. Parse turns the
 * result text into a count and a list of numbered WifiScanInfo entries.
 */
using System;
using System.Collections.Generic;
using System.Web;
using CalteRio.Define;
using MelvaVel.Utility;

namespace CalteRio.Utility
{
    // 無線LAN接続自動設定
    public class HttpNetworkWifiScan : HttpNetworkBase
    {
        public class NetworkWifiScanInfo : HttpNetworkInfoBase
        {
            public string ret;

            public int cnt;

            public List<WifiScanInfo> listWifiScanInfo = new List<WifiScanInfo>();

            public NetworkWifiScanInfo(DeviceInfo info, RequestClassification classification, string lpw)
            {
                urlBase = "http://" + info.ipAddress + "/common";

                if (classification == RequestClassification.SetReq)
                    urlBase += "/start_wifi_scan";
                else
                    if (classification == RequestClassification.GetReq)
                    urlBase += "/get_wifi_scan_result";

                if (lpw != null && lpw.Length != 0)
                {
                    this.lpw = lpw;
                    urlBase += "?lpw=" + Uri.EscapeDataString(this.lpw);
                }
            }

            public void Parse(string result)
            {
                if (result != null)
                {
                    ret = Util.GetValue(result, "ret");

                    // A missing cnt key yields an empty string. That is treated as zero so
                    // int.Parse receives a number.
                    string tempCnt = HttpUtility.UrlDecode(Util.GetValue(result, "cnt"));
                    if (tempCnt == null || tempCnt == "")
                    {
                        tempCnt = "0";
                    }
                    cnt = int.Parse(tempCnt);

                    if (cnt > 0)
                    {
                        // The list is emptied before refilling, so a repeated parse with a
                        // positive count does not append to earlier entries.
                        listWifiScanInfo.Clear();

                        // Entries are numbered from 1. A count of 3 reads ssid1/sec1/radio1
                        // through ssid3/sec3/radio3 and stores No values 1 to 3, with each value
                        // URL-decoded.
                        for (int i = 1; i <= cnt; i++)
                        {
                            var ssidKeyName = string.Format("ssid{0}", i);
                            var secKeyName = string.Format("sec{0}", i);
                            var radioKeyName = string.Format("radio{0}", i);
                            
                            WifiScanInfo wifiScanInfo = new WifiScanInfo();
                            wifiScanInfo.No = i;
                            wifiScanInfo.Ssid = HttpUtility.UrlDecode(Util.GetValue(result, ssidKeyName));
                            wifiScanInfo.Sec = HttpUtility.UrlDecode(Util.GetValue(result, secKeyName));
                            wifiScanInfo.Radio = HttpUtility.UrlDecode(Util.GetValue(result, radioKeyName));

                            listWifiScanInfo.Add(wifiScanInfo);
                        }
                    }
                }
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
