/*
 * Lets the user pick one of the PC's IPv4 addresses from a drop-down and returns it through the
 * public SelectIpAddress field. The constructor applies the saved display language, fills the list
 * from every network interface's unicast IPv4 addresses, and preselects the caller's current
 * address. OK copies the selection and closes; Cancel closes and leaves the field null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;

namespace CalteRio
{
    /// <summary>
    /// アダプター検索に使用するPCのIPアドレスの選択
    /// </summary>
    public class AppNetworkSettingForm : Form
    {
        /// <summary>選択されたIPアドレス(キャンセル時はnull)</summary>
        public string SelectIpAddress = null;

        private IContainer components = null;
        private Label label1;
        private ComboBox comboBoxIpAddress;
        private Button buttonOK;
        private Button buttonCancel;

        /// <summary>
        /// Each row is one translatable string: column 0 is Japanese and matches the designer text,
        /// column 1 is English, indexed by the saved SelectLanguage value.
        /// </summary>
        private String[,] languageData = {
            { "アダプター検索に使用するIPアドレス",
            "IP address used to search adapters" },
            { "キャンセル",
            "Cancel" },
            { "IP設定",
            "IP settings" },
        };

        public AppNetworkSettingForm(string currentIp)
        {
            InitializeComponent();
            ChangeLanguage();

            // PCのIPv4アドレス一覧
            comboBoxIpAddress.Items.AddRange(NetworkInterface.GetAllNetworkInterfaces()
                .SelectMany(nic => nic.GetIPProperties().UnicastAddresses)
                .Where(adr => adr.Address.AddressFamily == AddressFamily.InterNetwork)
                .Select(adr => (object)adr.Address.ToString())
                .ToArray());
            // If currentIp is null or is not one of the listed addresses, no item ends up
            // selected.
            comboBoxIpAddress.SelectedItem = currentIp;
        }

        private void ChangeLanguage()
        {
            int select_language = MelvaVel.Properties.Settings.Default.SelectLanguage;
            // Zero keeps the Japanese text set by InitializeComponent. The language is read only
            // here, so a change made in OptionForm shows up only on forms created afterwards.
            if (select_language > 0)
            {
                label1.Text = languageData[0, select_language];
                buttonCancel.Text = languageData[1, select_language];
                Text = languageData[2, select_language];
            }
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // This is null when nothing is selected, so the caller sees the same value as after
            // Cancel.
            SelectIpAddress = (string)comboBoxIpAddress.SelectedItem;
            Close();
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.comboBoxIpAddress = new ComboBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new Point(10, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(190, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "アダプター検索に使用するIPアドレス";
            // 
            // comboBoxIpAddress
            // 
            this.comboBoxIpAddress.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxIpAddress.FormattingEnabled = true;
            this.comboBoxIpAddress.Location = new Point(12, 30);
            this.comboBoxIpAddress.Name = "comboBoxIpAddress";
            this.comboBoxIpAddress.Size = new Size(295, 20);
            this.comboBoxIpAddress.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new Point(151, 60);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.ButtonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new Point(232, 60);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.ButtonCancel_Click);
            // 
            // AppNetworkSettingForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(319, 95);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.comboBoxIpAddress);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AppNetworkSettingForm";
            this.ShowIcon = false;
            this.Text = "IP設定";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
