/*
 * Declares the managed side of a COM control: a class whose extern methods the runtime forwards to
 * the native object, plus helpers for the control's outgoing event interface. The event provider
 * stores an object cast to IConnectionPointContainer. Init then looks up the connection point for
 * the event interface and creates the list that holds sink helpers. Init must run before either of
 * those fields is read, because the constructor only stores the container. Dispose runs Finalize
 * and then tells the garbage collector to skip the finalizer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace POSPRINTERLib
{

/// <summary>
/// Sink object for the event interface; FHidden keeps it out of type library browsers, and
/// ClassInterface None exposes only the interface it implements to COM.
/// </summary>
[TypeLibType(TypeLibTypeFlags.FHidden)]
[ClassInterface(ClassInterfaceType.None)]
public sealed class _DPOSPrinterEvents_SinkHelper: _DPOSPrinterEvents
{
	/// <summary>
	/// Set to 0 by the constructor and public, so other code in the assembly can store and read a
	/// value here.
	/// </summary>
	public int               m_dwCookie;


	/// <summary>
	/// Internal, so only code in this assembly can create sink helpers.
	/// </summary>
	internal _DPOSPrinterEvents_SinkHelper()
	{
		m_dwCookie     = 0;
	}
}

//==========================================================================
// Connection point based event provider for the _DPOSPrinterEvents interface.
//==========================================================================
internal sealed partial class _DPOSPrinterEvents_EventProvider: _DPOSPrinterEvents_Event, IDisposable
{

#region member variables
/// m_ConnectionPointContainer holds the IConnectionPointContainer instance of
/// the object this provider gets events from.
private IConnectionPointContainer m_ConnectionPointContainer;

/// ArrayList of _DPOSPrinterEvents_SinkHelper instances
private ArrayList         m_aEventSinkHelpers;
/// Connection point for the event interface.
private IConnectionPoint  m_ConnectionPoint;
#endregion

#region class initialization
private void Init()
{
	IConnectionPoint         oConnectionPoint = null;
	// The interface id of the event interface, built from its 16 bytes in Guid byte order; it is a
	// local so it can be passed by ref, as FindConnectionPoint requires.
	Guid                     guidEventInterface = new Guid(new byte[] {195,158,152,105,180,188,209,17,133,78,0,0,146,155,16,192});
        // Asks the container for the connection point matching that id; the result is copied into
        // the field on the next line.
        m_ConnectionPointContainer.FindConnectionPoint( ref guidEventInterface, out oConnectionPoint );
        m_ConnectionPoint = oConnectionPoint;
	// A new empty list is created on every call to Init, so any sink helpers held before are no
	// longer in it.
	m_aEventSinkHelpers  = new ArrayList();
}

/// <summary>
/// Stores the source object as a connection point container; the cast throws InvalidCastException
/// if the object does not implement that interface.
/// </summary>
public _DPOSPrinterEvents_EventProvider(object objectWithPoints)
{
	m_ConnectionPointContainer = (IConnectionPointContainer)objectWithPoints;
}

#endregion

#region IDisposable implementation
public void Dispose()
{
	// Runs the object's cleanup now instead of waiting for the garbage collector.
	Finalize();
	// Stops the garbage collector from running the finalizer a second time after the explicit
	// cleanup.
	System.GC.SuppressFinalize( this );
}

#endregion
}

//==========================================================================
// POSPRINTERLib.POSPrinterClass
//==========================================================================
[ComImport]
[Guid("69989EC4-BCB4-11D1-854E-0000929B10C0")]
[ComSourceInterfaces("POSPRINTERLib._DPOSPrinterEvents\0\0")]
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
public class POSPrinterClass: _DPOSPrinter, POSPrinter	// Implements interface POSPRINTERLib.POSPrinter
, _DPOSPrinterEvents_Event					// Event interface POSPRINTERLib._DPOSPrinterEvents_Event
{
	// methods
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[return:MarshalAs(UnmanagedType.BStr)]
	[DispId(1)]
	public virtual extern string ReadString(int Length);

	/// <summary>
	/// These extern methods have no managed body: with ComImport and InternalCall the runtime
	/// routes each call to the native control, and PreserveSig keeps the signature exactly as
	/// declared.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(2)]
	public virtual extern int OpenPort([MarshalAs(UnmanagedType.BStr)]string PortName, [MarshalAs(UnmanagedType.BStr)]string Setup);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(3)]
	public virtual extern int ClosePort();

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(4)]
	public virtual extern int SetHandshake(int Type);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(5)]
	public virtual extern int Messages(int Flag);

	/// <summary>
	/// The string is marshaled as a BSTR, and Length is a separate argument; no managed code
	/// compares the two.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(6)]
	public virtual extern int SendString([MarshalAs(UnmanagedType.BStr)]string String, int Length);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(7)]
	public virtual extern int TimeOutSetting(int BaseTime, int PerCharTime);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(8)]
	public virtual extern int PortState();

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(9)]
	public virtual extern int GetBytesWritten();

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(10)]
	public virtual extern int GetBytesRead();

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[return:MarshalAs(UnmanagedType.BStr)]
	[DispId(11)]
	public virtual extern string GetCommPort(int Index);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(12)]
	public virtual extern int DoCommand(int CommandID, [MarshalAs(UnmanagedType.BStr)]string String);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[return:MarshalAs(UnmanagedType.BStr)]
	[DispId(13)]
	public virtual extern string Convert2UTF([MarshalAs(UnmanagedType.BStr)]string InString, int InLength, int UTFMode);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(14)]
	public virtual extern int AscBin([MarshalAs(UnmanagedType.BStr)]string InString);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(15)]
	public virtual extern short ChrBin(int Char);

	/// <summary>
	/// ByteData is passed by reference, so the native side gets the address of one managed byte
	/// variable; Length is passed alongside it unchecked.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(16)]
	public virtual extern int SendBytes(ref byte ByteData, int Length);

	/// <summary>
	/// SendData is marshaled as a VARIANT because of UnmanagedType.Struct on an object, so arrays
	/// and other automation types can be passed; nSendSize is a plain int.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(17)]
	public virtual extern int SendDataArr([MarshalAs(UnmanagedType.Struct)]object SendData, int nSendSize);

	/// <summary>
	/// The result comes back as a VARIANT converted to object; callers have to cast it to whatever
	/// type the control returns.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[return:MarshalAs(UnmanagedType.Struct)]
	[DispId(18)]
	public virtual extern object ReadDataArr(int nReadSize);
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(19)]
	public virtual extern int SetParity(int Noems);

	/// <summary>
	/// Declared void, so no value comes back; like the methods above, it is matched to the native
	/// member by its DispId.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(-552)]
	public virtual extern void AboutBox();
}
}
