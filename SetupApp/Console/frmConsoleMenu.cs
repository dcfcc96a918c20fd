/*
 * Shows a small setup menu whose three buttons each send the console a startup request for another
 * setup screen by invoke id, while the menu itself stays open. OK and Cancel are hidden, only
 * Close is shown, and after the base startup has run the form is moved to a fixed menu position.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MixingConsole.Common;
using MixingConsole.Communicate;
using MixingConsole.Data;
using MixingConsole.FrameWork;

namespace MixingConsole.SetupApp.Console
{
    /// <summary>
    /// コンソールメニュー＿起動する処理
    /// </summary>
	public class frmConsoleMenu : MixingConsole.FrameWork.ApplicationForm
	{
		#region 生成・破棄

		/// <summary>
		/// frmConsoleMenuの破棄を行います。
		/// </summary>
		/// <param name="disposing">
		/// マネージ リソースが破棄される場合 true、破棄されない場合は false
		/// </param>
		protected override void Dispose(bool disposing)
		{
			// components is never assigned in this class, so this branch is skipped and the
			// buttons go away with their panel when base.Dispose releases the form's controls.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// frmConsoleMenuのInitializeComponentを行います。
		/// </summary>
		private void InitializeComponent()
		{
			this.btnTouch = new System.Windows.Forms.Button();
			this.btnMoni = new System.Windows.Forms.Button();
			this.btnDefineKey = new System.Windows.Forms.Button();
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
			this.btnCancel.Visible = false;
			// 
			// pnlBaseFormBottom
			// 
			this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 110);
			this.pnlBaseFormBottom.Size = new System.Drawing.Size(312, 35);
			// 
			// pnlBaseFormCenter
			// 
			this.pnlBaseFormCenter.Controls.Add(this.btnDefineKey);
			this.pnlBaseFormCenter.Controls.Add(this.btnTouch);
			this.pnlBaseFormCenter.Controls.Add(this.btnMoni);
			this.pnlBaseFormCenter.Size = new System.Drawing.Size(312, 110);
			this.pnlBaseFormCenter.TabIndex = 0;
			// 
			// pnlBaseFormBottomRight
			// 
			this.pnlBaseFormBottomRight.Location = new System.Drawing.Point(135, 0);
			this.pnlBaseFormBottomRight.TabIndex = 2;
			// 
			// btnClose
			// 
			this.btnClose.Visible = true;
			// 
			// btnTouch
			// 
			this.btnTouch.Location = new System.Drawing.Point(156, 12);
			this.btnTouch.Name = "btnTouch";
			this.btnTouch.Size = new System.Drawing.Size(138, 46);
			this.btnTouch.TabIndex = 1;
			this.btnTouch.Text = "   TOUCH PANEL               BUTTON                 (Only NT880)";
			this.btnTouch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnTouch.UseVisualStyleBackColor = true;
			this.btnTouch.Click += new System.EventHandler(this.btnTouch_Click_1);
			// 
			// btnMoni
			// 
			this.btnMoni.Location = new System.Drawing.Point(12, 12);
			this.btnMoni.Name = "btnMoni";
			this.btnMoni.Size = new System.Drawing.Size(138, 46);
			this.btnMoni.TabIndex = 0;
			this.btnMoni.Text = "MONI SOURCE SW";
			this.btnMoni.UseVisualStyleBackColor = true;
			this.btnMoni.Click += new System.EventHandler(this.btnMoni_Click);
			// 
			// btnDefineKey
			// 
			this.btnDefineKey.Location = new System.Drawing.Point(12, 60);
			this.btnDefineKey.Name = "btnDefineKey";
			this.btnDefineKey.Size = new System.Drawing.Size(138, 46);
			this.btnDefineKey.TabIndex = 2;
			this.btnDefineKey.Text = "      DEFINE KEY               (Only NT660)";
			this.btnDefineKey.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnDefineKey.UseVisualStyleBackColor = true;
			this.btnDefineKey.Click += new System.EventHandler(this.btnDefineKey_Click);
			// 
			// frmConsoleMenu
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(312, 145);
			this.Name = "frmConsoleMenu";
			this.ShowOkCancel = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "SETUP MENU > CONSOLE";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmConsoleMenu_Paint);
			this.pnlBaseFormBottom.ResumeLayout(false);
			this.pnlBaseFormCenter.ResumeLayout(false);
			this.pnlBaseFormBottomRight.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// csの初期化を実行します。
		/// </summary>
		public frmConsoleMenu() : base()
		{
			InitializeComponent();
		}
		#endregion

        protected override ApplicationResult OnStartup()
        {
            Logger.GetInstance().Info("frmConsoleMenu.OnStartup");

            // Base startup runs first so that the location set next replaces any position the base
            // chose.
            ApplicationResult result = base.OnStartup();

            //表示位置変更
            this.Location = Const.DEFAULT_POS_MENU_LV_2;

            // The base result is passed through unchanged; moving the form cannot turn a failed
            // startup into a success.
            return result;
        }

		/// <summary>
		/// Closing this menu asks nothing and goes straight to the base pre-shutdown.
		/// </summary>
		protected override ApplicationResult OnPreShutdown()
		{
			return base.OnPreShutdown();
		}

         #region ボタン

        private void frmConsoleMenu_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// MONIのcontrol画面を起動する
        /// </summary>
        private void btnMoni_Click(object sender, EventArgs e)
        {
            // MONI SOURCE SW
            base.Console.SendApplicationStartup(enInvokeId.ConsoleMonitorSourceSelectForm);
        }

        /// <summary>
        /// The model limit shown in the caption is not checked here; the startup request is sent in
        /// every case.
        /// </summary>
        private void btnTouch_Click_1(object sender, EventArgs e)
        {
            //  TOUCH PANEL BUTTON(Only NT880)
            base.Console.SendApplicationStartup(enInvokeId.ConsoleTouchPanelAssignForm);
        }

        /// <summary>
        /// Like the other buttons, this passes only an invoke id; nothing from this form travels
        /// with the request.
        /// </summary>
        private void btnDefineKey_Click(object sender, EventArgs e)
        {
            //DEFINED KEY(Only NT660)
            base.Console.SendApplicationStartup(enInvokeId.ConsoleUserDefineKeyForm);
        }
       #endregion

		#region コントロール

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btnTouch;
		private System.Windows.Forms.Button btnMoni;
		private System.Windows.Forms.Button btnDefineKey;

		#endregion
    }
}
