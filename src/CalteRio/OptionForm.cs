/*
 * Lets the user switch the display language between Japanese and English and stores the choice in
 * the application settings. The constructor shows the form in the current language and checks the
 * matching radio button. OK writes 0 or 1 and saves it; Cancel closes without touching the
 * setting.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelvaVel.Properties;

namespace CalteRio
{
    /// <summary>
    /// オプション (表示言語の選択)
    /// </summary>
    public class OptionForm : Form
    {
        private IContainer components = null;
        private GroupBox groupBoxLanguage;
        private RadioButton radioButtonJapanese;
        private RadioButton radioButtonEnglish;
        private Button buttonOK;
        private Button buttonCancel;

        private String[,] languageData = {
            { "言語",
            "Language" },
            { "キャンセル",
            "Cancel" },
            { "オプション",
            "Option" },
        };

        public OptionForm()
        {
            InitializeComponent();
            ChangeLanguage();
            // The designer checks Japanese. Checking English here unchecks it, since both buttons
            // sit in the same group box.
            radioButtonEnglish.Checked = Settings.Default.SelectLanguage == 1;
        }

        private void ChangeLanguage()
        {
            int select_language = Settings.Default.SelectLanguage;
            if (select_language > 0)
            {
                groupBoxLanguage.Text = languageData[0, select_language];
                buttonCancel.Text = languageData[1, select_language];
                Text = languageData[2, select_language];
            }
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // 0:日本語, 1:英語
            Settings.Default.SelectLanguage = radioButtonEnglish.Checked ? 1 : 0;
            // Save keeps the value across restarts. The other forms here read it only when
            // constructed, so a form that is already open keeps its text.
            Settings.Default.Save();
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
            this.groupBoxLanguage = new GroupBox();
            this.radioButtonJapanese = new RadioButton();
            this.radioButtonEnglish = new RadioButton();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.groupBoxLanguage.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxLanguage
            // 
            this.groupBoxLanguage.Controls.Add(this.radioButtonJapanese);
            this.groupBoxLanguage.Controls.Add(this.radioButtonEnglish);
            this.groupBoxLanguage.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.groupBoxLanguage.Location = new Point(12, 12);
            this.groupBoxLanguage.Name = "groupBoxLanguage";
            this.groupBoxLanguage.Size = new Size(295, 70);
            this.groupBoxLanguage.TabIndex = 0;
            this.groupBoxLanguage.TabStop = false;
            this.groupBoxLanguage.Text = "言語";
            // 
            // radioButtonJapanese
            // 
            this.radioButtonJapanese.AutoSize = true;
            this.radioButtonJapanese.Checked = true;
            this.radioButtonJapanese.Location = new Point(15, 20);
            this.radioButtonJapanese.Name = "radioButtonJapanese";
            this.radioButtonJapanese.Size = new Size(65, 16);
            this.radioButtonJapanese.TabIndex = 0;
            this.radioButtonJapanese.TabStop = true;
            this.radioButtonJapanese.Text = "日本語";
            this.radioButtonJapanese.UseVisualStyleBackColor = true;
            // 
            // radioButtonEnglish
            // 
            this.radioButtonEnglish.AutoSize = true;
            this.radioButtonEnglish.Location = new Point(15, 42);
            this.radioButtonEnglish.Name = "radioButtonEnglish";
            this.radioButtonEnglish.Size = new Size(65, 16);
            this.radioButtonEnglish.TabIndex = 1;
            this.radioButtonEnglish.Text = "English";
            this.radioButtonEnglish.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new Point(151, 92);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.ButtonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new Point(232, 92);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.ButtonCancel_Click);
            // 
            // OptionForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(319, 127);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBoxLanguage);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionForm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "オプション";
            this.groupBoxLanguage.ResumeLayout(false);
            this.groupBoxLanguage.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
