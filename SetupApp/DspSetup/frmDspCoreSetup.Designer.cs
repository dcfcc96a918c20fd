namespace MixingConsole.SetupApp.DspSetup
{
    partial class frmDspCoreSetup
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.rbtDisable = new System.Windows.Forms.RadioButton();
            this.rbtInt = new System.Windows.Forms.RadioButton();
            this.rbtEnable = new System.Windows.Forms.RadioButton();
            this.rbtMix = new System.Windows.Forms.RadioButton();
            this.cboMixLv = new MixingConsole.Controls.ExComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cboPFL = new MixingConsole.Controls.ExComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbtPostMute = new System.Windows.Forms.RadioButton();
            this.rbtPreMute = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rbtLOddAssign = new System.Windows.Forms.RadioButton();
            this.rbtLRMixAssign = new System.Windows.Forms.RadioButton();
            this.pnlBaseFormBottom.SuspendLayout();
            this.pnlBaseFormCenter.SuspendLayout();
            this.pnlBaseFormBottomRight.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlBaseFormBottom
            // 
            this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 190);
            this.pnlBaseFormBottom.Size = new System.Drawing.Size(525, 35);
            this.pnlBaseFormBottom.TabIndex = 1;
            // 
            // pnlBaseFormCenter
            // 
            this.pnlBaseFormCenter.Controls.Add(this.label1);
            this.pnlBaseFormCenter.Controls.Add(this.cboMixLv);
            this.pnlBaseFormCenter.Controls.Add(this.panel4);
            this.pnlBaseFormCenter.Controls.Add(this.label6);
            this.pnlBaseFormCenter.Controls.Add(this.label5);
            this.pnlBaseFormCenter.Controls.Add(this.panel3);
            this.pnlBaseFormCenter.Controls.Add(this.panel1);
            this.pnlBaseFormCenter.Controls.Add(this.panel2);
            this.pnlBaseFormCenter.Controls.Add(this.label3);
            this.pnlBaseFormCenter.Controls.Add(this.label4);
            this.pnlBaseFormCenter.Controls.Add(this.label2);
            this.pnlBaseFormCenter.Controls.Add(this.cboPFL);
            this.pnlBaseFormCenter.Size = new System.Drawing.Size(525, 190);
            this.pnlBaseFormCenter.TabIndex = 0;
            // 
            // pnlBaseFormBottomRight
            // 
            this.pnlBaseFormBottomRight.Location = new System.Drawing.Point(348, 0);
            this.pnlBaseFormBottomRight.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(123, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "MONO MIX DIM LEVEL";
            // 
            // rbtDisable
            // 
            this.rbtDisable.AutoSize = true;
            this.rbtDisable.Location = new System.Drawing.Point(119, 0);
            this.rbtDisable.Margin = new System.Windows.Forms.Padding(0);
            this.rbtDisable.Name = "rbtDisable";
            this.rbtDisable.Size = new System.Drawing.Size(70, 16);
            this.rbtDisable.TabIndex = 1;
            this.rbtDisable.Text = "DISABLE";
            this.rbtDisable.UseVisualStyleBackColor = true;
            // 
            // rbtInt
            // 
            this.rbtInt.AutoSize = true;
            this.rbtInt.Checked = true;
            this.rbtInt.Location = new System.Drawing.Point(1, 0);
            this.rbtInt.Margin = new System.Windows.Forms.Padding(0);
            this.rbtInt.Name = "rbtInt";
            this.rbtInt.Size = new System.Drawing.Size(41, 16);
            this.rbtInt.TabIndex = 0;
            this.rbtInt.TabStop = true;
            this.rbtInt.Text = "INT";
            this.rbtInt.UseVisualStyleBackColor = true;
            // 
            // rbtEnable
            // 
            this.rbtEnable.AutoSize = true;
            this.rbtEnable.Checked = true;
            this.rbtEnable.Location = new System.Drawing.Point(1, 0);
            this.rbtEnable.Margin = new System.Windows.Forms.Padding(0);
            this.rbtEnable.Name = "rbtEnable";
            this.rbtEnable.Size = new System.Drawing.Size(67, 16);
            this.rbtEnable.TabIndex = 0;
            this.rbtEnable.TabStop = true;
            this.rbtEnable.Text = "ENABLE";
            this.rbtEnable.UseVisualStyleBackColor = true;
            // 
            // rbtMix
            // 
            this.rbtMix.AutoSize = true;
            this.rbtMix.Location = new System.Drawing.Point(119, 0);
            this.rbtMix.Margin = new System.Windows.Forms.Padding(0);
            this.rbtMix.Name = "rbtMix";
            this.rbtMix.Size = new System.Drawing.Size(42, 16);
            this.rbtMix.TabIndex = 1;
            this.rbtMix.Text = "MIX";
            this.rbtMix.UseVisualStyleBackColor = true;
            // 
            // cboMixLv
            // 
            this.cboMixLv.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboMixLv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMixLv.FormattingEnabled = true;
            this.cboMixLv.Items.AddRange(new object[] {
            "3dB + L/R interlock",
            "6dB + L/R interlock",
            "9dB + L/R interlock",
            "12dB + L/R interlock",
            "3dB + L/R 3dB",
            "6dB + L/R 3dB",
            "9dB + L/R 3dB",
            "12dB + L/R 3dB",
            "3dB + L/R 6dB",
            "6dB + L/R 6dB",
            "9dB + L/R 6dB",
            "12dB + L/R 6dB",
            "3dB + L/R 9dB",
            "6dB + L/R 9dB",
            "9dB + L/R 9dB",
            "12dB + L/R 9dB",
            "3dB + L/R 12dB",
            "6dB + L/R 12dB",
            "9dB + L/R 12dB",
            "12dB + L/R 12dB"});
            this.cboMixLv.Location = new System.Drawing.Point(191, 6);
            this.cboMixLv.Name = "cboMixLv";
            this.cboMixLv.Size = new System.Drawing.Size(139, 20);
            this.cboMixLv.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 155);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(47, 12);
            this.label6.TabIndex = 10;
            this.label6.Text = "BT CUT";
            // 
            // cboPFL
            // 
            this.cboPFL.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboPFL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPFL.FormattingEnabled = true;
            this.cboPFL.Items.AddRange(new object[] {
            "INP PRE MODE",
            "INPUT POST MODE",
            "PRE MUTE"});
            this.cboPFL.Location = new System.Drawing.Point(191, 38);
            this.cboPFL.Name = "cboPFL";
            this.cboPFL.Size = new System.Drawing.Size(139, 20);
            this.cboPFL.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 128);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(84, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "EXT INT MODE";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbtPostMute);
            this.panel1.Controls.Add(this.rbtPreMute);
            this.panel1.Location = new System.Drawing.Point(191, 70);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(289, 16);
            this.panel1.TabIndex = 5;
            // 
            // rbtPostMute
            // 
            this.rbtPostMute.AutoSize = true;
            this.rbtPostMute.Location = new System.Drawing.Point(119, 0);
            this.rbtPostMute.Margin = new System.Windows.Forms.Padding(0);
            this.rbtPostMute.Name = "rbtPostMute";
            this.rbtPostMute.Size = new System.Drawing.Size(87, 16);
            this.rbtPostMute.TabIndex = 1;
            this.rbtPostMute.Text = "POST MUTE";
            this.rbtPostMute.UseVisualStyleBackColor = true;
            // 
            // rbtPreMute
            // 
            this.rbtPreMute.AutoSize = true;
            this.rbtPreMute.Checked = true;
            this.rbtPreMute.Location = new System.Drawing.Point(1, 0);
            this.rbtPreMute.Margin = new System.Windows.Forms.Padding(0);
            this.rbtPreMute.Name = "rbtPreMute";
            this.rbtPreMute.Size = new System.Drawing.Size(80, 16);
            this.rbtPreMute.TabIndex = 0;
            this.rbtPreMute.TabStop = true;
            this.rbtPreMute.Text = "PRE MUTE";
            this.rbtPreMute.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(104, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "AUX PRE SOURCE";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.rbtMix);
            this.panel3.Controls.Add(this.rbtInt);
            this.panel3.Location = new System.Drawing.Point(191, 126);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(289, 15);
            this.panel3.TabIndex = 9;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 100);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(165, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "MT ST->MONO ASSIGN MODE";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.rbtDisable);
            this.panel4.Controls.Add(this.rbtEnable);
            this.panel4.Location = new System.Drawing.Point(191, 153);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(289, 16);
            this.panel4.TabIndex = 11;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 41);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "PFL SOURCE";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rbtLOddAssign);
            this.panel2.Controls.Add(this.rbtLRMixAssign);
            this.panel2.Location = new System.Drawing.Point(191, 98);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(289, 16);
            this.panel2.TabIndex = 7;
            // 
            // rbtLOddAssign
            // 
            this.rbtLOddAssign.AutoSize = true;
            this.rbtLOddAssign.Checked = true;
            this.rbtLOddAssign.Location = new System.Drawing.Point(119, 0);
            this.rbtLOddAssign.Margin = new System.Windows.Forms.Padding(0);
            this.rbtLOddAssign.Name = "rbtLOddAssign";
            this.rbtLOddAssign.Size = new System.Drawing.Size(164, 16);
            this.rbtLOddAssign.TabIndex = 1;
            this.rbtLOddAssign.TabStop = true;
            this.rbtLOddAssign.Text = "L->ODD R->EVEN ASSIGN";
            this.rbtLOddAssign.UseVisualStyleBackColor = true;
            // 
            // rbtLRMixAssign
            // 
            this.rbtLRMixAssign.AutoSize = true;
            this.rbtLRMixAssign.Location = new System.Drawing.Point(1, 0);
            this.rbtLRMixAssign.Margin = new System.Windows.Forms.Padding(0);
            this.rbtLRMixAssign.Name = "rbtLRMixAssign";
            this.rbtLRMixAssign.Size = new System.Drawing.Size(105, 16);
            this.rbtLRMixAssign.TabIndex = 0;
            this.rbtLRMixAssign.Text = "LR MIX ASSIGN";
            this.rbtLRMixAssign.UseVisualStyleBackColor = true;
            // 
            // frmDspCoreSetup
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(525, 225);
            this.Name = "frmDspCoreSetup";
            this.Text = "SETUP MENU > DSP SETUP > DSP CORE SETUP";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDspCoreSetup_FormClosed);
            this.pnlBaseFormBottom.ResumeLayout(false);
            this.pnlBaseFormCenter.ResumeLayout(false);
            this.pnlBaseFormCenter.PerformLayout();
            this.pnlBaseFormBottomRight.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rbtDisable;
        private System.Windows.Forms.RadioButton rbtInt;
        private System.Windows.Forms.RadioButton rbtEnable;
        private System.Windows.Forms.RadioButton rbtMix;
        private MixingConsole.Controls.ExComboBox cboMixLv;
        private System.Windows.Forms.Label label6;
        private MixingConsole.Controls.ExComboBox cboPFL;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbtPostMute;
        private System.Windows.Forms.RadioButton rbtPreMute;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton rbtLOddAssign;
        private System.Windows.Forms.RadioButton rbtLRMixAssign;
    }
}
