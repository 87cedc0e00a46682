// Stand-in for SQL Server: a small TDS server for Mono's System.Data.SqlClient that runs the
// SQL on SQLite (one file per database). See the README.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
	static class Program
	{
		public static string Folder;
		// The .sql files to run when a database's file is first created, by database name.
		public static readonly Dictionary<string, string[]> Scripts = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
		public static readonly object CreateLock = new object();

		static int Main(string[] args)
		{
			if (args.Length < 2 || !int.TryParse(args[0], out int port))
			{
				Console.Error.WriteLine("usage: SqlServer <port> <dataFolder> [<database>=<file.sql>[,<file2.sql>...] ...]");
				return 2;
			}
			Folder = System.IO.Path.GetFullPath(args[1]);
			System.IO.Directory.CreateDirectory(Folder);
			foreach (string a in args.Skip(2))
			{
				int eq = a.IndexOf('=');
				Scripts[eq < 0 ? a : a.Substring(0, eq)] = eq < 0 ? new string[0] : a.Substring(eq + 1).Split(',', StringSplitOptions.RemoveEmptyEntries);
			}
			try
			{
				foreach (string name in Scripts.Keys)
				{
					Session s = new Session(null);
					s.Use(name);
					s.Close();
				}
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e.Message);
				return 1;
			}
			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Console.WriteLine("listening on 127.0.0.1:" + port);
			while (true)
			{
				TcpClient client = listener.AcceptTcpClient();
				new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
			}
		}
	}
}
