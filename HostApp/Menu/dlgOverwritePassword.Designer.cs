using System;
using System.Windows.Forms;

//************************************************************************
// <semantics>
//   上書き警告ダイアログ(Designer)
// </semantics>
//************************************************************************
namespace MixingConsole.HostApp.Menu
{
    partial class dlgOverwritePassword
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

        #region デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.lblDisplayText = new System.Windows.Forms.Label();
            this.btnWithoutPassword = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlBaseFormBottom.SuspendLayout();
            this.pnlBaseFormCenter.SuspendLayout();
            this.pnlBaseFormBottomRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlBaseFormBottom
            // 
            this.pnlBaseFormBottom.Controls.Add(this.btnWithoutPassword);
            this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 146);
            this.pnlBaseFormBottom.Size = new System.Drawing.Size(321, 35);
            this.pnlBaseFormBottom.TabIndex = 1;
            this.pnlBaseFormBottom.Controls.SetChildIndex(this.btnWithoutPassword, 0);
            this.pnlBaseFormBottom.Controls.SetChildIndex(this.pnlBaseFormBottomRight, 0);
            // 
            // pnlBaseFormCenter
            // 
            this.pnlBaseFormCenter.Controls.Add(this.label1);
            this.pnlBaseFormCenter.Controls.Add(this.lblDisplayText);
            this.pnlBaseFormCenter.Controls.Add(this.textBox1);
            this.pnlBaseFormCenter.Size = new System.Drawing.Size(321, 146);
            this.pnlBaseFormCenter.TabIndex = 0;
            // 
            // pnlBaseFormBottomRight
            // 
            this.pnlBaseFormBottomRight.Location = new System.Drawing.Point(144, 0);
            // 
            // btnClose
            // 
            this.btnClose.TabIndex = 1;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(14, 112);
            this.textBox1.MaxLength = 16;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(295, 19);
            this.textBox1.TabIndex = 0;
            // 
            // lblDisplayText
            // 
            this.lblDisplayText.Location = new System.Drawing.Point(12, 9);
            this.lblDisplayText.Name = "lblDisplayText";
            this.lblDisplayText.Size = new System.Drawing.Size(297, 73);
            this.lblDisplayText.TabIndex = 1;
            this.lblDisplayText.Text = "DisplayText";
            this.lblDisplayText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnWithoutPassword
            // 
            this.btnWithoutPassword.Location = new System.Drawing.Point(14, 0);
            this.btnWithoutPassword.Name = "btnWithoutPassword";
            this.btnWithoutPassword.Size = new System.Drawing.Size(115, 23);
            this.btnWithoutPassword.TabIndex = 0;
            this.btnWithoutPassword.Text = "Without password";
            this.btnWithoutPassword.UseVisualStyleBackColor = true;
            this.btnWithoutPassword.Visible = false;
            this.btnWithoutPassword.Click += new System.EventHandler(this.btnWithoutPassword_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 97);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "Password";
            // 
            // dlgOverwritePassword
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(321, 181);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "dlgOverwritePassword";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NT System management software";
            this.Load += new System.EventHandler(this.dlgOverwritePassword_Load);
            this.pnlBaseFormBottom.ResumeLayout(false);
            this.pnlBaseFormCenter.ResumeLayout(false);
            this.pnlBaseFormCenter.PerformLayout();
            this.pnlBaseFormBottomRight.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private TextBox textBox1;
        private Label lblDisplayText;
        private Button btnWithoutPassword;
        private Label label1;
    }
}
