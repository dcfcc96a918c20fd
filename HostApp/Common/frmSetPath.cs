using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using MixingConsole.FrameWork;
using MixingConsole.Data;
using MixingConsole.Common;
using FrameWork = MixingConsole.FrameWork;
using Data = MixingConsole.Data;
using SetupApp = MixingConsole.SetupApp;
using Common = MixingConsole.Common;
using MainProgramData = MixingConsole.Data.TableData.MainProgramData;

namespace MixingConsole.HostApp.Common {

	/// <summary>
	/// A dialog that configures the use case for a specified fader.
	/// </summary>
	public class frmSetPath : FrameWork.ApplicationDialog
	{
		#region private constatnt filed

		private const int ZEROLINEPOS_DLG = 154;
		private const int ZEROLINEPOS_PANEL = 35;

		//Effect type
		private const int EFX_EFXNUM = 7;	//EFEFCTの数

		//Index of AudioControl
		private const int METER_PATH = 230;
		private const int DIRECTOUT_PATH = 231;
		private const int MT_PATH = 226;

		#endregion

		#region private variable field

		private int piMeterLineIdx;
		private int piDirectOutLineIdx;
		private int piMTLineIdx;

		private bool pbCanPaintFlg;
		private bool pbDirectoutDisable;
		private bool pbMTDisable;
		private bool pbEfxDisable;
		private bool pbEfxDisable7;

		//Received data
		private Data.AltPathTag oParamPathSetting;
		private Data.NT110AssignFaderTag oParamAssingFader;
		private byte oParamAltPathSel = 0;

		private Category2Tag oDspProcNo;
		private object oFaderData;
		private InputPathMngTag oInputPath;
		private OutputDspTag oOutDsp;

		private FrameWork.enInvokeId poCallerId = (FrameWork.enInvokeId)(-1);

		private int iD2Index = 0;		//ID2 Index
		private int iD2DetailIndex = 0;	//ID2 Detail Index

		//Label color
		private Color LABEL_FORE_COLOR_NORMAL = SystemColors.ControlText;
		private Color LABEL_BACK_COLOR_NORMAL = SystemColors.Control;
		private Color LABEL_FORE_COLOR_SELECTING = SystemColors.ActiveCaptionText;
		private Color LABEL_BACK_COLOR_SELECTING = SystemColors.ActiveCaption;

		//Effect label data
		private int[] iEffectArray = new int[EFX_EFXNUM];
		private Label[] oLabelArray = new Label[EFX_EFXNUM];
		private int iSelectingLabelIndex = -1;

		#endregion

		#region Component Designer generated code
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label lblTrim;
		private System.Windows.Forms.Label lblEfx2;
		private System.Windows.Forms.Label lblEfx1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblPan;
		private System.Windows.Forms.Label lblEfx7;
		private System.Windows.Forms.Label lblEfx6;
		private System.Windows.Forms.Label lblEfx5;
		private System.Windows.Forms.Label lblEfx4;
		private System.Windows.Forms.Label lblEfx3;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RadioButton rdbMeterPstAllEfx;
		private System.Windows.Forms.RadioButton rdbMeterPreCut;
		private System.Windows.Forms.RadioButton rdbMeterPreEfx;
		private System.Windows.Forms.RadioButton rdbMeterInput;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.RadioButton rdbDoPstEfx6;
		private System.Windows.Forms.RadioButton rdbDoPstEfx5;
		private System.Windows.Forms.RadioButton rdbDoPstEfx4;
		private System.Windows.Forms.RadioButton rdbDoPstEfx2;
		private System.Windows.Forms.RadioButton rdbDoPstEfx1;
		private System.Windows.Forms.RadioButton rdbDoPstAllEfx;
		private System.Windows.Forms.RadioButton rdbDoPstEfx3;
		private System.Windows.Forms.RadioButton rdbDoPreEfx;
		private System.Windows.Forms.RadioButton rdbDoInput;
		private System.Windows.Forms.Button btnRight;
		private System.Windows.Forms.Button btnLeft;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.RadioButton rdbMTPstPan;
		private System.Windows.Forms.RadioButton rdbMTPstCut;
		private System.Windows.Forms.RadioButton rdbMTPstAllEfx;
		private System.Windows.Forms.RadioButton rdbMTPreCut;
		private System.Windows.Forms.RadioButton rdbMTPreEfx;
		private System.Windows.Forms.RadioButton rdbMTInput;
		private System.Windows.Forms.CheckBox chkAltPath;

