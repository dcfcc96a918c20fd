/*
 * Models a mixing console's binary message data. A static firmware version table keeps one grid of
 * units per router. SetSendParams records which router and unit ID a request is for, and
 * GetRecvData decodes that ID to pick the grid cell that parses the response. CheckNotSameVersoins
 * then flags version entries that disagree across the grid. Command classes either build 8-byte
 * frames or read fixed field sequences from a received buffer. The I/O management and console
 * common tables write to fixed-size buffers and read back in the same field order, so the two
 * methods of each pair must change together.
 */
using System;
using System.Collections.Generic;
using MixingConsole.Common;

//【FirmVersionTable】ここから
namespace MixingConsole.Data
{
	/// <summary>
	/// All state here is static and shared by every caller: the per-router tables, the request ID
	/// list and the parameters saved by SetSendParams.
	/// </summary>
	public class FirmVersionTable
	{
	/// <summary>
	/// One ID/number pair read from a response. verDiffFlag starts false and only
	/// CheckNotSameVersoins sets it.
	/// </summary>
	public class VerElement
	{
		public ushort	verID;
		public ushort	verNum;
		public bool		verDiffFlag;
		
		public VerElement( ushort verID, ushort verNum )
		{
			this.verID	= verID;
			this.verNum	= verNum;
			this.verDiffFlag = false;
		}
	}
	
	/// <summary>
	/// One cell of the version grid. Both fields stay unset until GetRecvData runs, so GetElement
	/// can return null.
	/// </summary>
	public class VerUnit
	{
		private bool	effectiveFlag;	// この要素が有効か
		private List<VerElement> verEle;		// この要素の詳細
		
		public bool GetEffectiveFlag()
		{
			return effectiveFlag;
		}
		public List<VerElement> GetElement()
		{
			return verEle;
		}
		
		/// <summary>
		/// Reads a uint count, then that many pairs of ushorts (ID, number). With a 20-byte buffer
		/// and the offset at 8 after the count, 12 bytes remain, so at most 3 pairs are accepted. A
		/// larger count makes the method return with no elements.
		/// </summary>
		public void GetRecvData( byte[] Recv, int iOffset )
		{
			uint	wVerEle	= 0;
			ushort	wVerID	= 0;
			ushort	wVerNum	= 0;
			
			// Resets before parsing, so an early return leaves an empty unit that is not effective
			// instead of keeping data from an earlier response.
			effectiveFlag = false;
			verEle = new List<VerElement>();
			
			// iOffset is a by-value parameter, so advancing it here never moves the caller's
			// offset.
			Utiles.GetDataConv( Recv, ref wVerEle, ref iOffset );
			
			// 要素数は受信データの残りサイズ(1要素 = ID + 番号)を超えない
			if( iOffset > Recv.Length
			||  wVerEle > (uint)((Recv.Length - iOffset) / (sizeof(ushort) * 2)) )
			{
				return;
			}
						
			for( uint cnt = 0; cnt < wVerEle; cnt++ )
			{
				Utiles.GetDataConv( Recv, ref wVerID,  ref iOffset );
				Utiles.GetDataConv( Recv, ref wVerNum, ref iOffset );
	
				verEle.Add( new VerElement( wVerID, wVerNum ) );
				
				// A unit is effective once any element has a nonzero number. A unit whose numbers
				// are all zero keeps its elements but stays not effective.
				if( wVerNum != 0 )
					effectiveFlag = true;
			}
		}
	}
	
	// ファーム・バージョン・テーブル
	public class FirmVersionData
	{
		// VerUnit配列へのポインタの配列
		public VerUnit[][,] stVerTable = new VerUnit[][,]
		{
			new VerUnit[1, 2         ],	// ルータ
			new VerUnit[2, 16        ],	// I/Oカード
			new VerUnit[5, 2         ],	// DSP
			new VerUnit[20, 8        ],	// I/O拡張
			new VerUnit[2, 1         ]	// DRU
		};
	}
	
	/// <summary>
	/// Sizes poFirmVersionData, so the valid router indexes are 0 and 1.
	/// </summary>
	public const int FV_ROUTER_MAX   = 2;
	public const int FV_IF_CARD_MAX  = 2;
	public const int FV_IO_CARD_MAX  = 14;	// I/OUnit
	public const int FV_IO_CASCADE_MAX    = 8;
	public const int FV_DSP_MODULE_MAX    = 5;
	public const int FV_DSP_UNIT_MAX      = 2;	// DspUnit
	public const int FV_DRU_MODULE_MAX    = 2;
	public const int FV_DRU_UNIT_MAX      = 1;	// DruUnit
	
	
	
	/// <summary>
	/// Filled once by InitRequestUnitArray, in the order router, I/O card, DSP, I/O expansion, DRU.
	/// </summary>
	public static ushort[] requestUnitArray;	// リクエストユニットID・リスト(要求順序通り)
	
	
	/// <summary>
	/// Null until InitFirmVersionData first runs. After that it holds one table per router.
	/// </summary>
	private static FirmVersionData[] poFirmVersionData;
	
	/// <summary>
	/// Indexes the array directly, so the router must be 0 or 1 and InitFirmVersionData must
	/// already have run.
	/// </summary>
	public static FirmVersionData GetFirmVersionData( int n_rtr )
	{
		return poFirmVersionData[n_rtr];
	}
	
	/// <summary>
	/// Set only by SetSendParams. It decides which router's table GetRecvData fills.
	/// </summary>
	private static int requestRouter { get; set; }
	
	public static FirmVersionData GetCurrentFirmVersionData()
	{
		return GetFirmVersionData( requestRouter );
	}
		
