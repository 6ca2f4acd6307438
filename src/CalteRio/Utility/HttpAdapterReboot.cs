/*
 * Builds and sends a reboot request to the adapter at the device's IP address. The constructor
 * stores the device, the optional lpw and the simple-mode flag. RequestGet turns them into the
 * URL, writes it back into the passed info object and hands it to the inherited RequestHtml as a
 * GET.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalteRio.Define;
using CalteRio.Utility;

namespace CalteRio.Utility
{
    public class HttpAdapterReboot : HttpNetworkBase
    {
        DeviceInfo mDeviceInfo;
        string mLpw;
        private bool isSimpleMode;

        public HttpAdapterReboot(DeviceInfo deviceInfo, string lpw, bool isSimpleMode = false)
        {
            mDeviceInfo = deviceInfo;
            mLpw = lpw;
            this.isSimpleMode = isSimpleMode;
        }

        public override void RequestGet(HttpNetworkInfoBase info)
        {
            // URL
            info.urlBase = "http://" + mDeviceInfo.ipAddress + "/common/reboot";

            // Option
            var options = new Dictionary<string, string>();

            // LPW
            if(mLpw != null && mLpw.Length != 0)
            {
                // A null or empty lpw adds no parameter.
                options.Add("lpw", mLpw);
            }

            if (isSimpleMode)
            {
                options.Add("mode", "simple");
            }

            // The "?" and the joined "key=value" pairs are added only when at least one option
            // exists. Only values are escaped, because the keys are fixed literals.
            if (options.Count > 0)
            {
                info.urlBase = info.urlBase + "?" + string.Join("&", options.Select(kv => kv.Key + "=" + Uri.EscapeDataString(kv.Value)).ToArray());
            }

            RequestHtml(info.urlBase, HttpNetworkBase.RequestClassification.GetReq);
        }
    }
}
