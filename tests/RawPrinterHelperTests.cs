/*
 * Runs RawPrinterHelper's send methods against a printer that is a folder: each test makes a fresh
 * temporary spool folder holding a Zebra folder, and Dispose deletes the whole tree. Printed
 * records the Zebra folder's files, runs a send that must return true, and reads back the one file
 * that send added.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using priraTia;
using Xunit;

namespace Tests
{
	/// <summary>RawPrinterHelper through the spooler stand-in (stubs/winspool): a printer is a folder under WINSPOOL_DIR.</summary>
	public class RawPrinterHelperTests : IDisposable
	{
		readonly string spool = Path.Combine(Path.GetTempPath(), "winspool-" + Guid.NewGuid().ToString("N"));
		readonly string zebra;

		public RawPrinterHelperTests()
		{
			zebra = Directory.CreateDirectory(Path.Combine(spool, "Zebra")).FullName;
			// Environment variables are process-wide, so the folder of the most recently
			// constructed instance is the one in effect.
			Environment.SetEnvironmentVariable("WINSPOOL_DIR", spool);
		}

		public void Dispose() { Directory.Delete(spool, true); }

		byte[] Printed(Func<bool> send)
		{
			string[] before = Directory.GetFiles(zebra);
			Assert.True(send());
			// Single fails the test if the send added no file or more than one.
			return File.ReadAllBytes(Directory.GetFiles(zebra).Except(before).Single());
		}

		[Fact]
		public void SendStringToPrinter_WritesTheStringToANewFile()
		{
			Assert.Equal(Encoding.ASCII.GetBytes("^XA^FDFENNOFEN^FS^XZ"), Printed(() => RawPrinterHelper.SendStringToPrinter("Zebra", "^XA^FDFENNOFEN^FS^XZ")));
			Assert.False(RawPrinterHelper.SendStringToPrinter("NoSuchPrinter", "^XA^XZ"));
		}

		[Fact]
		public void SendFileToPrinter_WritesTheFileToANewFile()
		{
			// The zero byte and 0xff make the comparison show a byte-for-byte copy rather than a
			// text one.
			byte[] data = { 0x1b, 0x40, 0, 0xff, (byte)'A', 10 };
			string file = Path.Combine(spool, "label.bin");
			File.WriteAllBytes(file, data);
			Assert.Equal(data, Printed(() => RawPrinterHelper.SendFileToPrinter("Zebra", file)));
		}

		[Fact]
		public void SendBytesToPrinter_MissingPrinter_ReturnsFalseAndWritesNothing()
		{
			byte[] data = { 1, 2, 3 };
			// The method takes an unmanaged pointer, so the array is pinned and then freed in
			// finally even when the assert throws.
			GCHandle pin = GCHandle.Alloc(data, GCHandleType.Pinned);
			try { Assert.False(RawPrinterHelper.SendBytesToPrinter("NoSuchPrinter", pin.AddrOfPinnedObject(), data.Length)); }
			finally { pin.Free(); }
			// The empty Zebra folder is the only entry under the spool, so nothing was written for
			// the missing printer.
			Assert.Equal(new[] { zebra }, Directory.GetFileSystemEntries(spool, "*", SearchOption.AllDirectories));
		}
	}
}
