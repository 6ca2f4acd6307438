/*
 * Shows a message for a fixed 30 seconds while adapters restart, then closes itself. The title-bar
 * control box is hidden, so the user cannot close it from there.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CalteRio
{
    /// <summary>
    /// 全アダプターのアップデート後、アダプターの再起動を待つ
    /// </summary>
    public class WaitForm : Form
    {
        /// <summary>再起動待ち時間(ミリ秒)</summary>
        private const int WAIT_TIME = 30 * 1000;

        private IContainer components = null;
        private Label label1;
        private Timer timerWait;

        private String[,] languageData = {
            { "アダプターの再起動を待っています…",
            "Waiting for the adapters to restart..." },
            { "お待ちください",
            "Please wait" },
        };

        public WaitForm()
        {
            InitializeComponent();
            ChangeLanguage();
            // The timer fires after WAIT_TIME milliseconds. The countdown starts here in the
            // constructor, not when the form is shown.
            timerWait.Interval = WAIT_TIME;
            timerWait.Start();
        }

        private void ChangeLanguage()
        {
            int select_language = MelvaVel.Properties.Settings.Default.SelectLanguage;
            if (select_language > 0)
            {
                label1.Text = languageData[0, select_language];
                Text = languageData[1, select_language];
            }
        }

        private void TimerWait_Tick(object sender, EventArgs e)
        {
            // Stopping the timer first keeps a second tick from arriving while Close runs.
            timerWait.Stop();
            Close();
        }

        /// <summary>
        /// components owns timerWait here, so disposing the form also disposes the timer.
        /// </summary>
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
            this.components = new Container();
            this.label1 = new Label();
            this.timerWait = new Timer(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new Point(10, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(190, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "アダプターの再起動を待っています…";
            // 
            // timerWait
            // 
            this.timerWait.Tick += new EventHandler(this.TimerWait_Tick);
            // 
            // WaitForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(319, 52);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaitForm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "お待ちください";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
