using System;
using MixingConsole.Common;

//【Program / scene / preset property tables】ここから
// ProgramPropertyTbl, ScenePropertyTbl and PresetListTbl (TableData.*.Property and
// *PresetProgram). DiffDetector compares the Main and Router copies field by field and computes
// each field's byte offset as it walks them, so ToByte writes the fields in exactly that order,
// unused bytes included.
namespace MixingConsole.Data
{
	#region PrgPropertyTag
	/// <summary>
	/// Properties of one program: format versions, the versions of the six setup tables, program
	/// and switch protection, and the fixed-length protect password, title, creation and save
	/// date/time and comment. 222 bytes; used by ProgramPropertyTbl and, per preset, by
	/// PresetListTbl.
	/// </summary>
	[Serializable]
	public class PrgPropertyTag
	{
		private Logger poLogger = Logger.GetInstance();
		
		/// <summary>
		/// Versions of the six setup tables, in the order ConfSys, ConfCons, SrcSys, SrcCons,
		/// DefParamSys, DefParamCons.
		/// </summary>
		[Serializable]
		public class SetupDataVersion
		{
			/// <summary>Number of setup tables.</summary>
			public const int COUNT = 6;
			/// <summary>6 x 16-bit versions.</summary>
			public const int SIZE = COUNT * 2;
			
			private ushort[] pushVersion = new ushort[COUNT];
			
			public ushort this[int index]
			{
				get
				{
					return pushVersion[index];
				}
				set
				{
					pushVersion[index] = value;
				}
			}
			
			/// <summary>
			/// Returns a copy of the six versions.
			/// </summary>
			public ushort[] ToArray()
			{
				return (ushort[])(pushVersion.Clone());
			}
			
			public void GetByte( ref byte[] buf, ref int index )
			{
				Utiles.SetDataConv( buf, this.pushVersion, ref index );
			}
			
			public void SetRecvData( byte[] recv, ref int index )
			{
				for( int i = 0; i < COUNT; i++ )
				{
					Utiles.GetDataConv( recv, ref this.pushVersion[i], ref index );
				}
			}
		}
		
		private const int PASSWORD_LEN = 18;
		private const int TITLE_LEN = 18;
		private const int DATE_TIME_LEN = 20;
		private const int COMMENT_LEN = 130;
		
		/// <summary>
		/// byPrgFormatVersion(1) + bySetupFormatVersion(1) + shSetupDataVersion(12) +
		/// byPrgProtect(1) + bySwProtect(1) + password(18) + title(18) + creation(20) + save(20)
		/// + comment(130) = 222.
		/// </summary>
		public const int SIZE = 1 + 1 + SetupDataVersion.SIZE + 1 + 1 + PASSWORD_LEN + TITLE_LEN + DATE_TIME_LEN * 2 + COMMENT_LEN;
		
		public byte byPrgFormatVersion;
		public byte bySetupFormatVersion;
		public SetupDataVersion shSetupDataVersion = new SetupDataVersion();
		/// <summary>0 = unprotected, 1 = protected without password, 2 = protected with password.</summary>
		public byte byPrgProtect;
		public byte bySwProtect;
		
		private char[] pcProtectPassword = new char[PASSWORD_LEN];
		private char[] pcTitle = new char[TITLE_LEN];
		private char[] pcCreationDateTime = new char[DATE_TIME_LEN];
		private char[] pcSaveDateTime = new char[DATE_TIME_LEN];
		private char[] pcComment = new char[COMMENT_LEN];
		
		public static PrgPropertyTag GetDefault()
		{
			return new PrgPropertyTag();
		}
		
		public string GetProtectPassword()
		{
			return DataUtility.ConvCharArayToString( this.pcProtectPassword );
		}
		
		/// <summary>
		/// Stores the password fitted to its 18-character slot.
		/// </summary>
		public void SetProtectPassword( string asValue )
		{
			this.pcProtectPassword = DataUtility.SetCharName( asValue, PASSWORD_LEN );
		}
		
		public string GetTitle()
		{
			return DataUtility.ConvCharArayToString( this.pcTitle );
		}
		
		public string GetCreationDateTime()
		{
			return DataUtility.ConvCharArayToString( this.pcCreationDateTime );
		}
		
		public string GetSaveDateTime()
		{
			return DataUtility.ConvCharArayToString( this.pcSaveDateTime );
		}
		
		public string GetComment()
		{
			return DataUtility.ConvCharArayToString( this.pcComment );
		}
		
