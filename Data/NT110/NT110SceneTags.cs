using System;
using MixingConsole.Common;

//【NT110 scene tags】ここから
// Entries of the NT110 scene tables (C0, C1, C2, D2, E). Each tag writes its fields in
// declaration order through GetByte and reads them back in the same order through SetRecvData;
// SIZE is the number of bytes GetByte writes, so the tables can add their sizes up.
namespace MixingConsole.Data
{
	#region NT110AssignFaderTag
	/// <summary>
	/// What a fader slot of the NT110 fader management table (C0) is assigned to: the object type
	/// (input fader, bus fader, ...; compared with FADER_TYPE), the output system (BusDspID) of a
	/// bus fader, and the 1-based entry number in the input path (C1) or output DSP (C2) table.
	/// byType 0 marks a free slot.
	/// </summary>
	[Serializable]
	public class NT110AssignFaderTag
	{
		private Logger poLogger = Logger.GetInstance();
		
		/// <summary>
		/// Object types written to byType by the fader creation code.
		/// </summary>
		public enum enumTYPE : byte
		{
			/// <summary>Input fader; the same value as FADER_TYPE.INPUT, which the fader code compares byType with.</summary>
			NT110_INPUTFADER = (byte)FADER_TYPE.INPUT,
		}
		
		/// <summary>byType(1) + byOutputType(1) + byEntryNo(1) + shIndex(2).</summary>
		public const int SIZE = 5;
		
		/// <summary>Object type (FADER_TYPE); 0 = slot not assigned.</summary>
		public byte byType;
		/// <summary>Output system ID (BusDspID) of a bus fader.</summary>
		public byte byOutputType;
		/// <summary>1-based entry number in the C1 (input) or C2 (output) table; 0 = none.</summary>
		public byte byEntryNo;
		/// <summary>Index of the assigned object, used by the insert-source duplicate check.</summary>
		public short shIndex;
		
		public static NT110AssignFaderTag GetDefault()
		{
			return new NT110AssignFaderTag();
		}
		
		public void GetByte( ref byte[] buf, ref int index )
		{
			try
			{
				Utiles.SetDataConv( buf, this.byType, ref index );
				Utiles.SetDataConv( buf, this.byOutputType, ref index );
				Utiles.SetDataConv( buf, this.byEntryNo, ref index );
				Utiles.SetDataConv( buf, this.shIndex, ref index );
			}
			catch( Exception oExc )
			{
				poLogger.Error( "ERROR! NT110AssignFaderTag.GetByte", oExc );
				throw;
			}
		}
		
		public void SetRecvData( byte[] recv, ref int index )
		{
			try
			{
				ushort ushWork = 0;
				Utiles.GetDataConv( recv, ref this.byType, ref index );
				Utiles.GetDataConv( recv, ref this.byOutputType, ref index );
				Utiles.GetDataConv( recv, ref this.byEntryNo, ref index );
				Utiles.GetDataConv( recv, ref ushWork, ref index );
				this.shIndex = unchecked( (short)ushWork );
			}
			catch( Exception oExc )
			{
				poLogger.Error( "ERROR! NT110AssignFaderTag.SetRecvData", oExc );
				throw;
			}
		}
	}
	#endregion
	
	#region NT110FaderMngTag
	/// <summary>
	/// One fader slot of the NT110 fader management table (C0): its assignment, visual grouping
	/// number and HA trim selection. The fader's name is ConsoleCommonTbl.oFaderName of the same
	/// index, which both fader table views edit and the layout upload sends.
	/// </summary>
	[Serializable]
	public class NT110FaderMngTag
	{
		private Logger poLogger = Logger.GetInstance();
		
		/// <summary>oAssignFader + byVisualGroupingNo(1) + byHaTrimSelect(1).</summary>
		public const int SIZE = NT110AssignFaderTag.SIZE + 1 + 1;
		
