using System;
using MixingConsole.Common;

namespace MixingConsole.Data
{
	#region NT110VersionTbl
	/// <summary>
	/// Base of the NT110 tables (scene, status and preset list): each starts with its 64-bit version ulTblVersion, followed by its own
	/// fields. The version, GetDefault (version 1), ToByte (a table of TableSize bytes) and
	/// GetRecvData are here; a table with fields writes and reads them after the version in
	/// GetFieldsByte / SetFieldsRecvData, in the same order, and gives its DEF_TBL_SIZE as TableSize.
	/// The tables of which the program only exchanges and compares the version (NT110ConsoleMngTag,
	/// NT110OutputMatrixMngTbl, NT110IoMngTbl, NT110MoniMngTbl, NT110IoSlotTbl, NT110PresetListTbl)
	/// are classes of their own (TableInfos and the scene name them) that take all of their members
	/// from here: <c>NT110IoMngTbl.DEF_TBL_SIZE</c>, <c>NT110IoMngTbl.GetDefault()</c>, ulTblVersion,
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
		
		/// <summary>
		/// Bytes of the whole table (the table's DEF_TBL_SIZE)
		/// </summary>
		protected virtual int TableSize
		{
			get { return DEF_TBL_SIZE; }
		}
		
		/// <summary>
		/// Writes the table's fields after the version (a version-only table has none)
		/// </summary>
		protected virtual void GetFieldsByte( ref byte[] byBuf, ref int index )
		{
		}
		
		/// <summary>
		/// Reads the table's fields after the version (mirror of GetFieldsByte)
		/// </summary>
		protected virtual void SetFieldsRecvData( byte[] Recv, ref int iOffset )
		{
		}
		
		public override byte[] ToByte()
		{
			byte[] byBuf = new byte[this.TableSize];
			try
			{
				int index = 0;
				Utiles.SetDataConv( byBuf, this.ulTblVersion, ref index );
				this.GetFieldsByte( ref byBuf, ref index );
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
				this.SetFieldsRecvData( Recv, ref iOffset );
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
