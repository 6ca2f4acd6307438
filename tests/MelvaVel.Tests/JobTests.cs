using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using CalteRio;
using CalteRio.Define;
using CalteRio.Utility;
using MelvaVel.Properties;
using Xunit;

namespace MelvaVel.Tests
{
    /// <summary>
    /// Each job of the program, through its own windows, against the adapter stand-in.
    /// </summary>
    public class JobTests : IDisposable
    {
        /// <summary>
        /// A fresh one for each test, since xUnit builds the class once per test; Dispose releases
        /// it when that test ends.
        /// </summary>
        private readonly Ui ui = new Ui();

        public JobTests()
        {
            // Every test starts in language 0, whose Japanese texts the assertions expect. Setting
            // the property changes memory only, so a test that saves settings must restore the
            // stored value itself.
            Settings.Default.SelectLanguage = 0;
        }

        public void Dispose()
        {
            ui.Dispose();
        }

        [Fact]
        public void Start_MainWindowShowsNameAndVersionInTheStoredLanguage()
        {
            // A stored -1 must come out as 0 once the window is built, and the Japanese button
            // text below confirms which language that is.
            Settings.Default.SelectLanguage = -1;
            var main = new Main();
            // The title follows the file version stamped on the built assembly, so this holds for
            // any build number.
            Assert.Equal("MelvaVel V" + FileVersionInfo.GetVersionInfo(typeof(Main).Assembly.Location).FileVersion, main.Text);
            Assert.Equal(0, Settings.Default.SelectLanguage);
            Assert.Equal("アダプター検索", Ui.Find<Button>(main, "searchAdupterBottun").Text);
            Ui.Close(main);

            Settings.Default.SelectLanguage = 1;
            main = new Main();
            Assert.Equal("Search adapters", Ui.Find<Button>(main, "searchAdupterBottun").Text);
            // Only the start is compared, because the label ends with the PC's current address (as
            // in the IP settings test), which differs between machines.
            Assert.StartsWith("The IP address set on the PC ", Ui.Find<Label>(main, "selectIpMenue").Text);
            Ui.Close(main);
        }

        [Fact]
        public void Search_ListsAdaptersByKindThenAddress_WithTheStMicroWirelessChecksum()
        {
            Main main = Ui.StartMain(out FlowLayoutPanel rows);
            // Rows and their DeviceInfo are captured before the second search, so the first
            // search's order can still be checked after the window and rows are gone.
            DeviceInfoView[] shown = rows.Controls.Cast<DeviceInfoView>().ToArray();
            DeviceInfo[] listed = shown.Select(v => v.AdapterDeviceInfo).ToArray();
            // the next search releases the rows it replaces
            Ui.Invoke(main, "SearchAdupterBottun_Click");
            Assert.True(Ui.PumpUntil(() => rows.Controls.Count == 5));
            Ui.Close(main);
            Assert.All(shown, v => Assert.True(v.IsDisposed));

            // Same order rule as the provider test in RulesTests: by kind first, then by address
            // as a number (.9 before .10). So .6 ahead of .5 comes from their kinds, not their
            // addresses.
            Assert.Equal(new[] { "127.0.0.4", "127.0.0.2", "127.0.0.3", "127.0.0.6", "127.0.0.5" }, listed.Select(d => d.ipAddress));
            Assert.Equal("Living room", listed[1].name);
            Assert.Equal("1200", listed[2].csum);
            Assert.Contains("127.0.0.3 GET /common/lan_firm_file_status?size=78", ui.Log);
        }

