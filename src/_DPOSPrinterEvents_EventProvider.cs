using System;
using System.Runtime.InteropServices;

namespace POSPRINTERLib
{
internal sealed partial class _DPOSPrinterEvents_EventProvider
{
	/// <summary>
	/// Unadvises every sink and lets the connection point go; does nothing where Init never ran.
	/// </summary>
	public void Finalize()
	{
		if (m_ConnectionPoint == null)
			return;
		foreach (_DPOSPrinterEvents_SinkHelper oSinkHelper in m_aEventSinkHelpers)
			m_ConnectionPoint.Unadvise( oSinkHelper.m_dwCookie );
		Marshal.ReleaseComObject( m_ConnectionPoint );
		m_ConnectionPoint = null;
	}
}
}
