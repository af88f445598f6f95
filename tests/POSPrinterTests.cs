/*
 * Exercises the control through COM. The static constructor registers the class factory once,
 * before any test runs, so each new POSPrinter() gets its own new control with a closed port and
 * an empty queue. The tests check the port lifecycle, the setup calls, the loopback of sent bytes
 * and the byte counters.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Xunit;

namespace POSPRINTERLib.Tests
{
	public class POSPrinterTests
	{
		static POSPrinterTests()
		{
			POSPrinterControl.Register();
		}

		[Fact]
		public void EveryMethodKeepsTheDispIdOfTheDispatchInterface()
		{
			foreach (MethodInfo method in typeof(_DPOSPrinter).GetMethods())
			{
				// The lookup is by name alone, so each interface method needs exactly one public
				// method of that name on POSPrinterClass, and both sides need a DispId attribute,
				// or the test ends with an exception.
				MethodInfo implementation = typeof(POSPrinterClass).GetMethod(method.Name);
				Assert.Equal(method.GetCustomAttribute<DispIdAttribute>().Value, implementation.GetCustomAttribute<DispIdAttribute>().Value);
			}
		}

		[Fact]
		public void NewPOSPrinterCreatesTheControl()
		{
			POSPrinter printer = new POSPrinter();
			Assert.IsType<POSPrinterClass>(printer);
			Assert.Equal(0, printer.PortState());
		}

		[Fact]
		public void OpensQueriesAndClosesAPort()
		{
			POSPrinter printer = new POSPrinter();
			Assert.Equal(0, printer.OpenPort("COM2", "9600,N,8,1"));
			Assert.Equal(1, printer.PortState());
			Assert.Equal("COM2", printer.GetCommPort(2));
			Assert.Equal(0, printer.ClosePort());
			Assert.Equal(0, printer.PortState());
		}

		[Fact]
		public void SetsThePortUp()
		{
			POSPrinter printer = new POSPrinter();
			Assert.Equal(0, printer.SetHandshake(1));
			Assert.Equal(0, printer.TimeOutSetting(100, 10));
			Assert.Equal(0, printer.SetParity(2));
			Assert.Equal(0, printer.Messages(1));
		}

		[Fact]
		public void SendsAndCountsWhatIsWritten()
		{
			POSPrinter printer = new POSPrinter();
			printer.OpenPort("COM1", "9600,N,8,1");
			byte[] bytes = { 1, 2, 3 };
			Assert.Equal(0, printer.SendString("ab", 2));
			Assert.Equal(0, printer.SendBytes(ref bytes[0], 3));
			Assert.Equal(0, printer.SendDataArr(new byte[] { 4, 5 }, 2));
			Assert.Equal(0, printer.DoCommand(1, "cd"));
			// 2 bytes from "ab", 3 from the array, 2 from SendDataArr and 2 from DoCommand's "cd"
			// make 9.
			Assert.Equal(9, printer.GetBytesWritten());
			// Asking for 20 returns only the 9 queued bytes, each read back as one character.
			Assert.Equal("ab\u0001\u0002\u0003\u0004\u0005cd", printer.ReadString(20));
		}

		[Fact]
		public void ReadsBackUpToTheLengthAsked()
		{
			POSPrinter printer = new POSPrinter();
			printer.OpenPort("COM1", "9600,N,8,1");
			printer.SendString("Hello", 5);
			Assert.Equal("Hel", printer.ReadString(3));
			// Only 2 of the 5 bytes are left, so asking for 10 gives "lo", and the read count is 3
			// + 2 = 5.
			Assert.Equal("lo", printer.ReadString(10));
			Assert.Equal(5, printer.GetBytesRead());
		}

		[Fact]
		public void Converts()
		{
			POSPrinter printer = new POSPrinter();
			// Only the first 2 characters, "ét", are converted: their UTF-8 bytes C3 A9 74 come
			// back as one character each.
			Assert.Equal("\u00c3\u00a9t", printer.Convert2UTF("\u00e9te", 2, 0));
			Assert.Equal(65, printer.AscBin("AB"));
			// Only the low 8 bits are kept: 0x141 & 0xff = 0x41.
			Assert.Equal(0x41, printer.ChrBin(0x141));
		}

		[Fact]
		public void ShowsTheAboutBox()
		{
			TextWriter output = Console.Out;
			StringWriter written = new StringWriter();
			Console.SetOut(written);
			try
			{
				new POSPrinter().AboutBox();
			}
			finally
			{
				// Console.Out is restored even if AboutBox throws, so later output is not
				// captured.
				Console.SetOut(output);
			}
			Assert.Contains("POSPrinter", written.ToString());
		}

		[Fact]
		public void AClosedPortRefusesWhatNeedsItOpen()
		{
			POSPrinter printer = new POSPrinter();
			// With no port open, Write returns 1 before it counts anything, so the written count
			// stays 0.
			Assert.NotEqual(0, printer.SendString("ab", 2));
			Assert.NotEqual(0, printer.DoCommand(1, "ab"));
			Assert.Equal("", printer.ReadString(2));
			Assert.NotEqual(0, printer.ClosePort());
			Assert.Equal(0, printer.GetBytesWritten());
		}
	}
}
