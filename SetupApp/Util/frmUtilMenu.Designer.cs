namespace MixingConsole.SetupApp.Util {
	partial class frmUtilMenu {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.btnOperation = new System.Windows.Forms.Button();
			this.btnDownMix = new System.Windows.Forms.Button();
			this.btnTb = new System.Windows.Forms.Button();
			this.btnOsc = new System.Windows.Forms.Button();
			this.btnAdminLock = new System.Windows.Forms.Button();
			this.pnlBaseFormBottom.SuspendLayout();
			this.pnlBaseFormCenter.SuspendLayout();
			this.pnlBaseFormBottomRight.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Visible = false;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(81, 0);
			// 
			// pnlBaseFormBottom
			// 
			this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 135);
			this.pnlBaseFormBottom.Size = new System.Drawing.Size(312, 35);
			this.pnlBaseFormBottom.TabIndex = 4;
			// 
			// pnlBaseFormCenter
			// 
			this.pnlBaseFormCenter.Controls.Add(this.btnAdminLock);
			this.pnlBaseFormCenter.Controls.Add(this.btnOperation);
			this.pnlBaseFormCenter.Controls.Add(this.btnDownMix);
			this.pnlBaseFormCenter.Controls.Add(this.btnTb);
			this.pnlBaseFormCenter.Controls.Add(this.btnOsc);
			this.pnlBaseFormCenter.Size = new System.Drawing.Size(312, 135);
			this.pnlBaseFormCenter.TabIndex = 0;
			// 
			// pnlBaseFormBottomRight
			// 
			this.pnlBaseFormBottomRight.Location = new System.Drawing.Point(135, 0);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(81, 0);
			this.btnClose.Visible = true;
			// 
			// btnOperation
			// 
			this.btnOperation.Location = new System.Drawing.Point(156, 54);
			this.btnOperation.Name = "btnOperation";
			this.btnOperation.Size = new System.Drawing.Size(138, 36);
			this.btnOperation.TabIndex = 3;
			this.btnOperation.Text = "OPERATION/DISPLAY MODE";
			this.btnOperation.UseVisualStyleBackColor = true;
			this.btnOperation.Click += new System.EventHandler(this.btnOperation_Click);
			// 
			// btnDownMix
			// 
			this.btnDownMix.Location = new System.Drawing.Point(12, 54);
			this.btnDownMix.Name = "btnDownMix";
			this.btnDownMix.Size = new System.Drawing.Size(138, 36);
			this.btnDownMix.TabIndex = 2;
			this.btnDownMix.Text = "DOWNMIX";
			this.btnDownMix.UseVisualStyleBackColor = true;
			this.btnDownMix.Click += new System.EventHandler(this.btnDownMix_Click);
			// 
			// btnTb
			// 
			this.btnTb.Location = new System.Drawing.Point(156, 12);
			this.btnTb.Name = "btnTb";
			this.btnTb.Size = new System.Drawing.Size(138, 36);
			this.btnTb.TabIndex = 1;
			this.btnTb.Text = "TB INHIBIT";
			this.btnTb.UseVisualStyleBackColor = true;
			this.btnTb.Click += new System.EventHandler(this.btnTb_Click);
			// 
			// btnOsc
			// 
			this.btnOsc.Location = new System.Drawing.Point(12, 12);
			this.btnOsc.Name = "btnOsc";
			this.btnOsc.Size = new System.Drawing.Size(138, 36);
			this.btnOsc.TabIndex = 0;
			this.btnOsc.Text = "OSC INHIBIT";
			this.btnOsc.UseVisualStyleBackColor = true;
			this.btnOsc.Click += new System.EventHandler(this.btnOsc_Click);
			// 
			// btnAdminLock
			// 
			this.btnAdminLock.Location = new System.Drawing.Point(12, 96);
			this.btnAdminLock.Name = "btnAdminLock";
			this.btnAdminLock.Size = new System.Drawing.Size(138, 36);
			this.btnAdminLock.TabIndex = 4;
			this.btnAdminLock.Text = "ADMIN LOCK";
			this.btnAdminLock.UseVisualStyleBackColor = true;
			this.btnAdminLock.Click += new System.EventHandler(this.btnAdminLock_Click);
			// 
			// frmUtilMenu
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(312, 170);
			this.Name = "frmUtilMenu";
			this.ShowOkCancel = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "SETUP MENU > UTIL";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmUtil_FormClosing);
			this.pnlBaseFormBottom.ResumeLayout(false);
			this.pnlBaseFormCenter.ResumeLayout(false);
			this.pnlBaseFormBottomRight.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.Button btnOperation;
		private System.Windows.Forms.Button btnDownMix;
		private System.Windows.Forms.Button btnTb;
		private System.Windows.Forms.Button btnOsc;
		private System.Windows.Forms.Button btnAdminLock;
	}
}
