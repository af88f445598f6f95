/*
 * Declares the dispatch-only COM interface that the control class implements, listing each
 * callable method with the dispatch id used to reach it. Calls go through IDispatch by DispId
 * rather than by position, so each id here must stay equal to the one on the matching class method
 * and in the control's type library.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace POSPRINTERLib
{
	/// <summary>
	/// ComImport marks the interface as defined by an existing type library; the Guid must match
	/// that library's interface id, or a cast from the COM object to this interface fails.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
	[Guid("69989ec2-bcb4-11d1-854e-0000929b10c0")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _DPOSPrinter
	{
		#region methods

		/// <summary>
		/// Strings are marshaled as BSTRs both ways; a returned BSTR is copied into a managed
		/// string and the runtime frees the native one.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return:MarshalAs(UnmanagedType.BStr)]
		[DispId(1)]
		string ReadString(int Length);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(2)]
		int OpenPort([MarshalAs(UnmanagedType.BStr)]string PortName, [MarshalAs(UnmanagedType.BStr)]string Setup);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(3)]
		int ClosePort();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(4)]
		int SetHandshake(int Type);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(5)]
		int Messages(int Flag);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(6)]
		int SendString([MarshalAs(UnmanagedType.BStr)]string String, int Length);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(7)]
		int TimeOutSetting(int BaseTime, int PerCharTime);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(8)]
		int PortState();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(9)]
		int GetBytesWritten();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(10)]
		int GetBytesRead();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return:MarshalAs(UnmanagedType.BStr)]
		[DispId(11)]
		string GetCommPort(int Index);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(12)]
		int DoCommand(int CommandID, [MarshalAs(UnmanagedType.BStr)]string String);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return:MarshalAs(UnmanagedType.BStr)]
		[DispId(13)]
		string Convert2UTF([MarshalAs(UnmanagedType.BStr)]string InString, int InLength, int UTFMode);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(14)]
		int AscBin([MarshalAs(UnmanagedType.BStr)]string InString);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(15)]
		short ChrBin(int Char);

		/// <summary>
		/// ref byte gives the native method a pointer to a single byte; Length is not checked
		/// against anything on the managed side.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(16)]
		int SendBytes(ref byte ByteData, int Length);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(17)]
		int SendDataArr([MarshalAs(UnmanagedType.Struct)]object SendData, int nSendSize);

		/// <summary>
		/// The object result is marshaled from a VARIANT, so its runtime type depends on what the
		/// control stores in it.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return:MarshalAs(UnmanagedType.Struct)]
		[DispId(18)]
		object ReadDataArr(int nReadSize);

		/// <summary>
		/// Passes one int and returns an int from the control; no managed code here interprets
		/// either value.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(19)]
		int SetParity(int Noems);

		/// <summary>
		/// Declared void; its negative DispId must stay identical to the one on the class's
		/// AboutBox so the dispatch call reaches the same member.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(-552)]
		void AboutBox();
		#endregion
	}
}
