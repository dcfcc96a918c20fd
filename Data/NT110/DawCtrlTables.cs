using System;
using MixingConsole.Common;

//【DAW control tables】ここから
// DAW remote control status tables (MainStatus / RouterStatus .DawAudioChCtrlTbl and
// .DawGlobalCtrlTbl). Each holds a control block and a display block of the same layout;
// DiffDetector.CheckDawAudioChCtrl / CheckDawGlobalCtrl walk them in the field order written
// here.
namespace MixingConsole.Data
{
	#region DawAudioChTag
	/// <summary>
	/// DAW audio channel block: the common channel information and the information of the 32
	/// DAW faders. 6 + 32 x 41 = 1318 bytes.
	/// </summary>
	[Serializable]
	public class DawAudioChTag
	{
		private Logger poLogger = Logger.GetInstance();
		
		#region nested tags
		/// <summary>
		/// Channel parameters common to all DAW faders: selected parameter, send mute path, base
		/// level and a reserve byte.
		/// </summary>
		[Serializable]
		public class ChParamCommonInfoTag
		{
			public const int SIZE = Category2Tag.SIZE + 1 + 1 + 1;
			
			public Category2Tag oSelectParamInfo = new Category2Tag();
			public byte bySendMutePathInfo;
			public byte byBaseLevel;
			public byte byReserve;
			
			public void GetByte( ref byte[] buf, ref int index )
			{
				this.oSelectParamInfo.GetByte( ref buf, ref index );
				Utiles.SetDataConv( buf, this.bySendMutePathInfo, ref index );
				Utiles.SetDataConv( buf, this.byBaseLevel, ref index );
				Utiles.SetDataConv( buf, this.byReserve, ref index );
			}
			
			public void SetRecvData( byte[] recv, ref int index )
			{
				this.oSelectParamInfo.SetRecvData( recv, ref index );
				Utiles.GetDataConv( recv, ref this.bySendMutePathInfo, ref index );
				Utiles.GetDataConv( recv, ref this.byBaseLevel, ref index );
				Utiles.GetDataConv( recv, ref this.byReserve, ref index );
			}
		}
		
		/// <summary>
		/// Common channel information: the common channel parameters and a reserve byte.
		/// </summary>
		[Serializable]
		public class DawChCommonInfoTag
		{
			public const int SIZE = ChParamCommonInfoTag.SIZE + 1;
			
			public ChParamCommonInfoTag oChParamCommonInfo = new ChParamCommonInfoTag();
			public byte byReserve;
			
			public void GetByte( ref byte[] buf, ref int index )
			{
				this.oChParamCommonInfo.GetByte( ref buf, ref index );
				Utiles.SetDataConv( buf, this.byReserve, ref index );
			}
			
			public void SetRecvData( byte[] recv, ref int index )
			{
				this.oChParamCommonInfo.SetRecvData( recv, ref index );
				Utiles.GetDataConv( recv, ref this.byReserve, ref index );
			}
		}
		
		/// <summary>
		/// Automation state of a DAW fader: current-info request, automation mode, mode
		/// character, trim, a dummy and a reserve byte.
		/// </summary>
		[Serializable]
		public class AutoModeInfoTag
		{
			public const int SIZE = 1 + Category2Tag.SIZE + 1 + 1 + 1 + 1;
			
			public byte byGetCurrentInfo;
			public Category2Tag oAutoModeInfo = new Category2Tag();
			public byte byAutoModeCharaInfo;
			public byte byTrim;
			public byte byDummy;
			public byte byReserve;
			
			public void GetByte( ref byte[] buf, ref int index )
			{
				Utiles.SetDataConv( buf, this.byGetCurrentInfo, ref index );
				this.oAutoModeInfo.GetByte( ref buf, ref index );
				Utiles.SetDataConv( buf, this.byAutoModeCharaInfo, ref index );
				Utiles.SetDataConv( buf, this.byTrim, ref index );
				Utiles.SetDataConv( buf, this.byDummy, ref index );
				Utiles.SetDataConv( buf, this.byReserve, ref index );
			}
			
