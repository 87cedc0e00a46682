using System;
using System.Runtime.InteropServices;
using System.IO;

namespace priraTia
{
	/// <summary>
	/// Summary description for RawPrinterHelper.
	/// </summary>
	public class RawPrinterHelper
	{
		// Structure and API declarions:
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]public class DOCINFOA
		{
			/// <summary>
			/// The field order must match the native DOC_INFO_1 structure, and Sequential layout
			/// keeps it. A null pOutputFile sends output to the printer rather than to a file.
			/// </summary>
			[MarshalAs(UnmanagedType.LPStr)] public string pDocName;
			[MarshalAs(UnmanagedType.LPStr)] public string pOutputFile;
			[MarshalAs(UnmanagedType.LPStr)] public string pDataType;
		}
		#region Wrapper functions

		/// <summary>
		/// The ANSI entry point is used, so the printer name is marshaled as an LPStr.
		/// </summary>
		[DllImport("winspool.Drv", EntryPoint="OpenPrinterA", SetLastError=true, CharSet=CharSet.Ansi, ExactSpelling=true, CallingConvention=CallingConvention.StdCall)]
		public static extern bool OpenPrinter([MarshalAs(UnmanagedType.LPStr)] string szPrinter, out IntPtr hPrinter, IntPtr pd);

		[DllImport("winspool.Drv", EntryPoint="ClosePrinter", SetLastError=true, ExactSpelling=true, CallingConvention=CallingConvention.StdCall)]
		public static extern bool ClosePrinter(IntPtr hPrinter);

		/// <summary>
		/// Level 1 tells the spooler to read di as a DOC_INFO_1.
		/// </summary>
		[DllImport("winspool.Drv", EntryPoint="StartDocPrinterA", SetLastError=true, CharSet=CharSet.Ansi, ExactSpelling=true, CallingConvention=CallingConvention.StdCall)]
		public static extern bool StartDocPrinter(IntPtr hPrinter, Int32 level, [In, MarshalAs(UnmanagedType.LPStruct)] DOCINFOA di);

		[DllImport("winspool.Drv", EntryPoint="EndDocPrinter", SetLastError=true, ExactSpelling=true, CallingConvention=CallingConvention.StdCall)]
		public static extern bool EndDocPrinter(IntPtr hPrinter);

		[DllImport("winspool.Drv", EntryPoint="StartPagePrinter", SetLastError=true, ExactSpelling=true, CallingConvention=CallingConvention.StdCall)]
		public static extern bool StartPagePrinter(IntPtr hPrinter);

		[DllImport("winspool.Drv", EntryPoint="EndPagePrinter", SetLastError=true, ExactSpelling=true, CallingConvention=CallingConvention.StdCall)]
		public static extern bool EndPagePrinter(IntPtr hPrinter);

		[DllImport("winspool.Drv", EntryPoint="WritePrinter", SetLastError=true, ExactSpelling=true, CallingConvention=CallingConvention.StdCall)]
		public static extern bool WritePrinter(IntPtr hPrinter, IntPtr pBytes, Int32 dwCount, out Int32 dwWritten);
		#endregion Wrapper functions
		#region Methods

		public static bool SendBytesToPrinter(string szPrinterName, IntPtr pBytes, Int32 dwCount)
		{
			Int32   dwError			= 0,
					dwWritten		= 0;
			IntPtr hPrinter			= new IntPtr(0);
			DOCINFOA di				= new DOCINFOA();
			bool bSuccess			= false; // Assume failure unless you specifically succeed.
			di.pDocName				= "FENNOFEN RAW Document";
			// With the "RAW" data type the spooler passes the bytes to the device untranslated.
			di.pDataType			= "RAW";
			// Open the printer.
			if (OpenPrinter(szPrinterName.Normalize(), out hPrinter, IntPtr.Zero))
			{
				// Start a document.
				if (StartDocPrinter(hPrinter, 1, di))
				{
					// Start a page.
					if (StartPagePrinter(hPrinter))
					{
						// Write your bytes.
						bSuccess			= WritePrinter(hPrinter, pBytes, dwCount, out dwWritten);
						// Each End or Close call runs only when its matching Start or Open
						// succeeded, and they run in reverse order.
						EndPagePrinter(hPrinter);
					}
					EndDocPrinter(hPrinter);
				}
				ClosePrinter(hPrinter);
			}
			// If you did not succeed, GetLastError may give more information
			// about why not.
			if (bSuccess == false)
			{
				dwError				= Marshal.GetLastWin32Error();
			}
			return bSuccess;
		}

		/// <summary>
		/// Reads the whole file into memory. FileMode.Open throws if the file does not exist, and
		/// Convert.ToInt32 throws OverflowException for files over 2 GB.
		/// </summary>
		public static bool SendFileToPrinter(string szPrinterName, string szFileName)
		{
			// Open the file.
			FileStream fs			= new FileStream(szFileName, FileMode.Open);

			// Create a BinaryReader on the file.
			BinaryReader br			= new BinaryReader(fs);

			bool success			= false;

			// Unmanaged pointer.
			IntPtr ptrUnmanagedBytes= new IntPtr(0);
			int nLength				= Convert.ToInt32(fs.Length);


			// The file is closed before printing, so it is not held open while the job spools.
			byte [] bytesIn			= br.ReadBytes(nLength);
			br.Close();
			fs.Close();

			// Allocate some unmanaged memory for those bytes.
			ptrUnmanagedBytes		= Marshal.AllocCoTaskMem(nLength);
			// Copy the managed byte array into the unmanaged array.
			Marshal.Copy(bytesIn, 0, ptrUnmanagedBytes, nLength);
			// Send the unmanaged bytes to the printer.
			success					= RawPrinterHelper.SendBytesToPrinter(szPrinterName, ptrUnmanagedBytes, nLength);
			// Free the unmanaged memory that you allocated earlier.
			Marshal.FreeCoTaskMem(ptrUnmanagedBytes);
			return success;
		}

		public static bool SendStringToPrinter(string szPrinterName, string szString)
		{
			IntPtr pBytes;
			Int32 dwCount;
			// How many characters are in the string?
			dwCount					= szString.Length;
			// Assume that the printer is expecting ANSI text, and then convert
			// the string to ANSI text.
			pBytes					= Marshal.StringToCoTaskMemAnsi(szString);
			// Send the converted ANSI string to the printer.
			bool success			= SendBytesToPrinter(szPrinterName, pBytes, dwCount);
			Marshal.FreeCoTaskMem(pBytes);
			return success;
		}
		#endregion Methods
	}

}
