using System;
using MixingConsole.Common;

//【NT110 status / preset tables】ここから
namespace MixingConsole.Data
{
	#region NT110SystemStatusTable (S)
	/// <summary>
	/// NT110 system status table (MainStatus.S_SystemStatusTable): the alarm status bytes and the
	/// panel status shown in the toolbar.
	/// </summary>
	[Serializable]
	public class NT110SystemStatusTable : BaseTableData
	{
		private Logger poLogger = Logger.GetInstance();
		
		/// <summary>
		/// Panel status: panel lock (non-zero = locked).
		/// </summary>
		[Serializable]
		public class PanelStatusTag
		{
			/// <summary>byPanelLock(1).</summary>
			public const int SIZE = 1;
			
			public byte byPanelLock;
			
			public void GetByte( ref byte[] buf, ref int index )
			{
				Utiles.SetDataConv( buf, this.byPanelLock, ref index );
			}
			
			public void SetRecvData( byte[] recv, ref int index )
			{
				Utiles.GetDataConv( recv, ref this.byPanelLock, ref index );
			}
		}
		
		/// <summary>Alarm status bytes (the toolbar reads bytes 0 to 7).</summary>
		public const int ALARM_STATUS_MAX = 8;
		
		/// <summary>ulTblVersion(8) + byAlarmStatus(8) + oPanelStatus(1).</summary>
		public static readonly int DEF_TBL_SIZE = 8 + ALARM_STATUS_MAX + PanelStatusTag.SIZE;
		
		public ulong ulTblVersion;
		/// <summary>
		/// Alarm bits: byte 0 bit 0 AC power, bit 1 DC power, bits 3-4 sync error; the toolbar
		/// counts bits 0x1F, 0x07, 0x3F, 0x07, 0x3F of bytes 0 to 4 as alarms.
		/// </summary>
		public byte[] byAlarmStatus = new byte[ALARM_STATUS_MAX];
		public PanelStatusTag oPanelStatus = new PanelStatusTag();
		
		public static NT110SystemStatusTable GetDefault()
		{
			NT110SystemStatusTable pVoidTbl = new NT110SystemStatusTable();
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
				Utiles.SetDataConv( byBuf, this.byAlarmStatus, ref index );
				this.oPanelStatus.GetByte( ref byBuf, ref index );
			}
			catch( Exception oExc )
			{
				poLogger.Error( "ERROR! NT110SystemStatusTable.ToByte", oExc );
				throw;
			}
			return byBuf;
		}
		
		public void GetRecvData( byte[] Recv, ref int iOffset )
		{
			try
			{
				Utiles.GetDataConv( Recv, ref this.ulTblVersion, ref iOffset );
				Utiles.GetDataConv( Recv, ref this.byAlarmStatus, ref iOffset );
				this.oPanelStatus.SetRecvData( Recv, ref iOffset );
			}
			catch( Exception oExc )
			{
				poLogger.Error( "ERROR! NT110SystemStatusTable.GetRecvData", oExc );
				throw;
			}
		}
	}
	#endregion
	
	#region NT110PresetListTbl
	/// <summary>
	/// NT110 preset list table (MainPresetProgram.PresetListTable). The program only exchanges and
	/// compares its version; the preset list itself is kept in PresetListTbl.
	/// </summary>
	[Serializable]
	public class NT110PresetListTbl : NT110VersionTbl<NT110PresetListTbl>
	{
	}
	#endregion
}
//【NT110 status / preset tables】ここまで
