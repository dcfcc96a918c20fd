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
	public class NT110SystemStatusTable : NT110VersionTbl<NT110SystemStatusTable>
	{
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
		public static new readonly int DEF_TBL_SIZE = 8 + ALARM_STATUS_MAX + PanelStatusTag.SIZE;
		
		/// <summary>
		/// Alarm bits: byte 0 bit 0 AC power, bit 1 DC power, bits 3-4 sync error; the toolbar
		/// counts bits 0x1F, 0x07, 0x3F, 0x07, 0x3F of bytes 0 to 4 as alarms.
		/// </summary>
		public byte[] byAlarmStatus = new byte[ALARM_STATUS_MAX];
		public PanelStatusTag oPanelStatus = new PanelStatusTag();
		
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
			Utiles.SetDataConv( byBuf, this.byAlarmStatus, ref index );
			this.oPanelStatus.GetByte( ref byBuf, ref index );
		}
		
		/// <summary>
		/// Reads the fields after the table version (mirror of GetFieldsByte)
		/// </summary>
		protected override void SetFieldsRecvData( byte[] Recv, ref int iOffset )
		{
			Utiles.GetDataConv( Recv, ref this.byAlarmStatus, ref iOffset );
			this.oPanelStatus.SetRecvData( Recv, ref iOffset );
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