		public void GetByte( ref byte[] buf, ref int index )
		{
			try
			{
				Utiles.SetDataConv( buf, this.byPrgFormatVersion, ref index );
				Utiles.SetDataConv( buf, this.bySetupFormatVersion, ref index );
				this.shSetupDataVersion.GetByte( ref buf, ref index );
				Utiles.SetDataConv( buf, this.byPrgProtect, ref index );
				Utiles.SetDataConv( buf, this.bySwProtect, ref index );
				Utiles.SetDataConv( buf, this.pcProtectPassword, ref index );
				Utiles.SetDataConv( buf, this.pcTitle, ref index );
				Utiles.SetDataConv( buf, this.pcCreationDateTime, ref index );
				Utiles.SetDataConv( buf, this.pcSaveDateTime, ref index );
				Utiles.SetDataConv( buf, this.pcComment, ref index );
			}
			catch( Exception oExc )
			{
				poLogger.Error( "ERROR! PrgPropertyTag.GetByte", oExc );
				throw;
			}
		}
		
		public void SetRecvData( byte[] recv, ref int index )
		{
			try
			{
				Utiles.GetDataConv( recv, ref this.byPrgFormatVersion, ref index );
				Utiles.GetDataConv( recv, ref this.bySetupFormatVersion, ref index );
				this.shSetupDataVersion.SetRecvData( recv, ref index );
				Utiles.GetDataConv( recv, ref this.byPrgProtect, ref index );
				Utiles.GetDataConv( recv, ref this.bySwProtect, ref index );
				Utiles.GetDataConv( recv, ref this.pcProtectPassword, ref index );
				Utiles.GetDataConv( recv, ref this.pcTitle, ref index );
				Utiles.GetDataConv( recv, ref this.pcCreationDateTime, ref index );
				Utiles.GetDataConv( recv, ref this.pcSaveDateTime, ref index );
				Utiles.GetDataConv( recv, ref this.pcComment, ref index );
			}
			catch( Exception oExc )
			{
				poLogger.Error( "ERROR! PrgPropertyTag.SetRecvData", oExc );
				throw;
			}
		}
	}
	#endregion
	
	#region ProgramPropertyTbl
	/// <summary>
	/// Program property table (MainProgramData.Property.ProgramPropertyTbl). Layout as walked by
	/// DiffDetector.CheckProgramProperty:
	/// version(2) @0, oPrgProperty(222) @2, current/next scene, store mode, console mode @224-227,
	/// oPrgResource(8) @228, 5 user meter patterns (106 each) @236, byIsolate(1800) @766,
	/// byConsoleLock @2566, one reserve byte @2567; 2568 bytes.
	/// </summary>
	[Serializable]
	public class ProgramPropertyTbl : ClassicTableData
	{
		#region nested tags
		/// <summary>
		/// Program resource information: 8 bytes compared and sent byte by byte.
		/// </summary>
		[Serializable]
		public class PrgResourceTag : ByteArrayTag
		{
			public const int SIZE = 8;
			
			public PrgResourceTag() : base(SIZE) { }
		}
		
		/// <summary>
		/// Input meter selection of a normal meter (4 bytes).
		/// </summary>
		[Serializable]
		public class InputMeterTag : ByteArrayTag
		{
			public const int SIZE = 4;
			
			public InputMeterTag() : base(SIZE) { }
		}
		
		/// <summary>
		/// Bus meter selection (2 bytes), used by the normal meters and by the pattern's bus and
		/// dual bus meters.
		/// </summary>
		[Serializable]
		public class BusMeterTag : ByteArrayTag
		{
			public const int SIZE = 2;
			
			public BusMeterTag() : base(SIZE) { }
		}
		
		/// <summary>
		/// One normal meter of a user meter pattern: type(1), unused(1), input meter(4),
		/// bus meter(2), unused(1), other meter(1) = 10 bytes.
		/// </summary>
		[Serializable]
		public class NormalMeterTag
		{
			public const int SIZE = 1 + 1 + InputMeterTag.SIZE + BusMeterTag.SIZE + 1 + 1;
			
			public byte byMeterType;
			public byte byReserve1;
			public InputMeterTag oInputMeter = new InputMeterTag();
			public BusMeterTag oBusMeter = new BusMeterTag();
			public byte byReserve2;
			public byte byOtherMeter;
			
			public void GetByte( ref byte[] buf, ref int index )
			{
				Utiles.SetDataConv( buf, this.byMeterType, ref index );
				Utiles.SetDataConv( buf, this.byReserve1, ref index );
				this.oInputMeter.GetByte( ref buf, ref index );
				this.oBusMeter.GetByte( ref buf, ref index );
				Utiles.SetDataConv( buf, this.byReserve2, ref index );
				Utiles.SetDataConv( buf, this.byOtherMeter, ref index );
			}
			
