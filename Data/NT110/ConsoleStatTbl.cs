using System;
using MixingConsole.Common;

//【ConsoleStatTbl】ここから
namespace MixingConsole.Data
{
	/// <summary>
	/// Console status table (MainStatus / RouterStatus .ConsStatTbl). Layout as walked by
	/// DiffDetector.CheckConsStat (unused bytes included):
	/// version(2) @0; oConsInterMode: 4 selection modes(16) @2, spill mode(4) @18, bay swap(2) @22,
	/// 15 bank previews(30) @24; oUnsceneParam: backlight @54, unused @55, bySel(1800) @56,
	/// setting fader(2) @1856, clip types(10) @1858, clip faders(20) @1868, 10 clips and 10
	/// original clips of PARAM_CLIP_LEN (256) bytes @1888; oCtlCmd: touch interlock(3),
	/// 4 commands, unused, reserve(8) @7008; oAddParam: 16 fader group AFL @7024; 15 bay base
	/// selections(6 each) @7040; 15 switch protect states(8 each) @7130. 7250 bytes.
	/// </summary>
	[Serializable]
	public class ConsoleStatTbl : ClassicTableData
	{
		#region nested tags
		/// <summary>
		/// Selection mode of one selection kind (0..3): mode, sub mode and option.
		/// </summary>
		[Serializable]
		public class SelModeInfoTag
		{
			public const int SIZE = 4;
			
			public byte bySelMade;
			public byte bySubSelMode;
			public short shOption;
			
			public void GetByte( ref byte[] buf, ref int index )
			{
				Utiles.SetDataConv( buf, this.bySelMade, ref index );
				Utiles.SetDataConv( buf, this.bySubSelMode, ref index );
				Utiles.SetDataConv( buf, this.shOption, ref index );
			}
			
			public void SetRecvData( byte[] recv, ref int index )
			{
				ushort ushWork = 0;
				Utiles.GetDataConv( recv, ref this.bySelMade, ref index );
				Utiles.GetDataConv( recv, ref this.bySubSelMode, ref index );
				Utiles.GetDataConv( recv, ref ushWork, ref index );
				this.shOption = unchecked( (short)ushWork );
			}
		}
		
		/// <summary>
		/// Spill mode: mode (1 and 2 = spill active, shown in the layout), span and fader group.
		/// </summary>
		[Serializable]
		public class SpillModeInfoTag
		{
			public const int SIZE = 4;
			
			public byte bySpillMade;
			public byte bySpanId;
			public short shFaderGroupNo;
			
			public void GetByte( ref byte[] buf, ref int index )
			{
				Utiles.SetDataConv( buf, this.bySpillMade, ref index );
				Utiles.SetDataConv( buf, this.bySpanId, ref index );
				Utiles.SetDataConv( buf, this.shFaderGroupNo, ref index );
			}
			
			public void SetRecvData( byte[] recv, ref int index )
			{
				ushort ushWork = 0;
				Utiles.GetDataConv( recv, ref this.bySpillMade, ref index );
				Utiles.GetDataConv( recv, ref this.bySpanId, ref index );
				Utiles.GetDataConv( recv, ref ushWork, ref index );
				this.shFaderGroupNo = unchecked( (short)ushWork );
			}
		}
		
		/// <summary>
		/// Bay swap mode: type (0 = no bay swap) and one reserve byte; compared as 2 bytes.
		/// </summary>
		[Serializable]
		public class BayswapModeInfoTag
		{
			public const int SIZE = 2;
			
			public byte byType;
			public byte byReserve;
			
			public void GetByte( ref byte[] buf, ref int index )
			{
				Utiles.SetDataConv( buf, this.byType, ref index );
				Utiles.SetDataConv( buf, this.byReserve, ref index );
			}
			
			public void SetRecvData( byte[] recv, ref int index )
			{
				Utiles.GetDataConv( recv, ref this.byType, ref index );
				Utiles.GetDataConv( recv, ref this.byReserve, ref index );
			}
		}
		
		/// <summary>
		/// Bank preview of one span: 2 bytes, compared and sent as a whole.
		/// </summary>
		[Serializable]
		public class BankPreviewTag
		{
			public const int SIZE = 2;
			
			public byte[] byBankPreview = new byte[SIZE];
			
			public void GetByte( ref byte[] buf, ref int index )
			{
				Utiles.SetDataConv( buf, this.byBankPreview, ref index );
			}
			
