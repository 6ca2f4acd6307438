/*
 * Finds adapters on the local network by broadcasting the text request
 * "DORRITOR_UDP/common/basic_info" over UDP to port 30050 and listening for replies. A search runs
 * when the form loads, then every 60 seconds from a Windows Forms timer, and again on the search
 * button and after the IP, option and firmware dialogs. Each search clears the shown list,
 * recreates the socket and starts an asynchronous send, whose callback starts a receive loop.
 * Replies that start with "ret=OK" become DeviceInfo entries in the DeviceInfoProvider singleton,
 * and its update event adds or reloads one DeviceInfoView per adapter in the panel. While a
 * firmware update runs, the timer is stopped and incoming replies are dropped until a fresh search
 * starts.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Windows.Forms;
using CalteRio.Define;
using CalteRio.Info;
using CalteRio.Utility;
using MelvaVel;
using MelvaVel.Utility;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Text;

namespace CalteRio
{
    /// <summary>
    /// Main Form.
    /// </summary>
    public partial class Main : Form
    {
        // Variable.

        /// <summary>
        /// Ip string.
        /// </summary>
        private string ipString;

        /// <summary>
        /// UDP client.
        /// </summary>
        private UdpClient udpClient = new UdpClient(30050);

        /// <summary>
        /// IP endpoint.
        /// </summary>
        private System.Net.IPEndPoint ipEndPoint;

        /// <summary>
        /// Timer.
        /// </summary>
        private System.Windows.Forms.Timer searchDeviceTimer;

        /// <summary>
        /// 検索間隔 (ミリ秒).
        /// </summary>
        private const int UDP_SEND_INTERVAL = (60 * 1000);

        /// <summary>
        /// 送信回数 (回).
        /// </summary>
        private const int UDP_SEND_COUNT = 1;

        /// <summary>
        /// Blocks a new search while one is still sending; set in SearchAdapter and cleared by its
        /// background task about two seconds after the last send.
        /// </summary>
        private bool isSearching = false;

        /// <summary>
        /// FW更新検知フラグ.
        /// </summary>
        private Boolean isFWUpdate;

        /// <summary>
        /// IPメッセージ格納.
        /// </summary>
        private string ipMsg;

        /// <summary>
        /// 画面表示文言（日本語と英語）
        /// </summary>
        private string[,] languageData =
        {
            { "アダプター検索"              , "Search adapters" },
            { "検出機器一覧"                , "Units list" },
            { "IP設定"                     , "IP settings" },
            { "リリースノート"              , "Release note" },
            { "全てのアダプターをアップデートする", "Update all adapters" },
            { "オプション"                  , "Option"},
            { "PCに設定されているIPアドレス "  , "The IP address set on the PC " },
        };

        // Constructor.
        
        /// <summary>
        /// Constructor.
        /// </summary>
        public Main()
        {
            // Builds the designer controls first, because the title, the IP label and the language
            // texts below overwrite their values.
            InitializeComponent();
            LogUtil.WriteLine(GetType().FullName, "Application started.");
            // The window title becomes the assembly name plus " V" and the file version of the
            // running executable.
            FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            this.Text = (typeof(Program).Assembly.GetName().Name);
            this.Text += " V" + versionInfo.FileVersion;

            // set PC IP address
            string hostName = System.Net.Dns.GetHostName();
            // Stays empty when the host has no usable IPv4 address, which leaves ipEndPoint null
            // and makes SearchAdapter return at once until an address is picked in the IP settings
            // dialog.
            ipString = "";
            // Only the first filtered address is used, so on a PC with several adapters the search
            // covers that first subnet only.
            System.Net.IPAddress[] addresses = GetEffectiveAddress(System.Net.Dns.GetHostAddresses(hostName));
            if (addresses.Length >= 1)
            {
                // The first entry in the list returned by the DNS lookup is taken.
                ipString = addresses[0].ToString();
            }

            // Overwritten a few lines below by ChangeLanguage with the text for the saved
            // language.
            selectIpMenue.Text = "PCに設定されているIPアドレス " + ipString;

            // Get IP address.
            string[] octets = ipString.Split('.');
            // IPv4アドレスがない場合は、IP設定で選択されるまで検索しない
            if (octets.Length == 4)
            {
                octets[3] = "255";
                ipEndPoint = new System.Net.IPEndPoint(System.Net.IPAddress.Parse(octets[0] + "." + octets[1] + "." + octets[2] + "." + octets[3]), 30050);
            }

            // Get timer.
            searchDeviceTimer = new System.Windows.Forms.Timer();

            // For close.
            System.Windows.Forms.Application.ApplicationExit += new EventHandler(Application_ApplicationExit);

            // Apply text of the language which is stored in settings.
            ChangeLanguage();

            // Subscribes to the provider's change event, which fires from the network callbacks
            // and is marshalled to the UI thread in UpdatedDeviceListEvent.
            DeviceInfoProvider.Instance.UpdatedDeviceList += this.UpdatedDeviceListEvent;

        }

        /// <summary>
        /// 利用可能なIPアドレスを取得する.
        /// </summary>
        /// <param name="adrList">IPアドレス一覧</param>
        /// <returns>利用可能IPアドレス</returns>
        private System.Net.IPAddress[] GetEffectiveAddress(System.Net.IPAddress[] adrList)
        {
            List<System.Net.IPAddress> adrSttList = new List<System.Net.IPAddress>();
            foreach (System.Net.IPAddress adr in adrList)
            {
                if ((adr.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork) && (!adr.ToString().Equals("0.0.0.1")))
                {
                    adrSttList.Add(adr);
                }
            }
            // Returns an empty array when nothing matches, which the constructor checks before
            // indexing.
            return adrSttList.ToArray();
        }

        /// <summary>
        /// Load.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Main_Load(object sender, EventArgs e)
        {
            // Runs the first search right away, so the list is filled without waiting for the
            // first 60-second tick.
            SearchAdapter();
            searchDeviceTimer.Tick += new EventHandler(SearchDevice);
            searchDeviceTimer.Interval = UDP_SEND_INTERVAL;
            searchDeviceTimer.Start();
        }

        /// <summary>
        /// 言語切り替えを行う
        /// </summary>
        private void ChangeLanguage()
        {
            // The saved setting is a column index into languageData: 0 selects Japanese and 1
            // selects English.
            int language = MelvaVel.Properties.Settings.Default.SelectLanguage;

            // Default language is Japanese.
            if (language < 0)
            {
                // A negative stored value means the language has never been chosen, so Japanese is
                // written back and saved.
                language = 0;
                MelvaVel.Properties.Settings.Default.SelectLanguage = language;
                MelvaVel.Properties.Settings.Default.Save();
            }

            searchAdupterBottun.Text = this.languageData[0, language];
            label1.Text = this.languageData[1, language];
            button1.Text = this.languageData[2, language];
            buttonReleaseNote.Text = this.languageData[3, language];
            button2.Text = this.languageData[4, language];
            buttonOption.Text = this.languageData[5, language];
            // Row 6 is a prefix, so the current PC address is appended; ipMsg keeps that prefix so
            // the IP settings handler can rebuild the label later without knowing the language.
            selectIpMenue.Text = this.languageData[6, language] + ipString;
            this.ipMsg = this.languageData[6, language];
        }

        /// <summary>
        /// When application is closed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Application_ApplicationExit(object sender, EventArgs e)
        {
            // Closes whichever UdpClient is current, which also ends any pending receive.
            LogUtil.WriteLine(GetType().FullName, "Application finished.");
            if (udpClient != null)
                udpClient.Close();
            // A new delegate for the same target and method counts as equal, so this removes the
            // handler added in the constructor.
            System.Windows.Forms.Application.ApplicationExit -= new EventHandler(Application_ApplicationExit);
        }

        /// <summary>
        /// Search device.
        /// </summary>
        /// <param name="myObject"></param>
        /// <param name="myEventArgs"></param>
        private void SearchDevice(object myObject, EventArgs myEventArgs)
        {
            // Runs on the UI thread because a Windows Forms timer raises Tick through the message
            // loop, and SearchAdapter touches controls.
            SearchAdapter();
        }

        /// <summary>
        /// 送信したメッセージに対する返信.
        /// </summary>
        /// <param name="ar">結果</param>
        private void ReceiveUdpCallback(IAsyncResult ar)
        {
            // Returning here skips EndReceive and the BeginReceive below, so no further replies
            // are read until the next SearchAdapter creates a new client and send.
            if (this.isFWUpdate)
            {
                //FW update中はパケットを処理せず返却.
                return;
            }

            // Placeholder endpoint that EndReceive replaces with the sender's address, which
            // becomes the device's ipAddress.
            IPEndPoint remoteEP = new IPEndPoint(IPAddress.Any, 0);
            try
            {
                byte[] response = udpClient.EndReceive(ar, ref remoteEP);
                string receiveData = Encoding.ASCII.GetString(response);
                // Other datagrams are ignored, but the receive below is still re-armed for them.
                if (receiveData.StartsWith("ret=OK"))
                {
                    #region デバッグ情報
                    Console.WriteLine("private void receiveUdpCallback(IAsyncResult ar)");
                    Console.WriteLine("receiveData(" + remoteEP.Address.ToString() + ") = " + receiveData);
                    #endregion
                    DeviceInfo deviceInfoElement = CreateDeviceInfoElement(receiveData, remoteEP.Address.ToString());
                    // Replies whose parsed reg value is null are not treated as adapters and are
                    // never added.
                    if (IsDorritorAdapter(deviceInfoElement))
                    {
                        if (deviceInfoElement.adp_kind == AdapterKind.STMicroWireless)
                        {
                            //"http://adapter_IPaddress/common/lan_firm_file_status"から、
                            //基本情報受信時のユーザーデータ取得
                            HttpAdapterChecksum httpAdapter = new HttpAdapterChecksum();
                            // The expected size for the checksum request comes from the local
                            // firmware file for this device type and adapter kind.
                            var checksumInfo = new HttpAdapterChecksum.HttpAdapterChecksumInfo(deviceInfoElement, LocalFirmware.GetFirmwareSize(deviceInfoElement.type, deviceInfoElement.adp_kind));
                            // The device is added only when the HTTP reply arrives, so these
                            // adapters appear later than others and are not added if no result
                            // event comes.
                            httpAdapter.NetworkResultEvent += (sender, e) =>
                            {
                                checksumInfo.Parse(e.Result);
                                deviceInfoElement.csum = checksumInfo.csum;
                                DeviceInfoProvider.Instance.AddList(deviceInfoElement);
                            };
                            httpAdapter.RequestGet(checksumInfo);
                        }
                        else
                        {
                            // Adapters of other kinds are added straight from the UDP reply with
                            // no extra request.
                            DeviceInfoProvider.Instance.AddList(deviceInfoElement);
                        }
                    }
                }
                //非同期受信所作成.
                udpClient.BeginReceive(new AsyncCallback(ReceiveUdpCallback), udpClient);
            }
            catch (Exception ex)
            {
                //Exception.
                System.Console.WriteLine("Exception: " + ex.ToString());
            }
        }

        /// <summary>
        /// デバイス情報を作成.
        /// </summary>
        /// <param name="aReceiveData">受信データ</param>
        /// <param name="aIpAddress">IPアドレス</param>
        /// <returns>デバイス情報</returns>
        private DeviceInfo CreateDeviceInfoElement(string aReceiveData, string aIpAddress)
        {
            // Parsing of the reply text is done by the DeviceInfo constructor; the address comes
            // from the UDP sender, not from the payload.
            return new DeviceInfo(aReceiveData)
            {
                ipAddress = aIpAddress
            };
        }

        /// <summary>
        /// Check.
        /// </summary>
        /// <param name="deviceInfoElement"></param>
        /// <returns></returns>
        private bool IsDorritorAdapter(DeviceInfo deviceInfoElement)
        {
            //Check reserved name
            if (deviceInfoElement.reg == null)
            {
                // A null reg value is the only case rejected here.
                return false;
            }

            return true;
        }

        #region イベント

        /// <summary>
        /// 送信したメッセージに対する返信.
        /// </summary>
        /// <param name="ar"></param>
        public void SendUdpCallback(IAsyncResult ar)
        {
            // Runs on a thread-pool thread once the broadcast has gone out.
            try
            {
                //非同期送信を終了.
                udpClient.EndSend(ar);

                //非同期受信開始.
                udpClient.BeginReceive(new AsyncCallback(ReceiveUdpCallback), udpClient);
            }
            catch (Exception ex)
            {
                //Exception.
                System.Console.WriteLine("Exception: " + ex.ToString());
            }
        }

        /// <summary>
        /// Get device.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchAdupterBottun_Click(object sender, EventArgs e)
        {
            // Ignored while a search is still sending or when no broadcast address is known.
            SearchAdapter();
        }

        /// <summary>
        /// リリースノートを表示.
        /// </summary>
        /// <param name="sender">InputForm</param>
        /// <param name="e">EventArgs</param>
        private void ButtonReleaseNote_Click(object sender, EventArgs e)
        {
            // Shown modally; the release note button is hidden in the designer.
            ReleaseNotesForm releaseNotesForm = new ReleaseNotesForm();
            releaseNotesForm.ShowDialog();
        }
        /// <summary>
        /// Handler for the "update all adapters" button, which SearchAdapter disables and
        /// UpdatedDeviceListEvent enables.
        /// </summary>
        private void AllUpdate_Click(object sender, EventArgs e)
        {
            Console.WriteLine("***Start Firmware all update.***");
            LogUtil.WriteLine(GetType().FullName, "Start FW update");

            // Automatic search is stopped so no new broadcast rebuilds the list or the socket
            // while adapters are being flashed.
            this.searchDeviceTimer.Stop();
            this.searchDeviceTimer.Dispose();
            this.isFWUpdate = true;

            // Runs synchronously, showing one modal update form per eligible adapter before the
            // wait form appears.
            this.AllUpdate(DeviceInfoProvider.Instance.GetList());

            WaitForm waitForm = new WaitForm();
            // Blocks until the wait form closes, keeping isFWUpdate set during that time.
            waitForm.ShowDialog();

            this.isFWUpdate = false;
            // Recreates the timer and searches again so the list shows the adapters' new state.
            this.GetAdapterNew();
        }


        #endregion

        /// <summary>
        /// Starts one broadcast search; replies are collected asynchronously through
        /// SendUdpCallback and ReceiveUdpCallback.
        /// </summary>
        private void SearchAdapter()
        {
            // Also returns when the PC has no usable IPv4 address and none has been chosen yet.
            if (isSearching || ipEndPoint == null)
            {
                return;
            }
            isSearching = true;

            // 前回の検索結果の表示を破棄する
            for (int i = flowLayoutPanel.Controls.Count - 1; i >= 0; i--)
            {
                // Walks backwards because disposing a control removes it from the collection,
                // which would shift later indexes in a forward loop.
                flowLayoutPanel.Controls[i].Dispose();
            }
            flowLayoutPanel.Controls.Clear();
            // Clears the provider too so the indexes it reports match the now empty panel.
            DeviceInfoProvider.Instance.ClearList();

            //アダプタが検出される前に、全てのアップデートボタンを消しておく
            if (this.button2.Enabled)
            {
                // It is enabled again by UpdatedDeviceListEvent when a listed adapter is eligible
                // for an update.
                this.button2.Enabled = false;
            }

            // The same request text is sent on every search.
            byte[] sendBytes = Encoding.ASCII.GetBytes("DORRITOR_UDP/common/basic_info");

            try
            {
                //Close socket.
                if (udpClient != null)
                    udpClient.Close();

                // A new client each search ends the previous receive loop, whose callback then
                // fails and only logs the exception.
                udpClient = new UdpClient();
                udpClient.EnableBroadcast = true;

                // Sending runs off the UI thread so the two-second pause after each send does not
                // freeze the form.
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    // With UDP_SEND_COUNT at 1 this sends once, then waits 2000 ms before allowing
                    // the next search.
                    for (int i = 0; i < UDP_SEND_COUNT; i++)
                    {
                        //非同期送信開始.
                        udpClient.BeginSend(sendBytes, sendBytes.Length, ipEndPoint,
                                                    new AsyncCallback(SendUdpCallback), udpClient);

                        //連続の送信を行わないように間隔をあけて送信.
                        Thread.Sleep(2000);
                    }
                    // Written from the worker thread; this is the only place a successful search
                    // clears the flag.
                    isSearching = false;
                });
            }
            catch (Exception ex)
            {
                // Cleared here so a failure before the task starts does not block every later
                // search.
                isSearching = false;
                System.Console.WriteLine("Exception: " + ex.ToString());
            }
        }

        /// <summary>
        /// 右クリックメニューIP設定を開く.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItemIPSetting_Click(object sender, EventArgs e)
        {
            // The timer is disposed here and rebuilt by one of the two branches below.
            searchDeviceTimer.Stop();
            searchDeviceTimer.Dispose();

            // The dialog receives the current address; SelectIpAddress is null when nothing was
            // chosen.
            AppNetworkSettingForm appNetworkSettingForm = new AppNetworkSettingForm(ipString);
            appNetworkSettingForm.StartPosition = FormStartPosition.CenterParent;
            appNetworkSettingForm.ShowDialog();
            if (appNetworkSettingForm.SelectIpAddress != null)
            {
                ipString = appNetworkSettingForm.SelectIpAddress;
                // Rebuilds the broadcast address from the chosen IP, searches, and restarts the
                // timer.
                GetAdapterNew();
            }
            else
            {
                // 選択なしの場合は自動検索を再開する
                searchDeviceTimer = new System.Windows.Forms.Timer();
                searchDeviceTimer.Tick += new EventHandler(SearchDevice);
                searchDeviceTimer.Interval = UDP_SEND_INTERVAL;
                searchDeviceTimer.Start();
            }
            // Uses the language prefix saved by ChangeLanguage, so the label matches the current
            // language.
            selectIpMenue.Text = ipMsg + ipString;
        }

        /// <summary>
        /// Restarts discovery from ipString: rebuilds the broadcast endpoint, searches once and
        /// starts a fresh 60-second timer.
        /// </summary>
        private void GetAdapterNew()
        {
            searchDeviceTimer.Stop();
            searchDeviceTimer.Dispose();

            // Get IP address.
            string[] octets = ipString.Split('.');
            // ipString must split into at least four parts here, since index 3 is written without
            // a length check.
            octets[3] = "255";
            ipEndPoint = new System.Net.IPEndPoint(System.Net.IPAddress.Parse(octets[0] + "." + octets[1] + "." + octets[2] + "." + octets[3]), 30050);

            // Get timer.
            searchDeviceTimer = new System.Windows.Forms.Timer();

            // Searches before the timer starts, so the next automatic search comes 60 seconds
            // after this one.
            SearchAdapter();

            searchDeviceTimer.Tick += new EventHandler(SearchDevice);
            searchDeviceTimer.Interval = UDP_SEND_INTERVAL;
            searchDeviceTimer.Start();

        }

        /// <summary>
        /// 全てのアダプタをアップデート
        /// </summary>
        private void AllUpdate(List<DeviceInfo> list)
        {
            //アダプタがLAN or wifiならばアップデートを行う
            foreach (DeviceInfo deviceInfo in list)
            {
                // A null kind is stored as "" in the shared DeviceInfo so it reaches the case
                // below instead of the unknown-kind branch.
                if (deviceInfo.adp_kind == null)
                {
                    deviceInfo.adp_kind = "";
                }
                switch (deviceInfo.adp_kind)
                {
                    case "":
                    case AdapterKind.GainSpan:
                    case AdapterKind.STMicroWired:
                    case AdapterKind.STMicroWireless:
                    case AdapterKind.MarvellWireless:
                        // Adapters that Util.IsFwUpdate rejects are skipped.
                        if (!Util.IsFwUpdate(deviceInfo))
                        {
                            continue;
                        }
                        // Adapters whose lpw_flag is "1" are skipped as well.
                        if (deviceInfo.lpw_flag.Equals("1"))
                        {
                            continue;
                        }
                        FwUpdateForm fwUpdateForm = new FwUpdateForm(deviceInfo, true);
                        // Modal, so adapters are updated one at a time in list order.
                        fwUpdateForm.ShowDialog();
                        break;
                    default:
                        Console.WriteLine("Adapter kind is unknown.");
                        break;
                }
            }
        }

        /// <summary>
        /// デバイス情報が更新された際に受信する
        /// </summary>
        private void UpdatedDeviceListEvent(object sender, DeviceInfoProvider.UpdateListEventArgs e)
        {
            // Provider events can come from UDP or HTTP callback threads, so the handler re-enters
            // itself on the UI thread before touching controls.
            if (this.flowLayoutPanel.InvokeRequired)
            {
                flowLayoutPanel.Invoke((MethodInvoker)delegate()
                {
                    UpdatedDeviceListEvent(sender, e);
                });
                return;
            }

            if (e.IsAddedNew)
            {
                DeviceInfoView deviceInfoView = new DeviceInfoView(e.DeviceInfo, new MethodInvoker(this.BeforeFwUpdate), new MethodInvoker(this.AfterFwUpdate), new MethodInvoker(this.AfterNetworkSettings));
                flowLayoutPanel.Controls.Add(deviceInfoView);
                // Moves the new view to the index reported by the provider so panel order matches
                // the provider's list.
                flowLayoutPanel.Controls.SetChildIndex(deviceInfoView, e.Index);
            }
            else
            {
                // An existing entry is updated in place; this assumes the control at e.Index is
                // the view for that device.
                DeviceInfoView deviceInfoView = (DeviceInfoView)flowLayoutPanel.Controls[e.Index];
                deviceInfoView.Reload(e.DeviceInfo);
            }

            // 全アダプタアップデートボタンの表示切替
            if (Util.IsFwUpdate(e.DeviceInfo))
            {
                // Enabled by the first eligible adapter; nothing here disables it again,
                // SearchAdapter does that.
                this.button2.Enabled = true;
            }

        }

        /// <summary>
        /// FW更新前に行うこと
        /// </summary>
        private void BeforeFwUpdate()
        {
            // 自動検索ストップ
            this.searchDeviceTimer.Stop();
            // Passed to each DeviceInfoView so a single-adapter update also pauses the timer and
            // drops incoming replies.
            this.searchDeviceTimer.Dispose();
            // FWアップデートフラグを更新
            this.isFWUpdate = true;
        }

        /// <summary>
        /// FW更新後に行うこと
        /// </summary>
        private void AfterFwUpdate()
        {
            // Clears the flag before GetAdapterNew so replies to the new search are processed.
            this.isFWUpdate = false;
            // 基板情報を再取得
            this.GetAdapterNew();
        }

        /// <summary>
        /// 再検索
        /// </summary>
        private void AfterNetworkSettings()
        {
            // 基板情報を再取得
            this.GetAdapterNew();
        }


        /// <summary>
        /// メンテナンスセットアップ
        /// </summary>
        /// <param name="sender">InputForm</param>
        /// <param name="e">EventArgs</param>
        private void ButtonSetting_Click(object sender, EventArgs e)
        {
            // Shown modally; the language may change inside it.
            OptionForm optionForm = new OptionForm();
            optionForm.ShowDialog();
            // Reapplies texts in case the language was changed in the option dialog.
            this.ChangeLanguage();
            // Searches again right away, unless a search is still within its two-second sending
            // window.
            this.SearchAdapter();
        }

    }
}
