using System;
using MixingConsole.Common;

//【NT110 scene tables】ここから
// The NT110 protocol tables of a scene (Scene.A_ .. Scene.P_). TableInfos (Communicate) reads
// each DEF_TBL_SIZE as the table's size on the link. Every table starts with its 64-bit version,
// followed by the fields the program uses, in declaration order; ToByte writes exactly
// DEF_TBL_SIZE bytes and GetRecvData reads the same order back.
namespace MixingConsole.Data
{
	#region NT110ConsoleMngTag (A)
	/// <summary>
	/// NT110 console management table (A). The program only exchanges and compares its version.
	/// </summary>
	[Serializable]
	public class NT110ConsoleMngTag : NT110VersionTbl<NT110ConsoleMngTag>
	{
	}
	#endregion
	
	#region NT110FaderConfigurationTbl (B)
	/// <summary>
	/// NT110 fader configuration table (B): for every bank (4), layer (2) and fader channel (16)
	/// the 1-based number of the C0 fader management slot placed there (0 = no fader). Indexed
	/// [bank, layer, channel], all 0-based.
	/// </summary>
	[Serializable]
	public class NT110FaderConfigurationTbl : NT110VersionTbl<NT110FaderConfigurationTbl>
	{
		/// <summary>Banks 1..4 (the fader loops run iBankNo 1..4).</summary>
		public const int BANK_MAX = 4;
		/// <summary>Layers 0..1.</summary>
		public const int LAYER_MAX = 2;
		/// <summary>Fader channels 1..16 per bank and layer.</summary>
		public const int CH_MAX = 16;
		
		/// <summary>ulTblVersion(8) + 4 x 2 x 16 slot numbers.</summary>
		public static new readonly int DEF_TBL_SIZE = 8 + BANK_MAX * LAYER_MAX * CH_MAX;
		
		private byte[,,] pbyFaderMngNo = new byte[BANK_MAX, LAYER_MAX, CH_MAX];
		
		/// <summary>
		/// C0 slot number (1-based, 0 = none) of the fader at [bank, layer, channel].
		/// </summary>
		public byte this[int iBank, int iLayer, int iCh]
		{
			get
			{
				return pbyFaderMngNo[iBank, iLayer, iCh];
			}
			set
			{
				pbyFaderMngNo[iBank, iLayer, iCh] = value;
			}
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
			for( int iBank = 0; iBank < BANK_MAX; iBank++ )
			{
				for( int iLayer = 0; iLayer < LAYER_MAX; iLayer++ )
				{
					for( int iCh = 0; iCh < CH_MAX; iCh++ )
					{
						Utiles.SetDataConv( byBuf, this.pbyFaderMngNo[iBank, iLayer, iCh], ref index );
					}
				}
			}
		}
		
		/// <summary>
		/// Reads the fields after the table version (mirror of GetFieldsByte)
		/// </summary>
		protected override void SetFieldsRecvData( byte[] Recv, ref int iOffset )
		{
			for( int iBank = 0; iBank < BANK_MAX; iBank++ )
			{
				for( int iLayer = 0; iLayer < LAYER_MAX; iLayer++ )
				{
					for( int iCh = 0; iCh < CH_MAX; iCh++ )
					{
						Utiles.GetDataConv( Recv, ref this.pbyFaderMngNo[iBank, iLayer, iCh], ref iOffset );
					}
				}
			}
		}
	}
	#endregion
	
	#region NT110FaderMngTbl (C0)
	/// <summary>
	/// NT110 fader management table (C0): 128 fader slots (4 banks x 2 layers x 16 channels; the
	/// free-slot search runs 1..128). Slot numbers are 1-based in the B table.
	/// </summary>
	[Serializable]
	public class NT110FaderMngTbl : NT110VersionTbl<NT110FaderMngTbl>
	{
		public const int FADER_MNG_MAX = 128;
		
		/// <summary>ulTblVersion(8) + 128 slots.</summary>
		public static new readonly int DEF_TBL_SIZE = 8 + FADER_MNG_MAX * NT110FaderMngTag.SIZE;
		
		public NT110FaderMngTag[] oFaderMng = Utiles.AryNewer<NT110FaderMngTag>.NewArray(FADER_MNG_MAX);
		