			public void SetRecvData( byte[] recv, ref int index )
			{
				Utiles.GetDataConv( recv, ref this.byBankPreview, ref index );
			}
		}
		
		/// <summary>
		/// Console internal modes: selection modes, spill mode, bay swap mode and the bank preview
		/// of each span.
		/// </summary>
		[Serializable]
		public class ConsInterModeTag
		{
			public const int SEL_MODE_MAX = 4;
			public const int SIZE = SEL_MODE_MAX * SelModeInfoTag.SIZE + SpillModeInfoTag.SIZE
				+ BayswapModeInfoTag.SIZE + SPAN_MAX * BankPreviewTag.SIZE;
			
			public SelModeInfoTag[] oSelModeInfo = Utiles.AryNewer<SelModeInfoTag>.NewArray(SEL_MODE_MAX);
			public SpillModeInfoTag oSpillModeInfo = new SpillModeInfoTag();
			public BayswapModeInfoTag oBayswapModeInfo = new BayswapModeInfoTag();
			public BankPreviewTag[] oBankPreview = Utiles.AryNewer<BankPreviewTag>.NewArray(SPAN_MAX);
			
			public void GetByte( ref byte[] buf, ref int index )
			{
				for( int i = 0; i < SEL_MODE_MAX; i++ )
				{
					this.oSelModeInfo[i].GetByte( ref buf, ref index );
				}
				this.oSpillModeInfo.GetByte( ref buf, ref index );
				this.oBayswapModeInfo.GetByte( ref buf, ref index );
				for( int i = 0; i < SPAN_MAX; i++ )
				{
					this.oBankPreview[i].GetByte( ref buf, ref index );
				}
			}
			
			public void SetRecvData( byte[] recv, ref int index )
			{
				for( int i = 0; i < SEL_MODE_MAX; i++ )
				{
					this.oSelModeInfo[i].SetRecvData( recv, ref index );
				}
				this.oSpillModeInfo.SetRecvData( recv, ref index );
				this.oBayswapModeInfo.SetRecvData( recv, ref index );
				for( int i = 0; i < SPAN_MAX; i++ )
				{
					this.oBankPreview[i].SetRecvData( recv, ref index );
				}
			}
		}
		
		/// <summary>
		/// A set of PARAM_CLIP_MAX parameter clips of PARAM_CLIP_LEN bytes each. [i] returns clip
		/// i itself (not a copy); [i, j] reads or writes byte j of clip i.
		/// </summary>
		[Serializable]
		public class ParamClipTag
		{
			public const int SIZE = PARAM_CLIP_MAX * PARAM_CLIP_LEN;
			
			private byte[][] pbyClip = new byte[PARAM_CLIP_MAX][];
			
			public ParamClipTag()
			{
				for( int i = 0; i < PARAM_CLIP_MAX; i++ )
				{
					pbyClip[i] = new byte[PARAM_CLIP_LEN];
				}
			}
			
			public byte[] this[int i]
			{
				get
				{
					return pbyClip[i];
				}
			}
			
			public byte this[int i, int j]
			{
				get
				{
					return pbyClip[i][j];
				}
				set
				{
					pbyClip[i][j] = value;
				}
			}
			
			public void GetByte( ref byte[] buf, ref int index )
			{
				for( int i = 0; i < PARAM_CLIP_MAX; i++ )
				{
					Utiles.SetDataConv( buf, pbyClip[i], ref index );
				}
			}
			
			public void SetRecvData( byte[] recv, ref int index )
			{
				for( int i = 0; i < PARAM_CLIP_MAX; i++ )
				{
					Utiles.GetDataConv( recv, ref pbyClip[i], ref index );
				}
			}
		}
		
		/// <summary>
		/// Parameters that are not part of a scene: backlight mode, fader selections, the fader
		/// shown in the channel setting window and the parameter clipboard.
		/// </summary>
		[Serializable]
		public class UnsceneParamTag
		{
			public const int SIZE = 1 + 1 + SEL_MAX + 2 + PARAM_CLIP_MAX + PARAM_CLIP_MAX * 2
				+ ParamClipTag.SIZE * 2;
			
