using System;
using POSPRINTERLib;

// Sends a text through the control's port and reads it back: Example PORT SETUP TEXT.
class Program
{
	static int Main(string[] args)
	{
		// The host's part: install the control.
		POSPrinterControl.Register();

		POSPrinter printer = new POSPrinter();
		if (printer.OpenPort(args[0], args[1]) != 0)
		{
			Console.WriteLine("Port " + args[0] + " did not open with " + args[1] + ".");
			return 1;
		}
		printer.SendString(args[2], args[2].Length);
		Console.WriteLine("Read back: " + printer.ReadString(args[2].Length));
		Console.WriteLine("Bytes written: " + printer.GetBytesWritten() + ", bytes read: " + printer.GetBytesRead());
		printer.ClosePort();
		return 0;
	}
}
