/*
 * Reads an adapter's wireless and network settings over HTTP, lets the user edit them in a Windows
 * Forms dialog, writes them back and then asks the adapter to reboot. ShowDialog(string) builds
 * the GET request info objects, subscribes the three result handlers and sends the first GET
 * before the modal dialog opens. For non-wired adapters the wifi GET result triggers the network
 * GET, and only the network result fills the controls. Saving runs in a fixed order: wifi SET,
 * then network SET, then reboot, and the reboot result closes the form with OK. Text and radio
 * handlers keep validation flags that IsSetEnabled combines to enable the Set button.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using CalteRio.Utility;
using MelvaVel.Properties;
using CalteRio.Define;

namespace CalteRio
{
	/// <summary>
	/// ネットワーク設定
	/// </summary>
	public class NetworkSettingForm : Form
	{
		#region メンバ変数
		/// <summary>
		/// Wait in milliseconds between a successful SET result and the next request; Thread.Sleep
		/// blocks whichever thread runs the result handler for this long.
		/// </summary>
		private const int CONNECTION_INTERVAL_TIME = 1000;	//アダプターへの再接続間隔(1000msec)
		private HttpNetworkWifiSettings mHttpNetworkWifiSettings;	// wifi設定取得に利用するHttpNetworkWifiSettings
		private HttpNetworkSettings mHttpNetworkSettings;			// ネットワーク設定取得に利用するHttpNetworkSettings
		/// <summary>
		/// Reboot requester; its result is the last step of a save and closes the dialog with
		/// DialogResult.OK.
		/// </summary>
		private HttpAdapterReboot mHttpAdapterReboot;
		/// <summary>
		/// Parsed on every network result, so its ret always reflects the latest network response.
		/// It is also the template copied into the network SET request, and ShowErrorDialog reads
		/// its ret by default.
		/// </summary>
		private HttpNetworkSettings.NetworkSettingsInfo mNetworkSettingsInfo;	// ネットワーク設定用通信情報インスタンス
		/// <summary>
		/// Parsed on every wifi result. ButtonSet_Click writes the SSID, security and key from the
		/// UI into it before the wifi SET.
		/// </summary>
		private HttpNetworkWifiSettings.NetworkWifiSettingsInfo mNetworkWifiSettingsInfo;	// wifi設定用通信情報インスタンス
		private DeviceInfo mDeviceinfo;	// 動作対象デバイスアダプタ情報
		/// <summary>
		/// Set only for AdapterKind.STMicroWired. ShowNetWorkSetting reads it when deciding whether
		/// an empty device key still allows Set.
		/// </summary>
		private bool mIsWiredAdapter;	// 有線アダプターの場合はtrue
		private string errorMsg		= string.Empty;		// エラーメッセージ
		private string lpwNgMsg		= string.Empty;		// エラーメッセージ(パスワードエラー)
		private string settingsNgMsg = string.Empty;	// エラーメッセージ(設定不正)
		/// <summary>
		/// Password passed to every request info and to the reboot requester; ShowDialog(string)
		/// stores it before building those objects.
		/// </summary>
		private string lpw = "";
		// 文言データ(日本語、英語)
		private string[,] languageData = new string[,] { 
			//ネットワーク詳細設定
			{"ネットワーク詳細設定","Advanced network settings"},
			//ポート
			{"ポート","Port"},
			//アドレス
			{"アドレス","Address"},
			//セカンダリDNS
			{"セカンダリーDNS","Secondary DNS"},
			//ゲートウェイ
			{"ゲートウェイ","Gateway"},
			//プライマリDNS
			{"プライマリーDNS","Primary DNS"},
			//サブネットマスク
			{"サブネットマスク","Subnet mask"},
			//IPアドレス
			{"IPアドレス","IP address"},
			//プロキシを使用する
			{"プロキシを使用する","use proxy server"},
			//IPアドレスを自動取得する
			{"IPアドレス自動取得","Automatic IP address"},
			//セキュリティ
			{"セキュリティ","Security"},
			//なし
			{"なし","None"},
			//パスワード
			{"パスワード","Password"},
			//ルータ（無線LANアクセスポイント）のSSID
			{"ルータ（無線LANアクセスポイント）のSSID","Router's SSID"},
			//キャンセル
			{"キャンセル","Cancel"},
			//設定
			{"設定","Settings"},
			//ネットワーク設定
			{"ネットワーク設定","Network settings"},
			// エラーメッセージ
			{"通信エラーが発生しました。","A communication error has occurred."},
			{Wording.ERROR_LPW_NG,			WordingEng.ERROR_LPW_NG},
			{Wording.ERROR_NETWORK_SETTINGS_NG,	WordingEng.ERROR_NETWORK_SETTINGS_NG},
		};
		/// <summary>
		/// Validation flags combined by IsSetEnabled. The secondary DNS flag starts true because an
		/// empty secondary DNS is accepted. The other address flags start false until their box
		/// holds a parsable address, and mIsCompletePassword starts false.
		/// </summary>
		private bool mIsSecondaryDNSValidate = true;
		private bool mIsCompletePassword = false;
		private bool mIsIPAddressValidate = false;
		private bool mIsSubnetMaskValidate = false;
		private bool mIsGatewayValidate = false;
		private bool mIsPrimaryDNSValidate = false;
		#endregion

		#region コンストラクタ
		/// <summary>
		/// 引数無しコンストラクタ。Visual Studioデザイナの対策用。
		/// </summary>
		public NetworkSettingForm()
		{
			// Sets up controls and wording only; mDeviceinfo stays null, and both
			// ShowDialog(string) and IsSetEnabled read it.
			InitializeComponent();
			ChangeLanguage();
		}

		/// <summary>
		/// ネットワーク設定フォーム作成
		/// </summary>
		/// <param name="deviceinfo">動作対象デバイスアダプタ情報</param>
		public NetworkSettingForm(DeviceInfo deviceinfo)
		{
			InitializeComponent();
			//言語更新
			ChangeLanguage();
			//通信中はコントロールを無効化
			textBoxSSID.Enabled = false;
			// Input stays locked until data arrives: ShowNetWorkSetting re-enables the SSID and
			// security controls, and the Set button follows the validation handlers.
			groupBoxSecurity.Enabled = false;
			buttonSet.Enabled = false;

			mDeviceinfo = deviceinfo;

			// These defaults (everything shown, WEP allowed) apply to GainSpan and to any adapter
			// kind not matched below.
			bool wepRadioEnabled = true;
			bool securityGroupVisible = true;
			bool proxyCheckBoxVisible = true;
			bool proxyGroupVisible = true;
			//有線の場合はSSID、暗号化はビジブルをFALSEに
			if (mDeviceinfo.adp_kind.Equals(AdapterKind.GainSpan))
			{
				wepRadioEnabled = true;
				securityGroupVisible = true;
				proxyCheckBoxVisible = true;
				proxyGroupVisible = true;
			}
			else if (mDeviceinfo.adp_kind.Equals(AdapterKind.STMicroWired))
			{//有線アダプター
				// Wired adapters have no SSID, security or proxy. The form shrinks to 566x363 and
				// the network group moves up to y=86 into the freed space.
				wepRadioEnabled = false;
				securityGroupVisible = false;
				proxyCheckBoxVisible = false;
				proxyGroupVisible = false;
				mIsWiredAdapter = true;
				labelSSID.Enabled = false;
				textBoxSSID.Enabled = false;
				// Flips the designer value, so a box that starts editable becomes read-only.
				textBoxSSID.ReadOnly = !textBoxSSID.ReadOnly;
				MinimumSize = new System.Drawing.Size(566, 363);
				MaximumSize = new System.Drawing.Size(566, 363);
				Size = new System.Drawing.Size(566, 363);
				groupBoxNetwok.Size = new System.Drawing.Size(523, 200);
				groupBoxNetwok.Location = new System.Drawing.Point(12, 86);
			}
			else if (mDeviceinfo.adp_kind.Equals(AdapterKind.STMicroWireless))
			{//wifiアダプター
				// Wireless adapters keep the security group but disable WEP and hide proxy; the
				// form height becomes 534.
				wepRadioEnabled = false;
				securityGroupVisible = true;
				proxyCheckBoxVisible = false;
				proxyGroupVisible = false;
				MinimumSize = new System.Drawing.Size(566, 534);
				MaximumSize = new System.Drawing.Size(566, 534);
				Size = new System.Drawing.Size(566, 534);
				groupBoxNetwok.Size = new System.Drawing.Size(523, 199);
			}
			//Wep無効判定
			if (wepRadioEnabled)
			{
				radioButtonSecurityWep.Enabled = true;
			}
			else
			{
				radioButtonSecurityWep.Enabled = false;
			}
			//Security非表示判定
			if (securityGroupVisible)
			{
				groupBoxSecurity.Visible = true;
			}
			else
			{
				groupBoxSecurity.Visible = false;
			}
			if (proxyCheckBoxVisible)
			{
				checkBoxProxy.Visible = true;	
			}
			else
			{
				checkBoxProxy.Visible = false;
			}
			//Proxy非表示判定
			if (proxyGroupVisible)
			{
				groupBoxProxy.Visible = true;
			}
			else
			{
				groupBoxProxy.Visible = false;
			}

			// All five address boxes share TabIndex 1, so their position in the Controls
			// collection decides tab order. This places them in on-screen order (IP, subnet,
			// gateway, primary DNS, secondary DNS) instead of the order they were added.
			groupBoxIPAuto.Controls.SetChildIndex(textBoxIPAddressAutoIPAddress, 0);
			groupBoxIPAuto.Controls.SetChildIndex(textBoxIPAddressAutoSubnetMask, 1);
			groupBoxIPAuto.Controls.SetChildIndex(textBoxIPAddressAutoGateway, 2);
			groupBoxIPAuto.Controls.SetChildIndex(textBoxIPAddressAutoPrimaryDns, 3);
			groupBoxIPAuto.Controls.SetChildIndex(textBoxIPAddressAutoSecondaryDns, 4);
		}
		#endregion

		/// <summary>
		/// Reapplies wording; the constructors and ShowDialog(string) have already called
		/// ChangeLanguage.
		/// </summary>
		private void NetworkSettingForm_Load(object sender, EventArgs e)
		{
			ChangeLanguage();
		}
		/// <summary>
		/// 照会
		/// </summary>
		/// <param name="lpw"></param>
		public void ShowDialog(string lpw)
		{
			// The order here matters: the info objects, requesters and handlers must exist before
			// the first GET, because the handlers read mNetworkSettingsInfo and call
			// mHttpNetworkSettings.
			this.lpw = lpw;
			//言語更新
			ChangeLanguage();
			
			mNetworkSettingsInfo = new HttpNetworkSettings.NetworkSettingsInfo(mDeviceinfo, HttpNetworkBase.RequestClassification.GetReq, lpw);
			mNetworkWifiSettingsInfo = new HttpNetworkWifiSettings.NetworkWifiSettingsInfo(mDeviceinfo, HttpNetworkBase.RequestClassification.GetReq, lpw);
			mHttpNetworkSettings = new HttpNetworkSettings();
			//イベント開放しないと解放されない（注意は必要・・・）
			mHttpNetworkSettings.NetworkResultEvent += new EventHandler<HttpNetworkBase.ResponseEventArgs>(HttpNetworkSettings_NetworkResultEvent);
			mHttpNetworkWifiSettings = new HttpNetworkWifiSettings();
			mHttpNetworkWifiSettings.NetworkResultEvent += new EventHandler<HttpNetworkBase.ResponseEventArgs>(HttpNetworkWifiSettings_NetworkResultEvent);
			mHttpAdapterReboot = new HttpAdapterReboot(mDeviceinfo, lpw, false);
			mHttpAdapterReboot.NetworkResultEvent += new EventHandler<HttpNetworkBase.ResponseEventArgs>(HttpAdapterReboot_NetworkResultEvent);

			// Any non-wired kind fetches wifi first, and that handler chains the network GET, so
			// both infos are filled before display. Wired adapters fetch network settings only.
			if (!mDeviceinfo.adp_kind.Equals(AdapterKind.STMicroWired))
			{
				mHttpNetworkWifiSettings.RequestGet(mNetworkWifiSettingsInfo);
			}
			else
			{
				mHttpNetworkSettings.RequestGet(mNetworkSettingsInfo);
			}
			// Blocks until the form closes; the GET is already in flight while the dialog is
			// shown.
			ShowDialog();
		}

		#region イベント開放
		/// <summary>
		/// リクエスト実行結果イベントハンドラ処理(ネットワーク設定通信)
		/// </summary>
		/// <param name="e"></param>
		private void HttpNetworkSettings_NetworkResultEvent(object sender, HttpNetworkBase.ResponseEventArgs e)
		{
			// Parsing comes before the classification check, so ShowErrorDialog's default ret
			// always describes this response.
			mNetworkSettingsInfo.Parse(e.Result);
			if (e.Classification == HttpNetworkBase.RequestClassification.GetReq)
			{
				if (!mNetworkSettingsInfo.ret.Equals("OK"))
				{
					ShowErrorDialog();
					return;
				}
				// ShowNetWorkSetting only queues work with BeginInvoke, so the lock covers the
				// queuing, not the control updates.
				lock(this)
				{
					ShowNetWorkSetting();
				}
			}
			else if(e.Classification == HttpNetworkBase.RequestClassification.SetReq)
			{
				if (!mNetworkSettingsInfo.ret.Equals("OK"))
				{
					ShowErrorDialog();
					return;
				}
				// After a successful network SET, waits 1000 ms and then requests a reboot, whose
				// handler closes the dialog.
				Thread.Sleep(CONNECTION_INTERVAL_TIME);
				//再起動要求
				HttpNetworkInfoBase rebootInfo = new HttpNetworkInfoBase();
				mHttpAdapterReboot.RequestGet(rebootInfo);
			}
			else
			{
				// A classification that is neither GET nor SET is shown as an error, using the
				// network info's ret.
				ShowErrorDialog();
			}
		}

		/// <summary>
		/// リクエスト実行結果イベントハンドラ処理(アダプター再起動通信）
		/// </summary>
		/// <param name="e"></param>
		private void HttpAdapterReboot_NetworkResultEvent(object sender, HttpNetworkBase.ResponseEventArgs e)
		{
			// Ignored once the window handle is gone. Otherwise, setting DialogResult OK on the UI
			// thread tells the ShowDialog caller that the save finished.
			if (this.IsHandleCreated)
			{
				this.BeginInvoke((MethodInvoker)delegate
				{
					DialogResult = System.Windows.Forms.DialogResult.OK;
					Close();
				});
			}
		}

		/// <summary>
		/// リクエスト実行結果イベントハンドラ処理(無線設定通信)
		/// </summary>
		/// <param name="e"></param>
		private void HttpNetworkWifiSettings_NetworkResultEvent(object sender, HttpNetworkBase.ResponseEventArgs e)
		{
			mNetworkWifiSettingsInfo.Parse(e.Result);
			
			if (e.Classification == HttpNetworkBase.RequestClassification.GetReq)
			{
				if (!mNetworkWifiSettingsInfo.ret.Equals("OK"))
				{
					// Passes the wifi ret explicitly, because the default would read the network
					// info's ret instead.
					ShowErrorDialog(mNetworkWifiSettingsInfo.ret);
					return;
				}
				// A successful wifi GET starts the network GET, and the network handler then fills
				// the form, so the display waits for both responses.
				mHttpNetworkSettings.RequestGet(mNetworkSettingsInfo);
			}
			else if (e.Classification == HttpNetworkBase.RequestClassification.SetReq)
			{
				if (!mNetworkWifiSettingsInfo.ret.Equals("OK"))
				{
					ShowErrorDialog(mNetworkWifiSettingsInfo.ret);
					return;
				}
				// After the wifi SET succeeds, the network part is built from the UI. Automatic
				// mode sends "1" with empty addresses; manual mode copies the five text boxes as
				// typed.
				Thread.Sleep(CONNECTION_INTERVAL_TIME);
				//ネットワーク設定を変更して保存コマンド発行
				//UIに応じてmNetworkSettingsInfo値の変更
				if (checkBoxIPAddressAuto.Checked)
				{
					//自動設定
					mNetworkSettingsInfo.auto_ip = "1";
					mNetworkSettingsInfo.auto_dns = "1";
					mNetworkSettingsInfo.ipaddr = "";
					mNetworkSettingsInfo.netmask = "";
					mNetworkSettingsInfo.gateway = "";
					mNetworkSettingsInfo.dns1 = "";
					mNetworkSettingsInfo.dns2 = "";
				}
				else
				{
					//手動設定
					mNetworkSettingsInfo.auto_ip = "0";
					mNetworkSettingsInfo.auto_dns = "0";
					mNetworkSettingsInfo.ipaddr = textBoxIPAddressAutoIPAddress.Text;
					mNetworkSettingsInfo.netmask = textBoxIPAddressAutoSubnetMask.Text;
					mNetworkSettingsInfo.gateway = textBoxIPAddressAutoGateway.Text;
					mNetworkSettingsInfo.dns1 = textBoxIPAddressAutoPrimaryDns.Text;
					mNetworkSettingsInfo.dns2 = textBoxIPAddressAutoSecondaryDns.Text;
				}
				// The proxy address and port are sent without any validation; with proxy off both
				// are cleared.
				if (checkBoxProxy.Checked)
				{
					//proxyを使用する
					mNetworkSettingsInfo.use_proxy = "1";
					mNetworkSettingsInfo.proxy = textBoxProxyAddress.Text;
					mNetworkSettingsInfo.proxy_port = textBoxProxyPort.Text;
				}
				else
				{
					//proxyを使用しない
					mNetworkSettingsInfo.use_proxy = "0";
					mNetworkSettingsInfo.proxy = "";
					mNetworkSettingsInfo.proxy_port = "";
				}

				// Sends a new SET info copied from mNetworkSettingsInfo; the response is still
				// parsed into mNetworkSettingsInfo by the network handler.
				HttpNetworkSettings.NetworkSettingsInfo netInfo = new HttpNetworkSettings.NetworkSettingsInfo(
					mDeviceinfo,
					mNetworkSettingsInfo,
				HttpNetworkBase.RequestClassification.SetReq, lpw);

				mHttpNetworkSettings.RequestSet(netInfo);
			}
			else
			{
				ShowErrorDialog();
			}
		}
		#endregion

		#region 表示関連
		/// <summary>
		/// 文言の変更
		/// </summary>
		private void ChangeLanguage()
		{
			// SelectLanguage is the column of languageData: 0 is Japanese and 1 is English.
			// Japanese is already the designer text, so only column 1 rewrites the labels. Any
			// value above 1 is outside the two-column table.
			if(Settings.Default.SelectLanguage>0)
			{
				//ネットワーク詳細設定
				groupBoxNetwok.Text = languageData[0,Settings.Default.SelectLanguage];
				//ポート
				label11.Text = languageData[1,Settings.Default.SelectLanguage];
				//アドレス
				label12.Text = languageData[2,Settings.Default.SelectLanguage];
				//セカンダリDNS
				label7.Text = languageData[3,Settings.Default.SelectLanguage];
				//ゲートウェイ
				label5.Text = languageData[4,Settings.Default.SelectLanguage];
				//プライマリDNS
				label6.Text = languageData[5,Settings.Default.SelectLanguage];
				//サブネットマスク
				label4.Text = languageData[6,Settings.Default.SelectLanguage];
				//IPアドレス
				label3.Text = languageData[7,Settings.Default.SelectLanguage];
				//プロキシを使用する
				checkBoxProxy.Text = languageData[8,Settings.Default.SelectLanguage];
				//IPアドレス自動取得
				checkBoxIPAddressAuto.Text = languageData[9,Settings.Default.SelectLanguage];
				//セキュリティ
				groupBoxSecurity.Text = languageData[10,Settings.Default.SelectLanguage];
				//なし
				radioButtonSecurityNone.Text = languageData[11,Settings.Default.SelectLanguage];
				//パスワード
				label2.Text = languageData[12,Settings.Default.SelectLanguage];
				//ルータ（無線LANアクセスポイント）のSSID
				labelSSID.Text = languageData[13,Settings.Default.SelectLanguage];
				//キャンセル
				buttonCancel.Text = languageData[14,Settings.Default.SelectLanguage];
				//設定
				buttonSet.Text = languageData[15,Settings.Default.SelectLanguage];
				//ネットワーク設定
				Text = languageData[16, Settings.Default.SelectLanguage];
			}
			// The three error messages are set for every language, taken from rows 17 to 19.
			errorMsg = languageData[17, Settings.Default.SelectLanguage];
			lpwNgMsg = languageData[18, Settings.Default.SelectLanguage];
			settingsNgMsg = languageData[19, Settings.Default.SelectLanguage];
		}

		/// <summary>
		/// ネットワーク初期化後の表示処理
		/// </summary>
		private void ShowNetWorkSetting()
		{
			// All control updates are queued to the UI thread, and nothing happens if the handle
			// does not exist yet.
			if (this.IsHandleCreated)
			{
				this.BeginInvoke((MethodInvoker)delegate
				{
					textBoxSSID.Enabled = true;
					groupBoxSecurity.Enabled = true;
					if (!mDeviceinfo.adp_kind.Equals(AdapterKind.STMicroWired))
					{
						textBoxSSID.Text = mNetworkWifiSettingsInfo.ssid;
						//暗号化の表示
						bool wifiAuthenticationChecked = false;
						// Only "mixed", "wep" and "none" are matched; any other value leaves the
						// radio buttons as they are, with WPA/WPA2 checked in the designer.
						if (mNetworkWifiSettingsInfo.security.Equals("mixed"))
						{
							radioButtonSecurityMix.Checked = true;
							wifiAuthenticationChecked = true;
						}
						else if (mNetworkWifiSettingsInfo.security.Equals("wep"))
						{
							radioButtonSecurityWep.Checked = true;
							wifiAuthenticationChecked = true;
						}
						else if (mNetworkWifiSettingsInfo.security.Equals("none"))
						{
							radioButtonSecurityNone.Checked = true;
							wifiAuthenticationChecked = false;
						}
						//暗号キー
						textBoxSecurityPassword.Text = mNetworkWifiSettingsInfo.key;
						// If encryption is on but the device returned an empty key, Set stays
						// disabled until a password is typed. The wired check inside this
						// non-wired branch leaves it enabled.
						if (wifiAuthenticationChecked && mNetworkWifiSettingsInfo.key.Length == 0)
						{
							if (mIsWiredAdapter)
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
					//ネットワーク(自動設定）
					bool autoIpCheckd = mNetworkSettingsInfo.auto_ip.Equals("1");
					bool proxyChecked = false;
					if (null != mNetworkSettingsInfo.use_proxy)
					{
						proxyChecked = mNetworkSettingsInfo.use_proxy.Equals("1");
					}
					//IP自動取得とプロキシの自動取得がデバイスから情報が取れなかった場合とりあえずはチェックを入れない方だけ入力可能にする
					if (!autoIpCheckd || proxyChecked)
					{
						if (!autoIpCheckd)
						{
							checkBoxIPAddressAuto.Checked = false;
							groupBoxIPAuto.Enabled = true;
							textBoxIPAddressAutoIPAddress.Text = mNetworkSettingsInfo.ipaddr;
							textBoxIPAddressAutoSubnetMask.Text = mNetworkSettingsInfo.netmask;
							textBoxIPAddressAutoGateway.Text = mNetworkSettingsInfo.gateway;
							textBoxIPAddressAutoPrimaryDns.Text = mNetworkSettingsInfo.dns1;
							textBoxIPAddressAutoSecondaryDns.Text = mNetworkSettingsInfo.dns2;
						}
						else
						{
							checkBoxIPAddressAuto.Checked = true;
							//手動設定コントロール押下不可
							groupBoxIPAuto.Enabled = false;
						}
						//プロキシを使用
						if (proxyChecked)
						{
							checkBoxProxy.Checked = true;
							groupBoxProxy.Enabled = true;
							textBoxProxyAddress.Text = mNetworkSettingsInfo.proxy;
							textBoxProxyPort.Text = mNetworkSettingsInfo.proxy_port;
						}
						else
						{
							checkBoxProxy.Checked = false;
							groupBoxProxy.Enabled = false;
						}
					}
					else
					{
						checkBoxIPAddressAuto.Checked = true;
						checkBoxIPAddressAuto.Checked = true;
						checkBoxProxy.Checked = false;
						groupBoxProxy.Enabled = false;
					}
				});
			}
		}

		/// <summary>
		/// エラーダイアログの表示
		/// </summary>
		/// <param name="ret">失敗した通信の結果(省略時はネットワーク設定通信の結果)</param>
		private void ShowErrorDialog(string ret = null)
		{
			// 表示メッセージ
			string msg = errorMsg;
			// Example: ret "LPW NG" shows the password message, "PARAM NG" the settings message,
			// and anything else, including "OK", shows the generic communication error.
			switch (ret ?? mNetworkSettingsInfo.ret)
			{
				case "LPW NG":
					msg = lpwNgMsg;
					break;
				case "PARAM NG":
					msg = settingsNgMsg;
					break;
			}

			// Shown only while the form is visible. Closing a modal form without setting
			// DialogResult gives the caller Cancel.
			if (this.Visible && this.IsHandleCreated)
			{
				this.BeginInvoke((MethodInvoker)delegate
				{
					MessageBox.Show(msg);
					Close();
				});
			}
		}

		/// <summary>
		/// 呼び出し元コンポーネントの有効無効
		/// </summary>
		private void SetFormControlEnabled(bool isEnable)
		{
			// Uses synchronous Invoke when called off the UI thread. After ButtonSet_Click
			// disables everything, nothing here re-enables it; the form ends through the reboot or
			// error path.
			MethodInvoker seter = delegate
			{
				textBoxSSID.Enabled = isEnable;
				groupBoxSecurity.Enabled = isEnable;
				groupBoxNetwok.Enabled = isEnable;
				buttonCancel.Enabled = isEnable;
				buttonSet.Enabled = isEnable;
			};
			if (InvokeRequired)
			{
				Invoke(seter);
			}
			else
			{
				seter();
			}
		}
		#endregion

		#region UIイベントハンドラ
		private void CheckBoxIPAddressAuto_CheckedChanged(object sender, EventArgs e)
		{
			// The Enabled state must be set before IsSetEnabled runs, because the address flags
			// only count while groupBoxIPAuto is enabled.
			groupBoxIPAuto.Enabled = !checkBoxIPAddressAuto.Checked;
			buttonSet.Enabled = IsSetEnabled();
		}

		private void CheckBoxProxy_CheckedChanged(object sender, EventArgs e)
		{
			// Enables or disables the proxy fields only; proxy input does not affect the Set
			// button.
			groupBoxProxy.Enabled = checkBoxProxy.Checked;
		}

		private void ButtonSet_Click(object sender, EventArgs e)
		{
			SetFormControlEnabled(false);
			// Copies the SSID, security choice and key into the wifi info and sends the wifi SET
			// for every adapter kind; the wifi handler continues the save chain.
			mNetworkWifiSettingsInfo.ssid = textBoxSSID.Text;
			if (radioButtonSecurityMix.Checked)
			{
				mNetworkWifiSettingsInfo.security = "mixed";
			}
			else if (radioButtonSecurityWep.Checked)
			{
				mNetworkWifiSettingsInfo.security = "wep";
			}
			else
			{
				mNetworkWifiSettingsInfo.security = "none";
			}
			mNetworkWifiSettingsInfo.key = textBoxSecurityPassword.Text;
			HttpNetworkWifiSettings.NetworkWifiSettingsInfo netInfo = new HttpNetworkWifiSettings.NetworkWifiSettingsInfo(
				mDeviceinfo,
				mNetworkWifiSettingsInfo,
			HttpNetworkBase.RequestClassification.SetReq, lpw);

			mHttpNetworkWifiSettings.RequestSet(netInfo);
		}

		private void ButtonCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void RadioButtonSecurityMix_CheckedChanged(object sender, EventArgs e)
		{
			// WPA/WPA2 and WEP both require a non-empty password before Set can be enabled.
			textBoxSecurityPassword.Enabled = true;
			//パスワード入力無しならNG
			if (textBoxSecurityPassword.Text.Length == 0)
			{
				mIsCompletePassword = false;
			}
			else
			{
				mIsCompletePassword = true;
			}
			buttonSet.Enabled = IsSetEnabled();
		}
		private void RadioButtonSecurityWep_CheckedChanged(object sender, EventArgs e)
		{
			textBoxSecurityPassword.Enabled = true;
			//パスワード入力無しならNG
			if (textBoxSecurityPassword.Text.Length == 0)
			{
				mIsCompletePassword = false;
			}
			else
			{
				mIsCompletePassword = true;
			}
			buttonSet.Enabled = IsSetEnabled();
		}

		private void RadioButtonSecurityNone_CheckedChanged(object sender, EventArgs e)
		{
			textBoxSecurityPassword.Enabled = false;
			// With no security, any password text, including none, counts as complete.
			mIsCompletePassword = true;
			buttonSet.Enabled = IsSetEnabled();
		}

		private void TextBoxSecurityPassword_TextChanged(object sender, EventArgs e)
		{
			if (radioButtonSecurityMix.Checked)
			{
				//パスワード入力無しならNG
				if (((TextBox)sender).Text.Length == 0)
				{
					mIsCompletePassword = false;
				}
				else
				{
					mIsCompletePassword = true;
				}
			}
			else if (radioButtonSecurityWep.Checked)
			{
				//パスワード入力無しならNG
				if (((TextBox)sender).Text.Length == 0)
				{
					mIsCompletePassword = false;
				}
				else
				{
					mIsCompletePassword = true;
				}
			}
			else if (radioButtonSecurityNone.Checked)
			{
				// With no radio button checked, the flag keeps its previous value.
				mIsCompletePassword = true;
			}
			buttonSet.Enabled = IsSetEnabled();
		}

		private void TextBoxIPAddressAutoIPAddress_TextChanged(object sender, EventArgs e)
		{
			// Each address box stores whether IPAddress.Parse accepts its current text.
			mIsIPAddressValidate = IsIPAddress(textBoxIPAddressAutoIPAddress.Text);
			buttonSet.Enabled = IsSetEnabled();
		}

		private void TextBoxIPAddressAutoSubnetMask_TextChanged(object sender, EventArgs e)
		{
			mIsSubnetMaskValidate = IsIPAddress(textBoxIPAddressAutoSubnetMask.Text);
			buttonSet.Enabled = IsSetEnabled();
		}

		private void TextBoxIPAddressAutoGateway_TextChanged(object sender, EventArgs e)
		{
			mIsGatewayValidate = IsIPAddress(textBoxIPAddressAutoGateway.Text);
			buttonSet.Enabled = IsSetEnabled();
		}

		private void TextBoxIPAddressAutoPrimaryDns_TextChanged(object sender, EventArgs e)
		{
			mIsPrimaryDNSValidate = IsIPAddress(textBoxIPAddressAutoPrimaryDns.Text);
			buttonSet.Enabled = IsSetEnabled();
		}

		private void TextBoxIPAddressAutoSecondaryDns_TextChanged(object sender, EventArgs e)
		{
			// An empty secondary DNS is valid; a non-empty one must parse.
			if (0 == textBoxIPAddressAutoSecondaryDns.TextLength)
			{
				mIsSecondaryDNSValidate = true;
			}
			else
			{
				mIsSecondaryDNSValidate = IsIPAddress(textBoxIPAddressAutoSecondaryDns.Text);
			}
			buttonSet.Enabled = IsSetEnabled();
		}
		#endregion UIイベントハンドラ

		#region Util
		/// <summary>
		/// IPアドレスの形式であるかの判定
		/// </summary>
		/// <param name="address"></param>
		/// <returns>true:IPアドレス形式</returns>
		private bool IsIPAddress(string address)
		{
			try
			{
				IPAddress.Parse(address);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
		/// <summary>
		/// 設定が可能かの判定
		/// </summary>
		/// <returns></returns>
		private bool IsSetEnabled()
		{
			// Wired adapters have no password, so that condition is forced true.
			if (mDeviceinfo.adp_kind.Equals(AdapterKind.STMicroWired))
			{
				mIsCompletePassword = true;
			}
			bool completeSecurity = true;
			// Example: with manual mode on and only the gateway invalid, completeSecurity is false
			// and Set stays disabled. With automatic mode on, only the password flag matters.
			if (true == groupBoxIPAuto.Enabled)
			{
				//入力済
				completeSecurity = mIsIPAddressValidate && mIsSubnetMaskValidate && mIsGatewayValidate && mIsPrimaryDNSValidate && mIsSecondaryDNSValidate;
			}
			return (mIsCompletePassword && completeSecurity);
		}
		#endregion

		#region デザイナー
		/// <summary>
		/// Designer container; only Dispose uses it.
		/// </summary>
		private IContainer components = null;
		private GroupBox groupBoxNetwok;
		private CheckBox checkBoxIPAddressAuto;
		private GroupBox groupBoxSecurity;
		private RadioButton radioButtonSecurityNone;
		private TextBox textBoxSecurityPassword;
		private Label label2;
		private RadioButton radioButtonSecurityWep;
		private RadioButton radioButtonSecurityMix;
		private TextBox textBoxSSID;
		private Label labelSSID;
		private GroupBox groupBoxIPAuto;
		private TextBox textBoxIPAddressAutoIPAddress;
		private TextBox textBoxIPAddressAutoSecondaryDns;
		private TextBox textBoxIPAddressAutoGateway;
		private Label label7;
		private Label label5;
		private TextBox textBoxIPAddressAutoPrimaryDns;
		private Label label6;
		private TextBox textBoxIPAddressAutoSubnetMask;
		private Label label4;
		private Label label3;
		private GroupBox groupBoxProxy;
		private TextBox textBoxProxyAddress;
		private TextBox textBoxProxyPort;
		private Label label11;
		private Label label12;
		private CheckBox checkBoxProxy;
		private Button buttonCancel;
		private Button buttonSet;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes designer components only when called from Dispose(), not from a finalizer.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBoxNetwok = new GroupBox();
			this.groupBoxProxy = new GroupBox();
			this.textBoxProxyAddress = new TextBox();
			this.textBoxProxyPort = new TextBox();
			this.label11 = new Label();
			this.label12 = new Label();
			this.groupBoxIPAuto = new GroupBox();
			this.textBoxIPAddressAutoIPAddress = new TextBox();
			this.textBoxIPAddressAutoSecondaryDns = new TextBox();
			this.textBoxIPAddressAutoGateway = new TextBox();
			this.label7 = new Label();
			this.label5 = new Label();
			this.textBoxIPAddressAutoPrimaryDns = new TextBox();
			this.label6 = new Label();
			this.textBoxIPAddressAutoSubnetMask = new TextBox();
			this.label4 = new Label();
			this.label3 = new Label();
			this.checkBoxProxy = new CheckBox();
			this.checkBoxIPAddressAuto = new CheckBox();
			this.groupBoxSecurity = new GroupBox();
			this.radioButtonSecurityNone = new RadioButton();
			this.textBoxSecurityPassword = new TextBox();
			this.label2 = new Label();
			this.radioButtonSecurityWep = new RadioButton();
			this.radioButtonSecurityMix = new RadioButton();
			this.textBoxSSID = new TextBox();
			this.labelSSID = new Label();
			this.buttonCancel = new Button();
			this.buttonSet = new Button();
			this.groupBoxNetwok.SuspendLayout();
			this.groupBoxProxy.SuspendLayout();
			this.groupBoxIPAuto.SuspendLayout();
			this.groupBoxSecurity.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxNetwok
			// 
			this.groupBoxNetwok.Controls.Add(this.groupBoxProxy);
			this.groupBoxNetwok.Controls.Add(this.groupBoxIPAuto);
			this.groupBoxNetwok.Controls.Add(this.checkBoxProxy);
			this.groupBoxNetwok.Controls.Add(this.checkBoxIPAddressAuto);
			this.groupBoxNetwok.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.groupBoxNetwok.Location = new System.Drawing.Point(12, 235);
			this.groupBoxNetwok.Name = "groupBoxNetwok";
			this.groupBoxNetwok.Size = new System.Drawing.Size(523, 325);
			this.groupBoxNetwok.TabIndex = 12;
			this.groupBoxNetwok.TabStop = false;
			this.groupBoxNetwok.Text = "ネットワーク詳細設定";
			// 
			// groupBoxProxy
			// 
			this.groupBoxProxy.Controls.Add(this.textBoxProxyAddress);
			this.groupBoxProxy.Controls.Add(this.textBoxProxyPort);
			this.groupBoxProxy.Controls.Add(this.label11);
			this.groupBoxProxy.Controls.Add(this.label12);
			this.groupBoxProxy.Location = new System.Drawing.Point(12, 223);
			this.groupBoxProxy.Name = "groupBoxProxy";
			this.groupBoxProxy.Size = new System.Drawing.Size(505, 75);
			this.groupBoxProxy.TabIndex = 1;
			this.groupBoxProxy.TabStop = false;
			// 
			// textBoxProxyAddress
			// 
			this.textBoxProxyAddress.Location = new System.Drawing.Point(97, 18);
			this.textBoxProxyAddress.Name = "textBoxProxyAddress";
			this.textBoxProxyAddress.Size = new System.Drawing.Size(402, 22);
			this.textBoxProxyAddress.TabIndex = 1;
			// 
			// textBoxProxyPort
			// 
			this.textBoxProxyPort.Location = new System.Drawing.Point(97, 43);
			this.textBoxProxyPort.Name = "textBoxProxyPort";
			this.textBoxProxyPort.Size = new System.Drawing.Size(402, 22);
			this.textBoxProxyPort.TabIndex = 1;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label11.Location = new System.Drawing.Point(6, 46);
			this.label11.Margin = new Padding(3);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(38, 13);
			this.label11.TabIndex = 0;
			this.label11.Text = "ポート";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label12.Location = new System.Drawing.Point(6, 21);
			this.label12.Margin = new Padding(3);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(46, 13);
			this.label12.TabIndex = 0;
			this.label12.Text = "アドレス";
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
			this.textBoxIPAddressAutoIPAddress.TabIndex = 1;
			this.textBoxIPAddressAutoIPAddress.TextChanged += new EventHandler(this.TextBoxIPAddressAutoIPAddress_TextChanged);
			// 
			// textBoxIPAddressAutoSecondaryDns
			// 
			this.textBoxIPAddressAutoSecondaryDns.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.textBoxIPAddressAutoSecondaryDns.Location = new System.Drawing.Point(97, 118);
			this.textBoxIPAddressAutoSecondaryDns.Name = "textBoxIPAddressAutoSecondaryDns";
			this.textBoxIPAddressAutoSecondaryDns.Size = new System.Drawing.Size(402, 19);
			this.textBoxIPAddressAutoSecondaryDns.TabIndex = 1;
			this.textBoxIPAddressAutoSecondaryDns.TextChanged += new EventHandler(this.TextBoxIPAddressAutoSecondaryDns_TextChanged);
			// 
			// textBoxIPAddressAutoGateway
			// 
			this.textBoxIPAddressAutoGateway.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.textBoxIPAddressAutoGateway.Location = new System.Drawing.Point(97, 68);
			this.textBoxIPAddressAutoGateway.Name = "textBoxIPAddressAutoGateway";
			this.textBoxIPAddressAutoGateway.Size = new System.Drawing.Size(402, 19);
			this.textBoxIPAddressAutoGateway.TabIndex = 1;
			this.textBoxIPAddressAutoGateway.TextChanged += new EventHandler(this.TextBoxIPAddressAutoGateway_TextChanged);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label7.Location = new System.Drawing.Point(6, 121);
			this.label7.Margin = new Padding(3);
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
			this.label5.Margin = new Padding(3);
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
			this.textBoxIPAddressAutoPrimaryDns.TabIndex = 1;
			this.textBoxIPAddressAutoPrimaryDns.TextChanged += new EventHandler(this.TextBoxIPAddressAutoPrimaryDns_TextChanged);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label6.Location = new System.Drawing.Point(6, 96);
			this.label6.Margin = new Padding(3);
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
			this.textBoxIPAddressAutoSubnetMask.TabIndex = 1;
			this.textBoxIPAddressAutoSubnetMask.TextChanged += new EventHandler(this.TextBoxIPAddressAutoSubnetMask_TextChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label4.Location = new System.Drawing.Point(6, 46);
			this.label4.Margin = new Padding(3);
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
			this.label3.Margin = new Padding(3);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(57, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "IPアドレス";
			// 
			// checkBoxProxy
			// 
			this.checkBoxProxy.AutoSize = true;
			this.checkBoxProxy.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.checkBoxProxy.Location = new System.Drawing.Point(12, 201);
			this.checkBoxProxy.Margin = new Padding(9, 3, 3, 3);
			this.checkBoxProxy.Name = "checkBoxProxy";
			this.checkBoxProxy.Size = new System.Drawing.Size(133, 17);
			this.checkBoxProxy.TabIndex = 0;
			this.checkBoxProxy.Text = "プロキシを使用する";
			this.checkBoxProxy.UseVisualStyleBackColor = true;
			this.checkBoxProxy.CheckedChanged += new EventHandler(this.CheckBoxProxy_CheckedChanged);
			// 
			// checkBoxIPAddressAuto
			// 
			this.checkBoxIPAddressAuto.AutoSize = true;
			this.checkBoxIPAddressAuto.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.checkBoxIPAddressAuto.Location = new System.Drawing.Point(12, 23);
			this.checkBoxIPAddressAuto.Margin = new Padding(9, 3, 3, 3);
			this.checkBoxIPAddressAuto.Name = "checkBoxIPAddressAuto";
			this.checkBoxIPAddressAuto.Size = new System.Drawing.Size(138, 17);
			this.checkBoxIPAddressAuto.TabIndex = 0;
			this.checkBoxIPAddressAuto.Text = "IPアドレス自動取得";
			this.checkBoxIPAddressAuto.UseVisualStyleBackColor = true;
			this.checkBoxIPAddressAuto.CheckedChanged += new EventHandler(this.CheckBoxIPAddressAuto_CheckedChanged);
			// 
			// groupBoxSecurity
			// 
			this.groupBoxSecurity.Controls.Add(this.radioButtonSecurityNone);
			this.groupBoxSecurity.Controls.Add(this.textBoxSecurityPassword);
			this.groupBoxSecurity.Controls.Add(this.label2);
			this.groupBoxSecurity.Controls.Add(this.radioButtonSecurityWep);
			this.groupBoxSecurity.Controls.Add(this.radioButtonSecurityMix);
			this.groupBoxSecurity.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.groupBoxSecurity.Location = new System.Drawing.Point(12, 58);
			this.groupBoxSecurity.Name = "groupBoxSecurity";
			this.groupBoxSecurity.Size = new System.Drawing.Size(523, 152);
			this.groupBoxSecurity.TabIndex = 10;
			this.groupBoxSecurity.TabStop = false;
			this.groupBoxSecurity.Text = "セキュリティ";
			// 
			// radioButtonSecurityNone
			// 
			this.radioButtonSecurityNone.AutoSize = true;
			this.radioButtonSecurityNone.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.radioButtonSecurityNone.Location = new System.Drawing.Point(15, 67);
			this.radioButtonSecurityNone.Margin = new Padding(9, 3, 3, 3);
			this.radioButtonSecurityNone.Name = "radioButtonSecurityNone";
			this.radioButtonSecurityNone.Size = new System.Drawing.Size(45, 17);
			this.radioButtonSecurityNone.TabIndex = 0;
			this.radioButtonSecurityNone.Text = "なし";
			this.radioButtonSecurityNone.UseVisualStyleBackColor = true;
			this.radioButtonSecurityNone.CheckedChanged += new EventHandler(this.RadioButtonSecurityNone_CheckedChanged);
			// 
			// textBoxSecurityPassword
			// 
			this.textBoxSecurityPassword.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.textBoxSecurityPassword.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.textBoxSecurityPassword.Location = new System.Drawing.Point(15, 111);
			this.textBoxSecurityPassword.Margin = new Padding(9, 3, 9, 3);
			this.textBoxSecurityPassword.Name = "textBoxSecurityPassword";
			this.textBoxSecurityPassword.Size = new System.Drawing.Size(502, 19);
			this.textBoxSecurityPassword.TabIndex = 1;
			this.textBoxSecurityPassword.TextChanged += new EventHandler(this.TextBoxSecurityPassword_TextChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label2.Location = new System.Drawing.Point(12, 90);
			this.label2.Margin = new Padding(9, 3, 3, 3);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(69, 15);
			this.label2.TabIndex = 0;
			this.label2.Text = "パスワード";
			// 
			// radioButtonSecurityWep
			// 
			this.radioButtonSecurityWep.AutoSize = true;
			this.radioButtonSecurityWep.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.radioButtonSecurityWep.Location = new System.Drawing.Point(15, 44);
			this.radioButtonSecurityWep.Margin = new Padding(9, 3, 3, 3);
			this.radioButtonSecurityWep.Name = "radioButtonSecurityWep";
			this.radioButtonSecurityWep.Size = new System.Drawing.Size(50, 17);
			this.radioButtonSecurityWep.TabIndex = 0;
			this.radioButtonSecurityWep.Text = "WEP";
			this.radioButtonSecurityWep.UseVisualStyleBackColor = true;
			this.radioButtonSecurityWep.CheckedChanged += new EventHandler(this.RadioButtonSecurityWep_CheckedChanged);
			// 
			// radioButtonSecurityMix
			// 
			this.radioButtonSecurityMix.AutoSize = true;
			this.radioButtonSecurityMix.Checked = true;
			this.radioButtonSecurityMix.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.radioButtonSecurityMix.Location = new System.Drawing.Point(15, 21);
			this.radioButtonSecurityMix.Margin = new Padding(9, 3, 3, 3);
			this.radioButtonSecurityMix.Name = "radioButtonSecurityMix";
			this.radioButtonSecurityMix.Size = new System.Drawing.Size(119, 17);
			this.radioButtonSecurityMix.TabIndex = 0;
			this.radioButtonSecurityMix.TabStop = true;
			this.radioButtonSecurityMix.Text = "WPA/WPA2 PSK";
			this.radioButtonSecurityMix.UseVisualStyleBackColor = true;
			this.radioButtonSecurityMix.CheckedChanged += new EventHandler(this.RadioButtonSecurityMix_CheckedChanged);
			// 
			// textBoxSSID
			// 
			this.textBoxSSID.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.textBoxSSID.Location = new System.Drawing.Point(12, 33);
			this.textBoxSSID.Name = "textBoxSSID";
			this.textBoxSSID.Size = new System.Drawing.Size(531, 19);
			this.textBoxSSID.TabIndex = 9;
			// 
			// labelSSID
			// 
			this.labelSSID.AutoSize = true;
			this.labelSSID.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelSSID.Location = new System.Drawing.Point(9, 12);
			this.labelSSID.Margin = new Padding(3);
			this.labelSSID.Name = "labelSSID";
			this.labelSSID.Size = new System.Drawing.Size(270, 15);
			this.labelSSID.TabIndex = 8;
			this.labelSSID.Text = "ルータ（無線LANアクセスポイント）のSSID";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.buttonCancel.Location = new System.Drawing.Point(463, 566);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 13;
			this.buttonCancel.Text = "キャンセル";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new EventHandler(this.ButtonCancel_Click);
			// 
			// buttonSet
			// 
			this.buttonSet.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.buttonSet.Location = new System.Drawing.Point(382, 566);
			this.buttonSet.Name = "buttonSet";
			this.buttonSet.Size = new System.Drawing.Size(75, 23);
			this.buttonSet.TabIndex = 13;
			this.buttonSet.Text = "設定";
			this.buttonSet.UseVisualStyleBackColor = true;
			this.buttonSet.Click += new EventHandler(this.ButtonSet_Click);
			// 
			// NetworkSettingForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(550, 601);
			this.Controls.Add(this.buttonSet);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.groupBoxNetwok);
			this.Controls.Add(this.groupBoxSecurity);
			this.Controls.Add(this.textBoxSSID);
			this.Controls.Add(this.labelSSID);
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(566, 639);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(566, 639);
			this.Name = "NetworkSettingForm";
			this.ShowIcon = false;
			this.SizeGripStyle = SizeGripStyle.Hide;
			this.Text = "ネットワーク設定";
			this.Load += new EventHandler(this.NetworkSettingForm_Load);
			this.groupBoxNetwok.ResumeLayout(false);
			this.groupBoxNetwok.PerformLayout();
			this.groupBoxProxy.ResumeLayout(false);
			this.groupBoxProxy.PerformLayout();
			this.groupBoxIPAuto.ResumeLayout(false);
			this.groupBoxIPAuto.PerformLayout();
			this.groupBoxSecurity.ResumeLayout(false);
			this.groupBoxSecurity.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