			public byte byBackLightMode;
			public byte byReserve;
			/// <summary>Selection flag of each fader 1..1800.</summary>
			public byte[] bySel = new byte[SEL_MAX];
			/// <summary>Fader shown in the channel setting window (CONSTATUS_UNSCN.CHANELSETTINGFADER_NONE = none).</summary>
			public short shChanelSettingFaderNo;
			/// <summary>Type of each clip (CLIPBOARD).</summary>
			public byte[] byParamClipType = new byte[PARAM_CLIP_MAX];
			/// <summary>Fader each clip was taken from.</summary>
			public short[] shParamClipFaderInfo = new short[PARAM_CLIP_MAX];
			public ParamClipTag byParamClip = new ParamClipTag();
			public ParamClipTag byParamClipOrg = new ParamClipTag();
			
			public void GetByte( ref byte[] buf, ref int index )
			{
				Utiles.SetDataConv( buf, this.byBackLightMode, ref index );
				Utiles.SetDataConv( buf, this.byReserve, ref index );
				Utiles.SetDataConv( buf, this.bySel, ref index );
				Utiles.SetDataConv( buf, this.shChanelSettingFaderNo, ref index );
				Utiles.SetDataConv( buf, this.byParamClipType, ref index );
				for( int i = 0; i < PARAM_CLIP_MAX; i++ )
				{
					Utiles.SetDataConv( buf, this.shParamClipFaderInfo[i], ref index );
				}
				this.byParamClip.GetByte( ref buf, ref index );
				this.byParamClipOrg.GetByte( ref buf, ref index );
			}
			
			public void SetRecvData( byte[] recv, ref int index )
			{
				ushort ushWork = 0;
				Utiles.GetDataConv( recv, ref this.byBackLightMode, ref index );
				Utiles.GetDataConv( recv, ref this.byReserve, ref index );
				Utiles.GetDataConv( recv, ref this.bySel, ref index );
				Utiles.GetDataConv( recv, ref ushWork, ref index );
				this.shChanelSettingFaderNo = unchecked( (short)ushWork );
				Utiles.GetDataConv( recv, ref this.byParamClipType, ref index );
				for( int i = 0; i < PARAM_CLIP_MAX; i++ )
				{
					Utiles.GetDataConv( recv, ref ushWork, ref index );
					this.shParamClipFaderInfo[i] = unchecked( (short)ushWork );
				}
				this.byParamClip.SetRecvData( recv, ref index );
				this.byParamClipOrg.SetRecvData( recv, ref index );
			}
		}
		
		/// <summary>
		/// Touch interlock state: 3 bytes, compared and sent as a whole.
		/// </summary>
		[Serializable]
		public class TouchInterlockTag
		{
			public const int SIZE = 3;
			
			public byte[] byTouchInterlock = new byte[SIZE];
			
			public void GetByte( ref byte[] buf, ref int index )
			{
				Utiles.SetDataConv( buf, this.byTouchInterlock, ref index );
			}
			
			public void SetRecvData( byte[] recv, ref int index )
			{
				Utiles.GetDataConv( recv, ref this.byTouchInterlock, ref index );
			}
		}
		
		/// <summary>
		/// Control commands: touch interlock, peak hold clear, temporary bay swap point, touch
		/// display state, CSP display information, one unused byte and a reserve block.
		/// </summary>
		[Serializable]
		public class CtlCmdTag
		{
			/// <summary>Reserve block after the unused byte (chosen size).</summary>
			public const int RESERVE_LEN = 8;
			public const int SIZE = TouchInterlockTag.SIZE + 4 + 1 + RESERVE_LEN;
			
			public TouchInterlockTag oTouchInterlock = new TouchInterlockTag();
			public byte byPeakHoldClearCmd;
			public byte byTempBaySwapPoint;
			public byte byTchDispSts;
			public byte byCspDispInf;
			public byte byUnused;
			public byte[] byReserve = new byte[RESERVE_LEN];
			
			public void GetByte( ref byte[] buf, ref int index )
			{
				this.oTouchInterlock.GetByte( ref buf, ref index );
				Utiles.SetDataConv( buf, this.byPeakHoldClearCmd, ref index );
				Utiles.SetDataConv( buf, this.byTempBaySwapPoint, ref index );
				Utiles.SetDataConv( buf, this.byTchDispSts, ref index );
				Utiles.SetDataConv( buf, this.byCspDispInf, ref index );
				Utiles.SetDataConv( buf, this.byUnused, ref index );
				Utiles.SetDataConv( buf, this.byReserve, ref index );
			}
			
