using System;
using System.Drawing;
using System.Windows.Forms;

namespace MixingConsole.Common
{
    /// <summary>
    /// The skeleton every window of the program shares: a centre panel for the content and a
    /// bottom bar whose right part holds OK and Cancel, or Close.
    /// The panels and buttons exist before a derived InitializeComponent runs, so that its
    /// designer code can size them and add controls to them.
    /// </summary>
    public class BaseForm : Form
    {
        #region 定数

        /// <summary>Height of the bottom bar.</summary>
        private const int BOTTOM_HEIGHT = 35;
        /// <summary>Width of the bottom right panel that holds the buttons.</summary>
        private const int BOTTOM_RIGHT_WIDTH = 177;

        #endregion

        #region フィールド

        /// <summary>Content area.</summary>
        protected Panel pnlBaseFormCenter;
        /// <summary>Bottom bar.</summary>
        protected Panel pnlBaseFormBottom;
        /// <summary>Right part of the bottom bar, holding the buttons.</summary>
        protected Panel pnlBaseFormBottomRight;
        /// <summary>OK; a derived form attaches its own handler.</summary>
        protected Button btnOK;
        /// <summary>Cancel; closes the form unless a derived form replaces btnCancel_Click.</summary>
        protected Button btnCancel;
        /// <summary>Close, shown instead of OK and Cancel when ShowOkCancel is false.</summary>
        protected Button btnClose;

        private bool pbShowOkCancel = true;

        #endregion

        #region 生成・破棄

        /// <summary>
        /// BaseFormのコンストラクタです。
        /// </summary>
        public BaseForm()
        {
            this.pnlBaseFormCenter = new Panel();
            this.pnlBaseFormBottom = new Panel();
            this.pnlBaseFormBottomRight = new Panel();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();

            this.btnOK.Location = new Point(3, 6);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;

            this.btnCancel.Location = new Point(90, 6);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(btnCancel_Click);

            this.btnClose.Location = new Point(90, 6);
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Visible = false;
            this.btnClose.Click += new EventHandler(btnClose_Click);

            this.pnlBaseFormBottomRight.Dock = DockStyle.Right;
            this.pnlBaseFormBottomRight.Size = new Size(BOTTOM_RIGHT_WIDTH, BOTTOM_HEIGHT);
            this.pnlBaseFormBottomRight.Name = "pnlBaseFormBottomRight";
            this.pnlBaseFormBottomRight.Controls.Add(this.btnOK);
            this.pnlBaseFormBottomRight.Controls.Add(this.btnCancel);
            this.pnlBaseFormBottomRight.Controls.Add(this.btnClose);

            this.pnlBaseFormBottom.Dock = DockStyle.Bottom;
            this.pnlBaseFormBottom.Size = new Size(292, BOTTOM_HEIGHT);
            this.pnlBaseFormBottom.Name = "pnlBaseFormBottom";
            this.pnlBaseFormBottom.Controls.Add(this.pnlBaseFormBottomRight);

            this.pnlBaseFormCenter.Dock = DockStyle.Fill;
            this.pnlBaseFormCenter.Name = "pnlBaseFormCenter";

            // The bottom bar is added last so that it docks first and the centre fills the rest.
            this.Controls.Add(this.pnlBaseFormCenter);
            this.Controls.Add(this.pnlBaseFormBottom);
            this.ResumeLayout(false);
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// True shows OK and Cancel; false shows Close in their place.
        /// </summary>
        public bool ShowOkCancel
        {
            get { return this.pbShowOkCancel; }
            set
            {
                this.pbShowOkCancel = value;
                this.btnOK.Visible = value;
                this.btnCancel.Visible = value;
                this.btnClose.Visible = !value;
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// Asks whether the changes made on this screen may be discarded.
        /// </summary>
        /// <returns>Yes when the user agrees to discard them.</returns>
        protected DialogResult ConfirmCancel()
        {
            return McMessageBox.Show(this.Text + Environment.NewLine + "Discard the changes?",
                                     MixingConsole.Common.Properties.Resources.CAPTION_CONFIRM,
                                     MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        #endregion

        #region イベントハンドラ

        /// <summary>
        /// Cancelボタンイベントハンドラです。
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Closeボタンイベントハンドラです。
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion
    }
}
