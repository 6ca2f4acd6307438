/*
 * Shows one adapter as a single row: an icon with an optional lock overlay, its name, IP address
 * and firmware version, plus buttons for connection check, network settings, firmware update and
 * reboot. Constructing the control builds the controls, applies the chosen language and keeps
 * three caller-supplied callbacks. Reload then fills the row from a DeviceInfo. Each button
 * handler reads AdapterDeviceInfo, asks for the adapter password through LockInputForm when
 * lpw_flag is "1", and then sends an HTTP request or opens a modal form. The handlers do not check
 * AdapterDeviceInfo for null, so Reload must have run before any button is clicked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CalteRio.Define;
using CalteRio.Utility;

namespace CalteRio
{
    public class DeviceInfoView : UserControl
    {
        /// <summary>
        /// Set only by Reload. SetNetworkButton_Enabled is the only member that checks it for null
        /// before use.
        /// </summary>
        public DeviceInfo AdapterDeviceInfo = null;
        /// <summary>
        /// These callbacks are optional. They are invoked with ?. so a null one is skipped. The
        /// parameterless constructor leaves all three null.
        /// </summary>
        private MethodInvoker beforeFwUpdateProcess = null;
        private MethodInvoker afterFwUpdateProcess = null;
        private MethodInvoker afterNetworkSettingsProcess = null;
        /// <summary>
        /// Cached by ChangeLanguage so Reload and the click handlers can use localized text without
        /// indexing languageData again.
        /// </summary>
        private String nameNotSet;
        private String lpwNgMsg;

        private IContainer components = null;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label labelFWVersion;
        private Label labelIPAddress;
        private Label labelName;
        private Button buttonNetwork;
        private Button buttonFWUpdate;
        private PictureBox pictureBoxImageIcon;
        private PictureBox pictureBoxIcon;
        private Button buttonLookAdapter;
        private Button buttonReboot;

        /// <summary>
        /// Each row is one piece of text, and each column is a language: column 0 is Japanese and
        /// column 1 is English, selected by SelectLanguage. ChangeLanguage uses fixed row indexes,
        /// so reordering rows changes which control gets which text.
        /// </summary>
        private String[,] languageData =
        {
            {
                "機器名称",
                "Unit name",
            },
            {
                "IPアドレス",
                "IP address",

            },
            {
                "ファームウェアバージョン",
                "Firmware version",
            },
            {
                "未設定",
                "Not set"
            },
            {
                "接続確認",
                "Confirm connection"
            },
            {
                "ネットワーク設定",
                "Network settings",
            },
            {
                "ファームウエアアップデート",
                "Firmware update"
            },
            {
                "再起動",
                "Reboot"
            },
            {
                MelvaVel.Properties.Wording.ERROR_LPW_NG,
                MelvaVel.Properties.WordingEng.ERROR_LPW_NG
            }

        };


        public DeviceInfoView()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because ChangeLanguage writes to the labels and
            // buttons created there.
            ChangeLanguage();

        }

        public DeviceInfoView(CalteRio.Define.DeviceInfo deviceInfo,
            MethodInvoker beforeFwUpdateProcess,
            MethodInvoker afterFwUpdateProcess,
            MethodInvoker afterNetworkSettingsProcess)
        {
            InitializeComponent();
            ChangeLanguage();

            this.beforeFwUpdateProcess = beforeFwUpdateProcess;
            this.afterFwUpdateProcess = afterFwUpdateProcess;
            this.afterNetworkSettingsProcess = afterNetworkSettingsProcess;

            // Runs last so that the row is filled only after the callbacks are stored.
            Reload(deviceInfo);
        }

        private void ChangeLanguage()
        {
            int select_language = MelvaVel.Properties.Settings.Default.SelectLanguage;
            // The designer text is already Japanese, so controls are rewritten only for a nonzero
            // language. The two cached messages are set in every case. For example, SelectLanguage
            // 1 gives label1 "Unit name" and nameNotSet "Not set". Any value other than 0 or 1
            // falls outside the two columns and throws IndexOutOfRangeException.
            if (select_language > 0)
            {

                label1.Text = languageData[0, select_language];
                label2.Text = languageData[1, select_language];
                label3.Text = languageData[2, select_language];
                labelName.Text = languageData[3, select_language];
                buttonLookAdapter.Text = languageData[4, select_language];
                buttonNetwork.Text = languageData[5, select_language];
                buttonFWUpdate.Text = languageData[6, select_language];
                buttonReboot.Text = languageData[7, select_language];
            }
            nameNotSet = languageData[3, select_language];
            lpwNgMsg = languageData[8, select_language];
        }

        /// <summary>
        /// Stores the device, then derives label text, the icon, lock overlay visibility and button
        /// enablement from its fields. It can be called again to refresh the same control.
        /// </summary>
        public void Reload(CalteRio.Define.DeviceInfo deviceInfo)
        {
            AdapterDeviceInfo = deviceInfo;

            string name = AdapterDeviceInfo.name;
            // A null or empty name is shown as the localized "not set" text.
            if (name == null || name.Length == 0)
            {
                name = nameNotSet;
            }
            labelName.Text = name;
            labelIPAddress.Text = AdapterDeviceInfo.ipAddress;
            // Underscores become dots, so a version of "1_2_3" is shown as "1.2.3".
            labelFWVersion.Text = AdapterDeviceInfo.ver.Replace("_", ".");

            pictureBoxImageIcon.Visible = true;
            // Checks run in order and the first match wins. reg "jpeq" selects the water heater
            // icon for any type other than "aircon". "common_adp" hides the icon but keeps the
            // name, while any unmatched type also replaces the name with "Unknown".
            if (deviceInfo.type.Equals("aircon")) 
            {
                pictureBoxImageIcon.Image = global::MelvaVel.Properties.Resources.icn_aircon_blue;
            }
            else if (deviceInfo.type.Equals("Water Heater") || deviceInfo.reg.Equals("jpeq") || deviceInfo.type.Equals("DHW"))
            {
                pictureBoxImageIcon.Image = global::MelvaVel.Properties.Resources.icon_EQ_W;
            }
            else if (deviceInfo.type.Equals("Floor Heater"))
            {
                pictureBoxImageIcon.Image = global::MelvaVel.Properties.Resources.icon_Floor_W;
            }
            else if (deviceInfo.type.Equals("cleaner"))
            {
                pictureBoxImageIcon.Image = global::MelvaVel.Properties.Resources.icon_u_e_001;
            }
            else if (deviceInfo.type.Equals("circulator"))
            {
                pictureBoxImageIcon.Image = global::MelvaVel.Properties.Resources.icon_u_f_001;
            }
            else if (deviceInfo.type.Equals("common_adp"))
            {
                pictureBoxImageIcon.Visible = false;
            }
            else
            {
                labelName.Text = "Unknown";
                pictureBoxImageIcon.Visible = false;
            }


            // Making the lock overlay a child of the device icon lets its transparent background
            // show that image. It also means the overlay disappears whenever the device icon is
            // hidden.
            pictureBoxIcon.Parent = pictureBoxImageIcon;
            // Only "0" hides the lock overlay. Any other value, including "1", shows it.
            if (AdapterDeviceInfo.lpw_flag.Equals("0"))
            {
                pictureBoxIcon.Visible = false;
            }
            else
            {
                pictureBoxIcon.Visible = true;
            }

            buttonFWUpdate.Enabled = Util.IsFwUpdate(AdapterDeviceInfo);
            // Network settings are available only in access-point mode or for an STMicroWired
            // adapter.
            buttonNetwork.Enabled = AdapterDeviceInfo.IsAccessPointMode() || AdapterDeviceInfo.adp_kind == AdapterKind.STMicroWired;
        }

        /// <summary>
        /// Lets the owner toggle the network button, but only while adp_mode is "ap_run". Calls
        /// made before Reload are ignored.
        /// </summary>
        public void SetNetworkButton_Enabled(bool isEnabled)
        {
            if (AdapterDeviceInfo == null)
            {
                return;
            }

            if (AdapterDeviceInfo.adp_mode.Equals("ap_run"))
            {
                buttonNetwork.Enabled = isEnabled;
            }
        }


        /// <summary>
        /// The password stays empty for an unlocked adapter. A cancelled dialog or a failed
        /// password check returns before any request is sent, and a failed check first shows
        /// lpwNgMsg.
        /// </summary>
        private void ButtonLookAdapter_Click(object sender, EventArgs e)
        {
            string pass = "";
            if (AdapterDeviceInfo.lpw_flag.Equals("1"))
            {

                LockInputForm lockInputForm = new LockInputForm();
                lockInputForm.Tag = AdapterDeviceInfo;
                lockInputForm.ShowDialog(true, AdapterDeviceInfo);
                if (lockInputForm.DialogResult == DialogResult.OK)
                {
                    if (lockInputForm.LpwCheckResult.Equals(Util.LPW_OK))
                    {
                        pass = lockInputForm.Pass;
                    }
                    else
                    {
                        MessageBox.Show(lpwNgMsg);
                        return;
                    }
                }
                else
                {
                    return;
                }

            }
            HttpLookAdapter httpConnectionCheck = new HttpLookAdapter(AdapterDeviceInfo, pass);
            HttpNetworkInfoBase nwi = new HttpNetworkInfoBase();
            httpConnectionCheck.RequestGet(nwi);
        }

        private void ButtonNetwork_Click(object sender, EventArgs e)
        {
            // Adapters with no kind, GainSpan or STMicroWired adapters, and water or floor heaters
            // use NetworkSettingForm. All other adapters use NetworkSettingFormV2. Both branches
            // follow the same password flow.
            if (AdapterDeviceInfo.adp_kind == null
                || AdapterDeviceInfo.adp_kind == ""
                || AdapterDeviceInfo.adp_kind == AdapterKind.GainSpan
                || AdapterDeviceInfo.adp_kind == AdapterKind.STMicroWired
                || AdapterDeviceInfo.type == "Water Heater"
                || AdapterDeviceInfo.type == "Floor Heater")
            {
                NetworkSettingForm networkSettingForm = new NetworkSettingForm(AdapterDeviceInfo);

                // In this flow the password typed into the lock dialog goes straight to the
                // settings form. Cancelling the dialog skips the settings form.
                if (AdapterDeviceInfo.lpw_flag.Equals("1"))
                {
                    LockInputForm lockInputForm = new LockInputForm();
                    lockInputForm.Tag = AdapterDeviceInfo;
                    lockInputForm.ShowDialog();
                    if (lockInputForm.DialogResult == DialogResult.OK)
                    {
                        networkSettingForm.ShowDialog(lockInputForm.Pass);
                    }
                }
                else
                {
                    networkSettingForm.ShowDialog("");
                }
            }
            else
            {
                NetworkSettingFormV2 networkSettingForm = new NetworkSettingFormV2(AdapterDeviceInfo);

                if (AdapterDeviceInfo.lpw_flag.Equals("1"))
                {
                    LockInputForm lockInputForm = new LockInputForm();
                    lockInputForm.Tag = AdapterDeviceInfo;
                    lockInputForm.ShowDialog();
                    if (lockInputForm.DialogResult == DialogResult.OK)
                    {
                        networkSettingForm.ShowDialog(lockInputForm.Pass);
                    }
                }
                else
                {
                    networkSettingForm.ShowDialog("");
                }
            }

            // Runs after either branch, including when the lock dialog was cancelled.
            afterNetworkSettingsProcess?.Invoke();
        }

        /// <summary>
        /// The sequence is beforeFwUpdateProcess, then the modal FwUpdateForm, then
        /// afterFwUpdateProcess. When the lock dialog is cancelled or the password check fails,
        /// neither callback runs.
        /// </summary>
        private void ButtonFWUpdate_Click(object sender, EventArgs e)
        {
            if (AdapterDeviceInfo.lpw_flag.Equals("1"))
            {
                LockInputForm lockInputForm = new LockInputForm();
                lockInputForm.ShowDialog(true, AdapterDeviceInfo);
                if (lockInputForm.DialogResult == DialogResult.OK)
                {
                    if (lockInputForm.LpwCheckResult.Equals(Util.LPW_OK))
                    {
                        beforeFwUpdateProcess?.Invoke();

                        FwUpdateForm fwUpdateForm = new FwUpdateForm(AdapterDeviceInfo);
                        // FwUpdateForm's constructor has already started the update, so this call
                        // blocks until the form closes itself when the update ends.
                        fwUpdateForm.ShowDialog();
                        afterFwUpdateProcess?.Invoke();

                    }
                    else
                    {
                        MessageBox.Show(lpwNgMsg);
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            else
            {
                beforeFwUpdateProcess?.Invoke();

                FwUpdateForm fwUpdateForm = new FwUpdateForm(AdapterDeviceInfo);
                fwUpdateForm.ShowDialog();
                afterFwUpdateProcess?.Invoke();
            }

        }

        /// <summary>
        /// Uses the same password sequence as the connection check before sending the reboot
        /// request. The button is hidden by InitializeComponent.
        /// </summary>
        private void ButtonReboot_Click(object sender, EventArgs e)
        {
            string pass = "";
            if (AdapterDeviceInfo.lpw_flag.Equals("1"))
            {

                LockInputForm lockInputForm = new LockInputForm();
                lockInputForm.Tag = AdapterDeviceInfo;
                lockInputForm.ShowDialog(true, AdapterDeviceInfo);
                if (lockInputForm.DialogResult == DialogResult.OK)
                {
                    if (lockInputForm.LpwCheckResult.Equals(Util.LPW_OK))
                    {
                        pass = lockInputForm.Pass;
                    }
                    else
                    {
                        MessageBox.Show( lpwNgMsg);
                        return;
                    }
                }
                else
                {
                    return;
                }

            }

            HttpAdapterReboot requestAdapterReboot = new HttpAdapterReboot(AdapterDeviceInfo ,pass, true);
            HttpNetworkInfoBase nwi = new HttpNetworkInfoBase();
            requestAdapterReboot.RequestGet(nwi);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the child controls. BeginInit/EndInit and SuspendLayout/ResumeLayout
        /// group the property changes so layout runs once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.labelFWVersion = new Label();
            this.labelIPAddress = new Label();
            this.labelName = new Label();
            this.buttonNetwork = new Button();
            this.buttonFWUpdate = new Button();
            this.pictureBoxImageIcon = new PictureBox();
            this.pictureBoxIcon = new PictureBox();
            this.buttonLookAdapter = new Button();
            this.buttonReboot = new Button();
            ((ISupportInitialize)(this.pictureBoxImageIcon)).BeginInit();
            ((ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new Point(110, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(71, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "機器名称";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new Point(110, 49);
            this.label2.Name = "label2";
            this.label2.Size = new Size(70, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "IPアドレス";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.label3.Location = new Point(110, 78);
            this.label3.Name = "label3";
            this.label3.Size = new Size(149, 15);
            this.label3.TabIndex = 3;
            this.label3.Text = "ファームウェアバージョン";
            // 
            // labelFWVersion
            // 
            this.labelFWVersion.AutoSize = true;
            this.labelFWVersion.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.labelFWVersion.Location = new Point(297, 78);
            this.labelFWVersion.Name = "labelFWVersion";
            this.labelFWVersion.Size = new Size(42, 15);
            this.labelFWVersion.TabIndex = 3;
            this.labelFWVersion.Text = "0.0.1";
            // 
            // labelIPAddress
            // 
            this.labelIPAddress.AutoSize = true;
            this.labelIPAddress.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.labelIPAddress.Location = new Point(297, 49);
            this.labelIPAddress.Name = "labelIPAddress";
            this.labelIPAddress.Size = new Size(73, 15);
            this.labelIPAddress.TabIndex = 3;
            this.labelIPAddress.Text = "127.0.0.1";
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.labelName.Location = new Point(297, 20);
            this.labelName.Name = "labelName";
            this.labelName.Size = new Size(55, 15);
            this.labelName.TabIndex = 3;
            this.labelName.Text = "未設定";
            // 
            // buttonNetwork
            // 
            this.buttonNetwork.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonNetwork.Location = new Point(522, 47);
            this.buttonNetwork.Name = "buttonNetwork";
            this.buttonNetwork.Size = new Size(133, 23);
            this.buttonNetwork.TabIndex = 4;
            this.buttonNetwork.Text = "ネットワーク設定";
            this.buttonNetwork.UseVisualStyleBackColor = true;
            this.buttonNetwork.Click += new EventHandler(this.ButtonNetwork_Click);
            // 
            // buttonFWUpdate
            // 
            this.buttonFWUpdate.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonFWUpdate.Location = new Point(522, 76);
            this.buttonFWUpdate.Name = "buttonFWUpdate";
            this.buttonFWUpdate.Size = new Size(133, 23);
            this.buttonFWUpdate.TabIndex = 5;
            this.buttonFWUpdate.Text = "ファームウエアアップデート";
            this.buttonFWUpdate.UseVisualStyleBackColor = true;
            this.buttonFWUpdate.Click += new EventHandler(this.ButtonFWUpdate_Click);
            // 
            // pictureBoxImageIcon
            // 
            this.pictureBoxImageIcon.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.pictureBoxImageIcon.Image = global::MelvaVel.Properties.Resources.icn_aircon_blue;
            this.pictureBoxImageIcon.Location = new Point(3, 3);
            this.pictureBoxImageIcon.Name = "pictureBoxImageIcon";
            this.pictureBoxImageIcon.Size = new Size(100, 102);
            this.pictureBoxImageIcon.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBoxImageIcon.TabIndex = 0;
            this.pictureBoxImageIcon.TabStop = false;
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.BackColor = Color.Transparent;
            this.pictureBoxIcon.Image = global::MelvaVel.Properties.Resources.btn_topicon_lock;
            this.pictureBoxIcon.Location = new Point(3, 3);
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Size = new Size(100, 102);
            this.pictureBoxIcon.TabIndex = 6;
            this.pictureBoxIcon.TabStop = false;
            // 
            // buttonLookAdapter
            // 
            this.buttonLookAdapter.Location = new Point(522, 18);
            this.buttonLookAdapter.Name = "buttonLookAdapter";
            this.buttonLookAdapter.Size = new Size(133, 23);
            this.buttonLookAdapter.TabIndex = 7;
            this.buttonLookAdapter.Text = "接続確認";
            this.buttonLookAdapter.UseVisualStyleBackColor = true;
            this.buttonLookAdapter.Click += new EventHandler(this.ButtonLookAdapter_Click);
            // 
            // buttonReboot
            // 
            this.buttonReboot.Location = new Point(383, 76);
            this.buttonReboot.Name = "buttonReboot";
            this.buttonReboot.Size = new Size(133, 23);
            this.buttonReboot.TabIndex = 8;
            this.buttonReboot.Text = "再起動";
            this.buttonReboot.UseVisualStyleBackColor = true;
            this.buttonReboot.Visible = false;
            this.buttonReboot.Click += new EventHandler(this.ButtonReboot_Click);
            // 
            // DeviceInfoView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.buttonReboot);
            this.Controls.Add(this.buttonLookAdapter);
            this.Controls.Add(this.pictureBoxIcon);
            this.Controls.Add(this.buttonFWUpdate);
            this.Controls.Add(this.buttonNetwork);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelIPAddress);
            this.Controls.Add(this.labelFWVersion);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pictureBoxImageIcon);
            this.Name = "DeviceInfoView";
            this.Size = new Size(658, 108);
            ((ISupportInitialize)(this.pictureBoxImageIcon)).EndInit();
            ((ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