			public void SetRecvData( byte[] recv, ref int index )
			{
				this.oTouchInterlock.SetRecvData( recv, ref index );
				Utiles.GetDataConv( recv, ref this.byPeakHoldClearCmd, ref index );
				Utiles.GetDataConv( recv, ref this.byTempBaySwapPoint, ref index );
				Utiles.GetDataConv( recv, ref this.byTchDispSts, ref index );
				Utiles.GetDataConv( recv, ref this.byCspDispInf, ref index );
				Utiles.GetDataConv( recv, ref this.byUnused, ref index );
				Utiles.GetDataConv( recv, ref this.byReserve, ref index );
			}
		}
		
		/// <summary>
		/// Additional parameters: AFL state of each fader group 1..16.
		/// </summary>
		[Serializable]
		public class AddParamTag
		{
			public const int FADER_GROUP_MAX = 16;
			public const int SIZE = FADER_GROUP_MAX;
			
			public byte[] byFaderGroupAfl = new byte[FADER_GROUP_MAX];
			
			public void GetByte( ref byte[] buf, ref int index )
			{
				Utiles.SetDataConv( buf, this.byFaderGroupAfl, ref index );
			}
			
			public void SetRecvData( byte[] recv, ref int index )
			{
				Utiles.GetDataConv( recv, ref this.byFaderGroupAfl, ref index );
			}
		}
		
		/// <summary>
		/// Bus assignment information of a bay: 2 bytes, compared and sent as a whole.
		/// </summary>
		[Serializable]
		public class BusAssignInfoTag
		{
			public const int SIZE = 2;
			
			public byte[] byBusAssignInfo = new byte[SIZE];
			
			public void GetByte( ref byte[] buf, ref int index )
			{
				Utiles.SetDataConv( buf, this.byBusAssignInfo, ref index );
			}
			
			public void SetRecvData( byte[] recv, ref int index )
			{
				Utiles.GetDataConv( recv, ref this.byBusAssignInfo, ref index );
			}
		}
		
		/// <summary>
		/// Base selection of one bay (span): fader selection, display page, bus and aux
		/// assignment information and one unused byte.
		/// </summary>
		[Serializable]
		public class BayBaseSelTag
		{
			public const int SIZE = 1 + 1 + BusAssignInfoTag.SIZE + 1 + 1;
			
			public byte byFaderSelect;
			public byte byDisplayPage;
			public BusAssignInfoTag oBusAssignInfo = new BusAssignInfoTag();
			public byte byAuxAssignInfo;
			public byte byReserve;
			
			public void GetByte( ref byte[] buf, ref int index )
			{
				Utiles.SetDataConv( buf, this.byFaderSelect, ref index );
				Utiles.SetDataConv( buf, this.byDisplayPage, ref index );
				this.oBusAssignInfo.GetByte( ref buf, ref index );
				Utiles.SetDataConv( buf, this.byAuxAssignInfo, ref index );
				Utiles.SetDataConv( buf, this.byReserve, ref index );
			}
			
			public void SetRecvData( byte[] recv, ref int index )
			{
				Utiles.GetDataConv( recv, ref this.byFaderSelect, ref index );
				Utiles.GetDataConv( recv, ref this.byDisplayPage, ref index );
				this.oBusAssignInfo.SetRecvData( recv, ref index );
				Utiles.GetDataConv( recv, ref this.byAuxAssignInfo, ref index );
				Utiles.GetDataConv( recv, ref this.byReserve, ref index );
			}
		}
		
		/// <summary>
		/// Switch protection states of one bay (span): function, remote and isolate switches and
		/// two unused bytes.
		/// </summary>
		[Serializable]
		public class SwProtectStsTag
		{
			public const int SIZE = 2 * 3 + 2;
			
			public short shFnSwStatus;
			public short shRemSwStatus;
			public short shIsoSwStatus;
			public short shReserve;
			
			public void GetByte( ref byte[] buf, ref int index )
			{
				Utiles.SetDataConv( buf, this.shFnSwStatus, ref index );
				Utiles.SetDataConv( buf, this.shRemSwStatus, ref index );
				Utiles.SetDataConv( buf, this.shIsoSwStatus, ref index );
				Utiles.SetDataConv( buf, this.shReserve, ref index );
			}
			
			public void SetRecvData( byte[] recv, ref int index )
			{
				ushort ushWork = 0;
				Utiles.GetDataConv( recv, ref ushWork, ref index );
				this.shFnSwStatus = unchecked( (short)ushWork );
				Utiles.GetDataConv( recv, ref ushWork, ref index );
				this.shRemSwStatus = unchecked( (short)ushWork );
				Utiles.GetDataConv( recv, ref ushWork, ref index );
				this.shIsoSwStatus = unchecked( (short)ushWork );
				Utiles.GetDataConv( recv, ref ushWork, ref index );
				this.shReserve = unchecked( (short)ushWork );
			}
		}
		#endregion
		