	//---------------------------------------
	// リクエストコマンド送信用データ
	//---------------------------------------
	private static ushort savedRequestUnitID = 0;
	
	/// <summary>
	/// Must be called before the matching response is handled, because GetRecvData reads both saved
	/// values to choose where the data goes.
	/// </summary>
	public static void SetSendParams( int router, ushort requestID )
	{
		requestRouter   = router;
		savedRequestUnitID = requestID;
	}
	
	//---------------------------------------
	// 応答コマンドを受信した時点での、「ルータ」と「リクエストユニットID」とは限らない
	//---------------------------------------
	public static ushort GetRequestUnitID()
	{
		return savedRequestUnitID;
	}
	
	// =============== 応答コマンドの処理 ===============
	public static void GetRecvData( byte[] Recv, ref int iOffset )
	{
		//※とりあえず、最上位ユニットIDに対する処理を行う。
		uint 	uiVerMjr	= (uint)(savedRequestUnitID % 100);
		// The last two digits give uiVerMjr and the hundreds pair gives uiVerMnr. For example,
		// 20216 gives uiVerMjr 16 and uiVerMnr 2.
		uint 	uiVerMnr	= (uint)((savedRequestUnitID / 100) % 100);
		bool	bRegistered = false;
		
		VerUnit oVerUnit	= null;
		
		FirmVersionData	oDevice = GetCurrentFirmVersionData();
		
		// The ten-thousands digit selects the unit type and the row of stVerTable.
		switch( savedRequestUnitID / 10000 )
		{
			case 1:	// ルータ
				// Router IDs use only the last two digits. 10002 gives uiVerMjr 2 and cell [0,1].
				if( 0 < uiVerMjr && uiVerMjr <= 2 )
				{
					oVerUnit = oDevice.stVerTable[0][ 0, uiVerMjr-1 ];
				}
				break;
				
			case 2:	// I/Oカード
				if( 0 < uiVerMnr && uiVerMnr <= 2 
				&&  0 < uiVerMjr && uiVerMjr <= 16  )
				{
					// 20216 passes both range checks and maps to cell [1,15]. 20316 fails the
					// uiVerMnr range and is logged.
					oVerUnit = oDevice.stVerTable[1][ uiVerMnr-1, uiVerMjr-1] ;
				}
				break;

			case 3:	// DSP
				if( 0 < uiVerMnr && uiVerMnr <= 5 
				&&  0 < uiVerMjr && uiVerMjr <= 2  )
				{
					// DSP cell [module-1, unit-1] within the 5×2 grid. For example, 30502 maps to
					// [4,1].
					oVerUnit = oDevice.stVerTable[2][ uiVerMnr-1, uiVerMjr-1] ;
				}
				break;

			case 4:	// I/O拡張
				if( 0 < uiVerMnr && uiVerMnr <= 20 
				&&  0 < uiVerMjr && uiVerMjr <= 8  )
				{
					// I/O expansion uses the 20×8 grid. 42008 maps to the last cell, [19,7].
					oVerUnit = oDevice.stVerTable[3][ uiVerMnr-1, uiVerMjr-1] ;
				}
				break;
				
			case 6:	// DRU
				if( 0 < uiVerMnr && uiVerMnr <= 2 
				&&  0 < uiVerMjr && uiVerMjr <= 1  )
				{
					// DRU IDs 60101 and 60201 map to [0,0] and [1,0].
					oVerUnit = oDevice.stVerTable[4][ uiVerMnr-1, uiVerMjr-1] ;
				}
				break;
				
			// Any other leading value leaves oVerUnit null, which causes the error log below.
			default:
				oVerUnit = null;
				break;
		}
		
		if( oVerUnit != null )
		{
			// The unit receives iOffset by value, so this method's ref offset is not advanced by
			// the parsed data.
			oVerUnit.GetRecvData( Recv, iOffset );
			bRegistered = true;
		}
		
		if( bRegistered == false )
		{
			Logger.GetInstance().Error( "ERROR! FirmVersionReq.GetRecvData　requestUnitID=" + savedRequestUnitID.ToString() );
		}
	}

	// =============== リクエスト・リスト作成 ===============
	public static void InitRequestUnitArray()
	{
		// Builds the list only once. Later calls keep the existing array.
		if( requestUnitArray != null )
		{
			return;
		}
				
		// 2 router + 32 I/O card + 10 DSP + 160 I/O expansion + 2 DRU = 206 IDs, which fills the
		// array exactly.
		requestUnitArray = new ushort[202+4];
		
		//----------
		//ルータ
		//----------
		int cntMjr	= 1;
		int cntMnr	= 2;
		int iNext	= 0;
		
		for( int mjr=0; mjr<cntMjr; mjr++ )
		{
			for( int mnr=0; mnr<cntMnr; mnr++ )
			{
				// Router IDs have no hundreds part: 10001 and 10002.
				int temp = 10000 + (mnr + 1);
				requestUnitArray[iNext] = (ushort)temp;
				iNext++;
			}
		}
		
		//----------
		//I/Oカード
		//----------
		cntMjr	= 2;
		cntMnr	= 16;
		
		for( int mjr=0; mjr<cntMjr; mjr++ )
		{
			for( int mnr=0; mnr<cntMnr; mnr++ )
			{
				// The outer index becomes the hundreds pair and the inner index the last two
				// digits, matching how GetRecvData decodes them. For example, mjr 1 and mnr 15
				// give 20216.
				int temp = 20000 + (mjr + 1)*100 + (mnr + 1);
				requestUnitArray[iNext] = (ushort)temp;
				iNext++;
			}
		}

		//----------
		//DSP
		//----------
		cntMjr	= 5;
		cntMnr	= 2;
		
		for( int mjr=0; mjr<cntMjr; mjr++ )
		{
			for( int mnr=0; mnr<cntMnr; mnr++ )
			{
				int temp = 30000 + (mjr + 1)*100 + (mnr + 1);
				requestUnitArray[iNext] = (ushort)temp;
				iNext++;
			}
		}
		
		//----------
		//I/O拡張
		//----------
		cntMjr	= 20;
		cntMnr	= 8;
		
		for( int mjr=0; mjr<cntMjr; mjr++ )
		{
			for( int mnr=0; mnr<cntMnr; mnr++ )
			{
				int temp = 40000 + (mjr + 1)*100 + (mnr + 1);
				requestUnitArray[iNext] = (ushort)temp;
				iNext++;
			}
		}
		
		//----------
		//DRU
		//----------
		cntMjr	= 2;
		cntMnr	= 1;
		
		for( int mjr=0; mjr<cntMjr; mjr++ )
		{
			for( int mnr=0; mnr<cntMnr; mnr++ )
			{
				// Gives 60101 and 60201.
				int temp = 60000 + (mjr + 1)*100 + (mnr + 1);
				requestUnitArray[iNext] = (ushort)temp;
				iNext++;
			}
		}
		
	}