		/// <summary>
		/// Release used resources.
		/// </summary>
		/// <param name="disposing">If the managed resources shall be released true, false otherwise</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if ((components != null)) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Initialies the dialog
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label14 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.rdbDoPstEfx6 = new System.Windows.Forms.RadioButton();
			this.rdbDoPstEfx5 = new System.Windows.Forms.RadioButton();
			this.rdbDoPstEfx4 = new System.Windows.Forms.RadioButton();
			this.rdbDoPstEfx2 = new System.Windows.Forms.RadioButton();
			this.rdbDoPstEfx1 = new System.Windows.Forms.RadioButton();
			this.rdbDoPstAllEfx = new System.Windows.Forms.RadioButton();
			this.rdbDoPstEfx3 = new System.Windows.Forms.RadioButton();
			this.rdbDoPreEfx = new System.Windows.Forms.RadioButton();
			this.rdbDoInput = new System.Windows.Forms.RadioButton();
			this.btnRight = new System.Windows.Forms.Button();
			this.btnLeft = new System.Windows.Forms.Button();
			this.panel3 = new System.Windows.Forms.Panel();
			this.rdbMTPstPan = new System.Windows.Forms.RadioButton();
			this.rdbMTPstCut = new System.Windows.Forms.RadioButton();
			this.rdbMTPstAllEfx = new System.Windows.Forms.RadioButton();
			this.rdbMTPreCut = new System.Windows.Forms.RadioButton();
			this.rdbMTPreEfx = new System.Windows.Forms.RadioButton();
			this.rdbMTInput = new System.Windows.Forms.RadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.rdbMeterPstAllEfx = new System.Windows.Forms.RadioButton();
			this.rdbMeterPreCut = new System.Windows.Forms.RadioButton();
			this.rdbMeterPreEfx = new System.Windows.Forms.RadioButton();
			this.rdbMeterInput = new System.Windows.Forms.RadioButton();
			this.label11 = new System.Windows.Forms.Label();
			this.lblPan = new System.Windows.Forms.Label();
			this.lblEfx7 = new System.Windows.Forms.Label();
			this.lblEfx6 = new System.Windows.Forms.Label();
			this.lblEfx5 = new System.Windows.Forms.Label();
			this.lblEfx4 = new System.Windows.Forms.Label();
			this.lblEfx3 = new System.Windows.Forms.Label();
			this.lblEfx2 = new System.Windows.Forms.Label();
			this.lblEfx1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblTrim = new System.Windows.Forms.Label();
			this.chkAltPath = new System.Windows.Forms.CheckBox();
			this.pnlBaseFormBottom.SuspendLayout();
			this.pnlBaseFormBottomRight.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlBaseFormBottom
			// 
			this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 261);
			this.pnlBaseFormBottom.Size = new System.Drawing.Size(1183, 35);
			// 
			// pnlBaseFormCenter
			// 
			this.pnlBaseFormCenter.Size = new System.Drawing.Size(1183, 296);
			// 
			// pnlBaseFormBottomRight
			// 
			this.pnlBaseFormBottomRight.Location = new System.Drawing.Point(1006, 0);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label14);
			this.groupBox1.Controls.Add(this.label13);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.panel2);
			this.groupBox1.Controls.Add(this.btnRight);
			this.groupBox1.Controls.Add(this.btnLeft);
			this.groupBox1.Controls.Add(this.panel3);
			this.groupBox1.Controls.Add(this.panel1);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.lblPan);
			this.groupBox1.Controls.Add(this.lblEfx7);
			this.groupBox1.Controls.Add(this.lblEfx6);
			this.groupBox1.Controls.Add(this.lblEfx5);
			this.groupBox1.Controls.Add(this.lblEfx4);
			this.groupBox1.Controls.Add(this.lblEfx3);
			this.groupBox1.Controls.Add(this.lblEfx2);
			this.groupBox1.Controls.Add(this.lblEfx1);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.lblTrim);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(1158, 234);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.groupBox1_Paint);
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label14.Location = new System.Drawing.Point(59, 188);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(23, 12);
			this.label14.TabIndex = 16;
			this.label14.Text = "MT";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label13.Location = new System.Drawing.Point(59, 158);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(26, 12);
			this.label13.TabIndex = 15;
			this.label13.Text = "Out";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label12.Location = new System.Drawing.Point(59, 145);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(42, 12);
			this.label12.TabIndex = 14;
			this.label12.Text = "Direct";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.rdbDoPstEfx6);
			this.panel2.Controls.Add(this.rdbDoPstEfx5);
			this.panel2.Controls.Add(this.rdbDoPstEfx4);
			this.panel2.Controls.Add(this.rdbDoPstEfx2);
			this.panel2.Controls.Add(this.rdbDoPstEfx1);
			this.panel2.Controls.Add(this.rdbDoPstAllEfx);
			this.panel2.Controls.Add(this.rdbDoPstEfx3);
			this.panel2.Controls.Add(this.rdbDoPreEfx);
			this.panel2.Controls.Add(this.rdbDoInput);
			this.panel2.Location = new System.Drawing.Point(119, 141);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(957, 29);
			this.panel2.TabIndex = 12;
			this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
			// 
			// rdbDoPstEfx6
			// 
			this.rdbDoPstEfx6.AutoSize = true;
			this.rdbDoPstEfx6.Location = new System.Drawing.Point(729, 8);
			this.rdbDoPstEfx6.Name = "rdbDoPstEfx6";
			this.rdbDoPstEfx6.Size = new System.Drawing.Size(77, 16);
			this.rdbDoPstEfx6.TabIndex = 8;
			this.rdbDoPstEfx6.TabStop = true;
			this.rdbDoPstEfx6.Text = "PstEffect6";
			this.rdbDoPstEfx6.UseVisualStyleBackColor = true;
			this.rdbDoPstEfx6.CheckedChanged += new System.EventHandler(this.rdbDoPstEfx6_CheckedChanged);
			// 
			// rdbDoPstEfx5
			// 
			this.rdbDoPstEfx5.AutoSize = true;
			this.rdbDoPstEfx5.Location = new System.Drawing.Point(629, 8);
			this.rdbDoPstEfx5.Name = "rdbDoPstEfx5";
			this.rdbDoPstEfx5.Size = new System.Drawing.Size(77, 16);
			this.rdbDoPstEfx5.TabIndex = 7;
			this.rdbDoPstEfx5.TabStop = true;
			this.rdbDoPstEfx5.Text = "PstEffect5";
			this.rdbDoPstEfx5.UseVisualStyleBackColor = true;
			this.rdbDoPstEfx5.CheckedChanged += new System.EventHandler(this.rdbDoPstEfx5_CheckedChanged);
			// 
			// rdbDoPstEfx4
			// 
			this.rdbDoPstEfx4.AutoSize = true;
			this.rdbDoPstEfx4.Location = new System.Drawing.Point(529, 8);
			this.rdbDoPstEfx4.Name = "rdbDoPstEfx4";
			this.rdbDoPstEfx4.Size = new System.Drawing.Size(77, 16);
			this.rdbDoPstEfx4.TabIndex = 6;
			this.rdbDoPstEfx4.TabStop = true;
			this.rdbDoPstEfx4.Text = "PstEffect4";
			this.rdbDoPstEfx4.UseVisualStyleBackColor = true;
			this.rdbDoPstEfx4.CheckedChanged += new System.EventHandler(this.rdbDoPstEfx4_CheckedChanged);
			// 
			// rdbDoPstEfx2
			// 
			this.rdbDoPstEfx2.AutoSize = true;
			this.rdbDoPstEfx2.Location = new System.Drawing.Point(329, 8);
			this.rdbDoPstEfx2.Name = "rdbDoPstEfx2";
			this.rdbDoPstEfx2.Size = new System.Drawing.Size(77, 16);
			this.rdbDoPstEfx2.TabIndex = 5;
			this.rdbDoPstEfx2.TabStop = true;
			this.rdbDoPstEfx2.Text = "PstEffect2";
			this.rdbDoPstEfx2.UseVisualStyleBackColor = true;
			this.rdbDoPstEfx2.CheckedChanged += new System.EventHandler(this.rdbDoPstEfx2_CheckedChanged);
			// 
			// rdbDoPstEfx1
			// 
			this.rdbDoPstEfx1.AutoSize = true;
			this.rdbDoPstEfx1.Location = new System.Drawing.Point(229, 8);
			this.rdbDoPstEfx1.Name = "rdbDoPstEfx1";
			this.rdbDoPstEfx1.Size = new System.Drawing.Size(77, 16);
			this.rdbDoPstEfx1.TabIndex = 4;
			this.rdbDoPstEfx1.TabStop = true;
			this.rdbDoPstEfx1.Text = "PstEffect1";
			this.rdbDoPstEfx1.UseVisualStyleBackColor = true;
			this.rdbDoPstEfx1.CheckedChanged += new System.EventHandler(this.rdbDoPstEfx1_CheckedChanged);
			// 
			// rdbDoPstAllEfx
			// 
			this.rdbDoPstAllEfx.AutoSize = true;
			this.rdbDoPstAllEfx.Location = new System.Drawing.Point(829, 8);
			this.rdbDoPstAllEfx.Name = "rdbDoPstAllEfx";
			this.rdbDoPstAllEfx.Size = new System.Drawing.Size(85, 16);
			this.rdbDoPstAllEfx.TabIndex = 3;
			this.rdbDoPstAllEfx.TabStop = true;
			this.rdbDoPstAllEfx.Text = "PstAllEffect";
			this.rdbDoPstAllEfx.UseVisualStyleBackColor = true;
			this.rdbDoPstAllEfx.CheckedChanged += new System.EventHandler(this.rdbDoPstAllEfx_CheckedChanged);
			// 
			// rdbDoPstEfx3
			// 
			this.rdbDoPstEfx3.AutoSize = true;
			this.rdbDoPstEfx3.Location = new System.Drawing.Point(429, 8);
			this.rdbDoPstEfx3.Name = "rdbDoPstEfx3";
			this.rdbDoPstEfx3.Size = new System.Drawing.Size(77, 16);
			this.rdbDoPstEfx3.TabIndex = 2;
			this.rdbDoPstEfx3.TabStop = true;
			this.rdbDoPstEfx3.Text = "PstEffect3";
			this.rdbDoPstEfx3.UseVisualStyleBackColor = true;
			this.rdbDoPstEfx3.CheckedChanged += new System.EventHandler(this.rdbDoPstEfx3_CheckedChanged);
			// 
			// rdbDoPreEfx
			// 
			this.rdbDoPreEfx.AutoSize = true;
			this.rdbDoPreEfx.Location = new System.Drawing.Point(129, 8);
			this.rdbDoPreEfx.Name = "rdbDoPreEfx";
			this.rdbDoPreEfx.Size = new System.Drawing.Size(71, 16);
			this.rdbDoPreEfx.TabIndex = 1;
			this.rdbDoPreEfx.TabStop = true;
			this.rdbDoPreEfx.Text = "PreEffect";
			this.rdbDoPreEfx.UseVisualStyleBackColor = true;
			this.rdbDoPreEfx.CheckedChanged += new System.EventHandler(this.rdbDoPreEfx_CheckedChanged);
			// 
			// rdbDoInput
			// 
			this.rdbDoInput.AutoSize = true;
			this.rdbDoInput.Location = new System.Drawing.Point(29, 8);
			this.rdbDoInput.Name = "rdbDoInput";
			this.rdbDoInput.Size = new System.Drawing.Size(48, 16);
			this.rdbDoInput.TabIndex = 0;
			this.rdbDoInput.TabStop = true;
			this.rdbDoInput.Text = "Input";
			this.rdbDoInput.UseVisualStyleBackColor = true;
			this.rdbDoInput.CheckedChanged += new System.EventHandler(this.rdbDoInput_CheckedChanged);
			// 
			// btnRight
			// 
			this.btnRight.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnRight.Image = global::MixingConsole.HostApp.Properties.Resources.RightArrow;
			this.btnRight.Location = new System.Drawing.Point(605, 100);
			this.btnRight.Name = "btnRight";
			this.btnRight.Size = new System.Drawing.Size(32, 24);
			this.btnRight.TabIndex = 13;
			this.btnRight.UseVisualStyleBackColor = true;
			this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
			// 
			// btnLeft
			// 
			this.btnLeft.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnLeft.Image = global::MixingConsole.HostApp.Properties.Resources.LeftArrow;
			this.btnLeft.Location = new System.Drawing.Point(574, 100);
			this.btnLeft.Name = "btnLeft";
			this.btnLeft.Size = new System.Drawing.Size(32, 24);
			this.btnLeft.TabIndex = 12;
			this.btnLeft.UseVisualStyleBackColor = true;
			this.btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.rdbMTPstPan);
			this.panel3.Controls.Add(this.rdbMTPstCut);
			this.panel3.Controls.Add(this.rdbMTPstAllEfx);
			this.panel3.Controls.Add(this.rdbMTPreCut);
			this.panel3.Controls.Add(this.rdbMTPreEfx);
			this.panel3.Controls.Add(this.rdbMTInput);
			this.panel3.Location = new System.Drawing.Point(119, 180);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(1004, 29);
			this.panel3.TabIndex = 11;
			this.panel3.Paint += new System.Windows.Forms.PaintEventHandler(this.panel3_Paint);
			// 
			// rdbMTPstPan
			// 
			this.rdbMTPstPan.AutoSize = true;
			this.rdbMTPstPan.Location = new System.Drawing.Point(929, 8);
			this.rdbMTPstPan.Name = "rdbMTPstPan";
			this.rdbMTPstPan.Size = new System.Drawing.Size(59, 16);
			this.rdbMTPstPan.TabIndex = 5;
			this.rdbMTPstPan.TabStop = true;
			this.rdbMTPstPan.Text = "PstPan";
			this.rdbMTPstPan.UseVisualStyleBackColor = true;
			this.rdbMTPstPan.CheckedChanged += new System.EventHandler(this.rdbMTPstPan_CheckedChanged);
			// 
			// rdbMTPstCut
			// 
			this.rdbMTPstCut.AutoSize = true;
			this.rdbMTPstCut.Location = new System.Drawing.Point(529, 8);
			this.rdbMTPstCut.Name = "rdbMTPstCut";
			this.rdbMTPstCut.Size = new System.Drawing.Size(58, 16);
			this.rdbMTPstCut.TabIndex = 4;
			this.rdbMTPstCut.TabStop = true;
			this.rdbMTPstCut.Text = "PstCut";
			this.rdbMTPstCut.UseVisualStyleBackColor = true;
			this.rdbMTPstCut.CheckedChanged += new System.EventHandler(this.rdbMTPstCut_CheckedChanged);
			// 
			// rdbMTPstAllEfx
			// 
			this.rdbMTPstAllEfx.AutoSize = true;
			this.rdbMTPstAllEfx.Location = new System.Drawing.Point(829, 8);
			this.rdbMTPstAllEfx.Name = "rdbMTPstAllEfx";
			this.rdbMTPstAllEfx.Size = new System.Drawing.Size(85, 16);
			this.rdbMTPstAllEfx.TabIndex = 3;
			this.rdbMTPstAllEfx.TabStop = true;
			this.rdbMTPstAllEfx.Text = "PstAllEffect";
			this.rdbMTPstAllEfx.UseVisualStyleBackColor = true;
			this.rdbMTPstAllEfx.CheckedChanged += new System.EventHandler(this.rdbMTPstAllEfx_CheckedChanged);
			// 
			// rdbMTPreCut
			// 
			this.rdbMTPreCut.AutoSize = true;
			this.rdbMTPreCut.Location = new System.Drawing.Point(429, 8);
			this.rdbMTPreCut.Name = "rdbMTPreCut";
			this.rdbMTPreCut.Size = new System.Drawing.Size(58, 16);
			this.rdbMTPreCut.TabIndex = 2;
			this.rdbMTPreCut.TabStop = true;
			this.rdbMTPreCut.Text = "PreCut";
			this.rdbMTPreCut.UseVisualStyleBackColor = true;
			this.rdbMTPreCut.CheckedChanged += new System.EventHandler(this.rdbMTPreCut_CheckedChanged);
			// 
			// rdbMTPreEfx
			// 
			this.rdbMTPreEfx.AutoSize = true;
			this.rdbMTPreEfx.Location = new System.Drawing.Point(129, 8);
			this.rdbMTPreEfx.Name = "rdbMTPreEfx";
			this.rdbMTPreEfx.Size = new System.Drawing.Size(71, 16);
			this.rdbMTPreEfx.TabIndex = 1;
			this.rdbMTPreEfx.TabStop = true;
			this.rdbMTPreEfx.Text = "PreEffect";
			this.rdbMTPreEfx.UseVisualStyleBackColor = true;
			this.rdbMTPreEfx.CheckedChanged += new System.EventHandler(this.rdbMTPreEfx_CheckedChanged);
			// 
			// rdbMTInput
			// 
			this.rdbMTInput.AutoSize = true;
			this.rdbMTInput.Location = new System.Drawing.Point(29, 8);
			this.rdbMTInput.Name = "rdbMTInput";
			this.rdbMTInput.Size = new System.Drawing.Size(48, 16);
			this.rdbMTInput.TabIndex = 0;
			this.rdbMTInput.TabStop = true;
			this.rdbMTInput.Text = "Input";
			this.rdbMTInput.UseVisualStyleBackColor = true;
			this.rdbMTInput.CheckedChanged += new System.EventHandler(this.rdbMTInput_CheckedChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.rdbMeterPstAllEfx);
			this.panel1.Controls.Add(this.rdbMeterPreCut);
			this.panel1.Controls.Add(this.rdbMeterPreEfx);
			this.panel1.Controls.Add(this.rdbMeterInput);
			this.panel1.Location = new System.Drawing.Point(119, 24);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(957, 29);
			this.panel1.TabIndex = 11;
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
			// 
			// rdbMeterPstAllEfx
			// 
			this.rdbMeterPstAllEfx.AutoSize = true;
			this.rdbMeterPstAllEfx.Location = new System.Drawing.Point(829, 8);
			this.rdbMeterPstAllEfx.Name = "rdbMeterPstAllEfx";
			this.rdbMeterPstAllEfx.Size = new System.Drawing.Size(85, 16);
			this.rdbMeterPstAllEfx.TabIndex = 3;
			this.rdbMeterPstAllEfx.TabStop = true;
			this.rdbMeterPstAllEfx.Text = "PstAllEffect";
			this.rdbMeterPstAllEfx.UseVisualStyleBackColor = true;
			this.rdbMeterPstAllEfx.CheckedChanged += new System.EventHandler(this.rdbMeterPstAllEfx_CheckedChanged);
			// 
			// rdbMeterPreCut
			// 
			this.rdbMeterPreCut.AutoSize = true;
			this.rdbMeterPreCut.Location = new System.Drawing.Point(429, 8);
			this.rdbMeterPreCut.Name = "rdbMeterPreCut";
			this.rdbMeterPreCut.Size = new System.Drawing.Size(58, 16);
			this.rdbMeterPreCut.TabIndex = 2;
			this.rdbMeterPreCut.TabStop = true;
			this.rdbMeterPreCut.Text = "PreCut";
			this.rdbMeterPreCut.UseVisualStyleBackColor = true;
			this.rdbMeterPreCut.CheckedChanged += new System.EventHandler(this.rdbMeterPreCut_CheckedChanged);
			// 
			// rdbMeterPreEfx
			// 
			this.rdbMeterPreEfx.AutoSize = true;
			this.rdbMeterPreEfx.Location = new System.Drawing.Point(129, 8);
			this.rdbMeterPreEfx.Name = "rdbMeterPreEfx";
			this.rdbMeterPreEfx.Size = new System.Drawing.Size(71, 16);
			this.rdbMeterPreEfx.TabIndex = 1;
			this.rdbMeterPreEfx.TabStop = true;
			this.rdbMeterPreEfx.Text = "PreEffect";
			this.rdbMeterPreEfx.UseVisualStyleBackColor = true;
			this.rdbMeterPreEfx.CheckedChanged += new System.EventHandler(this.rdbMeterPreEfx_CheckedChanged);
			// 
			// rdbMeterInput
			// 
			this.rdbMeterInput.AutoSize = true;
			this.rdbMeterInput.Location = new System.Drawing.Point(29, 8);
			this.rdbMeterInput.Name = "rdbMeterInput";
			this.rdbMeterInput.Size = new System.Drawing.Size(48, 16);
			this.rdbMeterInput.TabIndex = 0;
			this.rdbMeterInput.TabStop = true;
			this.rdbMeterInput.Text = "Input";
			this.rdbMeterInput.UseVisualStyleBackColor = true;
			this.rdbMeterInput.CheckedChanged += new System.EventHandler(this.rdbMeterInput_CheckedChanged);
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label11.Location = new System.Drawing.Point(59, 32);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(39, 12);
			this.label11.TabIndex = 10;
			this.label11.Text = "Meter";
			// 
			// lblPan
			// 
			this.lblPan.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.lblPan.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblPan.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblPan.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblPan.Location = new System.Drawing.Point(961, 73);
			this.lblPan.Name = "lblPan";
			this.lblPan.Size = new System.Drawing.Size(86, 24);
			this.lblPan.TabIndex = 9;
			this.lblPan.Text = "Pan";
			this.lblPan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblEfx7
			// 
			this.lblEfx7.BackColor = System.Drawing.SystemColors.Control;
			this.lblEfx7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblEfx7.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblEfx7.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblEfx7.Location = new System.Drawing.Point(861, 73);
			this.lblEfx7.Name = "lblEfx7";
			this.lblEfx7.Size = new System.Drawing.Size(86, 24);
			this.lblEfx7.TabIndex = 8;
			this.lblEfx7.Text = "Cut+Fader";
			this.lblEfx7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblEfx6
			// 
			this.lblEfx6.BackColor = System.Drawing.SystemColors.Control;
			this.lblEfx6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblEfx6.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblEfx6.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblEfx6.Location = new System.Drawing.Point(761, 73);
			this.lblEfx6.Name = "lblEfx6";
			this.lblEfx6.Size = new System.Drawing.Size(86, 24);
			this.lblEfx6.TabIndex = 7;
			this.lblEfx6.Text = "OSC/TB";
			this.lblEfx6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblEfx5
			// 
			this.lblEfx5.BackColor = System.Drawing.SystemColors.Control;
			this.lblEfx5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblEfx5.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblEfx5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblEfx5.Location = new System.Drawing.Point(661, 73);
			this.lblEfx5.Name = "lblEfx5";
			this.lblEfx5.Size = new System.Drawing.Size(86, 24);
			this.lblEfx5.TabIndex = 6;
			this.lblEfx5.Text = "Comp";
			this.lblEfx5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblEfx4
			// 
			this.lblEfx4.BackColor = System.Drawing.SystemColors.Control;
			this.lblEfx4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblEfx4.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblEfx4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblEfx4.Location = new System.Drawing.Point(561, 73);
			this.lblEfx4.Name = "lblEfx4";
			this.lblEfx4.Size = new System.Drawing.Size(86, 24);
			this.lblEfx4.TabIndex = 5;
			this.lblEfx4.Text = "EQ";
			this.lblEfx4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblEfx3
			// 
			this.lblEfx3.BackColor = System.Drawing.SystemColors.Control;
			this.lblEfx3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblEfx3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblEfx3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblEfx3.Location = new System.Drawing.Point(461, 73);
			this.lblEfx3.Name = "lblEfx3";
			this.lblEfx3.Size = new System.Drawing.Size(86, 24);
			this.lblEfx3.TabIndex = 4;
			this.lblEfx3.Text = "Dynamics";
			this.lblEfx3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblEfx2
			// 
			this.lblEfx2.BackColor = System.Drawing.SystemColors.Control;
			this.lblEfx2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblEfx2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblEfx2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblEfx2.Location = new System.Drawing.Point(361, 73);
			this.lblEfx2.Name = "lblEfx2";
			this.lblEfx2.Size = new System.Drawing.Size(86, 24);
			this.lblEfx2.TabIndex = 3;
			this.lblEfx2.Text = "Filter";
			this.lblEfx2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblEfx1
			// 
			this.lblEfx1.BackColor = System.Drawing.SystemColors.Control;
			this.lblEfx1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblEfx1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblEfx1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblEfx1.Location = new System.Drawing.Point(261, 73);
			this.lblEfx1.Name = "lblEfx1";
			this.lblEfx1.Size = new System.Drawing.Size(86, 24);
			this.lblEfx1.TabIndex = 2;
			this.lblEfx1.Text = "Insert";
			this.lblEfx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label2.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.label2.Location = new System.Drawing.Point(161, 73);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(86, 24);
			this.label2.TabIndex = 1;
			this.label2.Text = "Delay";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblTrim
			// 
			this.lblTrim.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.lblTrim.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblTrim.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblTrim.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblTrim.Location = new System.Drawing.Point(61, 73);
			this.lblTrim.Name = "lblTrim";
			this.lblTrim.Size = new System.Drawing.Size(86, 24);
			this.lblTrim.TabIndex = 0;
			this.lblTrim.Text = "Trim";
			this.lblTrim.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// chkAltPath
			// 
			this.chkAltPath.AutoSize = true;
			this.chkAltPath.Enabled = false;
			this.chkAltPath.Location = new System.Drawing.Point(12, 268);
			this.chkAltPath.Name = "chkAltPath";
			this.chkAltPath.Size = new System.Drawing.Size(66, 16);
			this.chkAltPath.TabIndex = 1;
			this.chkAltPath.Text = "Alt Path";
			this.chkAltPath.UseVisualStyleBackColor = true;
			this.chkAltPath.Visible = false;
			this.chkAltPath.CheckedChanged += new System.EventHandler(this.chkAltPath_CheckedChanged);
			// 
			// frmSetPath
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1183, 296);
			this.Controls.Add(this.chkAltPath);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "frmSetPath";
			this.ShowInTaskbar = false;
			this.ShowOkCancel = false;
			this.Text = "Path Setting";
			this.Controls.SetChildIndex(this.pnlBaseFormCenter, 0);
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.Controls.SetChildIndex(this.chkAltPath, 0);
			this.Controls.SetChildIndex(this.pnlBaseFormBottom, 0);
			this.pnlBaseFormBottom.ResumeLayout(false);
			this.pnlBaseFormBottomRight.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		
		#endregion

		#region Constructor
		
		/// <summary>
		/// Constructor
		/// </summary>
		public frmSetPath()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			pbCanPaintFlg = false;
			pbDirectoutDisable = false;
			pbMTDisable = false;
			pbEfxDisable = false;
			pbEfxDisable7 = false;


			//Dialog initialization
			this.InitDialog();
		}

		#endregion

		#region Override Method

		/// <summary>
		/// Application startup
		/// </summary>
		/// <returns>The result of the application</returns>
		protected override FrameWork.ApplicationResult OnStartup()
		{
			try
			{
				//Control initialization
				this.InitControl();
			}
			catch (Exception ex)
			{
				McMessageBox.Error("Failed to initialization of SetPath Dialog.", "Error", ex);
				return FrameWork.ApplicationResult.RaiseError;
			}

			return base.OnStartup();
		}

		/// <summary>
		/// Processing command reception
		/// </summary>
		/// <param name="args">Variables that have been beam reception</param>
		/// <returns>The result of the application</returns>
		protected override FrameWork.ApplicationResult OnProcessCommand(FrameWork.SendCommandArgs args)
		{
			try
			{
				//Check data of command
				LocationArgs oLocationArgs = args as LocationArgs;
				if (oLocationArgs != null)
				{
					//When you set the dialog location
					this.GetHostDialogLocation(oLocationArgs.LocationX, oLocationArgs.LocationY);
					return FrameWork.ApplicationResult.Succeeded;
				}

				//Path Setting
				PathSettingArgs oPathSettingArgs = args as PathSettingArgs;
				if (oPathSettingArgs != null)
				{
					//Same argument
					if (this.IsSameArg(oPathSettingArgs))
					{
						return FrameWork.ApplicationResult.Succeeded;
					}

					//Received data set
					poCallerId = oPathSettingArgs.CallerId;
					oParamPathSetting = oPathSettingArgs.PathSetting;
					oParamAssingFader = oPathSettingArgs.AssingFader;
					oParamAltPathSel = oPathSettingArgs.AltPathSel;

					//Check whether the received data is not null
					if (oPathSettingArgs.PathSetting != null)
					{
						//OK to draw
						pbCanPaintFlg = true;

						//Initialize Meter data
						this.InitMeterData(oPathSettingArgs.PathSetting.byMeter);

						//Initialize DirectOut set data
						this.InitDirectOutData(oPathSettingArgs.PathSetting.byDirectOut, oPathSettingArgs.AssingFader);

						//Initialize MT data
						this.InitMTData(oPathSettingArgs.PathSetting.byMtOut, oPathSettingArgs.AssingFader);

						//Initialize Effect order
						this.InitEffectOrder(oPathSettingArgs.PathSetting.byEffect, oPathSettingArgs.AssingFader);

						//Initialization of Trim and Pan
						this.InitTrimPan(oPathSettingArgs.AssingFader);

						//Initialization of Delay
						this.InitDelay(oPathSettingArgs.AssingFader);

						//Redraw
						this.groupBox1.Refresh();
					}

					//Control whether the data is updated
					if (oPathSettingArgs.AltPathSel == 1)
					{
						// Setting Checked here raises chkAltPath_CheckedChanged. oParamAltPathSel
						// has already been taken from the command, so that handler sees no change
						// and writes nothing.
						this.chkAltPath.Checked = true;
						this.SetStatusAllControls(false);

						// In alternate path mode no effect label is highlighted, and the arrow
						// buttons are disabled by UpdateButtonEnable.
						iSelectingLabelIndex = -1;
						this.SelectLabel(-1);
					}
					else
					{
						this.chkAltPath.Checked = false;
						this.SetStatusAllControls(true);
						// If there is no selection, the first visible label is selected. A
						// selection left on a label that is now hidden moves to its visible
						// neighbour.
						if (iSelectingLabelIndex == -1)
						{
							if (lblEfx1.Visible) iSelectingLabelIndex = 0;
							else iSelectingLabelIndex = 1;
						}
						else if (iSelectingLabelIndex == 0 && !lblEfx1.Visible)
						{
							iSelectingLabelIndex = 1;
						}
						else if (iSelectingLabelIndex == 6 && !oLabelArray[6].Visible)
						{
							iSelectingLabelIndex = 5;
						}

						this.SelectLabel(iSelectingLabelIndex);
					}
					this.UpdateButtonEnable();
				}

				return FrameWork.ApplicationResult.Succeeded;
			}
			catch (Exception ex)
			{
				McMessageBox.Error("Failed to proccess at receiving command.", "Error", ex);
				return FrameWork.ApplicationResult.RaiseError;
			}
		}

		/// <summary>
		/// Determine whether the same setting data
		/// </summary>
		/// <param name="oArgs">Setting data</param>
		/// <returns>Judgment Result</returns>
		private bool IsSameArg(PathSettingArgs oArgs)
		{
			//ID is not the same
			if (poCallerId != oArgs.CallerId)
			{
				return false;
			}

			//Setting data is different with one of the candidates are empty data
			if (oParamPathSetting != null && oArgs.PathSetting == null)
			{
				return false;
			}

			//Setting data is different with one of the candidates are empty data
			if (oParamPathSetting == null && oArgs.PathSetting != null)
			{
				return false;
			}

			//No setting data to compare
			if (oArgs.PathSetting == null)
			{
				// With both path settings null the command is always treated as new.
				return false;
			}

			//Check whether the data in each section
			if (oParamPathSetting.byDirectOut != oArgs.PathSetting.byDirectOut)
			{
				return false;
			}
			if (oParamPathSetting.byMeter != oArgs.PathSetting.byMeter)
			{
				return false;
			}
			if (oParamPathSetting.byMtOut != oArgs.PathSetting.byMtOut)
			{
				return false;
			}

			//Check array of Effect
			int iCount = oParamPathSetting.byEffect.ToArray().Length;
			// The loop counts the stored byEffect entries and indexes the incoming array with the
			// same count, so the incoming array must be at least as long.
			for (int i = 0; i < iCount; i++)
			{
				if (oParamPathSetting.byEffect[i] != oArgs.PathSetting.byEffect[i])
				{
					return false;
				}
			}

			//Fader assignment setting data is different with one of the candidates are empty data
			if (oParamAssingFader != null && oArgs.AssingFader == null)
			{
				return false;
			}

			//Fader assignment setting data is different with one of the candidates are empty data
			if (oParamAssingFader == null && oArgs.AssingFader != null)
			{
				return false;
			}

			//No fader assignment setting data to compare
			if (oArgs.AssingFader == null)
			{
				// With no fader assignment on either side the command is always treated as new.
				return false;
			}

			//Check whether the data in each section
			if (oParamAssingFader.byOutputType != oArgs.AssingFader.byOutputType)
			{
				return false;
			}
			if (oParamAssingFader.byType != oArgs.AssingFader.byType)
			{
				return false;
			}
			if (oParamAssingFader.byEntryNo != oArgs.AssingFader.byEntryNo)
			{
				return false;
			}

			//Alt Path determination
			if (oParamAltPathSel != oArgs.AltPathSel)
			{
				return false;
			}

			return true;
		}

		#endregion

		#region Control Data Initialisation

		/// <summary>
		/// Control initialization
		/// </summary>
		private void InitControl()
		{
			//Transparent setting of panel
			this.panel1.BackColor = Color.FromArgb(0, 0, 0, 0);
			// Panels are made fully transparent so that the path lines painted on the group box
			// show through them.
			this.panel2.BackColor = Color.FromArgb(0, 0, 0, 0);
			this.panel3.BackColor = Color.FromArgb(0, 0, 0, 0);

			//Update validity of the button of all RadioButton
			bool bEnable = false;
			// Every radio button, the checkbox and the arrow buttons start disabled until a
			// command with data arrives.
			foreach (Control oControl in this.GetAllControls<RadioButton>(this))
			{
				RadioButton oButton = (RadioButton)oControl;
				oButton.Enabled = bEnable;
			}
			chkAltPath.Enabled = bEnable;
			btnLeft.Enabled = bEnable;
			btnRight.Enabled = bEnable;

			//Initialization
			oLabelArray[0] = lblEfx1;
			oLabelArray[1] = lblEfx2;
			oLabelArray[2] = lblEfx3;
			oLabelArray[3] = lblEfx4;
			oLabelArray[4] = lblEfx5;
			oLabelArray[5] = lblEfx6;
			oLabelArray[6] = lblEfx7;
			for (int i = 0; i < oLabelArray.Length; i++)
			{
				// The Tag holds the array position, and lblEfx_Click reads it back as the
				// selection index.
				oLabelArray[i].Tag = i;
				oLabelArray[i].Click += new EventHandler(lblEfx_Click);
			}

		}

		/// <summary>
		/// Get all child controls of the specified control
		/// </summary>
		/// <param name="oTop">Specify control</param>
		/// <returns>Child control</returns>
		private Control[] GetAllControls<T>(Control oTop)
		{
			List<Control> oControls = new List<Control>();

			foreach (Control oCon in oTop.Controls)
			{
				if (oCon is T)
				{
					oControls.Add(oCon);
				}

				//Recursion of sub control
				oControls.AddRange(GetAllControls<T>(oCon));
			}

			return oControls.ToArray();
		}

		/// <summary>
		/// Initialize Meter data
		/// </summary>
		/// <param name="byData">Meter position</param>
		private void InitMeterData(byte byData)
		{
			//Reflect the setting data
			switch (byData)
			{
				case 0:
					this.rdbMeterInput.Checked = true;
					break;
				case 1:
					this.rdbMeterPreEfx.Checked = true;
					break;
				case 2:
					this.rdbMeterPreCut.Checked = true;
					break;
				case 3:
					this.rdbMeterPstAllEfx.Checked = true;
					break;
			}
			this.panel1.Refresh();
		}

		/// <summary>
		/// Initialize DirectOut set data
		/// </summary>
		/// <param name="byData">DirectOut position</param>
		/// <param name="oAssignFader">Fader assignment setting data</param>
		private void InitDirectOutData(byte byData, NT110AssignFaderTag oAssignFader)
		{
			this.pbDirectoutDisable = DirectOutEnableFromFaderType(oAssignFader);

			//Availability of display scale
			if (!this.pbDirectoutDisable)
			{
				this.panel2.Visible = false;
				return;
			}
			else
			{
				this.panel2.Visible = true;
			}

			//Disable the radio button of PstAllEffect in the case of ST In Ch
			if (oAssignFader.byType == 1)
			{
				this.rdbDoPstAllEfx.Enabled = false;
			}
			else
			{
				this.rdbDoPstAllEfx.Enabled = true;
			}

			//Reflect the setting data
			switch (byData)
			{
				case 0:
					this.rdbDoInput.Checked = true;
					break;
				case 1:
					this.rdbDoPreEfx.Checked = true;
					break;
				case 2:
					this.rdbDoPstEfx1.Checked = true;
					break;
				case 3:
					this.rdbDoPstEfx2.Checked = true;
					break;
				case 4:
					this.rdbDoPstEfx3.Checked = true;
					break;
				case 5:
					this.rdbDoPstEfx4.Checked = true;
					break;
				case 6:
					this.rdbDoPstEfx5.Checked = true;
					break;
				case 7:
					this.rdbDoPstEfx6.Checked = true;
					break;
				case 8:
					this.rdbDoPstAllEfx.Checked = true;
					break;
			}
			this.panel2.Refresh();
		}

		/// <summary>
		/// Initialize MT data
		/// </summary>
		/// <param name="byData">MT position</param>
		/// <param name="oAssignFader">Fader assignment setting data</param>
		private void InitMTData(byte byData, NT110AssignFaderTag oAssignFader)
		{
			this.pbMTDisable = MTEnableFromFaderType(oAssignFader);

			//Availability of display scale
			if (!this.pbMTDisable)
			{
				this.panel3.Visible = false;
			}
			else
			{
				this.panel3.Visible = true;
			}

			//Reflect the setting data
			switch (byData)
			{
				case 0:
					this.rdbMTInput.Checked = true;
					break;
				case 1:
					this.rdbMTPreEfx.Checked = true;
					break;
				case 2:
					this.rdbMTPreCut.Checked = true;
					break;
				case 3:
					this.rdbMTPstCut.Checked = true;
					break;
				case 4:
					this.rdbMTPstAllEfx.Checked = true;
					break;
				case 5:
					this.rdbMTPstPan.Checked = true;
					break;
			}
			this.panel2.Refresh();
			this.panel3.Refresh();
		}

		/// <summary>
		/// Initialize Effect order
		/// </summary>
		/// <param name="oEfxData">Effect data</param>
		/// <param name="oAssignFader">Fader assignment setting data</param>
		private void InitEffectOrder(Data.AltPathTag.Effect oEfxData, NT110AssignFaderTag oAssignFader)
		{
			//Clear the array
			for (int i = 0; i < iEffectArray.Length; i++)
			{
				// A value of -1 marks a hidden label. Swapping such a slot finds no match in
				// SwapEffect and does nothing.
				iEffectArray[i] = -1;
			}

			//Sort array by initialization assignment
			Data.AltPathTag.Effect oEffect = new Data.AltPathTag.Effect();
			// Work on a copy so that sorting for display does not reorder the caller's path
			// setting data.
			oEffect.SetArray(oEfxData.ToArray());

			//Get the effect number to be invalid
			byte byDisEfx;
			bool bDisEfxPresence = DataUtility.GetDisableEffectPresenseFromFaderType(oAssignFader, out byDisEfx);
			//The effect number to be invalid is present
			if (bDisEfxPresence)
			{
				DataUtility.SortEffectFromFaderType(byDisEfx, ref oEffect);
			}

			pbEfxDisable = false;
			pbEfxDisable7 = false;
			for (int i = 0; i < EFX_EFXNUM; i++)
			{
				//The first Index of Array is 0
				Label oLabel = new Label();
				int iEfxIdx;
				bool bEfxEnable;

				switch (i)
				{
					case 0:
						oLabel = lblEfx1;
						break;
					case 1:
						oLabel = lblEfx2;
						break;
					case 2:
						oLabel = lblEfx3;
						break;
					case 3:
						oLabel = lblEfx4;
						break;
					case 4:
						oLabel = lblEfx5;
						break;
					case 5:
						oLabel = lblEfx6;
						break;
					case 6:
						oLabel = lblEfx7;
						break;
				}

				bEfxEnable = true;
				// For ST In channels the labels show the effect data shifted by one (label i shows
				// entry i+1). Entry 7 is out of range, so the last label is hidden.
				if (oAssignFader.byType == 1)	//ST-InCH
				{
					//Fader + Cut factor is difference in Effect of the order of data and label
					iEfxIdx = i + 1;
					if (iEfxIdx >= EFX_EFXNUM)
					{
						bEfxEnable = false;
						pbEfxDisable7 = true;
					}
				}
				else
				{
					//Fader + Cut factor is the same position of  Effect of the order of data and label
					iEfxIdx = i;
					//Non display of the first effect of the display in certain conditions
					if (bDisEfxPresence && i == 0)
					{
						bEfxEnable = false;
						pbEfxDisable = true;
					}
				}
				oLabel.Visible = bEfxEnable;

				//Setting of panel enable
				if (bEfxEnable)
				{
					oLabel.Text = SetEfxString(oEffect[iEfxIdx]);
					iEffectArray[i] = oEffect[iEfxIdx];
				}
			}
		}

		/// <summary>
		/// Create the corresponding efx text to the data
		/// </summary>
		/// <param name="byData">Data</param>
		/// <returns>Efx text</returns>
		private string SetEfxString(byte byData)
		{
			string strEfx = "";

			switch (byData)
			{
				case 0:
					strEfx = "Filter";
					break;
				case 1:
					strEfx = "EQ";
					break;
				case 2:
					strEfx = "Dynamics";
					break;
				case 3:
					strEfx = "Comp";
					break;
				case 4:
					strEfx = "Insert";
					break;
				case 5:
					strEfx = "Fader + Cut";
					break;
				case 6:
					strEfx = "OSC/TB";
					break;
			}

			return strEfx;
		}

		#endregion

		#region Drawing Method

		/// <summary>
		/// Draws a scale that can turn the specified
		/// </summary>
		/// <param name="gGpc">Graphics to be drawn scale</param>
		private void DrawPathGraphics(Graphics gGpc)
		{
			Pen oPen = new Pen(Color.Black, 2);
			gGpc.DrawLine(oPen, 31, 85, 61, 85);
			gGpc.DrawLine(oPen, 147, 85, 161, 85);
			gGpc.DrawLine(oPen, 247, 85, 261, 85);
			if (pbEfxDisable)
			{
				gGpc.DrawLine(oPen, 261, 85, 347, 85);
			}
			gGpc.DrawLine(oPen, 347, 85, 361, 85);
			gGpc.DrawLine(oPen, 447, 85, 461, 85);
			gGpc.DrawLine(oPen, 547, 85, 561, 85);
			gGpc.DrawLine(oPen, 647, 85, 661, 85);
			gGpc.DrawLine(oPen, 747, 85, 761, 85);
			gGpc.DrawLine(oPen, 847, 85, 861, 85);
			if (pbEfxDisable7)
			{
				gGpc.DrawLine(oPen, 861, 85, 947, 85);
			}
			gGpc.DrawLine(oPen, 947, 85, 961, 85);
			gGpc.DrawLine(oPen, 1047, 85, 1123, 85);
			DrawArrow(gGpc, 1123, 85);

			if (this.pbDirectoutDisable)
			{
				//Draw of line of DirectOut
				int iLinePos = 100 * piDirectOutLineIdx + ZEROLINEPOS_DLG;
				gGpc.DrawLine(oPen, iLinePos, 85, iLinePos, 176);
				gGpc.DrawLine(oPen, iLinePos, 176, 1123, 176);
				//Arrow draw
				DrawArrow(gGpc, 1123, 176);
			}

			if (this.pbMTDisable)
			{
				//Draw of line of MT
				int iLinePos = 100 * piMTLineIdx + ZEROLINEPOS_DLG;
				int iPosY = 85;
				// Line indexes 4 and 5 are the MT PreCut and PstCut taps. Their vertical line
				// starts below the DirectOut row instead of at the main chain.
				if (piMTLineIdx == 4 || piMTLineIdx == 5)
				{	//PreCut or PstCut
					iPosY = 195;
				}
					gGpc.DrawLine(oPen, iLinePos, iPosY, iLinePos, 215);
					gGpc.DrawLine(oPen, iLinePos, 215, 1123, 215);
					//Arrow draw
					DrawArrow(gGpc, 1123, 215);
			}

			//Draw of line of Meter
			int iMeterLinePos = 100 * piMeterLineIdx + ZEROLINEPOS_DLG;
			// The meter line runs upward from the top of panel1 (y 24) to y 18 and then to the
			// right edge.
			gGpc.DrawLine(oPen, iMeterLinePos, 24, iMeterLinePos, 18);
			gGpc.DrawLine(oPen, iMeterLinePos, 18, 1123, 18);
			//Arrow draw
			DrawArrow(gGpc, 1123, 18);

			//Resource discarding
			oPen.Dispose();
		}

		/// <summary>
		/// Draw the group border
		/// </summary>
		/// <param name="gGpc">Graphics to be drawn border</param>
		private void DrawGroupLine(Graphics gGpc)
		{
			Pen oPenDash = new Pen(Color.FromArgb(255, 128, 128, 128), 1);
			oPenDash.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			gGpc.DrawRectangle(oPenDash, 117, 22, 1008, 33);
			gGpc.DrawRectangle(oPenDash, 117, 139, 1008, 33);
			gGpc.DrawRectangle(oPenDash, 117, 178, 1008, 33);

			oPenDash.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			gGpc.DrawRectangle(oPenDash, 152, 68, 800, 60);

			//Resource discarding
			oPenDash.Dispose();
		}

		/// <summary>
		/// Determines effectiveness of DirectOut
		/// </summary>
		/// <param name="oAssignFader">Fader assignment setting data</param>
		/// <returns>Determination result</returns>
		private bool DirectOutEnableFromFaderType(NT110AssignFaderTag oAssignFader)
		{
			if (oAssignFader.byType == 2)
			{
				// For byType 2, DirectOut is shown only when the output type is SB_OUT. Every
				// other byType always shows it.
				BusDspID eBusType = (BusDspID)oAssignFader.byOutputType;
				if (eBusType == BusDspID.SB_OUT)
				{
					return true;
				}

				return false;
			}

			//Effective in the cases of assignment to components other than Fader assignment destination SB out
			return true;
		}

		/// <summary>
		/// Is effective MT determination
		/// </summary>
		/// <param name="oAssignFader">Fader assignment setting data</param>
		/// <returns>Determination result</returns>
		private bool MTEnableFromFaderType(NT110AssignFaderTag oAssignFader)
		{
			if (oAssignFader.byType == 2)
			{
				BusDspID eBusType = (BusDspID)oAssignFader.byOutputType;
				if (eBusType == BusDspID.SB_OUT)
				{
					return true;
				}

				return false;
			}

			//Effective in the cases of assignment to components other than Fader assignment destination SB out
			return true;
		}


		/// <summary>
		/// Event Paint of GroupBox
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event Data</param>
		private void groupBox1_Paint(object sender, PaintEventArgs e)
		{
			// Nothing is painted until path data has arrived, because the line indexes have no
			// meaning before that.
			if (this.pbCanPaintFlg)
			{
				Graphics gGpc = e.Graphics;

				this.DrawGroupLine(gGpc);
				this.DrawPathGraphics(gGpc);
			}
		}

		/// <summary>
		/// Drawing of the arrow
		/// </summary>
		/// <param name="g">Graphics object to be drawn</param>
		/// <param name="ix">X value of the arrow position</param>
		/// <param name="iy">Y value of the arrow position</param>
		private void DrawArrow(Graphics g, int ix, int iy)
		{
			Brush br = new SolidBrush(Color.Black);
			Point[] points = {
								 new Point(ix    , iy - 4),
								 new Point(ix    , iy + 3),
								 new Point(ix + 6, iy    )
							 };
			g.FillPolygon(br, points);

			//Resource discarding
			br.Dispose();
		}

		#region Panel Paint method

		/// <summary>
		/// Event of panel for DirectOut setting Paint
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event Data</param>
		private void panel2_Paint(object sender, PaintEventArgs e)
		{
			if (this.pbCanPaintFlg)
			{
				Graphics gGpc = e.Graphics;
				Pen oPen = new Pen(Color.Black, 2);

				//Line drawing
				int iPosOut = 100 * piDirectOutLineIdx + ZEROLINEPOS_PANEL;
				gGpc.DrawLine(oPen, iPosOut, 0, iPosOut, 29);
				// MT taps at PreCut or PstCut (line index 4 or 5) start lower, at y 195 in the
				// group box. Their vertical line must not be drawn through the DirectOut panel.
				if (piMTLineIdx != 4 && piMTLineIdx != 5)
				{
					int iPosMT = 100 * piMTLineIdx + ZEROLINEPOS_PANEL;
					gGpc.DrawLine(oPen, iPosMT, 0, iPosMT, 29);
				}

				//Resource discarding
				oPen.Dispose();
			}
		}

		/// <summary>
		/// Event of MT setting panel Paint
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event Data</param>
		private void panel3_Paint(object sender, PaintEventArgs e)
		{
			if (this.pbCanPaintFlg)
			{
				Graphics gGpc = e.Graphics;
				Pen oPen = new Pen(Color.Black, 2);

				//Line drawing
				int iPosMT = 100 * piMTLineIdx + ZEROLINEPOS_PANEL;
				int iPosY = 0;
				if (piMTLineIdx == 4 || piMTLineIdx == 5)
				{	//PreCut or PstCut
					iPosY = 15;
				}
				gGpc.DrawLine(oPen, iPosMT, iPosY, iPosMT, 29);

				//Resource discarding
				oPen.Dispose();
			}
		}

		/// <summary>
		/// Event of Meter setting panel Paint
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event Data</param>
		private void panel1_Paint(object sender, PaintEventArgs e)
		{
			if (this.pbCanPaintFlg)
			{
				Graphics gGpc = e.Graphics;
				Pen oPen = new Pen(Color.Black, 2);

				//Line drawing
				int iPos = 100 * piMeterLineIdx + ZEROLINEPOS_PANEL;
				gGpc.DrawLine(oPen, iPos, 0, iPos, 17);

				//Resource discarding
				oPen.Dispose();
			}
		}


		#endregion

		#endregion

		#region RadioButton Event Method

		/// <summary>
		/// RadioButton event for Input of "Meter"
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event Data</param>
		private void rdbMeterInput_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rdbMeterInput.Checked)
			{
				this.piMeterLineIdx = 0;
			}
			// Any change of check state, including losing the check, causes a repaint so the old
			// line is removed.
			this.groupBox1.Invalidate();

			//Value change
			if (rdbMeterInput.Checked && oParamPathSetting != null && oParamPathSetting.byMeter != 0)
			{
				oParamPathSetting.byMeter = 0;
				this.UpdateAudioCont(METER_PATH);
			}
		}

		/// <summary>
		/// RadioButton event for PreEffect of "Meter"
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event Data</param>
		private void rdbMeterPreEfx_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rdbMeterPreEfx.Checked)
			{
				this.piMeterLineIdx = 1;
			}
			this.groupBox1.Invalidate();

			//Value change
			if (rdbMeterPreEfx.Checked && oParamPathSetting != null && oParamPathSetting.byMeter != 1)
			{
				oParamPathSetting.byMeter = 1;
				this.UpdateAudioCont(METER_PATH);
			}
		}

		/// <summary>
		/// RadioButton event for PreCut of "Meter"
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event Data</param>
		private void rdbMeterPreCut_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rdbMeterPreCut.Checked)
			{
				// The meter PreCut tap is drawn at line index 4 even though its stored value is 2.
				// Line indexes are drawing positions, not stored values.
				this.piMeterLineIdx = 4;
			}
			this.groupBox1.Invalidate();

			//Value change
			if (rdbMeterPreCut.Checked && oParamPathSetting != null && oParamPathSetting.byMeter != 2)
			{
				oParamPathSetting.byMeter = 2;
				this.UpdateAudioCont(METER_PATH);
			}
		}

		/// <summary>
		/// RadioButton event for PstAllEfx of "Meter"
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event Data</param>
		private void rdbMeterPstAllEfx_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rdbMeterPstAllEfx.Checked)
			{
				// PstAllEffect uses line index 8, the last effect position, while the stored meter
				// value is 3.
				this.piMeterLineIdx = 8;
			}
			this.groupBox1.Invalidate();

			//Value change
			if (rdbMeterPstAllEfx.Checked && oParamPathSetting != null && oParamPathSetting.byMeter != 3)
			{
				oParamPathSetting.byMeter = 3;
				this.UpdateAudioCont(METER_PATH);
			}
		}

		/// <summary>
		/// RadioButton event for Input of "DirectOut"
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event Data</param>
		private void rdbDoInput_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rdbDoInput.Checked)
			{
				this.piDirectOutLineIdx = 0;
			}
			this.groupBox1.Invalidate();

			//Value change
			if (rdbDoInput.Checked && oParamPathSetting != null && oParamPathSetting.byDirectOut != 0)
			{
				oParamPathSetting.byDirectOut = 0;
				this.UpdateAudioCont(DIRECTOUT_PATH);
			}
		}

		/// <summary>
		/// RadioButton event for PreEffect of "DirectOut"
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event Data</param>
		private void rdbDoPreEfx_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rdbDoPreEfx.Checked)
			{
				this.piDirectOutLineIdx = 1;
			}
			this.groupBox1.Invalidate();

			//Value change
			if (rdbDoPreEfx.Checked && oParamPathSetting != null && oParamPathSetting.byDirectOut != 1)
			{
				oParamPathSetting.byDirectOut = 1;
				this.UpdateAudioCont(DIRECTOUT_PATH);
			}
		}

		/// <summary>
		/// RadioButton event for "DirectOutEffect1"
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event Data</param>
		private void rdbDoPstEfx1_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rdbDoPstEfx1.Checked)
			{
				this.piDirectOutLineIdx = 2;
			}
			this.groupBox1.Invalidate();

			//Value change
			if (rdbDoPstEfx1.Checked && oParamPathSetting != null && oParamPathSetting.byDirectOut != 2)
			{
				oParamPathSetting.byDirectOut = 2;
				this.UpdateAudioCont(DIRECTOUT_PATH);
			}
		}

		/// <summary>
		/// RadioButton event for "DirectOutEffect2"
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event Data</param>
		private void rdbDoPstEfx2_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rdbDoPstEfx2.Checked)
			{
				this.piDirectOutLineIdx = 3;
			}
			this.groupBox1.Invalidate();

			//Value change
			if (rdbDoPstEfx2.Checked && oParamPathSetting != null && oParamPathSetting.byDirectOut != 3)
			{
				oParamPathSetting.byDirectOut = 3;
				this.UpdateAudioCont(DIRECTOUT_PATH);
			}
		}

		/// <summary>
		/// RadioButton event for "DirectOutEffect3"
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event Data</param>
		private void rdbDoPstEfx3_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rdbDoPstEfx3.Checked)
			{
				this.piDirectOutLineIdx = 4;
			}
			this.groupBox1.Invalidate();

			//Value change
			if (rdbDoPstEfx3.Checked && oParamPathSetting != null && oParamPathSetting.byDirectOut != 4)
			{
				oParamPathSetting.byDirectOut = 4;
				this.UpdateAudioCont(DIRECTOUT_PATH);
			}
		}

		/// <summary>
		/// RadioButton event for "DirectOutEffect4"
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event Data</param>
		private void rdbDoPstEfx4_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rdbDoPstEfx4.Checked)
			{
				this.piDirectOutLineIdx = 5;
			}
			this.groupBox1.Invalidate();

			//Value change
			if (rdbDoPstEfx4.Checked && oParamPathSetting != null && oParamPathSetting.byDirectOut != 5)
			{
				oParamPathSetting.byDirectOut = 5;
				this.UpdateAudioCont(DIRECTOUT_PATH);
			}
		}

		/// <summary>
		/// RadioButton event for "DirectOutEffect5"
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event Data</param>
		private void rdbDoPstEfx5_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rdbDoPstEfx5.Checked)
			{
				this.piDirectOutLineIdx = 6;
			}
			this.groupBox1.Invalidate();

			//Value change
			if (rdbDoPstEfx5.Checked && oParamPathSetting != null && oParamPathSetting.byDirectOut != 6)
			{
				oParamPathSetting.byDirectOut = 6;
				this.UpdateAudioCont(DIRECTOUT_PATH);
			}
		}

		/// <summary>
		/// RadioButton event for "DirectOutEffect6"
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event Data</param>
		private void rdbDoPstEfx6_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rdbDoPstEfx6.Checked)
			{
				this.piDirectOutLineIdx = 7;
			}
			this.groupBox1.Invalidate();

			//Value change
			if (rdbDoPstEfx6.Checked && oParamPathSetting != null && oParamPathSetting.byDirectOut != 7)
			{
				oParamPathSetting.byDirectOut = 7;
				this.UpdateAudioCont(DIRECTOUT_PATH);
			}
		}

		/// <summary>
		/// RadioButton event for PstAllEffect of "DirectOut"
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event Data</param>
		private void rdbDoPstAllEfx_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rdbDoPstAllEfx.Checked)
			{
				this.piDirectOutLineIdx = 8;
			}
			this.groupBox1.Invalidate();

			//Value change
			if (rdbDoPstAllEfx.Checked && oParamPathSetting != null && oParamPathSetting.byDirectOut != 8)
			{
				oParamPathSetting.byDirectOut = 8;
				this.UpdateAudioCont(DIRECTOUT_PATH);
			}
		}

		/// <summary>
		/// RadioButton event for Input of "MT"
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event Data</param>
		private void rdbMTInput_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rdbMTInput.Checked)
			{
				this.piMTLineIdx = 0;
			}
			this.groupBox1.Invalidate();

			//Value change
			if (rdbMTInput.Checked && oParamPathSetting != null && oParamPathSetting.byMtOut != 0)
			{
				oParamPathSetting.byMtOut = 0;
				this.UpdateAudioCont(MT_PATH);
			}
		}

		/// <summary>
		/// RadioButton event for PreEffect of "MT"
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event Data</param>
		private void rdbMTPreEfx_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rdbMTPreEfx.Checked)
			{
				this.piMTLineIdx = 1;
			}
			this.groupBox1.Invalidate();

			//Value change
			if (rdbMTPreEfx.Checked && oParamPathSetting != null && oParamPathSetting.byMtOut != 1)
			{
				oParamPathSetting.byMtOut = 1;
				this.UpdateAudioCont(MT_PATH);
			}
		}

		/// <summary>
		/// RadioButton event for PreCut of "MT"
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event Data</param>
		private void rdbMTPreCut_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rdbMTPreCut.Checked)
			{
				// MT PreCut is stored as 2 but drawn at line index 4. Index 4 or 5 also triggers
				// the lowered start of the MT line.
				this.piMTLineIdx = 4;
			}
			this.groupBox1.Invalidate();

			//Value change
			if (rdbMTPreCut.Checked && oParamPathSetting != null && oParamPathSetting.byMtOut != 2)
			{
				oParamPathSetting.byMtOut = 2;
				this.UpdateAudioCont(MT_PATH);
			}
		}

		/// <summary>
		/// RadioButton event for PstCut of "MT"
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event Data</param>
		private void rdbMTPstCut_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rdbMTPstCut.Checked)
			{
				this.piMTLineIdx = 5;
			}
			this.groupBox1.Invalidate();

			//Value change
			if (rdbMTPstCut.Checked && oParamPathSetting != null && oParamPathSetting.byMtOut != 3)
			{
				oParamPathSetting.byMtOut = 3;
				this.UpdateAudioCont(MT_PATH);
			}
		}

		/// <summary>
		/// RadioButton event for PstAllEfx of "MT"
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event Data</param>
		private void rdbMTPstAllEfx_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rdbMTPstAllEfx.Checked)
			{
				this.piMTLineIdx = 8;
			}
			this.groupBox1.Invalidate();

			//Value change
			if (rdbMTPstAllEfx.Checked && oParamPathSetting != null && oParamPathSetting.byMtOut != 4)
			{
				oParamPathSetting.byMtOut = 4;
				this.UpdateAudioCont(MT_PATH);
			}
		}

		/// <summary>
		/// RadioButton event for PstPan of "MT"
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event Data</param>
		private void rdbMTPstPan_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rdbMTPstPan.Checked)
			{
				// PstPan uses line index 9, past the effect blocks, while the stored value is 5.
				this.piMTLineIdx = 9;
			}
			this.groupBox1.Invalidate();

			//Value change
			if (rdbMTPstPan.Checked && oParamPathSetting != null && oParamPathSetting.byMtOut != 5)
			{
				oParamPathSetting.byMtOut = 5;
				this.UpdateAudioCont(MT_PATH);
			}
		}

		#endregion

		#region Initialization text of Trim and Pan

		/// <summary>
		/// Initialization of Trim and Pan
		/// </summary>
		/// <param name="oAssignFader">Fader assignment setting data</param>
		private void InitTrimPan(NT110AssignFaderTag oAssignFader)
		{
			string strTrim = "Trim";
			string strPan = "Pan";

			if (oAssignFader.byType == 2)
			{
				switch ((BusDspID)oAssignFader.byOutputType)
				{
					case BusDspID.A_OUT:
					case BusDspID.B1_OUT:
					case BusDspID.B2_OUT:
						// For A, B1 and B2 outputs the Trim and Pan blocks are shown blank. ST
						// master output keeps Pan.
						strTrim = "";
						strPan = "";
						break;
					case BusDspID.MT_OUT:
					case BusDspID.SB_OUT:
						strTrim = "Ext Int";
						strPan = "";
						break;
					case BusDspID.ST_MASTER_OUT:
						strTrim = "Ext Int";
						break;
				}
			}

			this.lblTrim.Text = strTrim;
			this.lblPan.Text = strPan;
		}

		/// <summary>
		/// Initialization of Delay
		/// </summary>
		/// <param name="oAssignFader">Fader assignment setting data</param>
		private void InitDelay(NT110AssignFaderTag oAssignFader)
		{
			string strDelay = "Delay";

			//There is no case where the display in this setting and the flag value other than the reception
			if (oAssignFader.byType == 2)
			{
				BusDspID eBusType = (BusDspID)oAssignFader.byOutputType;
				if (eBusType == BusDspID.SB_OUT
					&& DataUtility.GetFormat(oAssignFader) != Def.UF)
				{
					strDelay = "Dly/φ";
				}
			}
			else if (oAssignFader.byType == 1)
			{
				if (DataUtility.GetFormat(oAssignFader) != Def.UF)
				{
					strDelay = "Dly/φ";
				}
			}

			this.label2.Text = strDelay;
		}

		#endregion

		#region Control processing

		/// <summary>
		/// All change control of setting data
		/// </summary>
		/// <param name="bEnable">Enable flag of setting data</param>
		private void SetStatusAllControls(bool bEnable)
		{
			// The PstAllEffect enable state is captured first. It was set by fader type (disabled
			// for ST In channels) and must survive re-enabling all radio buttons.
			bool bOldPstAllEfx = rdbDoPstAllEfx.Enabled;

			//Update validity of the button of all RadioButton
			foreach (Control oControl in this.GetAllControls<RadioButton>(this))
			{
				RadioButton oButton = (RadioButton)oControl;
				oButton.Enabled = bEnable;
			}

			//Updating the fixed value of specification
			if (bEnable)
			{
				// This restores the fader-type rule that turns off PstAllEffect for ST In
				// channels. Without it, the blanket enable above would turn that button back on.
				rdbDoPstAllEfx.Enabled = bOldPstAllEfx;
			}
			
			//Left button of control enable
			btnLeft.Enabled = bEnable;
			//Right button of control enable
			btnRight.Enabled = bEnable;
			//Checkbox of control enable
			chkAltPath.Enabled = true;
		}
		#region "modify audiocontrol [71](address:413) to disp effect correctly"
		/// <summary>
		/// get current fader's corresponding oInputPath or oOutDsp
		/// </summary>
		/// <returns>true:success, false:fail</returns>
		private bool GetFaderDSPInfo()
		{
			// get the fader data
			this.oFaderData = DataUtility.GetFaderData(this.oParamAssingFader);

			// The fader's DSP is in its NT110 entry (oFaderData); its alternate path state is in
			// the classic entry of the same type and number.
			AssignFaderTag oClassicFader = new AssignFaderTag();
			oClassicFader.byType = this.oParamAssingFader.byType;
			oClassicFader.byOutputType = this.oParamAssingFader.byOutputType;
			oClassicFader.shIndex = this.oParamAssingFader.byEntryNo;
			object oClassicData = DataUtility.GetFaderData(oClassicFader);

			// get InputPathMngTag
			oInputPath = oClassicData as InputPathMngTag;
			// get OutputDspTag
			oOutDsp = oClassicData as OutputDspTag;

			NT110InputPathMngTag oNT110Input = oFaderData as NT110InputPathMngTag;
			NT110OutputDspTag oNT110Output = oFaderData as NT110OutputDspTag;
			if (oInputPath != null && oNT110Input != null)
			{
				oDspProcNo = oNT110Input.oDspProcNo;
			}
			else if (oOutDsp != null && oNT110Output != null)
			{
				oDspProcNo = oNT110Output.oDspProcNo;
			}
			else
			{
				return false;
			}

			// get the Index from table.
			int iD2TableIndex = DataUtility.GetDspMngTblIndex(oDspProcNo);

			// The table index from DspMngTbls is 1-based and a value of 0 or less means not found.
			// The same applies to byDetails, so both are reduced by one before they are used as
			// array indexes.
			if (iD2TableIndex > 0)
			{
				iD2Index = iD2TableIndex - 1;
				iD2DetailIndex = oDspProcNo.byDetails - 1;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Update the audio control data of the current fader
		/// </summary>
		/// <param name="iIndexAudioCont">Index of the audio control data</param>
		private void UpdateAudioCont(int iIndexAudioCont)
		{
			// get corresponding oInputPath or oOutDsp
			if (!GetFaderDSPInfo())
			{
				return ;
			}

			byte byAudioCont = 0x00;

			// update the byAudioContData
			switch (iIndexAudioCont)
			{
				case METER_PATH:

					// The meter position is shifted into the high nibble so that it can be merged
					// with the low nibble already stored in the same byte. Example: byMeter 2
					// becomes 0x20.
					byAudioCont = (byte)(oParamPathSetting.byMeter << 4);
					break;

				case DIRECTOUT_PATH:

					byAudioCont = oParamPathSetting.byDirectOut;
					break;

				case MT_PATH:

					byAudioCont = oParamPathSetting.byMtOut;
					break;
			}

			// The meter shares its audio control byte with other data. The other paths replace
			// their whole byte.
			if (iIndexAudioCont == METER_PATH)
			{
				// update "Meter Path Audio Control"
				byte byOldData = MainProgramData.Scene.DspMngTbls[iD2Index].poDspCtlData[iD2DetailIndex].byAudioControl[METER_PATH];
				// Only the high nibble of the meter byte belongs to the meter path; the low nibble
				// is kept from the old value. Example: old 0x25, meter 3 gives byAudioCont 0x30
				// and the result is 0x35.
				byOldData = (byte)((byOldData & 0x0f) | (byAudioCont & 0xf0));
				MainProgramData.Scene.DspMngTbls[iD2Index].poDspCtlData[iD2DetailIndex].byAudioControl[METER_PATH] = byOldData;
			}
			else
			{
				// update the path Audio Control
				MainProgramData.Scene.DspMngTbls[iD2Index].poDspCtlData[iD2DetailIndex].byAudioControl[iIndexAudioCont] = byAudioCont;
			}

			// after setting changed, applying to Library
			if (oParamAssingFader != null)
			{
				DataUtility.UpdateLibraryAppliedTable(DataUtility.ProcTypeUpdateLibraryAppliedTable.CurrentSceneAndAppliedLibData,
											DataUtility.LibraryAppliedType.ChDsp,
											oParamAssingFader);
			}

			// Refresh Main Status
			AppStatus.RefreshMainStatus();

			// refresh
			SetupApp.RefleshDispArgs oArgs = new SetupApp.RefleshDispArgs();
			// The calling application is told to refresh its display after the change.
			Console.SendApplicationCommand(poCallerId, oArgs);
		}
		#endregion

		/// <summary>
		/// CheckBox event of AltPath
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event Data</param>
		private void chkAltPath_CheckedChanged(object sender, EventArgs e)
		{
			if (chkAltPath.Checked)
			{
				//Checked flag setting
				if (oParamAltPathSel == 0)
				{
					oParamAltPathSel = 1;
					//All control disabled
					this.SetStatusAllControls(false);
				
					// get corresponding oInputPath or oOutDsp
					if (!GetFaderDSPInfo())
					{
						// If no DSP entry is found, the alt flag and disabled controls are already
						// set, but no scene or library data is written.
						return ;
					}

					// save "original-route-settings-status" with
					// the result that the Routing Data information of the library is reflected 
					// when the current Scene is recovered from the library

					// get the datatable
					byte[] aryDspCtlData;
					// The current routing is saved into oOrgPath before the alternate path
					// overwrites the audio control data, so unchecking can restore it.
					aryDspCtlData = MainProgramData.Scene.DspMngTbls[iD2Index].poDspCtlData[iD2DetailIndex].byAudioControl.ToArray();
					// get org-Routing-Data from aryDspCtlData
					Data.AltPathTag oOrgRoutingSetData = DataUtility.GetAltPath(aryDspCtlData);

					// Set the Path information to oInputPath or oOutDsp
					// Set the AltPathSel information to oInputPath or oOutDsp
					if (oInputPath != null)
					{
						oInputPath.SetAltPathSel(1);
						oInputPath.oOrgPath.Set(oOrgRoutingSetData);
					}
					else
					{
						oOutDsp.byAltPathSel = 1;
						oOutDsp.oOrgPath.Set(oOrgRoutingSetData);
					}

					// The console-wide alternate path becomes the working setting. It is a copy,
					// so later edits here do not change the console table.
					oParamPathSetting = MainProgramData.Scene.ConsComTbl.oConsoleSetting.oAltPathTag.GetCopy();
					//Set the present setting for AudioControl
					aryDspCtlData = MainProgramData.Scene.DspMngTbls[iD2Index].poDspCtlData[iD2DetailIndex].byAudioControl.ToArray();
					DataUtility.SetAltPath(ref aryDspCtlData, oParamPathSetting);
					MainProgramData.Scene.DspMngTbls[iD2Index].poDspCtlData[iD2DetailIndex].byAudioControl.SetArray(aryDspCtlData);
				}
			}
			else
			{
				//CheckBox off
				if (oParamAltPathSel != 0)
				{
					oParamAltPathSel = 0;
					//All control enabled
					this.SetStatusAllControls(true);

					// get corresponding oInputPath or oOutDsp
					if (!GetFaderDSPInfo())
					{
						return ;
					}

					// get the org OrgRouting Data and set it into aryDspCtlData
					if (oInputPath != null)
					{
						oInputPath.SetAltPathSel(0);
						// The path saved when Alt Path was switched on is restored and written
						// back into the audio control data.
						oParamPathSetting = oInputPath.oOrgPath.GetCopy();
					}
					else
					{
						oOutDsp.byAltPathSel = 0;
						oParamPathSetting = oOutDsp.oOrgPath.GetCopy();
					}

					// get the datatable		
					byte[] aryDspCtlData;
					aryDspCtlData = MainProgramData.Scene.DspMngTbls[iD2Index].poDspCtlData[iD2DetailIndex].byAudioControl.ToArray();
					// Set AltPath setting to AudioControl
					DataUtility.SetAltPath(ref aryDspCtlData, oParamPathSetting);
					MainProgramData.Scene.DspMngTbls[iD2Index].poDspCtlData[iD2DetailIndex].byAudioControl.SetArray(aryDspCtlData);
				}
			}

			// after setting changed, applying to Library
			if (oParamAssingFader != null)
			{
				DataUtility.UpdateLibraryAppliedTable(DataUtility.ProcTypeUpdateLibraryAppliedTable.CurrentSceneAndAppliedLibData,
											DataUtility.LibraryAppliedType.ChDsp,
											oParamAssingFader);
			}

			// Refresh Main Status
			AppStatus.RefreshMainStatus();

			// refresh
			SetupApp.RefleshDispArgs oArgs = new SetupApp.RefleshDispArgs();
			Console.SendApplicationCommand(poCallerId, oArgs);

		}

		#region Effect Label processing

		/// <summary>
		/// Label event for selection of effect
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event Data</param>
		private void lblEfx_Click(object sender, EventArgs e)
		{
			//Test mode is displayed only do not update
			if (chkAltPath.Checked)
			{ 
				return;
			}

			if (!(sender is Label))
			{
				return;
			}

			Label oSelectLabel = (Label)sender;
			int iTableIndex = (int)oSelectLabel.Tag;
			// Clicking the already selected label does nothing, so the selection and buttons are
			// not recalculated.
			if (iSelectingLabelIndex == iTableIndex)
			{
				return;
			}

			//To reflect the value of control
			iSelectingLabelIndex = iTableIndex;
			SelectLabel(iSelectingLabelIndex);
			UpdateButtonEnable();
		}

		/// <summary>
		/// Display effect of label selection content
		/// </summary>
		/// <param name="iTableIndex">Index of selection label</param>
		private void SelectLabel(int iTableIndex)
		{
			for (int i = 0; i < oLabelArray.Length; i++)
			{
				//Display effect of label selection content
				if (i == iTableIndex)
				{
					oLabelArray[i].ForeColor = LABEL_FORE_COLOR_SELECTING;
					oLabelArray[i].BackColor = LABEL_BACK_COLOR_SELECTING;
				}
				else
				{
					oLabelArray[i].ForeColor = LABEL_FORE_COLOR_NORMAL;
					oLabelArray[i].BackColor = LABEL_BACK_COLOR_NORMAL;
				}
			}
		}

		/// <summary>
		/// Validity of update processing button of the effect label
		/// </summary>
		private void UpdateButtonEnable()
		{
			//There is no effect to update
			if (iSelectingLabelIndex == -1)
			{
				btnLeft.Enabled = false;
				btnRight.Enabled = false;
				return;
			}

			//Set the default setting
			bool bRightButton = true;
			bool bLeftButton = true;

			//Update validity of the button by conditions
			if (iSelectingLabelIndex == 0)
			{
				//There is no need to display "Insert", and this is the first step of the displayed
				bRightButton = true;
				bLeftButton = false;
			}
			else if (iSelectingLabelIndex == 1)
			{
				//In "Filter" If "Insert" is displayed
				if (oLabelArray[0].Visible)
				{
					bRightButton = true;
					bLeftButton = true;
				}
				else
				{
					//"Filter" may not be displayed if it is the first step of the displayed
					bRightButton = true;
					bLeftButton = false;
				}
			}
			else if (iSelectingLabelIndex == 6)
			{
				//In "OSC/TB" When Fader assignment destination is ST-In CH, not display it
				bRightButton = false;
				bLeftButton = true;
			}
			else if (iSelectingLabelIndex == 5)
			{
				//In "Comp" If "OSC/TB" is displayed
				if (oLabelArray[6].Visible)
				{
					bRightButton = true;
					bLeftButton = true;
				}
				else
				{
					//"Comp" may not be displayed if it is the last step of the displayed
					bRightButton = false;
					bLeftButton = true;
				}
			}
			btnLeft.Enabled = bLeftButton;
			btnRight.Enabled = bRightButton;
		}

		/// <summary>
		/// Button event to move the label to the left
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event Data</param>
		private void btnLeft_Click(object sender, EventArgs e)
		{
			//Processing is not executed if it is the first step effect label
			if (iSelectingLabelIndex == 0)
			{
				btnLeft.Enabled = false;
				return;
			}

			//Processing does not like in "Comp" there is no status of "Insert"
			if (iSelectingLabelIndex == 1 && !oLabelArray[0].Visible)
			{
				btnLeft.Enabled = false;
				return;
			}

			// Both effect values are read before the labels are swapped. SwapEffect then finds the
			// two values by content in the stored order, not by label position.
			int iEffect1 = iEffectArray[iSelectingLabelIndex];
			int iEffect2 = iEffectArray[iSelectingLabelIndex - 1];
			//Swap the label
			SwapLabelString(iSelectingLabelIndex, iSelectingLabelIndex - 1);
			iSelectingLabelIndex--;
			//Flexibility
			SelectLabel(iSelectingLabelIndex);
			UpdateButtonEnable();

			//Swap Effect
			SwapEffect(iEffect1, iEffect2);
		}

		/// <summary>
		/// Right button event to move the label
		/// </summary>
		/// <param name="sender">Event source</param>
		/// <param name="e">Event Data</param>
		private void btnRight_Click(object sender, EventArgs e)
		{
			//In the case of the end of the labels displayed, nothing is processed
			if (iSelectingLabelIndex == 6)
			{
				btnRight.Enabled = false;
				return;
			}

			//Processing does not like "Fader + Cut" is not in the "OSC / TB" if there is no state
			if (iSelectingLabelIndex == 5 && !oLabelArray[6].Visible)
			{
				btnRight.Enabled = false;
				return;
			}

			int iEffect1 = iEffectArray[iSelectingLabelIndex];
			int iEffect2 = iEffectArray[iSelectingLabelIndex + 1];
			//Swap the label
			SwapLabelString(iSelectingLabelIndex, iSelectingLabelIndex + 1);
			iSelectingLabelIndex++;
			//Flexibility
			SelectLabel(iSelectingLabelIndex);
			UpdateButtonEnable();

			//Swap Effect
			SwapEffect(iEffect1, iEffect2);
		}
		#endregion

		/// <summary>
		/// Swap the label string
		/// </summary>
		/// <param name="iIndex1">Index of the first label position</param>
		/// <param name="iIndex2">Index of the second label position</param>
		private void SwapLabelString(int iIndex1, int iIndex2)
		{
			//Swap each label string
			string strBuffer = oLabelArray[iIndex1].Text;
			oLabelArray[iIndex1].Text = oLabelArray[iIndex2].Text;
			oLabelArray[iIndex2].Text = strBuffer;
		}

		/// <summary>
		/// Swap Effect for data that corresponds to the effect
		/// </summary>
		/// <param name="iEffect1">Effect of 1 data</param>
		/// <param name="iEffect2">Effect of 2 data</param>
		private void SwapEffect(int iEffect1, int iEffect2)
		{
			//Keep the effect array in the same order as the labels
			for (int i = 0; i < iEffectArray.Length; i++)
			{
				if (iEffectArray[i] == iEffect1)
				{
					iEffectArray[i] = iEffect2;
				}
				else if (iEffectArray[i] == iEffect2)
				{
					iEffectArray[i] = iEffect1;
				}
			}

			//Refer to the data
			byte[] oEfxData;
			oEfxData = oParamPathSetting.byEffect.ToArray();

			int iIndex1 = -1;
			int iIndex2 = -1;

			//Get the position of the index data to be exchange
			for (int i = 0; i < oEfxData.Length; i++)
			{
				// The match is by value, so each effect number is expected to appear only once in
				// byEffect. With duplicates the last match wins.
				if (oEfxData[i] == iEffect1)
				{
					iIndex1 = i;
				}
				else if (oEfxData[i] == iEffect2)
				{
					iIndex2 = i;
				}
			}

			//Error
			if (iIndex1 == -1 || iIndex2 == -1)
			{
				return;
			}

			//Swap of data
	        int iBuffer = oEfxData[iIndex1];
	        oEfxData[iIndex1] = oEfxData[iIndex2];
	        oEfxData[iIndex2] = (byte)iBuffer;
			oParamPathSetting.byEffect.SetArray(oEfxData);

			// get corresponding oInputPath or oOutDsp
			if (!GetFaderDSPInfo())
			{
				return ;
			}

			// get the datatable		
			byte[] aryDspCtlData;
			aryDspCtlData = MainProgramData.Scene.DspMngTbls[iD2Index].poDspCtlData[iD2DetailIndex].byAudioControl.ToArray();
			// Set EFFECT setting to AudioControl
			DataUtility.SetEFFECT(ref aryDspCtlData, oEfxData);
			MainProgramData.Scene.DspMngTbls[iD2Index].poDspCtlData[iD2DetailIndex].byAudioControl.SetArray(aryDspCtlData);

			// after setting changed, applying to Library
			if (oParamAssingFader != null)
			{
				DataUtility.UpdateLibraryAppliedTable(DataUtility.ProcTypeUpdateLibraryAppliedTable.CurrentSceneAndAppliedLibData,
											DataUtility.LibraryAppliedType.ChDsp,
											oParamAssingFader);
			}

			// Refresh Main Status
			AppStatus.RefreshMainStatus();

			// refresh
			SetupApp.RefleshDispArgs oArgs = new SetupApp.RefleshDispArgs();
			Console.SendApplicationCommand(poCallerId, oArgs);
		}

		#endregion
	}
}