			public void SetRecvData( byte[] recv, ref int index )
			{
				Utiles.GetDataConv( recv, ref this.byMeterType, ref index );
				Utiles.GetDataConv( recv, ref this.byReserve1, ref index );
				this.oInputMeter.SetRecvData( recv, ref index );
				this.oBusMeter.SetRecvData( recv, ref index );
				Utiles.GetDataConv( recv, ref this.byReserve2, ref index );
				Utiles.GetDataConv( recv, ref this.byOtherMeter, ref index );
			}
		}
		
		/// <summary>
		/// One user meter pattern: meter type(1), dual bus meter on/off(1), bus meter(2),
		/// 10 normal meters(100), dual bus meter(2) = 106 bytes. The dual bus meter comes after
		/// the normal meters.
		/// </summary>
		[Serializable]
		public class UserMeterPtnTag
		{
			public const int NORMAL_METER_MAX = 10;
			public const int SIZE = 1 + 1 + BusMeterTag.SIZE + NORMAL_METER_MAX * NormalMeterTag.SIZE + BusMeterTag.SIZE;
			
			public byte byUserMeterType;
			public byte byDualBusMeterOnOff;
			public BusMeterTag oBusMeter = new BusMeterTag();
			public NormalMeterTag[] oNormalMeter = Utiles.AryNewer<NormalMeterTag>.NewArray(NORMAL_METER_MAX);
			public BusMeterTag oDualBusMeter = new BusMeterTag();
			
			public void GetByte( ref byte[] buf, ref int index )
			{
				Utiles.SetDataConv( buf, this.byUserMeterType, ref index );
				Utiles.SetDataConv( buf, this.byDualBusMeterOnOff, ref index );
				this.oBusMeter.GetByte( ref buf, ref index );
				for( int i = 0; i < NORMAL_METER_MAX; i++ )
				{
					this.oNormalMeter[i].GetByte( ref buf, ref index );
				}
				this.oDualBusMeter.GetByte( ref buf, ref index );
			}
			
			public void SetRecvData( byte[] recv, ref int index )
			{
				Utiles.GetDataConv( recv, ref this.byUserMeterType, ref index );
				Utiles.GetDataConv( recv, ref this.byDualBusMeterOnOff, ref index );
				this.oBusMeter.SetRecvData( recv, ref index );
				for( int i = 0; i < NORMAL_METER_MAX; i++ )
				{
					this.oNormalMeter[i].SetRecvData( recv, ref index );
				}
				this.oDualBusMeter.SetRecvData( recv, ref index );
			}
		}
		#endregion
		
		/// <summary>User meter patterns 1..5.</summary>
		public const int USER_METER_PTN_MAX = 5;
		/// <summary>Isolate flag per fader 1..1800.</summary>
		public const int ISOLATE_MAX = 1800;
		
		/// <summary>2568 bytes (see the class summary).</summary>
		public static readonly int DEF_TBL_SIZE = 2 + PrgPropertyTag.SIZE + 4 + PrgResourceTag.SIZE
			+ USER_METER_PTN_MAX * UserMeterPtnTag.SIZE + ISOLATE_MAX + 1 + 1;
		
		public PrgPropertyTag oPrgProperty = new PrgPropertyTag();
		public byte byCurrentSceneNo;
		public byte byNextSceneNo;
		public byte byStoreMode;
		/// <summary>Console mode (CONSOLE_MODE).</summary>
		public byte byConsoleMode;
		public PrgResourceTag oPrgResource = new PrgResourceTag();
		public UserMeterPtnTag[] oUserMeterPtn = Utiles.AryNewer<UserMeterPtnTag>.NewArray(USER_METER_PTN_MAX);
		/// <summary>Isolate flag of each fader, indexed by fader management index.</summary>
		public byte[] byIsolate = new byte[ISOLATE_MAX];
		public byte byConsoleLock;
		/// <summary>Trailing unused byte.</summary>
		public byte byReserve;
		