        [Fact]
        public void IpSettings_SearchesAgainFromTheChosenAddress()
        {
            Main main = Ui.StartMain(out FlowLayoutPanel rows);
            int searches = Searches();
            // Each assignment in the chain is an expression whose value is the assigned item, so
            // comparing it with null turns it into a true term. The is pattern is false while the
            // dialog is absent, and && stops at the first false term.
            Ui.Script(() => Ui.Open<AppNetworkSettingForm>() is AppNetworkSettingForm form
                && (Ui.Find<ComboBox>(form, "comboBoxIpAddress").SelectedItem = "127.0.0.1") != null
                && Click(form, "buttonOK"));
            Ui.Invoke(main, "ToolStripMenuItemIPSetting_Click");
            bool searched = Ui.PumpUntil(() => Searches() > searches && rows.Controls.Count == 5);
            string label = Ui.Find<Label>(main, "selectIpMenue").Text;
            // closed without a choice, the search every 60 s goes on
            Ui.Script(() => Ui.Open<AppNetworkSettingForm>() is AppNetworkSettingForm form && Click(form, "buttonCancel"));
            Ui.Invoke(main, "ToolStripMenuItemIPSetting_Click");
            bool periodic = ((System.Windows.Forms.Timer)Ui.Get(main, "searchDeviceTimer")).Enabled;
            Ui.Close(main);

            Assert.True(searched);
            Assert.Equal("PCに設定されているIPアドレス 127.0.0.1", label);
            Assert.True(periodic);

            // The dialog is also checked on its own: cancelling must leave SelectIpAddress null,
            // not the address it was opened with.
            var cancelled = new AppNetworkSettingForm("127.0.0.1");
            Ui.Script(() => Click(cancelled, "buttonCancel"));
            cancelled.ShowDialog();
            Assert.Null(cancelled.SelectIpAddress);
        }

        [Fact]
        public void Option_StoresEnglishAndEveryScreenFollows()
        {
            Main main = Ui.StartMain(out FlowLayoutPanel rows);
            // Assigning true yields true, so the assignment itself serves as a term of the chain.
            Ui.Script(() => Ui.Open<OptionForm>() is OptionForm form
                && (Ui.Find<RadioButton>(form, "radioButtonEnglish").Checked = true)
                && Click(form, "buttonOK"));
            int searches = Searches();
            Ui.Invoke(main, "ButtonSetting_Click");
            // Both a new search and all five rows are awaited, so the row button read next comes
            // from a search made after the language change.
            Assert.True(Ui.PumpUntil(() => Searches() > searches && rows.Controls.Count == 5));
            string search = Ui.Find<Button>(main, "searchAdupterBottun").Text;
            string row = Ui.Find<Button>(rows.Controls[0], "buttonNetwork").Text;
            Ui.Close(main);
            // Reload rereads the saved settings, so a 1 afterwards proves OK saved the choice
            // instead of only setting it in memory.
            Settings.Default.Reload();

            Assert.Equal(1, Settings.Default.SelectLanguage);
            Assert.Equal("Search adapters", search);
            Assert.Equal("Network settings", row);
            // A window created after the change, never open during it, also comes up in English.
            Assert.Equal("Password", new LockInputForm().Text);
            // Saved back to 0 so the stored setting is Japanese again for later tests and runs.
            Settings.Default.SelectLanguage = 0;
            Settings.Default.Save();
        }

        [Fact]
        public void ConnectionCheck_ReachesTheLockedAdapterWithItsPassword()
        {
            var view = new DeviceInfoView(Ui.Adapter("127.0.0.4"), null, null, null);
            Ui.Script(() => Ui.EnterPassword("1234"));
            Ui.Invoke(view, "ButtonLookAdapter_Click");
            // ret=OK in this line therefore shows that 1234 went along with look_adapter.
            Assert.True(Ui.PumpUntil(() => ui.Log.Contains("HTTP 127.0.0.4 GET /common/look_adapter?lpw=1234 -> ret=OK")));
        }