		public static new NT110FaderMngTbl GetDefault()
		{
			NT110FaderMngTbl pVoidTbl = new NT110FaderMngTbl();
			pVoidTbl.ulTblVersion = 1;
			for( int i = 0; i < FADER_MNG_MAX; i++ )
			{
				pVoidTbl.oFaderMng[i] = NT110FaderMngTag.GetDefault();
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
			for( int i = 0; i < FADER_MNG_MAX; i++ )
			{
				this.oFaderMng[i].GetByte( ref byBuf, ref index );
			}
		}
		
		/// <summary>
		/// Reads the fields after the table version (mirror of GetFieldsByte)
		/// </summary>
		protected override void SetFieldsRecvData( byte[] Recv, ref int iOffset )
		{
			for( int i = 0; i < FADER_MNG_MAX; i++ )
			{
				this.oFaderMng[i].SetRecvData( Recv, ref iOffset );
			}
		}
	}
	#endregion
	
	#region NT110InputPathMngTbl (C1)
	/// <summary>
	/// NT110 input path management table (C1). An input fader refers to its entry through the
	/// 1-based byEntryNo of its C0 slot, so there is one entry for each of the 128 fader slots.
	/// </summary>
	[Serializable]
	public class NT110InputPathMngTbl : NT110VersionTbl<NT110InputPathMngTbl>
	{
		/// <summary>One entry per C0 fader slot (chosen; the code shows no other count).</summary>
		public const int INPUT_PATH_MAX = 128;
		
		/// <summary>ulTblVersion(8) + 128 entries.</summary>
		public static new readonly int DEF_TBL_SIZE = 8 + INPUT_PATH_MAX * NT110InputPathMngTag.SIZE;
		
		public NT110InputPathMngTag[] oInputPathMng = Utiles.AryNewer<NT110InputPathMngTag>.NewArray(INPUT_PATH_MAX);
		
		public static new NT110InputPathMngTbl GetDefault()
		{
			NT110InputPathMngTbl pVoidTbl = new NT110InputPathMngTbl();
			pVoidTbl.ulTblVersion = 1;
			for( int i = 0; i < INPUT_PATH_MAX; i++ )
			{
				pVoidTbl.oInputPathMng[i] = NT110InputPathMngTag.GetDefault();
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
			for( int i = 0; i < INPUT_PATH_MAX; i++ )
			{
				this.oInputPathMng[i].GetByte( ref byBuf, ref index );
			}
		}
		
		/// <summary>
		/// Reads the fields after the table version (mirror of GetFieldsByte)
		/// </summary>
		protected override void SetFieldsRecvData( byte[] Recv, ref int iOffset )
		{
			for( int i = 0; i < INPUT_PATH_MAX; i++ )
			{
				this.oInputPathMng[i].SetRecvData( Recv, ref iOffset );
			}
		}
	}
	#endregion
	
	#region NT110OutputDspMngTbl (C2)
	/// <summary>
	/// NT110 output DSP management table (C2): the master (bus kind 1), aux (bus kind 2, "master 2")
	/// and matrix (bus kind 3, "sum") buses, 1-based bus numbers = array index + 1.
	/// </summary>
	[Serializable]
	public class NT110OutputDspMngTbl : NT110VersionTbl<NT110OutputDspMngTbl>
	{
		/// <summary>Buses per kind (chosen; the classic table also has 8 per master group).</summary>
		public const int MASTER1_MAX = 8;
		public const int MASTER2_MAX = 8;
		public const int SUM_MAX = 8;
		
		/// <summary>ulTblVersion(8) + all buses.</summary>
		public static new readonly int DEF_TBL_SIZE = 8 + (MASTER1_MAX + MASTER2_MAX + SUM_MAX) * NT110OutputDspTag.SIZE;
		
		public NT110OutputDspTag[] oOutputDspMaster1 = Utiles.AryNewer<NT110OutputDspTag>.NewArray(MASTER1_MAX);
		public NT110OutputDspTag[] oOutputDspMaster2 = Utiles.AryNewer<NT110OutputDspTag>.NewArray(MASTER2_MAX);
		public NT110OutputDspTag[] oOutputDspSum = Utiles.AryNewer<NT110OutputDspTag>.NewArray(SUM_MAX);
		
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
			for( int i = 0; i < MASTER1_MAX; i++ )
			{
				this.oOutputDspMaster1[i].GetByte( ref byBuf, ref index );
			}
			for( int i = 0; i < MASTER2_MAX; i++ )
			{
				this.oOutputDspMaster2[i].GetByte( ref byBuf, ref index );
			}
			for( int i = 0; i < SUM_MAX; i++ )
			{
				this.oOutputDspSum[i].GetByte( ref byBuf, ref index );
			}
		}
		
