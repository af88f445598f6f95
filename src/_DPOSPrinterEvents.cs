using System;
using System.Runtime.InteropServices;

namespace POSPRINTERLib
{
	/// <summary>
	/// The control's event dispinterface; the sink helper implements it for the connection point.
	/// It declares no event.
	/// </summary>
	[ComImport]
	[Guid("69989ec3-bcb4-11d1-854e-0000929b10c0")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
	public interface _DPOSPrinterEvents
	{
	}

	/// <summary>
	/// Managed view of _DPOSPrinterEvents; the event provider gets the events for it.
	/// </summary>
	[ComEventInterface(typeof(_DPOSPrinterEvents), typeof(_DPOSPrinterEvents_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _DPOSPrinterEvents_Event
	{
	}
}