			public void SetRecvData( byte[] recv, ref int index )
			{
				Utiles.GetDataConv( recv, ref this.byGetCurrentInfo, ref index );
				this.oAutoModeInfo.SetRecvData( recv, ref index );
				Utiles.GetDataConv( recv, ref this.byAutoModeCharaInfo, ref index );
				Utiles.GetDataConv( recv, ref this.byTrim, ref index );
				Utiles.GetDataConv( recv, ref this.byDummy, ref index );
				Utiles.GetDataConv( recv, ref this.byReserve, ref index );
			}
		}
		
		/// <summary>
		/// Remote fader state: fader position, touch and a dummy byte.
		/// </summary>
		[Serializable]
		public class RemFdrInfoTag
		{
			public const int SIZE = 2 + 1 + 1;
			
			public short shFaderPosition;
			public byte byFaderTouch;
			public byte byDummy;
			
			public void GetByte( ref byte[] buf, ref int index )
			{
				Utiles.SetDataConv( buf, this.shFaderPosition, ref index );
				Utiles.SetDataConv( buf, this.byFaderTouch, ref index );
				Utiles.SetDataConv( buf, this.byDummy, ref index );
			}
			
			public void SetRecvData( byte[] recv, ref int index )
			{
				ushort ushWork = 0;
				Utiles.GetDataConv( recv, ref ushWork, ref index );
				this.shFaderPosition = unchecked( (short)ushWork );
				Utiles.GetDataConv( recv, ref this.byFaderTouch, ref index );
				Utiles.GetDataConv( recv, ref this.byDummy, ref index );
			}
		}
		
		/// <summary>
		/// Channel parameters of a DAW fader: parameter encoder data, send path mute data and a
		/// dummy byte.
		/// </summary>
		[Serializable]
		public class ChParamFdrInfoTag
		{
			public const int SIZE = 1 + 1 + 1;
			
			public byte byParamEncData;
			public byte bySendPathMuteData;
			public byte byDummy;
			
			public void GetByte( ref byte[] buf, ref int index )
			{
				Utiles.SetDataConv( buf, this.byParamEncData, ref index );
				Utiles.SetDataConv( buf, this.bySendPathMuteData, ref index );
				Utiles.SetDataConv( buf, this.byDummy, ref index );
			}
			
			public void SetRecvData( byte[] recv, ref int index )
			{
				Utiles.GetDataConv( recv, ref this.byParamEncData, ref index );
				Utiles.GetDataConv( recv, ref this.bySendPathMuteData, ref index );
				Utiles.GetDataConv( recv, ref this.byDummy, ref index );
			}
		}
		
		/// <summary>
		/// One DAW fader: automation, remote fader, channel select, mute, solo, record ready,
		/// channel parameters, the 18-character DAW fader name, grouping offset level and a
		/// reserve byte. 41 bytes.
		/// </summary>
		[Serializable]
		public class DawChFaderInfoTag
		{
			private const int DAW_FADER_NAME_LEN = 18;
			
			public const int SIZE = AutoModeInfoTag.SIZE + RemFdrInfoTag.SIZE + 1 + Category2Tag.SIZE + 1
				+ Category2Tag.SIZE + ChParamFdrInfoTag.SIZE + DAW_FADER_NAME_LEN + 2 + 1;
			
			public AutoModeInfoTag oAutoModeInfo = new AutoModeInfoTag();
			public RemFdrInfoTag oRemFdrInfo = new RemFdrInfoTag();
			public byte byChannelSelect;
			public Category2Tag oMuteInfo = new Category2Tag();
			public byte bySolo;
			public Category2Tag oRecRdyInfo = new Category2Tag();
			public ChParamFdrInfoTag oChParamFdrInfo = new ChParamFdrInfoTag();
			
			private char[] pcDawFaderName = new char[DAW_FADER_NAME_LEN];
			
			public short shGroupingOffsetLevel;
			public byte byReserve;
			
			public string GetDawFaderName()
			{
				return DataUtility.ConvCharArayToString( this.pcDawFaderName );
			}
			
