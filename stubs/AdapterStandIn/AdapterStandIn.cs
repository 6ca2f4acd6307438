// Stand-in for the home appliances' network adapters (a device, not rebuilt here): it lets MelvaVel run on
// one machine. Each adapter of adapters.txt answers the search broadcast from its own loopback address and
// serves the adapter's HTTP API on port 80 of that address, keeping what it is given in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace AdapterStandIn
{
    public class StandIn : IDisposable
    {
        public const int SearchPort = 30050;
        private static readonly string[] BasicInfoKeys = { "type", "reg", "ver", "name", "lpw_flag", "adp_kind", "pv", "cpv", "led", "mac", "adp_mode" };

        private readonly List<Dictionary<string, string>> adapters = new List<Dictionary<string, string>>();
        private readonly Dictionary<string, byte[]> firmwares = new Dictionary<string, byte[]>();
        private readonly List<string> accessPoints = new List<string>();
        private readonly UdpClient search;
        private readonly Dictionary<string, UdpClient> senders = new Dictionary<string, UdpClient>();
        private readonly HttpListener http = new HttpListener();

        public static void Main(string[] args)
        {
            string data = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "adapters.txt");
            using (Start(data))
            {
                Console.WriteLine("adapter stand-in running; Ctrl+C ends it");
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public static StandIn Start(string dataFile)
        {
            return new StandIn(File.ReadAllLines(dataFile));
        }

        private StandIn(string[] lines)
        {
            foreach (string line in lines.Where(l => l.Length > 0 && !l.StartsWith("#")))
            {
                string[] fields = line.Split(',');
                if (fields[0] == "ap")
                {
                    accessPoints.Add(string.Join(",", fields.Skip(1)));
                    continue;
                }
                var adapter = new Dictionary<string, string>
                {
                    { "auto_ip", "1" }, { "auto_dns", "1" }, { "ipaddr", "" }, { "netmask", "" }, { "gateway", "" }, { "dns1", "" }, { "dns2", "" },
                    { "use_proxy", "0" }, { "proxy", "" }, { "proxy_port", "" }, { "ssid", "" }, { "security", "mixed" }, { "key", "" }, { "csum", "0" },
                };
                foreach (string[] kv in fields.Skip(1).Select(f => f.Split(new[] { '=' }, 2)))
                {
                    adapter[kv[0]] = kv[1];
                }
                adapters.Add(adapter);
                var sender = new UdpClient(new IPEndPoint(IPAddress.Parse(adapter["ip"]), 0));
                senders[adapter["ip"]] = sender;
                http.Prefixes.Add("http://" + adapter["ip"] + ":80/common/");
            }

            search = new UdpClient();
            search.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            search.Client.Bind(new IPEndPoint(IPAddress.Any, SearchPort));
            new Thread(SearchLoop) { IsBackground = true }.Start();

            http.Start();
            new Thread(HttpLoop) { IsBackground = true }.Start();
        }

        private void SearchLoop()
        {
            try
            {
                while (true)
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    string request = Encoding.ASCII.GetString(search.Receive(ref from));
                    Console.WriteLine("UDP " + from + " " + request);
                    if (request != "DORRITOR_UDP/common/basic_info")
                    {
                        continue;
                    }
                    foreach (Dictionary<string, string> adapter in adapters)
                    {
                        string answer;
                        lock (adapter)
                        {
                            answer = "ret=OK," + string.Join(",", BasicInfoKeys.Select(k => k + "=" + Value(adapter, k)));
                        }
                        byte[] bytes = Encoding.ASCII.GetBytes(answer);
                        senders[adapter["ip"]].Send(bytes, bytes.Length, from);
                    }
                }
            }
            catch (ObjectDisposedException)
            {
            }
            catch (SocketException)
            {
            }
        }

        private void HttpLoop()
        {
            while (http.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = http.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string ip = context.Request.Url.Host;
                string command = context.Request.Url.AbsolutePath.Substring("/common/".Length);
                byte[] body;
                using (var buffer = new MemoryStream())
                {
                    context.Request.InputStream.CopyTo(buffer);
                    body = buffer.ToArray();
                }
                Dictionary<string, string> adapter = adapters.First(a => a["ip"] == ip);
                string answer;
                lock (adapter)
                {
                    answer = Handle(adapter, command, context.Request.QueryString, body);
                }
                Console.WriteLine("HTTP " + ip + " " + context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + (body.Length > 0 ? " (" + body.Length + " bytes)" : "") + " -> " + answer);
                byte[] bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.ContentType = "text/plain";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private string Handle(Dictionary<string, string> adapter, string command, System.Collections.Specialized.NameValueCollection query, byte[] body)
        {
            if (Value(adapter, "lpw_flag") == "1" && query["lpw"] != Value(adapter, "password"))
            {
                return "ret=LPW NG";
            }
            switch (command)
            {
                case "get_network_setting":
                    return Answer(adapter, "auto_ip", "auto_dns", "ipaddr", "netmask", "gateway", "dns1", "dns2", "use_proxy", "proxy", "proxy_port");
                case "set_network_setting":
                    bool manual = query["auto_ip"] == "0";
                    bool valid = (manual || query["auto_ip"] == "1")
                        && (!manual || new[] { "ipaddr", "netmask", "gateway", "dns1" }.All(k => IsAddress(query[k])))
                        && (!manual || query["dns2"] == "" || IsAddress(query["dns2"]))
                        && (query["use_proxy"] != "1" || (query["proxy"] != "" && int.TryParse(query["proxy_port"], out int port) && port > 0 && port < 65536));
                    return valid ? Store(adapter, query, "auto_ip", "auto_dns", "ipaddr", "netmask", "gateway", "dns1", "dns2", "use_proxy", "proxy", "proxy_port") : "ret=PARAM NG";
                case "get_wifi_setting":
                    return Answer(adapter, "ssid", "security", "key");
                case "set_wifi_setting":
                    return new[] { "none", "wep", "mixed" }.Contains(query["security"]) ? Store(adapter, query, "ssid", "security", "key") : "ret=PARAM NG";
                case "start_wifi_scan":
                case "reboot":
                case "look_adapter":
                    return "ret=OK";
                case "get_wifi_scan_result":
                    return "ret=OK,cnt=" + accessPoints.Count + string.Concat(accessPoints.Select((ap, i) => "," + Regex.Replace(ap, "=", (i + 1) + "=")));
                case "lan_firm_file_status":
                    byte[] firmware;
                    if (!firmwares.TryGetValue(adapter["ip"], out firmware) || !int.TryParse(query["size"], out int size) || size > firmware.Length)
                    {
                        return "ret=OK,csum=" + Value(adapter, "csum");
                    }
                    // 末尾14バイトより前の合計(16bit)
                    return "ret=OK,csum=" + (firmware.Take(size - 14).Sum(b => b) & 0xffff);
                case "firm_update":
                    if (body.Length == 0 || query["file"] == null)
                    {
                        return "ret=PARAM NG";
                    }
                    firmwares[adapter["ip"]] = body;
                    Match version = Regex.Match(query["file"], @"-(\d+_\d+_\d+)\.bin$");
                    if (version.Success)
                    {
                        adapter["ver"] = version.Groups[1].Value;
                    }
                    return "ret=OK";
                default:
                    return "ret=PARAM NG";
            }
        }

        private static string Value(Dictionary<string, string> adapter, string key)
        {
            string value;
            return adapter.TryGetValue(key, out value) ? value : "";
        }

        private static string Answer(Dictionary<string, string> adapter, params string[] keys)
        {
            return "ret=OK" + string.Concat(keys.Select(k => "," + k + "=" + Uri.EscapeDataString(Value(adapter, k))));
        }

        private static string Store(Dictionary<string, string> adapter, System.Collections.Specialized.NameValueCollection query, params string[] keys)
        {
            foreach (string key in keys)
            {
                adapter[key] = query[key] ?? "";
            }
            return "ret=OK";
        }

        private static bool IsAddress(string text)
        {
            return text != null && Regex.IsMatch(text, @"^(25[0-5]|2[0-4]\d|1?\d?\d)(\.(25[0-5]|2[0-4]\d|1?\d?\d)){3}$");
        }

        public void Dispose()
        {
            http.Close();
            search.Close();
            foreach (UdpClient sender in senders.Values)
            {
                sender.Close();
            }
        }
    }
}
