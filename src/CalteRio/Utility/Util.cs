/*
 * Shared helpers for the adapter protocol: parsing comma-separated key=value responses, turning
 * underscore-separated version strings into integers, deciding whether an adapter needs a firmware
 * update, and checking an lpw value in the background. IsFwUpdate compares the adapter's reported
 * version, and for STMicro wireless adapters its checksum, against values bundled with the
 * application, using LocalFirmware and ConvertStrToInt32. LpwCheck stores its arguments in static
 * fields, starts a background thread that reads them, and reports "OK" or "NG" through the static
 * event.
 */
using System;
using CalteRio.Define;
using System.Net;
using System.Text;
using System.Threading;
using MelvaVel;
using MelvaVel.Define;
using MelvaVel.Properties;
using MelvaVel.Utility;

namespace CalteRio.Utility
{
    public class Util
    {
        /// <summary>
        /// Passed as the sender of LpwCheckEvent to report the outcome of the lpw check.
        /// </summary>
        public static string LPW_OK = "OK";
        public static string LPW_NG = "NG";

        /// <summary>
        /// These static fields are shared between LpwCheck and its worker thread. Each call
        /// overwrites them before starting the thread.
        /// </summary>
        public static event EventHandler<EventArgs> LpwCheckEvent = null;
        public static DeviceInfo lpwDeviceInfo = null;
        public static string lpw = null;