			public void GetByte( ref byte[] buf, ref int index )
			{
				this.oAutoModeInfo.GetByte( ref buf, ref index );
				this.oRemFdrInfo.GetByte( ref buf, ref index );
				Utiles.SetDataConv( buf, this.byChannelSelect, ref index );
				this.oMuteInfo.GetByte( ref buf, ref index );
				Utiles.SetDataConv( buf, this.bySolo, ref index );
				this.oRecRdyInfo.GetByte( ref buf, ref index );
				this.oChParamFdrInfo.GetByte( ref buf, ref index );
				Utiles.SetDataConv( buf, this.pcDawFaderName, ref index );
				Utiles.SetDataConv( buf, this.shGroupingOffsetLevel, ref index );
				Utiles.SetDataConv( buf, this.byReserve, ref index );
			}
			
			public void SetRecvData( byte[] recv, ref int index )
			{
				ushort ushWork = 0;
				this.oAutoModeInfo.SetRecvData( recv, ref index );
				this.oRemFdrInfo.SetRecvData( recv, ref index );
				Utiles.GetDataConv( recv, ref this.byChannelSelect, ref index );
				this.oMuteInfo.SetRecvData( recv, ref index );
				Utiles.GetDataConv( recv, ref this.bySolo, ref index );
				this.oRecRdyInfo.SetRecvData( recv, ref index );
				this.oChParamFdrInfo.SetRecvData( recv, ref index );
				Utiles.GetDataConv( recv, ref this.pcDawFaderName, ref index );
				Utiles.GetDataConv( recv, ref ushWork, ref index );
				this.shGroupingOffsetLevel = unchecked( (short)ushWork );
				Utiles.GetDataConv( recv, ref this.byReserve, ref index );
			}
		}
		#endregion
		
		/// <summary>DAW faders 1..32.</summary>
		public const int DAW_FADER_MAX = 32;
		
		public const int SIZE = DawChCommonInfoTag.SIZE + DAW_FADER_MAX * DawChFaderInfoTag.SIZE;
		
		public DawChCommonInfoTag oDawChCommonInfo = new DawChCommonInfoTag();
		public DawChFaderInfoTag[] oDawChFaderInfo = Utiles.AryNewer<DawChFaderInfoTag>.NewArray(DAW_FADER_MAX);
		
		public static DawAudioChTag GetDefault()
		{
			return new DawAudioChTag();
		}
		
		/// <summary>
		/// Called when the host deletes the remote fader that controls DAW fader iIndex (0-based).
		/// Clears the operation state the fader carried (remote fader position and touch, channel
		/// select, mute, solo, record ready and channel parameter data); the automation state, the
		/// DAW fader name and the grouping offset, which belong to the DAW track, are kept. An
		/// index outside 0..31 is logged and ignored.
		/// </summary>
		public void ClearNonLockInfoWhenFaderDeleted( int iIndex )
		{
			if( iIndex < 0 || iIndex >= DAW_FADER_MAX )
			{
				poLogger.Error( string.Format("DawAudioChTag.ClearNonLockInfoWhenFaderDeleted: illegal index {0}", iIndex) );
				return;
			}
			DawChFaderInfoTag oFader = this.oDawChFaderInfo[iIndex];
			oFader.oRemFdrInfo = new RemFdrInfoTag();
			oFader.byChannelSelect = 0;
			oFader.oMuteInfo = new Category2Tag();
			oFader.bySolo = 0;
			oFader.oRecRdyInfo = new Category2Tag();
			oFader.oChParamFdrInfo = new ChParamFdrInfoTag();
		}
		
		public void GetByte( ref byte[] buf, ref int index )
		{
			try
			{
				this.oDawChCommonInfo.GetByte( ref buf, ref index );
				for( int i = 0; i < DAW_FADER_MAX; i++ )
				{
					this.oDawChFaderInfo[i].GetByte( ref buf, ref index );
				}
			}
			catch( Exception oExc )
			{
				poLogger.Error( "ERROR! DawAudioChTag.GetByte", oExc );
				throw;
			}
		}
		
		public void SetRecvData( byte[] recv, ref int index )
		{
			try
			{
				this.oDawChCommonInfo.SetRecvData( recv, ref index );
				for( int i = 0; i < DAW_FADER_MAX; i++ )
				{
					this.oDawChFaderInfo[i].SetRecvData( recv, ref index );
				}
			}
			catch( Exception oExc )
			{
				poLogger.Error( "ERROR! DawAudioChTag.SetRecvData", oExc );
				throw;
			}
		}
	}
	#endregion
	
