/*
 * A utility submenu that launches other prompts: each button asks the Console to start the prompt
 * for its invoke id. The OSC and TB inhibit buttons then also send that same prompt a command
 * whose arguments carry its own id as CallerId.
 */
using System;
using System.Windows.Forms;

using MixingConsole.Common;
using MixingConsole.FrameWork;

namespace MixingConsole.SetupApp.Util {
	public partial class frmUtilMenu : ApplicationForm {

		public frmUtilMenu() {
			InitializeComponent();
		}

		protected override ApplicationResult OnStartup() {
			Logger.GetInstance().Info("frmUtil.OnStartup");
			// The base result is returned unchanged; the window position is set only after base
			// startup has run.
			ApplicationResult lResult = base.OnStartup();

			// 템플릿에 보여지는 위치 조정
			this.Location = Const.DEFAULT_POS_MENU_LV_2;

			return lResult;
		}

		protected override ApplicationResult OnPreShutdown() {

			return base.OnShutdown();
		}

		private void frmUtil_FormClosing(object sender, FormClosingEventArgs e) {

		}

		private void btnDownMix_Click(object sender, EventArgs e) {
			Console.SendApplicationStartup(enInvokeId.PROMPT_DOWNMIX);
		}

		private void btnOperation_Click(object sender, EventArgs e) {
			Console.SendApplicationStartup(enInvokeId.PROMPT_OPERATION_DISPLAYMODE);
		}

		private void btnOsc_Click(object sender, EventArgs e) {
			Console.SendApplicationStartup(enInvokeId.PROMPT_OSC_INHIBIT);
			// The command is sent after the startup request for the same id; the TB handler
			// repeats this sequence.
			ResourceIdArgs _Arg = new ResourceIdArgs();
			_Arg.CallerId			= enInvokeId.PROMPT_OSC_INHIBIT;
			Console.SendApplicationCommand(enInvokeId.PROMPT_OSC_INHIBIT, _Arg);
		}

		private void btnTb_Click(object sender, EventArgs e) {
			Console.SendApplicationStartup(enInvokeId.PROMPT_TB_INHIBIT);
			ResourceIdArgs _Arg = new ResourceIdArgs();
			_Arg.CallerId			= enInvokeId.PROMPT_TB_INHIBIT;
			Console.SendApplicationCommand(enInvokeId.PROMPT_TB_INHIBIT, _Arg);
		}
		private void btnAdminLock_Click(object sender, EventArgs e)
		{
			Console.SendApplicationStartup(enInvokeId.PROMPT_ADMIN_LOCK);
		}
	}
}
