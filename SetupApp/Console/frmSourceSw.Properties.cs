/*
 * Builds the form's controls and wires their events. The controls are a MONI selector with six
 * entries and a grid of four columns: a read-only switch label, a read-only resource combo, a
 * format combo, and a name text limited to 16 characters. Handlers cover selection change, cell
 * value change, end of edit, cell click, SAVE and closing. The form's working state is also
 * declared here: the resource menu arguments, the work table, the last clicked cell, the fill flag
 * and the previous selector index.
 */
namespace MixingConsole.SetupApp.Console
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using MixingConsole.Common;

    /// <summary>
    /// frmSourceSw
    /// </summary>
    partial class frmSourceSw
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
            // components is disposed only on an explicit Dispose and only if it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows "Form Designer generated code"

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dgvcsCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.cboMoni = new Controls.ExComboBox();
            this.dgSourceSw = new MixingConsole.Controls.ExDataGridView();
            this.txtSwitch = new MixingConsole.Controls.ExDataGridViewTextBoxColumn();
            this.cmbResource = new MixingConsole.Controls.ExDataGridViewComboBoxColumn();
            this.cmbFormat = new MixingConsole.Controls.ExDataGridViewComboBoxColumn();
            this.txtSystemName = new MixingConsole.Controls.ExDataGridViewTextBoxColumn();
            this.pnlBaseFormBottom.SuspendLayout();
            this.pnlBaseFormCenter.SuspendLayout();
            this.pnlBaseFormBottomRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSourceSw)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(9, 3);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(93, 3);
            // 
            // pnlBaseFormBottom
            // 
            this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 267);
            this.pnlBaseFormBottom.Size = new System.Drawing.Size(590, 29);
            // 
            // pnlBaseFormCenter
            // 
            this.pnlBaseFormCenter.Controls.Add(this.dgSourceSw);
            this.pnlBaseFormCenter.Controls.Add(this.label1);
            this.pnlBaseFormCenter.Controls.Add(this.cboMoni);
            this.pnlBaseFormCenter.Size = new System.Drawing.Size(590, 267);
            this.pnlBaseFormCenter.TabIndex = 0;
            // 
            // pnlBaseFormBottomRight
            // 
            this.pnlBaseFormBottomRight.Location = new System.Drawing.Point(413, 0);
            this.pnlBaseFormBottomRight.Size = new System.Drawing.Size(177, 29);
            this.pnlBaseFormBottomRight.TabIndex = 2;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(93, 3);
            this.btnClose.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 12);
            this.label1.TabIndex = 12;
            this.label1.Text = "MONI";
            // 
            // cboMoni
            // 
            this.cboMoni.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboMoni.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboMoni.FormattingEnabled = true;
            this.cboMoni.Items.AddRange(new object[] {
                                "MONI1",
                                "MONI2",
                                "MONI3",
                                "MONI4",
                                "MONI5",
                                "MONI6"});
            this.cboMoni.Location = new System.Drawing.Point(50, 19);
            this.cboMoni.Name = "cboMoni";
            this.cboMoni.Size = new System.Drawing.Size(122, 20);
            this.cboMoni.TabIndex = 0;
            this.cboMoni.SelectedIndexChanged += new System.EventHandler(this.cmbMoni_SelectedIndexChanged);
            // 
            // dgSourceSw
            // 
            this.dgSourceSw.AllowUserToAddRows = false;
            this.dgSourceSw.AllowUserToDeleteRows = false;
            this.dgSourceSw.AllowUserToResizeColumns = false;
            this.dgSourceSw.AllowUserToResizeRows = false;
            this.dgSourceSw.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgSourceSw.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.txtSwitch,
            this.cmbResource,
            this.cmbFormat,
            this.txtSystemName});
            dgvcsCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dgvcsCellStyle.BackColor = System.Drawing.SystemColors.Window;
            dgvcsCellStyle.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dgvcsCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            dgvcsCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dgvcsCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dgvcsCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgSourceSw.DefaultCellStyle = dgvcsCellStyle;
            this.dgSourceSw.EditingCellBackColor = System.Drawing.Color.Empty;
            this.dgSourceSw.EditingCellForeColor = System.Drawing.Color.Empty;
            this.dgSourceSw.Location = new System.Drawing.Point(10, 66);
            this.dgSourceSw.MultiSelect = false;
            this.dgSourceSw.Name = "dgSourceSw";
            this.dgSourceSw.RowHeaderVisible = true;
            this.dgSourceSw.RowTemplate.Height = 21;
            this.dgSourceSw.SelectedCellsVisible = true;
            this.dgSourceSw.Size = new System.Drawing.Size(571, 191);
            this.dgSourceSw.TabIndex = 1;
            this.dgSourceSw.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgSourceSw_CellValueChanged);
            this.dgSourceSw.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgSourceSw_CellEndEdit);
            this.dgSourceSw.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgSourceSw_CellClick);
            // 
            // txtSwitch
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.LightGray;
            this.txtSwitch.DefaultCellStyle = dataGridViewCellStyle1;
            this.txtSwitch.HeaderText = "SWITCH";
            this.txtSwitch.Name = "txtSwitch";
            this.txtSwitch.ReadOnly = true;
            this.txtSwitch.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.txtSwitch.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.txtSwitch.Width = 103;
            // 
            // cmbResource
            // 
            this.cmbResource.AutoComplete = false;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.cmbResource.DefaultCellStyle = dataGridViewCellStyle2;
            this.cmbResource.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbResource.HeaderText = "RESOURCE ID";
            this.cmbResource.Name = "cmbResource";
            this.cmbResource.ReadOnly = true;
            this.cmbResource.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cmbResource.Width = 135;
            // 
            // cmbFormat
            // 
            this.cmbFormat.AutoComplete = false;
            this.cmbFormat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbFormat.HeaderText = "FORMAT";
            this.cmbFormat.Items.AddRange(new object[] {
            "OFF",
            "MONO",
            "ST",
            "5.1"});
            this.cmbFormat.Name = "cmbFormat";
            this.cmbFormat.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cmbFormat.Width = 110;
            // 
            // txtSystemName
            // 
            this.txtSystemName.HeaderText = "NAME";
            this.txtSystemName.MaxInputLength = 16;
            this.txtSystemName.Name = "txtSystemName";
            this.txtSystemName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.txtSystemName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.txtSystemName.Width = 180;
            // 
            // frmSourceSw
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(590, 296);
            this.Name = "frmSourceSw";
            this.RightToLeftLayout = true;
            this.Text = "SETUP MENU > CONSOLE > MONI SOURCE SW";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSourceSw_FormClosed);
            this.pnlBaseFormBottom.ResumeLayout(false);
            this.pnlBaseFormCenter.ResumeLayout(false);
            this.pnlBaseFormCenter.PerformLayout();
            this.pnlBaseFormBottomRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgSourceSw)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Label label1;
        private MixingConsole.Controls.ExComboBox cboMoni;
        /// <summary>
        /// The column order set in the designer fixes the indices that CELL_INDEX and the
        /// Columns[0] and Columns[3] lookups rely on.
        /// </summary>
        private MixingConsole.Controls.ExDataGridView dgSourceSw;
        private MixingConsole.Controls.ExDataGridViewTextBoxColumn txtSwitch;
        private MixingConsole.Controls.ExDataGridViewComboBoxColumn cmbResource;
        private MixingConsole.Controls.ExDataGridViewComboBoxColumn cmbFormat;
        private MixingConsole.Controls.ExDataGridViewTextBoxColumn txtSystemName;
        
        #region "Private variable(s)"

        /// <summary>
        /// ResourceId画面への送信DATA
        /// </summary>
        private ResourceIdArgs pArgs;

        /// <summary>
        /// MONO(SW）情報テーブル
        /// </summary>
        private MixingConsole.Data.MonitorSwTag pMoniSw;

        /// <summary>
        /// ResourceId選択グリッド情報
        /// </summary>
        private MixingConsole.Common.stDataGridCell pGridInfo;

        /// <summary>
        /// コンボの最新値(値変更無しの場合はコンボ値変更イベントと箇所イベント２回目で別箇所になっていた為）
        /// </summary>
        private bool pbKindChanged;

        /// <summary>
        /// ChangedIndexのコンボボックスの値保持
        /// </summary>
        private int picmbIndex;

        #endregion

    }
}
