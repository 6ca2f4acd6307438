/*
 * Modal dialog that runs a firmware update for one adapter and closes itself when the update
 * finishes. Constructors that take a DeviceInfo call StartUpdate at once. StartUpdate creates an
 * HttpFirmwareUpdate and subscribes to its UpdateEvent before starting it. Progress and end events
 * arrive in HttpFirmwareUpdate_UpdateEvent, which moves control updates and closing onto the UI
 * thread with BeginInvoke. In manual mode every result is reported in a message box. In automatic
 * mode success is silent and failures are shown from a separate thread. Closing the form
 * unsubscribes the handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using CalteRio.Define;
using CalteRio.Utility;
using MelvaVel.Define;
using MelvaVel.Utility;

namespace CalteRio
{
    public class FwUpdateForm : Form
    {
        private DeviceInfo mDeviceInfo = null;
        private HttpFirmwareUpdate mHttpFirmwareUpdate = null;
        private String nameNotSet;
        private String paramNgMsg;
        private String timeOutMsg;
        private String successedMsg;
        /// <summary>
        /// Set only by the two-argument constructor, and before StartUpdate so that the very first
        /// event already sees the mode.
        /// </summary>
        private bool mIsAutomatic = false;

        private IContainer components = null;
        private ProgressBar progressBar1;
        private Label label1;
        private Label label2;

        /// <summary>
        /// Uses the same layout as other language tables: one row per text, column 0 Japanese and
        /// column 1 English. Row 3 differs between the two columns.
        /// </summary>
        private String[,] languageData = {
            { "接続アダプターのファームウェア更新中…",
            "Please wait while the firmware for the adapter is being updated."},
            { "更新中...",
            "Updating..." },
            { "アップデート",
                "Update" },
            { "未設定",
            "Unit name" },
            { MelvaVel.Properties.Wording.ERROR_FWUPDATE_PARAM_NG,
            MelvaVel.Properties.WordingEng.ERROR_FWUPDATE_PARAM_NG },
            { MelvaVel.Properties.Wording.ERROR_FWUPDATE_TIME_OUT,
            MelvaVel.Properties.WordingEng.ERROR_FWUPDATE_TIME_OUT },
            { MelvaVel.Properties.Wording.SUCCESSED_FWUPDATE,
            MelvaVel.Properties.WordingEng.SUCCESSED_FWUPDATE },

        };

        public FwUpdateForm()
        {
            InitializeComponent();
            ChangeLanguage();
           
        }

        public FwUpdateForm( DeviceInfo info)
        {
            InitializeComponent();
            ChangeLanguage();
            // The update begins before the form is shown. Progress events that arrive before the
            // window handle exists are dropped by the IsHandleCreated checks.
            this.StartUpdate(info);
        }
        /// <summary>
        /// FWアップデートフォーム生成処理
        /// </summary>
        /// <param name="info">アプリ情報</param>
        /// <param name="isAutomatic">自動アップデートフラグ(trueの場合自動アップデート)</param>
        public FwUpdateForm(DeviceInfo info ,bool isAutomatic)
        {
            InitializeComponent();
            ChangeLanguage();
            mIsAutomatic = isAutomatic;
            StartUpdate(info);
        }

        private void ChangeLanguage()
        {
            int select_language = MelvaVel.Properties.Settings.Default.SelectLanguage;
            // The designer text is Japanese, so controls are rewritten only for a nonzero
            // language. The cached messages are always set.
            if (select_language > 0)
            {

                label1.Text = languageData[0, select_language];
                label2.Text = languageData[1, select_language];
                Text = languageData[2, select_language];
            }
            nameNotSet = languageData[3, select_language];
            paramNgMsg = languageData[4, select_language];
            timeOutMsg = languageData[5, select_language];
            successedMsg = languageData[6, select_language];
        }

        /// <summary>
        /// Resets progress to 0. It looks up the firmware kind for the device and gives the updater
        /// a "conf" folder under the application directory. The handler is attached before Update()
        /// so that no early event is missed.
        /// </summary>
        private void StartUpdate(DeviceInfo info)
        {
            mDeviceInfo = info;
            FirmwareKind kind = LocalFirmware.GetFirmwareKind(mDeviceInfo);

            progressBar1.Value = 0;
            mHttpFirmwareUpdate = new HttpFirmwareUpdate(kind, mDeviceInfo, Path.Combine(Application.StartupPath, "conf"));
            mHttpFirmwareUpdate.UpdateEvent += HttpFirmwareUpdate_UpdateEvent;
            mHttpFirmwareUpdate.Update();

        }

        /// <summary>
        /// FWアップデートイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HttpFirmwareUpdate_UpdateEvent(object sender, HttpFirmwareUpdate.UpdateEventArgs e)
        {
            // Control changes are queued with BeginInvoke so they run on the UI thread, whichever
            // thread raises the event.
            if (mIsAutomatic == false)
            {
                // In manual mode, any status other than Progress is treated as the end of the
                // update.
                if (e.Status == HttpFirmwareUpdate.UpdateStatus.Progress)
                {
                    if (this.IsHandleCreated)
                    {
                        this.BeginInvoke((MethodInvoker)delegate ()
                        {
                            this.progressBar1.Value = e.Progress;
                        });
                    }
                }
                else
                {
                    // "OK" shows the success message and "PARAM NG" shows the parameter error. Any
                    // other result, including null, shows the timeout message.
                    switch (e.Result)
                    {
                        case "OK": 
                            MessageBox.Show(successedMsg); 
                            break;
                        case "PARAM NG":
                            MessageBox.Show(paramNgMsg);
                            break;
                        default: 
                            MessageBox.Show(timeOutMsg); 
                            break;
                    }

                    // MessageBox.Show blocks, so the close is queued only after the user has
                    // dismissed the message.
                    if (this.IsHandleCreated)
                    {
                        this.BeginInvoke((MethodInvoker)delegate ()
                        {
                            this.Close();
                        });
                    }
                }
            }
            else
            {
                // In automatic mode only Progress and End are handled, and any other status is
                // ignored.
                if (e.Status == HttpFirmwareUpdate.UpdateStatus.Progress)
                {
                    if (this.IsHandleCreated)
                    {
                        this.BeginInvoke((MethodInvoker)delegate ()
                        {
                            System.Console.WriteLine("***Progrss updated = {0}", e.Progress);
                            this.progressBar1.Value = e.Progress;
                        });
                    }
                }
                else if (e.Status == HttpFirmwareUpdate.UpdateStatus.End)
                {
                    // メッセージ表示しないとデッドロックにはまって動かなくなったので、別スレッドでメッセージボックスを表示させる。
                    new Thread(new ThreadStart(delegate ()
                    {
                        String personal_name;
                        if (mDeviceInfo.name.Equals(String.Empty))
                        {
                            personal_name = nameNotSet;
                        }
                        else
                        {
                            personal_name = mDeviceInfo.name;
                        }

                        // Success shows nothing in automatic mode. Only the two failure cases pop
                        // up a message.
                        switch (e.Result)
                        {
                            case "OK":
                                break;
                            case "PARAM NG":
                                MessageBox.Show(paramNgMsg);
                                break;
                            default:
                                MessageBox.Show(timeOutMsg);
                                break;
                        }
                    })).Start();

                    // The close is queued without waiting for the message thread, so the form can
                    // close while a failure message is still open.
                    if (this.IsHandleCreated)
                    {
                        this.BeginInvoke((MethodInvoker)delegate ()
                        {
                            System.Console.WriteLine("***Firmware update finished.***");
                            LogUtil.WriteLine(this.GetType().FullName, "***Firmware update finished.***");
                            this.Close();
                        });
                    }
                }
            }
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Detaches the handler so events raised after closing no longer touch this form's
        /// controls.
        /// </summary>
        private void FwUpdateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            mHttpFirmwareUpdate.UpdateEvent -= HttpFirmwareUpdate_UpdateEvent;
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
        /// ControlBox is false and no close button is created, so the form closes only through the
        /// event handler's Close calls. The progress bar starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar1 = new ProgressBar();
            this.label1 = new Label();
            this.label2 = new Label();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new Point(340, 12);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(47, 23);
            this.progressBar1.TabIndex = 3;
            this.progressBar1.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new Point(10, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(192, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "接続アダプターのファームウェア更新中…";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("MS UI Gothic", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new Point(38, 35);
            this.label2.Margin = new Padding(3);
            this.label2.Name = "label2";
            this.label2.Size = new Size(84, 19);
            this.label2.TabIndex = 4;
            this.label2.Text = "更新中...";
            // 
            // FwUpdateForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(399, 66);
            this.ControlBox = false;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new Size(415, 125);
            this.MinimizeBox = false;
            this.Name = "FwUpdateForm";
            this.ShowIcon = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "アップデート";
            this.FormClosing += new FormClosingEventHandler(this.FwUpdateForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
