/*
 * Shows the release notes, embedded as a resource, in a read-only scrolling text box. The title
 * and the close button are translated when English is selected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CalteRio
{
    /// <summary>
    /// リリースノートの表示
    /// </summary>
    public class ReleaseNotesForm : Form
    {
        private IContainer components = null;
        private TextBox textBoxReleaseNotes;
        private Button buttonClose;

        private String[,] languageData = {
            { "閉じる",
            "Close" },
            { "リリースノート",
            "Release note" },
        };

        public ReleaseNotesForm()
        {
            InitializeComponent();
            ChangeLanguage();
            // Converting CRLF to LF first, and then every LF to the system newline, gives uniform
            // line breaks the multiline TextBox can show. For example, "a\r\nb\nc" becomes
            // "a\nb\nc" and then "a\r\nb\r\nc" on Windows, with no doubled carriage returns.
            textBoxReleaseNotes.Text = MelvaVel.Properties.Resources.ReleaseNotes.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
        }

        private void ChangeLanguage()
        {
            int select_language = MelvaVel.Properties.Settings.Default.SelectLanguage;
            if (select_language > 0)
            {
                buttonClose.Text = languageData[0, select_language];
                Text = languageData[1, select_language];
            }
        }

        private void ButtonClose_Click(object sender, EventArgs e)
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
            this.textBoxReleaseNotes = new TextBox();
            this.buttonClose = new Button();
            this.SuspendLayout();
            // 
            // textBoxReleaseNotes
            // 
            this.textBoxReleaseNotes.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.textBoxReleaseNotes.Location = new Point(12, 12);
            this.textBoxReleaseNotes.Multiline = true;
            this.textBoxReleaseNotes.Name = "textBoxReleaseNotes";
            this.textBoxReleaseNotes.ReadOnly = true;
            this.textBoxReleaseNotes.ScrollBars = ScrollBars.Vertical;
            this.textBoxReleaseNotes.Size = new Size(460, 300);
            this.textBoxReleaseNotes.TabIndex = 0;
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new Point(397, 322);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(75, 23);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "閉じる";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new EventHandler(this.ButtonClose_Click);
            // 
            // ReleaseNotesForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(484, 357);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.textBoxReleaseNotes);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReleaseNotesForm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "リリースノート";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