	#region DawAudioChCtrlTblTag
	/// <summary>
	/// DAW audio channel control table: version(2), control block, display block, reserve(1).
	/// 2639 bytes.
	/// </summary>
	[Serializable]
	public class DawAudioChCtrlTblTag : ClassicTableData
	{
		public static readonly int DEF_TBL_SIZE = 2 + DawAudioChTag.SIZE * 2 + 1;
		
		/// <summary>Control block (set from the host).</summary>
		public DawAudioChTag oDawAudioChCtrl = new DawAudioChTag();
		/// <summary>Display block (state shown by the DAW).</summary>
		public DawAudioChTag oDawAudioChDisp = new DawAudioChTag();
		public byte byReserve;
		
		public static DawAudioChCtrlTblTag GetDefault()
		{
			DawAudioChCtrlTblTag pVoidTbl = new DawAudioChCtrlTblTag();
			pVoidTbl.pshTblVersion = 1;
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
			this.oDawAudioChCtrl.GetByte( ref byBuf, ref index );
			this.oDawAudioChDisp.GetByte( ref byBuf, ref index );
			Utiles.SetDataConv( byBuf, this.byReserve, ref index );
		}
		
		/// <summary>
		/// Reads the fields after the table version (mirror of GetFieldsByte)
		/// </summary>
		protected override void SetFieldsRecvData( byte[] Recv, ref int iOffset )
		{
			this.oDawAudioChCtrl.SetRecvData( Recv, ref iOffset );
			this.oDawAudioChDisp.SetRecvData( Recv, ref iOffset );
			Utiles.GetDataConv( Recv, ref this.byReserve, ref iOffset );
		}
	}
	#endregion
	
	#region DawGlobalTag
	/// <summary>
	/// DAW global block: transport keys, ten-key pad, time display, connection state, a dummy and
	/// a reserve byte. 35 bytes.
	/// </summary>
	[Serializable]
	public class DawGlobalTag
	{
		private Logger poLogger = Logger.GetInstance();
		
		#region nested tags
		/// <summary>
		/// Transport keys and a reserve byte.
		/// </summary>
		[Serializable]
		public class TransportInfoTag
		{
			public const int SIZE = 11;
			
			public byte byPlay;
			public byte byStop;
			public byte byRec;
			public byte byRwd;
			public byte byFf;
			public byte byRtz;
			public byte byEnd;
			public byte byLoop;
			public byte byInField;
			public byte byOutField;
			public byte byReserve;
			
			public void GetByte( ref byte[] buf, ref int index )
			{
				Utiles.SetDataConv( buf, this.byPlay, ref index );
				Utiles.SetDataConv( buf, this.byStop, ref index );
				Utiles.SetDataConv( buf, this.byRec, ref index );
				Utiles.SetDataConv( buf, this.byRwd, ref index );
				Utiles.SetDataConv( buf, this.byFf, ref index );
				Utiles.SetDataConv( buf, this.byRtz, ref index );
				Utiles.SetDataConv( buf, this.byEnd, ref index );
				Utiles.SetDataConv( buf, this.byLoop, ref index );
				Utiles.SetDataConv( buf, this.byInField, ref index );
				Utiles.SetDataConv( buf, this.byOutField, ref index );
				Utiles.SetDataConv( buf, this.byReserve, ref index );
			}
			
			public void SetRecvData( byte[] recv, ref int index )
			{
				Utiles.GetDataConv( recv, ref this.byPlay, ref index );
				Utiles.GetDataConv( recv, ref this.byStop, ref index );
				Utiles.GetDataConv( recv, ref this.byRec, ref index );
				Utiles.GetDataConv( recv, ref this.byRwd, ref index );
				Utiles.GetDataConv( recv, ref this.byFf, ref index );
				Utiles.GetDataConv( recv, ref this.byRtz, ref index );
				Utiles.GetDataConv( recv, ref this.byEnd, ref index );
				Utiles.GetDataConv( recv, ref this.byLoop, ref index );
				Utiles.GetDataConv( recv, ref this.byInField, ref index );
				Utiles.GetDataConv( recv, ref this.byOutField, ref index );
				Utiles.GetDataConv( recv, ref this.byReserve, ref index );
			}
		}
		
