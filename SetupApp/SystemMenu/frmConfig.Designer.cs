namespace MixingConsole.SetupApp.SystemMenu
{
    partial class frmConfig
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cboConsole2 = new MixingConsole.Controls.ReadOnlyComboBox();
            this.cboConsole1 = new MixingConsole.Controls.ReadOnlyComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rbtSwitchbackMode2 = new System.Windows.Forms.RadioButton();
            this.rbtSwitchbackMode1 = new System.Windows.Forms.RadioButton();
            this.label8 = new System.Windows.Forms.Label();
            this.cboSync2 = new MixingConsole.Controls.ExComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cboSync1 = new MixingConsole.Controls.ExComboBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.rbtSyncExternal = new System.Windows.Forms.RadioButton();
            this.rbtSyncInternal = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rbtConsoleBkupAuto = new System.Windows.Forms.RadioButton();
            this.rbtConsoleBkupManu = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbtConsoleSystemAuto = new System.Windows.Forms.RadioButton();
            this.rbtConsoleSystemManu = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlBaseFormBottom.SuspendLayout();
            this.pnlBaseFormCenter.SuspendLayout();
            this.pnlBaseFormBottomRight.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlBaseFormBottom
            // 
            this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 320);
            this.pnlBaseFormBottom.Size = new System.Drawing.Size(328, 35);
            this.pnlBaseFormBottom.TabIndex = 1;
            // 
            // pnlBaseFormCenter
            // 
            this.pnlBaseFormCenter.Controls.Add(this.groupBox3);
            this.pnlBaseFormCenter.Controls.Add(this.groupBox1);
            this.pnlBaseFormCenter.Controls.Add(this.groupBox2);
            this.pnlBaseFormCenter.Size = new System.Drawing.Size(328, 320);
            this.pnlBaseFormCenter.TabIndex = 0;
            // 
            // pnlBaseFormBottomRight
            // 
            this.pnlBaseFormBottomRight.Location = new System.Drawing.Point(151, 0);
            this.pnlBaseFormBottomRight.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.TabIndex = 1;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cboConsole2);
            this.groupBox3.Controls.Add(this.cboConsole1);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Location = new System.Drawing.Point(12, 236);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(305, 72);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "TB MIC INPUT";
            // 
            // cboConsole2
            // 
            this.cboConsole2.BackColor = System.Drawing.SystemColors.Window;
            this.cboConsole2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboConsole2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboConsole2.Enabled = false;
            this.cboConsole2.FormattingEnabled = true;
            this.cboConsole2.Location = new System.Drawing.Point(127, 44);
            this.cboConsole2.Name = "cboConsole2";
            this.cboConsole2.ReadOnly = true;
            this.cboConsole2.Size = new System.Drawing.Size(112, 20);
            this.cboConsole2.TabIndex = 9;
            this.cboConsole2.Visible = false;
            // 
            // cboConsole1
            // 
            this.cboConsole1.BackColor = System.Drawing.SystemColors.Window;
            this.cboConsole1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboConsole1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboConsole1.FormattingEnabled = true;
            this.cboConsole1.Location = new System.Drawing.Point(127, 18);
            this.cboConsole1.Name = "cboConsole1";
            this.cboConsole1.ReadOnly = true;
            this.cboConsole1.Size = new System.Drawing.Size(112, 20);
            this.cboConsole1.TabIndex = 8;
            this.cboConsole1.Click += new System.EventHandler(this.cboConsole1_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Enabled = false;
            this.label6.Location = new System.Drawing.Point(6, 47);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(63, 12);
            this.label6.TabIndex = 2;
            this.label6.Text = "CONSOLE2";
            this.label6.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 21);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(63, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "CONSOLE1";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.panel2);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.cboSync2);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.cboSync1);
            this.groupBox2.Controls.Add(this.panel5);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Location = new System.Drawing.Point(12, 92);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(304, 136);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "SYNC";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rbtSwitchbackMode2);
            this.panel2.Controls.Add(this.rbtSwitchbackMode1);
            this.panel2.Location = new System.Drawing.Point(127, 20);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(173, 23);
            this.panel2.TabIndex = 0;
            // 
            // rbtSwitchbackMode2
            // 
            this.rbtSwitchbackMode2.AutoSize = true;
            this.rbtSwitchbackMode2.Location = new System.Drawing.Point(87, 3);
            this.rbtSwitchbackMode2.Name = "rbtSwitchbackMode2";
            this.rbtSwitchbackMode2.Size = new System.Drawing.Size(65, 16);
            this.rbtSwitchbackMode2.TabIndex = 0;
            this.rbtSwitchbackMode2.TabStop = true;
            this.rbtSwitchbackMode2.Text = "MODE 2";
            this.rbtSwitchbackMode2.UseVisualStyleBackColor = true;
            // 
            // rbtSwitchbackMode1
            // 
            this.rbtSwitchbackMode1.AutoSize = true;
            this.rbtSwitchbackMode1.Checked = true;
            this.rbtSwitchbackMode1.Location = new System.Drawing.Point(3, 3);
            this.rbtSwitchbackMode1.Name = "rbtSwitchbackMode1";
            this.rbtSwitchbackMode1.Size = new System.Drawing.Size(65, 16);
            this.rbtSwitchbackMode1.TabIndex = 1;
            this.rbtSwitchbackMode1.TabStop = true;
            this.rbtSwitchbackMode1.Text = "MODE 1";
            this.rbtSwitchbackMode1.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 25);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(82, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "SWITCH BACK";
            // 
            // cboSync2
            // 
            this.cboSync2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboSync2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSync2.FormattingEnabled = true;
            this.cboSync2.Items.AddRange(new object[] {
            "OFF",
            "VIDEO",
            "WORD",
            "AES-3id",
            "AES3"});
            this.cboSync2.Location = new System.Drawing.Point(127, 102);
            this.cboSync2.Name = "cboSync2";
            this.cboSync2.Size = new System.Drawing.Size(112, 20);
            this.cboSync2.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 105);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(91, 12);
            this.label5.TabIndex = 3;
            this.label5.Text = "SYNC2 SOURCE";
            // 
            // cboSync1
            // 
            this.cboSync1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboSync1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSync1.FormattingEnabled = true;
            this.cboSync1.Items.AddRange(new object[] {
            "OFF",
            "VIDEO",
            "WORD",
            "AES-3id",
            "AES3"});
            this.cboSync1.Location = new System.Drawing.Point(127, 76);
            this.cboSync1.Name = "cboSync1";
            this.cboSync1.Size = new System.Drawing.Size(112, 20);
            this.cboSync1.TabIndex = 6;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.rbtSyncExternal);
            this.panel5.Controls.Add(this.rbtSyncInternal);
            this.panel5.Location = new System.Drawing.Point(127, 48);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(173, 23);
            this.panel5.TabIndex = 1;
            // 
            // rbtSyncExternal
            // 
            this.rbtSyncExternal.AutoSize = true;
            this.rbtSyncExternal.Location = new System.Drawing.Point(87, 3);
            this.rbtSyncExternal.Name = "rbtSyncExternal";
            this.rbtSyncExternal.Size = new System.Drawing.Size(81, 16);
            this.rbtSyncExternal.TabIndex = 1;
            this.rbtSyncExternal.TabStop = true;
            this.rbtSyncExternal.Text = "EXTERNAL";
            this.rbtSyncExternal.UseVisualStyleBackColor = true;
            this.rbtSyncExternal.CheckedChanged += new System.EventHandler(this.rbtSyncExternal_CheckedChanged);
            // 
            // rbtSyncInternal
            // 
            this.rbtSyncInternal.AutoSize = true;
            this.rbtSyncInternal.Checked = true;
            this.rbtSyncInternal.Location = new System.Drawing.Point(3, 3);
            this.rbtSyncInternal.Name = "rbtSyncInternal";
            this.rbtSyncInternal.Size = new System.Drawing.Size(78, 16);
            this.rbtSyncInternal.TabIndex = 0;
            this.rbtSyncInternal.TabStop = true;
            this.rbtSyncInternal.Text = "INTERNAL";
            this.rbtSyncInternal.UseVisualStyleBackColor = true;
            this.rbtSyncInternal.CheckedChanged += new System.EventHandler(this.rbtSyncInternal_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "SYNC1 SOURCE";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 53);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(106, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "SYNC REFERENCE";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panel3);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(305, 74);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "CHANGE OVER MODE";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.rbtConsoleBkupAuto);
            this.panel3.Controls.Add(this.rbtConsoleBkupManu);
            this.panel3.Location = new System.Drawing.Point(127, 45);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(161, 23);
            this.panel3.TabIndex = 2;
            // 
            // rbtConsoleBkupAuto
            // 
            this.rbtConsoleBkupAuto.AutoSize = true;
            this.rbtConsoleBkupAuto.Location = new System.Drawing.Point(87, 3);
            this.rbtConsoleBkupAuto.Name = "rbtConsoleBkupAuto";
            this.rbtConsoleBkupAuto.Size = new System.Drawing.Size(54, 16);
            this.rbtConsoleBkupAuto.TabIndex = 3;
            this.rbtConsoleBkupAuto.TabStop = true;
            this.rbtConsoleBkupAuto.Text = "AUTO";
            this.rbtConsoleBkupAuto.UseVisualStyleBackColor = true;
            // 
            // rbtConsoleBkupManu
            // 
            this.rbtConsoleBkupManu.AutoSize = true;
            this.rbtConsoleBkupManu.Checked = true;
            this.rbtConsoleBkupManu.Location = new System.Drawing.Point(3, 3);
            this.rbtConsoleBkupManu.Name = "rbtConsoleBkupManu";
            this.rbtConsoleBkupManu.Size = new System.Drawing.Size(70, 16);
            this.rbtConsoleBkupManu.TabIndex = 2;
            this.rbtConsoleBkupManu.TabStop = true;
            this.rbtConsoleBkupManu.Text = "MANUAL";
            this.rbtConsoleBkupManu.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbtConsoleSystemAuto);
            this.panel1.Controls.Add(this.rbtConsoleSystemManu);
            this.panel1.Location = new System.Drawing.Point(127, 19);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(161, 23);
            this.panel1.TabIndex = 1;
            // 
            // rbtConsoleSystemAuto
            // 
            this.rbtConsoleSystemAuto.AutoSize = true;
            this.rbtConsoleSystemAuto.Location = new System.Drawing.Point(87, 3);
            this.rbtConsoleSystemAuto.Name = "rbtConsoleSystemAuto";
            this.rbtConsoleSystemAuto.Size = new System.Drawing.Size(54, 16);
            this.rbtConsoleSystemAuto.TabIndex = 1;
            this.rbtConsoleSystemAuto.TabStop = true;
            this.rbtConsoleSystemAuto.Text = "AUTO";
            this.rbtConsoleSystemAuto.UseVisualStyleBackColor = true;
            // 
            // rbtConsoleSystemManu
            // 
            this.rbtConsoleSystemManu.AutoSize = true;
            this.rbtConsoleSystemManu.Checked = true;
            this.rbtConsoleSystemManu.Location = new System.Drawing.Point(3, 3);
            this.rbtConsoleSystemManu.Name = "rbtConsoleSystemManu";
            this.rbtConsoleSystemManu.Size = new System.Drawing.Size(70, 16);
            this.rbtConsoleSystemManu.TabIndex = 0;
            this.rbtConsoleSystemManu.TabStop = true;
            this.rbtConsoleSystemManu.Text = "MANUAL";
            this.rbtConsoleSystemManu.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(115, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "BKUP DSP(DSP N+1)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "SYSTEM PRI/SEC";
            // 
            // frmConfig
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(328, 355);
            this.Name = "frmConfig";
            this.Text = "SETUP MENU > SYSTEM > CONFIG";
            this.pnlBaseFormBottom.ResumeLayout(false);
            this.pnlBaseFormCenter.ResumeLayout(false);
            this.pnlBaseFormBottomRight.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox2;
        private Controls.ExComboBox cboSync2;
        private System.Windows.Forms.Label label5;
        private Controls.ExComboBox cboSync1;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.RadioButton rbtSyncExternal;
        private System.Windows.Forms.RadioButton rbtSyncInternal;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.RadioButton rbtConsoleBkupAuto;
        private System.Windows.Forms.RadioButton rbtConsoleBkupManu;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rbtConsoleSystemAuto;
        private System.Windows.Forms.RadioButton rbtConsoleSystemManu;
        private Controls.ReadOnlyComboBox cboConsole1;
        private Controls.ReadOnlyComboBox cboConsole2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton rbtSwitchbackMode2;
        private System.Windows.Forms.RadioButton rbtSwitchbackMode1;
        private System.Windows.Forms.Label label8;
    }
}
