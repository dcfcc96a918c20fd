/*
 * Builds the fixed 960x600 mixer form: a left menu of three buttons, whose Tags hold MixMenuIndex
 * values and which share btnMenu_Click, sits beside four full-size panels stacked at (130,0). Of
 * these, pnlMixer starts visible and the monitor, group/meter and OSC/TB panels start hidden.
 * Controls of one kind share a handler, so any handler here must work out which control fired from
 * the sender.
 */
namespace MixingConsole.HostApp.DownMix
{
    partial class frmDownMix
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components is null unless the designer added container-owned components, so this
            // check keeps Dispose from throwing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs whether or not disposing is true, so the base form releases its own controls
            // and handle after the container.
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// The rows of the group page (cut groups) and of the OSC/TB page (destination and preset
        /// buttons) are built by Menu_GroupMeter_init and Menu_OscTb_init_Button.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMenu = new System.Windows.Forms.Panel();
            this.btnMenu_Mixer = new System.Windows.Forms.Button();
            this.btnMenu_GroupMeter = new System.Windows.Forms.Button();
            this.btnMenu_OscTb = new System.Windows.Forms.Button();
            this.pnlMixer = new System.Windows.Forms.Panel();
            this.pnlMixerMeter = new System.Windows.Forms.Panel();
            this.lblMixerTitle = new System.Windows.Forms.Label();
            this.pnlMonitor = new System.Windows.Forms.Panel();
            this.pnlGroupMeter = new System.Windows.Forms.Panel();
            this.grpFaderCut = new System.Windows.Forms.GroupBox();
            this.grpVcaMoving = new System.Windows.Forms.GroupBox();
            this.rbtVcaMovingOff = new System.Windows.Forms.RadioButton();
            this.rbtVcaMovingOn = new System.Windows.Forms.RadioButton();
            this.grpPeakHold = new System.Windows.Forms.GroupBox();
            this.rbtPeakHoldTime0 = new System.Windows.Forms.RadioButton();
            this.rbtPeakHoldTime1 = new System.Windows.Forms.RadioButton();
            this.rbtPeakHoldTime2 = new System.Windows.Forms.RadioButton();
            this.rbtPeakHoldTime3 = new System.Windows.Forms.RadioButton();
            this.rbtPeakHoldTime4 = new System.Windows.Forms.RadioButton();
            this.rbtPeakHoldTime5 = new System.Windows.Forms.RadioButton();
            this.lblPeakRelease = new System.Windows.Forms.Label();
            this.btnGroupMeter_Close = new System.Windows.Forms.Button();
            this.pnlOscTb = new System.Windows.Forms.Panel();
            this.btnOSC_ON = new System.Windows.Forms.Button();
            this.grpOscFreq = new System.Windows.Forms.GroupBox();
            this.lblOSCFreq_1 = new System.Windows.Forms.Label();
            this.lblOSCFreq_2 = new System.Windows.Forms.Label();
            this.lblOSCFreq_3 = new System.Windows.Forms.Label();
            this.lblOSCFreq_4 = new System.Windows.Forms.Label();
            this.lblOSCFreq_5 = new System.Windows.Forms.Label();
            this.lblOSCFreq_6 = new System.Windows.Forms.Label();
            this.cbOSCFreq_1 = new System.Windows.Forms.ComboBox();
            this.cbOSCFreq_2 = new System.Windows.Forms.ComboBox();
            this.cbOSCFreq_3 = new System.Windows.Forms.ComboBox();
            this.cbOSCFreq_4 = new System.Windows.Forms.ComboBox();
            this.cbOSCFreq_5 = new System.Windows.Forms.ComboBox();
            this.cbOSCFreq_6 = new System.Windows.Forms.ComboBox();
            this.pnlEncoder = new System.Windows.Forms.Panel();
            this.encOSCTrim = new MixingConsole.Controls.Fader.FaderEncoder();
            this.encTB_Level = new MixingConsole.Controls.Fader.FaderEncoder();
            this.lblOscTrimValue = new System.Windows.Forms.Label();
            this.lblTbLevelValue = new System.Windows.Forms.Label();
            this.pnlOscTbButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlBaseFormCenter.SuspendLayout();
            this.pnlMenu.SuspendLayout();
            this.pnlMixer.SuspendLayout();
            this.pnlGroupMeter.SuspendLayout();
            this.grpVcaMoving.SuspendLayout();
            this.grpPeakHold.SuspendLayout();
            this.pnlOscTb.SuspendLayout();
            this.grpOscFreq.SuspendLayout();
            this.pnlEncoder.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBaseFormCenter
            // 
            this.pnlBaseFormCenter.Controls.Add(this.pnlOscTb);
            this.pnlBaseFormCenter.Controls.Add(this.pnlGroupMeter);
            this.pnlBaseFormCenter.Controls.Add(this.pnlMonitor);
            this.pnlBaseFormCenter.Controls.Add(this.pnlMixer);
            this.pnlBaseFormCenter.Controls.Add(this.pnlMenu);
            this.pnlBaseFormCenter.Size = new System.Drawing.Size(960, 565);
            // 
            // pnlBaseFormBottom
            // 
            this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 565);
            this.pnlBaseFormBottom.Size = new System.Drawing.Size(960, 35);
            // 
            // pnlBaseFormBottomRight
            // 
            this.pnlBaseFormBottomRight.Location = new System.Drawing.Point(783, 0);
            // 
            // pnlMenu
            // 
            this.pnlMenu.Controls.Add(this.btnMenu_Mixer);
            this.pnlMenu.Controls.Add(this.btnMenu_GroupMeter);
            this.pnlMenu.Controls.Add(this.btnMenu_OscTb);
            this.pnlMenu.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlMenu.Location = new System.Drawing.Point(0, 0);
            this.pnlMenu.Name = "pnlMenu";
            this.pnlMenu.Size = new System.Drawing.Size(130, 565);
            this.pnlMenu.TabIndex = 0;
            // 
            // btnMenu_Mixer
            // 
            this.btnMenu_Mixer.Location = new System.Drawing.Point(6, 6);
            this.btnMenu_Mixer.Name = "btnMenu_Mixer";
            this.btnMenu_Mixer.Size = new System.Drawing.Size(118, 40);
            this.btnMenu_Mixer.TabIndex = 0;
            this.btnMenu_Mixer.Tag = MixMenuIndex.Mixer;
            this.btnMenu_Mixer.Text = "MIXER";
            this.btnMenu_Mixer.UseVisualStyleBackColor = true;
            this.btnMenu_Mixer.Click += new System.EventHandler(this.btnMenu_Click);
            // 
            // btnMenu_GroupMeter
            // 
            this.btnMenu_GroupMeter.Location = new System.Drawing.Point(6, 52);
            this.btnMenu_GroupMeter.Name = "btnMenu_GroupMeter";
            this.btnMenu_GroupMeter.Size = new System.Drawing.Size(118, 40);
            this.btnMenu_GroupMeter.TabIndex = 1;
            this.btnMenu_GroupMeter.Tag = MixMenuIndex.GroupMeter;
            this.btnMenu_GroupMeter.Text = "GROUP / METER";
            this.btnMenu_GroupMeter.UseVisualStyleBackColor = true;
            this.btnMenu_GroupMeter.Click += new System.EventHandler(this.btnMenu_Click);
            // 
            // btnMenu_OscTb
            // 
            this.btnMenu_OscTb.Location = new System.Drawing.Point(6, 98);
            this.btnMenu_OscTb.Name = "btnMenu_OscTb";
            this.btnMenu_OscTb.Size = new System.Drawing.Size(118, 40);
            this.btnMenu_OscTb.TabIndex = 2;
            this.btnMenu_OscTb.Tag = MixMenuIndex.OscTb;
            this.btnMenu_OscTb.Text = "OSC / TB";
            this.btnMenu_OscTb.UseVisualStyleBackColor = true;
            this.btnMenu_OscTb.Click += new System.EventHandler(this.btnMenu_Click);
            // 
            // pnlMixer
            // 
            this.pnlMixer.Controls.Add(this.pnlMixerMeter);
            this.pnlMixer.Controls.Add(this.lblMixerTitle);
            this.pnlMixer.Location = new System.Drawing.Point(130, 0);
            this.pnlMixer.Name = "pnlMixer";
            this.pnlMixer.Size = new System.Drawing.Size(830, 565);
            this.pnlMixer.TabIndex = 1;
            // 
            // lblMixerTitle
            // 
            this.lblMixerTitle.Location = new System.Drawing.Point(12, 8);
            this.lblMixerTitle.Name = "lblMixerTitle";
            this.lblMixerTitle.Size = new System.Drawing.Size(400, 20);
            this.lblMixerTitle.TabIndex = 0;
            this.lblMixerTitle.Text = "FADER METER (LOCAL / RACK)";
            // 
            // pnlMixerMeter
            // 
            this.pnlMixerMeter.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.pnlMixerMeter.Location = new System.Drawing.Point(12, 32);
            this.pnlMixerMeter.Name = "pnlMixerMeter";
            this.pnlMixerMeter.Size = new System.Drawing.Size(540, 130);
            this.pnlMixerMeter.TabIndex = 1;
            // 
            // pnlMonitor
            // 
            this.pnlMonitor.Location = new System.Drawing.Point(130, 0);
            this.pnlMonitor.Name = "pnlMonitor";
            this.pnlMonitor.Size = new System.Drawing.Size(830, 565);
            this.pnlMonitor.TabIndex = 2;
            this.pnlMonitor.Visible = false;
            // 
            // pnlGroupMeter
            // 
            this.pnlGroupMeter.Controls.Add(this.grpFaderCut);
            this.pnlGroupMeter.Controls.Add(this.grpVcaMoving);
            this.pnlGroupMeter.Controls.Add(this.grpPeakHold);
            this.pnlGroupMeter.Controls.Add(this.btnGroupMeter_Close);
            this.pnlGroupMeter.Location = new System.Drawing.Point(130, 0);
            this.pnlGroupMeter.Name = "pnlGroupMeter";
            this.pnlGroupMeter.Size = new System.Drawing.Size(830, 565);
            this.pnlGroupMeter.TabIndex = 3;
            this.pnlGroupMeter.Visible = false;
            // 
            // grpFaderCut
            // 
            this.grpFaderCut.Location = new System.Drawing.Point(12, 8);
            this.grpFaderCut.Name = "grpFaderCut";
            this.grpFaderCut.Size = new System.Drawing.Size(300, 550);
            this.grpFaderCut.TabIndex = 0;
            this.grpFaderCut.TabStop = false;
            this.grpFaderCut.Text = "FADER CUT GROUP";
            // 
            // grpVcaMoving
            // 
            this.grpVcaMoving.Controls.Add(this.rbtVcaMovingOff);
            this.grpVcaMoving.Controls.Add(this.rbtVcaMovingOn);
            this.grpVcaMoving.Location = new System.Drawing.Point(330, 8);
            this.grpVcaMoving.Name = "grpVcaMoving";
            this.grpVcaMoving.Size = new System.Drawing.Size(240, 60);
            this.grpVcaMoving.TabIndex = 1;
            this.grpVcaMoving.TabStop = false;
            this.grpVcaMoving.Text = "VCA MOVING FADER";
            // 
            // rbtVcaMovingOff
            // 
            this.rbtVcaMovingOff.Location = new System.Drawing.Point(16, 24);
            this.rbtVcaMovingOff.Name = "rbtVcaMovingOff";
            this.rbtVcaMovingOff.Size = new System.Drawing.Size(80, 24);
            this.rbtVcaMovingOff.TabIndex = 0;
            this.rbtVcaMovingOff.Text = "OFF";
            this.rbtVcaMovingOff.UseVisualStyleBackColor = true;
            // 
            // rbtVcaMovingOn
            // 
            this.rbtVcaMovingOn.Location = new System.Drawing.Point(110, 24);
            this.rbtVcaMovingOn.Name = "rbtVcaMovingOn";
            this.rbtVcaMovingOn.Size = new System.Drawing.Size(80, 24);
            this.rbtVcaMovingOn.TabIndex = 1;
            this.rbtVcaMovingOn.Text = "ON";
            this.rbtVcaMovingOn.UseVisualStyleBackColor = true;
            // 
            // grpPeakHold
            // 
            this.grpPeakHold.Controls.Add(this.rbtPeakHoldTime0);
            this.grpPeakHold.Controls.Add(this.rbtPeakHoldTime1);
            this.grpPeakHold.Controls.Add(this.rbtPeakHoldTime2);
            this.grpPeakHold.Controls.Add(this.rbtPeakHoldTime3);
            this.grpPeakHold.Controls.Add(this.rbtPeakHoldTime4);
            this.grpPeakHold.Controls.Add(this.rbtPeakHoldTime5);
            this.grpPeakHold.Controls.Add(this.lblPeakRelease);
            this.grpPeakHold.Location = new System.Drawing.Point(330, 80);
            this.grpPeakHold.Name = "grpPeakHold";
            this.grpPeakHold.Size = new System.Drawing.Size(240, 230);
            this.grpPeakHold.TabIndex = 2;
            this.grpPeakHold.TabStop = false;
            this.grpPeakHold.Text = "METER PEAK HOLD TIME";
            // 
            // rbtPeakHoldTime0
            // 
            this.rbtPeakHoldTime0.Location = new System.Drawing.Point(16, 24);
            this.rbtPeakHoldTime0.Name = "rbtPeakHoldTime0";
            this.rbtPeakHoldTime0.Size = new System.Drawing.Size(100, 24);
            this.rbtPeakHoldTime0.TabIndex = 0;
            this.rbtPeakHoldTime0.Tag = "0";
            this.rbtPeakHoldTime0.Text = "OFF";
            this.rbtPeakHoldTime0.UseVisualStyleBackColor = true;
            this.rbtPeakHoldTime0.CheckedChanged += new System.EventHandler(this.rbtPeakHoldTime_CheckedChanged);
            // 
            // rbtPeakHoldTime1
            // 
            this.rbtPeakHoldTime1.Location = new System.Drawing.Point(16, 52);
            this.rbtPeakHoldTime1.Name = "rbtPeakHoldTime1";
            this.rbtPeakHoldTime1.Size = new System.Drawing.Size(100, 24);
            this.rbtPeakHoldTime1.TabIndex = 1;
            this.rbtPeakHoldTime1.Tag = "1";
            this.rbtPeakHoldTime1.Text = "1 sec";
            this.rbtPeakHoldTime1.UseVisualStyleBackColor = true;
            this.rbtPeakHoldTime1.CheckedChanged += new System.EventHandler(this.rbtPeakHoldTime_CheckedChanged);
            // 
            // rbtPeakHoldTime2
            // 
            this.rbtPeakHoldTime2.Location = new System.Drawing.Point(16, 80);
            this.rbtPeakHoldTime2.Name = "rbtPeakHoldTime2";
            this.rbtPeakHoldTime2.Size = new System.Drawing.Size(100, 24);
            this.rbtPeakHoldTime2.TabIndex = 2;
            this.rbtPeakHoldTime2.Tag = "2";
            this.rbtPeakHoldTime2.Text = "2 sec";
            this.rbtPeakHoldTime2.UseVisualStyleBackColor = true;
            this.rbtPeakHoldTime2.CheckedChanged += new System.EventHandler(this.rbtPeakHoldTime_CheckedChanged);
            // 
            // rbtPeakHoldTime3
            // 
            this.rbtPeakHoldTime3.Location = new System.Drawing.Point(16, 108);
            this.rbtPeakHoldTime3.Name = "rbtPeakHoldTime3";
            this.rbtPeakHoldTime3.Size = new System.Drawing.Size(100, 24);
            this.rbtPeakHoldTime3.TabIndex = 3;
            this.rbtPeakHoldTime3.Tag = "3";
            this.rbtPeakHoldTime3.Text = "3 sec";
            this.rbtPeakHoldTime3.UseVisualStyleBackColor = true;
            this.rbtPeakHoldTime3.CheckedChanged += new System.EventHandler(this.rbtPeakHoldTime_CheckedChanged);
            // 
            // rbtPeakHoldTime4
            // 
            this.rbtPeakHoldTime4.Location = new System.Drawing.Point(16, 136);
            this.rbtPeakHoldTime4.Name = "rbtPeakHoldTime4";
            this.rbtPeakHoldTime4.Size = new System.Drawing.Size(100, 24);
            this.rbtPeakHoldTime4.TabIndex = 4;
            this.rbtPeakHoldTime4.Tag = "4";
            this.rbtPeakHoldTime4.Text = "4 sec";
            this.rbtPeakHoldTime4.UseVisualStyleBackColor = true;
            this.rbtPeakHoldTime4.CheckedChanged += new System.EventHandler(this.rbtPeakHoldTime_CheckedChanged);
            // 
            // rbtPeakHoldTime5
            // 
            this.rbtPeakHoldTime5.Location = new System.Drawing.Point(16, 164);
            this.rbtPeakHoldTime5.Name = "rbtPeakHoldTime5";
            this.rbtPeakHoldTime5.Size = new System.Drawing.Size(100, 24);
            this.rbtPeakHoldTime5.TabIndex = 5;
            this.rbtPeakHoldTime5.Tag = "5";
            this.rbtPeakHoldTime5.Text = "5 sec";
            this.rbtPeakHoldTime5.UseVisualStyleBackColor = true;
            this.rbtPeakHoldTime5.CheckedChanged += new System.EventHandler(this.rbtPeakHoldTime_CheckedChanged);
            // 
            // lblPeakRelease
            // 
            this.lblPeakRelease.Location = new System.Drawing.Point(16, 196);
            this.lblPeakRelease.Name = "lblPeakRelease";
            this.lblPeakRelease.Size = new System.Drawing.Size(210, 20);
            this.lblPeakRelease.TabIndex = 6;
            // 
            // btnGroupMeter_Close
            // 
            this.btnGroupMeter_Close.Location = new System.Drawing.Point(690, 505);
            this.btnGroupMeter_Close.Name = "btnGroupMeter_Close";
            this.btnGroupMeter_Close.Size = new System.Drawing.Size(120, 40);
            this.btnGroupMeter_Close.TabIndex = 3;
            this.btnGroupMeter_Close.Text = "CLOSE";
            this.btnGroupMeter_Close.UseVisualStyleBackColor = true;
            this.btnGroupMeter_Close.Click += new System.EventHandler(this.btnGroupMeter_Close_Click);
            // 
            // pnlOscTb
            // 
            this.pnlOscTb.Controls.Add(this.btnOSC_ON);
            this.pnlOscTb.Controls.Add(this.grpOscFreq);
            this.pnlOscTb.Controls.Add(this.pnlEncoder);
            this.pnlOscTb.Controls.Add(this.pnlOscTbButtons);
            this.pnlOscTb.Location = new System.Drawing.Point(130, 0);
            this.pnlOscTb.Name = "pnlOscTb";
            this.pnlOscTb.Size = new System.Drawing.Size(830, 565);
            this.pnlOscTb.TabIndex = 4;
            this.pnlOscTb.Visible = false;
            // 
            // btnOSC_ON
            // 
            this.btnOSC_ON.Enabled = false;
            this.btnOSC_ON.Location = new System.Drawing.Point(12, 8);
            this.btnOSC_ON.Name = "btnOSC_ON";
            this.btnOSC_ON.Size = new System.Drawing.Size(100, 40);
            this.btnOSC_ON.TabIndex = 0;
            this.btnOSC_ON.Text = "OSC ON";
            // 
            // grpOscFreq
            // 
            this.grpOscFreq.Controls.Add(this.lblOSCFreq_1);
            this.grpOscFreq.Controls.Add(this.cbOSCFreq_1);
            this.grpOscFreq.Controls.Add(this.lblOSCFreq_2);
            this.grpOscFreq.Controls.Add(this.cbOSCFreq_2);
            this.grpOscFreq.Controls.Add(this.lblOSCFreq_3);
            this.grpOscFreq.Controls.Add(this.cbOSCFreq_3);
            this.grpOscFreq.Controls.Add(this.lblOSCFreq_4);
            this.grpOscFreq.Controls.Add(this.cbOSCFreq_4);
            this.grpOscFreq.Controls.Add(this.lblOSCFreq_5);
            this.grpOscFreq.Controls.Add(this.cbOSCFreq_5);
            this.grpOscFreq.Controls.Add(this.lblOSCFreq_6);
            this.grpOscFreq.Controls.Add(this.cbOSCFreq_6);
            this.grpOscFreq.Location = new System.Drawing.Point(130, 4);
            this.grpOscFreq.Name = "grpOscFreq";
            this.grpOscFreq.Size = new System.Drawing.Size(485, 80);
            this.grpOscFreq.TabIndex = 1;
            this.grpOscFreq.TabStop = false;
            this.grpOscFreq.Text = "OSC FREQUENCY";
            // 
            // lblOSCFreq_1
            // 
            this.lblOSCFreq_1.Location = new System.Drawing.Point(10, 20);
            this.lblOSCFreq_1.Name = "lblOSCFreq_1";
            this.lblOSCFreq_1.Size = new System.Drawing.Size(75, 18);
            this.lblOSCFreq_1.Text = "OSC 1";
            // 
            // cbOSCFreq_1
            // 
            this.cbOSCFreq_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOSCFreq_1.Location = new System.Drawing.Point(10, 42);
            this.cbOSCFreq_1.Name = "cbOSCFreq_1";
            this.cbOSCFreq_1.Size = new System.Drawing.Size(75, 20);
            this.cbOSCFreq_1.TabIndex = 0;
            this.cbOSCFreq_1.SelectedIndexChanged += new System.EventHandler(this.cbOSCFreq_SelectedIndexChanged);
            // 
            // lblOSCFreq_2
            // 
            this.lblOSCFreq_2.Location = new System.Drawing.Point(90, 20);
            this.lblOSCFreq_2.Name = "lblOSCFreq_2";
            this.lblOSCFreq_2.Size = new System.Drawing.Size(75, 18);
            this.lblOSCFreq_2.Text = "OSC 2";
            // 
            // cbOSCFreq_2
            // 
            this.cbOSCFreq_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOSCFreq_2.Location = new System.Drawing.Point(90, 42);
            this.cbOSCFreq_2.Name = "cbOSCFreq_2";
            this.cbOSCFreq_2.Size = new System.Drawing.Size(75, 20);
            this.cbOSCFreq_2.TabIndex = 1;
            this.cbOSCFreq_2.SelectedIndexChanged += new System.EventHandler(this.cbOSCFreq_SelectedIndexChanged);
            // 
            // lblOSCFreq_3
            // 
            this.lblOSCFreq_3.Location = new System.Drawing.Point(170, 20);
            this.lblOSCFreq_3.Name = "lblOSCFreq_3";
            this.lblOSCFreq_3.Size = new System.Drawing.Size(75, 18);
            this.lblOSCFreq_3.Text = "OSC 3";
            // 
            // cbOSCFreq_3
            // 
            this.cbOSCFreq_3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOSCFreq_3.Location = new System.Drawing.Point(170, 42);
            this.cbOSCFreq_3.Name = "cbOSCFreq_3";
            this.cbOSCFreq_3.Size = new System.Drawing.Size(75, 20);
            this.cbOSCFreq_3.TabIndex = 2;
            this.cbOSCFreq_3.SelectedIndexChanged += new System.EventHandler(this.cbOSCFreq_SelectedIndexChanged);
            // 
            // lblOSCFreq_4
            // 
            this.lblOSCFreq_4.Location = new System.Drawing.Point(250, 20);
            this.lblOSCFreq_4.Name = "lblOSCFreq_4";
            this.lblOSCFreq_4.Size = new System.Drawing.Size(75, 18);
            this.lblOSCFreq_4.Text = "OSC 4";
            // 
            // cbOSCFreq_4
            // 
            this.cbOSCFreq_4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOSCFreq_4.Location = new System.Drawing.Point(250, 42);
            this.cbOSCFreq_4.Name = "cbOSCFreq_4";
            this.cbOSCFreq_4.Size = new System.Drawing.Size(75, 20);
            this.cbOSCFreq_4.TabIndex = 3;
            this.cbOSCFreq_4.SelectedIndexChanged += new System.EventHandler(this.cbOSCFreq_SelectedIndexChanged);
            // 
            // lblOSCFreq_5
            // 
            this.lblOSCFreq_5.Location = new System.Drawing.Point(330, 20);
            this.lblOSCFreq_5.Name = "lblOSCFreq_5";
            this.lblOSCFreq_5.Size = new System.Drawing.Size(75, 18);
            this.lblOSCFreq_5.Text = "OSC 5";
            // 
            // cbOSCFreq_5
            // 
            this.cbOSCFreq_5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOSCFreq_5.Location = new System.Drawing.Point(330, 42);
            this.cbOSCFreq_5.Name = "cbOSCFreq_5";
            this.cbOSCFreq_5.Size = new System.Drawing.Size(75, 20);
            this.cbOSCFreq_5.TabIndex = 4;
            this.cbOSCFreq_5.SelectedIndexChanged += new System.EventHandler(this.cbOSCFreq_SelectedIndexChanged);
            // 
            // lblOSCFreq_6
            // 
            this.lblOSCFreq_6.Location = new System.Drawing.Point(410, 20);
            this.lblOSCFreq_6.Name = "lblOSCFreq_6";
            this.lblOSCFreq_6.Size = new System.Drawing.Size(75, 18);
            this.lblOSCFreq_6.Text = "OSC 6";
            // 
            // cbOSCFreq_6
            // 
            this.cbOSCFreq_6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOSCFreq_6.Location = new System.Drawing.Point(410, 42);
            this.cbOSCFreq_6.Name = "cbOSCFreq_6";
            this.cbOSCFreq_6.Size = new System.Drawing.Size(75, 20);
            this.cbOSCFreq_6.TabIndex = 5;
            this.cbOSCFreq_6.SelectedIndexChanged += new System.EventHandler(this.cbOSCFreq_SelectedIndexChanged);
            // 
            // pnlEncoder
            // 
            this.pnlEncoder.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.pnlEncoder.Controls.Add(this.encOSCTrim);
            this.pnlEncoder.Controls.Add(this.encTB_Level);
            this.pnlEncoder.Controls.Add(this.lblOscTrimValue);
            this.pnlEncoder.Controls.Add(this.lblTbLevelValue);
            this.pnlEncoder.Location = new System.Drawing.Point(622, 4);
            this.pnlEncoder.Name = "pnlEncoder";
            this.pnlEncoder.Size = new System.Drawing.Size(200, 90);
            this.pnlEncoder.TabIndex = 2;
            // 
            // encOSCTrim
            // 
            this.encOSCTrim.Location = new System.Drawing.Point(20, 4);
            this.encOSCTrim.Name = "encOSCTrim";
            this.encOSCTrim.Size = new System.Drawing.Size(55, 55);
            this.encOSCTrim.TabIndex = 0;
            // 
            // encTB_Level
            // 
            this.encTB_Level.Location = new System.Drawing.Point(120, 4);
            this.encTB_Level.Name = "encTB_Level";
            this.encTB_Level.Size = new System.Drawing.Size(55, 55);
            this.encTB_Level.TabIndex = 1;
            // 
            // lblOscTrimValue
            // 
            this.lblOscTrimValue.ForeColor = System.Drawing.Color.White;
            this.lblOscTrimValue.Location = new System.Drawing.Point(4, 64);
            this.lblOscTrimValue.Name = "lblOscTrimValue";
            this.lblOscTrimValue.Size = new System.Drawing.Size(88, 18);
            this.lblOscTrimValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTbLevelValue
            // 
            this.lblTbLevelValue.ForeColor = System.Drawing.Color.White;
            this.lblTbLevelValue.Location = new System.Drawing.Point(104, 64);
            this.lblTbLevelValue.Name = "lblTbLevelValue";
            this.lblTbLevelValue.Size = new System.Drawing.Size(88, 18);
            this.lblTbLevelValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlOscTbButtons
            // 
            this.pnlOscTbButtons.AutoScroll = true;
            this.pnlOscTbButtons.Location = new System.Drawing.Point(12, 100);
            this.pnlOscTbButtons.Name = "pnlOscTbButtons";
            this.pnlOscTbButtons.Size = new System.Drawing.Size(815, 455);
            this.pnlOscTbButtons.TabIndex = 3;
            // 
            // frmDownMix
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(960, 600);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmDownMix";
            this.ShowOkCancel = false;
            this.Text = "MIXER";
            this.pnlBaseFormCenter.ResumeLayout(false);
            this.pnlMenu.ResumeLayout(false);
            this.pnlMixer.ResumeLayout(false);
            this.pnlGroupMeter.ResumeLayout(false);
            this.grpVcaMoving.ResumeLayout(false);
            this.grpPeakHold.ResumeLayout(false);
            this.pnlOscTb.ResumeLayout(false);
            this.grpOscFreq.ResumeLayout(false);
            this.pnlEncoder.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlMenu;
        private System.Windows.Forms.Button btnMenu_Mixer;
        private System.Windows.Forms.Button btnMenu_GroupMeter;
        private System.Windows.Forms.Button btnMenu_OscTb;
        /// <summary>
        /// pnlMixer, pnlMonitor, pnlGroupMeter and pnlOscTb share one location and size, so only
        /// one of them should be visible at a time.
        /// </summary>
        private System.Windows.Forms.Panel pnlMixer;
        private System.Windows.Forms.Panel pnlMixerMeter;
        private System.Windows.Forms.Label lblMixerTitle;
        private System.Windows.Forms.Panel pnlMonitor;
        private System.Windows.Forms.Panel pnlGroupMeter;
        private System.Windows.Forms.GroupBox grpFaderCut;
        private System.Windows.Forms.GroupBox grpVcaMoving;
        private System.Windows.Forms.RadioButton rbtVcaMovingOff;
        private System.Windows.Forms.RadioButton rbtVcaMovingOn;
        private System.Windows.Forms.GroupBox grpPeakHold;
        /// <summary>
        /// The six peak-hold radio buttons carry string Tags "0" to "5", and "0" means OFF. Their
        /// shared CheckedChanged handler fires for the button being unchecked as well as the one
        /// being checked.
        /// </summary>
        private System.Windows.Forms.RadioButton rbtPeakHoldTime0;
        private System.Windows.Forms.RadioButton rbtPeakHoldTime1;
        private System.Windows.Forms.RadioButton rbtPeakHoldTime2;
        private System.Windows.Forms.RadioButton rbtPeakHoldTime3;
        private System.Windows.Forms.RadioButton rbtPeakHoldTime4;
        private System.Windows.Forms.RadioButton rbtPeakHoldTime5;
        private System.Windows.Forms.Label lblPeakRelease;
        private System.Windows.Forms.Button btnGroupMeter_Close;
        private System.Windows.Forms.Panel pnlOscTb;
        /// <summary>
        /// This button starts disabled and has no Click handler wired here.
        /// </summary>
        private System.Windows.Forms.Button btnOSC_ON;
        private System.Windows.Forms.GroupBox grpOscFreq;
        private System.Windows.Forms.Label lblOSCFreq_1;
        private System.Windows.Forms.Label lblOSCFreq_2;
        private System.Windows.Forms.Label lblOSCFreq_3;
        private System.Windows.Forms.Label lblOSCFreq_4;
        private System.Windows.Forms.Label lblOSCFreq_5;
        private System.Windows.Forms.Label lblOSCFreq_6;
        /// <summary>
        /// The DropDownList style allows only listed items to be chosen, and all six boxes raise
        /// one SelectedIndexChanged handler.
        /// </summary>
        private System.Windows.Forms.ComboBox cbOSCFreq_1;
        private System.Windows.Forms.ComboBox cbOSCFreq_2;
        private System.Windows.Forms.ComboBox cbOSCFreq_3;
        private System.Windows.Forms.ComboBox cbOSCFreq_4;
        private System.Windows.Forms.ComboBox cbOSCFreq_5;
        private System.Windows.Forms.ComboBox cbOSCFreq_6;
        private System.Windows.Forms.Panel pnlEncoder;
        private MixingConsole.Controls.Fader.FaderEncoder encOSCTrim;
        private MixingConsole.Controls.Fader.FaderEncoder encTB_Level;
        private System.Windows.Forms.Label lblOscTrimValue;
        private System.Windows.Forms.Label lblTbLevelValue;
        /// <summary>
        /// AutoScroll lets the buttons added at runtime overflow the 815x455 area.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel pnlOscTbButtons;
    }
}