		/// <summary>
		/// Ten-key pad keys and a reserve byte.
		/// </summary>
		[Serializable]
		public class TenKeyInfoTag
		{
			public const int SIZE = 17;
			
			public byte byKeyEsc;
			public byte byKeyClear;
			public byte byKeyDec;
			public byte byKeyInc;
			public byte byKeyEnter;
			public byte byKeyDot;
			public byte byKey0;
			public byte byKey1;
			public byte byKey2;
			public byte byKey3;
			public byte byKey4;
			public byte byKey5;
			public byte byKey6;
			public byte byKey7;
			public byte byKey8;
			public byte byKey9;
			public byte byReserve;
			
			public void GetByte( ref byte[] buf, ref int index )
			{
				Utiles.SetDataConv( buf, this.byKeyEsc, ref index );
				Utiles.SetDataConv( buf, this.byKeyClear, ref index );
				Utiles.SetDataConv( buf, this.byKeyDec, ref index );
				Utiles.SetDataConv( buf, this.byKeyInc, ref index );
				Utiles.SetDataConv( buf, this.byKeyEnter, ref index );
				Utiles.SetDataConv( buf, this.byKeyDot, ref index );
				Utiles.SetDataConv( buf, this.byKey0, ref index );
				Utiles.SetDataConv( buf, this.byKey1, ref index );
				Utiles.SetDataConv( buf, this.byKey2, ref index );
				Utiles.SetDataConv( buf, this.byKey3, ref index );
				Utiles.SetDataConv( buf, this.byKey4, ref index );
				Utiles.SetDataConv( buf, this.byKey5, ref index );
				Utiles.SetDataConv( buf, this.byKey6, ref index );
				Utiles.SetDataConv( buf, this.byKey7, ref index );
				Utiles.SetDataConv( buf, this.byKey8, ref index );
				Utiles.SetDataConv( buf, this.byKey9, ref index );
				Utiles.SetDataConv( buf, this.byReserve, ref index );
			}
			
			public void SetRecvData( byte[] recv, ref int index )
			{
				Utiles.GetDataConv( recv, ref this.byKeyEsc, ref index );
				Utiles.GetDataConv( recv, ref this.byKeyClear, ref index );
				Utiles.GetDataConv( recv, ref this.byKeyDec, ref index );
				Utiles.GetDataConv( recv, ref this.byKeyInc, ref index );
				Utiles.GetDataConv( recv, ref this.byKeyEnter, ref index );
				Utiles.GetDataConv( recv, ref this.byKeyDot, ref index );
				Utiles.GetDataConv( recv, ref this.byKey0, ref index );
				Utiles.GetDataConv( recv, ref this.byKey1, ref index );
				Utiles.GetDataConv( recv, ref this.byKey2, ref index );
				Utiles.GetDataConv( recv, ref this.byKey3, ref index );
				Utiles.GetDataConv( recv, ref this.byKey4, ref index );
				Utiles.GetDataConv( recv, ref this.byKey5, ref index );
				Utiles.GetDataConv( recv, ref this.byKey6, ref index );
				Utiles.GetDataConv( recv, ref this.byKey7, ref index );
				Utiles.GetDataConv( recv, ref this.byKey8, ref index );
				Utiles.GetDataConv( recv, ref this.byKey9, ref index );
				Utiles.GetDataConv( recv, ref this.byReserve, ref index );
			}
		}
		
		/// <summary>
		/// Time display: mode, state, data and a reserve byte.
		/// </summary>
		[Serializable]
		public class GlobalTmInfoTag
		{
			public const int SIZE = 4;
			
			public byte byDispMode;
			public byte byDispSts;
			public byte byDispData;
			public byte byReserve;
			
			public void GetByte( ref byte[] buf, ref int index )
			{
				Utiles.SetDataConv( buf, this.byDispMode, ref index );
				Utiles.SetDataConv( buf, this.byDispSts, ref index );
				Utiles.SetDataConv( buf, this.byDispData, ref index );
				Utiles.SetDataConv( buf, this.byReserve, ref index );
			}
			
