/*
 * Copies the EQ, dynamics or path section of a stored library entry onto the selected fader's
 * per-channel audio control bytes, checks library files read from disk, and builds the short text
 * that marks which sections carry applied library data. On apply, btnApplyToCh_Click cuts the
 * shown section out of each row of audioControlDataTable into a fresh audioControlDataWorkTable
 * row. The Apply* helpers then overwrite bytes or bit fields in work row 0 from row 0 of the
 * source LibraryData, and CheckDataChanged compares the result with the live table. Only after the
 * user confirms are the work rows written back, sent per channel through DataUtility, and the
 * command sent. The static methods compare fader and router copies of the same data and produce
 * the three-column applied marker.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MixingConsole.Common.Properties;
using MixingConsole.Controls;
using MixingConsole.Data;
using MixingConsole.FrameWork;
using MixingConsole.Common;

namespace MixingConsole.HostApp.Common
{
	/// <summary>
	/// ライブラリ画面
	/// </summary>
	public partial class frmLibrary : ApplicationDialog
	{
		/// <summary>
		/// tĵbłOt@Cfǂݍ
		/// </summary>
		/// <param name="fileType">fB̓tĵĂNbNꂽtHfB̎ʔԍ</param>
		/// <param name="validDataList">s</param>
		/// <param name="libraryDataInFile"></param>
		/// <returns></returns>
		private bool CheckReadData(int fileType, List<string> validDataList, out LibraryData libraryDataInFile) {
			// The out value is set before any check, so callers get a non-null LibraryData on
			// every return path, including failures.
			libraryDataInFile = new LibraryData();
			// fCẼf[^悤ȏꍇ
			if (validDataList.Count < 12) {
				// Every rejection below shows the same read error and returns false, so the user
				// is not told which check failed.
				McMessageBox.Error(Resources.MSG_ERR_LIBRARY_READ_DATA, LOG_TITLE_LIBRARY);
				return false;
			}

			// VXeOƈقȂꍇ
			if (!validDataList[0].Equals(LibraryData.SYSTEM_NAME)) {
				McMessageBox.Error(Resources.MSG_ERR_LIBRARY_READ_DATA, LOG_TITLE_LIBRARY);
				return false;
			}

			// [WԍقȂꍇ
			try {
				// int.Parse throws on text that is not a number or is out of int range; the catch
				// below turns either case into the same read error.
				int revisionNo = int.Parse(validDataList[1]);
				if (revisionNo != LibraryData.LIBRARY_FILE_REVISION_NO) {
					McMessageBox.Error(Resources.MSG_ERR_LIBRARY_READ_DATA, LOG_TITLE_LIBRARY);
					return false;
				}
			} catch (Exception) {
				McMessageBox.Error(Resources.MSG_ERR_LIBRARY_READ_DATA, LOG_TITLE_LIBRARY);
				return false;
			}

			// t@C^CvقȂꍇ
			if (!validDataList[2].Equals(librayFileTypeTable[fileType])) {
				// librayFileTypeTable is indexed by fileType, so fileType must be a valid index
				// into that table.
				McMessageBox.Error(Resources.MSG_ERR_LIBRARY_READ_DATA, LOG_TITLE_LIBRARY);
				return false;
			}

			// XbtTCYقȂꍇ
			if (!libraryDataInFile.CheckAndSetFaderType(validDataList[3])) {
				McMessageBox.Error(Resources.MSG_ERR_LIBRARY_READ_DATA, LOG_TITLE_LIBRARY);
				return false;
			}

			//AuvbgŌŔݒ肵Ă邩`FbN
			if (!libraryDataInFile.CheckAndSetOutputFaderType(validDataList[4])) {
				McMessageBox.Error(Resources.MSG_ERR_LIBRARY_READ_DATA, LOG_TITLE_LIBRARY);
				return false;
			}

			//FormatD
			if (!libraryDataInFile.CheckAndSetFormatID(validDataList[5])) {
				McMessageBox.Error(Resources.MSG_ERR_LIBRARY_READ_DATA, LOG_TITLE_LIBRARY);
				return false;
			}

			//IفAINvbgAz[vpXC݂܂
			for (int loopCh = 0; loopCh < MAX_AUDIO_CONTROL_DATA_IN_LIBRARY; loopCh++) {
				// Control-data line loopCh is read from index loopCh + 6, after the six header
				// lines.
				if (!libraryDataInFile.CheckAndSetAudioControlData(fileType, loopCh, validDataList[loopCh + 6])) {
					McMessageBox.Error(Resources.MSG_ERR_LIBRARY_READ_DATA, LOG_TITLE_LIBRARY);
					return false;
				}
			}

			//memo̎}
			if (validDataList.Count == 13) {
				// A 13th line, if present, is the memo; with exactly 12 lines FileMemo stays as
				// LibraryData's constructor left it.
				libraryDataInFile.FileMemo = validDataList[12];
			}
			return true;
		}

		//--------- applyCH
		/// <summary>
		/// applyCH{^N
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnApplyToCh_Click(object sender, EventArgs e) {
			//foCbt @ ύX̗L true ύX
			bool isChanged = false;
			//f[^ύX@ f[^ύX͖ true f[^ύX
			bool isDataChanged = false;
			// Start of the shown section inside each full audio control row: PATH_COLUMN_WIDTH for
			// EQ, 92 for dynamics and 224 for path. The same value is used for the change check
			// and the write-back.
			int iPosInAC = 0;

			//\Lʒv~iINDEX_EQ, INDEX_DYNAMICS, INDEX_PATĤꂩ
			LibraryData sourceLibraryData = LibraryDataTable[indexOfCurrentShowingType][indexOfCurrentShowingPanel];

			//EQ页
			if (indexOfCurrentShowingPanel == INDEX_EQ) {
				iPosInAC = PATH_COLUMN_WIDTH;

				// EQ̃[NVXeOf[^
				for (int nCh = 0; nCh < audioControlDataWorkTable.Length; nCh++) {
					// Each click makes new work rows holding only the section bytes, so edits from
					// an earlier click that was not confirmed never carry over.
					audioControlDataWorkTable[nCh] = new byte[SIZE_EQ];
					Array.Copy(audioControlDataTable[nCh], PATH_COLUMN_WIDTH, audioControlDataWorkTable[nCh], 0, SIZE_EQ);
				}

				//EQ1`EQ4còݒ肳Ă邩`FbN
				bool isSetEQ = false;
				// EQ band i is driven by check box i + 1 on the EQ panel.
				for (int i = INDEX_EQ1; i <= INDEX_EQ4; i++) {
					if (checkBoxTable[INDEX_EQ][(i + 1)].Checked) {
						//He[NVXeOf[^EQ
						ApplyEQ(i, sourceLibraryData);
						// Once any band is applied, the shared EQ ON bit is also taken from the
						// source after the loop.
						isSetEQ = true;
						isDataChanged = true;
					}
				}

				//EQ1`EQ4ݒ肳Ă遨EQ͎he[NVXeOf[^ɏ
				if (isSetEQ) {
					ApplyEQ_ON(sourceLibraryData);
				}

				//FilterݒkĵЎeǂ`FbN
				bool isSetFilter = false;
				// Filter i uses check box i + INDEX_EQ4 + 2, the two boxes after the EQ band
				// boxes.
				for (int i = 0; i <= 1; i++) {
					if (checkBoxTable[INDEX_EQ][(i + INDEX_EQ4 + 2)].Checked) {
						// ApplyFilter returns false when the format rules forbid copying. The
						// flags then stay unchanged, and that filter does not count as a data
						// change.
						if (ApplyFilter(i, sourceLibraryData)) {
							isDataChanged = true;
							isSetFilter = true;	
						}
					}

					//Filter1ݒ肳Ă遨Filter2ͥFilter1̥Ăݒ
					if (isSetFilter) {
						// When a filter was applied, the first SIZE_FILTER*2 bytes of work row 0
						// are copied into every other channel row, so all channels get channel 0's
						// filter bytes.
						for (int loopCh = 1; loopCh < audioControlDataWorkTable.Length; loopCh++) {
							Array.Copy(audioControlDataWorkTable[0], 0, audioControlDataWorkTable[loopCh], 0,
							           LibraryData.SIZE_FILTER*2);
						}
					}
				}

				//EQؑ΂ݒkƂ啝̍XV邩?
				isChanged = CheckDataChanged(iPosInAC);
			//_Cibk
			} else if (indexOfCurrentShowingPanel == INDEX_DYNAMICS) {
				// The dynamics section starts at byte 92 of each row and is SIZE_DYN bytes long.
				iPosInAC = 92;

				for (int nCh = 0; nCh < audioControlDataWorkTable.Length; nCh++) {
					audioControlDataWorkTable[nCh] = new byte[SIZE_DYN];
					Array.Copy(audioControlDataTable[nCh], 92, audioControlDataWorkTable[nCh], 0, SIZE_DYN);
				}

				// Comp1 and Gate/Exp set both flags, while Comp2 sets only isAppliedComp. So the
				// makeup-gain and side-chain bytes follow the source only when Comp1 or Gate/Exp
				// is checked.
				bool isAppliedComp = false;
				bool isAppliedGateExp = false;
				//Comp1ݒ肳Ă遨he[NVXeOf[^Comp1
				if (checkBoxTable[INDEX_DYNAMICS][1].Checked) {
					ApplyDynamicsComp1Comp2(0, sourceLibraryData);
					isAppliedComp = true;
					isAppliedGateExp = true;
					isDataChanged = true;
				}
				//Gate/Expݒ肳Ă遨he[NVXeOf[^Gate/Exp
				if (checkBoxTable[INDEX_DYNAMICS][2].Checked) {
					ApplyDynamicsGateExp(sourceLibraryData);
					isAppliedComp = true;
					isAppliedGateExp = true;
					isDataChanged = true;
				}
				//Comp2ݒ肳Ă遨he[NVXeOf[^Comp2
				if (checkBoxTable[INDEX_DYNAMICS][3].Checked) {
					ApplyDynamicsComp1Comp2(1, sourceLibraryData);
					isAppliedComp = true;
					isDataChanged = true;
				}
				
				//Comp1,2 or Gate/ExpݒɑΉCommon̍XV
				if (isAppliedComp) {
					// Runs after the individual blocks, so the Peak/RMS byte and the dynamics ON
					// bit come from the source whenever any of the three boxes is checked.
					ApplyDynamicsDynaONPeakRMS(sourceLibraryData);
				}
				//Comp1 and Gate/ExpݒɑΉCommon̍XV
				if (isAppliedGateExp) {
					ApplyDynamicsBothComp1GateExp(sourceLibraryData);
				}

				//_Cibkؑ΂ݒkƂ啝̍XV邩?
				isChanged = CheckDataChanged(iPosInAC);
			// Pathk
			} else if (indexOfCurrentShowingPanel == INDEX_PATH) {
				//path̃C݃CfbNX224BYTE
				iPosInAC = 224;

				// Pathp̃[NVXeOf[^
				for (int nCh = 0; nCh < audioControlDataWorkTable.Length; nCh++) {
					audioControlDataWorkTable[nCh] = new byte[SIZE_PATH];
					// Path bytes start at 224 of each row and are SIZE_PATH long.
					Array.Copy(audioControlDataTable[nCh], 224, audioControlDataWorkTable[nCh], 0, SIZE_PATH);
				}

				//foݒ肳Ă遨he[Nf[^foɂݒ
				if (checkBoxTable[INDEX_PATH][1].Checked) {
					ApplyPathMeter(sourceLibraryData);
					isDataChanged = true;
				}

				//Channelݒ肳Ă遨he[Nf[^eChannelɂݒ
				if (checkBoxTable[INDEX_PATH][2].Checked) {
					ApplyPathChannel(sourceLibraryData);
					isDataChanged = true;
				}

				//Dir Outݒ肳Ă遨he[NVXeOf[^Dir Out
				if (checkBoxTable[INDEX_PATH][3].Checked) {
					ApplyPathDirectOut(sourceLibraryData);
					isDataChanged = true;
				}
				//MTݒ肳Ă遨he[NVXeOf[^Mon Out PathLVXEBh
				if (checkBoxTable[INDEX_PATH][4].Checked) {
					ApplyPathMT(sourceLibraryData);
					isDataChanged = true;
				}

				//Pathk؂ւ΂ݒkƂ啝̍XV邩?
				isChanged = CheckDataChanged(iPosInAC);
			}

			//foCbtɕύXȂꍇm_C[62ɇ͂ntĵbpڂ̂ڂ̕Ks
			if (isChanged) {
				// isChanged reflects only a byte difference between work and live rows. Unchecked
				// boxes leave the copied bytes unchanged, so checking nothing produces the "same
				// data" message.
				DialogResult result = McMessageBox.Show(Resources.MSG_CONFIRM_LIBRARY_APPLY, Resources.CAPTION_CONFIRM, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

				if (result == DialogResult.Yes) {
					// foCbt̊mFꍇ
					if (isDataChanged) {
						//ۑIڗ X[Yƍ܂
						UpdateWorkToAudioControlDataTable(iPosInAC);

						//[XNVXeOf[^Omg Q[g n[hEFAyяƂڗ f[^XViȂ[N^[v
						UpdateAudioControlData(sourceLibraryData);

						//Table[Yƍ܂
						if (assingFader != null) {
							// The applied-table flag is recorded only when an assigned fader
							// exists, and only for the panel that was applied.
							DataUtility.LibraryAppliedType type = DataUtility.LibraryAppliedType.NONE;
							if (indexOfCurrentShowingPanel == INDEX_EQ)
							{
								type = DataUtility.LibraryAppliedType.EQ;
							}
							else if (indexOfCurrentShowingPanel == INDEX_DYNAMICS)
							{
								type = DataUtility.LibraryAppliedType.DYNAMICS;
							}
							else if (indexOfCurrentShowingPanel == INDEX_PATH)
							{
								type = DataUtility.LibraryAppliedType.PATH;
							}

							if (type != DataUtility.LibraryAppliedType.NONE)
							{
								DataUtility.UpdateLibraryAppliedTable(DataUtility.ProcTypeUpdateLibraryAppliedTable.IN_FADER, type, assingFader);
							}
						}

						// The main status is refreshed before SendCommand runs; neither runs if
						// the user answers No or no box was checked.
						AppStatus.RefreshMainStatus();

						//foVcMsgMC66
						SendCommand();
					}
				}
			} else {
				//f[^ύXȂ C[O
				McMessageBox.Show(Resources.MSG_CONFIRM_LIBRARY_APPLY_DATA_SAME, LOG_TITLE_LIBRARY, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// f[^ύX邩`FbN
		/// </summary>
		private bool CheckDataChanged(int offsetOfAudioControData)
		{
			// Compares work byte pos of each channel with byte offset + pos of the live row. Each
			// live row must therefore be at least offset + work length long. For example, with
			// offset 224, work byte 3 is compared with live byte 227.
			for (int loopCh = 0; loopCh < audioControlDataWorkTable.Length; loopCh++)
			{
				for (int pos = 0; pos < audioControlDataWorkTable[loopCh].Length; pos++)
				{
					if (audioControlDataWorkTable[loopCh][pos] != audioControlDataTable[loopCh][offsetOfAudioControData + pos])
					{
						// Returns at the first differing byte; it returns false only when all
						// section bytes of all channels match.
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// AudioControlDataTable ɍXVlۑECh̃f[^ő
		/// </summary>
		/// <param name="offsetOfAudioControData"></param>
		private void UpdateWorkToAudioControlDataTable(int offsetOfAudioControData)
		{
			for (int loopCh = 0; loopCh < audioControlDataWorkTable.Length; loopCh++)
			{
				// The inverse of the slicing copy in btnApplyToCh_Click: the section is pasted
				// back at the same offset, and bytes outside it stay as they were.
				Array.Copy(audioControlDataWorkTable[loopCh], 0, audioControlDataTable[loopCh], offsetOfAudioControData, audioControlDataWorkTable[loopCh].Length);
			}
		}

		/// <summary>
		/// AudioControlDataを更新する
		/// </summary>
		/// <param name="sourceLibraryData"></param>
		private void UpdateAudioControlData(LibraryData sourceLibraryData)
		{
			// Mono writes row 0 to oDspProcNo itself. Stereo and surround write as many rows as
			// the enum's numeric value, each to byType with byDetails + channel. For example, if
			// byDetails is 5 and the format's value is 2, rows go to 5 and 6. Any other format
			// sends nothing.
			if (formatID == FormatID.MONO)
			{
				DataUtility.SetAudioControlData(oDspProcNo, audioControlDataTable[0]);
			}
			else if (formatID == FormatID.STEREO)
			{
				for (int loopCh = 0; loopCh < (byte)FormatID.STEREO; loopCh++)
				{
					Category2Tag tmpCategory2Tag = new Category2Tag();
					// The cast to byte wraps if byDetails + loopCh exceeds 255.
					Category2Tag.CopyCategory2Tag(ref tmpCategory2Tag, oDspProcNo.byType, (byte)(oDspProcNo.byDetails + loopCh));
					DataUtility.SetAudioControlData(tmpCategory2Tag, audioControlDataTable[loopCh]);
				}
			}
			else if (formatID == FormatID.SURROUND)
			{
				for (int loopCh = 0; loopCh < (byte)formatID; loopCh++)
				{
					Category2Tag tmpCategory2Tag = new Category2Tag();
					Category2Tag.CopyCategory2Tag(ref tmpCategory2Tag, oDspProcNo.byType, (byte)(oDspProcNo.byDetails + loopCh));
					DataUtility.SetAudioControlData(tmpCategory2Tag, audioControlDataTable[loopCh]);
				}
			}
		}

		/// <summary>
		/// EQ適応処理
		/// </summary>
		/// <param name="indexOfEQ"></param>
		/// <param name="sourceLibraryData"></param>
		private void ApplyEQ(int indexOfEQ, LibraryData sourceLibraryData)
		{
			//コピー元オフセットセット LibrarydataEQFacto t@CEQ-Freq
			int offsetOfSource = LibraryData.OFFSET_EQ_FREQ + LibraryData.SIZE_EQ * indexOfEQ;
			//ｺﾋﾟｰ先オフセットセット WorkオーディオEQ-Freq
			int offsetOfDestination = offsetOfSource;
			//Nverݒl WorkɃR[NVXeOf[^XV
			for (int loopByte = 0; loopByte < 3; loopByte++)
			{
				// Copies three bytes from the band's frequency offset. The band stride is SIZE_EQ,
				// and source and work use the same offset.
				audioControlDataWorkTable[0][offsetOfDestination++] = sourceLibraryData.AudioControlDataTable[0][offsetOfSource++];
			}

			//EQ͈WorkɒEQ̃typeݒ 246BIT Wo
			byte srcEQ = (byte)(sourceLibraryData.AudioControlDataTable[0][LibraryData.OFFSET_EQ_TYPE + LibraryData.SIZE_EQ * indexOfEQ] & 0xF0);
			// The type byte is merged: the upper nibble comes from the source and the lower nibble
			// stays from the work row. For example, source 0x3A and work 0x75 give 0x30 | 0x05 =
			// 0x35.
			byte dstEQ = (byte)(audioControlDataWorkTable[0][LibraryData.OFFSET_EQ_TYPE + LibraryData.SIZE_EQ * indexOfEQ] & 0x0F);

			//ACԍWork̂
			audioControlDataWorkTable[0][LibraryData.OFFSET_EQ_TYPE + LibraryData.SIZE_EQ * indexOfEQ] = (byte)(dstEQ | srcEQ);
		}

		/// <summary>
		/// filter適応処理
		/// </summary>
		/// <param name="indexOfFilter"></param>
		/// <param name="sourceLibraryData"></param>
		/// <returns>ݒuꍇtrue</returns>
		private bool ApplyFilter(int indexOfFilter, LibraryData sourceLibraryData)
		{
			//v[C݂ɕs
			FILTER_COPY_MODE copyMode = FILTER_COPY_MODE.ALL_COPY;

			//Filter2͔œKpӂ肾 Filter1AMور㔻f܂
			if (indexOfFilter == 0)
			{
				// Only filter 0 looks at the format rules, passing the upper nibble of each type
				// byte. Filter 1 always uses ALL_COPY.
				copyMode = GetEQFilterCopyModeByFormatID(sourceLibraryData,
					(sourceLibraryData.AudioControlDataTable[0][LibraryData.OFFSET_FILTER1_TYPE + LibraryData.SIZE_FILTER * indexOfFilter] & 0xF0) >> 4,
					(audioControlDataWorkTable[0][LibraryData.OFFSET_FILTER1_TYPE + LibraryData.SIZE_FILTER * indexOfFilter] & 0xF0) >> 4);
			}

			//FILTER_COPY_MODE.DO_NOT_COPY_ANYɓ臔ݒpꍇé incrementOfNo示n邽
			if (copyMode == FILTER_COPY_MODE.DO_NOT_COPY_ANY)
			{
				// Nothing in the work row is touched in this case, and the caller does not mark
				// the data as changed.
				return false;
			}

			//tBobNȉݒpӂɁAWorkҏW
			audioControlDataWorkTable[0][LibraryData.OFFSET_FILTER1_FREQ + LibraryData.SIZE_FILTER * indexOfFilter] = sourceLibraryData.AudioControlDataTable[0][LibraryData.OFFSET_FILTER1_FREQ + LibraryData.SIZE_FILTER * indexOfFilter];
			if (copyMode == FILTER_COPY_MODE.ALL_COPY)
			{
				audioControlDataWorkTable[0][LibraryData.OFFSET_FILTER1_GAIN + LibraryData.SIZE_FILTER * indexOfFilter] = sourceLibraryData.AudioControlDataTable[0][LibraryData.OFFSET_FILTER1_GAIN + LibraryData.SIZE_FILTER * indexOfFilter];
				audioControlDataWorkTable[0][LibraryData.OFFSET_FILTER1_Q + LibraryData.SIZE_FILTER * indexOfFilter] = sourceLibraryData.AudioControlDataTable[0][LibraryData.OFFSET_FILTER1_Q + LibraryData.SIZE_FILTER * indexOfFilter];
				// Bits 0 and 4 to 7 come from the source and bits 1 to 3 are kept. For example,
				// source 0x31 and work 0x5E give 0x31 | 0x0E = 0x3F.
				byte srcFilter = (byte)(sourceLibraryData.AudioControlDataTable[0][LibraryData.OFFSET_FILTER1_TYPE + LibraryData.SIZE_FILTER * indexOfFilter] & 0xF1);
				byte dstFilter = (byte)(audioControlDataWorkTable[0][LibraryData.OFFSET_FILTER1_TYPE + LibraryData.SIZE_FILTER * indexOfFilter] & 0x0E);
				audioControlDataWorkTable[0][LibraryData.OFFSET_FILTER1_TYPE + LibraryData.SIZE_FILTER * indexOfFilter] = (byte)(dstFilter | srcFilter);
			}
			else
			{
				//FILTER_COPY_MODE.COPY_ONLY_FILTER_ON_AND_FREQ
				byte srcFilter = (byte)(sourceLibraryData.AudioControlDataTable[0][LibraryData.OFFSET_FILTER1_TYPE + LibraryData.SIZE_FILTER * indexOfFilter] & 0x01);
				// Only bit 0 comes from the source; all other bits are kept. For example, source
				// 0x31 and work 0x5E give 0x5F.
				byte dstFilter = (byte)(audioControlDataWorkTable[0][LibraryData.OFFSET_FILTER1_TYPE + LibraryData.SIZE_FILTER * indexOfFilter] & 0xFE);
				audioControlDataWorkTable[0][LibraryData.OFFSET_FILTER1_TYPE + LibraryData.SIZE_FILTER * indexOfFilter] = (byte)(dstFilter | srcFilter);
			}
			return true;
		}

		/// <summary>
		/// EQ ON適応処理
		/// </summary>
		/// <param name="sourceLibraryData"></param>
		private void ApplyEQ_ON(LibraryData sourceLibraryData)
		{
			// Copies bit 0 of the EQ ON byte alone, leaving the other seven bits of the work byte
			// as they were.
			if ((sourceLibraryData.AudioControlDataTable[0][LibraryData.OFFSET_EQ_ON] & 0x01) == 0x01)
			{
				audioControlDataWorkTable[0][LibraryData.OFFSET_EQ_ON] |= 0x01;
			}
			else
			{
				audioControlDataWorkTable[0][LibraryData.OFFSET_EQ_ON] &= 0xFE;
			}
		}

		/// <summary>
		/// EQ F[ax
		/// </summary>
		/// <param name="sourceLibraryData"> Lu ϊOL</param>
		/// <param name="filterTypeInLibraryFile">t@C EQ[fNXElement ͑</param>
		/// <param name="filterTypeInFader">Lu ݒ EQ[fNXElement utfault</param>
		/// <returns>kt@C挳̏tBEQtBNX̃RsC[hPqCXeŗLJIvVCwI</returns>
		private FILTER_COPY_MODE GetEQFilterCopyModeByFormatID(LibraryData sourceLibraryData, int filterTypeInLibraryFile, int filterTypeInFader)
		{
			// The result depends on the source format, the format held in
			// LibraryDataTable[0][INDEX_EQ], and filter type value 3 on either side. Unknown
			// formats are logged and give DO_NOT_COPY_ANY.
			string loopName = "GetEQFilterCopyModeByFormatID";
			string msg = "";

			//sourceLibraryData ݒ̃tH[}bgVXeJIoE
			switch (sourceLibraryData.FormatID)
			{
				case FormatID.MONO:
				case FormatID.STEREO:
					switch (LibraryDataTable[0][INDEX_EQ].FormatID)
					{
						case FormatID.MONO:
						case FormatID.STEREO:
							return FILTER_COPY_MODE.ALL_COPY;
						case FormatID.SURROUND:	//SurAł
							//Filter2̓KpꍇNvɃ[hSNMfXEbgB
							if (filterTypeInFader == 0x03) {
								return FILTER_COPY_MODE.DO_NOT_COPY_ANY;
							}
							return FILTER_COPY_MODE.ALL_COPY;
						default:
							msg = myClassName + loopName + " FormatID error in the fader. FormatID=" + LibraryDataTable[0][INDEX_DYNAMICS].FormatID;
							poLogger.Error(msg);
							return FILTER_COPY_MODE.DO_NOT_COPY_ANY;
					}
				case FormatID.SURROUND:
					//Filter2͂ƕρAH[}bgō@\Lȕւ邩
					//XeŗLJIꏈ fit in with Surp
					if (filterTypeInLibraryFile == 3) {
						//zid Mon Band3 filter̕KvB
						if (LibraryDataTable[0][INDEX_EQ].FormatID == FormatID.SURROUND && filterTypeInFader == 0x03 ) {
							return FILTER_COPY_MODE.COPY_ONLY_FILTER_ON_AND_FREQ;
						}
						return FILTER_COPY_MODE.DO_NOT_COPY_ANY;
					}
					// A surround source with another filter type is blocked when the target is
					// surround with type 3, and fully copied in all other cases.
					if (LibraryDataTable[0][INDEX_EQ].FormatID == FormatID.SURROUND && filterTypeInFader == 0x03 ) {
						return FILTER_COPY_MODE.DO_NOT_COPY_ANY;
					}
					return FILTER_COPY_MODE.ALL_COPY; 
				default:
					msg = myClassName + loopName + " FormatID error in  sourceLibraryData. FormatID=" + sourceLibraryData.FormatID;
					poLogger.Error(msg);
					return FILTER_COPY_MODE.DO_NOT_COPY_ANY;
			}
		}

		/// <summary>
		/// Comp1EComp2yєݒ
		/// </summary>
		/// <param name="indexOfComp"></param>
		/// <param name="sourceLibraryData"></param>
		private void ApplyDynamicsComp1Comp2(int indexOfComp, LibraryData sourceLibraryData)
		{
			// Evaluated for both compressors but used only for Comp2. Unknown formats are logged
			// here on every call.
			bool isDynChSelCopy = IsCopiedDynChSel(sourceLibraryData);

			//(Comp1 Threshold̒Jn ̗ʑ
			int offsetOfSource = LibraryData.OFFSET_COMP1_THRESHOLD + LibraryData.SIZE_DYNA_COMP_GE * indexOfComp;
			int offsetOfDestination = offsetOfSource;

			// Copies six bytes from the compressor's threshold offset, with SIZE_DYNA_COMP_GE as
			// the stride between Comp1 and Comp2.
			for (int loopByte = 0; loopByte < 6; loopByte++)
			{
				audioControlDataWorkTable[0][offsetOfDestination++] = sourceLibraryData.AudioControlDataTable[0][offsetOfSource++];
			}

			//Gate/Exp201BIT ݒ肳H95BIT
			if ((sourceLibraryData.AudioControlDataTable[0][LibraryData.OFFSET_COMP1_COMP1_ON + LibraryData.SIZE_DYNA_COMP_GE * indexOfComp] & 0x01) == 0x01)
			{
				// Only bit 0 of the compressor ON byte follows the source.
				audioControlDataWorkTable[0][LibraryData.OFFSET_COMP1_COMP1_ON + LibraryData.SIZE_DYNA_COMP_GE * indexOfComp] |= 0x01;
			}
			else
			{
				audioControlDataWorkTable[0][LibraryData.OFFSET_COMP1_COMP1_ON + LibraryData.SIZE_DYNA_COMP_GE * indexOfComp] &= 0xFE;
			}

			//Comp2 CHSel 225BIT ݒ肳Ȃ95BIT
			if (indexOfComp == 1)
			{
				if (isDynChSelCopy)
				{
					// The Comp2 channel-select byte is copied whole, but only when
					// IsCopiedDynChSel allows it for this pair of formats.
					audioControlDataWorkTable[0][LibraryData.OFFSET_COMP2_CH_SEL] = sourceLibraryData.AudioControlDataTable[0][LibraryData.OFFSET_COMP2_CH_SEL];
				}
			}
		}

		/// <summary>
		/// Gate/Exp yєݒ
		/// </summary>
		/// <param name="sourceLibraryData"></param>
		private void ApplyDynamicsGateExp(LibraryData sourceLibraryData)
		{
			//o ied Gate/Exp
			int offsetOfSource = LibraryData.OFFSET_GE_THRESHOLD;
			//o ysń Work Gate/Exp
			int offsetOfDestination = offsetOfSource;
			//Gate/Exp 62 - 55 7
			for (int loopByte = 0; loopByte < 7; loopByte++)
			{
				// Seven bytes from the Gate/Exp threshold offset are copied as they are.
				audioControlDataWorkTable[0][offsetOfDestination++] = sourceLibraryData.AudioControlDataTable[0][offsetOfSource++];
			}

			//Gate/Exp f[N62BIT Ȃ95BIT
			if ((sourceLibraryData.AudioControlDataTable[0][LibraryData.OFFSET_GE_ON] & 0x01) == 0x01)
			{
				// As with the compressors, only bit 0 of the Gate/Exp ON byte follows the source.
				audioControlDataWorkTable[0][LibraryData.OFFSET_GE_ON] |= 0x01;
			}
			else
			{
				audioControlDataWorkTable[0][LibraryData.OFFSET_GE_ON] &= 0xFE;
			}
		}

		/// <summary>
		/// Comp1 or Comp2 or Gate/Expݒ̏ꍇ
		/// </summary>
		/// <param name="sourceLibraryData"></param>
		private void ApplyDynamicsDynaONPeakRMS(LibraryData sourceLibraryData)
		{
			//63 Peak/RMS
			audioControlDataWorkTable[0][LibraryData.OFFSET_PEAK_RMS] = sourceLibraryData.AudioControlDataTable[0][LibraryData.OFFSET_PEAK_RMS];

			//_Cib On oC 461BIT
			if ((sourceLibraryData.AudioControlDataTable[0][LibraryData.OFFSET_DYNA_ON] & 0x01) == 0x01)
			{
				// The Peak/RMS byte above is copied whole, while only bit 0 of the dynamics ON
				// byte is copied.
				audioControlDataWorkTable[0][LibraryData.OFFSET_DYNA_ON] |= 0x01;
			}
			else
			{
				audioControlDataWorkTable[0][LibraryData.OFFSET_DYNA_ON] &= 0xFE;
			}
		}

		/// <summary>
		/// Comp1݂̐ݒ͂ꍇ
		/// </summary>
		/// <param name="sourceLibraryData"></param>
		private void ApplyDynamicsBothComp1GateExp(LibraryData sourceLibraryData)
		{
			// The makeup gain and the four side-chain filter bytes are always copied whole, and
			// the channel-select byte only when the format rule allows it.
			bool isDynChSelCopy = IsCopiedDynChSel(sourceLibraryData);

			//58 Make Up Gain
			audioControlDataWorkTable[0][LibraryData.OFFSET_COMP1_MAKE_UP_GAIN] = sourceLibraryData.AudioControlDataTable[0][LibraryData.OFFSET_COMP1_MAKE_UP_GAIN];
			//64 SideChainEQ1F
			audioControlDataWorkTable[0][LibraryData.OFFSET_SCFIL1_FREQ] = sourceLibraryData.AudioControlDataTable[0][LibraryData.OFFSET_SCFIL1_FREQ];
			//65 SideChainEQ1G
			audioControlDataWorkTable[0][LibraryData.OFFSET_SCFIL1_IN] = sourceLibraryData.AudioControlDataTable[0][LibraryData.OFFSET_SCFIL1_IN];
			//66 SideChainEQ2F
			audioControlDataWorkTable[0][LibraryData.OFFSET_SCFIL2_FREQ] = sourceLibraryData.AudioControlDataTable[0][LibraryData.OFFSET_SCFIL2_FREQ];
			//67 SideChainEQ2G
			audioControlDataWorkTable[0][LibraryData.OFFSET_SCFIL2_IN] = sourceLibraryData.AudioControlDataTable[0][LibraryData.OFFSET_SCFIL2_IN];
			if (isDynChSelCopy)
			{
				// dyn Channel Select.
				audioControlDataWorkTable[0][LibraryData.OFFSET_DYN_CH_SEL] = sourceLibraryData.AudioControlDataTable[0][LibraryData.OFFSET_DYN_CH_SEL];
			}
		}

		/// <summary>
		/// _Cib CHSelyѐݒ
		/// </summary>
		/// <param name="sourceLibraryData"></param>
		/// <returns></returns>
		private bool IsCopiedDynChSel(LibraryData sourceLibraryData)
		{
			// Returns true for every known pair of formats except a surround source applied to a
			// mono or stereo target. Unknown formats on either side are logged and give false.
			string loopName = "IsCopiedDynChSel";
			string msg = "";

			//sourceLibraryData ݒ̃tH[}bgVXeJIoE
			//ݒ肵āAĂ CChSelɐVXeǂ
			switch (sourceLibraryData.FormatID)
			{
				case FormatID.MONO:
				case FormatID.STEREO:
					switch (LibraryDataTable[0][INDEX_DYNAMICS].FormatID)
					{
						case FormatID.MONO:
						case FormatID.STEREO:
							return true;
						case FormatID.SURROUND:	//SurAł
							return true;
						default:
							msg = myClassName + loopName + " FormatID error in the fader. FormatID=" + LibraryDataTable[0][INDEX_DYNAMICS].FormatID;
							poLogger.Error(msg);
							return false;
					}
				case FormatID.SURROUND:	//SurAł
					switch (LibraryDataTable[0][INDEX_DYNAMICS].FormatID)
					{
						case FormatID.MONO:
						case FormatID.STEREO:
							return false;
						case FormatID.SURROUND:	//SurAł
							return true;
						default:
							msg = myClassName + loopName + " FormatID error in the fader. FormatID=" + LibraryDataTable[0][INDEX_DYNAMICS].FormatID;
							poLogger.Error(msg);
							return false;
					}
				default:
					msg = myClassName + loopName + " FormatID error in  sourceLibraryData. FormatID=" + sourceLibraryData.FormatID;
					poLogger.Error(msg);
					return false;
			}
		}

		/// <summary>
		/// Meter yєݒ
		/// </summary>
		/// <param name="sourceLibraryData"></param>
		private void ApplyPathMeter(LibraryData sourceLibraryData)
		{
			//4BIT Oof0F RV TG110160, Obt; 254 Metert pX͏ʂRs[
			byte srcMeter = (byte)(sourceLibraryData.AudioControlDataTable[0][LibraryData.OFFSET_MT_TRIM_METER_SOURCE] & 0xF0);
			// The upper nibble comes from the source meter byte and the lower nibble is kept. For
			// example, source 0xA3 and work 0x5C give 0xAC.
			byte dstMeter = (byte)(audioControlDataWorkTable[0][LibraryData.OFFSET_MT_TRIM_METER_SOURCE] & 0x0F);

			//Contents04Gca; O2
			audioControlDataWorkTable[0][LibraryData.OFFSET_MT_TRIM_METER_SOURCE] = (byte)(dstMeter | srcMeter);
		}
		/// <summary>
		/// Channel yєݒ
		/// </summary>
		/// <param name="sourceLibraryData"></param>
		private void ApplyPathChannel(LibraryData sourceLibraryData)
		{
			// 2byte Mon Trim EF1, 2ނ̂XL
			audioControlDataWorkTable[0][LibraryData.OFFSET_MT_TRIM_EF1_EF2_SOURCE] = sourceLibraryData.AudioControlDataTable[0][LibraryData.OFFSET_MT_TRIM_EF1_EF2_SOURCE];
			// 242BYTE Mon Trim EF3
			audioControlDataWorkTable[0][LibraryData.OFFSET_MT_TRIM_EF3_EF4_SOURCE] = sourceLibraryData.AudioControlDataTable[0][LibraryData.OFFSET_MT_TRIM_EF3_EF4_SOURCE];
			// 243BYTE Mon Trim EF5
			audioControlDataWorkTable[0][LibraryData.OFFSET_MT_TRIM_EF5_EF6_SOURCE] = sourceLibraryData.AudioControlDataTable[0][LibraryData.OFFSET_MT_TRIM_EF5_EF6_SOURCE];
			// 244BIT Mon Trim EF7

			//4g9 0o5E6 VXeCAUg
			byte srcEF7 = (byte)(sourceLibraryData.AudioControlDataTable[0][LibraryData.OFFSET_MT_TRIM_EF7_SOURCE] & 0xF0);
			//4gB 0o3-0
			byte dstEF7 = (byte)(audioControlDataWorkTable[0][LibraryData.OFFSET_MT_TRIM_EF7_SOURCE] & 0x0F);

			//OR GblNVńR[
			audioControlDataWorkTable[0][LibraryData.OFFSET_MT_TRIM_EF7_SOURCE] = (byte)(dstEF7 | srcEF7);
		}
		/// <summary>
		/// Dir Out yєݒ
		/// </summary>
		/// <param name="sourceLibraryData"></param>
		private void ApplyPathDirectOut(LibraryData sourceLibraryData)
		{
			// 127BIT Mon Trim Dir
			audioControlDataWorkTable[0][LibraryData.OFFSET_MT_TRIM_DIRECT_OUT_SOURCE] = sourceLibraryData.AudioControlDataTable[0][LibraryData.OFFSET_MT_TRIM_DIRECT_OUT_SOURCE];
		}
		/// <summary>
		/// Mon Out PathLVXEBh yєݒ
		/// </summary>
		/// <param name="sourceLibraryData"></param>
		private void ApplyPathMT(LibraryData sourceLibraryData)
		{
			// 128BIT Mon Trim MT
			audioControlDataWorkTable[0][LibraryData.OFFSET_MT_TRIM_MT_OUT_PATH] = sourceLibraryData.AudioControlDataTable[0][LibraryData.OFFSET_MT_TRIM_MT_OUT_PATH];
		}

		/// <summary>
		/// `FbN~NĂt@CŗG[bZ[W
		/// </summary>
		/// <param name="message">G[bZ[W</param>
		private void ShowMessageBoxAfterErrorLogging(string message)
		{
			// The message is logged with LOG_TITLE_LIBRARY prefixed, then shown with that title as
			// the caption.
			poLogger.Error(LOG_TITLE_LIBRARY + message);
			McMessageBox.Error(message, LOG_TITLE_LIBRARY);
		}

		/// <summary>
		/// ChC
		/// </summary>
		/// <param name="iBankNo"></param>
		/// <param name="iLayer"></param>
		/// <param name="iFader"></param>
		/// <param name="iC0Index"></param>
		/// <param name="oAssignFader"></param>
		/// <returns></returns>
		public static string GetLibraryAppliedString(int iBankNo, int iLayer, int iFader, int iC0Index, NT110AssignFaderTag oAssignFader, NT110InputPathMngTag oInputPath, NT110OutputDspTag oOutDsp)
		{
			// The result depends only on iC0Index; each section is tested as a bit flag in the
			// applied table.
			string strResult = string.Empty;
			// iC0Index is 1-based: entry iC0Index - 1 is read, so 0 is out of range.
			DataUtility.LibraryAppliedType appliedType = (DataUtility.LibraryAppliedType)TableData.LibraryAppliedTable.iLibraryAppliedTable[iC0Index - 1];

			if ((appliedType & DataUtility.LibraryAppliedType.EQ) == DataUtility.LibraryAppliedType.EQ)
			{
				strResult = librayAppliedStringTable[0];
			}
			else
			{
				// A missing section is filled with 4, 5 or 6 spaces for EQ, dynamics and path, so
				// the later columns keep their positions.
				strResult = "    ";
			}
			if ((appliedType & DataUtility.LibraryAppliedType.DYNAMICS) == DataUtility.LibraryAppliedType.DYNAMICS)
			{
				strResult += librayAppliedStringTable[1];
			}
			else
			{
				strResult += "     ";
			}
			if ((appliedType & DataUtility.LibraryAppliedType.PATH) == DataUtility.LibraryAppliedType.PATH)
			{
				strResult += librayAppliedStringTable[2];
			}
			else
			{
				strResult += "      ";
			}

			return strResult;
		}

		/// <summary>
		/// フェーダのデータとルータのデータを比較してライブラリ適用文字列を取得する
		/// </summary>
		public static string XXGetLibraryAppliedString(int iBay, int iBankNo, int iLayer, int iFader, int iC0Index, AssignFaderTag oAssignFader, InputPathMngTag oInputPath, OutputDspTag oOutDsp)
		{
			string strResult = string.Empty;
			// Bay, bank and fader numbers are 1-based and the layer is 0-based here. If the slot
			// holds a different index than iC0Index, the result is the empty string.
			int shAssignFader = TableData.RouterProgramData.Scene.SpanFaderTbls[iBay - 1].shAssignFader[iBankNo - 1, iLayer, iFader - 1];
			if (iC0Index != shAssignFader)
			{
				return strResult;
			}

			AssignFaderTag assignFaderInTable = TableData.RouterProgramData.Scene.FaderMngTbl.oFaderMng[shAssignFader - 1].oAssignFader;
			// The passed assignment must match the table entry in type, output type and index;
			// otherwise the result is the empty string.
			if (oAssignFader.byType != assignFaderInTable.byType || oAssignFader.byOutputType != assignFaderInTable.byOutputType || oAssignFader.shIndex != assignFaderInTable.shIndex)
			{
				return strResult;
			}

			FormatID pathFormatID;
			Category2Tag dspProcNo;

			// A type of 1 is handled as an input path; any other value goes through the output DSP
			// lookup.
			if (oAssignFader.byType == 1)
			{
				// Input Path
				InputPathMngTag inputPathInTable = TableData.MainProgramData.Scene.InPathMngTbl.oInputPathMng[assignFaderInTable.shIndex - 1];

				dspProcNo = oInputPath.oDspProcNo;

				// A zero type or detail on either side counts as not set, and the result is the
				// empty string.
				if (dspProcNo.byType == 0 || dspProcNo.byDetails == 0 || inputPathInTable.oDspProcNo.byType == 0 || inputPathInTable.oDspProcNo.byDetails == 0)
				{
					return strResult;
				}

				if (dspProcNo.byType != inputPathInTable.oDspProcNo.byType || dspProcNo.byDetails != inputPathInTable.oDspProcNo.byDetails)
				{
					return strResult;
				}

				// The channel count below comes from this format's numeric value.
				pathFormatID = (FormatID)DataUtility.GetFormatIDSetIntSrc(oInputPath.oInputSrcNo);
			}
			else
			{
				// Output DSP Path
				NT110OutputDspTag outputDspInRouter = DataUtility.GetOutDspTagFromRouter(assignFaderInTable.byOutputType, assignFaderInTable.shIndex);

				dspProcNo = oOutDsp.oDspProcNo;

				// The output side compares only the DSP processor numbers and has no zero check.
				if (dspProcNo.byType != outputDspInRouter.oDspProcNo.byType || dspProcNo.byDetails != outputDspInRouter.oDspProcNo.byDetails)
				{
					return strResult;
				}

				pathFormatID = (FormatID)DataUtility.GetBusFormat((BusDspID)oAssignFader.byOutputType, oAssignFader.shIndex);
			}

			// Each row index is a channel, and both tables get the same count so
			// GetAppliedStringAfterChecking can pair them.
			byte[][] faderDataTable = new byte[(byte)pathFormatID][];
			byte[][] routerDataTable = new byte[(byte)pathFormatID][];
			for (int loopCh = 0; loopCh < (byte)pathFormatID; loopCh++)
			{
				// フェーダ側のデータ
				Category2Tag faderCategory2Tag = new Category2Tag();
				// Fader and router tags for channel loopCh are built the same way, with byDetails
				// + loopCh. For example, byDetails 10 with a format value of 2 reads channels 10
				// and 11.
				Category2Tag.CopyCategory2Tag(ref faderCategory2Tag, dspProcNo.byType, (byte)(dspProcNo.byDetails + loopCh));
				faderDataTable[loopCh] = DataUtility.GetAudioControlData(faderCategory2Tag);

				// ルータ側のデータ
				Category2Tag routerCategory2Tag = new Category2Tag();
				Category2Tag.CopyCategory2Tag(ref routerCategory2Tag, dspProcNo.byType, (byte)(dspProcNo.byDetails + loopCh));
				// The router's DSP type comes from the unit's DSP list at byType - 1. A value of 0
				// ends the whole method with the empty string, even partway through the channels.
				int dspType = TableData.Setup.ConfSysTbl.oUnitInstall.oDspList[routerCategory2Tag.byType - 1].oDspCategory.byDetails;

				if (dspType == 0)
				{
					return strResult;
				}
				routerDataTable[loopCh] = TableData.RouterProgramData.Scene.DspMngTbls[dspType - 1].poDspCtlData[routerCategory2Tag.byDetails - 1].byAudioControl.ToArray();
			}

			return GetAppliedStringAfterChecking(faderDataTable, routerDataTable);
		}

		/// <summary>
		/// Faderətvdf[^ƃAŹtvdf[^
		/// `FbNAŌreXgƂp
		/// ŁAݒɉpyі߂l
		/// </summary>
		/// <param name="faderDataTable"></param>
		/// <param name="routerDataTable"></param>
		/// <returns></returns>
		public static string  GetAppliedStringAfterChecking(byte[][] faderDataTable, byte[][] routerDataTable)
		{
			// Null, empty or unequal-length tables give the empty string, not a blank three-column
			// string.
			string strResult = string.Empty;
			// null
			if (faderDataTable == null || faderDataTable.Length == 0 ||
			   routerDataTable == null || routerDataTable.Length == 0)
			{
				return strResult;
			}

			if (faderDataTable.Length != routerDataTable.Length)
			{
				return strResult;
			}

			bool isAppliedEQ = false;
			bool isAppliedDyn = false;
			bool isAppliedPath = false;

			for (int ch = 0; ch < faderDataTable.Length; ch++)
			{
				//ݒ肳ĂȂꍇtests
				if (!isAppliedEQ)
				{
					isAppliedEQ = IsAppliedEQ(faderDataTable[ch], routerDataTable[ch]);
				}
				if (!isAppliedDyn)
				{
					isAppliedDyn = IsAppliedDyn(faderDataTable[ch], routerDataTable[ch]);
				}
				if (!isAppliedPath)
				{
					isAppliedPath = IsAppliedPath(faderDataTable[ch], routerDataTable[ch]);
				}
			}

			if (isAppliedEQ)
			{
				strResult = librayAppliedStringTable[0];
			}
			else
			{
				// Uses the same column layout and space widths as GetLibraryAppliedString, so both
				// give strings of the same shape.
				strResult = "    ";
			}
			if (isAppliedDyn)
			{
				strResult += librayAppliedStringTable[1];
			}
			else
			{
				strResult += "     ";
			}
			if (isAppliedPath)
			{
				strResult += librayAppliedStringTable[2];
			}
			else
			{
				strResult += "      ";
			}

			return strResult;
		}
	}
}
