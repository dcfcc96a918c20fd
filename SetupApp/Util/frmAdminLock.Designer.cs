using MixingConsole.Controls;

namespace MixingConsole.SetupApp.Util
{
    partial class frmAdminLock : SetupAppForm
    {
        System.ComponentModel.IContainer components;
        System.Windows.Forms.Panel panel1;
        ExDataGridView dgvAdminLock;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dgvAdminLock = new MixingConsole.Controls.ExDataGridView();
            this.pnlBaseFormBottom.SuspendLayout();
            this.pnlBaseFormCenter.SuspendLayout();
            this.pnlBaseFormBottomRight.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAdminLock)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlBaseFormBottom
            // 
            this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 511);
            this.pnlBaseFormBottom.Size = new System.Drawing.Size(410, 35);
            // 
            // pnlBaseFormCenter
            // 
            this.pnlBaseFormCenter.Controls.Add(this.panel1);
            this.pnlBaseFormCenter.Size = new System.Drawing.Size(410, 511);
            // 
            // pnlBaseFormBottomRight
            // 
            this.pnlBaseFormBottomRight.Location = new System.Drawing.Point(233, 0);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dgvAdminLock);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(389, 494);
            this.panel1.TabIndex = 0;
            // 
            // dgvAdminLock
            // 
            this.dgvAdminLock.AllowUserToAddRows = false;
            this.dgvAdminLock.AllowUserToDeleteRows = false;
            this.dgvAdminLock.AllowUserToResizeColumns = false;
            this.dgvAdminLock.AllowUserToResizeRows = false;
            this.dgvAdminLock.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvAdminLock.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvAdminLock.EditingCellBackColor = System.Drawing.Color.Empty;
            this.dgvAdminLock.EditingCellForeColor = System.Drawing.Color.Empty;
            this.dgvAdminLock.Location = new System.Drawing.Point(3, 15);
            this.dgvAdminLock.MultiSelect = false;
            this.dgvAdminLock.Name = "dgvAdminLock";
            this.dgvAdminLock.RowHeadersVisible = false;
            this.dgvAdminLock.RowTemplate.Height = 21;
            this.dgvAdminLock.SelectedCellsVisible = true;
            this.dgvAdminLock.Size = new System.Drawing.Size(380, 468);
            this.dgvAdminLock.TabIndex = 0;
            this.dgvAdminLock.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAdminLock_CellValueChanged);
            this.dgvAdminLock.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvAdminLock_CurrentCellDirtyStateChanged);
            // 
            // frmAdminLock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(410, 546);
            this.Name = "frmAdminLock";
            this.Text = "SETUP MENU > UTIL > ADMIN LOCK";
            this.pnlBaseFormBottom.ResumeLayout(false);
            this.pnlBaseFormCenter.ResumeLayout(false);
            this.pnlBaseFormBottomRight.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAdminLock)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
