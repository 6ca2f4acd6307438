/*
 * Runs a modal dialog that reads a network adapter's wireless and IP settings over HTTP, lets the
 * user edit them, writes them back and then requests an adapter reboot. Reading is a chain of
 * result events: scan results, then wireless settings, then IP settings, and only the last one
 * fills in the IP fields. Saving is a second chain: wireless settings Set, then IP settings Set,
 * then reboot, and the reboot result closes the form with DialogResult.OK. All handlers share the
 * three parsed info objects and the per-request retry counters. UI changes are queued with
 * BeginInvoke. A group of validation flags decides whether the Set button is enabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelvaVel.Properties;
using CalteRio.Define;
using CalteRio.Utility;

namespace CalteRio
{
    /// <summary>
    /// ネットワーク設定画面
    /// </summary>
    public class NetworkSettingFormV2 : Form
    {
        #region メンバー変数

        /// <summary>
        /// HttpNetworkWifiSettingsクラスのインスタンス
        /// </summary>
        private HttpNetworkWifiSettings mHttpNetworkWifiSettings;
        /// <summary>
        /// HttpNetworkSettingsクラスのインスタンス
        /// </summary>
        private HttpNetworkSettings mHttpNetworkSettings;
        /// <summary>
        /// HttpAdapterRebootクラスのインスタンス
        /// </summary>
        private HttpAdapterReboot mHttpAdapterReboot;
        /// <summary>
        /// HttpNetworkWifiScanクラスのインスタンス
        /// </summary>
        private HttpNetworkWifiScan mHttpNetworkWifiScan;

        /// <summary>
        /// HttpNetworkSettingsのNetworkSettingsInfoクラスのインスタンス
        /// </summary>
        private HttpNetworkSettings.NetworkSettingsInfo mNetworkSettingsInfo;
        /// <summary>
        /// HttpNetworkWifiSettingsのNetworkWifiSettingsInfoクラスのインスタンス
        /// </summary>
        private HttpNetworkWifiSettings.NetworkWifiSettingsInfo mNetworkWifiSettingsInfo;
        /// <summary>
        /// HttpNetworkWifiScanのNetworkWifiScanInfoのインスタンス
        /// </summary>
        private HttpNetworkWifiScan.NetworkWifiScanInfo mNetworkWifiScanInfo;

        /// <summary>
        /// DeviceInfoクラスのインスタンス
        /// </summary>
        private DeviceInfo mDeviceinfo;
        /// <summary>
        /// 有線アダプタかどうかの判定フラグ
        /// </summary>
        private bool mIsWiredAdapter;

        /// <summary>
        /// ネットワーク詳細設定取得リトライ回数
        /// </summary>
        private int mNetworkSettingsRetryCount = 0;
        /// <summary>
        /// ネットワーク設定取得リトライ回数
        /// </summary>
        private int mNetworkWifiSettingsRetryCount = 0;
        /// <summary>
        /// 無線アクセスポイント検索取得リトライ回数
        /// </summary>
        private int mNetworkWifiScanRetryCount = 0;

        /// <summary>
        /// 取得リトライ回数の上限値
        /// </summary>
        private int mGetRetryMax = 3;

        /// <summary>
        /// LPW
        /// </summary>
        private string lpw = "";

        /// <summary>
        /// エラー時のメッセージ
        /// </summary>
        private string errorMsg;
        /// <summary>
        /// LPW NG時のメッセージ
        /// </summary>
        private string lpwNgMsg;
        /// <summary>
        /// 設定NGのロックメッセージ
        /// </summary>
        private string settingsNgMsg;

        /// <summary>
        /// 再検索フラグ
        /// </summary>
        private bool mIsRetryScan = false;
        /// <summary>
        /// パスワード入力完了判定フラグ
        /// </summary>
        private bool mIsCompletePassword = false;
        /// <summary>
        /// IPアドレス入力判定フラグ
        /// </summary>
        private bool mIsIPAddressValidate = false;
        /// <summary>
        /// サブネットマスク入力判定フラグ
        /// </summary>
        private bool mIsSubnetMaskValidate = false;
        /// <summary>
        /// ゲートウェイ入力判定フラグ
        /// </summary>
        private bool mIsGatewayValidate = false;
        /// <summary>
        /// プライマリDNS入力判定フラグ
        /// </summary>
        private bool mIsPrimaryDNSValidate = false;
        /// <summary>
        /// セカンダリDNS入力判定フラグ
        /// </summary>
        private bool mIsSecondaryDNSValidate = true;

        #region 言語パック用の変数

        /// <summary>
        /// Rows are strings looked up by fixed row index, and columns are languages: column 0 is
        /// the Japanese text and column 1 the English text. ChangeLanguage indexes the columns with
        /// Settings.Default.SelectLanguage, so the row order must match the indices used there.
        /// </summary>
        string[,] languageData =
            new string[,] {
                {"ネットワーク詳細設定", "Advanced network settings"},
                {"セカンダリーDNS", "Secondary DNS"},
                {"ゲートウェイ", "Gateway"},
                {"プライマリーDNS", "Primary DNS"},
                {"サブネットマスク", "Subnet mask"},
                {"IPアドレス", "IP address"},
                {"IPアドレス自動取得", "Automatic IP address"},
                {"セキュリティ", "Security"},
                {"パスワード", "Password"},
                {"ルータ（無線LANアクセスポイント）のSSID", "Router's SSID"},
                {"再検索", "Rescan"},
                {"キャンセル", "Cancel"},
                {"設定", "Settings"},
                {"ネットワーク設定", "Network settings"},
                {"無線ネットワークの検索中", "Scanning for wireless networks"},
                {"通信エラーが発生しました。", "A communication error has occurred."},
                {Wording.ERROR_LPW_NG,WordingEng.ERROR_LPW_NG},
                {Wording.ERROR_NETWORK_SETTINGS_NG,WordingEng.ERROR_NETWORK_SETTINGS_NG},
            };

        #endregion

        #endregion

        /// <summary>
        /// コンストラクタ（自動調整で使用する）
        /// </summary>
        /// <remarks>注）特に使用する予定なし（ShowDialog(string lpw)を使用すること）</remarks>
        public NetworkSettingFormV2()
        {
            // Only builds the controls and applies the language; mDeviceinfo stays unset, so only
            // the DeviceInfo constructor prepares the form for ShowDialog(string).
            InitializeComponent();
            ChangeLanguage();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="deviceinfo">DeviceInfo</param>
        public NetworkSettingFormV2(DeviceInfo deviceinfo)
        {
            // Everything starts disabled with the scanning message shown; ShowComboBoxSSID
            // re-enables the controls once scan results arrive.
            InitializeComponent();
            ChangeLanguage();
            // 検索中メッセージを表示し、すべてのコントロールを非活性にする。
            this.buttonScan.Enabled = false;
            this.labelSSID.Enabled = false;
            this.comboBoxSSID.Enabled = false;
            this.groupBoxSecurity.Enabled = false;
            this.groupBoxNetwok.Enabled = false;
            this.buttonSet.Enabled = false;
            this.textScanMsg.Visible = true;
            mDeviceinfo = deviceinfo;
            // Moves the five address boxes to the front of groupBoxIPAuto's Controls collection,
            // in the order IP address, subnet mask, gateway, primary DNS, secondary DNS, which
            // also changes their z-order.
            this.groupBoxIPAuto.Controls.SetChildIndex(this.textBoxIPAddressAutoIPAddress, 0);
            this.groupBoxIPAuto.Controls.SetChildIndex(this.textBoxIPAddressAutoSubnetMask, 1);
            this.groupBoxIPAuto.Controls.SetChildIndex(this.textBoxIPAddressAutoGateway, 2);
            this.groupBoxIPAuto.Controls.SetChildIndex(this.textBoxIPAddressAutoPrimaryDns, 3);
            this.groupBoxIPAuto.Controls.SetChildIndex(this.textBoxIPAddressAutoSecondaryDns, 4);
        }

        /// <summary>
        /// 言語変更
        /// </summary>
        private void ChangeLanguage()
        {
            // 日本語、英語
            int language = Settings.Default.SelectLanguage;
            // 日本語以外
            if (language > 0)
            {
                // Only non-Japanese languages overwrite the designer text. For example,
                // SelectLanguage 1 sets the group title to "Advanced network settings"; for 0 the
                // Japanese text from InitializeComponent stays.
                this.groupBoxNetwok.Text = languageData[0, language];
                this.label7.Text = languageData[1, language];
                this.label5.Text = languageData[2, language];
                this.label6.Text = languageData[3, language];
                this.label4.Text = languageData[4, language];
                this.label3.Text = languageData[5, language];
                this.checkBoxIPAddressAuto.Text = languageData[6, language];
                this.groupBoxSecurity.Text = languageData[7, language];
                this.labelPassword.Text = languageData[8, language];
                this.labelSSID.Text = languageData[9, language];
                this.buttonScan.Text = languageData[10, language];
                this.buttonCancel.Text = languageData[11, language];
                this.buttonSet.Text = languageData[12, language];
                this.Text = languageData[13, language];
                this.textScanMsg.Text = languageData[14, language];
            }

            // The message strings are always taken from the table, Japanese included, because
            // ShowErrorDialog needs them in every language.
            this.errorMsg = languageData[15, language];
            this.lpwNgMsg = languageData[16, language];
            this.settingsNgMsg = languageData[17, language];
        }

        /// <summary>
        /// 画面表示を行う
        /// </summary>
        /// <param name="lpw">LPW</param>
        public void ShowDialog(string lpw)
        {
            // Sends the first request before the modal loop starts. Results that arrive before the
            // window handle exists are dropped by the IsHandleCreated checks in the display
            // methods.
            this.lpw = lpw;

            // 情報取得リトライ回数を初期化
            this.mNetworkSettingsRetryCount = 0;
            // The counters are reset on each call, so every display gets its own budget of retries
            // per request kind.
            this.mNetworkWifiSettingsRetryCount = 0;
            this.mNetworkWifiScanRetryCount = 0;

            // 通信情報を作成
            this.mNetworkSettingsInfo = new HttpNetworkSettings.NetworkSettingsInfo(
            this.mDeviceinfo, HttpNetworkBase.RequestClassification.GetReq, lpw);
            // These GetReq info objects are long-lived: every response for their kind is parsed
            // into them, and their fields feed both the display and the later Set requests.
            this.mNetworkWifiSettingsInfo = new HttpNetworkWifiSettings.NetworkWifiSettingsInfo(
            this.mDeviceinfo, HttpNetworkBase.RequestClassification.GetReq, lpw);
            this.mNetworkWifiScanInfo = new HttpNetworkWifiScan.NetworkWifiScanInfo(
            this.mDeviceinfo, HttpNetworkBase.RequestClassification.GetReq, lpw);

            // アダプタ情報設定クラスのインスタンスを作成
            this.mHttpNetworkSettings = new HttpNetworkSettings();
            // Fresh client instances are created on every call, so the handlers are attached to
            // new objects and never twice to the same one.
            this.mHttpNetworkSettings.NetworkResultEvent += new EventHandler<HttpNetworkBase.ResponseEventArgs>
            (this.HttpNetworkSettings_NetworkResultEvent);

            // 無線設定クラスのインスタンスを作成
            this.mHttpNetworkWifiSettings = new HttpNetworkWifiSettings();
            this.mHttpNetworkWifiSettings.NetworkResultEvent += new EventHandler<HttpNetworkBase.ResponseEventArgs>
            (this.HttpNetworkWifiSettings_NetworkResultEvent);

            // 再起動クラスのインスタンスを作成
            this.mHttpAdapterReboot = new HttpAdapterReboot(this.mDeviceinfo, this.lpw, false);
            this.mHttpAdapterReboot.NetworkResultEvent += new EventHandler<HttpNetworkBase.ResponseEventArgs>
            (this.HttpAdapterReboot_NetworkResultEvent);

            // 無線アクセスポイント検索クラスのインスタンスを作成
            this.mHttpNetworkWifiScan = new HttpNetworkWifiScan();
            this.mHttpNetworkWifiScan.NetworkResultEvent += new EventHandler
                <HttpNetworkBase.ResponseEventArgs>(this.HttpNetworkWifiScan_NetworkResultEvent);

            // アダプタ種別が"3"なら、無線アクセスポイントのスキャン開始
            if (this.mDeviceinfo.adp_kind.Equals(AdapterKind.MarvellWireless))
            {
                // The Marvell wireless kind first triggers a scan with a SetReq. Its result
                // handler waits and then fetches the results with GetReq.
                HttpNetworkWifiScan.NetworkWifiScanInfo networkWifiScanInfo =
                    new HttpNetworkWifiScan.NetworkWifiScanInfo(
                    this.mDeviceinfo, HttpNetworkBase.RequestClassification.SetReq, lpw);
                this.mHttpNetworkWifiScan.RequestSet(networkWifiScanInfo);
            }
            else
            {
                //スキャン機能が存在しない場合は、スキャンボタンを消す
                buttonScan.Visible = false;
                // 無線アクセスポイント検索結果を取得
                this.mHttpNetworkWifiScan.RequestGet(this.mNetworkWifiScanInfo);
            }

            // ダイアログ表示
            this.ShowDialog();
        }

        #region イベント処理

        /// <summary>
        /// アダプタ情報の通信結果を受けて画面を更新する
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void HttpNetworkSettings_NetworkResultEvent(
        object sender, HttpNetworkBase.ResponseEventArgs e)
        {
            // Every response is parsed into the shared info object before branching, so ret always
            // reflects the latest reply, whatever its classification.
            this.mNetworkSettingsInfo.Parse(e.Result);

            // 画面表示を行う
            if (e.Classification == HttpNetworkBase.RequestClassification.GetReq)
            {
                // A reply other than "OK" ends the read chain. ShowErrorDialog with no argument
                // maps this same mNetworkSettingsInfo.ret to a message.
                if (!this.mNetworkSettingsInfo.ret.Equals("OK"))
                {
                    // エラーメッセージを表示
                    this.ShowErrorDialog();
                    return;
                }

                // The lock only covers queuing the UI update; the update itself runs later on the
                // UI thread through BeginInvoke.
                lock (this)
                {
                    // アダプタ情報画面へ表示
                    this.ShowNetWorkSetting();
                }
            }
            else if (e.Classification == HttpNetworkBase.RequestClassification.SetReq)
            {
                // 通信結果を判定（取得NGだったら終了する）
                if (!this.mNetworkSettingsInfo.ret.Equals("OK"))
                {
                    // エラーメッセージを表示
                    this.ShowErrorDialog();
                    return;
                }

                // アダプタ再起動を要求
                HttpNetworkInfoBase tempInfo = new HttpNetworkInfoBase();
                // A reboot is only requested after both the wireless and the IP Set succeeded. The
                // reboot client already holds the device info and lpw from its constructor, so an
                // empty info object is passed.
                this.mHttpAdapterReboot.RequestGet(tempInfo);
            }
            else
            {
                // リトライ処理
                if (this.mNetworkSettingsRetryCount < this.mGetRetryMax)
                {
                    // Any classification other than GetReq or SetReq lands here, and the code
                    // re-sends the Get. With mGetRetryMax 3 the counter goes 0→1→2→3, so three
                    // retries are made and the fourth such reply shows the error.
                    this.mNetworkSettingsRetryCount++;
                    // アダプタ情報を再取得
                    this.mHttpNetworkSettings.RequestGet(this.mNetworkSettingsInfo);
                }
                else
                {
                    // Once retries are exhausted, the user sees the generic or mapped error and
                    // the form closes.
                    this.ShowErrorDialog();
                }
            }
        }

        /// <summary>アダプタ再起動通信の成功時のイベント処理</summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void HttpAdapterReboot_NetworkResultEvent(object sender, HttpNetworkBase.ResponseEventArgs e)
        {
            // BeginInvoke needs a window handle; without one the reboot result is ignored and the
            // form stays open.
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    // ダイアログを閉じる
                    this.DialogResult = DialogResult.OK;
                    // Setting DialogResult to OK before Close is what tells the caller the save
                    // completed; every other close path leaves it as Cancel.
                    this.Close();
                }));
            }
        }

        /// <summary>
        /// ネットワーク設定情報の通信結果を受けて画面を更新する
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void HttpNetworkWifiSettings_NetworkResultEvent(object sender, HttpNetworkBase.ResponseEventArgs e)
        {
            // Wireless-settings replies use the same parse-then-branch pattern as the IP-settings
            // handler, and failures pass their own ret to ShowErrorDialog.
            this.mNetworkWifiSettingsInfo.Parse(e.Result);

            // 画面表示を行う
            if (e.Classification == HttpNetworkBase.RequestClassification.GetReq)
            {
                // A successful wireless Get continues the read chain by fetching IP settings; the
                // fields are displayed only after that reply.
                if (!this.mNetworkWifiSettingsInfo.ret.Equals("OK"))
                {
                    // エラーメッセージを表示
                    this.ShowErrorDialog(this.mNetworkWifiSettingsInfo.ret);
                    return;
                }

                // アダプタ情報取得処理へ遷移する
                this.mHttpNetworkSettings.RequestGet(this.mNetworkSettingsInfo);
            }
            else if (e.Classification == HttpNetworkBase.RequestClassification.SetReq)
            {
                // 通信結果を判定（取得NGだったら終了する）
                if (!this.mNetworkWifiSettingsInfo.ret.Equals("OK"))
                {
                    // エラーメッセージを表示
                    this.ShowErrorDialog(this.mNetworkWifiSettingsInfo.ret);
                    return;
                }

                // ネットワーク情報の通信に成功したらアダプタ情報設定を行う
                if (this.checkBoxIPAddressAuto.Checked)
                {
                    // Automatic mode sends "1" for both IP and DNS and blanks every address field.
                    // ShowNetWorkSetting reads auto_ip "1" the same way, so read and write agree.
                    this.mNetworkSettingsInfo.auto_ip = "1";           // ＩＰアドレス自動取得
                    this.mNetworkSettingsInfo.auto_dns = "1";       // DNS自動取得
                    this.mNetworkSettingsInfo.ipaddr = "";          // ＩＰアドレス
                    this.mNetworkSettingsInfo.netmask = "";         // サブネットマスク
                    this.mNetworkSettingsInfo.gateway = "";           // ゲートウェイ
                    this.mNetworkSettingsInfo.dns1 = "";           // プライマリＤＮＳ
                    this.mNetworkSettingsInfo.dns2 = "";        // セカンダリＤＮＳ
                }
                else
                {
                    // Manual mode sends the text box contents as typed; IsSetEnabled has already
                    // required them to parse as IP addresses, with an empty secondary DNS allowed.
                    this.mNetworkSettingsInfo.auto_ip = "0";       // ＩＰアドレス自動取得
                    this.mNetworkSettingsInfo.auto_dns = "0";   // DNS自動取得
                    this.mNetworkSettingsInfo.ipaddr = this.textBoxIPAddressAutoIPAddress.Text; // ＩＰアドレス
                    this.mNetworkSettingsInfo.netmask = this.textBoxIPAddressAutoSubnetMask.Text;// サブネットマスク
                    this.mNetworkSettingsInfo.gateway = this.textBoxIPAddressAutoGateway.Text;       // ゲートウェイ
                    this.mNetworkSettingsInfo.dns1 = this.textBoxIPAddressAutoPrimaryDns.Text;       // プライマリＤＮＳ
                    this.mNetworkSettingsInfo.dns2 = this.textBoxIPAddressAutoSecondaryDns.Text;    // セカンダリＤＮＳ
                }
                // Proxy use is always turned off and cleared on save, whatever the device
                // reported.
                this.mNetworkSettingsInfo.use_proxy = "0";    // プロキシ使用
                this.mNetworkSettingsInfo.proxy = "";         // プロキシー
                this.mNetworkSettingsInfo.proxy_port = "";    // プロキシーポート
                // アダプタ情報設定クラスのインスタンスを作成
                HttpNetworkSettings.NetworkSettingsInfo networkSettingsInfo =
                    new HttpNetworkSettings.NetworkSettingsInfo(
                    this.mDeviceinfo, this.mNetworkSettingsInfo, HttpNetworkBase.RequestClassification.SetReq, lpw);
                // The Set request is built from a copy-style constructor over
                // mNetworkSettingsInfo; its reply still arrives in
                // HttpNetworkSettings_NetworkResultEvent, whose SetReq branch starts the reboot.
                this.mHttpNetworkSettings.RequestSet(networkSettingsInfo);
            }
            else
            {
                // リトライ処理
                if (this.mNetworkWifiSettingsRetryCount < this.mGetRetryMax)
                {
                    // The retry re-sends the wireless Get and uses its own counter, separate from
                    // the IP-settings and scan counters.
                    this.mNetworkWifiSettingsRetryCount++;
                    // ネットワーク設定を再取得
                    this.mHttpNetworkWifiSettings.RequestGet(this.mNetworkWifiSettingsInfo);
                }
                else
                {
                    this.ShowErrorDialog();
                }
            }
        }

        /// <summary>
        /// ネットワーク設定画面に表示する
        /// </summary>
        private void ShowNetWorkSetting()
        {
            // Called with the lock held from the IP-settings handler; all control changes happen
            // inside the queued delegate on the UI thread.
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    // 有線アダプタ以外の場合
                    if (!mDeviceinfo.adp_kind.Equals(AdapterKind.STMicroWired))
                    {
                        // The wireless settings are loaded by this point, so the stored SSID can
                        // now be matched against the scan list.
                        this.ComboBoxSSID_setText();
                        // WIFIが”暗号化あり”の設定で、アダプタが"無線アダプタ"の場合には、WIFIパスは入力必須とする
                        bool isSecurityEnabled = false;
                        if (groupBoxSecurity.Enabled)
                        {
                            isSecurityEnabled = true;
                        }
                        // Example: the security group is enabled because the selected network has
                        // Sec "1", and the stored key is empty. Set then stays disabled unless
                        // mIsWiredAdapter is true; with any stored key it is enabled.
                        if (isSecurityEnabled && mNetworkWifiSettingsInfo.key.Length == 0)
                        {
                            if (this.mIsWiredAdapter)
                            {
                                buttonSet.Enabled = true;
                            }
                            else
                            {
                                buttonSet.Enabled = false;
                            }
                        }
                        else
                        {
                            buttonSet.Enabled = true;
                        }
                    }

                    // Wired adapters skip the SSID and security part above, but the IP fields are
                    // filled for every adapter kind.
                    bool autoip = this.mNetworkSettingsInfo.auto_ip.Equals("1");
                    if (!autoip)
                    {
                        // The checkbox starts unchecked in the designer, so setting it to false
                        // raises no CheckedChanged; the group is enabled explicitly on the next
                        // line for that reason.
                        this.checkBoxIPAddressAuto.Checked = false;
                        this.groupBoxIPAuto.Enabled = true;

                        // Each assignment that changes the text raises that box's TextChanged
                        // validator, which sets its flag and recomputes the Set button. An empty
                        // dns2 raises nothing and keeps its flag at the default true.
                        this.textBoxIPAddressAutoIPAddress.Text = this.mNetworkSettingsInfo.ipaddr;
                        this.textBoxIPAddressAutoSubnetMask.Text = this.mNetworkSettingsInfo.netmask;
                        this.textBoxIPAddressAutoGateway.Text = this.mNetworkSettingsInfo.gateway;
                        this.textBoxIPAddressAutoPrimaryDns.Text = this.mNetworkSettingsInfo.dns1;
                        this.textBoxIPAddressAutoSecondaryDns.Text = this.mNetworkSettingsInfo.dns2;
                    }
                    else
                    {
                        // Going from unchecked to checked raises CheckedChanged, which disables
                        // groupBoxIPAuto and recomputes the Set button.
                        this.checkBoxIPAddressAuto.Checked = true;
                    }
                }));
            }
        }
        /// <summary>
        /// 無線アクセスポイント検出コンボボックスに表示する
        /// </summary>
        private void ShowComboBoxSSID()
        {
            // Runs after every successful scan Get, both the first scan and each rescan.
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    // Binding shows each entry's ssid and keeps no as the value;
                    // ComboBoxSSID_changed relies on SelectedIndex matching the list index.
                    this.comboBoxSSID.DataSource = this.mNetworkWifiScanInfo.listWifiScanInfo;
                    this.comboBoxSSID.DisplayMember = "ssid";
                    this.comboBoxSSID.ValueMember = "no";
                    // Removing before adding keeps exactly one handler attached across repeated
                    // scans.
                    this.comboBoxSSID.TextChanged -= new EventHandler(this.ComboBoxSSID_changed);
                    this.comboBoxSSID.TextChanged += new EventHandler(this.ComboBoxSSID_changed);
                    // 無線ネットワークの検索中メッセージを消去し、コントロールを活性にする。
                    if (this.comboBoxSSID.Items.Count > 0)
                    {
                        // With an empty list nothing is selected, and ComboBoxSSID_changed ignores
                        // index -1.
                        this.comboBoxSSID.SelectedIndex = 0;
                    }
                    // Re-enables what the constructor or ButtonScan_Click disabled, including
                    // groupBoxSecurity; ComboBoxSSID_changed may disable it again based on the
                    // selected entry.
                    this.buttonScan.Enabled = true;
                    this.labelSSID.Enabled = true;
                    this.comboBoxSSID.Enabled = true;
                    this.groupBoxSecurity.Enabled = true;
                    this.groupBoxNetwok.Enabled = true;
                    this.textScanMsg.Visible = false;
                    // On the first scan the wireless settings have not been fetched yet, so this
                    // only picks the stored SSID on rescans; ShowNetWorkSetting repeats it after
                    // the wireless Get.
                    this.ComboBoxSSID_setText();
                }));
            }
        }

        /// <summary>
        /// 無線アクセスポイント検出コンボボックスの文字列を設定する
        /// </summary>
        private void ComboBoxSSID_setText()
        {
            int i;
            bool bExist = false;
            // Looks through the first cnt entries for an exact match with the stored SSID. If none
            // matches, the current selection stays.
            for (i = 0; i < mNetworkWifiScanInfo.cnt; i++)
            {
                if (this.mNetworkWifiScanInfo.listWifiScanInfo[i].Ssid.Equals(this.mNetworkWifiSettingsInfo.ssid))
                {
                    bExist = true;
                    break;
                }
            }
            //リストに存在する場合は、コンボボックスの表示をそのリストをする
            if (bExist)
            {
                // In DropDownList style, setting Text selects the item with that display text,
                // which raises TextChanged and so ComboBoxSSID_changed.
                this.comboBoxSSID.Text = this.mNetworkWifiSettingsInfo.ssid;
            }
        }

        /// <summary>
        /// 無線アクセスポイント検出コンボボックスの文字列の変更を確認する
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void ComboBoxSSID_changed(object sender, EventArgs e)
        {
            // 無線アダプタのとき、セキュリティでパスワードを入力されなければ設定不可
            int index = comboBoxSSID.SelectedIndex;
            // SelectedIndex is -1 when nothing is selected, for example after an empty scan.
            if (index >= 0)
            {
                string sec = this.mNetworkWifiScanInfo.listWifiScanInfo[index].Sec;

                // Starts as complete and is cleared only for a network with Sec "1" and an empty
                // password box.
                this.mIsCompletePassword = true;
                if (sec.Equals("1"))
                {
                    groupBoxSecurity.Enabled = true;
                    // Disabling groupBoxSecurity also makes textBoxSecurityPassword report Enabled
                    // false. ButtonSet_Click and the password validator use that to choose between
                    // "mixed" and "none".
                    if (this.textBoxSecurityPassword.TextLength == 0) this.mIsCompletePassword = false;
                }
                else
                {
                    this.groupBoxSecurity.Enabled = false;
                }
                // Recomputed here because changing the SSID can change whether a password is
                // needed.
                this.buttonSet.Enabled = this.IsSetEnabled();
            }
        }

        /// <summary>
        /// 無線アクセスポイント検索での通信結果を受けて画面を更新する
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void HttpNetworkWifiScan_NetworkResultEvent(object sender, HttpNetworkBase.ResponseEventArgs e)
        {
            // A successful scan SetReq blocks the thread raising this event for 5000 ms before
            // requesting the results with GetReq. That Get lands back here in the GetReq branch.
            mNetworkWifiScanInfo.Parse(e.Result);

            // 画面表示を行う
            if (e.Classification == HttpNetworkBase.RequestClassification.GetReq)
            {
                // get解析
                if (!this.mNetworkWifiScanInfo.ret.Equals("OK"))
                {
                    // エラーメッセージを表示
                    this.ShowErrorDialog(this.mNetworkWifiScanInfo.ret);
                    return;
                }

                // As in the IP-settings handler, the lock only wraps queuing the combo box update.
                lock (this)
                {
                    // SSIDコンボボックスへ表示
                    this.ShowComboBoxSSID();
                }
                // 再検索でなければネットワーク設定を取得する
                if (!this.mIsRetryScan)
                {
                    // Only the first scan continues the read chain. A rescan sets mIsRetryScan, so
                    // the fields the user is editing are not reloaded from the device.
                    this.mHttpNetworkWifiSettings.RequestGet(this.mNetworkWifiSettingsInfo);
                }
            }
            else if (e.Classification == HttpNetworkBase.RequestClassification.SetReq)
            {
                // 通信結果を判定（取得NGだったら終了する）
                if (!this.mNetworkWifiScanInfo.ret.Equals("OK"))
                {
                    // エラーメッセージを表示
                    this.ShowErrorDialog(this.mNetworkWifiScanInfo.ret);
                    return;
                }
                // スキャン完了待ちのため5秒SLEEP
                System.Threading.Thread.Sleep(5000);
                // 利用可能なSSIDを取得
                this.mHttpNetworkWifiScan.RequestGet(this.mNetworkWifiScanInfo);
            }
            else
            {
                // リトライ処理
                if (this.mNetworkWifiScanRetryCount < this.mGetRetryMax)
                {
                    // The retry always re-sends a Get, even when the failed request was the scan
                    // SetReq.
                    this.mNetworkWifiScanRetryCount++;
                    // 無線アクセスポイント検索結果を再取得
                    this.mHttpNetworkWifiScan.RequestGet(this.mNetworkWifiScanInfo);
                }
                else
                {
                    // Called without an argument, so the message is chosen from
                    // mNetworkSettingsInfo.ret, not from the scan reply.
                    this.ShowErrorDialog();
                }
            }
        }

        /// <summary>エラーダイアログを表示します。</summary>
        /// <param name="ret">失敗した通信の結果(省略時はアダプタ情報通信の結果)</param>
        private void ShowErrorDialog(string ret = null)
        {
            // The generic communication-error text is the fallback for any ret other than the two
            // recognised codes.
            string err = errorMsg;
            // With ret null, the IP-settings result is used. Example: "LPW NG" gives lpwNgMsg,
            // "PARAM NG" gives settingsNgMsg, and anything else keeps errorMsg.
            switch (ret ?? mNetworkSettingsInfo.ret)
            {
                case "LPW NG":
                    err = lpwNgMsg;
                    break;
                case "PARAM NG":
                    err = settingsNgMsg;
                    break;
            }
            // Errors before the form is visible or has a handle show nothing, and the form is not
            // closed by this method.
            if (this.Visible && this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    // The message box is modal on the UI thread, so Close runs only after the user
                    // dismisses it; closing this way leaves DialogResult as Cancel.
                    MessageBox.Show(err);
                    Close();
                }));
            }
        }
        #endregion

        /// <summary>
        /// 検索処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void ButtonScan_Click(object sender, EventArgs e)
        {
            // 検索中メッセージを表示し、すべてのコントロールを非活性にする。
            this.buttonScan.Enabled = false;
            // Disables the same controls the constructor does, so the user cannot edit while the
            // scan is running; ShowComboBoxSSID turns them back on.
            this.labelSSID.Enabled = false;
            this.comboBoxSSID.Enabled = false;
            this.groupBoxSecurity.Enabled = false;
            this.groupBoxNetwok.Enabled = false;
            this.buttonSet.Enabled = false;
            this.textScanMsg.Visible = true;
            // 再検索では入力中のネットワーク設定を取り直さない
            this.mIsRetryScan = true;
            HttpNetworkWifiScan.NetworkWifiScanInfo networkWifiScanInfo =
                new HttpNetworkWifiScan.NetworkWifiScanInfo(
                this.mDeviceinfo, HttpNetworkBase.RequestClassification.SetReq, lpw);
            // Starts a new scan with SetReq; the result handler waits, fetches the list and
            // rebinds the combo box.
            this.mHttpNetworkWifiScan.RequestSet(networkWifiScanInfo);
        }

        /// <summary>
        /// IPアドレス自動取得チェック状態が変更された時に、
        /// IPアドレスのテキストボックス等を操作する。
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void CheckBoxIPAddressAuto_CheckedChanged(object sender, EventArgs e)
        {
            // IPアドレス自動取得が有効なとき
            if (this.checkBoxIPAddressAuto.Checked)
            {
                // IPアドレス,サブネットマスク,ゲートウエイ,DNSアドレスを非活性
                this.groupBoxIPAuto.Enabled = false;
            }
            else
            {
                // IPアドレス,サブネットマスク,ゲートウエイ,DNSアドレスを活性
                this.groupBoxIPAuto.Enabled = true;
            }

            // Disabling the group makes IsSetEnabled ignore the five address flags; enabling it
            // makes them count again.
            this.buttonSet.Enabled = IsSetEnabled();
        }

        /// <summary>
        /// 設定ボタン押下時の処理
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void ButtonSet_Click(object sender, EventArgs e)
        {
            // アダプタ情報を更新
            this.mNetworkWifiSettingsInfo.ssid = this.comboBoxSSID.Text;
            // textBoxSecurityPassword.Enabled is false whenever groupBoxSecurity is disabled, so
            // an open network is sent as "none" with an empty key. It has to be read before
            // groupBoxSecurity is disabled a few lines below.
            if (textBoxSecurityPassword.Enabled)
            {
                this.mNetworkWifiSettingsInfo.security = "mixed";    // 暗号化方法
                this.mNetworkWifiSettingsInfo.key = this.textBoxSecurityPassword.Text; // 暗号化キー
            }
            else
            {
                this.mNetworkWifiSettingsInfo.security = "none";    // 暗号化方法
                this.mNetworkWifiSettingsInfo.key = "";
            }
            // 送信中のため活性情報制御
            this.comboBoxSSID.Enabled = false;
            // Locks the inputs while the Set chain runs; the form closes on reboot success or on
            // error.
            this.groupBoxSecurity.Enabled = false;
            this.groupBoxNetwok.Enabled = false;
            // ネットワーク設定情報を作成して送信
            HttpNetworkWifiSettings.NetworkWifiSettingsInfo networkWifiSettingsInfo =
                new HttpNetworkWifiSettings.NetworkWifiSettingsInfo(
                this.mDeviceinfo, this.mNetworkWifiSettingsInfo, HttpNetworkBase.RequestClassification.SetReq, this.lpw);
            // The reply arrives in the SetReq branch of
            // HttpNetworkWifiSettings_NetworkResultEvent, which then sends the IP settings.
            this.mHttpNetworkWifiSettings.RequestSet(networkWifiSettingsInfo);
        }

        /// <summary>
        /// 設定画面閉じるイベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // Closes without setting DialogResult, so it ends as Cancel.
            this.Close();
        }

        //---------入力チェック----------------

        /// <summary>
        /// Passwordの入力チェック
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void TextBoxSecurityPassword_TextChanged(object sender, EventArgs e)
        {
            //無線アダプタのときに、入力必須にする。
            if (((TextBox)sender).Text.Length == 0 && this.textBoxSecurityPassword.Enabled)
            {
                // An empty password counts as missing only while the box is enabled; when the
                // security group is disabled it counts as complete.
                mIsCompletePassword = false;
            }
            else
            {
                mIsCompletePassword = true;
            }
            // Every validator ends by recomputing the button from all flags together rather than
            // from its own field alone.
            this.buttonSet.Enabled = this.IsSetEnabled();
        }

        /// <summary>
        /// IPアドレスの入力チェック
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void TextBoxIPAddressAutoIPAddress_TextChanged(object sender, EventArgs e)
        {
            // The flags start false for the four required fields, so Set stays disabled in manual
            // mode until each one has been filled with a parsable address.
            mIsIPAddressValidate = this.IsIPAddress(this.textBoxIPAddressAutoIPAddress.Text);
            this.buttonSet.Enabled = this.IsSetEnabled();
        }

        /// <summary>
        /// サブネットマスクの入力チェック
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void TextBoxIPAddressAutoSubnetMask_TextChanged(object sender, EventArgs e)
        {
            mIsSubnetMaskValidate = this.IsIPAddress(this.textBoxIPAddressAutoSubnetMask.Text);
            this.buttonSet.Enabled = this.IsSetEnabled();
        }

        /// <summary>
        /// ゲートウェイの入力チェック
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void TextBoxIPAddressAutoGateway_TextChanged(object sender, EventArgs e)
        {
            mIsGatewayValidate = this.IsIPAddress(this.textBoxIPAddressAutoGateway.Text);
            this.buttonSet.Enabled = this.IsSetEnabled();
        }

        /// <summary>
        /// プライマリDNSの入力チェック
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void TextBoxIPAddressAutoPrimaryDns_TextChanged(object sender, EventArgs e)
        {
            mIsPrimaryDNSValidate = this.IsIPAddress(this.textBoxIPAddressAutoPrimaryDns.Text);
            this.buttonSet.Enabled = this.IsSetEnabled();
        }

        /// <summary>
        /// セカンダリDNSの入力チェック
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント情報</param>
        private void TextBoxIPAddressAutoSecondaryDns_TextChanged(object sender, EventArgs e)
        {
            // Secondary DNS is optional: empty counts as valid, which matches its flag's initial
            // true.
            if (this.textBoxIPAddressAutoSecondaryDns.TextLength == 0)
                mIsSecondaryDNSValidate = true;
            else
                mIsSecondaryDNSValidate = this.IsIPAddress(this.textBoxIPAddressAutoSecondaryDns.Text);
            // Recomputes the button from all flags together, as the other validators do.
            this.buttonSet.Enabled = this.IsSetEnabled();
        }

        /// <summary>
        /// IPアドレスかどうかを判定する
        /// </summary>
        /// <returns>有効な場合はtrue 無効な場合はfalse</returns>
        private bool IsIPAddress(string address)
        {
            try
            {
                System.Net.IPAddress.Parse(address);
                return true; // IPアドレスならtrueを返す
            }
            catch (Exception)
            {
                return false; // IPアドレスじゃないならfalseを返す
            }
        }

        /// <summary>
        /// 設定ボタン押下可能かどうかを判定する
        /// </summary>
        /// <returns>ボタン押下可能 押下不可能</returns>
        private bool IsSetEnabled()
        {
            // 有線アダプタの場合は、IPがアドレス取得モードでパスワード入力の必要がないので強制的にパスワードOKとする
            if (mDeviceinfo.adp_kind.Equals(AdapterKind.STMicroWired))
            {
                // This is a side effect: for the wired kind the password flag is overwritten to
                // true on every check.
                mIsCompletePassword = true;
            }

            // While automatic IP is on, the group is disabled and the address flags are ignored.
            bool ip = true;
            if (this.groupBoxIPAuto.Enabled == true)
            {
                // Example: IP and subnet valid, gateway empty, primary DNS valid gives false,
                // because IsIPAddress("") fails, so Set stays disabled.
                ip = mIsIPAddressValidate && mIsSubnetMaskValidate && mIsGatewayValidate && mIsPrimaryDNSValidate && mIsSecondaryDNSValidate;
            }

            // パスワードの入力とIPアドレス設定がそろっているとき押下可能
            return (mIsCompletePassword && ip);
        }

        /// <summary>使用中のリソースをすべてクリーンアップします。</summary>
        /// <param name="disposing">マネージド リソースが破棄される場合は true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on explicit disposal; base.Dispose then
            // disposes the form and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxNetwok = new System.Windows.Forms.GroupBox();
            this.groupBoxIPAuto = new System.Windows.Forms.GroupBox();
            this.textBoxIPAddressAutoIPAddress = new System.Windows.Forms.TextBox();
            this.textBoxIPAddressAutoSecondaryDns = new System.Windows.Forms.TextBox();
            this.textBoxIPAddressAutoGateway = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxIPAddressAutoPrimaryDns = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxIPAddressAutoSubnetMask = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBoxIPAddressAuto = new System.Windows.Forms.CheckBox();
            this.groupBoxSecurity = new System.Windows.Forms.GroupBox();
            this.textScanMsg = new System.Windows.Forms.TextBox();
            this.textBoxSecurityPassword = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.labelSSID = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSet = new System.Windows.Forms.Button();
            this.comboBoxSSID = new System.Windows.Forms.ComboBox();
            this.buttonScan = new System.Windows.Forms.Button();
            this.groupBoxNetwok.SuspendLayout();
            this.groupBoxIPAuto.SuspendLayout();
            this.groupBoxSecurity.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxNetwok
            // 
            this.groupBoxNetwok.Controls.Add(this.groupBoxIPAuto);
            this.groupBoxNetwok.Controls.Add(this.checkBoxIPAddressAuto);
            this.groupBoxNetwok.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.groupBoxNetwok.Location = new System.Drawing.Point(12, 145);
            this.groupBoxNetwok.Name = "groupBoxNetwok";
            this.groupBoxNetwok.Size = new System.Drawing.Size(523, 208);
            this.groupBoxNetwok.TabIndex = 12;
            this.groupBoxNetwok.TabStop = false;
            this.groupBoxNetwok.Text = "ネットワーク詳細設定";
            // 
            // groupBoxIPAuto
            // 
            this.groupBoxIPAuto.Controls.Add(this.textBoxIPAddressAutoIPAddress);
            this.groupBoxIPAuto.Controls.Add(this.textBoxIPAddressAutoSecondaryDns);
            this.groupBoxIPAuto.Controls.Add(this.textBoxIPAddressAutoGateway);
            this.groupBoxIPAuto.Controls.Add(this.label7);
            this.groupBoxIPAuto.Controls.Add(this.label5);
            this.groupBoxIPAuto.Controls.Add(this.textBoxIPAddressAutoPrimaryDns);
            this.groupBoxIPAuto.Controls.Add(this.label6);
            this.groupBoxIPAuto.Controls.Add(this.textBoxIPAddressAutoSubnetMask);
            this.groupBoxIPAuto.Controls.Add(this.label4);
            this.groupBoxIPAuto.Controls.Add(this.label3);
            this.groupBoxIPAuto.Location = new System.Drawing.Point(12, 45);
            this.groupBoxIPAuto.Name = "groupBoxIPAuto";
            this.groupBoxIPAuto.Size = new System.Drawing.Size(505, 150);
            this.groupBoxIPAuto.TabIndex = 1;
            this.groupBoxIPAuto.TabStop = false;
            // 
            // textBoxIPAddressAutoIPAddress
            // 
            this.textBoxIPAddressAutoIPAddress.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxIPAddressAutoIPAddress.Location = new System.Drawing.Point(97, 18);
            this.textBoxIPAddressAutoIPAddress.Name = "textBoxIPAddressAutoIPAddress";
            this.textBoxIPAddressAutoIPAddress.Size = new System.Drawing.Size(402, 19);
            this.textBoxIPAddressAutoIPAddress.TabIndex = 4;
            this.textBoxIPAddressAutoIPAddress.TextChanged += new System.EventHandler(this.TextBoxIPAddressAutoIPAddress_TextChanged);
            // 
            // textBoxIPAddressAutoSecondaryDns
            // 
            this.textBoxIPAddressAutoSecondaryDns.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxIPAddressAutoSecondaryDns.Location = new System.Drawing.Point(97, 118);
            this.textBoxIPAddressAutoSecondaryDns.Name = "textBoxIPAddressAutoSecondaryDns";
            this.textBoxIPAddressAutoSecondaryDns.Size = new System.Drawing.Size(402, 19);
            this.textBoxIPAddressAutoSecondaryDns.TabIndex = 8;
            this.textBoxIPAddressAutoSecondaryDns.TextChanged += new System.EventHandler(this.TextBoxIPAddressAutoSecondaryDns_TextChanged);
            // 
            // textBoxIPAddressAutoGateway
            // 
            this.textBoxIPAddressAutoGateway.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxIPAddressAutoGateway.Location = new System.Drawing.Point(97, 68);
            this.textBoxIPAddressAutoGateway.Name = "textBoxIPAddressAutoGateway";
            this.textBoxIPAddressAutoGateway.Size = new System.Drawing.Size(402, 19);
            this.textBoxIPAddressAutoGateway.TabIndex = 6;
            this.textBoxIPAddressAutoGateway.TextChanged += new System.EventHandler(this.TextBoxIPAddressAutoGateway_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label7.Location = new System.Drawing.Point(6, 121);
            this.label7.Margin = new System.Windows.Forms.Padding(3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(89, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "セカンダリーDNS";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label5.Location = new System.Drawing.Point(6, 71);
            this.label5.Margin = new System.Windows.Forms.Padding(3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "ゲートウェイ";
            // 
            // textBoxIPAddressAutoPrimaryDns
            // 
            this.textBoxIPAddressAutoPrimaryDns.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxIPAddressAutoPrimaryDns.Location = new System.Drawing.Point(97, 93);
            this.textBoxIPAddressAutoPrimaryDns.Name = "textBoxIPAddressAutoPrimaryDns";
            this.textBoxIPAddressAutoPrimaryDns.Size = new System.Drawing.Size(402, 19);
            this.textBoxIPAddressAutoPrimaryDns.TabIndex = 7;
            this.textBoxIPAddressAutoPrimaryDns.TextChanged += new System.EventHandler(this.TextBoxIPAddressAutoPrimaryDns_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label6.Location = new System.Drawing.Point(6, 96);
            this.label6.Margin = new System.Windows.Forms.Padding(3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "プライマリーDNS";
            // 
            // textBoxIPAddressAutoSubnetMask
            // 
            this.textBoxIPAddressAutoSubnetMask.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxIPAddressAutoSubnetMask.Location = new System.Drawing.Point(97, 43);
            this.textBoxIPAddressAutoSubnetMask.Name = "textBoxIPAddressAutoSubnetMask";
            this.textBoxIPAddressAutoSubnetMask.Size = new System.Drawing.Size(402, 19);
            this.textBoxIPAddressAutoSubnetMask.TabIndex = 5;
            this.textBoxIPAddressAutoSubnetMask.TextChanged += new System.EventHandler(this.TextBoxIPAddressAutoSubnetMask_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label4.Location = new System.Drawing.Point(6, 46);
            this.label4.Margin = new System.Windows.Forms.Padding(3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(85, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "サブネットマスク";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new System.Drawing.Point(6, 21);
            this.label3.Margin = new System.Windows.Forms.Padding(3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "IPアドレス";
            // 
            // checkBoxIPAddressAuto
            // 
            this.checkBoxIPAddressAuto.AutoSize = true;
            this.checkBoxIPAddressAuto.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.checkBoxIPAddressAuto.Location = new System.Drawing.Point(12, 23);
            this.checkBoxIPAddressAuto.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.checkBoxIPAddressAuto.Name = "checkBoxIPAddressAuto";
            this.checkBoxIPAddressAuto.Size = new System.Drawing.Size(138, 17);
            this.checkBoxIPAddressAuto.TabIndex = 3;
            this.checkBoxIPAddressAuto.Text = "IPアドレス自動取得";
            this.checkBoxIPAddressAuto.UseVisualStyleBackColor = true;
            this.checkBoxIPAddressAuto.CheckedChanged += new System.EventHandler(this.CheckBoxIPAddressAuto_CheckedChanged);
            // 
            // groupBoxSecurity
            // 
            this.groupBoxSecurity.Controls.Add(this.textScanMsg);
            this.groupBoxSecurity.Controls.Add(this.textBoxSecurityPassword);
            this.groupBoxSecurity.Controls.Add(this.labelPassword);
            this.groupBoxSecurity.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.groupBoxSecurity.Location = new System.Drawing.Point(12, 58);
            this.groupBoxSecurity.Name = "groupBoxSecurity";
            this.groupBoxSecurity.Size = new System.Drawing.Size(523, 81);
            this.groupBoxSecurity.TabIndex = 11;
            this.groupBoxSecurity.TabStop = false;
            this.groupBoxSecurity.Text = "セキュリティ";
            // 
            // textScanMsg
            // 
            this.textScanMsg.BackColor = System.Drawing.SystemColors.Info;
            this.textScanMsg.Font = new System.Drawing.Font("MS UI Gothic", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textScanMsg.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textScanMsg.Location = new System.Drawing.Point(87, 2);
            this.textScanMsg.Name = "textScanMsg";
            this.textScanMsg.ReadOnly = true;
            this.textScanMsg.Size = new System.Drawing.Size(424, 34);
            this.textScanMsg.TabIndex = 3;
            this.textScanMsg.TabStop = false;
            this.textScanMsg.Text = "無線ネットワークの検索中";
            this.textScanMsg.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxSecurityPassword
            // 
            this.textBoxSecurityPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSecurityPassword.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxSecurityPassword.Location = new System.Drawing.Point(15, 45);
            this.textBoxSecurityPassword.Margin = new System.Windows.Forms.Padding(9, 3, 9, 3);
            this.textBoxSecurityPassword.Name = "textBoxSecurityPassword";
            this.textBoxSecurityPassword.Size = new System.Drawing.Size(502, 19);
            this.textBoxSecurityPassword.TabIndex = 2;
            this.textBoxSecurityPassword.TextChanged += new System.EventHandler(this.TextBoxSecurityPassword_TextChanged);
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelPassword.Location = new System.Drawing.Point(12, 24);
            this.labelPassword.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(69, 15);
            this.labelPassword.TabIndex = 0;
            this.labelPassword.Text = "パスワード";
            // 
            // labelSSID
            // 
            this.labelSSID.AutoSize = true;
            this.labelSSID.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelSSID.Location = new System.Drawing.Point(9, 12);
            this.labelSSID.Margin = new System.Windows.Forms.Padding(3);
            this.labelSSID.Name = "labelSSID";
            this.labelSSID.Size = new System.Drawing.Size(270, 15);
            this.labelSSID.TabIndex = 0;
            this.labelSSID.Text = "ルータ（無線LANアクセスポイント）のSSID";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.Location = new System.Drawing.Point(460, 361);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // buttonSet
            // 
            this.buttonSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSet.Location = new System.Drawing.Point(379, 361);
            this.buttonSet.Name = "buttonSet";
            this.buttonSet.Size = new System.Drawing.Size(75, 23);
            this.buttonSet.TabIndex = 9;
            this.buttonSet.Text = "設定";
            this.buttonSet.UseVisualStyleBackColor = true;
            this.buttonSet.Click += new System.EventHandler(this.ButtonSet_Click);
            // 
            // comboBoxSSID
            // 
            this.comboBoxSSID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSSID.FormattingEnabled = true;
            this.comboBoxSSID.Location = new System.Drawing.Point(24, 32);
            this.comboBoxSSID.Name = "comboBoxSSID";
            this.comboBoxSSID.Size = new System.Drawing.Size(505, 20);
            this.comboBoxSSID.TabIndex = 1;
            // 
            // buttonScan
            // 
            this.buttonScan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonScan.Location = new System.Drawing.Point(454, 4);
            this.buttonScan.Name = "buttonScan";
            this.buttonScan.Size = new System.Drawing.Size(75, 23);
            this.buttonScan.TabIndex = 13;
            this.buttonScan.Text = "再検索";
            this.buttonScan.UseVisualStyleBackColor = true;
            this.buttonScan.Click += new System.EventHandler(this.ButtonScan_Click);
            // 
            // NetworkSettingFormV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(550, 396);
            this.Controls.Add(this.buttonScan);
            this.Controls.Add(this.buttonSet);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.groupBoxNetwok);
            this.Controls.Add(this.groupBoxSecurity);
            this.Controls.Add(this.labelSSID);
            this.Controls.Add(this.comboBoxSSID);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(566, 434);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(566, 434);
            this.Name = "NetworkSettingFormV2";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "ネットワーク設定";
            this.groupBoxNetwok.ResumeLayout(false);
            this.groupBoxNetwok.PerformLayout();
            this.groupBoxIPAuto.ResumeLayout(false);
            this.groupBoxIPAuto.PerformLayout();
            this.groupBoxSecurity.ResumeLayout(false);
            this.groupBoxSecurity.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Checked for null in Dispose; InitializeComponent does not create it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Outer group holding the automatic-IP checkbox and groupBoxIPAuto; it is disabled while a
        /// scan runs or a save is in progress.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxNetwok;
        private System.Windows.Forms.CheckBox checkBoxIPAddressAuto;
        /// <summary>
        /// Its Enabled state follows the selected network's Sec value, and through it the password
        /// box's Enabled state.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxSecurity;
        private System.Windows.Forms.TextBox textBoxSecurityPassword;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.Label labelSSID;
        /// <summary>
        /// Its Enabled state drives IsSetEnabled: enabled means the five address fields must
        /// validate.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxIPAuto;
        private System.Windows.Forms.TextBox textBoxIPAddressAutoIPAddress;
        private System.Windows.Forms.TextBox textBoxIPAddressAutoSecondaryDns;
        private System.Windows.Forms.TextBox textBoxIPAddressAutoGateway;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxIPAddressAutoPrimaryDns;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxIPAddressAutoSubnetMask;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonSet;
        /// <summary>
        /// DropDownList style, so it holds only scanned SSIDs, and setting Text selects a matching
        /// item.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxSSID;
        /// <summary>
        /// Read-only banner inside the security group that is shown while scanning and hidden when
        /// scan results are displayed.
        /// </summary>
        private System.Windows.Forms.TextBox textScanMsg;
        /// <summary>
        /// Hidden for adapter kinds other than Marvell wireless, whose scan is not started with a
        /// SetReq.
        /// </summary>
        private System.Windows.Forms.Button buttonScan;
    }
}