		public static ProgramPropertyTbl GetDefault()
		{
			ProgramPropertyTbl pVoidTbl = new ProgramPropertyTbl();
			pVoidTbl.pshTblVersion = 1;
			pVoidTbl.oPrgProperty = PrgPropertyTag.GetDefault();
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
			this.oPrgProperty.GetByte( ref byBuf, ref index );
			Utiles.SetDataConv( byBuf, this.byCurrentSceneNo, ref index );
			Utiles.SetDataConv( byBuf, this.byNextSceneNo, ref index );
			Utiles.SetDataConv( byBuf, this.byStoreMode, ref index );
			Utiles.SetDataConv( byBuf, this.byConsoleMode, ref index );
			this.oPrgResource.GetByte( ref byBuf, ref index );
			for( int i = 0; i < USER_METER_PTN_MAX; i++ )
			{
				this.oUserMeterPtn[i].GetByte( ref byBuf, ref index );
			}
			Utiles.SetDataConv( byBuf, this.byIsolate, ref index );
			Utiles.SetDataConv( byBuf, this.byConsoleLock, ref index );
			Utiles.SetDataConv( byBuf, this.byReserve, ref index );
		}
		
		/// <summary>
		/// Reads the fields after the table version (mirror of GetFieldsByte)
		/// </summary>
		protected override void SetFieldsRecvData( byte[] Recv, ref int iOffset )
		{
			this.oPrgProperty.SetRecvData( Recv, ref iOffset );
			Utiles.GetDataConv( Recv, ref this.byCurrentSceneNo, ref iOffset );
			Utiles.GetDataConv( Recv, ref this.byNextSceneNo, ref iOffset );
			Utiles.GetDataConv( Recv, ref this.byStoreMode, ref iOffset );
			Utiles.GetDataConv( Recv, ref this.byConsoleMode, ref iOffset );
			this.oPrgResource.SetRecvData( Recv, ref iOffset );
			for( int i = 0; i < USER_METER_PTN_MAX; i++ )
			{
				this.oUserMeterPtn[i].SetRecvData( Recv, ref iOffset );
			}
			Utiles.GetDataConv( Recv, ref this.byIsolate, ref iOffset );
			Utiles.GetDataConv( Recv, ref this.byConsoleLock, ref iOffset );
			Utiles.GetDataConv( Recv, ref this.byReserve, ref iOffset );
		}
	}
	#endregion
	
	#region ScenePropertyTbl
	/// <summary>
	/// Scene property table (MainProgramData.Property.ScenePropertyTbl). Layout as walked by
	/// DiffDetector.CheckSceneProperty: version(2) @0, bySceneEntry(99) @2, one unused byte @101,
	/// 99 scene properties of 190 bytes @102; 18912 bytes.
	/// </summary>
	[Serializable]
	public class ScenePropertyTbl : ClassicTableData
	{
		/// <summary>
		/// Properties of one scene: protection, unused byte, title(18), creation and save
		/// date/time (20 each) and comment(130) = 190 bytes.
		/// </summary>
		[Serializable]
		public class ScenePropertyTag
		{
			private const int TITLE_LEN = 18;
			private const int DATE_TIME_LEN = 20;
			private const int COMMENT_LEN = 130;
			
			public const int SIZE = 1 + 1 + TITLE_LEN + DATE_TIME_LEN * 2 + COMMENT_LEN;
			
			public byte bySceneProtect;
			public byte byReserve;
			
			private char[] pcTitle = new char[TITLE_LEN];
			private char[] pcCreationDateTime = new char[DATE_TIME_LEN];
			private char[] pcSaveDateTime = new char[DATE_TIME_LEN];
			private char[] pcComment = new char[COMMENT_LEN];
			
			public string GetTitle()
			{
				return DataUtility.ConvCharArayToString( this.pcTitle );
			}
			
			public string GetCreationDateTime()
			{
				return DataUtility.ConvCharArayToString( this.pcCreationDateTime );
			}
			
			public string GetSaveDateTime()
			{
				return DataUtility.ConvCharArayToString( this.pcSaveDateTime );
			}
			
			public string GetComment()
			{
				return DataUtility.ConvCharArayToString( this.pcComment );
			}
			
			public void GetByte( ref byte[] buf, ref int index )
			{
				Utiles.SetDataConv( buf, this.bySceneProtect, ref index );
				Utiles.SetDataConv( buf, this.byReserve, ref index );
				Utiles.SetDataConv( buf, this.pcTitle, ref index );
				Utiles.SetDataConv( buf, this.pcCreationDateTime, ref index );
				Utiles.SetDataConv( buf, this.pcSaveDateTime, ref index );
				Utiles.SetDataConv( buf, this.pcComment, ref index );
			}
			