		public NT110AssignFaderTag oAssignFader = new NT110AssignFaderTag();
		/// <summary>Visual grouping number; 0 = not grouped.</summary>
		public byte byVisualGroupingNo;
		/// <summary>HA trim selection (FADER_HATRIM_TYPE).</summary>
		public byte byHaTrimSelect;
		
		public static NT110FaderMngTag GetDefault()
		{
			NT110FaderMngTag pVoidTag = new NT110FaderMngTag();
			pVoidTag.oAssignFader = NT110AssignFaderTag.GetDefault();
			return pVoidTag;
		}
		
		public void GetByte( ref byte[] buf, ref int index )
		{
			try
			{
				this.oAssignFader.GetByte( ref buf, ref index );
				Utiles.SetDataConv( buf, this.byVisualGroupingNo, ref index );
				Utiles.SetDataConv( buf, this.byHaTrimSelect, ref index );
			}
			catch( Exception oExc )
			{
				poLogger.Error( "ERROR! NT110FaderMngTag.GetByte", oExc );
				throw;
			}
		}
		
		public void SetRecvData( byte[] recv, ref int index )
		{
			try
			{
				this.oAssignFader.SetRecvData( recv, ref index );
				Utiles.GetDataConv( recv, ref this.byVisualGroupingNo, ref index );
				Utiles.GetDataConv( recv, ref this.byHaTrimSelect, ref index );
			}
			catch( Exception oExc )
			{
				poLogger.Error( "ERROR! NT110FaderMngTag.SetRecvData", oExc );
				throw;
			}
		}
	}
	#endregion
	
	#region NT110InputPathMngTag
	/// <summary>
	/// One input channel of the NT110 input path management table (C1): input source, DSP
	/// processing number (DSP table / port, 1-based), insert source, linked HA DSP (byType 0 =
	/// none), fader group number (0 = none), link function and grouping offset level.
	/// </summary>
	[Serializable]
	public class NT110InputPathMngTag
	{
		private Logger poLogger = Logger.GetInstance();
		
		/// <summary>4 Category2Tags + byFaderGroupNo(1) + byLinkFunction(1) + shGroupingOffsetLevel(2).</summary>
		public const int SIZE = Category2Tag.SIZE * 4 + 1 + 1 + 2;
		
		public Category2Tag oInputSrcNo = new Category2Tag();
		public Category2Tag oDspProcNo = new Category2Tag();
		public Category2Tag oInsertSrcNo = new Category2Tag();
		public Category2Tag oHaLinkDsp = new Category2Tag();
		public byte byFaderGroupNo;
		public byte byLinkFunction;
		public short shGroupingOffsetLevel;
		
		public static NT110InputPathMngTag GetDefault()
		{
			return new NT110InputPathMngTag();
		}
		
		/// <summary>
		/// Copies every field of aoSrc into this entry (the sub-tags as new copies, so the two
		/// entries share nothing). A null source is logged and leaves the entry unchanged.
		/// </summary>
		public void Copy( NT110InputPathMngTag aoSrc )
		{
			if( aoSrc == null )
			{
				poLogger.Error( "NT110InputPathMngTag.Copy: source is null" );
				return;
			}
			byte[] byWork = new byte[SIZE];
			int index = 0;
			aoSrc.GetByte( ref byWork, ref index );
			index = 0;
			this.SetRecvData( byWork, ref index );
		}
		
		public void GetByte( ref byte[] buf, ref int index )
		{
			try
			{
				this.oInputSrcNo.GetByte( ref buf, ref index );
				this.oDspProcNo.GetByte( ref buf, ref index );
				this.oInsertSrcNo.GetByte( ref buf, ref index );
				this.oHaLinkDsp.GetByte( ref buf, ref index );
				Utiles.SetDataConv( buf, this.byFaderGroupNo, ref index );
				Utiles.SetDataConv( buf, this.byLinkFunction, ref index );
				Utiles.SetDataConv( buf, this.shGroupingOffsetLevel, ref index );
			}
			catch( Exception oExc )
			{
				poLogger.Error( "ERROR! NT110InputPathMngTag.GetByte", oExc );
				throw;
			}
		}
		
