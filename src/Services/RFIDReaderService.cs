/*
 * Wraps a native card-reader library through P/Invoke to open a serial port, track connection
 * state with events, and read a card's serial number as an uppercase hex string. Connect closes
 * any open port, opens Port at 19200 baud and raises Connected on success. Disconnect closes the
 * port and raises Disconnected only when one was open. ReadCardNumber needs a prior successful
 * Connect and runs the antenna, mode, request, anticollision and select sequence at most twice,
 * formatting the bytes with ByteToHex. Exceptions are logged, and failed reads can trigger
 * Reconnect.
 */
using System;
using System.Runtime.InteropServices;

namespace SyroFen.CytaVik.Services
{
	public class RFIDReaderService
	{
		#region MasterRD.dll DLLAccess

		[DllImport("kernel32.dll")]
		private static extern void Sleep(int dwMilliseconds);

		[DllImport("MasterRD.dll", EntryPoint = "lib_ver")]
		// Get library version
		static extern int lib_ver(ref UInt32 pVer);

		[DllImport("MasterRD.dll", EntryPoint = "rf_init_com")]
		// Initialise the communication port
		static extern int rf_init_com(int port, int baud);

		[DllImport("MasterRD.dll", EntryPoint = "rf_ClosePort")]
		// Close current port
		static extern int rf_ClosePort();

		[DllImport("MasterRD.dll", EntryPoint = "rf_antenna_sta")]
		// Antenna control
		static extern int rf_antenna_sta(Int16 icdev, byte mode);

		[DllImport("MasterRD.dll", EntryPoint = "rf_init_type")]
		// Set the working mode of the reader
		static extern int rf_init_type(Int16 icdev, byte type);

		[DllImport("MasterRD.dll", EntryPoint = "rf_request")]
		// Detect whether there is a card into the antenna's induction area,must be called this API before the following communication with card.
		extern static int rf_request(Int16 icdev, byte mode, ref UInt16 pTagType);

		[DllImport("MasterRD.dll", EntryPoint = "rf_anticoll")]
		// Anti-collison
		extern static int rf_anticoll(Int16 icdev, byte bcnt, IntPtr pSnr, ref byte pRLength);

		[DllImport("MasterRD.dll", EntryPoint = "rf_select")]
		// Select
		extern static int rf_select(Int16 icdev, IntPtr pSnr, byte srcLen, ref sbyte Size);

		[DllImport("MasterRD.dll", EntryPoint = "rf_halt")]
		// Dormancy
		extern static int rf_halt(Int16 icdev);

		[DllImport("MasterRD.dll", EntryPoint = "rf_M1_authentication2")]
		// Verify code key
		extern static int rf_M1_authentication2(Int16 icdev, byte mode, byte secnr, IntPtr key);

		[DllImport("MasterRD.dll", EntryPoint = "rf_M1_initval")]
		// Write value block
		extern static int rf_M1_initval(Int16 icdev, byte adr, Int32 value);

		[DllImport("MasterRD.dll", EntryPoint = "rf_M1_increment")]
		// Value-added block
		extern static int rf_M1_increment(Int16 icdev, byte adr, Int32 value);

		[DllImport("MasterRD.dll", EntryPoint = "rf_M1_decrement")]
		// Value interception
		extern static int rf_M1_decrement(Int16 icdev, byte adr, Int32 value);

		[DllImport("MasterRD.dll", EntryPoint = "rf_M1_readval")]
		// Read value block
		extern static int rf_M1_readval(Int16 icdev, byte adr, ref Int32 pValue);

		[DllImport("MasterRD.dll", EntryPoint = "rf_M1_read")]
		// Read block data
		extern static int rf_M1_read(Int16 icdev, byte adr, IntPtr pData, ref byte pLen);

		[DllImport("MasterRD.dll", EntryPoint = "rf_M1_write")]
		// Write block data
		extern static int rf_M1_write(Int16 icdev, byte adr, IntPtr pData);

		#endregion

		/// <summary>
		/// Passed unchanged to rf_init_com on every Connect, so it must be set before connecting.
		/// </summary>
		public int Port;

		/// <summary>
		/// Guards re-entry: a Connect call made while another is still running returns false at
		/// once.
		/// </summary>
		private bool connecting;
		private bool connected;

		public bool IsConnected
		{
			get { return this.connected; }
		}

		public event EventHandler Connected;
		public event EventHandler Disconnected;

		protected void OnConnected(object sender, EventArgs e)
		{
			if (this.Connected != null)
				this.Connected(sender, e);
		}