		/// <summary>
		/// Reads the fields after the table version (mirror of GetFieldsByte)
		/// </summary>
		protected override void SetFieldsRecvData( byte[] Recv, ref int iOffset )
		{
			for( int i = 0; i < MASTER1_MAX; i++ )
			{
				this.oOutputDspMaster1[i].SetRecvData( Recv, ref iOffset );
			}
			for( int i = 0; i < MASTER2_MAX; i++ )
			{
				this.oOutputDspMaster2[i].SetRecvData( Recv, ref iOffset );
			}
			for( int i = 0; i < SUM_MAX; i++ )
			{
				this.oOutputDspSum[i].SetRecvData( Recv, ref iOffset );
			}
		}
	}
	#endregion
	
	#region NT110FaderGroupMngTbl (C3)
	/// <summary>
	/// NT110 fader group management table (C3): the cut-group setting of each of the 16 fader
	/// groups (indexed by group number - 1) and the moving-fader setting.
	/// </summary>
	[Serializable]
	public class NT110FaderGroupMngTbl : NT110VersionTbl<NT110FaderGroupMngTbl>
	{
		/// <summary>Fader groups 1..16 (as in the classic fader group table).</summary>
		public const int FADER_GROUP_MAX = 16;
		
		/// <summary>ulTblVersion(8) + byCutGroup(16) + byMovingFader(1).</summary>
		public static new readonly int DEF_TBL_SIZE = 8 + FADER_GROUP_MAX + 1;
		
		public byte[] byCutGroup = new byte[FADER_GROUP_MAX];
		public byte byMovingFader;
		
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
			Utiles.SetDataConv( byBuf, this.byCutGroup, ref index );
			Utiles.SetDataConv( byBuf, this.byMovingFader, ref index );
		}
		
		/// <summary>
		/// Reads the fields after the table version (mirror of GetFieldsByte)
		/// </summary>
		protected override void SetFieldsRecvData( byte[] Recv, ref int iOffset )
		{
			Utiles.GetDataConv( Recv, ref this.byCutGroup, ref iOffset );
			Utiles.GetDataConv( Recv, ref this.byMovingFader, ref iOffset );
		}
	}
	#endregion
	
	#region NT110OutputMatrixMngTbl (C4)
	/// <summary>
	/// NT110 output matrix management table (C4; the scene holds three of them and TableInfos sends
	/// 3 x DEF_TBL_SIZE). The program only exchanges and compares its version.
	/// </summary>
	[Serializable]
	public class NT110OutputMatrixMngTbl : NT110VersionTbl<NT110OutputMatrixMngTbl>
	{
	}
	#endregion
	
	#region NT110AuditionMngTbl (C5)
	/// <summary>
	/// NT110 audition management table (C5): the oscillator preset and destination selections and
	/// the two talkback presets, one byte per button row (rows M1, M2, ..., R at offsets 0..7).
	/// </summary>
	[Serializable]
	public class NT110AuditionMngTbl : NT110VersionTbl<NT110AuditionMngTbl>
	{
		/// <summary>Button rows per selection (the OSC/TB handlers address rows 0 to 7).</summary>
		public const int ROW_MAX = 8;
		
		/// <summary>ulTblVersion(8) + 4 selections of 8 bytes.</summary>
		public static new readonly int DEF_TBL_SIZE = 8 + ROW_MAX * 4;
		
		public byte[] byOscPresetSet1 = new byte[ROW_MAX];
		public byte[] byOscSel = new byte[ROW_MAX];
		public byte[] byTbPresetSet1 = new byte[ROW_MAX];
		public byte[] byTbPresetSet2 = new byte[ROW_MAX];
		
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
			Utiles.SetDataConv( byBuf, this.byOscPresetSet1, ref index );
			Utiles.SetDataConv( byBuf, this.byOscSel, ref index );
			Utiles.SetDataConv( byBuf, this.byTbPresetSet1, ref index );
			Utiles.SetDataConv( byBuf, this.byTbPresetSet2, ref index );
		}
		
