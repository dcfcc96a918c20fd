namespace MixingConsole.SetupApp
{
	partial class frmSetupMenu : MixingConsole.FrameWork.ApplicationForm
	{
		MixingConsole.Common.dlgProgress pDlg;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Button btnSystem;
		private System.Windows.Forms.Button btnCustomize;
		private System.Windows.Forms.Button btnSorceGroup;
		private System.Windows.Forms.Button btnInsertion;
		private System.Windows.Forms.Button btnConsole;
		private System.Windows.Forms.Button btnUtil;
		private System.Windows.Forms.Button btnDspSetup;

		#region メニュー

		private System.Windows.Forms.MenuStrip menuStrip_Static;
		private System.Windows.Forms.ToolStripMenuItem MenuItemSetup;
		private System.Windows.Forms.MenuStrip menuStripDummy;

		private System.Windows.Forms.ToolStripMenuItem MenuItemSetupMenu;
		private System.Windows.Forms.ToolStripMenuItem MenuItemSetup_System;
		private System.Windows.Forms.ToolStripMenuItem MenuItemSetup_Customize;
		private System.Windows.Forms.ToolStripMenuItem MenuItemSetup_SourceGroup;
		private System.Windows.Forms.ToolStripMenuItem MenuItemSetup_Insertion;
		private System.Windows.Forms.ToolStripMenuItem MenuItemSetup_Console;
		private System.Windows.Forms.ToolStripMenuItem MenuItemSetup_Util;
		private System.Windows.Forms.ToolStripMenuItem MenuItemSetup_DspSetup;
		private System.Windows.Forms.ToolStripMenuItem MenuItemFile;
		private System.Windows.Forms.ToolStripMenuItem MenuItemFile_Save;
		private System.Windows.Forms.ToolStripMenuItem MenuItemFile_Load;

		#endregion

		/// <summary>
		/// シーンリコール／セーブ、ローカル／コンフィグ出力ボタン
		/// </summary>
		private System.Windows.Forms.Button btnFileLoad;
		private System.Windows.Forms.Button btnFileSave;
		/// <summary>
		/// セットアップファイルバージョンボタン
		/// </summary>
		private System.Windows.Forms.Button btnSetUpFileVer;
		private System.Windows.Forms.ToolStripMenuItem MenuItemSetup_SetupFileVersion;
		private System.Windows.Forms.ToolStripMenuItem del1ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem del2ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem del3ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem del4ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem del5ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem del6ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem MenuItemMaintenance;
		private System.Windows.Forms.ToolStripMenuItem MenuItemSetting;
		private System.Windows.Forms.ToolStripMenuItem MenuItemSetup_Maintenance;
		private System.Windows.Forms.ToolStripMenuItem MenuItemSetup_Maintenance_RestoreSetupData;		

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.btnSystem = new System.Windows.Forms.Button();
            this.btnCustomize = new System.Windows.Forms.Button();
            this.btnSorceGroup = new System.Windows.Forms.Button();
            this.btnInsertion = new System.Windows.Forms.Button();
            this.btnConsole = new System.Windows.Forms.Button();
            this.btnUtil = new System.Windows.Forms.Button();
            this.btnDspSetup = new System.Windows.Forms.Button();
            this.menuStrip_Static = new System.Windows.Forms.MenuStrip();
            this.MenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemFile_Save = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemFile_Load = new System.Windows.Forms.ToolStripMenuItem();
            this.del1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.del2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.del3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.del4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.del5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.del6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemSetupMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemSetup_System = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemSetup_Customize = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemSetup_SourceGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemSetup_Insertion = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemSetup_Console = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemSetup_Util = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemSetup_DspSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemSetup_SetupFileVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemSetup_Maintenance = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemSetup_Maintenance_RestoreSetupData = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemMaintenance = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStripDummy = new System.Windows.Forms.MenuStrip();
            this.btnFileLoad = new System.Windows.Forms.Button();
            this.btnFileSave = new System.Windows.Forms.Button();
            this.btnSetUpFileVer = new System.Windows.Forms.Button();
            this.pnlBaseFormBottom.SuspendLayout();
            this.pnlBaseFormCenter.SuspendLayout();
            this.pnlBaseFormBottomRight.SuspendLayout();
            this.menuStrip_Static.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(79, 0);
            // 
            // pnlBaseFormBottom
            // 
            this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 248);
            this.pnlBaseFormBottom.Size = new System.Drawing.Size(312, 35);
            this.pnlBaseFormBottom.TabIndex = 3;
            // 
            // pnlBaseFormCenter
            // 
            this.pnlBaseFormCenter.Controls.Add(this.btnSetUpFileVer);
            this.pnlBaseFormCenter.Controls.Add(this.btnFileLoad);
            this.pnlBaseFormCenter.Controls.Add(this.btnSystem);
            this.pnlBaseFormCenter.Controls.Add(this.btnInsertion);
            this.pnlBaseFormCenter.Controls.Add(this.btnDspSetup);
            this.pnlBaseFormCenter.Controls.Add(this.btnSorceGroup);
            this.pnlBaseFormCenter.Controls.Add(this.btnUtil);
            this.pnlBaseFormCenter.Controls.Add(this.btnCustomize);
            this.pnlBaseFormCenter.Controls.Add(this.btnFileSave);
            this.pnlBaseFormCenter.Controls.Add(this.btnConsole);
            this.pnlBaseFormCenter.Size = new System.Drawing.Size(312, 283);
            this.pnlBaseFormCenter.TabIndex = 0;
            // 
            // pnlBaseFormBottomRight
            // 
            this.pnlBaseFormBottomRight.Location = new System.Drawing.Point(135, 0);
            this.pnlBaseFormBottomRight.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(79, 0);
            this.btnClose.Visible = true;
            // 
            // btnSystem
            // 
            this.btnSystem.Location = new System.Drawing.Point(12, 12);
            this.btnSystem.Name = "btnSystem";
            this.btnSystem.Size = new System.Drawing.Size(138, 36);
            this.btnSystem.TabIndex = 0;
            this.btnSystem.Text = "SYSTEM";
            this.btnSystem.UseVisualStyleBackColor = true;
            this.btnSystem.Click += new System.EventHandler(this.btnSystem_Click);
            // 
            // btnCustomize
            // 
            this.btnCustomize.Location = new System.Drawing.Point(12, 54);
            this.btnCustomize.Name = "btnCustomize";
            this.btnCustomize.Size = new System.Drawing.Size(138, 36);
            this.btnCustomize.TabIndex = 2;
            this.btnCustomize.Text = "CUSTOMIZE";
            this.btnCustomize.UseVisualStyleBackColor = true;
            this.btnCustomize.Click += new System.EventHandler(this.btnCustomize_Click);
            // 
            // btnSorceGroup
            // 
            this.btnSorceGroup.Location = new System.Drawing.Point(12, 96);
            this.btnSorceGroup.Name = "btnSorceGroup";
            this.btnSorceGroup.Size = new System.Drawing.Size(138, 36);
            this.btnSorceGroup.TabIndex = 4;
            this.btnSorceGroup.Text = "SOURCE　GROUP";
            this.btnSorceGroup.UseVisualStyleBackColor = true;
            this.btnSorceGroup.Click += new System.EventHandler(this.btnSorceGroup_Click);
            // 
            // btnInsertion
            // 
            this.btnInsertion.Location = new System.Drawing.Point(12, 138);
            this.btnInsertion.Name = "btnInsertion";
            this.btnInsertion.Size = new System.Drawing.Size(138, 36);
            this.btnInsertion.TabIndex = 6;
            this.btnInsertion.Text = "INSERTION";
            this.btnInsertion.UseVisualStyleBackColor = true;
            this.btnInsertion.Click += new System.EventHandler(this.btnInsertion_Click);
            // 
            // btnConsole
            // 
            this.btnConsole.Location = new System.Drawing.Point(156, 12);
            this.btnConsole.Name = "btnConsole";
            this.btnConsole.Size = new System.Drawing.Size(138, 36);
            this.btnConsole.TabIndex = 1;
            this.btnConsole.Text = "CONSOLE";
            this.btnConsole.UseVisualStyleBackColor = true;
            this.btnConsole.Click += new System.EventHandler(this.btnConsole_Click);
            // 
            // btnUtil
            // 
            this.btnUtil.Location = new System.Drawing.Point(157, 54);
            this.btnUtil.Name = "btnUtil";
            this.btnUtil.Size = new System.Drawing.Size(138, 36);
            this.btnUtil.TabIndex = 3;
            this.btnUtil.Text = "UTIL";
            this.btnUtil.UseVisualStyleBackColor = true;
            this.btnUtil.Click += new System.EventHandler(this.btnUtil_Click);
            // 
            // btnDspSetup
            // 
            this.btnDspSetup.Location = new System.Drawing.Point(157, 96);
            this.btnDspSetup.Name = "btnDspSetup";
            this.btnDspSetup.Size = new System.Drawing.Size(138, 36);
            this.btnDspSetup.TabIndex = 5;
            this.btnDspSetup.Text = "DSP SETUP";
            this.btnDspSetup.UseVisualStyleBackColor = true;
            this.btnDspSetup.Click += new System.EventHandler(this.btnDspSetup_Click);
            // 
            // menuStrip_Static
            // 
            this.menuStrip_Static.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemFile,
            this.MenuItemSetup,
            this.MenuItemMaintenance,
            this.MenuItemSetting});
            this.menuStrip_Static.Location = new System.Drawing.Point(0, 0);
            this.menuStrip_Static.Name = "menuStrip_Static";
            this.menuStrip_Static.Size = new System.Drawing.Size(312, 24);
            this.menuStrip_Static.TabIndex = 0;
            this.menuStrip_Static.Text = "menuStrip1";
            this.menuStrip_Static.Visible = false;
            // 
            // MenuItemFile
            // 
            this.MenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemFile_Save,
            this.MenuItemFile_Load,
            this.del1ToolStripMenuItem,
            this.del2ToolStripMenuItem,
            this.del3ToolStripMenuItem,
            this.del4ToolStripMenuItem,
            this.del5ToolStripMenuItem,
            this.del6ToolStripMenuItem});
            this.MenuItemFile.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.MenuItemFile.MergeIndex = 1000;
            this.MenuItemFile.Name = "MenuItemFile";
            this.MenuItemFile.Size = new System.Drawing.Size(51, 20);
            this.MenuItemFile.Text = "File(&F)";
            // 
            // MenuItemFile_Save
            // 
            this.MenuItemFile_Save.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.MenuItemFile_Save.MergeIndex = 1001;
            this.MenuItemFile_Save.Name = "MenuItemFile_Save";
            this.MenuItemFile_Save.Size = new System.Drawing.Size(151, 22);
            this.MenuItemFile_Save.Text = "&Save Setup File";
            this.MenuItemFile_Save.Click += new System.EventHandler(this.MenuItemFile_Save_Click);
            // 
            // MenuItemFile_Load
            // 
            this.MenuItemFile_Load.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.MenuItemFile_Load.MergeIndex = 1002;
            this.MenuItemFile_Load.Name = "MenuItemFile_Load";
            this.MenuItemFile_Load.Size = new System.Drawing.Size(151, 22);
            this.MenuItemFile_Load.Text = "&Load Setup File";
            this.MenuItemFile_Load.Click += new System.EventHandler(this.MenuItemFile_Load_Click);
            // 
            // del1ToolStripMenuItem
            // 
            this.del1ToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Remove;
            this.del1ToolStripMenuItem.MergeIndex = 1011;
            this.del1ToolStripMenuItem.Name = "del1ToolStripMenuItem";
            this.del1ToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.del1ToolStripMenuItem.Text = "del 1";
            // 
            // del2ToolStripMenuItem
            // 
            this.del2ToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Remove;
            this.del2ToolStripMenuItem.MergeIndex = 1012;
            this.del2ToolStripMenuItem.Name = "del2ToolStripMenuItem";
            this.del2ToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.del2ToolStripMenuItem.Text = "del 2";
            // 
            // del3ToolStripMenuItem
            // 
            this.del3ToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Remove;
            this.del3ToolStripMenuItem.MergeIndex = 1013;
            this.del3ToolStripMenuItem.Name = "del3ToolStripMenuItem";
            this.del3ToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.del3ToolStripMenuItem.Text = "del 3";
            // 
            // del4ToolStripMenuItem
            // 
            this.del4ToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Remove;
            this.del4ToolStripMenuItem.MergeIndex = 1014;
            this.del4ToolStripMenuItem.Name = "del4ToolStripMenuItem";
            this.del4ToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.del4ToolStripMenuItem.Text = "d3l 4";
            // 
            // del5ToolStripMenuItem
            // 
            this.del5ToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Remove;
            this.del5ToolStripMenuItem.MergeIndex = 1015;
            this.del5ToolStripMenuItem.Name = "del5ToolStripMenuItem";
            this.del5ToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.del5ToolStripMenuItem.Text = "del 5";
            // 
            // del6ToolStripMenuItem
            // 
            this.del6ToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Remove;
            this.del6ToolStripMenuItem.MergeIndex = 1016;
            this.del6ToolStripMenuItem.Name = "del6ToolStripMenuItem";
            this.del6ToolStripMenuItem.Size = new System.Drawing.Size(151, 22);
            this.del6ToolStripMenuItem.Text = "del 6";
            // 
            // MenuItemSetup
            // 
            this.MenuItemSetup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemSetupMenu});
            this.MenuItemSetup.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.MenuItemSetup.MergeIndex = 9000;
            this.MenuItemSetup.Name = "MenuItemSetup";
            this.MenuItemSetup.Size = new System.Drawing.Size(61, 20);
            this.MenuItemSetup.Text = "Setup(&S)";
            // 
            // MenuItemSetupMenu
            // 
            this.MenuItemSetupMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemSetup_System,
            this.MenuItemSetup_Customize,
            this.MenuItemSetup_SourceGroup,
            this.MenuItemSetup_Insertion,
            this.MenuItemSetup_Console,
            this.MenuItemSetup_Util,
            this.MenuItemSetup_DspSetup,
            this.MenuItemSetup_SetupFileVersion,
            this.MenuItemSetup_Maintenance});
            this.MenuItemSetupMenu.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.MenuItemSetupMenu.MergeIndex = 9100;
            this.MenuItemSetupMenu.Name = "MenuItemSetupMenu";
            this.MenuItemSetupMenu.Size = new System.Drawing.Size(152, 22);
            this.MenuItemSetupMenu.Text = "SetupMenu";
            // 
            // MenuItemSetup_System
            // 
            this.MenuItemSetup_System.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.MenuItemSetup_System.MergeIndex = 9001;
            this.MenuItemSetup_System.Name = "MenuItemSetup_System";
            this.MenuItemSetup_System.Size = new System.Drawing.Size(186, 22);
            this.MenuItemSetup_System.Text = "SYSTEM";
            this.MenuItemSetup_System.Click += new System.EventHandler(this.MenuItemSetup_System_Click);
            // 
            // MenuItemSetup_Customize
            // 
            this.MenuItemSetup_Customize.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.MenuItemSetup_Customize.MergeIndex = 9002;
            this.MenuItemSetup_Customize.Name = "MenuItemSetup_Customize";
            this.MenuItemSetup_Customize.Size = new System.Drawing.Size(186, 22);
            this.MenuItemSetup_Customize.Text = "CUSTOMIZE";
            this.MenuItemSetup_Customize.Click += new System.EventHandler(this.MenuItemSetup_Customize_Click);
            // 
            // MenuItemSetup_SourceGroup
            // 
            this.MenuItemSetup_SourceGroup.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.MenuItemSetup_SourceGroup.MergeIndex = 9003;
            this.MenuItemSetup_SourceGroup.Name = "MenuItemSetup_SourceGroup";
            this.MenuItemSetup_SourceGroup.Size = new System.Drawing.Size(186, 22);
            this.MenuItemSetup_SourceGroup.Text = "SOURCE GROUP";
            this.MenuItemSetup_SourceGroup.Click += new System.EventHandler(this.MenuItemSetup_SourceGroup_Click);
            // 
            // MenuItemSetup_Insertion
            // 
            this.MenuItemSetup_Insertion.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.MenuItemSetup_Insertion.MergeIndex = 9004;
            this.MenuItemSetup_Insertion.Name = "MenuItemSetup_Insertion";
            this.MenuItemSetup_Insertion.Size = new System.Drawing.Size(186, 22);
            this.MenuItemSetup_Insertion.Text = "INSERTION";
            this.MenuItemSetup_Insertion.Click += new System.EventHandler(this.MenuItemSetup_Insertion_Click);
            // 
            // MenuItemSetup_Console
            // 
            this.MenuItemSetup_Console.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.MenuItemSetup_Console.MergeIndex = 9005;
            this.MenuItemSetup_Console.Name = "MenuItemSetup_Console";
            this.MenuItemSetup_Console.Size = new System.Drawing.Size(186, 22);
            this.MenuItemSetup_Console.Text = "CONSOLE";
            this.MenuItemSetup_Console.Click += new System.EventHandler(this.MenuItemSetup_Console_Click);
            // 
            // MenuItemSetup_Util
            // 
            this.MenuItemSetup_Util.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.MenuItemSetup_Util.MergeIndex = 9006;
            this.MenuItemSetup_Util.Name = "MenuItemSetup_Util";
            this.MenuItemSetup_Util.Size = new System.Drawing.Size(186, 22);
            this.MenuItemSetup_Util.Text = "UTIL";
            this.MenuItemSetup_Util.Click += new System.EventHandler(this.MenuItemSetup_Util_Click);
            // 
            // MenuItemSetup_DspSetup
            // 
            this.MenuItemSetup_DspSetup.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.MenuItemSetup_DspSetup.MergeIndex = 9007;
            this.MenuItemSetup_DspSetup.Name = "MenuItemSetup_DspSetup";
            this.MenuItemSetup_DspSetup.Size = new System.Drawing.Size(186, 22);
            this.MenuItemSetup_DspSetup.Text = "DSP SETUP";
            this.MenuItemSetup_DspSetup.Click += new System.EventHandler(this.MenuItemSetup_DspSetup_Click);
            // 
            // MenuItemSetup_SetupFileVersion
            // 
            this.MenuItemSetup_SetupFileVersion.Name = "MenuItemSetup_SetupFileVersion";
            this.MenuItemSetup_SetupFileVersion.Size = new System.Drawing.Size(186, 22);
            this.MenuItemSetup_SetupFileVersion.Text = "SETUP FILE VERSION";
            this.MenuItemSetup_SetupFileVersion.Click += new System.EventHandler(this.MenuItemSetup_SetupFileVersion_Click);
            // 
            // MenuItemSetup_Maintenance
            // 
            this.MenuItemSetup_Maintenance.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemSetup_Maintenance_RestoreSetupData});
            this.MenuItemSetup_Maintenance.Name = "MenuItemSetup_Maintenance";
            this.MenuItemSetup_Maintenance.Size = new System.Drawing.Size(186, 22);
            this.MenuItemSetup_Maintenance.Text = "MAINTENANCE";
            // 
            // MenuItemSetup_Maintenance_RestoreSetupData
            // 
            this.MenuItemSetup_Maintenance_RestoreSetupData.Name = "MenuItemSetup_Maintenance_RestoreSetupData";
            this.MenuItemSetup_Maintenance_RestoreSetupData.Size = new System.Drawing.Size(169, 22);
            this.MenuItemSetup_Maintenance_RestoreSetupData.Text = "Restore Setup data";
            this.MenuItemSetup_Maintenance_RestoreSetupData.Click += new System.EventHandler(this.MenuItemSetup_Maintenance_RestoreSetupData_Click);
            // 
            // MenuItemMaintenance
            // 
            this.MenuItemMaintenance.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.MenuItemMaintenance.MergeIndex = 2000;
            this.MenuItemMaintenance.Name = "MenuItemMaintenance";
            this.MenuItemMaintenance.Size = new System.Drawing.Size(81, 20);
            this.MenuItemMaintenance.Text = "Maintenance";
            this.MenuItemMaintenance.Visible = false;
            // 
            // MenuItemSetting
            // 
            this.MenuItemSetting.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.MenuItemSetting.MergeIndex = 3000;
            this.MenuItemSetting.Name = "MenuItemSetting";
            this.MenuItemSetting.Size = new System.Drawing.Size(53, 20);
            this.MenuItemSetting.Text = "Setting";
            this.MenuItemSetting.Visible = false;
            // 
            // menuStripDummy
            // 
            this.menuStripDummy.Location = new System.Drawing.Point(0, 0);
            this.menuStripDummy.Name = "menuStripDummy";
            this.menuStripDummy.Size = new System.Drawing.Size(312, 24);
            this.menuStripDummy.TabIndex = 1;
            this.menuStripDummy.Text = "menuStrip1";
            this.menuStripDummy.Visible = false;
            // 
            // btnFileLoad
            // 
            this.btnFileLoad.Location = new System.Drawing.Point(157, 205);
            this.btnFileLoad.Name = "btnFileLoad";
            this.btnFileLoad.Size = new System.Drawing.Size(138, 36);
            this.btnFileLoad.TabIndex = 9;
            this.btnFileLoad.Text = "FILE LOAD";
            this.btnFileLoad.UseVisualStyleBackColor = true;
            this.btnFileLoad.Click += new System.EventHandler(this.btnFileLoad_Click);
            // 
            // btnFileSave
            // 
            this.btnFileSave.Location = new System.Drawing.Point(12, 205);
            this.btnFileSave.Name = "btnFileSave";
            this.btnFileSave.Size = new System.Drawing.Size(138, 36);
            this.btnFileSave.TabIndex = 8;
            this.btnFileSave.Text = "FILE SAVE";
            this.btnFileSave.UseVisualStyleBackColor = true;
            this.btnFileSave.Click += new System.EventHandler(this.btnFileSave_Click);
            // 
            // btnSetUpFileVer
            // 
            this.btnSetUpFileVer.Location = new System.Drawing.Point(157, 138);
            this.btnSetUpFileVer.Name = "btnSetUpFileVer";
            this.btnSetUpFileVer.Size = new System.Drawing.Size(138, 36);
            this.btnSetUpFileVer.TabIndex = 7;
            this.btnSetUpFileVer.Text = "SETUP FILE VERSION";
            this.btnSetUpFileVer.UseVisualStyleBackColor = true;
            this.btnSetUpFileVer.Click += new System.EventHandler(this.btnSetUpFileVer_Click);
            // 
            // frmSetupMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(312, 283);
            this.Controls.Add(this.menuStrip_Static);
            this.Controls.Add(this.menuStripDummy);
            this.MainMenuStrip = this.menuStripDummy;
            this.Name = "frmSetupMenu";
            this.ShowOkCancel = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "SETUP MENU"; 
            this.Controls.SetChildIndex(this.menuStripDummy, 0);
            this.Controls.SetChildIndex(this.menuStrip_Static, 0);
            this.Controls.SetChildIndex(this.pnlBaseFormCenter, 0);
            this.Controls.SetChildIndex(this.pnlBaseFormBottom, 0);
            this.pnlBaseFormBottom.ResumeLayout(false);
            this.pnlBaseFormCenter.ResumeLayout(false);
            this.pnlBaseFormBottomRight.ResumeLayout(false);
            this.menuStrip_Static.ResumeLayout(false);
            this.menuStrip_Static.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
	}
}