		/// <summary>Spans (bays) 1..15.</summary>
		public const int SPAN_MAX = 15;
		/// <summary>Fader selection flags 1..1800.</summary>
		public const int SEL_MAX = 1800;
		/// <summary>Parameter clips (10, the count the clip loops use).</summary>
		public const int PARAM_CLIP_MAX = (int)STRUCT_CNT.UNSCN_SND_PALAM_CLIP_COPY;
		/// <summary>Bytes per parameter clip (the length the clip loops use).</summary>
		public const int PARAM_CLIP_LEN = (int)STRUCT_CNT.UNSCN_SND_PALAM_CLIP;
		
		/// <summary>7250 bytes with 10 clips of 256 bytes (see the class summary).</summary>
		public static readonly int DEF_TBL_SIZE = 2 + ConsInterModeTag.SIZE + UnsceneParamTag.SIZE + CtlCmdTag.SIZE
			+ AddParamTag.SIZE + SPAN_MAX * BayBaseSelTag.SIZE + SPAN_MAX * SwProtectStsTag.SIZE;
		
		public ConsInterModeTag oConsInterMode = new ConsInterModeTag();
		public UnsceneParamTag oUnsceneParam = new UnsceneParamTag();
		public CtlCmdTag oCtlCmd = new CtlCmdTag();
		public AddParamTag oAddParam = new AddParamTag();
		public BayBaseSelTag[] oBayBaseSel = Utiles.AryNewer<BayBaseSelTag>.NewArray(SPAN_MAX);
		public SwProtectStsTag[] oSwProtectSts = Utiles.AryNewer<SwProtectStsTag>.NewArray(SPAN_MAX);
		
		/// <summary>
		/// Version 1, no fader in the channel setting window and every parameter clip empty.
		/// </summary>
		public static ConsoleStatTbl GetDefault()
		{
			ConsoleStatTbl pVoidTbl = new ConsoleStatTbl();
			pVoidTbl.pshTblVersion = 1;
			pVoidTbl.oUnsceneParam.shChanelSettingFaderNo = (short)CONSTATUS_UNSCN.CHANELSETTINGFADER_NONE;
			for( int i = 0; i < PARAM_CLIP_MAX; i++ )
			{
				pVoidTbl.oUnsceneParam.byParamClipType[i] = (byte)CLIPBOARD.NONE;
			}
			return pVoidTbl;
		}
		
		/// <summary>
		/// Bytes of the whole table
		/// </summary>
		protected override int TableSize
		{
			get { return DEF_TBL_SIZE; }
		}

		/// <summary>
		/// Writes the fields after the table version
		/// </summary>
		protected override void GetFieldsByte( ref byte[] byBuf, ref int index )
		{
			this.oConsInterMode.GetByte( ref byBuf, ref index );
			this.oUnsceneParam.GetByte( ref byBuf, ref index );
			this.oCtlCmd.GetByte( ref byBuf, ref index );
			this.oAddParam.GetByte( ref byBuf, ref index );
			for( int i = 0; i < SPAN_MAX; i++ )
			{
				this.oBayBaseSel[i].GetByte( ref byBuf, ref index );
			}
			for( int i = 0; i < SPAN_MAX; i++ )
			{
				this.oSwProtectSts[i].GetByte( ref byBuf, ref index );
			}
		}
		
		/// <summary>
		/// Reads the fields after the table version (mirror of GetFieldsByte)
		/// </summary>
		protected override void SetFieldsRecvData( byte[] Recv, ref int iOffset )
		{
			this.oConsInterMode.SetRecvData( Recv, ref iOffset );
			this.oUnsceneParam.SetRecvData( Recv, ref iOffset );
			this.oCtlCmd.SetRecvData( Recv, ref iOffset );
			this.oAddParam.SetRecvData( Recv, ref iOffset );
			for( int i = 0; i < SPAN_MAX; i++ )
			{
				this.oBayBaseSel[i].SetRecvData( Recv, ref iOffset );
			}
			for( int i = 0; i < SPAN_MAX; i++ )
			{
				this.oSwProtectSts[i].SetRecvData( Recv, ref iOffset );
			}
		}
	}
}
//【ConsoleStatTbl】ここまで
