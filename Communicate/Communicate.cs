/*
 * Connects to a primary or secondary router over TCP, turns the byte stream into frames made of a
 * fixed 32-byte header plus payload, and tracks which router is active and who owns the
 * communication status. NT110TcpControl chooses the remote address and sends through the
 * NT110TcpRecvThread attached to it. That thread connects, reads, reassembles frames into
 * NT110_QueueData items and puts them on a SyncQueue for a consumer. Struct_Header is the wire
 * layout that NT110_Header is copied to and from. ComStatusManager is a shared singleton: the
 * receive thread sets its ActiveRouter and raises offline events through it, and callers claim and
 * change the status under a lock, with timers for receive timeout and network checks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Timers;
using MixingConsole.Common;
using MixingConsole.Common.Properties;
using MixingConsole.Data;
using MixingConsole.FrameWork;

namespace MixingConsole.Communicate {

	/// <summary>
	/// Managed form of the frame header; Struct_Header converts it to and from the 32-byte wire
	/// image.
	/// </summary>
	public class NT110_Header
	{
		/// <summary>
		/// Compared with the first eight bytes of every received header; the trailing \0 makes its
		/// ASCII bytes exactly const_magicSize long.
		/// </summary>
		public const string strMagic = "NT110IF\0";

		public const int const_magicSize = 8;

		/// <summary>
		/// Upper bound on dataSize accepted by HeaderCheck (128 KiB); also the size of each read
		/// chunk in Thread_RecvLoop.
		/// </summary>
		public const int const_maxPayloadSize = 131072;

		public uint nt110_headerSize;

		public ushort nt110_seqNo;

		public NT110_FromToId nt110_fromId;

		public NT110_FromToId nt110_toId;

		public ushort nt110_commandId;

		public uint nt110_dataSize;

		/// <summary>
		/// Written into every outgoing header by the Struct_Header constructor and matched by
		/// FromBytes.
		/// </summary>
		public static readonly byte[] ro_bhmagic = Encoding.ASCII.GetBytes(strMagic);

		public NT110_Header()
		{
		}

		/// <summary>
		/// Copies the fields without validating them; FromBytes is the validating entry point.
		/// </summary>
		public NT110_Header(byte[] byData)
		{
			Struct_Header.CopyBytesToHeader(this, byData);
		}

		public NT110_Header(ushort commandId)
		{
			nt110_commandId = commandId;
		}

		/// <summary>
		/// A header passes only if its headerSize equals the struct size (32) and its dataSize is
		/// at most 131072. For example, dataSize 200000 fails, and FromBytes then returns null.
		/// </summary>
		public bool HeaderCheck()
		{
			bool result = true;
			if (nt110_headerSize != Struct_Header.GetSize())
			{
				result = false;
			}
			else if (nt110_dataSize > const_maxPayloadSize)
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Returns null in three cases: fewer than 32 bytes, a magic mismatch, or a failed
		/// HeaderCheck. Bytes past the first 32 are ignored.
		/// </summary>
		public static NT110_Header FromBytes(byte[] byData)
		{
			NT110_Header result = null;
			if (byData.Length >= (int)Struct_Header.GetSize())
			{
				if (!Utiles.CompareByteArrayAndByteArray(byData, 0, NT110_Header.ro_bhmagic, 0, NT110_Header.const_magicSize))
				{
					return null;
				}
				result = new NT110_Header(byData);
				if (!result.HeaderCheck())
				{
					result = null;
				}
			}
			return result;
		}

		/// <summary>
		/// The output always carries the magic and headerSize 32, whatever nt110_headerSize holds.
		/// </summary>
		public byte[] ToBytes()
		{
			Struct_Header value = new Struct_Header(this);
			return value.CopyStructToBytes();
		}
	}

	/// <summary>
	/// One received frame as put on the receive queue: the parsed header plus the raw frame bytes,
	/// with the payload starting at nt110_offset.
	/// </summary>
	public class NT110_QueueData
	{
		public Communicate.NT110_Header nt110_header;

		public byte[] nt110_body;

		public int nt110_offset;

		/// <summary>
		/// Changes the header passed in, so the header's dataSize always matches the body handed
		/// over.
		/// </summary>
		public NT110_QueueData(Communicate.NT110_Header header, byte[] body, int offset)
		{
			this.nt110_header = header;
			this.nt110_body = body;
			this.nt110_offset = offset;
			// For example, a 132-byte body with offset 32 sets dataSize to 100.
			header.nt110_dataSize = (uint)(body.Length - offset);
		}

		public NT110_QueueData()
		{
			this.nt110_header = null;
			this.nt110_body = null;
			this.nt110_offset = 0;
		}
	}

	/// <summary>
	/// Holds the remote address of one router. It only sends, through the attached receive thread,
	/// which owns the socket.
	/// </summary>
	public class NT110TcpControl
	{
		private Communicate.NT110TcpRecvThread pTcpRecvThread = null;

		private enRouter penRouter;

		public string strRemoteIp = "192.168.0.110";

		public int nRemotePort = 50001;

		/// <summary>
		/// Only chooses the remote address and port from Config for the given router; the
		/// connection itself is made later by NT110TcpRecvThread.RunTcpRecv. Always returns true.
		/// </summary>
		public bool Open(enRouter oRouter)
		{
			this.penRouter = oRouter;
			if (oRouter == enRouter.Primary)
			{
				this.strRemoteIp = Config.PRI_ROUTER_IP;
				this.nRemotePort = Config.PRI_ROUTER_PORT;
			}
			else
			{
				this.strRemoteIp = Config.SEC_ROUTER_IP;
				this.nRemotePort = Config.SEC_ROUTER_PORT;
			}
			return true;
		}

		public void SetTcpRecvThread(Communicate.NT110TcpRecvThread tcpRecvThread)
		{
			this.pTcpRecvThread = tcpRecvThread;
		}

		/// <summary>
		/// Returns false if no receive thread is attached or its close throws.
		/// </summary>
		public bool Close()
		{
			bool result = false;
			if (this.pTcpRecvThread != null)
			{
				try
				{
					result = this.pTcpRecvThread.NT110_Close();
				}
				catch (Exception)
				{
				}
			}
			return result;
		}

		public bool Send(byte[] sendData)
		{
			return this.Send(sendData, false);
		}

		public bool Send(byte[] data, bool bStbyRtr)
		{
			return this.Send(data, 0, data.Length, bStbyRtr);
		}

		/// <summary>
		/// Needs a receive thread attached first, which the NT110TcpRecvThread constructor does.
		/// With bStbyRtr false, this router is recorded as LastSendRouter before the write.
		/// </summary>
		public bool Send(byte[] data, int offset, int size, bool bStbyRtr)
		{
			if (!bStbyRtr)
			{
				ComStatusManager.GetInstance().LastSendRouter = this.penRouter;
			}
			return this.pTcpRecvThread.NT110_Send(data, offset, size);
		}

		public enRouter Router
		{
			get
			{
				return this.penRouter;
			}
		}
	}

	/// <summary>
	/// Owns the socket for one router. It connects and reconnects, reads the stream, and
	/// reassembles frames into NT110_QueueData items on the shared queue.
	/// </summary>
	public class NT110TcpRecvThread
	{
		/// <summary>
		/// If more than this many milliseconds pass between two reads, the half-built frame in
		/// recvBuffer is dropped.
		/// </summary>
		private const int const_forgetTick = 1000;

		private NT110TcpControl poTcpControl;

		private Thread pThread;

		private SyncQueue poTcpRecvQue;

		private string strThreadName;

		/// <summary>
		/// Cleared only by Stop; it ends Thread_RecvLoop.
		/// </summary>
		private bool pbThreadRunning = true;

		private TcpClient nt110c = null;

		private NetworkStream netStream = null;

		/// <summary>
		/// Accumulates bytes across reads until a whole frame is present; it is replaced rather
		/// than trimmed after each frame.
		/// </summary>
		private MemoryStream recvBuffer = new MemoryStream();

		private NT110TcpRecvThread.RecvStatus enRecvThreadStatus;

		private NT110_Header recvHeader = new NT110_Header();

		private int nLastRecvTick;

		/// <summary>
		/// Makes the first chunk start with an empty buffer, since nLastRecvTick has no real
		/// timestamp before then.
		/// </summary>
		private bool waitFirstRecv = true;

		/// <summary>
		/// When set, offline events are suppressed and RunTcpRecv stops retrying after its current
		/// connection ends.
		/// </summary>
		public bool applicationClosing
		{
			get;
			set;
		}

		/// <summary>
		/// Registers itself with the control object, so the control's Send and Close work once this
		/// thread object exists.
		/// </summary>
		public NT110TcpRecvThread(NT110TcpControl aoTcp, SyncQueue aoQue, string threadName)
		{
			this.poTcpControl = aoTcp;
			this.poTcpRecvQue = aoQue;
			this.applicationClosing = false;
			this.poTcpControl.SetTcpRecvThread(this);
			this.strThreadName = threadName;
		}

		public bool Start()
		{
			try
			{
				// Clears the queue so the consumer does not see frames left from an earlier run.
				this.poTcpRecvQue.ClearQ();
				this.pThread = new Thread(new ThreadStart(this.RunTcpRecv));
				this.pThread.Name = this.strThreadName;
				this.pThread.Start();
				Logger.GetInstance().Info("Start NT110TcpRecvThread @ NT110TcpRecvThread.Start()");
			}
			catch (Exception ex)
			{
				Logger.GetInstance().Error("Thread start failed @ NT110TcpRecvThread.Start()", ex);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Waits up to five seconds for the thread to leave its read loop, then aborts it.
		/// RunTcpRecv swallows the resulting ThreadAbortException.
		/// </summary>
		public void Stop()
		{
			this.pbThreadRunning = false;
			if (!this.pThread.Join(5000))
			{
				this.pThread.Abort();
				Logger.GetInstance().Warn("Thread aborted. @ TcpRecvThread.Stop");
			}
		}

		/// <summary>
		/// Closes the client first so that a blocking Read fails, waits 10 ms, then aborts the
		/// thread. Always returns true.
		/// </summary>
		public bool NT110_Close()
		{
			if (this.nt110c != null)
			{
				this.nt110c.Close();
				this.nt110c = null;
			}
			Thread.Sleep(10);
			this.pThread.Abort();
			return true;
		}

		public bool NT110_Send(byte[] sendData, int offset, int size)
		{
			bool bSent = true;
			// Before RunTcpRecv has connected, the send fails quietly, without an offline event.
			if (this.netStream == null)
			{
				return false;
			}
			try
			{
				this.netStream.Write(sendData, offset, size);
			}
			catch (IOException)
			{
				bSent = false;
			}
			catch (ObjectDisposedException)
			{
				bSent = false;
			}
			catch (Exception ex)
			{
				Logger.GetInstance().Error(string.Format("Thread aborted.  NT110_Send :  {0}", ex.Message));
				bSent = false;
			}
			// Every failed write raises the offline event; SendEventOffline decides whether it is
			// acted on.
			if (!bSent)
			{
				this.SendEventOffline();
			}
			return bSent;
		}

		/// <summary>
		/// Acts only while the application is not closing, and only for the router that is
		/// currently active, so an idle standby link going down does not take the active link
		/// offline.
		/// </summary>
		public void SendEventOffline()
		{
			if (this.applicationClosing)
			{
				return;
			}
			if (ComStatusManager.GetInstance().ActiveRouter == this.poTcpControl.Router)
			{
				try
				{
					ComFacade.GetInstance().AsyncOffline();
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Connect-and-read loop run on the thread. A failed connect (SocketException) is retried
		/// every two seconds. The loop ends when the application is closing, when another router
		/// has become active, or when the peer closes the connection, which also raises the offline
		/// event.
		/// </summary>
		private void RunTcpRecv()
		{
			bool bRetry = true;
			bool bPeerClosed = false;
			Thread.Sleep(100);
			try
			{
				while (bRetry)
				{
					try
					{
						// The local address is bound with port 0 so the operating system picks the
						// port. A secondary router uses the primary's local IP in single-LAN mode.
						IPEndPoint localEP = null;
						if (this.poTcpControl.Router == enRouter.Primary)
						{
							localEP = new IPEndPoint(IPAddress.Parse(Config.MY_IP_FOR_PRI_ROUTER), 0);
						}
						else if (Config.SINGLE_LAN_DEVICE_MODE)
						{
							localEP = new IPEndPoint(IPAddress.Parse(Config.MY_IP_FOR_PRI_ROUTER), 0);
						}
						else
						{
							localEP = new IPEndPoint(IPAddress.Parse(Config.MY_IP_FOR_SEC_ROUTER), 0);
						}
						// The using block disposes the client when reading ends, either normally
						// or on an exception.
						using (this.nt110c = new TcpClient(localEP))
						{
							this.nt110c.Connect(this.poTcpControl.strRemoteIp, this.poTcpControl.nRemotePort);
							this.netStream = this.nt110c.GetStream();
							bPeerClosed = this.Thread_RecvLoop();
						}
					}
					catch (SocketException)
					{
					}
					if (this.applicationClosing)
					{
						break;
					}
					// While no router is active (Other), both threads keep retrying. Once one is
					// chosen, the other thread stops.
					enRouter activeRouter = ComStatusManager.GetInstance().ActiveRouter;
					if (activeRouter != enRouter.Other)
					{
						if (activeRouter != this.poTcpControl.Router)
						{
							Logger.GetInstance().Info(string.Format("Stop TCP Recv Thread : {0}", this.poTcpControl.Router.ToString()));
							break;
						}
					}
					if (bPeerClosed)
					{
						this.SendEventOffline();
						bRetry = false;
					}
					Thread.Sleep(2000);
				}
			}
			catch (ThreadAbortException)
			{
			}
		}

		/// <summary>
		/// Returns true when Read returns 0 (the peer closed), and false when an IOException occurs
		/// with the client gone or disconnected, or when pbThreadRunning is cleared. Other listed
		/// exceptions are written to the console and reading continues.
		/// </summary>
		private bool Thread_RecvLoop()
		{
			byte[] abyReadBuf = new byte[NT110_Header.const_maxPayloadSize];
			int iReadBytes = 0;
			bool result = false;
			this.enRecvThreadStatus = NT110TcpRecvThread.RecvStatus.rs_headerSeek;
			while (this.pbThreadRunning)
			{
				try
				{
					iReadBytes = this.netStream.Read(abyReadBuf, 0, abyReadBuf.Length);
					if (iReadBytes > 0)
					{
						this.Thread_Recv_BuildMessage(abyReadBuf, iReadBytes);
					}
					else
					{
						return true;
					}
				}
				catch (ObjectDisposedException ex)
				{
					Console.WriteLine("{0}:{1}", ex.GetType().Name, ex.Message);
				}
				catch (IOException ex2)
				{
					if (this.nt110c == null || !this.nt110c.Connected)
					{
						return false;
					}
					Console.WriteLine("{0}:{1}", ex2.GetType().Name, ex2.Message);
				}
				catch (SocketException ex3)
				{
					Console.WriteLine("{0}:{1}", ex3.GetType().Name, ex3.Message);
				}
			}
			return result;
		}

		/// <summary>
		/// Appends one read chunk to recvBuffer, then loops through a two-state parser. In
		/// header-seek it needs 32 bytes and validates them; in data-seek it needs 32 + dataSize
		/// bytes, then queues the frame and keeps any surplus for the next frame.
		/// </summary>
		private void Thread_Recv_BuildMessage(byte[] resBuffer, int resSize)
		{
			int tickCount = Environment.TickCount;
			int iElapsedMs = tickCount - this.nLastRecvTick;
			// For example, last read at tick 5000 and this one at 6200 gives 1200 ms, at least
			// 1000, so stale partial data is discarded and parsing restarts at a header.
			if (this.waitFirstRecv || iElapsedMs >= const_forgetTick)
			{
				this.recvBuffer = new MemoryStream();
				this.enRecvThreadStatus = NT110TcpRecvThread.RecvStatus.rs_headerSeek;
			}
			this.waitFirstRecv = false;
			this.nLastRecvTick = tickCount;
			this.recvBuffer.Write(resBuffer, 0, resSize);
			while (this.recvBuffer.Length > 0L)
			{
				if (this.enRecvThreadStatus == NT110TcpRecvThread.RecvStatus.rs_headerSeek)
				{
					if (this.recvBuffer.Length < (long)((ulong)Struct_Header.GetSize()))
					{
						return;
					}
					byte[] buffer = this.recvBuffer.GetBuffer();
					// GetBuffer returns the stream's backing array, which may be longer than
					// Length; only its first 32 bytes are parsed.
					this.recvHeader = NT110_Header.FromBytes(buffer);
					// A header that fails validation discards everything buffered; there is no
					// byte-by-byte resync to the next magic.
					if (this.recvHeader == null)
					{
						this.recvBuffer = new MemoryStream();
						this.enRecvThreadStatus = NT110TcpRecvThread.RecvStatus.rs_headerSeek;
						return;
					}
					this.enRecvThreadStatus = NT110TcpRecvThread.RecvStatus.rs_dataSeek;
					// Mask 61440 (0xF000) keeps the top four bits of the sender id. The first
					// frame not from a PC, arriving while no router is active, makes this
					// connection's router both the active and the last-send router.
					if (ComStatusManager.GetInstance().ActiveRouter == enRouter.Other && (this.recvHeader.nt110_fromId & (NT110_FromToId)61440) != NT110_FromToId.PC)
					{
						ComStatusManager.GetInstance().ActiveRouter = this.poTcpControl.Router;
						ComStatusManager.GetInstance().LastSendRouter = this.poTcpControl.Router;
					}
				}
				// Also reached later, on a later chunk, when the header was parsed earlier but the
				// payload was incomplete; recvHeader keeps that header.
				if (this.enRecvThreadStatus == NT110TcpRecvThread.RecvStatus.rs_dataSeek)
				{
					int iBuffered = (int)this.recvBuffer.Length;
					// For example, dataSize 100 gives a 132-byte frame. With 200 bytes buffered,
					// 132 are queued and 68 remain, which is enough for the loop to parse the next
					// header.
					int iFrameLength = (int)((long)Struct_Header.GetSize() + (long)((ulong)this.recvHeader.nt110_dataSize));
					if (iBuffered < iFrameLength)
					{
						break;
					}
					// The queued item holds this frame's bytes (header and payload) only; the
					// bytes of a following frame stay in the buffer below. Its offset is the
					// header size, and the NT110_QueueData constructor rewrites the header's
					// dataSize to the body length minus that offset.
					byte[] abyFrame = new byte[iFrameLength];
					Array.Copy(this.recvBuffer.GetBuffer(), abyFrame, iFrameLength);
					NT110_QueueData nt110_QueueData = new NT110_QueueData(this.recvHeader, abyFrame, (int)this.recvHeader.nt110_headerSize);
					this.poTcpRecvQue.EnQ(nt110_QueueData);
					this.enRecvThreadStatus = NT110TcpRecvThread.RecvStatus.rs_headerSeek;
					int iRest = iBuffered - iFrameLength;
					if (iRest > 0)
					{
						MemoryStream memoryStream = new MemoryStream();
						memoryStream.Write(this.recvBuffer.GetBuffer(), iFrameLength, iRest);
						this.recvBuffer.Close();
						this.recvBuffer = memoryStream;
					}
					else
					{
						this.recvBuffer.Close();
						this.recvBuffer = new MemoryStream();
					}
				}
			}
		}

		private enum RecvStatus
		{
			rs_headerSeek,
			rs_dataSeek
		}
	}

	/// <summary>
	/// Wire image of the header in native byte order. Its offsets are: magic 0–7, headerSize 8,
	/// seqNo 12, padding 14, fromId 16, toId 18, commandId 20, padding 22–27, dataSize 28, for 32
	/// bytes in all.
	/// </summary>
	internal unsafe struct Struct_Header
	{
		/// <summary>
		/// Builds the wire image of a header: the magic "NT110IF\0", headerSize = the struct size
		/// (32), then seqNo, fromId, toId, commandId and dataSize of the given header. The padding
		/// stays zero.
		/// </summary>
		public Struct_Header(NT110_Header header)
		{
			this = default(Struct_Header);
			fixed (byte* ptr = this.unsafe_magic)
			{
				unsafe_sub.CopyByteArrayToFixedByte(NT110_Header.ro_bhmagic, ptr, NT110_Header.const_magicSize);
			}
			this.unsafe_headerSize = Struct_Header.GetSize();
			this.unsafe_seqNo = header.nt110_seqNo;
			this.unsafe_fromId = (ushort)header.nt110_fromId;
			this.unsafe_toId = (ushort)header.nt110_toId;
			this.unsafe_commandId = header.nt110_commandId;
			this.unsafe_dataSize = header.nt110_dataSize;
		}

		public uint headerSize
		{
			get
			{
				return this.unsafe_headerSize;
			}
			set
			{
				this.unsafe_headerSize = value;
			}
		}

		/// <summary>
		/// The header size on the wire equals the struct size, so reordering or resizing any field
		/// changes the protocol.
		/// </summary>
		public static unsafe uint GetSize()
		{
			return (uint)sizeof(Struct_Header);
		}

		public ushort commandId
		{
			get
			{
				return this.unsafe_commandId;
			}
			set
			{
				this.unsafe_commandId = value;
			}
		}

		public uint dataSize
		{
			get
			{
				return this.unsafe_dataSize;
			}
			set
			{
				this.unsafe_dataSize = value;
			}
		}

		/// <summary>
		/// Copies the first 32 bytes of the array as they are; the caller must supply at least that
		/// many.
		/// </summary>
		public static unsafe void CopyBytesToStruct(ref Struct_Header header, byte[] bytes)
		{
			fixed (byte* ptr = bytes)
			{
				fixed (Struct_Header* ptr2 = &header)
				{
					*ptr2 = *(Struct_Header*)ptr;
				}
			}
		}

		/// <summary>
		/// Reads the fields through a pointer without checking the length; FromBytes checks the
		/// length before calling this.
		/// </summary>
		public static unsafe void CopyBytesToHeader(NT110_Header header, byte[] bytes)
		{
			fixed (byte* ptr = bytes)
			{
				Struct_Header* ptr2 = (Struct_Header*)ptr;
				header.nt110_headerSize = ptr2->headerSize;
				header.nt110_seqNo = ptr2->seqNo;
				header.nt110_fromId = ptr2->fromId;
				header.nt110_toId = ptr2->toId;
				header.nt110_commandId = ptr2->commandId;
				header.nt110_dataSize = ptr2->dataSize;
			}
		}

		/// <summary>
		/// Returns a new 32-byte array holding the struct as it is, padding included.
		/// </summary>
		public unsafe byte[] CopyStructToBytes()
		{
			byte[] abyImage = new byte[sizeof(Struct_Header)];
			fixed (byte* ptr = abyImage)
			{
				*(Struct_Header*)ptr = this;
			}
			return abyImage;
		}

		public ushort seqNo
		{
			get
			{
				return this.unsafe_seqNo;
			}
			set
			{
				this.unsafe_seqNo = value;
			}
		}

		public NT110_FromToId fromId
		{
			get
			{
				return (NT110_FromToId)this.unsafe_fromId;
			}
			set
			{
				this.unsafe_fromId = (ushort)value;
			}
		}

		public NT110_FromToId toId
		{
			get
			{
				return (NT110_FromToId)this.unsafe_toId;
			}
			set
			{
				this.unsafe_toId = (ushort)value;
			}
		}

		private fixed byte unsafe_magic[8];

		private uint unsafe_headerSize;

		private ushort unsafe_seqNo;

		private fixed byte unsafe_fill1[2];

		private ushort unsafe_fromId;

		private ushort unsafe_toId;

		private ushort unsafe_commandId;

		private fixed byte unsafe_fill2[6];

		private uint unsafe_dataSize;
	}

	/// <summary>
	/// Pointer copy and compare helpers that act on size bytes; the byte[] side must hold at least
	/// size elements.
	/// </summary>
	public class unsafe_sub
	{
		public unsafe static void CopyFixedByteToByteArray(byte* p_from, int size, byte[] byteTo)
		{
			for (int i = 0; i < size; i++)
			{
				byteTo[i] = p_from[i];
			}
		}

		public unsafe static void CopyByteArrayToFixedByte(byte[] byteFrom, byte* p_to, int size)
		{
			for (int i = 0; i < size; i++)
			{
				p_to[i] = byteFrom[i];
			}
		}

		public unsafe static bool CompareFixedByteAndByteArray(byte* p_from, int size, byte[] byteTo)
		{
			for (int i = 0; i < size; i++)
			{
				if (byteTo[i] != p_from[i])
				{
					return false;
				}
			}
			return true;
		}
	}

	/// <summary>
	/// Singleton (GetInstance) shared by the TCP threads and the command layer. The status and its
	/// owning accessor are static and guarded by poStsSync. The timeout, avoid and network-check
	/// timers run on timer threads.
	/// </summary>
	public class ComStatusManager
	{
		private static enComStatus poComSts = enComStatus.Normal;

		private static enComStsAccessor poComAccessor = enComStsAccessor.None;

		private static object poStsSync = new object();

		private static ComStatusManager poComStatusManager = new ComStatusManager();

		private enRouter poActiveRouter;

		/// <summary>
		/// Set when an incoming transfer begins while the status is Normal. It is cleared on return
		/// to Normal, on a self-triggered Demanded, or by ClearSts.
		/// </summary>
		private bool pbOtherTriger;

		private static readonly object poTimerLock = new object();

		/// <summary>
		/// One-shot timer (AutoReset false) that only sets IsTimeoutHappend; GetComSts acts on that
		/// flag.
		/// </summary>
		private System.Timers.Timer poTimeoutChecker = new System.Timers.Timer();

		private bool IsAvoidTimer;

		/// <summary>
		/// One-shot two-second window, restarted on each repeated RecvDataProcessing. While it
		/// runs, a timeout is not reported to ComFront.
		/// </summary>
		private System.Timers.Timer poAvoidTimer = new System.Timers.Timer();

		private System.Timers.Timer poNetCheckTimer = new System.Timers.Timer();

		public enRouter LastSendRouter
		{
			get;
			set;
		}

		/// <summary>
		/// Every assignment, even of the same value, also switches the active socket in ComFacade.
		/// </summary>
		public enRouter ActiveRouter
		{
			get
			{
				return this.poActiveRouter;
			}
			set
			{
				this.poActiveRouter = value;
				ComFacade.GetInstance().SetActiveSocket(this.poActiveRouter);
			}
		}

		public static enModeCode Mode
		{
			get;
			set;
		}

		public static uint OptionParam1
		{
			get;
			set;
		}

		public static ushort shSpanCtrlDevId
		{
			get;
			set;
		}

		public static int TargetScene
		{
			get;
			set;
		}

		public bool IgnoreRouter
		{
			get;
			set;
		}

		public bool IgnoreSyncCmd
		{
			get;
			set;
		}

		public bool SelfTrigger
		{
			get;
			set;
		}

		public bool NowInSequece
		{
			get;
			set;
		}

		/// <summary>
		/// The timeout timer takes its interval from Config, the avoid timer uses 2000 ms and the
		/// network-check timer 1000 ms. None of them starts here.
		/// </summary>
		private ComStatusManager()
		{
			ComStatusManager.Mode = ComFacade.MODE_IDLE;
			ComStatusManager.shSpanCtrlDevId = 0;
			this.IgnoreSyncCmd = false;
			this.poTimeoutChecker.Elapsed += this.poTimeoutChecker_Elapsed;
			this.poTimeoutChecker.Interval = (double)Config.TIMEOUT_RECIVE_WAIT;
			this.poTimeoutChecker.AutoReset = false;
			this.poAvoidTimer.Elapsed += this.poAvoidTimer_Elapsed;
			this.poAvoidTimer.Interval = 2000.0;
			this.poAvoidTimer.AutoReset = false;
			this.poNetCheckTimer.Elapsed += this.poNetCheckTimer_Elapsed;
			this.poNetCheckTimer.Interval = 1000.0;
		}

		public static ComStatusManager GetInstance()
		{
			return ComStatusManager.poComStatusManager;
		}

		public enComStatus GetComSts()
		{
			object obj;
			Monitor.Enter(obj = ComStatusManager.poStsSync);
			enComStatus result;
			try
			{
				result = ComStatusManager.poComSts;
			}
			finally
			{
				Monitor.Exit(obj);
			}
			return result;
		}

		public enComStsAccessor GetComAccessor()
		{
			object obj;
			Monitor.Enter(obj = ComStatusManager.poStsSync);
			enComStsAccessor result;
			try
			{
				result = ComStatusManager.poComAccessor;
			}
			finally
			{
				Monitor.Exit(obj);
			}
			return result;
		}

		/// <summary>
		/// Claims or checks ownership. An accessor claims the status only when none is held and its
		/// HaveToDoAction accepts the current status. A different accessor than the owner gets
		/// ExclusionDenied. The owner, or an accessor that does not claim, gets the current status.
		/// </summary>
		public enComStatus GetComSts(IComStsAccessor aoAccessor)
		{
			object obj;
			Monitor.Enter(obj = ComStatusManager.poStsSync);
			enComStatus result;
			try
			{
				// A pending timeout is reported to ComFront only. The status is first reset to
				// Normal and idle mode, with ComFront left as owner, and then RecvTimeoutException
				// is thrown; the finally block still releases the lock.
				if (this.IsTimeoutHappend && aoAccessor.AccessorID == enComStsAccessor.ComFront)
				{
					if (this.IsAvoidTimer)
					{
						Logger.GetInstance().Info("Avoid Timeout ,because Now fragment.");
					}
					else
					{
						ComStatusManager.poComAccessor = enComStsAccessor.ComFront;
						ComStatusManager.poComSts = enComStatus.Normal;
						ComStatusManager.Mode = ComFacade.MODE_IDLE;
						this.IsTimeoutHappend = false;
						throw new RecvTimeoutException();
					}
				}
				if (ComStatusManager.poComAccessor == enComStsAccessor.None)
				{
					if (aoAccessor.HaveToDoAction(ComStatusManager.poComSts))
					{
						ComStatusManager.poComAccessor = aoAccessor.AccessorID;
					}
				}
				else if (ComStatusManager.poComAccessor != aoAccessor.AccessorID)
				{
					result = enComStatus.ExclusionDenied;
					return result;
				}
				result = ComStatusManager.poComSts;
			}
			finally
			{
				Monitor.Exit(obj);
			}
			return result;
		}

		/// <summary>
		/// Only the current owner may change the status; any other caller is logged and gets false.
		/// The checks below compare against the old status before it is overwritten, and bFree
		/// releases ownership after the change.
		/// </summary>
		public bool SetComSts(enComStatus enSts, IComStsAccessor aoAccessor, bool bFree)
		{
			bool result = true;
			object obj;
			Monitor.Enter(obj = ComStatusManager.poStsSync);
			try
			{
				if (ComStatusManager.poComAccessor == aoAccessor.AccessorID)
				{
					if (ComStatusManager.poComSts != enSts)
					{
						Logger.GetInstance().Info(string.Concat(new object[]
						{
							"Status Change.(@SetComSts)  Try Accessor = ",
							aoAccessor.AccessorID,
							" (",
							ComStatusManager.poComSts,
							"->",
							enSts,
							"), Free = ",
							bFree
						}));
					}
					if (ComStatusManager.poComSts == enComStatus.Normal && (enSts == enComStatus.RecvDataProcessing || enSts == enComStatus.AllRecved))
					{
						Logger.GetInstance().Info("Detect Other Triger! @ ComStatusManager.SetComSts()");
						this.pbOtherTriger = true;
					}
					if (enSts == enComStatus.Normal)
					{
						this.pbOtherTriger = false;
						this.StopTimeoutCheck();
					}
					if (enSts == enComStatus.Demanded && this.SelfTrigger)
					{
						Logger.GetInstance().Info("Clear Other by SelfTriger. @ ComStatusManager.SetComSts()");
						this.pbOtherTriger = false;
						this.SelfTrigger = false;
					}
					if (enSts == enComStatus.Demanded || enSts == enComStatus.ReSend)
					{
						Logger.GetInstance().Info("-- Stop ---/ TimeoutCheck @ ComStatusManager.SetComSts()");
						this.StopTimeoutCheck();
					}
					// The timeout starts only on entering WaitingRecv, so repeating WaitingRecv
					// does not extend the deadline.
					if (enSts == enComStatus.WaitingRecv && ComStatusManager.poComSts != enComStatus.WaitingRecv)
					{
						Logger.GetInstance().Info("-- Start --> TimeoutCheck @ ComStatusManager.SetComSts()");
						this.StartTimeoutCheck();
					}
					// A second consecutive RecvDataProcessing means more data is still arriving,
					// which opens the two-second avoid window.
					if (enSts == enComStatus.RecvDataProcessing && ComStatusManager.poComSts == enComStatus.RecvDataProcessing)
					{
						this.StartAvoidTimer();
					}
					ComStatusManager.poComSts = enSts;
					if (bFree)
					{
						ComStatusManager.poComAccessor = enComStsAccessor.None;
					}
				}
				else
				{
					Logger.GetInstance().Warn(string.Concat(new object[]
					{
						"Status Lock Failed.(@SetComSts)  Try Accessor = ",
						aoAccessor.AccessorID,
						" (",
						enSts,
						"), Now Accessor = ",
						ComStatusManager.poComAccessor,
						" (",
						ComStatusManager.poComSts,
						")"
					}));
					result = false;
				}
			}
			finally
			{
				Monitor.Exit(obj);
			}
			return result;
		}

		public bool IsOtherTriger()
		{
			return this.pbOtherTriger;
		}

		/// <summary>
		/// Resets the status whatever the owner, but leaves the timers running; only the flags are
		/// cleared.
		/// </summary>
		public void ClearSts()
		{
			object obj;
			Monitor.Enter(obj = ComStatusManager.poStsSync);
			try
			{
				Logger.GetInstance().Info(string.Concat(new object[]
				{
					"Status Clear. Old Accessor = ",
					ComStatusManager.poComAccessor,
					" (",
					ComStatusManager.poComSts,
					")"
				}));
				ComStatusManager.poComAccessor = enComStsAccessor.None;
				ComStatusManager.poComSts = enComStatus.Normal;
				this.pbOtherTriger = false;
				this.IsTimeoutHappend = false;
				this.IsAvoidTimer = false;
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}

		public bool IsTimeoutHappend
		{
			get;
			private set;
		}

		private void poTimeoutChecker_Elapsed(object sender, ElapsedEventArgs e)
		{
			this.IsTimeoutHappend = true;
			Logger.GetInstance().Info("Timeout happend !!!");
		}

		public void StartTimeoutCheck()
		{
			this.StartTimeoutCheck(0);
		}

		/// <summary>
		/// Zero means the configured receive wait. Disabling and then enabling restarts the
		/// countdown, so a call while the timer runs pushes the deadline forward. Callers such as
		/// SetComSts hold poStsSync while taking poTimerLock.
		/// </summary>
		public void StartTimeoutCheck(int IntervalTime_ms)
		{
			if (IntervalTime_ms == 0)
			{
				IntervalTime_ms = Config.TIMEOUT_RECIVE_WAIT;
			}
			object @object;
			Monitor.Enter(@object = ComStatusManager.poTimerLock);
			try
			{
				if (this.poTimeoutChecker.Enabled)
				{
					this.poTimeoutChecker.Enabled = false;
				}
				this.IsTimeoutHappend = false;
				this.poTimeoutChecker.Interval = (double)IntervalTime_ms;
				this.poTimeoutChecker.Enabled = true;
			}
			finally
			{
				Monitor.Exit(@object);
			}
		}

		public void StopTimeoutCheck()
		{
			object @object;
			Monitor.Enter(@object = ComStatusManager.poTimerLock);
			try
			{
				this.poTimeoutChecker.Enabled = false;
				this.IsTimeoutHappend = false;
			}
			finally
			{
				Monitor.Exit(@object);
			}
		}

		private void poAvoidTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			this.IsAvoidTimer = false;
		}

		private void StartAvoidTimer()
		{
			this.poAvoidTimer.Enabled = false;
			this.IsAvoidTimer = true;
			this.poAvoidTimer.Enabled = true;
		}

		private void StopAvoidTimer()
		{
			this.poAvoidTimer.Enabled = false;
			this.IsAvoidTimer = false;
		}

		/// <summary>
		/// Both send checks allow sending only in idle mode.
		/// </summary>
		public static bool CanSendSetup()
		{
			return ComStatusManager.Mode == ComFacade.MODE_IDLE;
		}

		public static bool CanSendHost()
		{
			return ComStatusManager.Mode == ComFacade.MODE_IDLE;
		}

		public bool ReSend { get; set; }

		public void StartNetCheckTimer()
		{
			this.poNetCheckTimer.Enabled = false;
			this.poNetCheckTimer.Enabled = true;
		}

		public void StopNetCheckTimer()
		{
			this.poNetCheckTimer.Enabled = false;
		}

		/// <summary>
		/// Runs every second while enabled (AutoReset defaults to true). It does nothing while
		/// there is no connection and shows an error when the host-side local IP is missing.
		/// </summary>
		private void poNetCheckTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			try
			{
				if (AppStatus.Connection == enConnection.None)
				{
					return;
				}
				if (!this.CheckNetworkInterface(enRouterDeviceID.Host))
				{
					McMessageBox.Error(string.Format(Resources.MSG_ERR_CUT_CONNECT_EFFECTIVE, "Host"), "Error");
				}
			}
			catch (Exception ex)
			{
				Logger.GetInstance().Error("poNetCheckTimer_Elapsed() Error", ex);
			}
		}

		/// <summary>
		/// Chooses the local IP expected for the device. For the Host it is the IP of the active
		/// router's side, otherwise the other side's IP. With no active primary or secondary router
		/// it returns true.
		/// </summary>
		public bool CheckNetworkInterface(enRouterDeviceID enRouterDev)
		{
			string sLocalIp = null;
			if (this.ActiveRouter == enRouter.Primary)
			{
				sLocalIp = ((enRouterDev == enRouterDeviceID.Host) ? Config.MY_IP_FOR_PRI_ROUTER : Config.MY_IP_FOR_SEC_ROUTER);
			}
			else if (this.ActiveRouter == enRouter.Secondary)
			{
				sLocalIp = ((enRouterDev == enRouterDeviceID.Host) ? Config.MY_IP_FOR_SEC_ROUTER : Config.MY_IP_FOR_PRI_ROUTER);
			}
			else
			{
				return true;
			}
			// Collects unicast addresses of interfaces that are up, excluding loopback and tunnel
			// interfaces, as text for a string match against the configured IP.
			List<string> oLocalAddresses = new List<string>();
			NetworkInterface[] allNetworkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
			foreach (NetworkInterface networkInterface in allNetworkInterfaces)
			{
				if (networkInterface.OperationalStatus == OperationalStatus.Up)
				{
					if (networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback)
					{
						if (networkInterface.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
						{
							IPInterfaceProperties iipinterfaceProperties = networkInterface.GetIPProperties();
							if (iipinterfaceProperties != null)
							{
								foreach (UnicastIPAddressInformation unicastIPAddressInformation in iipinterfaceProperties.UnicastAddresses)
								{
									oLocalAddresses.Add(unicastIPAddressInformation.Address.ToString());
								}
							}
						}
					}
				}
			}
			// A missing address stops the check timer and takes the link offline, so the error is
			// raised once rather than every second.
			if (!oLocalAddresses.Contains(sLocalIp))
			{
				this.poNetCheckTimer.Enabled = false;
				ComFacade.GetInstance().AsyncOffline();
				return false;
			}
			return true;
		}
	}

	/// <summary>
	/// Thread-safe FIFO with a wake-up event so a consumer can wait for data instead of polling.
	/// </summary>
	public class SyncQueue
	{
		private Queue Que;

		protected Queue SyncQ;

		/// <summary>
		/// Auto-reset event: it holds at most one signal however many items were enqueued.
		/// </summary>
		private EventWaitHandle Ewh;

		public string name;

		public int Count
		{
			get
			{
				return this.SyncQ.Count;
			}
		}

		public SyncQueue(string queName)
		{
			this.Que = new Queue();
			this.SyncQ = Queue.Synchronized(this.Que);
			this.Ewh = new EventWaitHandle(false, EventResetMode.AutoReset);
			this.name = queName;
		}

		public void EnQ(byte[] bInData)
		{
			this.SyncQ.Enqueue(bInData);
			this.Ewh.Set();
		}

		public void EnQ(object bInData)
		{
			this.SyncQ.Enqueue(bInData);
			this.Ewh.Set();
		}

		/// <summary>
		/// Dequeue throws when the queue is empty. This overload and Peek cast to byte[], so they
		/// fit only queues holding byte arrays.
		/// </summary>
		public void DeQ(ref byte[] bOunData)
		{
			bOunData = (byte[])this.SyncQ.Dequeue();
		}

		public void DeQ(ref object bOunData)
		{
			bOunData = this.SyncQ.Dequeue();
		}

		public byte[] Peek()
		{
			return (byte[])this.SyncQ.Peek();
		}

		public void ClearQ()
		{
			this.SyncQ.Clear();
		}

		/// <summary>
		/// Waits only when the queue is empty, for up to nTimerValue ms. A leftover signal can end
		/// the wait at once, in which case the second count check returns false with null.
		/// </summary>
		public bool DeQ_Wait(ref byte[] bOunData, int nTimerValue)
		{
			if (this.Count == 0)
			{
				this.Ewh.WaitOne(nTimerValue, false);
			}
			if (this.Count == 0)
			{
				bOunData = null;
				return false;
			}
			bOunData = (byte[])this.SyncQ.Dequeue();
			return true;
		}

		public bool DeQ_Wait(ref NT110_QueueData bOunData, int nTimerValue)
		{
			if (this.Count == 0)
			{
				this.Ewh.WaitOne(nTimerValue, false);
			}
			if (this.Count == 0)
			{
				bOunData = null;
				return false;
			}
			bOunData = (NT110_QueueData)this.SyncQ.Dequeue();
			return true;
		}
	}

	/// <summary>
	/// Result passed from the communication layer toward the display, carrying status, DSP
	/// assignments, table versions and lock information.
	/// </summary>
	public class ComToDispArgs : SendCommandArgs
	{
		public enComArgsStatus ComStatus { get; set; }

		public List<DspAssign> DspAssignList { get; set; }

		public List<TableVersionInfo> TblVerInfoList { get; set; }

		public bool DspSortableStatus { get; set; }

		public bool RefreshMenu { get; set; }

		public List<HaLockInfo> HaLockList { get; set; }
	}

	/// <summary>
	/// Outcome of assigning one C1Index to a DSP process number.
	/// </summary>
	public class DspAssign
	{
		public short C1Index { get; set; }

		public bool Success { get; set; }

		public Category2Tag DspProcNo { get; set; }
	}
}
