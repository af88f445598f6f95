// Stand-in for the POSPrinter ActiveX control and its printer, which this machine lacks: it
// implements _DPOSPrinter over one loopback port, so what is sent to the port can be read back.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace POSPRINTERLib
{
	/// <summary>
	/// Models the printer port as an in-memory byte queue. OpenPort checks the port name and the
	/// four-field setup string, then clears the queue and both counters. While the port is open,
	/// the send methods turn text into one byte per character and append it to the queue, and the
	/// read methods dequeue at most the requested count. Register gives COM a class factory for
	/// POSPrinterClass's CLSID, and each CreateInstance call builds a new instance of this class.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class POSPrinterControl: _DPOSPrinter
	{
		[ComImport]
		[Guid("00000001-0000-0000-c000-000000000046")]
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		private interface IClassFactory
		{
			[PreserveSig]
			int CreateInstance(IntPtr pUnkOuter, ref Guid riid, out IntPtr ppvObject);
		}

		[ClassInterface(ClassInterfaceType.None)]
		private class ClassFactory: IClassFactory
		{
			public int CreateInstance(IntPtr pUnkOuter, ref Guid riid, out IntPtr ppvObject)
			{
				IntPtr unknown = Marshal.GetIUnknownForObject(new POSPrinterControl());
				int hr = Marshal.QueryInterface(unknown, ref riid, out ppvObject);
				Marshal.Release(unknown);
				return hr;
			}
		}

		[DllImport("ole32.dll")]
		static extern int CoRegisterClassObject([MarshalAs(UnmanagedType.LPStruct)] Guid rclsid, [MarshalAs(UnmanagedType.IUnknown)] object pUnk, RegistrationClassContext dwClsContext, RegistrationConnectionType flags, out int lpdwRegister);

		/// <summary>
		/// Installs the control: registers a class factory for POSPrinterClass's CLSID.
		/// </summary>
		public static void Register()
		{
			int cookie;
			Marshal.ThrowExceptionForHR(CoRegisterClassObject(typeof(POSPrinterClass).GUID, new ClassFactory(), RegistrationClassContext.LocalServer, RegistrationConnectionType.MultipleUse, out cookie));
		}

		private static readonly Encoding OneCharacterAByte = Encoding.GetEncoding(28591);
		private string m_PortName;
		private string m_Setup;
		private int m_Handshake, m_BaseTime, m_PerCharTime, m_Parity, m_Messages;
		private readonly Queue<byte> m_Port = new Queue<byte>();
		private int m_BytesWritten, m_BytesRead;

		public int OpenPort(string PortName, string Setup)
		{
			int number;
			string[] fields = Setup.Split(',');
			if (m_PortName != null || !PortName.StartsWith("COM") || !int.TryParse(PortName.Substring(3), out number) || number < 1)
				return 1;
			if (fields.Length != 4 || !int.TryParse(fields[0], out number) || fields[1].Length != 1 || "NEOMS".IndexOf(fields[1]) < 0)
				return 1;
			m_PortName = PortName;
			m_Setup = Setup;
			m_Port.Clear();
			m_BytesWritten = m_BytesRead = 0;
			return 0;
		}

		public int ClosePort()
		{
			if (m_PortName == null)
				return 1;
			m_PortName = null;
			return 0;
		}

		public int PortState() { return m_PortName == null ? 0 : 1; }
		public string GetCommPort(int Index) { return "COM" + Index; }

		public int SetHandshake(int Type) { m_Handshake = Type; return 0; }
		public int TimeOutSetting(int BaseTime, int PerCharTime) { m_BaseTime = BaseTime; m_PerCharTime = PerCharTime; return 0; }
		public int SetParity(int Noems) { m_Parity = Noems; return 0; }
		public int Messages(int Flag) { m_Messages = Flag; return 0; }

		private int Write(byte[] data, int length)
		{
			if (m_PortName == null)
				return 1;
			for (int i = 0; i < length; i++)
				m_Port.Enqueue(data[i]);
			m_BytesWritten += length;
			return 0;
		}

		private byte[] Read(int length)
		{
			if (m_PortName == null)
				return new byte[0];
			byte[] data = new byte[Math.Min(length, m_Port.Count)];
			for (int i = 0; i < data.Length; i++)
				data[i] = m_Port.Dequeue();
			m_BytesRead += data.Length;
			return data;
		}

		public int SendString(string String, int Length) { return Write(OneCharacterAByte.GetBytes(String), Math.Min(Length, String.Length)); }
		public int DoCommand(int CommandID, string String) { return SendString(String, String.Length); }
		public int SendDataArr(object SendData, int nSendSize) { byte[] data = (byte[])SendData; return Write(data, Math.Min(nSendSize, data.Length)); }

		public unsafe int SendBytes(ref byte ByteData, int Length)
		{
			byte[] data = new byte[Length];
			fixed (byte* first = &ByteData)
				Marshal.Copy((IntPtr)first, data, 0, Length);
			return Write(data, Length);
		}

		public int GetBytesWritten() { return m_BytesWritten; }
		public string ReadString(int Length) { return OneCharacterAByte.GetString(Read(Length)); }
		public object ReadDataArr(int nReadSize) { return Read(nReadSize); }
		public int GetBytesRead() { return m_BytesRead; }

		public string Convert2UTF(string InString, int InLength, int UTFMode) { return OneCharacterAByte.GetString(Encoding.UTF8.GetBytes(InString.Substring(0, InLength))); }
		public int AscBin(string InString) { return InString[0]; }
		public short ChrBin(int Char) { return (short)(Char & 0xff); }

		public void AboutBox() { Console.WriteLine("POSPrinter control stand-in (stubs/POSPrinterControl.cs)"); }
	}
}
