namespace MixingConsole.Controls
{
    partial class BitCheckBox
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose( bool disposing )
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.chk7 = new System.Windows.Forms.CheckBox();
            this.chk6 = new System.Windows.Forms.CheckBox();
            this.chk5 = new System.Windows.Forms.CheckBox();
            this.chk4 = new System.Windows.Forms.CheckBox();
            this.chk3 = new System.Windows.Forms.CheckBox();
            this.chk2 = new System.Windows.Forms.CheckBox();
            this.chk1 = new System.Windows.Forms.CheckBox();
            this.chk0 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chk7
            // 
            this.chk7.Appearance = System.Windows.Forms.Appearance.Button;
            this.chk7.Dock = System.Windows.Forms.DockStyle.Left;
            this.chk7.Location = new System.Drawing.Point(0, 0);
            this.chk7.Margin = new System.Windows.Forms.Padding(0);
            this.chk7.Name = "chk7";
            this.chk7.Size = new System.Drawing.Size(34, 30);
            this.chk7.TabIndex = 0;
            this.chk7.Text = "bit7";
            this.chk7.UseVisualStyleBackColor = true;
            this.chk7.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            this.chk7.SizeChanged += new System.EventHandler(this.chk_SizeChanged);
            // 
            // chk6
            // 
            this.chk6.Appearance = System.Windows.Forms.Appearance.Button;
            this.chk6.Dock = System.Windows.Forms.DockStyle.Left;
            this.chk6.Location = new System.Drawing.Point(34, 0);
            this.chk6.Margin = new System.Windows.Forms.Padding(0);
            this.chk6.Name = "chk6";
            this.chk6.Size = new System.Drawing.Size(34, 30);
            this.chk6.TabIndex = 1;
            this.chk6.Text = "bit6";
            this.chk6.UseVisualStyleBackColor = true;
            this.chk6.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            this.chk6.SizeChanged += new System.EventHandler(this.chk_SizeChanged);
            // 
            // chk5
            // 
            this.chk5.Appearance = System.Windows.Forms.Appearance.Button;
            this.chk5.Dock = System.Windows.Forms.DockStyle.Left;
            this.chk5.Location = new System.Drawing.Point(68, 0);
            this.chk5.Margin = new System.Windows.Forms.Padding(0);
            this.chk5.Name = "chk5";
            this.chk5.Size = new System.Drawing.Size(34, 30);
            this.chk5.TabIndex = 2;
            this.chk5.Text = "bit5";
            this.chk5.UseVisualStyleBackColor = true;
            this.chk5.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            this.chk5.SizeChanged += new System.EventHandler(this.chk_SizeChanged);
            // 
            // chk4
            // 
            this.chk4.Appearance = System.Windows.Forms.Appearance.Button;
            this.chk4.Dock = System.Windows.Forms.DockStyle.Left;
            this.chk4.Location = new System.Drawing.Point(102, 0);
            this.chk4.Margin = new System.Windows.Forms.Padding(0);
            this.chk4.Name = "chk4";
            this.chk4.Size = new System.Drawing.Size(34, 30);
            this.chk4.TabIndex = 3;
            this.chk4.Text = "bit4";
            this.chk4.UseVisualStyleBackColor = true;
            this.chk4.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            this.chk4.SizeChanged += new System.EventHandler(this.chk_SizeChanged);
            // 
            // chk3
            // 
            this.chk3.Appearance = System.Windows.Forms.Appearance.Button;
            this.chk3.Dock = System.Windows.Forms.DockStyle.Left;
            this.chk3.Location = new System.Drawing.Point(136, 0);
            this.chk3.Margin = new System.Windows.Forms.Padding(0);
            this.chk3.Name = "chk3";
            this.chk3.Size = new System.Drawing.Size(34, 30);
            this.chk3.TabIndex = 4;
            this.chk3.Text = "bit3";
            this.chk3.UseVisualStyleBackColor = true;
            this.chk3.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            this.chk3.SizeChanged += new System.EventHandler(this.chk_SizeChanged);
            // 
            // chk2
            // 
            this.chk2.Appearance = System.Windows.Forms.Appearance.Button;
            this.chk2.Dock = System.Windows.Forms.DockStyle.Left;
            this.chk2.Location = new System.Drawing.Point(170, 0);
            this.chk2.Margin = new System.Windows.Forms.Padding(0);
            this.chk2.Name = "chk2";
            this.chk2.Size = new System.Drawing.Size(34, 30);
            this.chk2.TabIndex = 5;
            this.chk2.Text = "bit2";
            this.chk2.UseVisualStyleBackColor = true;
            this.chk2.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            this.chk2.SizeChanged += new System.EventHandler(this.chk_SizeChanged);
            // 
            // chk1
            // 
            this.chk1.Appearance = System.Windows.Forms.Appearance.Button;
            this.chk1.Dock = System.Windows.Forms.DockStyle.Left;
            this.chk1.Location = new System.Drawing.Point(204, 0);
            this.chk1.Margin = new System.Windows.Forms.Padding(0);
            this.chk1.Name = "chk1";
            this.chk1.Size = new System.Drawing.Size(34, 30);
            this.chk1.TabIndex = 6;
            this.chk1.Text = "bit1";
            this.chk1.UseVisualStyleBackColor = true;
            this.chk1.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            this.chk1.SizeChanged += new System.EventHandler(this.chk_SizeChanged);
            // 
            // chk0
            // 
            this.chk0.Appearance = System.Windows.Forms.Appearance.Button;
            this.chk0.Dock = System.Windows.Forms.DockStyle.Left;
            this.chk0.Location = new System.Drawing.Point(238, 0);
            this.chk0.Margin = new System.Windows.Forms.Padding(0);
            this.chk0.Name = "chk0";
            this.chk0.Size = new System.Drawing.Size(34, 30);
            this.chk0.TabIndex = 7;
            this.chk0.Text = "bit0";
            this.chk0.UseVisualStyleBackColor = true;
            this.chk0.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            this.chk0.SizeChanged += new System.EventHandler(this.chk_SizeChanged);
            // 
            // BitCheckBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chk0);
            this.Controls.Add(this.chk1);
            this.Controls.Add(this.chk2);
            this.Controls.Add(this.chk3);
            this.Controls.Add(this.chk4);
            this.Controls.Add(this.chk5);
            this.Controls.Add(this.chk6);
            this.Controls.Add(this.chk7);
            this.Name = "BitCheckBox";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.Size = new System.Drawing.Size(272, 30);
            this.SizeChanged += new System.EventHandler(this.BitCheckBox_SizeChanged);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox chk7;
        private System.Windows.Forms.CheckBox chk6;
        private System.Windows.Forms.CheckBox chk5;
        private System.Windows.Forms.CheckBox chk4;
        private System.Windows.Forms.CheckBox chk3;
        private System.Windows.Forms.CheckBox chk2;
        private System.Windows.Forms.CheckBox chk1;
        private System.Windows.Forms.CheckBox chk0;


    }
}