        [Fact]
        public void LockPassword_CheckedByTheAdapter_WrongOneShowsLpwNg()
        {
            foreach (var (password, expected) in new[] { ("1234", Util.LPW_OK), ("0000", Util.LPW_NG) })
            {
                var form = new LockInputForm();
                Ui.Script(() => Ui.EnterPassword(password));
                form.ShowDialog(true, Ui.Adapter("127.0.0.4"));
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(expected, form.LpwCheckResult);
            }

            bool updateStarted = false;
            string message = null;
            // Only the first callback is given; it records that the update began.
            var view = new DeviceInfoView(Ui.Adapter("127.0.0.4"), () => updateStarted = true, null, null);
            // With the wrong password the error message must show, and the callback must not run.
            Ui.Script(() => Ui.EnterPassword("0000"), () => (message = Ui.TakeMessage()) != null);
            Ui.Invoke(view, "ButtonFWUpdate_Click");
            Assert.Equal(Wording.ERROR_LPW_NG, message);
            Assert.False(updateStarted);

            // the right one goes with the firmware to the locked adapter, but not into the program's log
            string logFile = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MelvaVel.log");
            // Length of the program's log before this update, or 0 if it does not exist yet. Only
            // text written afterwards is searched below.
            int logged = System.IO.File.Exists(logFile) ? System.IO.File.ReadAllText(logFile).Length : 0;
            Ui.Script(() => Ui.EnterPassword("1234"), () => (message = Ui.TakeMessage()) != null);
            Ui.Invoke(view, "ButtonFWUpdate_Click");
            Assert.True(updateStarted);
            Assert.Equal(Wording.SUCCESSED_FWUPDATE, message);
            Assert.Contains("HTTP 127.0.0.4 POST /common/firm_update?file=stm_eq_lan-1_1_5.bin&lpw=1234 (78 bytes) -> ret=OK", ui.Log);
            string log = System.IO.File.ReadAllText(logFile).Substring(logged);
            Assert.Contains("firm_update?file=stm_eq_lan-1_1_5.bin", log);
            Assert.DoesNotContain("lpw=1234", log);
        }

        [Fact]
        public void NetworkSettings_WiredAdapterReadsSetsAndReboots_RefusedSettingsAndPasswordShowTheirMessages()
        {
            DeviceInfo bath = Ui.Adapter("127.0.0.4");
            string message = null;
            // Builds one step that switches to manual addressing, fills mask, gateway and primary
            // DNS with fixed values, and clicks Set; only the address varies.
            Func<NetworkSettingForm, string, Func<bool>> setAddress = (form, ip) => () =>
            {
                Ui.Find<CheckBox>(form, "checkBoxIPAddressAuto").Checked = false;
                Ui.Find<TextBox>(form, "textBoxIPAddressAutoIPAddress").Text = ip;
                Ui.Find<TextBox>(form, "textBoxIPAddressAutoSubnetMask").Text = "255.255.255.0";
                Ui.Find<TextBox>(form, "textBoxIPAddressAutoGateway").Text = "192.168.10.1";
                Ui.Find<TextBox>(form, "textBoxIPAddressAutoPrimaryDns").Text = "192.168.10.1";
                return Click(form, "buttonSet");
            };

            var set = new NetworkSettingForm(bath);
            Ui.Script(() => Ui.Find<CheckBox>(set, "checkBoxIPAddressAuto").Checked, setAddress(set, "192.168.10.20"));
            set.ShowDialog("1234");
            Assert.Equal(DialogResult.OK, set.DialogResult);
            // A successful set ends with a reboot request carrying the same password.
            Assert.Contains("HTTP 127.0.0.4 GET /common/reboot?lpw=1234 -> ret=OK", ui.Log);

            // read back, then an address the adapter refuses ("1.2.3" passes the dialog's own check)
            string readBack = null;
            var refused = new NetworkSettingForm(bath);
            Ui.Script(
                () => (readBack = Ui.Find<TextBox>(refused, "textBoxIPAddressAutoIPAddress").Text) != "",
                setAddress(refused, "1.2.3"),
                () => (message = Ui.TakeMessage()) != null);
            refused.ShowDialog("1234");
            Assert.Equal("192.168.10.20", readBack);
            Assert.Equal(Wording.ERROR_NETWORK_SETTINGS_NG, message);

            // a fast error comes before the window exists, and still shows
            var locked = new SlowNetworkSettingForm(bath);
            Ui.Script(() => (message = Ui.TakeMessage()) != null);
            // 0000 is wrong for this adapter, so the very first request is refused while the
            // window is still being created.
            locked.ShowDialog("0000");
            Assert.Equal(Wording.ERROR_LPW_NG, message);

            // a wireless one is asked for its Wi-Fi settings first, and their refusal shows as well
            bath.adp_kind = "2";
            var wireless = new NetworkSettingForm(bath);
            Ui.Script(() => (message = Ui.TakeMessage()) != null);
            // Here the refused request is the Wi-Fi read, which comes before the network settings.
            wireless.ShowDialog("0000");
            Assert.Equal(Wording.ERROR_LPW_NG, message);
        }

