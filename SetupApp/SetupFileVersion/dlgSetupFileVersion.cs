/*
 * Dialog that shows the version numbers of the setup tables and the setup file format, read from
 * the loaded setup data into seven labels; the other labels carry fixed captions from resources.
 * The values are read in OnStartup, where a failure cancels startup, and read again in the Load
 * handler, where a failure is only logged. Closing skips the SetupAppForm confirmation, and only
 * the Close button is shown, which Esc also triggers through CancelButton.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MixingConsole.Common;
using MixingConsole.FrameWork;
using MixingConsole.Data;

namespace MixingConsole.SetupApp.SetupFileVersion
{
    /// <summary>
    /// dlgSetupFileVersionクラスです。
    /// </summary>
    public class dlgSetupFileVersion : SetupAppForm
    {
        #region 生成・破棄

        /// <summary>
        /// dlgSetupFileVersionの破棄を行います。
        /// </summary>
        /// <param name="disposing">
        /// マネージ リソースが破棄される場合 true、破棄されない場合は false
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so only base.Dispose does any work here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// dlgSetupFileVersionのInitializeComponentを行います。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgSetupFileVersion));
            this.lblConfSys = new System.Windows.Forms.Label();
            this.lblConfCons = new System.Windows.Forms.Label();
            this.lblSrcSys = new System.Windows.Forms.Label();
            this.lblSrcCons = new System.Windows.Forms.Label();
            this.lblDefParamSys = new System.Windows.Forms.Label();
            this.lblDefParamCons = new System.Windows.Forms.Label();
            this.lblSetupFileFormat = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.pnlBaseFormBottom.SuspendLayout();
            this.pnlBaseFormCenter.SuspendLayout();
            this.pnlBaseFormBottomRight.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBaseFormBottom
            // 
            resources.ApplyResources(this.pnlBaseFormBottom, "pnlBaseFormBottom");
            // 
            // pnlBaseFormCenter
            // 
            this.pnlBaseFormCenter.Controls.Add(this.label7);
            this.pnlBaseFormCenter.Controls.Add(this.groupBox1);
            this.pnlBaseFormCenter.Controls.Add(this.lblSetupFileFormat);
            resources.ApplyResources(this.pnlBaseFormCenter, "pnlBaseFormCenter");
            // 
            // pnlBaseFormBottomRight
            // 
            resources.ApplyResources(this.pnlBaseFormBottomRight, "pnlBaseFormBottomRight");
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            // 
            // lblConfSys
            // 
            resources.ApplyResources(this.lblConfSys, "lblConfSys");
            this.lblConfSys.Name = "lblConfSys";
            // 
            // lblConfCons
            // 
            resources.ApplyResources(this.lblConfCons, "lblConfCons");
            this.lblConfCons.Name = "lblConfCons";
            // 
            // lblSrcSys
            // 
            resources.ApplyResources(this.lblSrcSys, "lblSrcSys");
            this.lblSrcSys.Name = "lblSrcSys";
            // 
            // lblSrcCons
            // 
            resources.ApplyResources(this.lblSrcCons, "lblSrcCons");
            this.lblSrcCons.Name = "lblSrcCons";
            // 
            // lblDefParamSys
            // 
            resources.ApplyResources(this.lblDefParamSys, "lblDefParamSys");
            this.lblDefParamSys.Name = "lblDefParamSys";
            // 
            // lblDefParamCons
            // 
            resources.ApplyResources(this.lblDefParamCons, "lblDefParamCons");
            this.lblDefParamCons.Name = "lblDefParamCons";
            // 
            // lblSetupFileFormat
            // 
            resources.ApplyResources(this.lblSetupFileFormat, "lblSetupFileFormat");
            this.lblSetupFileFormat.Name = "lblSetupFileFormat";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.lblSrcSys);
            this.groupBox1.Controls.Add(this.lblConfSys);
            this.groupBox1.Controls.Add(this.lblDefParamCons);
            this.groupBox1.Controls.Add(this.lblConfCons);
            this.groupBox1.Controls.Add(this.lblDefParamSys);
            this.groupBox1.Controls.Add(this.lblSrcCons);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // dlgSetupFileVersion
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.Name = "dlgSetupFileVersion";
            this.ShowOkCancel = false;
            this.Load += new System.EventHandler(this.dlgSetupFileVersion_Load);
            this.pnlBaseFormBottom.ResumeLayout(false);
            this.pnlBaseFormCenter.ResumeLayout(false);
            this.pnlBaseFormCenter.PerformLayout();
            this.pnlBaseFormBottomRight.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// dlgSetupFileVersionのコンストラクタです。
        /// </summary>
        public dlgSetupFileVersion()
            : base()
        {
            InitializeComponent();
        }
        
        #endregion


        /// <summary>
        /// オープニング処理
        /// </summary>
        /// <returns>処理結果が返ります。</returns>
        protected override ApplicationResult OnStartup()
        {
            // The ConfSys version comes from DataUtility by table code, while the other versions
            // are read straight from the tables under TableData.Setup.
            try
            {
                lblConfSys.Text = DataUtility.GetConfSysTblVersion(enTableCode.ConfSys).ToString();
                lblConfCons.Text = TableData.Setup.ConfConsTbl.TblVersion.ToString();
                lblSrcSys.Text = TableData.Setup.SrcSysTbl.TblVersion.ToString();
                lblSrcCons.Text = TableData.Setup.SrcConsTbl.TblVersion.ToString();
                lblDefParamSys.Text = TableData.Setup.DefParamSysTbl.TblVersion.ToString();
                lblDefParamCons.Text = TableData.Setup.DefParamConsTbl.TblVersion.ToString();
                lblSetupFileFormat.Text = TableData.Setup.ConfSysTbl.SetupFileFormat.ToString();
            }
            catch (Exception e)
            {
                Logger.GetInstance().Error("It failed in the acquisition of SetupFileVersion!", e);
                 // Returning here skips base.OnStartup, so the SetupAppForm positioning and Cancel
                 // handler swap do not run, and the framework receives CancelledError.
                 return ApplicationResult.CancelledError;
            }


            // Base startup runs only after all seven labels have been set.
            return base.OnStartup(); 
        }


        /// <summary>
        /// クロージング処理
        /// </summary>
        /// <returns>処理結果が返ります。</returns>
        protected override ApplicationResult OnPreShutdown()
        {
            // Calls the shutdown step directly instead of SetupAppForm.OnPreShutdown, so this
            // dialog closes without the confirmation question.
            return base.OnShutdown();
        }

        private void dlgSetupFileVersion_Load(object sender, EventArgs e)
        {

            // Reads the same values again when the form loads, so the labels show the data as it
            // is at that moment.
            try
            {
                lblConfSys.Text = DataUtility.GetConfSysTblVersion(enTableCode.ConfSys).ToString();
                lblConfCons.Text = TableData.Setup.ConfConsTbl.TblVersion.ToString();
                lblSrcSys.Text = TableData.Setup.SrcSysTbl.TblVersion.ToString();
                lblSrcCons.Text = TableData.Setup.SrcConsTbl.TblVersion.ToString();
                lblDefParamSys.Text = TableData.Setup.DefParamSysTbl.TblVersion.ToString();
                lblDefParamCons.Text = TableData.Setup.DefParamConsTbl.TblVersion.ToString();
                lblSetupFileFormat.Text = TableData.Setup.ConfSysTbl.SetupFileFormat.ToString();
            }
            catch (Exception exp)
            {
                // A failure here is only logged; the form still opens, and any labels not yet
                // overwritten keep their earlier text.
                Logger.GetInstance().Error("It failed in the acquisition of SetupFileVersion!", exp);
            }

        }

        #region コントロール

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblConfSys;
        private System.Windows.Forms.Label lblDefParamSys;
        private System.Windows.Forms.Label lblSrcCons;
        private System.Windows.Forms.Label lblSrcSys;
        private System.Windows.Forms.Label lblConfCons;
        private System.Windows.Forms.Label lblDefParamCons;
        private System.Windows.Forms.Label lblSetupFileFormat;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;

        #endregion
    }
}
