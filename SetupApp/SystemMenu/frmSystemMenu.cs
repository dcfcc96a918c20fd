/*
 * Second-level SETUP MENU > SYSTEM form laid out as a two-column grid of six buttons, each handing
 * one setup screen's invoke id to the console's SendApplicationStartup. Startup logs, runs the
 * base startup and then pins the form to the second-level menu position. Closing defers to the
 * base pre-shutdown with no prompt.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MixingConsole.Common;
using MixingConsole.Communicate;
using MixingConsole.Data;
using MixingConsole.FrameWork;

namespace MixingConsole.SetupApp.SystemMenu
{
	/// <summary>
	/// SETUP MENU > SYSTEMの画面Formクラスです。
	/// </summary>
	public class frmSystemMenu : MixingConsole.FrameWork.ApplicationForm
	{
		#region 生成・破棄

		/// <summary>
		/// frmSystemMenuの破棄を行います。
		/// </summary>
		/// <param name="disposing">
		/// マネージ リソースが破棄される場合 true、破棄されない場合は false
		/// </param>
		protected override void Dispose(bool disposing)
		{
			// disposing is false when this runs from a finalizer, where managed components must
			// not be touched.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// frmSystemMenuのInitializeComponentを行います。
		/// </summary>
		private void InitializeComponent()
		{
			this.btnProperty = new System.Windows.Forms.Button();
			this.btnInstlation = new System.Windows.Forms.Button();
			this.btnConfig = new System.Windows.Forms.Button();
			this.btnFunction = new System.Windows.Forms.Button();
			this.btnIoSetup = new System.Windows.Forms.Button();
			this.btnSystemOutput = new System.Windows.Forms.Button();
			this.pnlBaseFormBottom.SuspendLayout();
			this.pnlBaseFormCenter.SuspendLayout();
			this.pnlBaseFormBottomRight.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlBaseFormBottom
			// 
			this.pnlBaseFormBottom.BackColor = System.Drawing.SystemColors.Control;
			this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 139);
			this.pnlBaseFormBottom.Size = new System.Drawing.Size(312, 35);
			this.pnlBaseFormBottom.TabIndex = 1;
			// 
			// pnlBaseFormCenter
			// 
			this.pnlBaseFormCenter.Controls.Add(this.btnProperty);
			this.pnlBaseFormCenter.Controls.Add(this.btnInstlation);
			this.pnlBaseFormCenter.Controls.Add(this.btnConfig);
			this.pnlBaseFormCenter.Controls.Add(this.btnFunction);
			this.pnlBaseFormCenter.Controls.Add(this.btnIoSetup);
			this.pnlBaseFormCenter.Controls.Add(this.btnSystemOutput);
			this.pnlBaseFormCenter.Size = new System.Drawing.Size(312, 139);
			this.pnlBaseFormCenter.TabIndex = 0;
			// 
			// pnlBaseFormBottomRight
			// 
			this.pnlBaseFormBottomRight.BackColor = System.Drawing.SystemColors.Control;
			this.pnlBaseFormBottomRight.Location = new System.Drawing.Point(135, 0);
			this.pnlBaseFormBottomRight.TabIndex = 0;
			// 
			// btnClose
			// 
			this.btnClose.Visible = true;
			// 
			// btnProperty
			// 
			this.btnProperty.Location = new System.Drawing.Point(12, 12);
			this.btnProperty.Name = "btnProperty";
			this.btnProperty.Size = new System.Drawing.Size(138, 36);
			this.btnProperty.TabIndex = 0;
			this.btnProperty.Text = "PROPERTY";
			this.btnProperty.UseVisualStyleBackColor = true;
			this.btnProperty.Click += new System.EventHandler(this.btnProperty_Click);
			// 
			// btnInstlation
			// 
			this.btnInstlation.Location = new System.Drawing.Point(12, 54);
			this.btnInstlation.Name = "btnInstlation";
			this.btnInstlation.Size = new System.Drawing.Size(138, 36);
			this.btnInstlation.TabIndex = 2;
			this.btnInstlation.Text = "INSTALLATION";
			this.btnInstlation.UseVisualStyleBackColor = true;
			this.btnInstlation.Click += new System.EventHandler(this.btnInstlation_Click);
			// 
			// btnConfig
			// 
			this.btnConfig.Location = new System.Drawing.Point(12, 96);
			this.btnConfig.Name = "btnConfig";
			this.btnConfig.Size = new System.Drawing.Size(138, 36);
			this.btnConfig.TabIndex = 4;
			this.btnConfig.Text = "CONFIG";
			this.btnConfig.UseVisualStyleBackColor = true;
			this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
			// 
			// btnFunction
			// 
			this.btnFunction.Location = new System.Drawing.Point(156, 12);
			this.btnFunction.Name = "btnFunction";
			this.btnFunction.Size = new System.Drawing.Size(138, 36);
			this.btnFunction.TabIndex = 1;
			this.btnFunction.Text = "FUNCTION";
			this.btnFunction.UseVisualStyleBackColor = true;
			this.btnFunction.Click += new System.EventHandler(this.btnFunction_Click);
			// 
			// btnIoSetup
			// 
			this.btnIoSetup.Location = new System.Drawing.Point(156, 54);
			this.btnIoSetup.Name = "btnIoSetup";
			this.btnIoSetup.Size = new System.Drawing.Size(138, 36);
			this.btnIoSetup.TabIndex = 3;
			this.btnIoSetup.Text = "IO SETUP";
			this.btnIoSetup.UseVisualStyleBackColor = true;
			this.btnIoSetup.Click += new System.EventHandler(this.btnIoSetup_Click);
			// 
			// btnSystemOutput
			// 
			this.btnSystemOutput.Location = new System.Drawing.Point(156, 96);
			this.btnSystemOutput.Name = "btnSystemOutput";
			this.btnSystemOutput.Size = new System.Drawing.Size(138, 36);
			this.btnSystemOutput.TabIndex = 5;
			this.btnSystemOutput.Text = "SYSTEM OUTPUT";
			this.btnSystemOutput.UseVisualStyleBackColor = true;
			this.btnSystemOutput.Click += new System.EventHandler(this.btnSystemOutput_Click);
			// 
			// frmSystemMenu
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(312, 174);
			this.Name = "frmSystemMenu";
			this.ShowOkCancel = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "SETUP MENU > SYSTEM";
			this.pnlBaseFormBottom.ResumeLayout(false);
			this.pnlBaseFormCenter.ResumeLayout(false);
			this.pnlBaseFormBottomRight.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// csの初期化を実行します。
		/// </summary>
		public frmSystemMenu() : base()
		{
			// Builds the grid. Rows at y 12, 54 and 96 with 36-pixel buttons give a 139-pixel
			// center panel, and the 35-pixel bottom panel below it brings the client height to
			// 174.
			InitializeComponent();
		}

		#endregion

		#region フレームワークインターフェース実装

		/// <summary>
		/// Logs first, then lets the base start the form, and only then moves it to the
		/// second-level menu position, so the base startup cannot overwrite the location.
		/// </summary>
		protected override ApplicationResult OnStartup()
		{
			Logger.GetInstance().Info("frmSystemMenu.OnStartup");
			// The base result is returned unchanged, and the location set below does not depend on
			// it.
			ApplicationResult result = base.OnStartup();

			//ローカル独自処理
			// スタートアップ位置を決める
			this.Location = Const.DEFAULT_POS_MENU_LV_2;

			return result;
		}

		/// <summary>
		/// Closing this menu asks nothing and has no apply step, so it goes straight to the base
		/// pre-shutdown.
		/// </summary>
		protected override ApplicationResult OnPreShutdown()
		{
			return base.OnPreShutdown();
		}
        #endregion

        private void btnProperty_Click(object sender, EventArgs e)
        {
            // Each button only asks the console to start the matching setup screen by its invoke
            // id; this menu does not open or own that form itself.
            base.Console.SendApplicationStartup(enInvokeId.SetupPropertyForm);
        }

        private void btnInstlation_Click(object sender, EventArgs e)
        {
            base.Console.SendApplicationStartup(enInvokeId.SetupInstallationForm);
        }

        private void btnConfig_Click(object sender, EventArgs e)
        {
            base.Console.SendApplicationStartup(enInvokeId.SetupConfigForm);
        }

        private void btnFunction_Click(object sender, EventArgs e)
        {
            base.Console.SendApplicationStartup(enInvokeId.SetupFunctionForm);
        }

        private void btnIoSetup_Click(object sender, EventArgs e)
        {
            base.Console.SendApplicationStartup(enInvokeId.SetupIoForm);
        }

        private void btnSystemOutput_Click(object sender, EventArgs e)
        {
            // A new button here also needs adding to the center panel, a tab index and a Click
            // hookup in InitializeComponent.
            base.Console.SendApplicationStartup(enInvokeId.SetupSystemOutputForm);
        }

		#region コントロール

		/// <summary>
		/// Stays null unless the designer adds components; Dispose checks for null before disposing
		/// it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Tab indexes run row by row: Property 0, Function 1, Installation 2, IO Setup 3, Config
		/// 4, System Output 5.
		/// </summary>
		private System.Windows.Forms.Button btnProperty;
		private System.Windows.Forms.Button btnInstlation;
		private System.Windows.Forms.Button btnConfig;
		private System.Windows.Forms.Button btnFunction;
		private System.Windows.Forms.Button btnIoSetup;
		private System.Windows.Forms.Button btnSystemOutput;

		#endregion
    }
}