        [Fact]
        public void NetworkSettingsV2_ListsTheScanAndSetsTheChosenAccessPoint()
        {
            DeviceInfo bedroom = Ui.Adapter("127.0.0.3");
            var form = new NetworkSettingFormV2(bedroom);
            ComboBox ssid = Ui.Find<ComboBox>(form, "comboBoxSSID");
            string[] listed = null;
            bool scanButton = true;
            Ui.Script(
                () => ssid.Items.Count == 3 && Ui.Find<CheckBox>(form, "checkBoxIPAddressAuto").Checked,
                () =>
                {
                    listed = ssid.Items.Cast<WifiScanInfo>().Select(ap => ap.Ssid).ToArray();
                    scanButton = Ui.Find<Button>(form, "buttonScan").Visible;
                    ssid.SelectedIndex = 2;
                    Ui.Find<TextBox>(form, "textBoxSecurityPassword").Text = "secret key";
                    return Click(form, "buttonSet");
                });
            form.ShowDialog("");
            Assert.Equal(new[] { "HomeNetwork", "Guest Room", "Office-5G" }, listed);
            // This adapter shows no scan button, unlike the one at 127.0.0.2.
            Assert.False(scanButton);
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Contains("HTTP 127.0.0.3 GET /common/set_wifi_setting?ssid=Office-5G&security=mixed&key=secret%20key -> ret=OK", ui.Log);
            Assert.Contains("HTTP 127.0.0.3 GET /common/set_network_setting?auto_ip=1&auto_dns=1&ipaddr=&netmask=&gateway=&dns1=&dns2=&use_proxy=0&proxy=&proxy_port= -> ret=OK", ui.Log);

            string shown = null;
            var again = new NetworkSettingFormV2(bedroom);
            Ui.Script(() => Ui.Find<CheckBox>(again, "checkBoxIPAddressAuto").Checked && (shown = Ui.Find<ComboBox>(again, "comboBoxSSID").Text) != null && Click(again, "buttonCancel"));
            again.ShowDialog("");
            Assert.Equal("Office-5G", shown);
        }

        [Fact]
        public void NetworkSettingsV2_MarvellAdapterScansFirst_RescanKeepsTheEditedAddress()
        {
            var form = new NetworkSettingFormV2(Ui.Adapter("127.0.0.2"));
            CheckBox autoIp = Ui.Find<CheckBox>(form, "checkBoxIPAddressAuto");
            Button scan = Ui.Find<Button>(form, "buttonScan");
            Stopwatch rescanned = new Stopwatch();
            // The first step waits for the three scanned access points, an enabled scan button and
            // the settings read. The second edits the address and rescans.
            Ui.Script(
                () => Ui.Find<ComboBox>(form, "comboBoxSSID").Items.Count == 3 && scan.Enabled && autoIp.Checked,
                () =>
                {
                    autoIp.Checked = false;
                    Ui.Find<TextBox>(form, "textBoxIPAddressAutoIPAddress").Text = "192.168.10.30";
                    return Click(form, "buttonScan");
                },
                () =>
                {
                    // the rescan's list is shown; then give a refetch of the settings time to come
                    if (!scan.Enabled || Logged("get_wifi_scan_result") < 2)
                    {
                        return false;
                    }
                    // Two or more get_wifi_scan_result lines cover the listing made on opening and
                    // the one after the rescan; the wait starts only then.
                    rescanned.Start();
                    return true;
                },
                () => rescanned.ElapsedMilliseconds > 2000 && Click(form, "buttonCancel"));
            form.ShowDialog("");
            Assert.Contains("HTTP 127.0.0.2 GET /common/start_wifi_scan -> ret=OK", ui.Log);
            // The manual setting and the typed address must survive the rescan and any settings
            // read that follows it.
            Assert.False(autoIp.Checked);
            Assert.Equal("192.168.10.30", Ui.Find<TextBox>(form, "textBoxIPAddressAutoIPAddress").Text);
        }