			public void SetRecvData( byte[] recv, ref int index )
			{
				Utiles.GetDataConv( recv, ref this.bySceneProtect, ref index );
				Utiles.GetDataConv( recv, ref this.byReserve, ref index );
				Utiles.GetDataConv( recv, ref this.pcTitle, ref index );
				Utiles.GetDataConv( recv, ref this.pcCreationDateTime, ref index );
				Utiles.GetDataConv( recv, ref this.pcSaveDateTime, ref index );
				Utiles.GetDataConv( recv, ref this.pcComment, ref index );
			}
		}
		
		/// <summary>Scenes 1..99.</summary>
		public const int SCENE_MAX = 99;
		
		/// <summary>2 + 99 + 1 + 99 x 190 = 18912 bytes.</summary>
		public static readonly int DEF_TBL_SIZE = 2 + SCENE_MAX + 1 + SCENE_MAX * ScenePropertyTag.SIZE;
		
		/// <summary>
		/// Scene entry list: display position i holds the 1-based number of the stored scene
		/// (1..99); 0 or a larger value = no scene at that position.
		/// </summary>
		public byte[] bySceneEntry = new byte[SCENE_MAX];
		/// <summary>Unused byte after the entry list.</summary>
		public byte byReserve;
		/// <summary>Scene properties, indexed by scene number - 1.</summary>
		public ScenePropertyTag[] oSceneProperty = Utiles.AryNewer<ScenePropertyTag>.NewArray(SCENE_MAX);
		
		public static ScenePropertyTbl GetDefault()
		{
			ScenePropertyTbl pVoidTbl = new ScenePropertyTbl();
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
			Utiles.SetDataConv( byBuf, this.bySceneEntry, ref index );
			Utiles.SetDataConv( byBuf, this.byReserve, ref index );
			for( int i = 0; i < SCENE_MAX; i++ )
			{
				this.oSceneProperty[i].GetByte( ref byBuf, ref index );
			}
		}
		
		/// <summary>
		/// Reads the fields after the table version (mirror of GetFieldsByte)
		/// </summary>
		protected override void SetFieldsRecvData( byte[] Recv, ref int iOffset )
		{
			Utiles.GetDataConv( Recv, ref this.bySceneEntry, ref iOffset );
			Utiles.GetDataConv( Recv, ref this.byReserve, ref iOffset );
			for( int i = 0; i < SCENE_MAX; i++ )
			{
				this.oSceneProperty[i].SetRecvData( Recv, ref iOffset );
			}
		}
	}
	#endregion
	
	#region PresetListTbl
	/// <summary>
	/// Preset program list (MainPresetProgram / RouterPresetProgram .PresetListTbl). Layout as
	/// walked by DiffDetector.CheckPresetProgram: version(2) @0, byEntryInfo(100) @2, 100 program
	/// properties of 222 bytes @102 (the unused byte before the password is bySwProtect);
	/// 22302 bytes.
	/// </summary>
	[Serializable]
	public class PresetListTbl : ClassicTableData
	{
		/// <summary>Preset programs 1..100.</summary>
		public const int PRESET_MAX = 100;
		
		/// <summary>2 + 100 + 100 x 222 = 22302 bytes.</summary>
		public static readonly int DEF_TBL_SIZE = 2 + PRESET_MAX + PRESET_MAX * PrgPropertyTag.SIZE;
		
		/// <summary>
		/// Entry list: list position j holds the 1-based number of the preset program shown
		/// there; 0 = empty position.
		/// </summary>
		public byte[] byEntryInfo = new byte[PRESET_MAX];
		/// <summary>Program properties, indexed by preset program number - 1.</summary>
		public PrgPropertyTag[] oPrgProperty = Utiles.AryNewer<PrgPropertyTag>.NewArray(PRESET_MAX);
		
		public static PresetListTbl GetDefault()
		{
			PresetListTbl pVoidTbl = new PresetListTbl();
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
			Utiles.SetDataConv( byBuf, this.byEntryInfo, ref index );
			for( int i = 0; i < PRESET_MAX; i++ )
			{
				this.oPrgProperty[i].GetByte( ref byBuf, ref index );
			}
		}
		
		/// <summary>
		/// Reads the fields after the table version (mirror of GetFieldsByte)
		/// </summary>
		protected override void SetFieldsRecvData( byte[] Recv, ref int iOffset )
		{
			Utiles.GetDataConv( Recv, ref this.byEntryInfo, ref iOffset );
			for( int i = 0; i < PRESET_MAX; i++ )
			{
				this.oPrgProperty[i].SetRecvData( Recv, ref iOffset );
			}
		}
	}
	#endregion
}
//【Program / scene / preset property tables】ここまで
