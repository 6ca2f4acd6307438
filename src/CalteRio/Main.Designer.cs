namespace CalteRio
{
    partial class Main
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.searchAdupterBottun = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.button1 = new System.Windows.Forms.Button();
            this.selectIpMenue = new System.Windows.Forms.Label();
            this.buttonReleaseNote = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.buttonOption = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // searchAdupterBottun
            // 
            this.searchAdupterBottun.Location = new System.Drawing.Point(617, 9);
            this.searchAdupterBottun.Name = "searchAdupterBottun";
            this.searchAdupterBottun.Size = new System.Drawing.Size(85, 23);
            this.searchAdupterBottun.TabIndex = 0;
            this.searchAdupterBottun.Text = "アダプター検索";
            this.searchAdupterBottun.UseVisualStyleBackColor = true;
            this.searchAdupterBottun.Click += new System.EventHandler(this.SearchAdupterBottun_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(12, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "検出機器一覧";
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel.AutoScroll = true;
            this.flowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel.Location = new System.Drawing.Point(13, 56);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Size = new System.Drawing.Size(688, 407);
            this.flowLayoutPanel.TabIndex = 3;
            this.flowLayoutPanel.WrapContents = false;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(12, 9);
            this.button1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(85, 23);
            this.button1.TabIndex = 6;
            this.button1.Text = "IP設定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.ToolStripMenuItemIPSetting_Click);
            // 
            // selectIpMenue
            // 
            this.selectIpMenue.AutoSize = true;
            this.selectIpMenue.Location = new System.Drawing.Point(103, 14);
            this.selectIpMenue.Name = "selectIpMenue";
            this.selectIpMenue.Size = new System.Drawing.Size(35, 12);
            this.selectIpMenue.TabIndex = 7;
            this.selectIpMenue.Text = "label2";
            // 
            // buttonReleaseNote
            // 
            this.buttonReleaseNote.Location = new System.Drawing.Point(520, 32);
            this.buttonReleaseNote.Name = "buttonReleaseNote";
            this.buttonReleaseNote.Size = new System.Drawing.Size(85, 23);
            this.buttonReleaseNote.TabIndex = 0;
            this.buttonReleaseNote.Text = "リリースノート";
            this.buttonReleaseNote.UseVisualStyleBackColor = true;
            this.buttonReleaseNote.Visible = false;
            this.buttonReleaseNote.Click += new System.EventHandler(this.ButtonReleaseNote_Click);
            // 
            // button2
            // 
            this.button2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button2.Location = new System.Drawing.Point(360, 9);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(245, 23);
            this.button2.TabIndex = 8;
            this.button2.Text = "全てのアダプターをアップデートする";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.AllUpdate_Click);
            this.button2.Hide();
            // 
            // buttonOption
            // 
            this.buttonOption.Location = new System.Drawing.Point(617, 32);
            this.buttonOption.Name = "buttonOption";
            this.buttonOption.Size = new System.Drawing.Size(85, 23);
            this.buttonOption.TabIndex = 9;
            this.buttonOption.Text = "オプション";
            this.buttonOption.UseVisualStyleBackColor = true;
            this.buttonOption.Click += new System.EventHandler(this.ButtonSetting_Click);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(714, 475);
            this.Controls.Add(this.buttonOption);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.selectIpMenue);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.flowLayoutPanel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonReleaseNote);
            this.Controls.Add(this.searchAdupterBottun);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(730, 513);
            this.MinimumSize = new System.Drawing.Size(730, 513);
            this.Name = "Main";
            this.Load += new System.EventHandler(this.Main_Load);
            this.Text = "";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button searchAdupterBottun;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label selectIpMenue;
        private System.Windows.Forms.Button buttonReleaseNote;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button buttonOption;
    }
}
