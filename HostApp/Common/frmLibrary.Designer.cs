using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MixingConsole.Controls;
using MixingConsole.FrameWork;

namespace MixingConsole.HostApp.Common
{
    public partial class frmLibrary : ApplicationDialog
    {
        /// <summary>
        /// Hides the inherited OK and Cancel; EQ view starts selected.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnApplyToCh = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbtPath = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbtDynamics = new System.Windows.Forms.RadioButton();
            this.rbtEQ = new System.Windows.Forms.RadioButton();
            this.dgvFileInfomation = new ExDataGridView();
            this.lblLibrary = new System.Windows.Forms.Label();
            this.lblPreview = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblFileInfoBoldLine1 = new System.Windows.Forms.Label();
            this.tbFileInfoMemo = new System.Windows.Forms.TextBox();
            this.panelEQ = new System.Windows.Forms.Panel();
            this.labelEQ1_EQ4_OnOff = new System.Windows.Forms.Label();
            this.labelEQBoldLineToko = new System.Windows.Forms.Label();
            this.labelEQBoldLineTate = new System.Windows.Forms.Label();
            this.dgvEQ = new ExDataGridView();
            this.panelDyn = new System.Windows.Forms.Panel();
            this.labelRowBypass_OnDynPanel = new System.Windows.Forms.Label();
            this.labelRowSideLPF_OnDynPanel = new System.Windows.Forms.Label();
            this.labelRowSideHPF_OnDynPanel = new System.Windows.Forms.Label();
            this.labelRowMakeGain_OnDynPanel = new System.Windows.Forms.Label();
            this.labelRowPeakRMS_OnDynPanel = new System.Windows.Forms.Label();
            this.labelRowTotalOnOff_OnDynPanel = new System.Windows.Forms.Label();
            this.labelDynBoldLineTate = new System.Windows.Forms.Label();
            this.labelDynBoldLineToko = new System.Windows.Forms.Label();
            this.dgvDynamics = new ExDataGridView();
            this.label4 = new System.Windows.Forms.Label();
            this.panelPath = new System.Windows.Forms.Panel();
            this.labelRow3_Column1_2_OnPathPanel = new System.Windows.Forms.Label();
            this.labelRow2_Column1_2_OnPathPanel = new System.Windows.Forms.Label();
            this.labelRow0_Column1_2_OnPathPanel = new System.Windows.Forms.Label();
            this.labelPathBoldLineTate = new System.Windows.Forms.Label();
            this.dgvPath = new ExDataGridView();
            this.label5 = new System.Windows.Forms.Label();
            this.btnFileOpen = new System.Windows.Forms.Button();
            this.btnFileSave = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.dynGraphPanel = new System.Windows.Forms.Panel();
            this.comp2PictureBox = new System.Windows.Forms.PictureBox();
            this.dynamicsPictureBox = new System.Windows.Forms.PictureBox();
            this.graphTitleComp2Label = new System.Windows.Forms.Label();
            this.graphTitleDynamicsLabel = new System.Windows.Forms.Label();
            this.eqGraphPanel = new System.Windows.Forms.Panel();
            this.eqFilterPictureBox = new System.Windows.Forms.PictureBox();
            this.pathGraphPanel = new System.Windows.Forms.Panel();
            this.pnlBaseFormBottom.SuspendLayout();
            this.pnlBaseFormCenter.SuspendLayout();
            this.pnlBaseFormBottomRight.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFileInfomation)).BeginInit();
            this.panelEQ.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEQ)).BeginInit();
            this.panelDyn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDynamics)).BeginInit();
            this.panelPath.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPath)).BeginInit();
            this.dynGraphPanel.SuspendLayout();
            this.eqGraphPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eqFilterPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comp2PictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dynamicsPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(194, 6);
            this.btnOK.Size = new System.Drawing.Size(8, 14);
            this.btnOK.TabStop = false;
            this.btnOK.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Enabled = false;
            this.btnCancel.Location = new System.Drawing.Point(196, 6);
            this.btnCancel.Size = new System.Drawing.Size(8, 14);
            this.btnCancel.TabStop = false;
            this.btnCancel.Visible = false;
            // 
            // pnlBaseFormBottom
            // 
            this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 509);
            this.pnlBaseFormBottom.Size = new System.Drawing.Size(915, 35);
            // 
            // pnlBaseFormCenter
            // 
            this.pnlBaseFormCenter.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlBaseFormCenter.Controls.Add(this.pathGraphPanel);
            this.pnlBaseFormCenter.Controls.Add(this.eqGraphPanel);
            this.pnlBaseFormCenter.Controls.Add(this.dynGraphPanel);
            this.pnlBaseFormCenter.Controls.Add(this.panelPath);
            this.pnlBaseFormCenter.Controls.Add(this.panelDyn);
            this.pnlBaseFormCenter.Controls.Add(this.panelEQ);
            this.pnlBaseFormCenter.Controls.Add(this.tbFileInfoMemo);
            this.pnlBaseFormCenter.Controls.Add(this.lblFileInfoBoldLine1);
            this.pnlBaseFormCenter.Controls.Add(this.lblPreview);
            this.pnlBaseFormCenter.Controls.Add(this.lblLibrary);
            this.pnlBaseFormCenter.Controls.Add(this.dgvFileInfomation);
            this.pnlBaseFormCenter.Dock = System.Windows.Forms.DockStyle.None;
            this.pnlBaseFormCenter.Location = new System.Drawing.Point(9, 28);
            this.pnlBaseFormCenter.Size = new System.Drawing.Size(894, 465);
            // 
            // pnlBaseFormBottomRight
            // 
            this.pnlBaseFormBottomRight.Controls.Add(this.btnApplyToCh);
            this.pnlBaseFormBottomRight.Controls.Add(this.btnFileSave);
            this.pnlBaseFormBottomRight.Controls.Add(this.btnFileOpen);
            this.pnlBaseFormBottomRight.Location = new System.Drawing.Point(525, 0);
            this.pnlBaseFormBottomRight.Size = new System.Drawing.Size(390, 35);
            this.pnlBaseFormBottomRight.Controls.SetChildIndex(this.btnCancel, 0);
            this.pnlBaseFormBottomRight.Controls.SetChildIndex(this.btnFileOpen, 0);
            this.pnlBaseFormBottomRight.Controls.SetChildIndex(this.btnFileSave, 0);
            this.pnlBaseFormBottomRight.Controls.SetChildIndex(this.btnOK, 0);
            this.pnlBaseFormBottomRight.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlBaseFormBottomRight.Controls.SetChildIndex(this.btnApplyToCh, 0);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(303, 6);
            this.btnClose.TabIndex = 103;
            this.btnClose.Visible = true;
            // 
            // btnApplyToCh
            // 
            this.btnApplyToCh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApplyToCh.Location = new System.Drawing.Point(192, 6);
            this.btnApplyToCh.Name = "btnApplyToCh";
            this.btnApplyToCh.Size = new System.Drawing.Size(84, 23);
            this.btnApplyToCh.TabIndex = 102;
            this.btnApplyToCh.Text = "Apply to Ch";
            this.btnApplyToCh.UseVisualStyleBackColor = true;
            this.btnApplyToCh.Click += new System.EventHandler(this.btnApplyToCh_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbtPath);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.rbtDynamics);
            this.panel1.Controls.Add(this.rbtEQ);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(915, 22);
            this.panel1.TabIndex = 4;
            // 
            // rbtPath
            // 
            this.rbtPath.AutoSize = true;
            this.rbtPath.Location = new System.Drawing.Point(303, 4);
            this.rbtPath.Name = "rbtPath";
            this.rbtPath.Size = new System.Drawing.Size(46, 16);
            this.rbtPath.TabIndex = 2;
            this.rbtPath.TabStop = true;
            this.rbtPath.Text = "Path";
            this.rbtPath.UseVisualStyleBackColor = true;
            this.rbtPath.CheckedChanged += new System.EventHandler(this.radioBox_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(451, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(298, 31);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Visible = false;
            // 
            // rbtDynamics
            // 
            this.rbtDynamics.AutoSize = true;
            this.rbtDynamics.Location = new System.Drawing.Point(159, 4);
            this.rbtDynamics.Name = "rbtDynamics";
            this.rbtDynamics.Size = new System.Drawing.Size(73, 16);
            this.rbtDynamics.TabIndex = 1;
            this.rbtDynamics.TabStop = true;
            this.rbtDynamics.Text = "Dynamics";
            this.rbtDynamics.UseVisualStyleBackColor = true;
            this.rbtDynamics.CheckedChanged += new System.EventHandler(this.radioBox_CheckedChanged);
            // 
            // rbtEQ
            // 
            this.rbtEQ.AutoSize = true;
            this.rbtEQ.Checked = true;
            this.rbtEQ.Location = new System.Drawing.Point(43, 4);
            this.rbtEQ.Name = "rbtEQ";
            this.rbtEQ.Size = new System.Drawing.Size(38, 16);
            this.rbtEQ.TabIndex = 0;
            this.rbtEQ.TabStop = true;
            this.rbtEQ.Text = "EQ";
            this.rbtEQ.UseVisualStyleBackColor = true;
            this.rbtEQ.CheckedChanged += new System.EventHandler(this.radioBox_CheckedChanged);
            // 
            // dgvFileInfomation
            // 
            this.dgvFileInfomation.AllowUserToAddRows = false;
            this.dgvFileInfomation.AllowUserToDeleteRows = false;
            this.dgvFileInfomation.AllowUserToResizeColumns = false;
            this.dgvFileInfomation.AllowUserToResizeRows = false;
            this.dgvFileInfomation.BackgroundColor = System.Drawing.SystemColors.ControlText;
            this.dgvFileInfomation.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvFileInfomation.ColumnHeadersVisible = false;
            this.dgvFileInfomation.ColumnHeaderVisible = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFileInfomation.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvFileInfomation.EditingCellBackColor = System.Drawing.Color.Empty;
            this.dgvFileInfomation.EditingCellForeColor = System.Drawing.Color.Empty;
            this.dgvFileInfomation.GridColor = System.Drawing.SystemColors.ControlText;
            this.dgvFileInfomation.Location = new System.Drawing.Point(17, 14);
            this.dgvFileInfomation.Name = "dgvFileInfomation";
            this.dgvFileInfomation.ReadOnly = true;
            this.dgvFileInfomation.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvFileInfomation.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvFileInfomation.RowHeadersVisible = false;
            this.dgvFileInfomation.RowHeadersWidth = 120;
            this.dgvFileInfomation.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvFileInfomation.RowTemplate.Height = 21;
            this.dgvFileInfomation.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgvFileInfomation.SelectedCellsVisible = true;
            this.dgvFileInfomation.ShowCellErrors = false;
            this.dgvFileInfomation.ShowCellToolTips = false;
            this.dgvFileInfomation.ShowEditingIcon = false;
            this.dgvFileInfomation.ShowRowErrors = false;
            this.dgvFileInfomation.Size = new System.Drawing.Size(502, 80);
            this.dgvFileInfomation.TabIndex = 0;
            this.dgvFileInfomation.TabStop = false;
            // 
            // lblLibrary
            // 
            this.lblLibrary.AutoSize = true;
            this.lblLibrary.Location = new System.Drawing.Point(15, 131);
            this.lblLibrary.Name = "lblLibrary";
            this.lblLibrary.Size = new System.Drawing.Size(189, 12);
            this.lblLibrary.TabIndex = 1;
            this.lblLibrary.Text = "現在のチャンネル設定を表示しています";
            // 
            // lblPreview
            // 
            this.lblPreview.AutoSize = true;
            this.lblPreview.Location = new System.Drawing.Point(15, 143);
            this.lblPreview.Name = "lblPreview";
            this.lblPreview.Size = new System.Drawing.Size(194, 12);
            this.lblPreview.TabIndex = 2;
            this.lblPreview.Text = "ライブラリファイルの内容を表示しています";
            this.lblPreview.Visible = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(9, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 19);
            this.label1.TabIndex = 3;
            this.label1.Text = "EQ panel";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.Visible = false;
            // 
            // lblFileInfoBoldLine1
            // 
            this.lblFileInfoBoldLine1.BackColor = System.Drawing.SystemColors.ControlText;
            this.lblFileInfoBoldLine1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblFileInfoBoldLine1.Location = new System.Drawing.Point(8, 17);
            this.lblFileInfoBoldLine1.Name = "lblFileInfoBoldLine1";
            this.lblFileInfoBoldLine1.Size = new System.Drawing.Size(1, 80);
            this.lblFileInfoBoldLine1.TabIndex = 6;
            // 
            // tbFileInfoMemo
            // 
            this.tbFileInfoMemo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbFileInfoMemo.Location = new System.Drawing.Point(123, 78);
            this.tbFileInfoMemo.MaxLength = 128;
            this.tbFileInfoMemo.Multiline = true;
            this.tbFileInfoMemo.Name = "tbFileInfoMemo";
            this.tbFileInfoMemo.Size = new System.Drawing.Size(300, 39);
            this.tbFileInfoMemo.TabIndex = 3;
            this.tbFileInfoMemo.Text = "Memo用textBox　削除禁止";
            this.tbFileInfoMemo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbFileInfoMemo_KeyPress);
            // 
            // panelEQ
            // 
            this.panelEQ.Controls.Add(this.labelEQ1_EQ4_OnOff);
            this.panelEQ.Controls.Add(this.labelEQBoldLineToko);
            this.panelEQ.Controls.Add(this.labelEQBoldLineTate);
            this.panelEQ.Controls.Add(this.dgvEQ);
            this.panelEQ.Controls.Add(this.label1);
            this.panelEQ.Location = new System.Drawing.Point(8, 158);
            this.panelEQ.Name = "panelEQ";
            this.panelEQ.Size = new System.Drawing.Size(254, 131);
            this.panelEQ.TabIndex = 9;
            // 
            // labelEQ1_EQ4_OnOff
            // 
            this.labelEQ1_EQ4_OnOff.Location = new System.Drawing.Point(7, 101);
            this.labelEQ1_EQ4_OnOff.Name = "labelEQ1_EQ4_OnOff";
            this.labelEQ1_EQ4_OnOff.Size = new System.Drawing.Size(152, 12);
            this.labelEQ1_EQ4_OnOff.TabIndex = 3;
            this.labelEQ1_EQ4_OnOff.Text = "labelEQ1_EQ4_OnOff";
            this.labelEQ1_EQ4_OnOff.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelEQBoldLineToko
            // 
            this.labelEQBoldLineToko.BackColor = System.Drawing.SystemColors.ControlText;
            this.labelEQBoldLineToko.Location = new System.Drawing.Point(124, 58);
            this.labelEQBoldLineToko.Name = "labelEQBoldLineToko";
            this.labelEQBoldLineToko.Size = new System.Drawing.Size(35, 15);
            this.labelEQBoldLineToko.TabIndex = 2;
            this.labelEQBoldLineToko.Text = "label4";
            // 
            // labelEQBoldLineTate
            // 
            this.labelEQBoldLineTate.BackColor = System.Drawing.SystemColors.ControlText;
            this.labelEQBoldLineTate.Location = new System.Drawing.Point(124, 37);
            this.labelEQBoldLineTate.Name = "labelEQBoldLineTate";
            this.labelEQBoldLineTate.Size = new System.Drawing.Size(35, 12);
            this.labelEQBoldLineTate.TabIndex = 1;
            this.labelEQBoldLineTate.Text = "label4";
            // 
            // dgvEQ
            // 
            this.dgvEQ.AllowUserToAddRows = false;
            this.dgvEQ.AllowUserToDeleteRows = false;
            this.dgvEQ.AllowUserToResizeColumns = false;
            this.dgvEQ.AllowUserToResizeRows = false;
            this.dgvEQ.BackgroundColor = System.Drawing.SystemColors.ControlText;
            this.dgvEQ.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvEQ.ColumnHeadersVisible = false;
            this.dgvEQ.ColumnHeaderVisible = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvEQ.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvEQ.EditingCellBackColor = System.Drawing.Color.Empty;
            this.dgvEQ.EditingCellForeColor = System.Drawing.Color.Empty;
            this.dgvEQ.GridColor = System.Drawing.SystemColors.ControlText;
            this.dgvEQ.Location = new System.Drawing.Point(9, 37);
            this.dgvEQ.Name = "dgvEQ";
            this.dgvEQ.ReadOnly = true;
            this.dgvEQ.RowHeadersVisible = false;
            this.dgvEQ.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvEQ.RowTemplate.Height = 21;
            this.dgvEQ.SelectedCellsVisible = true;
            this.dgvEQ.ShowCellErrors = false;
            this.dgvEQ.ShowCellToolTips = false;
            this.dgvEQ.ShowEditingIcon = false;
            this.dgvEQ.ShowRowErrors = false;
            this.dgvEQ.Size = new System.Drawing.Size(109, 61);
            this.dgvEQ.TabIndex = 0;
            this.dgvEQ.TabStop = false;
            // 
            // panelDyn
            // 
            this.panelDyn.Controls.Add(this.labelRowBypass_OnDynPanel);
            this.panelDyn.Controls.Add(this.labelRowSideLPF_OnDynPanel);
            this.panelDyn.Controls.Add(this.labelRowSideHPF_OnDynPanel);
            this.panelDyn.Controls.Add(this.labelRowMakeGain_OnDynPanel);
            this.panelDyn.Controls.Add(this.labelRowPeakRMS_OnDynPanel);
            this.panelDyn.Controls.Add(this.labelRowTotalOnOff_OnDynPanel);
            this.panelDyn.Controls.Add(this.labelDynBoldLineTate);
            this.panelDyn.Controls.Add(this.labelDynBoldLineToko);
            this.panelDyn.Controls.Add(this.dgvDynamics);
            this.panelDyn.Controls.Add(this.label4);
            this.panelDyn.Location = new System.Drawing.Point(285, 159);
            this.panelDyn.Name = "panelDyn";
            this.panelDyn.Size = new System.Drawing.Size(212, 176);
            this.panelDyn.TabIndex = 10;
            // 
            // labelRowBypass_OnDynPanel
            // 
            this.labelRowBypass_OnDynPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelRowBypass_OnDynPanel.Location = new System.Drawing.Point(6, 149);
            this.labelRowBypass_OnDynPanel.Name = "labelRowBypass_OnDynPanel";
            this.labelRowBypass_OnDynPanel.Size = new System.Drawing.Size(153, 14);
            this.labelRowBypass_OnDynPanel.TabIndex = 9;
            this.labelRowBypass_OnDynPanel.Text = "labelRowBypass_OnDynPanel";
            this.labelRowBypass_OnDynPanel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelRowSideLPF_OnDynPanel
            // 
            this.labelRowSideLPF_OnDynPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelRowSideLPF_OnDynPanel.Location = new System.Drawing.Point(6, 130);
            this.labelRowSideLPF_OnDynPanel.Name = "labelRowSideLPF_OnDynPanel";
            this.labelRowSideLPF_OnDynPanel.Size = new System.Drawing.Size(153, 18);
            this.labelRowSideLPF_OnDynPanel.TabIndex = 8;
            this.labelRowSideLPF_OnDynPanel.Text = "labelRowSideLPF_OnDynPanel";
            this.labelRowSideLPF_OnDynPanel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelRowSideHPF_OnDynPanel
            // 
            this.labelRowSideHPF_OnDynPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelRowSideHPF_OnDynPanel.Location = new System.Drawing.Point(6, 115);
            this.labelRowSideHPF_OnDynPanel.Name = "labelRowSideHPF_OnDynPanel";
            this.labelRowSideHPF_OnDynPanel.Size = new System.Drawing.Size(177, 15);
            this.labelRowSideHPF_OnDynPanel.TabIndex = 7;
            this.labelRowSideHPF_OnDynPanel.Text = "labelRowSideHPF_OnDynPanel";
            this.labelRowSideHPF_OnDynPanel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelRowMakeGain_OnDynPanel
            // 
            this.labelRowMakeGain_OnDynPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelRowMakeGain_OnDynPanel.Location = new System.Drawing.Point(6, 100);
            this.labelRowMakeGain_OnDynPanel.Name = "labelRowMakeGain_OnDynPanel";
            this.labelRowMakeGain_OnDynPanel.Size = new System.Drawing.Size(177, 12);
            this.labelRowMakeGain_OnDynPanel.TabIndex = 6;
            this.labelRowMakeGain_OnDynPanel.Text = "labelRowMakeGain_OnDynPanel";
            this.labelRowMakeGain_OnDynPanel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelRowPeakRMS_OnDynPanel
            // 
            this.labelRowPeakRMS_OnDynPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelRowPeakRMS_OnDynPanel.Location = new System.Drawing.Point(7, 72);
            this.labelRowPeakRMS_OnDynPanel.Name = "labelRowPeakRMS_OnDynPanel";
            this.labelRowPeakRMS_OnDynPanel.Size = new System.Drawing.Size(193, 13);
            this.labelRowPeakRMS_OnDynPanel.TabIndex = 5;
            this.labelRowPeakRMS_OnDynPanel.Text = "labelRowPeakRMS_OnDynPanel";
            this.labelRowPeakRMS_OnDynPanel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelRowTotalOnOff_OnDynPanel
            // 
            this.labelRowTotalOnOff_OnDynPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelRowTotalOnOff_OnDynPanel.Location = new System.Drawing.Point(7, 57);
            this.labelRowTotalOnOff_OnDynPanel.Name = "labelRowTotalOnOff_OnDynPanel";
            this.labelRowTotalOnOff_OnDynPanel.Size = new System.Drawing.Size(193, 15);
            this.labelRowTotalOnOff_OnDynPanel.TabIndex = 4;
            this.labelRowTotalOnOff_OnDynPanel.Text = "labelRowTotalOnOff_OnDynPanel";
            this.labelRowTotalOnOff_OnDynPanel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelDynBoldLineTate
            // 
            this.labelDynBoldLineTate.BackColor = System.Drawing.SystemColors.ControlText;
            this.labelDynBoldLineTate.Location = new System.Drawing.Point(87, 38);
            this.labelDynBoldLineTate.Name = "labelDynBoldLineTate";
            this.labelDynBoldLineTate.Size = new System.Drawing.Size(32, 10);
            this.labelDynBoldLineTate.TabIndex = 3;
            this.labelDynBoldLineTate.Text = "label6";
            // 
            // labelDynBoldLineToko
            // 
            this.labelDynBoldLineToko.BackColor = System.Drawing.SystemColors.ControlText;
            this.labelDynBoldLineToko.Location = new System.Drawing.Point(87, 19);
            this.labelDynBoldLineToko.Name = "labelDynBoldLineToko";
            this.labelDynBoldLineToko.Size = new System.Drawing.Size(32, 8);
            this.labelDynBoldLineToko.TabIndex = 2;
            this.labelDynBoldLineToko.Text = "label6";
            // 
            // dgvDynamics
            // 
            this.dgvDynamics.AllowUserToAddRows = false;
            this.dgvDynamics.AllowUserToDeleteRows = false;
            this.dgvDynamics.AllowUserToResizeColumns = false;
            this.dgvDynamics.AllowUserToResizeRows = false;
            this.dgvDynamics.BackgroundColor = System.Drawing.SystemColors.ControlText;
            this.dgvDynamics.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvDynamics.ColumnHeadersVisible = false;
            this.dgvDynamics.ColumnHeaderVisible = false;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDynamics.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgvDynamics.EditingCellBackColor = System.Drawing.Color.Empty;
            this.dgvDynamics.EditingCellForeColor = System.Drawing.Color.Empty;
            this.dgvDynamics.GridColor = System.Drawing.SystemColors.ControlText;
            this.dgvDynamics.Location = new System.Drawing.Point(9, 19);
            this.dgvDynamics.Name = "dgvDynamics";
            this.dgvDynamics.ReadOnly = true;
            this.dgvDynamics.RowHeadersVisible = false;
            this.dgvDynamics.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvDynamics.RowTemplate.Height = 21;
            this.dgvDynamics.SelectedCellsVisible = true;
            this.dgvDynamics.ShowCellErrors = false;
            this.dgvDynamics.ShowCellToolTips = false;
            this.dgvDynamics.ShowEditingIcon = false;
            this.dgvDynamics.ShowRowErrors = false;
            this.dgvDynamics.Size = new System.Drawing.Size(72, 29);
            this.dgvDynamics.TabIndex = 1;
            this.dgvDynamics.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(87, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "Dynamics Panel";
            this.label4.Visible = false;
            // 
            // panelPath
            // 
            this.panelPath.Controls.Add(this.labelRow3_Column1_2_OnPathPanel);
            this.panelPath.Controls.Add(this.labelRow2_Column1_2_OnPathPanel);
            this.panelPath.Controls.Add(this.labelRow0_Column1_2_OnPathPanel);
            this.panelPath.Controls.Add(this.labelPathBoldLineTate);
            this.panelPath.Controls.Add(this.dgvPath);
            this.panelPath.Controls.Add(this.label5);
            this.panelPath.Location = new System.Drawing.Point(8, 308);
            this.panelPath.Name = "panelPath";
            this.panelPath.Size = new System.Drawing.Size(215, 107);
            this.panelPath.TabIndex = 11;
            // 
            // labelRow3_Column1_2_OnPathPanel
            // 
            this.labelRow3_Column1_2_OnPathPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelRow3_Column1_2_OnPathPanel.Location = new System.Drawing.Point(9, 83);
            this.labelRow3_Column1_2_OnPathPanel.Name = "labelRow3_Column1_2_OnPathPanel";
            this.labelRow3_Column1_2_OnPathPanel.Size = new System.Drawing.Size(192, 14);
            this.labelRow3_Column1_2_OnPathPanel.TabIndex = 12;
            this.labelRow3_Column1_2_OnPathPanel.Text = "labelRow3_Column1_2_OnPathPanel";
            this.labelRow3_Column1_2_OnPathPanel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelRow2_Column1_2_OnPathPanel
            // 
            this.labelRow2_Column1_2_OnPathPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelRow2_Column1_2_OnPathPanel.Location = new System.Drawing.Point(9, 73);
            this.labelRow2_Column1_2_OnPathPanel.Name = "labelRow2_Column1_2_OnPathPanel";
            this.labelRow2_Column1_2_OnPathPanel.Size = new System.Drawing.Size(190, 10);
            this.labelRow2_Column1_2_OnPathPanel.TabIndex = 12;
            this.labelRow2_Column1_2_OnPathPanel.Text = "labelRow2_Column1_2_OnPathPanel";
            this.labelRow2_Column1_2_OnPathPanel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelRow0_Column1_2_OnPathPanel
            // 
            this.labelRow0_Column1_2_OnPathPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelRow0_Column1_2_OnPathPanel.Location = new System.Drawing.Point(9, 58);
            this.labelRow0_Column1_2_OnPathPanel.Name = "labelRow0_Column1_2_OnPathPanel";
            this.labelRow0_Column1_2_OnPathPanel.Size = new System.Drawing.Size(192, 15);
            this.labelRow0_Column1_2_OnPathPanel.TabIndex = 12;
            this.labelRow0_Column1_2_OnPathPanel.Text = "labelRow0_Column1_2_OnPathPanel";
            this.labelRow0_Column1_2_OnPathPanel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelPathBoldLineTate
            // 
            this.labelPathBoldLineTate.BackColor = System.Drawing.SystemColors.ControlText;
            this.labelPathBoldLineTate.Location = new System.Drawing.Point(60, 15);
            this.labelPathBoldLineTate.Name = "labelPathBoldLineTate";
            this.labelPathBoldLineTate.Size = new System.Drawing.Size(10, 22);
            this.labelPathBoldLineTate.TabIndex = 12;
            this.labelPathBoldLineTate.Text = "labelPathBoldLineTate";
            // 
            // dgvPath
            // 
            this.dgvPath.AllowUserToAddRows = false;
            this.dgvPath.AllowUserToDeleteRows = false;
            this.dgvPath.AllowUserToResizeColumns = false;
            this.dgvPath.AllowUserToResizeRows = false;
            this.dgvPath.BackgroundColor = System.Drawing.SystemColors.ControlText;
            this.dgvPath.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvPath.ColumnHeadersVisible = false;
            this.dgvPath.ColumnHeaderVisible = false;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPath.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvPath.EditingCellBackColor = System.Drawing.Color.Empty;
            this.dgvPath.EditingCellForeColor = System.Drawing.Color.Empty;
            this.dgvPath.Enabled = false;
            this.dgvPath.GridColor = System.Drawing.SystemColors.ControlText;
            this.dgvPath.Location = new System.Drawing.Point(10, 15);
            this.dgvPath.Name = "dgvPath";
            this.dgvPath.ReadOnly = true;
            this.dgvPath.RowHeadersVisible = false;
            this.dgvPath.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvPath.RowTemplate.Height = 21;
            this.dgvPath.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgvPath.SelectedCellsVisible = true;
            this.dgvPath.ShowCellErrors = false;
            this.dgvPath.ShowCellToolTips = false;
            this.dgvPath.ShowEditingIcon = false;
            this.dgvPath.ShowRowErrors = false;
            this.dgvPath.Size = new System.Drawing.Size(44, 40);
            this.dgvPath.TabIndex = 13;
            this.dgvPath.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 12);
            this.label5.TabIndex = 12;
            this.label5.Text = "Path Panel";
            this.label5.Visible = false;
            // 
            // btnFileOpen
            // 
            this.btnFileOpen.Location = new System.Drawing.Point(111, 6);
            this.btnFileOpen.Name = "btnFileOpen";
            this.btnFileOpen.Size = new System.Drawing.Size(75, 23);
            this.btnFileOpen.TabIndex = 101;
            this.btnFileOpen.Text = "File Open";
            this.btnFileOpen.UseVisualStyleBackColor = true;
            this.btnFileOpen.Click += new System.EventHandler(this.btnFileOpen_Click);
            // 
            // btnFileSave
            // 
            this.btnFileSave.Location = new System.Drawing.Point(30, 6);
            this.btnFileSave.Name = "btnFileSave";
            this.btnFileSave.Size = new System.Drawing.Size(75, 23);
            this.btnFileSave.TabIndex = 100;
            this.btnFileSave.Text = "File Save";
            this.btnFileSave.UseVisualStyleBackColor = true;
            this.btnFileSave.Click += new System.EventHandler(this.btnFileSave_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // dynGraphPanel
            // 
            this.dynGraphPanel.Controls.Add(this.comp2PictureBox);
            this.dynGraphPanel.Controls.Add(this.dynamicsPictureBox);
            this.dynGraphPanel.Controls.Add(this.graphTitleComp2Label);
            this.dynGraphPanel.Controls.Add(this.graphTitleDynamicsLabel);
            this.dynGraphPanel.Location = new System.Drawing.Point(546, 92);
            this.dynGraphPanel.Name = "dynGraphPanel";
            this.dynGraphPanel.Size = new System.Drawing.Size(315, 139);
            this.dynGraphPanel.TabIndex = 13;
            // 
            // comp2PictureBox
            // 
            this.comp2PictureBox.BackColor = System.Drawing.Color.Black;
            this.comp2PictureBox.BackgroundImage = global::MixingConsole.HostApp.Properties.Resources.Materials_ForParmLib_130130_Comp2;
            this.comp2PictureBox.Location = new System.Drawing.Point(31, 104);
            this.comp2PictureBox.Name = "comp2PictureBox";
            this.comp2PictureBox.Size = new System.Drawing.Size(177, 22);
            this.comp2PictureBox.TabIndex = 3;
            this.comp2PictureBox.TabStop = false;
            this.comp2PictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.comp2PictureBox_Paint);
            // 
            // dynamicsPictureBox
            // 
            this.dynamicsPictureBox.BackColor = System.Drawing.Color.Black;
            this.dynamicsPictureBox.BackgroundImage = global::MixingConsole.HostApp.Properties.Resources.Materials_ForParmLib_130130_Dyn;
            this.dynamicsPictureBox.Location = new System.Drawing.Point(31, 38);
            this.dynamicsPictureBox.Name = "dynamicsPictureBox";
            this.dynamicsPictureBox.Size = new System.Drawing.Size(211, 34);
            this.dynamicsPictureBox.TabIndex = 2;
            this.dynamicsPictureBox.TabStop = false;
            this.dynamicsPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.dynamicsPictureBox_Paint);
            // 
            // graphTitleComp2Label
            // 
            this.graphTitleComp2Label.AutoSize = true;
            this.graphTitleComp2Label.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.graphTitleComp2Label.Location = new System.Drawing.Point(114, 85);
            this.graphTitleComp2Label.Name = "graphTitleComp2Label";
            this.graphTitleComp2Label.Size = new System.Drawing.Size(40, 12);
            this.graphTitleComp2Label.TabIndex = 1;
            this.graphTitleComp2Label.Text = "Comp2";
            // 
            // graphTitleDynamicsLabel
            // 
            this.graphTitleDynamicsLabel.AutoSize = true;
            this.graphTitleDynamicsLabel.Location = new System.Drawing.Point(110, 20);
            this.graphTitleDynamicsLabel.Name = "graphTitleDynamicsLabel";
            this.graphTitleDynamicsLabel.Size = new System.Drawing.Size(55, 12);
            this.graphTitleDynamicsLabel.TabIndex = 0;
            this.graphTitleDynamicsLabel.Text = "Dynamics";
            // 
            // eqGraphPanel
            // 
            this.eqGraphPanel.Controls.Add(this.eqFilterPictureBox);
            this.eqGraphPanel.Location = new System.Drawing.Point(546, 17);
            this.eqGraphPanel.Name = "eqGraphPanel";
            this.eqGraphPanel.Size = new System.Drawing.Size(332, 66);
            this.eqGraphPanel.TabIndex = 14;
            // 
            // eqFilterPictureBox
            // 
            this.eqFilterPictureBox.BackColor = System.Drawing.Color.Black;
            this.eqFilterPictureBox.BackgroundImage = global::MixingConsole.HostApp.Properties.Resources.Materials_ForParmLib_130130_EQ;
            this.eqFilterPictureBox.Location = new System.Drawing.Point(17, 3);
            this.eqFilterPictureBox.Name = "eqFilterPictureBox";
            this.eqFilterPictureBox.Size = new System.Drawing.Size(290, 47);
            this.eqFilterPictureBox.TabIndex = 12;
            this.eqFilterPictureBox.TabStop = false;
            // 
            // pathGraphPanel
            // 
            this.pathGraphPanel.Location = new System.Drawing.Point(563, 252);
            this.pathGraphPanel.Name = "pathGraphPanel";
            this.pathGraphPanel.Size = new System.Drawing.Size(268, 22);
            this.pathGraphPanel.TabIndex = 15;
            // 
            // frmLibrary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(915, 544);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmLibrary";
            this.ShowInTaskbar = false;
            this.Text = LOG_TITLE_LIBRARY;
            this.Controls.SetChildIndex(this.pnlBaseFormCenter, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.pnlBaseFormBottom, 0);
            this.pnlBaseFormBottom.ResumeLayout(false);
            this.pnlBaseFormCenter.ResumeLayout(false);
            this.pnlBaseFormCenter.PerformLayout();
            this.pnlBaseFormBottomRight.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFileInfomation)).EndInit();
            this.panelEQ.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvEQ)).EndInit();
            this.panelDyn.ResumeLayout(false);
            this.panelDyn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDynamics)).EndInit();
            this.panelPath.ResumeLayout(false);
            this.panelPath.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPath)).EndInit();
            this.dynGraphPanel.ResumeLayout(false);
            this.dynGraphPanel.PerformLayout();
            this.eqGraphPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.eqFilterPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comp2PictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dynamicsPictureBox)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
