/*
 * Holds the request URL and common fields that the HTTP request classes fill in.
 */
namespace CalteRio.Utility
{
    public class HttpNetworkInfoBase
    {
        public string urlBase;
        public string id;
        public string lpw;
        public string port;
    }
}
