namespace MixingConsole.SetupApp.Console
{
	partial class frmTouchPanelButton
	{
		/// <summary>
		/// 必要なデザイナ変数です。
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

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.dgTouchPanel = new MixingConsole.Controls.ExDataGridView();
			this.txtTouch = new MixingConsole.Controls.ExDataGridViewTextBoxColumn();
			this.cmbButtonFunc = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.txtName = new MixingConsole.Controls.ExDataGridViewTextBoxColumn();
			this.cmbTbDest = new MixingConsole.Controls.ExDataGridViewComboBoxColumn();
			this.pnlBaseFormBottom.SuspendLayout();
			this.pnlBaseFormCenter.SuspendLayout();
			this.pnlBaseFormBottomRight.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgTouchPanel)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// pnlBaseFormBottom
			// 
			this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 253);
			this.pnlBaseFormBottom.Size = new System.Drawing.Size(526, 35);
			// 
			// pnlBaseFormCenter
			// 
			this.pnlBaseFormCenter.Controls.Add(this.dgTouchPanel);
			this.pnlBaseFormCenter.Size = new System.Drawing.Size(526, 253);
			this.pnlBaseFormCenter.TabIndex = 0;
			// 
			// pnlBaseFormBottomRight
			// 
			this.pnlBaseFormBottomRight.Location = new System.Drawing.Point(349, 0);
			this.pnlBaseFormBottomRight.TabIndex = 1;
			// 
			// dgTouchPanel
			// 
			this.dgTouchPanel.AllowUserToAddRows = false;
			this.dgTouchPanel.AllowUserToDeleteRows = false;
			this.dgTouchPanel.AllowUserToResizeColumns = false;
			this.dgTouchPanel.AllowUserToResizeRows = false;
			this.dgTouchPanel.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgTouchPanel.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.txtTouch,
			this.cmbButtonFunc,
			this.txtName,
			this.cmbTbDest});
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgTouchPanel.DefaultCellStyle = dataGridViewCellStyle1;
			this.dgTouchPanel.EditingCellBackColor = System.Drawing.Color.Empty;
			this.dgTouchPanel.EditingCellForeColor = System.Drawing.Color.Empty;
			this.dgTouchPanel.Location = new System.Drawing.Point(12, 12);
			this.dgTouchPanel.MultiSelect = false;
			this.dgTouchPanel.Name = "dgTouchPanel";
			this.dgTouchPanel.RowHeaderVisible = true;
			this.dgTouchPanel.RowTemplate.Height = 21;
			this.dgTouchPanel.SelectedCellsVisible = true;
			this.dgTouchPanel.Size = new System.Drawing.Size(503, 233);
			this.dgTouchPanel.TabIndex = 0;
			this.dgTouchPanel.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgTouchPanel_CellValueChanged);
			this.dgTouchPanel.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgTouchPanel_CellEndEdit);
			this.dgTouchPanel.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgTouchPanel_CellClick);
			// 
			// txtTouch
			// 
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.LightGray;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.LightGray;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			this.txtTouch.DefaultCellStyle = dataGridViewCellStyle2;
			this.txtTouch.HeaderText = "TOUCH BUTTON";
			this.txtTouch.MaxInputByte = 8;
			this.txtTouch.MaxInputLength = 8;
			this.txtTouch.Name = "txtTouch";
			this.txtTouch.ReadOnly = true;
			this.txtTouch.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.txtTouch.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// cmbButtonFunc
			// 
			this.cmbButtonFunc.AutoComplete = false;
			this.cmbButtonFunc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmbButtonFunc.HeaderText = "BUTTON FUNCTION";
			this.cmbButtonFunc.Name = "cmbButtonFunc";
			this.cmbButtonFunc.ReadOnly = true;
			this.cmbButtonFunc.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.cmbButtonFunc.Width = 200;
			// 
			// txtName
			// 
			this.txtName.HeaderText = "NAME";
			this.txtName.MaxInputByte = 8;
			this.txtName.MaxInputLength = 8;
			this.txtName.Name = "txtName";
			this.txtName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.txtName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// cmbTbDest
			// 
			this.cmbTbDest.AutoComplete = false;
			this.cmbTbDest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmbTbDest.HeaderText = "TB DEST";
			this.cmbTbDest.Items.AddRange(new object[] {
			"OFF",
			"ON"});
			this.cmbTbDest.Name = "cmbTbDest";
			this.cmbTbDest.ReadOnly = true;
			this.cmbTbDest.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			// 
			// frmTouchPanelButton
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(526, 288);
			this.Name = "frmTouchPanelButton";
			this.Text = "SETUP MENU > CONSOLE > TOUCH PANEL BUTTON";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmTouchPanelButton_FormClosed);
			this.pnlBaseFormBottom.ResumeLayout(false);
			this.pnlBaseFormCenter.ResumeLayout(false);
			this.pnlBaseFormBottomRight.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgTouchPanel)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private MixingConsole.Controls.ExDataGridView dgTouchPanel;
		private MixingConsole.Controls.ExDataGridViewTextBoxColumn txtTouch;
		private System.Windows.Forms.DataGridViewComboBoxColumn cmbButtonFunc;
		private MixingConsole.Controls.ExDataGridViewTextBoxColumn txtName;
		private MixingConsole.Controls.ExDataGridViewComboBoxColumn cmbTbDest;
	}
}
