using System;
using MixingConsole.Common;
using MixingConsole.FrameWork;

namespace MixingConsole.SetupApp.SourceGroup
{
    /// <summary>
    /// SETUP MENU > SOURCE GROUP: one button per source group. Each starts the source group
    /// screen (frmSettingSource) under the id its resource picks reply to and tells it the
    /// group it edits.
    /// </summary>
    public partial class frmSourceGroupMenu : ApplicationForm
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public frmSourceGroupMenu()
        {
            InitializeComponent();
        }

        #endregion

        #region オーバーライドメソッド

        /// <summary>
        /// 起動処理を行います。
        /// </summary>
        /// <returns>戻り値</returns>
        protected override ApplicationResult OnStartup()
        {
            Logger.GetInstance().Info("frmSourceGroupMenu.OnStartup");

            ApplicationResult res = base.OnStartup();

            this.Location = Const.DEFAULT_POS_MENU_LV_2;

            return res;
        }

        /// <summary>
        /// 終了前処理を行います。
        /// </summary>
        /// <returns>戻り値</returns>
        protected override ApplicationResult OnPreShutdown()
        {
            return base.OnPreShutdown();
        }

        #endregion

        #region ソースグループメニュー制御

        /// <summary>
        /// Starts the source group screen of a group and sends it the group. A screen of that
        /// group that runs already is brought to the front and shown again.
        /// </summary>
        /// <param name="enId">id of the group's screen (the caller id of its resource picks)</param>
        /// <param name="enGroup">group</param>
        private void StartSettingSource(enInvokeId enId, enSourceGroup enGroup)
        {
            Logger.GetInstance().Ope("SOURCE GROUP : " + enGroup);

            ApplicationResult res = Console.SendApplicationStartup(enId);
            if (res != ApplicationResult.Succeeded)
            {
                Logger.GetInstance().Warn("Startup of " + enId + " failed : " + res + " @ frmSourceGroupMenu");
                return;
            }

            SourceIdArgs args = new SourceIdArgs();
            args.GroupType = enGroup;
            Console.SendApplicationCommand(enId, args);
        }

        /// <summary>
        /// INPUTボタンが押されたときの処理
        /// </summary>
        private void btnInput_Click(object sender, EventArgs e)
        {
            StartSettingSource(enInvokeId.RESOURCE_ID_INPUT, enSourceGroup.INPUT);
        }

        /// <summary>
        /// OUTPUTボタンが押されたときの処理
        /// </summary>
        private void btnOutput_Click(object sender, EventArgs e)
        {
            StartSettingSource(enInvokeId.RESOURCE_ID_OUTPUT, enSourceGroup.OUTPUT);
        }

        /// <summary>
        /// MONI USERボタンが押されたときの処理
        /// </summary>
        private void btnMoniUser_Click(object sender, EventArgs e)
        {
            StartSettingSource(enInvokeId.RESOURCE_ID_MONI, enSourceGroup.MONI_USER);
        }

        /// <summary>
        /// EXT INTボタンが押されたときの処理
        /// </summary>
        private void btnExtInt_Click(object sender, EventArgs e)
        {
            StartSettingSource(enInvokeId.RESOURCE_ID_EXT_IN, enSourceGroup.EXT_INT);
        }

        /// <summary>
        /// EXT CONTボタンが押されたときの処理
        /// </summary>
        private void btnExtCont_Click(object sender, EventArgs e)
        {
            StartSettingSource(enInvokeId.RESOURCE_ID_EXT_CONT, enSourceGroup.EXT_CONT);
        }

        #endregion
    }
}