        [Fact]
        public void FirmwareUpdate_SendsTheShippedFirmwareAndReportsTheResult()
        {
            string message = null;
            var form = new FwUpdateForm(Ui.Adapter("127.0.0.2"));
            Ui.Script(() => (message = Ui.TakeMessage()) != null);
            form.ShowDialog();
            Assert.Equal(Wording.SUCCESSED_FWUPDATE, message);
            Assert.Contains("HTTP 127.0.0.2 POST /common/firm_update?file=mrvl_ra_wlan_app-2_2_0.bin (78 bytes) -> ret=OK", ui.Log);

            DeviceInfo gone = Ui.Adapter("127.0.0.2");
            gone.ipAddress = "127.0.0.9";
            form = new FwUpdateForm(gone);
            Ui.Script(() => (message = Ui.TakeMessage()) != null);
            form.ShowDialog();
            Assert.Equal(Wording.ERROR_FWUPDATE_TIME_OUT, message);
        }

        [Fact]
        public void UpdateAll_UpdatesEveryUnlockedAdapterThenWaitsAndSearchesAgain()
        {
            Main main = Ui.StartMain(out FlowLayoutPanel rows);
            Ui.Invoke(main, "AllUpdate_Click");
            bool searched = Ui.PumpUntil(() => rows.Controls.Count == 5);
            // Versions are read from the rows of the search that follows the updates, in the order
            // the search test shows.
            string[] versions = rows.Controls.Cast<DeviceInfoView>().Select(v => v.AdapterDeviceInfo.ver).ToArray();
            Ui.Close(main);

            Assert.True(searched);
            Assert.Equal(new[] { "1_1_2", "2_2_0", "1_4_2", "1_9_6", "1_0_7" }, versions);
            Assert.Contains("HTTP 127.0.0.6 POST /common/firm_update?file=gs_wfw_rel.bin (78 bytes) -> ret=OK", ui.Log);
        }

        [Fact]
        public void ReleaseNotes_ShowsTheNotesOfThisVersion()
        {
            Main main = Ui.StartMain(out FlowLayoutPanel rows);
            string notes = null;
            Ui.Script(() => Ui.Open<ReleaseNotesForm>() is ReleaseNotesForm form
                && (notes = Ui.Find<TextBox>(form, "textBoxReleaseNotes").Text) != null
                && Click(form, "buttonClose"));
            Ui.Invoke(main, "ButtonReleaseNote_Click");
            Ui.Close(main);
            Assert.StartsWith("MelvaVel V1.2.8", notes);
        }

        [Fact]
        public void Reboot_AsksTheAdapterToRestart()
        {
            var view = new DeviceInfoView(Ui.Adapter("127.0.0.2"), null, null, null);
            Ui.Invoke(view, "ButtonReboot_Click");
            Assert.True(Ui.PumpUntil(() => ui.Log.Contains("HTTP 127.0.0.2 GET /common/reboot?mode=simple -> ret=OK")));
        }

        private int Searches()
        {
            return Logged("DORRITOR_UDP/common/basic_info");
        }

        /// <summary>How many lines of the log so far hold the text.</summary>
        private int Logged(string text)
        {
            // A line holding the text twice still counts once.
            return ui.Log.Split('\n').Count(line => line.Contains(text));
        }

        /// <summary>A window slow to open, as on a busy PC.</summary>
        private class SlowNetworkSettingForm : NetworkSettingForm
        {
            public SlowNetworkSettingForm(DeviceInfo info) : base(info)
            {
            }

            protected override void CreateHandle()
            {
                // The delay lets an adapter's answer arrive before the handle exists;
                // base.CreateHandle still runs afterwards.
                System.Threading.Thread.Sleep(1000);
                base.CreateHandle();
            }
        }

        /// <summary>
        /// Always returns true, so a click can be the last term of an &amp;&amp; chain or the
        /// result of a bool lambda.
        /// </summary>
        private static bool Click(Control form, string button)
        {
            Ui.Click(form, button);
            return true;
        }
    }
}