		public void SetRecvData( byte[] recv, ref int index )
		{
			try
			{
				ushort ushWork = 0;
				this.oInputSrcNo.SetRecvData( recv, ref index );
				this.oDspProcNo.SetRecvData( recv, ref index );
				this.oInsertSrcNo.SetRecvData( recv, ref index );
				this.oHaLinkDsp.SetRecvData( recv, ref index );
				Utiles.GetDataConv( recv, ref this.byFaderGroupNo, ref index );
				Utiles.GetDataConv( recv, ref this.byLinkFunction, ref index );
				Utiles.GetDataConv( recv, ref ushWork, ref index );
				this.shGroupingOffsetLevel = unchecked( (short)ushWork );
			}
			catch( Exception oExc )
			{
				poLogger.Error( "ERROR! NT110InputPathMngTag.SetRecvData", oExc );
				throw;
			}
		}
	}
	#endregion
	
	#region NT110OutputDspTag
	/// <summary>
	/// One output bus of the NT110 output DSP management table (C2): DSP processing number,
	/// insert/external source, fader group number (0 = none) and the 18-character bus name.
	/// </summary>
	[Serializable]
	public class NT110OutputDspTag
	{
		private Logger poLogger = Logger.GetInstance();
		
		private const int BUS_NAME_LEN = 18;
		
		/// <summary>2 Category2Tags + byFaderGroupNo(1) + bus name(18).</summary>
		public const int SIZE = Category2Tag.SIZE * 2 + 1 + BUS_NAME_LEN;
		
		public Category2Tag oDspProcNo = new Category2Tag();
		public Category2Tag oInsExtSrcNo = new Category2Tag();
		public byte byFaderGroupNo;
		
		private char[] pcBusName = new char[BUS_NAME_LEN];
		
		public static NT110OutputDspTag GetDefault()
		{
			return new NT110OutputDspTag();
		}
		
		public string GetBusName()
		{
			return DataUtility.ConvCharArayToString( this.pcBusName );
		}
		
		public void GetByte( ref byte[] buf, ref int index )
		{
			try
			{
				this.oDspProcNo.GetByte( ref buf, ref index );
				this.oInsExtSrcNo.GetByte( ref buf, ref index );
				Utiles.SetDataConv( buf, this.byFaderGroupNo, ref index );
				Utiles.SetDataConv( buf, this.pcBusName, ref index );
			}
			catch( Exception oExc )
			{
				poLogger.Error( "ERROR! NT110OutputDspTag.GetByte", oExc );
				throw;
			}
		}
		
		public void SetRecvData( byte[] recv, ref int index )
		{
			try
			{
				this.oDspProcNo.SetRecvData( recv, ref index );
				this.oInsExtSrcNo.SetRecvData( recv, ref index );
				Utiles.GetDataConv( recv, ref this.byFaderGroupNo, ref index );
				Utiles.GetDataConv( recv, ref this.pcBusName, ref index );
			}
			catch( Exception oExc )
			{
				poLogger.Error( "ERROR! NT110OutputDspTag.SetRecvData", oExc );
				throw;
			}
		}
	}
	#endregion
	
	#region NT110DspCtlDataTag
	/// <summary>
	/// One DSP port of the NT110 DSP management table (D2): DSP format (FormatID; 0 = port not
	/// used), APFL state and the oscillator switches of the port's input.
	/// </summary>
	[Serializable]
	public class NT110DspCtlDataTag
	{
		private Logger poLogger = Logger.GetInstance();
		
		/// <summary>
		/// Oscillator switches of the port's input, from the panel (OSC_PNL) and from GPIO
		/// (OSC_GPIO).
		/// </summary>
		[Serializable]
		public class InputTag
		{
			/// <summary>byOscPnl(1) + byOscGpio(1).</summary>
			public const int SIZE = 2;
			
