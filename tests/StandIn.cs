// Test fixture for the SQL Server stand-in (stubs/SqlServer, which stands in for SQL Server): starts
// the built stand-in on a free port with a fresh data folder and both libraries' schemas, and stops it.
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Tests
{
	/// <summary>
	/// Each instance owns one child dotnet process and one temporary data folder, and Dispose
	/// releases both; Port and the two Open helpers only work once the constructor has returned.
	/// </summary>
	public sealed class StandIn : IDisposable
	{
		readonly Process process;
		readonly string folder;
		readonly StringBuilder output = new StringBuilder();
		bool listening;

		public int Port { get; private set; }

		public StandIn()
		{
			// Walks up from the test assembly's folder to the first folder that holds Project.slnx
			// and uses it as the root for the server dll and both schema scripts; reaching the top
			// without a match throws.
			string root = Path.GetDirectoryName(typeof(StandIn).Assembly.Location);
			while (root != null && !File.Exists(Path.Combine(root, "Project.slnx"))) root = Path.GetDirectoryName(root);
			if (root == null) throw new InvalidOperationException("no Project.slnx above " + typeof(StandIn).Assembly.Location);
			string server = Path.Combine(root, "stubs", "SqlServer", "bin", "Debug", "net10.0", "SqlServer.dll");

			folder = Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid().ToString("N"));
			// Binding port 0 makes the OS pick a free loopback port, and the listener is stopped
			// so that the child can bind to that port.
			var free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			Port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();

			// The arguments are the server dll, the port, the data folder, then one name=script
			// pair for telneLor and one for priraTia.
			string args = Quote(server) + " " + Port + " " + Quote(folder)
				+ " " + Quote("telneLor=" + Path.Combine(root, "001_telneLor", "telneLor.sql"))
				+ " " + Quote("priraTia=" + Path.Combine(root, "002_priraTia", "priraTia.sql"));
			var psi = new ProcessStartInfo("dotnet", args)
			{
				UseShellExecute = false,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
				CreateNoWindow = true,
			};
			// Set either by a line starting with listening or by the end of the output stream
			// (null Data), so an early exit does not wait the full 60 seconds; listening tells the
			// two cases apart.
			var ready = new ManualResetEvent(false);
			process = Process.Start(psi);
			process.OutputDataReceived += (s, e) =>
			{
				if (e.Data == null) { ready.Set(); return; }
				// The output and error handlers run on other threads, so both lock the shared
				// buffer.
				lock (output) output.AppendLine(e.Data);
				if (e.Data.StartsWith("listening")) { listening = true; ready.Set(); }
			};
			process.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
			process.BeginOutputReadLine();
			process.BeginErrorReadLine();
			// On timeout or exit without listening, the process is killed and the folder deleted,
			// and the collected output goes into the exception message.
			if (!ready.WaitOne(60000) || !listening)
			{
				Dispose();
				lock (output) throw new InvalidOperationException("the SQL Server stand-in did not start: " + output);
			}
		}

		static string Quote(string s)
		{
			return "\"" + s + "\"";
		}

		public string ConnectionString(string database)
		{
			// Pooling=false makes each Open create a new physical connection instead of reusing
			// one from a pool.
			return "Data Source=127.0.0.1," + Port + ";Initial Catalog=" + database + ";User ID=sa;Password=x;Pooling=false";
		}

		public SqlConnection Open(string database)
		{
			var scn = new SqlConnection(ConnectionString(database));
			scn.Open();
			return scn;
		}

		public void Dispose()
		{
			try
			{
				// An InvalidOperationException from a process that has already gone is swallowed,
				// and so are failures to delete the folder, so Dispose does not throw.
				if (!process.HasExited) process.Kill();
				process.WaitForExit(5000);
			}
			catch (InvalidOperationException) { }
			try { Directory.Delete(folder, true); }
			catch (IOException) { }
			catch (UnauthorizedAccessException) { }
		}
	}
}