		protected void OnDisconnected(object sender, EventArgs e)
		{
			if (this.Disconnected != null)
				this.Disconnected(sender, e);
		}

		public bool Connect()
		{
			if (connecting)
				return false;

			this.connecting = true;
			// Closing first means an already open port is released and Disconnected raised before
			// reopening; it also clears connected, so a failed open leaves the service
			// disconnected.
			this.Disconnect();

			try
			{
				// Only a zero return counts as success; any other code or an exception leaves
				// connected false, and Connected is not raised.
				if (rf_init_com(this.Port, 19200) == 0x00)
				{
					this.connected = true;
				}
			}
			catch (Exception e)
			{
				Logger.Log(e);
			}

			this.connecting = false;

			if (this.connected)
			{
				this.OnConnected(this, EventArgs.Empty);
			}

			return this.connected;
		}

		/// <summary>
		/// Connect already disconnects first, so this closes and reopens the port; its result is
		/// discarded.
		/// </summary>
		public void Reconnect()
		{
			this.Connect();
		}

		public void Disconnect()
		{
			try
			{

				// connected is cleared after this block even if closing threw, so the service
				// never stays marked connected after Disconnect.
				if (this.connected)
				{
					rf_ClosePort();
					this.OnDisconnected(this, EventArgs.Empty);
				}
			}
			catch (Exception e)
			{
				Logger.Log(e);
			}

			this.connected = false;
		}

		public string ReadCardNumber()
		{
			if (!this.connected)
				return null;

			short icdev = 0x0000;
			byte mode = 0x41;
			byte mode1 = 0x52;
			ushort pTagType = 0x0000;
			byte bcnt = 0x04;
			IntPtr pSnr;
			// rf_anticoll overwrites this by reference with the serial length, which then sizes
			// the copy and is passed to rf_select.
			byte pRLength = 0xFF;
			sbyte Size = 0x00;
			int trials = 0;

			// A 1024-byte unmanaged buffer receives the serial number; it is freed before the
			// success return and after both passes fail.
			try
			{
				//申请内存空间
				pSnr = Marshal.AllocHGlobal(1024);
				byte[] serialNumber;
				//初始化寄存器
				for (int i = 0; i < 2; i++)
				{
					// trials counts only failures to switch the antenna off; if both passes fail
					// here, trials reaches 2 and Reconnect runs after the loop. Failures in later
					// steps move to the next pass without counting.
					if ((rf_antenna_sta(icdev, (Byte)0x00)) != 0)
					{
						trials++;
						continue;
					}

					Sleep(20);
					if ((rf_init_type(icdev, mode)) == 0)
					{
						Sleep(20);
						if ((rf_antenna_sta(icdev, 0x01)) == 0)
						{
							Sleep(50);
							// Each later step must return 0; any other code abandons this pass,
							// and after two passes the method returns null.
							if ((rf_request(icdev, mode1, ref pTagType)) != 0)
								continue;

							if ((rf_anticoll(icdev, bcnt, pSnr, ref pRLength)) != 0)
								continue;

							if ((rf_select(icdev, pSnr, pRLength, ref Size)) != 0)
								continue;

							// The bytes are read in buffer order, so a 4-byte serial 0x1A 0x2B
							// 0x3C 0x4D yields "1A2B3C4D".
							serialNumber = new byte[pRLength];
							for (int j = 0; j < pRLength; j++)
							{
								serialNumber[j] = Marshal.ReadByte(pSnr, j);
							}

							string serialNumberHex = string.Empty;
							for (int bt = 0; bt < pRLength; bt++)
							{
								serialNumberHex += ByteToHex(serialNumber[bt]);
							}

							Marshal.FreeHGlobal(pSnr);
							return serialNumberHex;
						}
					}
				}

				//释放分配空间
				Marshal.FreeHGlobal(pSnr);
			}
			catch (Exception e)
			{
				Logger.Log(e);
				// After an exception the port is reopened and the method still returns null.
				this.Reconnect();
			}

			if (trials > 1)
				this.Reconnect();

			return null;
		}

		/// <summary>
		/// Emits the high nibble then the low nibble, so each byte gives exactly two characters:
		/// 0x0F becomes "0F" and 0xA5 becomes "A5".
		/// </summary>
		protected static string ByteToHex(byte ib)
		{
			string ret = string.Empty;
			try
			{
				char[] Digit = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };
				ret = (new string(new char[] { Digit[(ib >> 4) & 0X0f], Digit[ib & 0X0f] }));
			}
			catch (Exception e)
			{
				Logger.Log(e);
			}

			return ret;
		}
	}
}