	// =============== 初期化処理 ===============
	public static void InitFirmVersionData( int n_router )
	{
		// Creates the tables for both routers on the first call, whichever router is passed in.
		if( poFirmVersionData == null )
		{
			poFirmVersionData = new FirmVersionData[FV_ROUTER_MAX];
			for( int i = 0; i < FV_ROUTER_MAX; i++ )
			{
				poFirmVersionData[i] = new FirmVersionData();
			}			
		}
		
		FirmVersionData oDevice = GetFirmVersionData(n_router);

		// Replaces every cell of this router's grid with an empty VerUnit, discarding any data
		// received earlier for it. The other router's grid is untouched.
		foreach( VerUnit[,] ary_unit in oDevice.stVerTable )
		{
			int iMjr = ary_unit.GetLength(0);
			int iMnr = ary_unit.GetLength(1);
			
			for( int mjr=0; mjr<iMjr; mjr++ )
			{
				for( int mnr=0; mnr<iMnr; mnr++ )
				{
					ary_unit[mjr, mnr] = new VerUnit();	// 初期化
				}
			}
		}
	}
	
	
	/// <summary>
	/// Needs InitFirmVersionData for this router first, because it calls methods on every cell and
	/// a cell that was never created is null.
	/// </summary>
	public static void CheckNotSameVersoins( int n_router )
	{
		FirmVersionData oDevice = GetFirmVersionData(n_router);
		 
		foreach( VerUnit[,] ary_unit in oDevice.stVerTable )
		{
			int 	iMjr = ary_unit.GetLength(0);
			int 	iMnr = ary_unit.GetLength(1);
			
			for( int mjr=0; mjr<iMjr; mjr++ )
			{
				for( int mnr=0; mnr<iMnr; mnr++ )
				{	
					// Skips cells that are not effective or were never parsed. Inside effective
					// cells, elements with number zero are also skipped.
					if( ary_unit[mjr, mnr].GetEffectiveFlag()
					&&  ary_unit[mjr, mnr].GetElement()!=null )
					{ 
						// エレメントを参照
						
						foreach( VerElement verEle in ary_unit[mjr, mnr].GetElement() )
						{
							if( verEle.verNum != 0 )
							{
								// Flags are only ever set here, never cleared. Only a new parse
								// creates fresh elements with the flag false.
								if( !CheckNotSameVersoins_Seek(oDevice, verEle) )
								{
									verEle.verDiffFlag = true;
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns false on the first element anywhere in the grid with the same ID, a nonzero number
	/// and a different number. Otherwise it returns true. If ID 5 has number 3 in one cell and 4 in
	/// another, both elements get flagged.
	/// </summary>
	public static bool CheckNotSameVersoins_Seek( FirmVersionData firmVerTbl, VerElement verEle )
	{
		foreach( VerUnit[,] ary_unit in firmVerTbl.stVerTable )
		{
			int 	iMjr = ary_unit.GetLength(0);
			int 	iMnr = ary_unit.GetLength(1);
			
			for( int mjr=0; mjr<iMjr; mjr++ )
			{
				for( int mnr=0; mnr<iMnr; mnr++ )
				{	
					if( ary_unit[mjr, mnr].GetEffectiveFlag()
					&&  ary_unit[mjr, mnr].GetElement()!=null )
					{
						// エレメントを参照
						foreach( VerElement verEle_chk in ary_unit[mjr, mnr].GetElement() )
						{
							// The element being checked also matches itself, but its equal number
							// keeps it from counting as a conflict.
							if( verEle_chk.verID == verEle.verID
							&&  verEle_chk.verNum != 0
							&&  verEle_chk.verNum != verEle.verNum )
							{
								return false;
							}
						}
					}
				}
			}
		}
		
		return true;
	}
}
}
//【FirmVersionTable】ここまで


//【BaseCommand】
namespace MixingConsole.Data
{
	/// <summary>
	/// Both sends and parses an 8-byte frame: four zero header bytes, then the control code and
	/// Param1 as ushorts.
	/// </summary>
	public class ReproIndicationCmd : BaseData
	{
		public enControlCode ControlCode
		{
			get;
			set;
		}
		
		public ushort Param1
		{
			get;
			set;
		}
		
		public override byte[] ToByte()
		{
			int			index	= 0;
			byte[]		byData	= new byte[8];
			
			Utiles.SetDataConv( byData, (byte)0,	      ref index );	// byDevKind
			Utiles.SetDataConv( byData, (byte)0,	      ref index );	// byDevNumber
			Utiles.SetDataConv( byData, (byte)0,	      ref index );	// byDataNumber
			Utiles.SetDataConv( byData, (byte)0,		  ref index );  // byYobi
			Utiles.SetDataConv( byData, (ushort)ControlCode,  ref index );  // wControlCode
			Utiles.SetDataConv( byData, this.Param1,	  ref index );	// shData
			
			return byData;
		}
		
		public void GetRecvData( byte[] buf, int aiOffset )
		{
			// Skips the four header bytes that ToByte writes as zeros, so parsing starts at the
			// control code.
			aiOffset += 4;	// ヘッダを飛ばす

			ushort	ushValue = 0;	// enControlCode
			Utiles.GetDataConv( buf, ref ushValue, ref aiOffset );
			ControlCode = (enControlCode)ushValue;
			
			Utiles.GetDataConv( buf, ref ushValue, ref aiOffset );
			Param1 = ushValue;
		}
		
		public override ushort CmdHeaderKind
		{
			get
			{
				return (ushort)enCmdHeaderKind.ReproIndication;
			}
		}
	}
	
	
	/// <summary>
	/// Sends the same 8-byte layout as ReproIndicationCmd, but with a plain ushort control code.
	/// </summary>
	public class ReproFinishCmd : BaseData
	{
		private byte[] pbArray{ get; set; }
		
		public ushort ControlCode
		{
			get;
			set;
		}
		
		public ushort Param1
		{
			get;
			set;
		}
		
		public override byte[] ToByte()
		{
			int			index	= 0;
			byte[]		byData	= new byte[8];
			
			Utiles.SetDataConv( byData, (byte)0,	  ref index );	// byDevKind
			Utiles.SetDataConv( byData, (byte)0,	  ref index );	// byDevNumber
			Utiles.SetDataConv( byData, (byte)0,	  ref index );	// byDataNumber
			Utiles.SetDataConv( byData, (byte)0,	  ref index );  // byYobi
			Utiles.SetDataConv( byData, ControlCode,  ref index );  // wControlCode
			Utiles.SetDataConv( byData, this.Param1,  ref index );	// shData
			
			return byData;
		}
		
		/// <summary>
		/// Keeps a reference to the whole received array and ignores iOffset. No fields are parsed
		/// from it.
		/// </summary>
		public void GetRecvData( byte[] Recv, int iOffset )
		{
			pbArray = Recv;
		}
		
		public override ushort CmdHeaderKind
		{
			get
			{
				return (ushort)enCmdHeaderKind.ReproFinish;
			}
		}
	}
}


// ------------------------------------------
// 応答のみの処理
// ------------------------------------------
namespace MixingConsole.Data
{
	/// <summary>
	/// Base for receive-only commands. The shown subclasses with fields declare their own
	/// GetRecvData. Because this method is not virtual, which version runs depends on the static
	/// type of the reference used.
	/// </summary>
	public class RecvOnlyCmd : BaseData
	{
		public byte[] ByteArray
		{
			get;
			set;
		}

        /// <summary>
        /// Receive-only commands cannot be serialized, so any call here throws.
        /// </summary>
        public override byte[] ToByte()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Stores the buffer reference as received and ignores the offset.
        /// </summary>
        public void GetRecvData( byte[] Recv, int iOffset )
        {
			ByteArray = Recv;
        }
        
		public override ushort CmdHeaderKind
		{
			get
			{
				// Header kind 0 is what the subclasses with no members below report.
				return 0;
			}
		}
	}
}

//【StartUpRequest】ここから
namespace MixingConsole.Data
{
	/// <summary>
	/// Adds nothing, so it stores the whole buffer and reports header kind 0.
	/// </summary>
	public class SetUpRequest : RecvOnlyCmd
	{
	}
}
//【StartUpRequest】ここまで


//【ProgramRequest】ここから
namespace MixingConsole.Data
{
	public class ProgramRequest : RecvOnlyCmd
	{
	}
}
//【ProgramRequest】ここまで


//【PresetListRequest】ここから
namespace MixingConsole.Data
{
	public class PresetListRequest : RecvOnlyCmd
	{
	}
}
//【PresetListRequest】ここまで


//【IsolateConditionRequest】ここから
namespace MixingConsole.Data
{
	public class IsolateConditionRequest : RecvOnlyCmd
	{
	}
}
//【IsolateConditionRequest】ここまで


//【StartSwitchSystemCmd】ここから
namespace MixingConsole.Data
{
	public class StartSwitchSystemCmd : RecvOnlyCmd
	{
		public ushort SwitchYuanRouterID
		{
			get;
			set;
		}
		
		public ushort SwitchToRouterID
		{
			get;
			set;
		}

		public int		SwitchYuanRouterAddress
		{
			get;
			set;
		}

		public int		SwitchToRouterAddress
		{
			get;
			set;
		}
		
		public int		SwitchFactor
		{
			get;
			set;
		}
		
		/// <summary>
		/// Reads 16 bytes in order from iOffset: two ushort router IDs, two int addresses and the
		/// int factor. The local index leaves the caller's offset unchanged.
		/// </summary>
		public void GetRecvData( byte[] Recv, int iOffset )
		{
			int index = iOffset;
			int iValue = 0;
			
			// ushort
			ushort ushortValue = 0;
			Utiles.GetDataConv( Recv, ref ushortValue, ref index );
			SwitchYuanRouterID = ushortValue;
			
			// ushort
			Utiles.GetDataConv( Recv, ref ushortValue, ref index );
			SwitchToRouterID = ushortValue;
			
			// int
			Utiles.GetDataConv( Recv, ref iValue, ref index );
			SwitchYuanRouterAddress = iValue;
			
			// int
			Utiles.GetDataConv( Recv, ref iValue, ref index );
			SwitchToRouterAddress = iValue;

			// int
			Utiles.GetDataConv( Recv, ref iValue, ref index );
			SwitchFactor = iValue;
		}
		
		public override ushort CmdHeaderKind
		{
			get
			{
				return (ushort)enCmdHeaderKind.StartSwitchSystem;
			}
		}
	}
}
//【StartSwitchSystemCmd】ここまで


//【CompleteSwitchSystemCmd】ここから
namespace MixingConsole.Data
{
	public class CompleteSwitchSystemCmd : RecvOnlyCmd
	{
		// ushort
		public ushort aSwitchYuanRouterID
		{
			get;
			set;
		}
		
		// ushort
		public ushort aSwitchToRouterID
		{
			get;
			set;
		}

		// int
		public int		aSwitchYuanRouterAddress
		{
			get;
			set;
		}

		// int
		public int aSwitchToRouterAddress
		{
			get;
			set;
		}

		// int
		public int SwitchResult
		{
			get;
			set;
		}
		
		/// <summary>
		/// Uses the same 16-byte layout as StartSwitchSystemCmd, with the last int read as the
		/// switch result.
		/// </summary>
		public void GetRecvData( byte[] Recv, int iOffset )
		{
			int index = iOffset;
			int iValue = 0;
			
			// ushort
			ushort ushortValue = 0;
			Utiles.GetDataConv( Recv, ref ushortValue, ref index );
			aSwitchYuanRouterID = ushortValue;
			
			// ushort
			Utiles.GetDataConv( Recv, ref ushortValue, ref index );
			aSwitchToRouterID = ushortValue;
			
			// int
			Utiles.GetDataConv( Recv, ref iValue, ref index );
			aSwitchYuanRouterAddress = iValue;
			
			// int
			Utiles.GetDataConv( Recv, ref iValue, ref index );
			aSwitchToRouterAddress = iValue;

			// int
			Utiles.GetDataConv( Recv, ref iValue, ref index );
			SwitchResult = iValue;
		}
		
		public override ushort CmdHeaderKind
		{
			get
			{
				return (ushort)enCmdHeaderKind.CompleteSwitchSystem;
			}
		}
	}
}
//【CompleteSwitchSystemCmd】ここまで


//【HealthCheckRequestCmd】ここから
namespace MixingConsole.Data
{
	public class HealthCheckRequestCmd : RecvOnlyCmd
	{
	}
}
//【HealthCheckRequestCmd】ここまで


//【EtherHealthCheckInfoCmd】ここから
namespace MixingConsole.Data
{
	public class EtherHealthCheckInfoCmd : RecvOnlyCmd
	{
	}
}
//【EtherHealthCheckInfoCmd】ここまで


//【ErrorInfoCmd】ここから
namespace MixingConsole.Data
{
	public class ErrorInfoCmd : RecvOnlyCmd
	{
		public ushort aDevID
		{
			get;
			set;
		}
		
		public ushort aAlarmCode
		{
			get;
			set;
		}

		public ushort aAlarmStatus
		{
			get;
			set;
		}

		public ushort aReserve
		{
			get;
			set;
		}

		/// <summary>
		/// Reads four consecutive ushorts (8 bytes) from iOffset into the fields in declaration
		/// order.
		/// </summary>
		public void GetRecvData( byte[] Recv, int iOffset )
		{
			int index = iOffset;
			ushort value = 0;
			
			// ushort
			Utiles.GetDataConv( Recv, ref value, ref index );
			aDevID = value;

			// ushort
			Utiles.GetDataConv( Recv, ref value, ref index );
			aAlarmCode = value;
			
			// ushort
			Utiles.GetDataConv( Recv, ref value, ref index );
			aAlarmStatus = value;
			
			// ushort
			Utiles.GetDataConv( Recv, ref value, ref index );
			aReserve = value;
		}
		
		public override ushort CmdHeaderKind
		{
			get
			{
				return (ushort)enCmdHeaderKind.ErrorInfo;
			}
		}
	}
}
//【ErrorInfoCmd】ここまで


//【BackupInfoCmd】ここから
namespace MixingConsole.Data
{
	public class BackupInfoCmd : RecvOnlyCmd
	{
		public uint aReserve
		{
			get;
			set;
		}

		// ushort
		public ushort aOpeDspMdl
		{
			get;
			set;
		}
		
		// ushort
		public ushort aBupDspMdl
		{
			get;
			set;
		}
		
		/// <summary>
		/// Reads a uint, then two ushorts, from iOffset. ByteArray is not filled by this version.
		/// </summary>
		public void GetRecvData( byte[] Recv, int iOffset )
		{
			int index = iOffset;
			uint uintValue = 0;
			ushort	ushortValue = 0;
			
			// uint
			Utiles.GetDataConv( Recv, ref uintValue, ref index );
			aReserve = uintValue;
			
			// ushort
			Utiles.GetDataConv( Recv, ref ushortValue, ref index );
			aOpeDspMdl = ushortValue;
			
			// ushort
			Utiles.GetDataConv( Recv, ref ushortValue, ref index );
			aBupDspMdl = ushortValue;
		}
		
		public override ushort CmdHeaderKind
		{
			get
			{
				return (ushort)enCmdHeaderKind.BackupInfo;
			}
		}
	}
}
//【BackupInfoCmd】ここまで

//【IoMngTbl】ここから
namespace MixingConsole.Data
{
	[Serializable]
	public class IoMngTbl : BaseTableData
	{
		private Common.Logger poLogger = Common.Logger.GetInstance();
		
		public IoCtlDataTag[] poIoCtlData = Common.Utiles.AryNewer<IoCtlDataTag>.NewArray(IO_TR_CH_MAX);
		
		/// <summary>
		/// 2-byte version + 512 channels × 2 bytes + 512 protect bytes = 1538, the exact size
		/// ToByte fills.
		/// </summary>
		private const int DEF_TBL_SIZE  = 1538;
		private const int IO_TR_CH_MAX  = 512;
		
		private ushort pshTblVersion;
		/// <summary>
		/// The setter logs every change. GetRecvData writes the backing field directly, so received
		/// versions are not logged.
		/// </summary>
		public ushort shTblVersion
		{
			get
			{
				return pshTblVersion;
			}
			set
			{
				poLogger.Info( string.Format("set IoMngTbl.shTblVersion={0}", value) );
				pshTblVersion = value;
			}
		}
		
		
		public class HaProtect
		{
			private Common.Logger poLogger = Common.Logger.GetInstance();
			
			/// <summary>
			/// One protect byte per channel. The indexer setter logs each write.
			/// </summary>
			private byte[] pbyHaProtect = new byte[IO_TR_CH_MAX];
			public byte this[int index]
			{
				get
				{
					return pbyHaProtect[index];
				}
				set
				{
					pbyHaProtect[index] = value;
					poLogger.Info( string.Format("Set IoMngTbl.HaProtect[{0}] = {1}", index, value) );
				}
			}
			
			/// <summary>
			/// Returns a copy, so changes made to the result do not reach the table.
			/// </summary>
			public byte[] ToArray()
			{
				return (byte[])(pbyHaProtect.Clone());
			}
			
			/// <summary>
			/// Rejects an array of the wrong length with an error log and keeps the current
			/// contents. An array of the right length is kept by reference, not copied.
			/// </summary>
			public void SetArray( byte[] array )
			{
				if( array.Length != pbyHaProtect.Length )
				{
					poLogger.Error( "set array size is illegal!!@HaProtect" );
					return;
				}
				pbyHaProtect = array;
			}
		}
		
		private HaProtect poHaProtect = new HaProtect();
		public HaProtect byHaProtect
		{
			get
			{
				return poHaProtect;
			}
			set
			{
				poHaProtect = value;
			}
		}
		
		//IOトランスミキシングIO管理テーブル初期化
		public static IoMngTbl GetDefault()
		{
			// Going through the property means the default version 1 is logged.
			IoMngTbl pVoidTbl = new IoMngTbl();
			pVoidTbl.shTblVersion = 1;
			
			return pVoidTbl;
		}
		
		/// <summary>
		/// Writes the version, then each channel's gain and P48 bytes, then the protect bytes. This
		/// order must match GetRecvData.
		/// </summary>
		public override byte[] ToByte()
		{
			byte[] byBuf = new byte[DEF_TBL_SIZE];
			try
			{
				int index = 0;
				Utiles.SetDataConv( byBuf, this.pshTblVersion, ref index );
				
				for( int i=0; i<IO_TR_CH_MAX; i++ )
				{
					this.poIoCtlData[i].GetByte( ref byBuf, ref index );
				}
				
				Utiles.SetDataConv( byBuf, this.poHaProtect.ToArray(), ref index );
			}
			catch( Exception oExc )
			{
				poLogger.Error( "ERROR! IoMngTbl.ToByte", oExc );
				throw;
			}
			return byBuf;
		}
		
		/// <summary>
		/// Advances the caller's iOffset by the 1538 bytes read. Failures are logged and rethrown
		/// to the caller.
		/// </summary>
		public void GetRecvData( byte[] Recv, ref int iOffset )
		{
			try
			{
				Utiles.GetDataConv( Recv, ref this.pshTblVersion, ref iOffset );
				
				for( int i=0; i<IO_TR_CH_MAX; i++ )
				{
					this.poIoCtlData[i].SetRecvData( Recv, ref iOffset );
				}
				
				// A 512-byte copy serves as the target to read into. SetArray then adopts it only
				// if its length is still 512.
				byte[] byAry = this.poHaProtect.ToArray();
				Utiles.GetDataConv( Recv, ref byAry, ref iOffset );
				this.poHaProtect.SetArray( byAry );
			}
			catch( Exception oExc )
			{
				poLogger.Error( "ERROR! IoMngTbl.GetRecvData", oExc );
				throw;
			}
		}
	}//IoMngTbl
}
//【IoMngTbl】ここまで
namespace MixingConsole.Data
{
	/// <summary>
	/// Two bytes per channel on the wire: gain, then P48.
	/// </summary>
	[Serializable]
	public class IoCtlDataTag
	{
		private Common.Logger poLogger = Common.Logger.GetInstance();
		
		private byte pbyHaGain;
		public byte byHaGain
		{
			get
			{
				return pbyHaGain;
			}
			set
			{
				poLogger.Info( string.Format("set IoMngTbl.IoCtlDataTag.byHaGain = {0}", value) );
				pbyHaGain = value;
			}
		}
		
		private byte pbyP48;
		public byte byP48
		{
			get
			{
				return pbyP48;
			}
			set
			{
				poLogger.Info( string.Format("set IoMngTbl.IoCtlDataTag.byP48 = {0}", value) );
				pbyP48 = value;
			}
		}
		
		public static IoCtlDataTag GetDefault()
		{
			IoCtlDataTag pVoidTag = new IoCtlDataTag();
			return pVoidTag;
		}
		
		/// <summary>
		/// buf is passed by ref but only written into. The index advances by 2.
		/// </summary>
		public void GetByte( ref byte[] buf, ref int index )
		{
			try
			{
				Utiles.SetDataConv( buf, this.pbyHaGain, ref index );
				Utiles.SetDataConv( buf, this.pbyP48, ref index );
			}
			catch( Exception oExc )
			{
				poLogger.Error( "ERROR! IoCtlDataTag.GetByte", oExc );
				throw;
			}
		}
		
		/// <summary>
		/// Writes the backing fields directly, so the logging property setters are bypassed.
		/// </summary>
		public void SetRecvData( byte[] recv, ref int index )
		{
			try
			{
				Utiles.GetDataConv( recv, ref this.pbyHaGain, ref index );
				Utiles.GetDataConv( recv, ref this.pbyP48, ref index );
			}
			catch( Exception oExc )
			{
				poLogger.Error( "ERROR! IoCtlDataTag.SetRecvData", oExc );
				throw;
			}
		}
	}// IoCtlDataTag
}

//【ConsoleCommonTbl】ここから

namespace MixingConsole.Data
{
	/// <summary>
	/// Holds two 3×128 matrices of user entries, a settings block and reserve bytes. Every ToByte
	/// write has a GetRecvData read in the same order.
	/// </summary>
	[Serializable]
	public class NT110ConsoleCommonTbl : BaseTableData
	{
		private Common.Logger poLogger = Common.Logger.GetInstance();
		
		public NT110InputMatrixUserTag[,] oInputMatrixUser  = Common.Utiles.AryNewer<NT110InputMatrixUserTag>.NewArray(3, 128);
		public NT110InsertMatrixUserTag[,] oInsertMatrixUser = Common.Utiles.AryNewer<NT110InsertMatrixUserTag>.NewArray(3, 128);
		public NT110ConsoleSettingTag oConsoleSetting    = new NT110ConsoleSettingTag();
		
		/// <summary>
		/// Covers the 8-byte version, 3×128 input entries of 24 bytes (9216), 3×128 insert entries,
		/// the console setting block and 24 reserve bytes.
		/// </summary>
		public static readonly int	  DEF_TBL_SIZE	= 16952;
		
		private ulong pulTblVersion;
		public ulong ulTblVersion
		{
			get
			{
				return pulTblVersion;
			}
			set
			{
				pulTblVersion = value;
			}
		}
		
		private byte[] pbyReserve = new byte[24];
		public byte[] byReserve
		{
			get
			{
				return pbyReserve;
			}
			set
			{
				pbyReserve = value;
			}
		}
		
		/// <summary>
		/// Sets version 1 directly and replaces every matrix entry and the settings block with
		/// their own defaults.
		/// </summary>
		public static NT110ConsoleCommonTbl GetDefault()
		{
			NT110ConsoleCommonTbl pVoidTbl = new NT110ConsoleCommonTbl();
			
			pVoidTbl.pulTblVersion = 1;
			
			for(int iCh = 0; iCh < 3; iCh++)
			{
				for(int iProg = 0; iProg < 128; iProg++)
				{
					pVoidTbl.oInputMatrixUser[iCh,iProg] = NT110InputMatrixUserTag.GetDefault();
				}
			}
			
			for(int ch = 0; ch < 3; ch++)
			{
				for(int insCh = 0; insCh < pVoidTbl.oInsertMatrixUser.GetLength(1); insCh++)
				{
					pVoidTbl.oInsertMatrixUser[ch, insCh] = NT110InsertMatrixUserTag.GetDefault();
				}
			}
			
			pVoidTbl.oConsoleSetting = NT110ConsoleSettingTag.GetDefault();
			return pVoidTbl;
		}
		
		/// <summary>
		/// Writes row by row, all 128 entries of row 0 first, and the input matrix before the
		/// insert matrix. Errors are logged and rethrown.
		/// </summary>
		public override byte[] ToByte()
		{
			byte[] byBuf = new byte[DEF_TBL_SIZE];
			try
			{
				int index = 0;
				
				Utiles.SetDataConv( byBuf, this.pulTblVersion, ref index );
				
				for( int i=0; i<3; i++ )
				{
					for( int j=0; j<128; j++ )
					{
						this.oInputMatrixUser[i,j].GetByte( ref byBuf, ref index );
					}
				}
				
				for( int i=0; i<3; i++ )
				{
					for( int j=0; j<128; j++ )
					{
						this.oInsertMatrixUser[i,j].GetByte( ref byBuf, ref index );
					}
				}
				
				this.oConsoleSetting.GetByte( ref byBuf, ref index );
					
				Utiles.SetDataConv( byBuf, this.pbyReserve, ref index );
			}
			catch( Exception oExc )
			{
				poLogger.Error( "ERROR! ConsoleCommonTbl.ToByte", oExc );
				throw;
			}
			return byBuf;
		}
		
		/// <summary>
		/// Advances the caller's iOffset past everything it reads, in the same order ToByte writes
		/// it.
		/// </summary>
		public void GetRecvData( byte[] Recv, ref int iOffset )
		{
			try
			{
				Utiles.GetDataConv( Recv, ref this.pulTblVersion, ref iOffset );
				
				
				for( int i=0; i<3; i++ )
				{
					for( int j=0; j<128; j++ )
					{
						this.oInputMatrixUser[i,j].SetRecvData( Recv, ref iOffset );
					}
				}
				
				for( int i=0; i<3; i++ )
				{
					for( int j=0; j<128; j++ )
					{
						this.oInsertMatrixUser[i, j].SetRecvData( Recv, ref iOffset );
					}
				}
			
				this.oConsoleSetting.SetRecvData( Recv, ref iOffset );
			
				Utiles.GetDataConv( Recv, ref this.pbyReserve, ref iOffset );
			}
			catch( Exception oExc )
			{
				poLogger.Error( "ERROR! ConsoleCommonTbl.GetRecvData", oExc );
				throw;
			}
		}
	}//ConsoleCommonTbl
}

namespace MixingConsole.Data
{
	/// <summary>
	/// One 24-byte input matrix entry.
	/// </summary>
	[Serializable]
	public class NT110InputMatrixUserTag
	{
		private Common.Logger poLogger = Common.Logger.GetInstance();
		
		/// <summary>
		/// DSP processing input selected for this input source (DSP table / port). It takes the
		/// first 2 of the 4 bytes that were reserve, so the entry stays 24 bytes.
		/// </summary>
		public Category2Tag oProcInSelect = new Category2Tag();
		
		private byte[] pbyReserve = new byte[2];
		public byte[] byReserve
		{
			get
			{
				return pbyReserve;
			}
			set
			{
				pbyReserve = value;
			}
		}
		
		/// <summary>
		/// The name is kept as a fixed 18-char array. The setters keep this length by passing the
		/// current Length to SetCharName.
		/// </summary>
		private char[] pcProgramName = new char[18];
		
		private byte[] pbyReserve2 = new byte[2];
		public byte[] byReserve2
		{
			get
			{
				return pbyReserve2;
			}
			set
			{
				pbyReserve2 = value;
			}
		}
		
		public static NT110InputMatrixUserTag GetDefault()
		{
			NT110InputMatrixUserTag pVoidTag = new NT110InputMatrixUserTag();
			return pVoidTag;
		}
		
		public void SetData( string astrPrgName, byte abyLink )
		{
			this.pcProgramName = DataUtility.SetCharName( astrPrgName, this.pcProgramName.Length );
		}
		
		public string GetProgramName()
		{
			return DataUtility.ConvCharArayToString(pcProgramName);
		}
		
		public void SetProgramName( string asValue )
		{
			this.pcProgramName = DataUtility.SetCharName( asValue, this.pcProgramName.Length );
		}
		
		/// <summary>
		/// Byte layout: processing input select (2), 2 reserve bytes, 18-char name, 2 reserve
		/// bytes = 24. It must stay in step with SetRecvData.
		/// </summary>
		public void GetByte( ref byte[] buf, ref int index )
		{
			try
			{
				oProcInSelect.GetByte( ref buf, ref index );
				Utiles.SetDataConv( buf, pbyReserve, ref index );
				Utiles.SetDataConv( buf, pcProgramName, ref index );
				Utiles.SetDataConv( buf, pbyReserve2, ref index );
			}
			catch( Exception oExc )
			{
				poLogger.Error( "ERROR! InputMatrixUserTag.GetByte", oExc );
				throw;
			}
		}
		
		/// <summary>
		/// Reads fields in the same order GetByte writes them, so each entry advances the index by
		/// 24 bytes.
		/// </summary>
		public void SetRecvData( byte[] recv, ref int index )
		{
			try
			{
				oProcInSelect.SetRecvData( recv, ref index );
				Utiles.GetDataConv( recv, ref pbyReserve, ref index );
				Utiles.GetDataConv( recv, ref pcProgramName, ref index );
				Utiles.GetDataConv( recv, ref pbyReserve2, ref index );
			}
			catch( Exception oExc )
			{
				poLogger.Error( "ERROR! InputMatrixUserTag.SetRecvData", oExc );
				throw;
			}
		}
	}
}
namespace MixingConsole.Data
{
	/// <summary>
	/// One insert matrix entry: an 18-char name, then 2 reserve bytes.
	/// </summary>
	[Serializable]
	public class NT110InsertMatrixUserTag
	{
		private Common.Logger poLogger = Common.Logger.GetInstance();
		
		private char[] pcProgramName = new char[18];
		
		private byte[] pbyReserve = new byte[2];
		public byte[] byReserve
		{
			get
			{
				return pbyReserve;
			}
			set
			{
				pbyReserve = value;
			}
		}
		
		public static NT110InsertMatrixUserTag GetDefault()
		{
			NT110InsertMatrixUserTag pVoidTag = new NT110InsertMatrixUserTag();
			pVoidTag.SetProgramName( "" );
			return pVoidTag;
		}
		
		public string GetProgramName()
		{
			return DataUtility.ConvCharArayToString(pcProgramName);
		}
		
		public void SetProgramName( string asValue )
		{
			this.pcProgramName = DataUtility.SetCharName( asValue, this.pcProgramName.Length );
		}
		
		/// <summary>
		/// Writes the name before the reserve bytes. SetRecvData reads them in the same order.
		/// </summary>
		public void GetByte( ref byte[] buf, ref int index )
		{
			try
			{
				Utiles.SetDataConv( buf, pcProgramName, ref index );
				Utiles.SetDataConv( buf, pbyReserve, ref index );
			}
			catch( Exception oExc )
			{
				poLogger.Error( "ERROR! InsertMatrixUserTag.GetByte", oExc );
				throw;
			}
		}
		
		/// <summary>
		/// Reads into the existing arrays through ref. Errors are logged and rethrown.
		/// </summary>
		public void SetRecvData( byte[] recv, ref int index )
		{
			try
			{
				Utiles.GetDataConv( recv, ref pcProgramName, ref index );
				Utiles.GetDataConv( recv, ref pbyReserve, ref index );
			}
			catch( Exception oExc )
			{
				poLogger.Error( "ERROR! InsertMatrixUserTag.SetRecvData", oExc );
				throw;
			}
		}
	}
}

//【ConsoleCommonTbl】ここまで
