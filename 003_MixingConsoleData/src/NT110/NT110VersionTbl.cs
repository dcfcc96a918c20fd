using System;
using MixingConsole.Common;

namespace MixingConsole.Data
{
	#region NT110VersionTbl
	/// <summary>
	/// An NT110 table of which the program only exchanges and compares the 64-bit version
	/// (NT110ConsoleMngTag, NT110OutputMatrixMngTbl, NT110IoMngTbl, NT110MoniMngTbl,
	/// NT110IoSlotTbl, NT110PresetListTbl). Each of them is a class of its own (TableInfos and the
	/// scene name them) that takes all of its members from here:
	/// <c>NT110IoMngTbl.DEF_TBL_SIZE</c>, <c>NT110IoMngTbl.GetDefault()</c>, ulTblVersion,
	/// ToByte and GetRecvData.
	/// </summary>
	/// <typeparam name="TTbl">the table class itself</typeparam>
	[Serializable]
	public abstract class NT110VersionTbl<TTbl> : BaseTableData where TTbl : NT110VersionTbl<TTbl>, new()
	{
		private Logger poLogger = Logger.GetInstance();
		
		/// <summary>ulTblVersion(8).</summary>
		public static readonly int DEF_TBL_SIZE = 8;
		
		public ulong ulTblVersion;
		
		/// <summary>
		/// Default table: version 1.
		/// </summary>
		public static TTbl GetDefault()
		{
			TTbl pVoidTbl = new TTbl();
			pVoidTbl.ulTblVersion = 1;
			return pVoidTbl;
		}
		
		public override byte[] ToByte()
		{
			byte[] byBuf = new byte[DEF_TBL_SIZE];
			try
			{
				int index = 0;
				Utiles.SetDataConv( byBuf, this.ulTblVersion, ref index );
			}
			catch( Exception oExc )
			{
				poLogger.Error( "ERROR! " + this.GetType().Name + ".ToByte", oExc );
				throw;
			}
			return byBuf;
		}
		
		public void GetRecvData( byte[] Recv, ref int iOffset )
		{
			try
			{
				Utiles.GetDataConv( Recv, ref this.ulTblVersion, ref iOffset );
			}
			catch( Exception oExc )
			{
				poLogger.Error( "ERROR! " + this.GetType().Name + ".GetRecvData", oExc );
				throw;
			}
		}
	}
	#endregion
}
