/*
 * Describes the request for the checksum of the firmware an adapter holds. The nested info object
 * builds a URL that carries the firmware size, and Parse takes the csum value out of the response
 * text.
 */
using CalteRio.Define;

namespace CalteRio.Utility
{
    /// <summary>
    /// アダプターが保持するファームウェアのチェックサムを取得する
    /// </summary>
    public class HttpAdapterChecksum : HttpNetworkBase
    {
        public class HttpAdapterChecksumInfo : HttpNetworkInfoBase
        {
            public string csum;

            /// <param name="info">アダプター情報</param>
            /// <param name="firmwareSize">チェックサムを求めるファームウェアのサイズ</param>
            public HttpAdapterChecksumInfo(DeviceInfo info, int firmwareSize)
            {
                // urlBase is the address that HttpNetworkBase's RequestGet and RequestSet fetch.
                urlBase = "http://" + info.ipAddress + "/common/lan_firm_file_status?size=" + firmwareSize;
            }

            public void Parse(string result)
            {
                csum = Util.GetValue(result, "csum");
            }
        }
    }
}