        /// <summary>
        /// Returns the value for aKey from text like "ret=OK,cnt=2". An absent key gives an empty
        /// string. So do a matching pair without "=" and a null aData, both through the caught
        /// exception.
        /// </summary>
        public static string GetValue(string aData, string aKey)
        {
            string result = "";

            try
            {
                // The substring test is only a quick filter. The real match is on the whole part
                // before "=", so key "ip" does not match "ipaddr=...".
                if (aData.IndexOf(aKey) != -1)
                {
                    foreach (string stVal in aData.Split(','))
                    {
                        string[] stKeyVal = stVal.Split('=');
                        if (stKeyVal[0].Equals(aKey))
                        {
                            result = stKeyVal[1];
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception: " + e.ToString());
            }

            return result;
        }

        /// <summary>
        /// ファームウェア更新を確認する
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public static bool IsFwUpdate(DeviceInfo info)
        {
            // Forwards the device's reported checksum as well, so the STMicro wireless branches
            // can compare it.
            return IsFwUpdate(info.type, info.adp_kind, info.ver, info.pv, info.cpv, info.csum);
        }

        /// <summary>
        /// ファームウェア更新を確認する
        /// </summary>
        /// <param name="adapterType">アダプタ種別</param>
        /// <param name="adapterKind">アダプタ種類</param>
        /// <param name="adapterVersion">アダプタバージョン</param>
        /// <param name="pv">pv</param>
        /// <param name="cpv">cpv</param>
        /// <param name="adapterChecksum">アダプタのチェックサム</param>
        /// <returns>ファームウェア更新の有無(true:あり, false:なし)</returns>
        public static bool IsFwUpdate(string adapterType, string adapterKind, string adapterVersion, string pv, string cpv, string adapterChecksum = null)
        {
            var bResult = false;
            string localVer = null;
            // An unparsable or null version converts to 0, so it compares as older than any
            // positive bundled version.
            var adapterVer = ConvertStrToInt32(adapterVersion);
            var adapterWebVer = 0;
            string localChecksum = null;

            switch (adapterType)
            {
                case "Water Heater":
                case "Floor Heater":
                    switch (adapterKind)
                    {
                        case AdapterKind.STMicroWired:
                            localVer = Resources.STM_EQ_LAN_VER;
                            break;
                        case AdapterKind.STMicroWireless:
                            localVer = Resources.STM_EQ_WLAN_VER;
                            // The local checksum is computed only for STMicro wireless, the only
                            // case where the checksum test below can succeed.
                            localChecksum = LocalFirmware.GetFirmwareChecksum(adapterType, adapterKind);
                            LogUtil.WriteLine("isFwUpdate() -- local checksum: " + localChecksum + ", adapterChecksum: " + adapterChecksum);
                            break;
                        default:
                            return false;
                    }

                    adapterWebVer = ConvertStrToInt32(localVer);
                    // An update is reported when the adapter version is lower. For STMicro
                    // wireless it is also reported when both checksums are present and differ,
                    // even at an equal or higher version.
                    if (adapterVer < adapterWebVer || (adapterKind.Equals(AdapterKind.STMicroWireless) && adapterChecksum != null && adapterChecksum.Length != 0 && localChecksum != null && adapterChecksum != localChecksum))
                    {
                        bResult = true;
                    }

                    break;

                case "cleaner":
                    switch (adapterKind)
                    {
                        case AdapterKind.MarvellWireless:
                            localVer = Resources.MRVL_CJ_WLAN_VER;
                            break;
                        default:
                            // An unsupported kind returns false at once instead of reaching a
                            // comparison.
                            return false;
                    }

                    adapterWebVer = ConvertStrToInt32(localVer);
                    if (adapterVer < adapterWebVer)
                    {
                        bResult = true;
                    }

                    break;

                case "circulator":
                    switch (adapterKind)
                    {
                        case AdapterKind.MarvellWireless:
                            localVer = Resources.MRVL_CC_WLAN_VER;
                            break;
                        default:
                            return false;
                    }

                    adapterWebVer = ConvertStrToInt32(localVer);
                    if (adapterVer < adapterWebVer)
                    {
                        bResult = true;
                    }

                    break;

                case "DHW":
                    switch (adapterKind)
                    {
                        case AdapterKind.MarvellWireless:
                            localVer = Resources.MRVL_DHW_WLAN_VER;
                            break;
                        default:
                            return false;
                    }

                    adapterWebVer = ConvertStrToInt32(localVer);
                    if (adapterVer < adapterWebVer)
                    {
                        bResult = true;
                    }

                    break;

                case "aircon":
                    // If adapterKind, pv or cpv is null, or adapterKind is empty, the kind switch
                    // is skipped. The GainSpan protocol version 1 bundle version is then used
                    // below.
                    if ((adapterKind != null) && (cpv != null) && (pv != null) && !string.IsNullOrEmpty(adapterKind))
                    {
                        switch (adapterKind)
                        {
                            case AdapterKind.GainSpan:
                                if ((pv.Equals(AdapterProtocolVersion.VERSION_0) && cpv.Equals(AdapterProtocolVersion.VERSION_0)) || (pv.Equals(AdapterProtocolVersion.VERSION_1) && cpv.Equals(AdapterProtocolVersion.VERSION_1)) || (pv.Equals(AdapterProtocolVersion.VERSION_1) && cpv.Equals(AdapterProtocolVersion.VERSION_0)))
                                {
                                    localVer = Resources.GS_PV1_VER;
                                }
                                else if (pv.Equals(AdapterProtocolVersion.VERSION_2) && cpv.Equals(AdapterProtocolVersion.VERSION_0))
                                {
                                    localVer = Resources.GS_PV2_VER;
                                }
                                else if (pv.Equals(AdapterProtocolVersion.VERSION_2) && cpv.Equals(AdapterProtocolVersion.VERSION_2))
                                {
                                    localVer = Resources.GS_PV2_VER;
                                }
                                break;
                            case AdapterKind.STMicroWired:
                                localVer = Resources.STM_LAN_VER;
                                break;
                            case AdapterKind.STMicroWireless:
                                localVer = Resources.STM_WLAN_VER;
                                localChecksum = LocalFirmware.GetFirmwareChecksum(adapterType, adapterKind);
                                LogUtil.WriteLine("isFwUpdate() -- local checksum: " + localChecksum + ", adapterChecksum: " + adapterChecksum);
                                break;
                            case AdapterKind.MarvellWireless:
                                localVer = Resources.MRVL_RA_WLAN_VER;
                                break;
                            default:
                                return false;
                        }
                    }

                    // This also covers a GainSpan pv/cpv pair that matched none of the branches
                    // above.
                    if (localVer == null)
                    {
                        localVer = Resources.GS_PV1_VER;
                    }

                    // An empty reported version is replaced by "9_9_9", which converts to 90909.
                    if (adapterVersion.Length == 0)
                    {
                        adapterVersion = "9_9_9";
                        adapterVer = ConvertStrToInt32(adapterVersion);
                    }

                    // 対応済みのものの場合は最新バージョンで比較を行う
                    adapterWebVer = ConvertStrToInt32(localVer);

                    // Applies to GainSpan adapters at version 20000 or above with a protocol
                    // version 1 pv/cpv pair. For them, an adapter version above the bundled one
                    // also reports an update, and the break leaves the switch at once.
                    if (adapterKind != null && adapterKind.Equals(AdapterKind.GainSpan) && 20000 <= adapterVer && pv != null && cpv != null)
                    {
                        if ((pv.Equals(AdapterProtocolVersion.VERSION_0) && cpv.Equals(AdapterProtocolVersion.VERSION_0)) || (pv.Equals(AdapterProtocolVersion.VERSION_1) && (cpv.Equals(AdapterProtocolVersion.VERSION_0) || cpv.Equals(AdapterProtocolVersion.VERSION_1))))
                        {
                            if (adapterWebVer < adapterVer)
                            {
                                bResult = true;
                                break;
                            }
                        }
                    }

                    // Otherwise the same rule as the heater branch applies: a lower version, or a
                    // differing STMicro wireless checksum.
                    if (adapterVer < adapterWebVer || (adapterKind != null && adapterKind.Equals(AdapterKind.STMicroWireless) && adapterChecksum != null && adapterChecksum.Length != 0 && localChecksum != null && adapterChecksum != localChecksum))
                    {
                        bResult = true;
                    }

                    break;

                case "common_adp":
                    switch (adapterKind)
                    {
                        case AdapterKind.MarvellWireless:
                            localVer = Resources.MRVL_RA_WLAN_VER;
                            break;
                        default:
                            return false;
                    }

                    adapterWebVer = ConvertStrToInt32(localVer);
                    if (adapterVer < adapterWebVer)
                    {
                        bResult = true;
                    }

                    break;
            }
            return bResult;
        }

        /// <summary>
        /// Returns immediately. The result arrives later through the handler on the background
        /// thread, not on the caller's thread.
        /// </summary>
        public static void LpwCheck(EventHandler<EventArgs> lpwCheckEvent, DeviceInfo info, string lpw)
        {
            LpwCheckEvent = lpwCheckEvent;
            lpwDeviceInfo = info;
            Util.lpw = lpw;
            Thread thread = new Thread(new ParameterizedThreadStart(LpwCheckThread));
            thread.IsBackground = true;
            thread.Start();
        }

        private static void LpwCheckThread(object args)
        {
            string result = "";
            // Probes the network settings GET endpoint with the stored lpw. A null lpw is sent as
            // an empty value.
            string url = "http://" + lpwDeviceInfo.ipAddress + "/common/get_network_setting?" + "lpw=" + Uri.EscapeDataString(lpw ?? "");
            try
            {
                HttpWebRequest Req = (HttpWebRequest)WebRequest.Create(url);
                HttpWebResponse HttpWResp = (HttpWebResponse)Req.GetResponse();
                System.IO.StreamReader StrReadr = new System.IO.StreamReader(HttpWResp.GetResponseStream(), Encoding.UTF8);
                string htmldata = StrReadr.ReadToEnd();

                Console.WriteLine("http://" + lpwDeviceInfo.ipAddress + "/common/get_network_setting");
                Console.WriteLine(htmldata);

                HttpWResp.Close();
                StrReadr.Close();

                // Only a response that begins with "ret=OK" counts as OK. Any other text, an error
                // status thrown by GetResponse, or any other exception gives NG.
                if (htmldata.IndexOf("ret=OK") == 0)
                {
                    result = LPW_OK;
                }
                else
                {
                    result = LPW_NG;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                result = LPW_NG;
            }

            if (LpwCheckEvent != null)
            {
                // The result string travels as the sender argument, not in the EventArgs.
                LpwCheckEvent(result, new EventArgs());
            }
        }

        /// <summary>
        /// Each underscore-separated part is zero-padded to at least two digits and the parts are
        /// joined. "1_2_3" becomes "010203", then 10203, and "1_100_0" becomes "0110000", then
        /// 110000. A non-numeric or empty part, or null input, yields 0.
        /// </summary>
        public static int ConvertStrToInt32(string strVer)
        {
            int vers = 0;

            try
            {
                string strFrmVersion = "";
                foreach (string strVal in strVer.Split('_'))
                {
                    int val = int.Parse(strVal);
                    strFrmVersion += string.Format("{0:00}", val);
                }

                vers = int.Parse(strFrmVersion);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return vers;
        }
    }
}