		/// <summary>
		/// Reads the fields after the table version (mirror of GetFieldsByte)
		/// </summary>
		protected override void SetFieldsRecvData( byte[] Recv, ref int iOffset )
		{
			Utiles.GetDataConv( Recv, ref this.byOscPresetSet1, ref iOffset );
			Utiles.GetDataConv( Recv, ref this.byOscSel, ref iOffset );
			Utiles.GetDataConv( Recv, ref this.byTbPresetSet1, ref iOffset );
			Utiles.GetDataConv( Recv, ref this.byTbPresetSet2, ref iOffset );
		}
	}
	#endregion
	
	#region NT110DspComMngTbl (D1)
	/// <summary>
	/// NT110 DSP common management table (D1): total APFL / oscillator / talkback states shown in
	/// the toolbar and the six oscillator frequency settings (parameters 0x0B010001..6).
	/// </summary>
	[Serializable]
	public class NT110DspComMngTbl : NT110VersionTbl<NT110DspComMngTbl>
	{
		/// <summary>
		/// The oscillator frequency settings, one value per oscillator (index 0..5).
		/// </summary>
		[Serializable]
		public class OscFrequency : ByteArrayTag
		{
			/// <summary>Oscillators 1..6 (parameters 0x0B010001..0x0B010006).</summary>
			public const int SIZE = 6;
			
			public OscFrequency() : base(SIZE) { }
			
			/// <summary>Frequency setting of oscillator iIndex (0-based).</summary>
			public byte GetValue( int iIndex )
			{
				return this[iIndex];
			}
		}
		
		/// <summary>ulTblVersion(8) + 3 total states + 6 oscillator frequencies.</summary>
		public static new readonly int DEF_TBL_SIZE = 8 + 3 + OscFrequency.SIZE;
		
		/// <summary>APFL total state; bit 0 set = state 1 of the toolbar icon, other bits = state 2.</summary>
		public byte byApflTotalStatus;
		/// <summary>Oscillator total state; non-zero = on.</summary>
		public byte byOscTotalStatus;
		/// <summary>Talkback total state; non-zero = on.</summary>
		public byte byTbTotalStatus;
		public OscFrequency byOsc = new OscFrequency();
		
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
			Utiles.SetDataConv( byBuf, this.byApflTotalStatus, ref index );
			Utiles.SetDataConv( byBuf, this.byOscTotalStatus, ref index );
			Utiles.SetDataConv( byBuf, this.byTbTotalStatus, ref index );
			this.byOsc.GetByte( ref byBuf, ref index );
		}
		
		/// <summary>
		/// Reads the fields after the table version (mirror of GetFieldsByte)
		/// </summary>
		protected override void SetFieldsRecvData( byte[] Recv, ref int iOffset )
		{
			Utiles.GetDataConv( Recv, ref this.byApflTotalStatus, ref iOffset );
			Utiles.GetDataConv( Recv, ref this.byOscTotalStatus, ref iOffset );
			Utiles.GetDataConv( Recv, ref this.byTbTotalStatus, ref iOffset );
			this.byOsc.SetRecvData( Recv, ref iOffset );
		}
	}
	#endregion
	
	#region NT110DspMngTbl (D2)
	/// <summary>
	/// NT110 DSP management table (D2): one entry per DSP port, indexed [DSP table, port] with the
	/// 1-based DSP processing number (Category2Tag byType, byDetails) minus 1. The same DSP
	/// processing numbers address the classic Scene.DspMngTbls (10 tables of 128 ports), so the
	/// table has the same shape.
	/// </summary>
	[Serializable]
	public class NT110DspMngTbl : NT110VersionTbl<NT110DspMngTbl>
	{
		/// <summary>DSP tables (as Scene.DspMngTbls).</summary>
		public const int DSP_MAX = 10;
		/// <summary>Ports per DSP table (as DspMngTbl.poDspCtlData).</summary>
		public const int PORT_MAX = 128;
		
		/// <summary>ulTblVersion(8) + 10 x 128 ports.</summary>
		public static new readonly int DEF_TBL_SIZE = 8 + DSP_MAX * PORT_MAX * NT110DspCtlDataTag.SIZE;
		
		public NT110DspCtlDataTag[,] poDspCtlData = Utiles.AryNewer<NT110DspCtlDataTag>.NewArray(DSP_MAX, PORT_MAX);
		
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
			for( int i = 0; i < DSP_MAX; i++ )
			{
				for( int j = 0; j < PORT_MAX; j++ )
				{
					this.poDspCtlData[i, j].GetByte( ref byBuf, ref index );
				}
			}
		}
		
		/// <summary>
		/// Reads the fields after the table version (mirror of GetFieldsByte)
		/// </summary>
		protected override void SetFieldsRecvData( byte[] Recv, ref int iOffset )
		{
			for( int i = 0; i < DSP_MAX; i++ )
			{
				for( int j = 0; j < PORT_MAX; j++ )
				{
					this.poDspCtlData[i, j].SetRecvData( Recv, ref iOffset );
				}
			}
		}
	}
	#endregion
	
	#region NT110IoMngTbl (D3)
	/// <summary>
	/// NT110 IO management table (D3; the scene holds three of them and TableInfos sends
	/// 3 x DEF_TBL_SIZE). The program only exchanges and compares its version.
	/// </summary>
	[Serializable]
	public class NT110IoMngTbl : NT110VersionTbl<NT110IoMngTbl>
	{
	}
	#endregion
	
	#region NT110MoniMngTbl (D4)
	/// <summary>
	/// NT110 monitor management table (D4). The program only exchanges and compares its version.
	/// </summary>
	[Serializable]
	public class NT110MoniMngTbl : NT110VersionTbl<NT110MoniMngTbl>
	{
	}
	#endregion
	
	#region NT110IoSlotTbl (F)
	/// <summary>
	/// NT110 IO slot table (F). The program only exchanges and compares its version.
	/// </summary>
	[Serializable]
	public class NT110IoSlotTbl : NT110VersionTbl<NT110IoSlotTbl>
	{
	}
	#endregion
	
	#region NT110ProgramPropertyTbl (P)
	/// <summary>
	/// NT110 program property table (P): the power, sync and cascade settings shown in the
	/// toolbar.
	/// </summary>
	[Serializable]
	public class NT110ProgramPropertyTbl : NT110VersionTbl<NT110ProgramPropertyTbl>
	{
		/// <summary>ulTblVersion(8) + 5 settings.</summary>
		public static new readonly int DEF_TBL_SIZE = 8 + 5;
		
		/// <summary>AC power alarm; 0 = disabled (the AC alarm bit is then masked).</summary>
		public byte byAcPowerAlarm;
		/// <summary>DC power alarm; 0 = disabled (the DC alarm bit is then masked).</summary>
		public byte byDcPowerAlarm;
		/// <summary>DC input voltage mode, used to grade the DC power level.</summary>
		public byte byDcInputVoltage;
		/// <summary>Sync source: 0 INT, 1 VIDEO, 2 WORD, 3 AES3, 4 SLOT1, 5 SLOT2.</summary>
		public byte bySyncParam;
		/// <summary>Cascade: 1 = slave, 2 = master, other = none.</summary>
		public byte byCascade;
		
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
			Utiles.SetDataConv( byBuf, this.byAcPowerAlarm, ref index );
			Utiles.SetDataConv( byBuf, this.byDcPowerAlarm, ref index );
			Utiles.SetDataConv( byBuf, this.byDcInputVoltage, ref index );
			Utiles.SetDataConv( byBuf, this.bySyncParam, ref index );
			Utiles.SetDataConv( byBuf, this.byCascade, ref index );
		}
		
		/// <summary>
		/// Reads the fields after the table version (mirror of GetFieldsByte)
		/// </summary>
		protected override void SetFieldsRecvData( byte[] Recv, ref int iOffset )
		{
			Utiles.GetDataConv( Recv, ref this.byAcPowerAlarm, ref iOffset );
			Utiles.GetDataConv( Recv, ref this.byDcPowerAlarm, ref iOffset );
			Utiles.GetDataConv( Recv, ref this.byDcInputVoltage, ref iOffset );
			Utiles.GetDataConv( Recv, ref this.bySyncParam, ref iOffset );
			Utiles.GetDataConv( Recv, ref this.byCascade, ref iOffset );
		}
	}
	#endregion
}
//【NT110 scene tables】ここまで
