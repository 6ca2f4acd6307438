/*
 * Asks an adapter to show that it is the one being checked. When a lock password is given, it is
 * sent as an escaped query parameter.
 */
using System;
using CalteRio.Define;

namespace CalteRio.Utility
{
    /// <summary>
    /// 接続確認 (アダプターに自身の位置を知らせる表示をさせる)
    /// </summary>
    public class HttpLookAdapter : HttpNetworkBase
    {
        private DeviceInfo mDeviceInfo;
        private string mLpw;

        public HttpLookAdapter(DeviceInfo deviceInfo, string lpw)
        {
            mDeviceInfo = deviceInfo;
            mLpw = lpw;
        }

        public override void RequestGet(HttpNetworkInfoBase info)
        {
            // This overwrites whatever urlBase the passed info object held before the base class
            // sends it.
            info.urlBase = "http://" + mDeviceInfo.ipAddress + "/common/look_adapter";
            if (!string.IsNullOrEmpty(mLpw))
            {
                info.urlBase += "?lpw=" + Uri.EscapeDataString(mLpw);
            }
            base.RequestGet(info);
        }
    }
}