			public void SetRecvData( byte[] recv, ref int index )
			{
				Utiles.GetDataConv( recv, ref this.byDispMode, ref index );
				Utiles.GetDataConv( recv, ref this.byDispSts, ref index );
				Utiles.GetDataConv( recv, ref this.byDispData, ref index );
				Utiles.GetDataConv( recv, ref this.byReserve, ref index );
			}
		}
		#endregion
		
		public const int SIZE = TransportInfoTag.SIZE + TenKeyInfoTag.SIZE + GlobalTmInfoTag.SIZE + 1 + 1 + 1;
		
		public TransportInfoTag oTransportInfo = new TransportInfoTag();
		public TenKeyInfoTag oTenKeyInfo = new TenKeyInfoTag();
		public GlobalTmInfoTag oGlobalTmInfo = new GlobalTmInfoTag();
		public byte byDawConnectSts;
		public byte byDummy;
		public byte byReserve;
		
		public static DawGlobalTag GetDefault()
		{
			return new DawGlobalTag();
		}
		
		public void GetByte( ref byte[] buf, ref int index )
		{
			try
			{
				this.oTransportInfo.GetByte( ref buf, ref index );
				this.oTenKeyInfo.GetByte( ref buf, ref index );
				this.oGlobalTmInfo.GetByte( ref buf, ref index );
				Utiles.SetDataConv( buf, this.byDawConnectSts, ref index );
				Utiles.SetDataConv( buf, this.byDummy, ref index );
				Utiles.SetDataConv( buf, this.byReserve, ref index );
			}
			catch( Exception oExc )
			{
				poLogger.Error( "ERROR! DawGlobalTag.GetByte", oExc );
				throw;
			}
		}
		
		public void SetRecvData( byte[] recv, ref int index )
		{
			try
			{
				this.oTransportInfo.SetRecvData( recv, ref index );
				this.oTenKeyInfo.SetRecvData( recv, ref index );
				this.oGlobalTmInfo.SetRecvData( recv, ref index );
				Utiles.GetDataConv( recv, ref this.byDawConnectSts, ref index );
				Utiles.GetDataConv( recv, ref this.byDummy, ref index );
				Utiles.GetDataConv( recv, ref this.byReserve, ref index );
			}
			catch( Exception oExc )
			{
				poLogger.Error( "ERROR! DawGlobalTag.SetRecvData", oExc );
				throw;
			}
		}
	}
	#endregion
	
	#region DawGlobalCtrlTblTag
	/// <summary>
	/// DAW global control table: version(2), control block, display block, reserve(1). 73 bytes.
	/// </summary>
	[Serializable]
	public class DawGlobalCtrlTblTag : ClassicTableData
	{
		public static readonly int DEF_TBL_SIZE = 2 + DawGlobalTag.SIZE * 2 + 1;
		
		/// <summary>Control block (set from the host).</summary>
		public DawGlobalTag oDawGlobalCtrl = new DawGlobalTag();
		/// <summary>Display block (state shown by the DAW).</summary>
		public DawGlobalTag oDawGlobalDisp = new DawGlobalTag();
		public byte byReserve;
		
		public static DawGlobalCtrlTblTag GetDefault()
		{
			DawGlobalCtrlTblTag pVoidTbl = new DawGlobalCtrlTblTag();
			pVoidTbl.pshTblVersion = 1;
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
			this.oDawGlobalCtrl.GetByte( ref byBuf, ref index );
			this.oDawGlobalDisp.GetByte( ref byBuf, ref index );
			Utiles.SetDataConv( byBuf, this.byReserve, ref index );
		}
		
		/// <summary>
		/// Reads the fields after the table version (mirror of GetFieldsByte)
		/// </summary>
		protected override void SetFieldsRecvData( byte[] Recv, ref int iOffset )
		{
			this.oDawGlobalCtrl.SetRecvData( Recv, ref iOffset );
			this.oDawGlobalDisp.SetRecvData( Recv, ref iOffset );
			Utiles.GetDataConv( Recv, ref this.byReserve, ref iOffset );
		}
	}
	#endregion
}
//【DAW control tables】ここまで
