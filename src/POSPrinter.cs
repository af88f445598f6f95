using System;
using System.Runtime.InteropServices;

namespace POSPRINTERLib
{
	/// <summary>
	/// The control's coclass interface: a caller's new POSPrinter() creates a POSPrinterClass.
	/// </summary>
	[ComImport]
	[Guid("69989ec2-bcb4-11d1-854e-0000929b10c0")]
	[CoClass(typeof(POSPrinterClass))]
	public interface POSPrinter: _DPOSPrinter, _DPOSPrinterEvents_Event
	{
	}
}
