/*
 * Asks for the unit lock password and, when requested, checks it against an adapter before
 * closing. Callers use the ShowDialog(bool, DeviceInfo) overload, which stores the check flag and
 * the target adapter before the modal loop starts. OK then either closes at once, or disables the
 * controls and starts Util.LpwCheck. That call's callback records the adapter's verdict in
 * LpwCheckResult and closes the dialog on the UI thread. Pass holds the typed text once OK is
 * pressed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CalteRio.Define;
using CalteRio.Utility;

namespace CalteRio
{
    /// <summary>
    /// 機器ロック設定のパスワード入力
    /// </summary>
    public class LockInputForm : Form
    {
        /// <summary>入力されたパスワード</summary>
        public string Pass = "";

        /// <summary>パスワード確認の結果(Util.LPW_OK / Util.LPW_NG)</summary>
        public string LpwCheckResult = "";

        /// <summary>
        /// Only the ShowDialog overload sets this; the plain ShowDialog leaves it false, so OK then
        /// closes without any adapter check.
        /// </summary>
        private bool mIsCheck = false;
        private DeviceInfo mDeviceInfo = null;

        private IContainer components = null;
        private Label label1;
        private TextBox textBoxPassword;
        private Button buttonOK;
        private Button buttonCancel;

        private String[,] languageData = {
            { "機器ロック設定のパスワードを入力してください。",
            "Enter the unit lock password." },
            { "キャンセル",
            "Cancel" },
            { "パスワード入力",
            "Password" },
        };

        public LockInputForm()
        {
            InitializeComponent();
            ChangeLanguage();
        }

        private void ChangeLanguage()
        {
            int select_language = MelvaVel.Properties.Settings.Default.SelectLanguage;
            if (select_language > 0)
            {
                label1.Text = languageData[0, select_language];
                buttonCancel.Text = languageData[1, select_language];
                Text = languageData[2, select_language];
            }
        }

        /// <summary>
        /// パスワードを入力させ、isCheckの場合はアダプターで確認する
        /// </summary>
        /// <param name="isCheck">アダプターでパスワードを確認する</param>
        /// <param name="deviceInfo">確認するアダプター</param>
        public DialogResult ShowDialog(bool isCheck, DeviceInfo deviceInfo)
        {
            // Both fields must be set before ShowDialog blocks, because ButtonOK_Click reads them
            // while the dialog is up.
            mIsCheck = isCheck;
            mDeviceInfo = deviceInfo;
            return ShowDialog();
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            Pass = textBoxPassword.Text;
            // Without a check, setting DialogResult on the modal form closes it right away.
            if (!mIsCheck)
            {
                DialogResult = DialogResult.OK;
                return;
            }

            // 確認中は操作不可
            textBoxPassword.Enabled = false;
            buttonOK.Enabled = false;
            buttonCancel.Enabled = false;
            // The verdict arrives later through LpwCheck_Result. Until then the dialog stays open
            // with its controls disabled, so OK cannot start a second check.
            Util.LpwCheck(LpwCheck_Result, mDeviceInfo, Pass);
        }

        /// <summary>
        /// パスワード確認結果(senderがUtil.LPW_OK / Util.LPW_NG)
        /// </summary>
        private void LpwCheck_Result(object sender, EventArgs e)
        {
            // sender carries the verdict string, Util.LPW_OK or Util.LPW_NG.
            LpwCheckResult = (string)sender;
            // BeginInvoke queues the close onto the form's UI thread, whichever thread runs the
            // callback. The dialog returns OK for both verdicts, so callers must read
            // LpwCheckResult to tell them apart.
            BeginInvoke((MethodInvoker)delegate ()
            {
                DialogResult = DialogResult.OK;
            });
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // This is the form's CancelButton, so Esc also ends the dialog with Cancel.
            DialogResult = DialogResult.Cancel;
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
            this.textBoxPassword = new TextBox();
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
            this.label1.Size = new Size(250, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "機器ロック設定のパスワードを入力してください。";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new Point(12, 30);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new Size(295, 19);
            this.textBoxPassword.TabIndex = 1;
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
            // LockInputForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(319, 95);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LockInputForm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "パスワード入力";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
