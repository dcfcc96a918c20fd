namespace MixingConsole.HostApp.Main
{
    /// <summary>
    /// メイン画面の宣言部
    /// </summary>
    public partial class frmMain : HostAppForm
    {
        #region メソッド

        /// <summary>
        /// リンク機能情報をDataGrigViewに設定する。
        /// </summary>
        /// <param name="oTarget">ターゲットDataGridView</param>
        /// <param name="args">イベント引数</param>
        private void SetLinkFunction(MixingConsole.Controls.ExDataGridView oTarget, MixingConsole.FrameWork.SendCommandArgs args, int iColumn)
        {
            MixingConsole.HostApp.Common.MultiSrcNoSelectArgs ev = GetLinkFunctionArgs(args);
            if (ev == null)
            {
                return;
            }

            byte byFaderNo = 0;
            //入力,出力,任意？
            if (ev.Category3All[0].byType == 1)
            {
                byFaderNo = ev.Category3All[0].byDetails1;
            }
            else if (ev.Category3All[0].byType == 2)
            {
                byFaderNo = (byte)((ev.Category3All[0].byDetails1 + 16 + 1) - 1);
            }
            else if (ev.Category3All[0].byType == 3)
            {
                byFaderNo = (byte)((ev.Category3All[0].byDetails1 + 16 + 16 + 1) - 1);
            }
            else
            {
                return;
            }

            ClearLinkFunction(oTarget, iColumn, byFaderNo);
            LoadFromTable();
        }

        /// <summary>
        /// フェーダグループ/ビジュアルグループを設定する。
        /// </summary>
        /// <param name="oTarget">ターゲットDataGridView</param>
        /// <param name="args">イベント引数</param>        
        private void SetFaderVisualGrp(MixingConsole.Controls.ExDataGridView oTarget, MixingConsole.FrameWork.SendCommandArgs args, int iColumn)
        {
            MixingConsole.SetupApp.SrcNoSelectArgs ev = args as MixingConsole.SetupApp.SrcNoSelectArgs;
            if (ev == null)
            {
                return;
            }

            MixingConsole.Controls.ExDataGridViewButtonCell oFaderGrpCell = oTarget[iColumn, 5] as MixingConsole.Controls.ExDataGridViewButtonCell;

            if (!oFaderGrpCell.Enabled)
            {
                return;
            }

            int iFaderNo = GetFaderNoFromColumnIndex(iColumn);
            int iFaderMngIndex = MixingConsole.Data.DataUtility.GetFaderMngIndex(piCurrentBankNo, (int)poLayerType, iFaderNo);
            if (iFaderMngIndex == 0)
            {
                return;
            }
            MixingConsole.Data.NT110AssignFaderTag oAssignTag = MixingConsole.Data.TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iFaderMngIndex - 1].oAssignFader;
            object oData = MixingConsole.Data.DataUtility.GetFaderData(oAssignTag);
            switch ((MixingConsole.Data.FADER_TYPE)oAssignTag.byType)
            {
                case MixingConsole.Data.FADER_TYPE.INPUT:
                    byte? byPreviousInputFaderGrp = ((MixingConsole.Data.NT110InputPathMngTag)oData).byFaderGroupNo;
                    ((MixingConsole.Data.NT110InputPathMngTag)oData).byFaderGroupNo = ev.Category3.byDetails1;
                    break;
                case MixingConsole.Data.FADER_TYPE.OUTPUT:
                    byte? byPreviousOutputFaderGrp = ((MixingConsole.Data.NT110OutputDspTag)oData).byFaderGroupNo;
                    ((MixingConsole.Data.NT110OutputDspTag)oData).byFaderGroupNo = ev.Category3.byDetails1;
                    break;
                case MixingConsole.Data.FADER_TYPE.OTHERS:
                default:
                    break;
            }
            //フェーダグループ設定色
            setFaderGrpForeColor(oTarget, iColumn, ev.Category3.byDetails1);

            MixingConsole.Data.TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iFaderMngIndex - 1].byVisualGroupingNo = ev.Category3.byDetails2;

            LoadFromTable();

            poLogger.Info(string.Format(FORMAT_LOG_SET, "Fader/Visual Group " + ev.Category3.byDetails1 + "/ "
                + ev.Category3.byDetails2, piCurrentBankNo, poLayerType, iColumn+1));
        }

        /// <summary>
        /// フェーダグループ前景色をセットする
        /// </summary>
        /// <param name="oTarget"></param>
        /// <param name="iColumn"></param>
        /// <param name="byFaderGrp"></param>
        private void setFaderGrpForeColor(MixingConsole.Controls.ExDataGridView oTarget, int iColumn, byte byFaderGrp)
        {
            System.Drawing.Color oForeImgeColor = System.Drawing.SystemColors.WindowText;
            //フェーダグループNo範囲は、0と1-24.
            //文字色はカットグループが設定してある場合は、赤色
            if (byFaderGrp != 0)
            {
                byte byCutGroup = (byte)(MixingConsole.Data.TableData.MainProgramData.Scene.FaderGrpMngTbl.byCutGroup[byFaderGrp - 1] & ~0x80);

                if (byCutGroup == 1)
                {
                    oForeImgeColor = System.Drawing.Color.Red;
                }
            }
            oTarget[iColumn, 5].Style.ForeColor = oForeImgeColor;
        }

        /// <summary>
        /// コンポーネントの初期化を行う。
        /// </summary>
        private void InitControl()
        {            
            this.splitContainer1.SetBounds(MixingConsole.Common.Utiles.GetMovePanelLeft(splitContainer1.Width), 0, 0, 0, System.Windows.Forms.BoundsSpecified.X);
            InitDataGridView();
            System.Type dgvType = typeof(System.Windows.Forms.DataGridView);
            System.Reflection.PropertyInfo propertyInfo = dgvType.GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            propertyInfo.SetValue(this.dgvAll, true, null);
            propertyInfo.SetValue(this.dgvLayerA, true, null);
            propertyInfo.SetValue(this.dgvLayerB, true, null);
            //DGV2.0のセクション情報を生成
            MixingConsole.Data.DataUtility.SetSectionInfo(dgvAll);
            MixingConsole.Data.DataUtility.SetSectionInfo(dgvLayerA);
            MixingConsole.Data.DataUtility.SetSectionInfo(dgvLayerB);            
            
            //セクションの色付け
            SetSectionColor();

            //イベントハンドラ
            this.MenuItmClear.Click += new System.EventHandler(this.MenuItmClear_Click);
            this.MenuItmCopy.Click += new System.EventHandler(this.MenuItmCopy_Click);
            this.MenuItmPaste.Click += new System.EventHandler(this.MenuItmPaste_Click);
            this.MenuItmFaderClear.Click += new System.EventHandler(this.MenuItmFaderClear_Click);
            this.MenuItmFaderDelete.Click +=new System.EventHandler(MenuItmFaderDelete_Click);
            this.MenuItmFaderInsBlank.Click += new System.EventHandler(this.MenuItmFaderInsBlank_Click);
            this.MenuItmFaderUnLink.Click += new System.EventHandler(this.MenuItmFaderUnlink_Click);
            this.MenuItmClearFaderGrp.Click += new System.EventHandler(this.MenuItmClearFaderGrp_Click);
            this.MenuItmClearVisualGrp.Click += new System.EventHandler(this.MenuItmClearVisualGrp_Click);
        }

        /// <summary>
        /// DataGridViewセルの初期化を行う。
        /// </summary>
        private void InitDataGridView()
        {
            pbIsSwitch = true;
            int iColumnCnt = 16;                                            
            InitLayerDataGridView(dgvLayerA, iColumnCnt);
            SetTopLeftCell(dgvLayerA, "A");           
            InitLayerDataGridView(dgvLayerB, iColumnCnt);
            SetTopLeftCell(dgvLayerB, "B");
          
            InitAllDataGridView(iColumnCnt);            
            pbIsSwitch = false;
        }

        /// <summary>
        /// 指定されたDataGridViewにレイヤーのフェーダ情報を挿入する
        /// </summary>
        /// <param name="oTarget">対象DataGridView</param>
        private void InitLayerDataGridView(MixingConsole.Controls.ExDataGridView oTarget, int aiColumnCount)
        {
            if (aiColumnCount <= 0)
            {
                aiColumnCount = 16;
                oTarget.Enabled = false;
            }

            MixingConsole.Controls.ExDataGridViewTextBoxColumn[] oColumns = MixingConsole.Common.Utiles.AryNewer<MixingConsole.Controls.ExDataGridViewTextBoxColumn>.NewArray(aiColumnCount);
            for (int iIndex = 0; iIndex < aiColumnCount; iIndex++)
            {
                oColumns[iIndex].HeaderText = (iIndex + 1).ToString();
                oColumns[iIndex].HeaderCell.ContextMenuStrip = MenuLayerClmnHdr;
                oColumns[iIndex].Width = (oTarget.Size.Width - oTarget.RowHeadersWidth) / 10;
            }
            oTarget.Columns.Clear();
            oTarget.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            oTarget.Columns.AddRange(oColumns);

            System.Windows.Forms.DataGridViewRow[] oRows = new System.Windows.Forms.DataGridViewRow[10];
            for (int iIndex = 0; iIndex < 10; iIndex++)
            {
                System.Windows.Forms.DataGridViewRow dgvRow = new System.Windows.Forms.DataGridViewRow();
                dgvRow.CreateCells(oTarget);
                oRows[iIndex] = dgvRow;
            }

            // 上段
            oRows[2].Height = oRows[2].Height * 2 - 3;  // フェーダ名

            // 下段
            oRows[3].Height = oRows[3].Height * 2 - 3;  // ソース
            oRows[4].Height = oRows[4].Height * 2 - 3;  // インサート

            // 行ヘッダーに項目名設定
            // 上段
            oRows[0].HeaderCell.Value = "Format";       // 入出力の区分表示
            oRows[1].HeaderCell.Value = "Assign";       // ビジュアルアサイン情報
            oRows[2].HeaderCell.Value = "Fader Name";   // 16文字のフェーダ名称（上下2段の表示）

            // 下段
            oRows[3].HeaderCell.Value = "Source";       // 入出力のソース選択
            oRows[4].HeaderCell.Value = "Insert";       // 入力のプロセッサを割り当てた結果の表示
            oRows[5].HeaderCell.Value = "Group";        // グループ情報
            oRows[6].HeaderCell.Value = "Path";         // プロセッシング・フロー画面を表示
            if (MixingConsole.Common.Config.PARAMETER_LIBRARY == 0)
            {
                // ライブラリ情報以外の場合
                // ライブラリ情報機能OFF！
                oRows[7].HeaderCell.Value = "";
            }
            else
            {
                // ライブラリ情報機能ON！
                oRows[7].HeaderCell.Value = "Library";
            }
            oRows[8].HeaderCell.Value = "Link";
            oRows[9].HeaderCell.Value = "DSP";            // パラメータ表示

            for (int iCol = 0; iCol < oTarget.ColumnCount; iCol++)
            {
                // 上段
                MixingConsole.Controls.ExDataGridViewButtonCell oRow1Cell = new MixingConsole.Controls.ExDataGridViewButtonCell();
                oRows[1].Cells[iCol] = oRow1Cell;

                // 下段
                MixingConsole.Controls.ExDataGridViewButtonCell oRow3Cell = new MixingConsole.Controls.ExDataGridViewButtonCell();
                oRow3Cell.MultiLine = true;
                oRow3Cell.BtnBackColorEffect = true;
                oRows[3].Cells[iCol] = oRow3Cell;
                MixingConsole.Controls.ExDataGridViewButtonCell oRow4Cell = new MixingConsole.Controls.ExDataGridViewButtonCell();
                oRow4Cell.MultiLine = true;
                oRows[4].Cells[iCol] = oRow4Cell;
                MixingConsole.Controls.ExDataGridViewButtonCell oRow5Cell = new MixingConsole.Controls.ExDataGridViewButtonCell();
                oRow5Cell.ButtonBackColorEffect = true;
                oRow5Cell.DrawTextOwn = true;
                oRows[5].Cells[iCol] = oRow5Cell;
                MixingConsole.Controls.ExDataGridViewButtonCell oRow6Cell = new MixingConsole.Controls.ExDataGridViewButtonCell();
                oRows[6].Cells[iCol] = oRow6Cell;
                if (MixingConsole.Common.Config.PARAMETER_LIBRARY == 1)
                {
                    MixingConsole.Controls.ExDataGridViewButtonCell oRow7Cell = new MixingConsole.Controls.ExDataGridViewButtonCell();
                    oRow7Cell.DrawTextOwn = true;
                    oRow7Cell.Style.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F);
                    oRow7Cell.LibraryFlag = true;
                    oRows[7].Cells[iCol] = oRow7Cell;
                }
                MixingConsole.Controls.ExDataGridViewButtonCell oRow8Cell = new MixingConsole.Controls.ExDataGridViewButtonCell();
                oRows[8].Cells[iCol] = oRow8Cell;
            }

            oRows[2].DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            foreach (MixingConsole.Controls.ExDataGridViewTextBoxCell oCell in oRows[2].Cells)
            {
                oCell.OwnWrapMode = true;
            }
            oRows[3].DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            oRows[4].DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;

            oRows[0].ReadOnly = true;
            oRows[1].ReadOnly = true;
            oRows[6].ReadOnly = true;
            oRows[7].ReadOnly = true;
            oRows[8].ReadOnly = true;
            oRows[9].ReadOnly = true;

            //FonColor設定
            oRows[2].DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            oRows[0].DefaultCellStyle.BackColor = MixingConsole.Common.Const.DISABLE_COLOR;
            oRows[0].DefaultCellStyle.SelectionBackColor = MixingConsole.Common.Const.DISABLE_COLOR;

            if (MixingConsole.Common.Config.PARAMETER_LIBRARY == 0)
            {
                oRows[7].DefaultCellStyle.BackColor = MixingConsole.Common.Const.DISABLE_COLOR;
                oRows[7].DefaultCellStyle.SelectionBackColor = MixingConsole.Common.Const.DISABLE_COLOR;
            }

            oRows[9].DefaultCellStyle.BackColor = MixingConsole.Common.Const.DISABLE_COLOR;
            oRows[9].DefaultCellStyle.SelectionBackColor = MixingConsole.Common.Const.DISABLE_COLOR;

            oTarget.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.ColumnHeaderSelect;

            // フェーダネーム用コンテキストメニュー設定
            oRows[2].ContextMenuStrip = MenuName;
            // フェーダ/ビジュアルグループ
            oRows[5].ContextMenuStrip = MenuFaderVisualGrp;
            oRows[4].ContextMenuStrip = MenuInsertSrc;
            oRows[8].ContextMenuStrip = MenuInsertSrc;

            oTarget.Rows.Clear();
            oTarget.Rows.AddRange(oRows);
        }

        /// <summary>
        /// 指定されたDataGridViewにレイヤーのフェーダ情報を挿入する
        /// </summary>
        /// <param name="oTarget">対象DataGridView</param>
        public void InitAllDataGridView(int aiColumunCnt)
        {
            if (aiColumunCnt <= 0)
            {
                aiColumunCnt = 16;
                dgvAll.Enabled = false;
            }

            dgvAll.Columns.Clear();
            MixingConsole.Controls.ExDataGridViewTextBoxColumn[] oColumns = MixingConsole.Common.Utiles.AryNewer<MixingConsole.Controls.ExDataGridViewTextBoxColumn>.NewArray(aiColumunCnt);
            for (int iIndex = 0; iIndex < aiColumunCnt; iIndex++)
            {
                oColumns[iIndex].HeaderText = (iIndex + 1).ToString();
            }

            dgvAll.Columns.AddRange(oColumns);

            System.Windows.Forms.DataGridViewRow[] oRows = new System.Windows.Forms.DataGridViewRow[29];
            for (int iIndex = 0; iIndex < 29; iIndex++)
            {
                System.Windows.Forms.DataGridViewRow oRow = new System.Windows.Forms.DataGridViewRow();
                oRow.CreateCells(dgvAll);
                oRows[iIndex] = oRow;
            }

            const double dblFormatRowRatio = 0.76;
            const double dblNameRowRatio = 1.57;
            oRows[0].Height = (int)(oRows[0].Height * dblFormatRowRatio);
            oRows[1].Height = (int)(oRows[1].Height * dblNameRowRatio);     // name
            oRows[2].Height = (int)(oRows[2].Height * dblFormatRowRatio);
            oRows[3].Height = (int)(oRows[3].Height * dblNameRowRatio);
            oRows[5].Height = (int)(oRows[5].Height * dblFormatRowRatio);
            oRows[6].Height = (int)(oRows[6].Height * dblNameRowRatio);
            oRows[7].Height = (int)(oRows[7].Height * dblFormatRowRatio);
            oRows[8].Height = (int)(oRows[8].Height * dblNameRowRatio);
            oRows[10].Height = (int)(oRows[10].Height * dblFormatRowRatio);
            oRows[11].Height = (int)(oRows[11].Height * dblNameRowRatio);
            oRows[12].Height = (int)(oRows[12].Height * dblFormatRowRatio);
            oRows[13].Height = (int)(oRows[13].Height * dblNameRowRatio);
            oRows[15].Height = (int)(oRows[15].Height * dblFormatRowRatio);
            oRows[16].Height = (int)(oRows[16].Height * dblNameRowRatio);
            oRows[17].Height = (int)(oRows[17].Height * dblFormatRowRatio);
            oRows[18].Height = (int)(oRows[18].Height * dblNameRowRatio);
            oRows[20].Height = (int)(oRows[20].Height * dblFormatRowRatio);
            oRows[21].Height = (int)(oRows[21].Height * dblNameRowRatio);
            oRows[22].Height = (int)(oRows[22].Height * dblFormatRowRatio);
            oRows[23].Height = (int)(oRows[23].Height * dblNameRowRatio);
            oRows[25].Height = (int)(oRows[25].Height * dblFormatRowRatio);
            oRows[26].Height = (int)(oRows[26].Height * dblNameRowRatio);
            oRows[27].Height = (int)(oRows[27].Height * dblFormatRowRatio);
            oRows[28].Height = (int)(oRows[28].Height * dblNameRowRatio);

            // Layer区分のrow高さを1に変更
            oRows[4].Height = 1;       // Separate
            oRows[9].Height = 1;
            oRows[14].Height = 1;
            oRows[19].Height = 1;
            oRows[24].Height = 1;
            oRows[4].ReadOnly = true;// セパレータ的な位置づけなので編集不可
            oRows[9].ReadOnly = true;
            oRows[14].ReadOnly = true;
            oRows[19].ReadOnly = true;
            oRows[24].ReadOnly = true;

            oRows[0].HeaderCell.Value = "Format";
            oRows[1].HeaderCell.Value = "Name";
            oRows[2].HeaderCell.Value = "Format";
            oRows[3].HeaderCell.Value = "Name";

            // 以下、他レイヤーと同様
            oRows[5].HeaderCell.Value = "Format";
            oRows[6].HeaderCell.Value = "Name";
            oRows[7].HeaderCell.Value = "Format";
            oRows[8].HeaderCell.Value = "Name";
            oRows[10].HeaderCell.Value = "Format";
            oRows[11].HeaderCell.Value = "Name";
            oRows[12].HeaderCell.Value = "Format";
            oRows[13].HeaderCell.Value = "Name";
            oRows[15].HeaderCell.Value = "Format";
            oRows[16].HeaderCell.Value = "Name";
            oRows[17].HeaderCell.Value = "Format";
            oRows[18].HeaderCell.Value = "Name";
            oRows[20].HeaderCell.Value = "Format";
            oRows[21].HeaderCell.Value = "Name";
            oRows[22].HeaderCell.Value = "Format";
            oRows[23].HeaderCell.Value = "Name";
            oRows[25].HeaderCell.Value = "Format";
            oRows[26].HeaderCell.Value = "Name";
            oRows[27].HeaderCell.Value = "Format";
            oRows[28].HeaderCell.Value = "Name";

            //FonColor設定
            oRows[1].DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            oRows[3].DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            oRows[6].DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            oRows[8].DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            oRows[11].DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            oRows[13].DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            oRows[16].DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            oRows[18].DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            oRows[21].DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            oRows[23].DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            oRows[26].DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            oRows[28].DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;

            // フォーマットは編集不可
            oRows[0].ReadOnly = true;    // フォーマットはreadonly
            oRows[2].ReadOnly = true;
            oRows[5].ReadOnly = true;
            oRows[7].ReadOnly = true;
            oRows[10].ReadOnly = true;
            oRows[12].ReadOnly = true;
            oRows[15].ReadOnly = true;
            oRows[17].ReadOnly = true;
            oRows[20].ReadOnly = true;
            oRows[22].ReadOnly = true;
            oRows[25].ReadOnly = true;
            oRows[27].ReadOnly = true;   // フォーマットはreadonly

            // フェーダネーム用コンテキストメニュー設定
            oRows[1].ContextMenuStrip = MenuName;
            oRows[3].ContextMenuStrip = MenuName;
            oRows[6].ContextMenuStrip = MenuName;
            oRows[8].ContextMenuStrip = MenuName;
            oRows[11].ContextMenuStrip = MenuName;
            oRows[13].ContextMenuStrip = MenuName;
            oRows[16].ContextMenuStrip = MenuName;
            oRows[18].ContextMenuStrip = MenuName;
            oRows[21].ContextMenuStrip = MenuName;
            oRows[23].ContextMenuStrip = MenuName;
            oRows[26].ContextMenuStrip = MenuName;
            oRows[28].ContextMenuStrip = MenuName;

            // Rowにセル追加
            dgvAll.Rows.AddRange(oRows);

            System.Drawing.Color oReadOnlyBackColor = System.Drawing.Color.Black;
            // 空行の上段、下段の整形
            SetRowReadOnlyBackColor(dgvAll, 4, oReadOnlyBackColor);
            SetRowReadOnlyBackColor(dgvAll, 9, oReadOnlyBackColor);
            SetRowReadOnlyBackColor(dgvAll, 14, oReadOnlyBackColor);
            SetRowReadOnlyBackColor(dgvAll, 19, oReadOnlyBackColor);
            SetRowReadOnlyBackColor(dgvAll, 24, oReadOnlyBackColor);

            SetWrapMode(dgvAll, 1);
            SetWrapMode(dgvAll, 3);
            SetWrapMode(dgvAll, 6);
            SetWrapMode(dgvAll, 8);
            SetWrapMode(dgvAll, 11);
            SetWrapMode(dgvAll, 13);
            SetWrapMode(dgvAll, 16);
            SetWrapMode(dgvAll, 18);
            SetWrapMode(dgvAll, 21);
            SetWrapMode(dgvAll, 23);
            SetWrapMode(dgvAll, 26);
            SetWrapMode(dgvAll, 28);
       }

        /// <summary>
        /// 指定された行がリストに追加された時に実行
        /// 行の要素折り返しを設定する
        /// </summary>
        /// <param name="oTarget">処理対象datagridview</param>
        /// <param name="iRowIndex">行</param>
        private void SetWrapMode(System.Windows.Forms.DataGridView oTarget, int iRowIndex)
        {
            oTarget.Rows[iRowIndex].DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            foreach (MixingConsole.Controls.ExDataGridViewTextBoxCell oCell in oTarget.Rows[iRowIndex].Cells)
            {
                oCell.OwnWrapMode = true;
            }
        }

        /// <summary>
        /// 左上のセル（行ヘッダと列ヘッダの交差部分のセル）にレイヤー情報を表示する
        /// </summary>
        /// <param name="oTarget">格納先</param>
        /// <param name="strHdrText">格納値</param>
        private void SetTopLeftCell(MixingConsole.Controls.ExDataGridView oTarget, string strHdrText)
        {
            oTarget.TopLeftHeaderCell.Value = strHdrText;
            oTarget.TopLeftHeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// 行全体の背景色を変更し、編集できないように（イベントは発生しないように）してみる
        /// </summary>
        /// <param name="oTarget">処理対象datagridview</param>
        /// <param name="iRow">行</param>
        /// <param name="oBackColor">背景色</param>
        private void SetRowReadOnlyBackColor(MixingConsole.Controls.ExDataGridView oTarget, int iRow, System.Drawing.Color oBackColor)
        {
            oTarget.Rows[iRow].HeaderCell.Style.BackColor = oBackColor;//ヘッダ部と
            oTarget.Rows[iRow].DefaultCellStyle.BackColor = oBackColor;
            oTarget.Rows[iRow].DefaultCellStyle.SelectionBackColor = oBackColor;
        }

        /// <summary>
        /// セクションの色付け
        /// 16bit分のセルを同じ色静める
        /// </summary>
        private void SetSectionColor()
        {
            int colorSecCnt = MixingConsole.Data.DataUtility.GetBayCount();
            dgvLayerA.EnableHeadersVisualStyles = false;
            dgvLayerB.EnableHeadersVisualStyles = false;
            dgvAll.EnableHeadersVisualStyles = false;
            for (int iSecNum = 0; iSecNum < colorSecCnt; iSecNum++)
            {
                System.Drawing.Color bayColor = MixingConsole.Data.DataUtility.GetSectionColor(MixingConsole.Data.DataUtility.GetSection(iSecNum + 1));
                for (int iBitCnt = 0; iBitCnt < 16; iBitCnt++)
                {
                    dgvAll.Columns[iSecNum * 16 + iBitCnt].HeaderCell.Style.BackColor = bayColor;
                    dgvLayerA.Columns[iSecNum * 16 + iBitCnt].HeaderCell.Style.BackColor = bayColor;
                    dgvLayerB.Columns[iSecNum * 16 + iBitCnt].HeaderCell.Style.BackColor = bayColor;
                }
            }
        }

        #region データロード処理

        /// <summary>
        /// フェーダ情報を取得する。
        /// </summary>
        private void LoadFromTable()
        {
            this.piCurrentBankNo = GetCurrentBankNo();

            LoadToLayerDGV(dgvLayerA, MixingConsole.Data.FADER_LAYER.A);
            LoadToLayerDGV(dgvLayerB, MixingConsole.Data.FADER_LAYER.B);

            if (Console.Exist(MixingConsole.FrameWork.enInvokeId.LINK_FUNCTION_WORKING))
            {
                ShowBusAssign(dispParam.iBankNo, dispParam.iLayer, dispParam.iFader, true);
            }
            else if (Console.Exist(MixingConsole.FrameWork.enInvokeId.FLOW_WORKING))
            {
                ShowSetPathDialog(dispParam.iBankNo, dispParam.iLayer, dispParam.iFader, true);
            }
            else if (Console.Exist(MixingConsole.FrameWork.enInvokeId.LIBRARY_WORKING))
            {
                ShowLibraryDialog(dispParam.iBankNo, dispParam.iLayer, dispParam.iFader,true);
            }
            else if (Console.Exist(MixingConsole.FrameWork.enInvokeId.LINK))
            {
                ShowSetLinkFunctionDialog(dispParam.iBankNo, dispParam.iLayer, dispParam.iFader, true);
            }
        }

        /// <summary>
        /// データグリッドビューに作成したデータを格納する
        /// </summary>
        /// <param name="oTarget">格納先データグリッドビュー</param>
        /// <param name="oLayerType">Aなのか?Bなのか?</param>
        private void LoadToLayerDGV(MixingConsole.Controls.ExDataGridView oTarget, MixingConsole.Data.FADER_LAYER oLayerType)
        {
            // 列：１ｃｈ単位
            // 列数　＝　１，２，３・・・・１６
            for (int iFaderCh = 1; iFaderCh <= 16; iFaderCh++)
            {
                // フェーダ単位
                int iCol = iFaderCh - 1;

                //--> フェーダデータの表示
                this.DispFaderInfo(oTarget, oLayerType, iFaderCh, iCol);
            }
        }
        #endregion データロード処理

        #endregion メソッド
    }
}