			public byte byOscPnl;
			public byte byOscGpio;
			
			public void GetByte( ref byte[] buf, ref int index )
			{
				Utiles.SetDataConv( buf, this.byOscPnl, ref index );
				Utiles.SetDataConv( buf, this.byOscGpio, ref index );
			}
			
			public void SetRecvData( byte[] recv, ref int index )
			{
				Utiles.GetDataConv( recv, ref this.byOscPnl, ref index );
				Utiles.GetDataConv( recv, ref this.byOscGpio, ref index );
			}
		}
		
		/// <summary>byDspFormat(1) + byApfl(1) + poInput.</summary>
		public const int SIZE = 1 + 1 + InputTag.SIZE;
		
		public byte byDspFormat;
		public byte byApfl;
		public InputTag poInput = new InputTag();
		
		public static NT110DspCtlDataTag GetDefault()
		{
			return new NT110DspCtlDataTag();
		}
		
		public void GetByte( ref byte[] buf, ref int index )
		{
			try
			{
				Utiles.SetDataConv( buf, this.byDspFormat, ref index );
				Utiles.SetDataConv( buf, this.byApfl, ref index );
				this.poInput.GetByte( ref buf, ref index );
			}
			catch( Exception oExc )
			{
				poLogger.Error( "ERROR! NT110DspCtlDataTag.GetByte", oExc );
				throw;
			}
		}
		
		public void SetRecvData( byte[] recv, ref int index )
		{
			try
			{
				Utiles.GetDataConv( recv, ref this.byDspFormat, ref index );
				Utiles.GetDataConv( recv, ref this.byApfl, ref index );
				this.poInput.SetRecvData( recv, ref index );
			}
			catch( Exception oExc )
			{
				poLogger.Error( "ERROR! NT110DspCtlDataTag.SetRecvData", oExc );
				throw;
			}
		}
	}
	#endregion
	
	#region NT110ConsoleSettingTag
	/// <summary>
	/// Console settings of the NT110 console common table (E): meter peak hold and release times.
	/// NT110ConsoleCommonTbl has a fixed size of 16952 bytes, which leaves exactly 24 bytes for
	/// this tag (8 + 9216 + 7680 + 24 + 24); the bytes after the two times are reserve.
	/// </summary>
	[Serializable]
	public class NT110ConsoleSettingTag
	{
		private Logger poLogger = Logger.GetInstance();
		
		/// <summary>Fixed by NT110ConsoleCommonTbl.DEF_TBL_SIZE.</summary>
		public const int SIZE = 24;
		
		public byte byPeakHoldTime;
		public byte byPeakReleaseTime;
		public byte[] byReserve = new byte[SIZE - 2];
		
		public static NT110ConsoleSettingTag GetDefault()
		{
			return new NT110ConsoleSettingTag();
		}
		
		public void GetByte( ref byte[] buf, ref int index )
		{
			try
			{
				Utiles.SetDataConv( buf, this.byPeakHoldTime, ref index );
				Utiles.SetDataConv( buf, this.byPeakReleaseTime, ref index );
				Utiles.SetDataConv( buf, this.byReserve, ref index );
			}
			catch( Exception oExc )
			{
				poLogger.Error( "ERROR! NT110ConsoleSettingTag.GetByte", oExc );
				throw;
			}
		}
		
		public void SetRecvData( byte[] recv, ref int index )
		{
			try
			{
				Utiles.GetDataConv( recv, ref this.byPeakHoldTime, ref index );
				Utiles.GetDataConv( recv, ref this.byPeakReleaseTime, ref index );
				Utiles.GetDataConv( recv, ref this.byReserve, ref index );
			}
			catch( Exception oExc )
			{
				poLogger.Error( "ERROR! NT110ConsoleSettingTag.SetRecvData", oExc );
				throw;
			}
		}
	}
	#endregion
}
//【NT110 scene tags】ここまで
