/*
 * Launches a Python TDS server script on a free loopback port, with a fresh temporary data folder
 * and a schema file, and gives tests connection strings to it. The constructor blocks until the
 * script's first output line starts with "listening", so a test runs only once the server is up.
 * Dispose ends the process and removes the data folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Backend.Tests
{
	/// <summary>
	/// Starts the SQL Server stand-in (stubs/sqlserver) on a free loopback port with a fresh data
	/// folder and the schema of 004 loaded into the database Slabsmith; stops it at the end.
	/// </summary>
	public sealed class SqlServerFixture : IDisposable
	{
		private readonly Process server;
		public string DataFolder { get; }
		public int Port { get; }

		public SqlServerFixture()
		{
			string root = AppDomain.CurrentDomain.BaseDirectory;
			while (!Directory.Exists(Path.Combine(root, "stubs"))) root = Path.GetDirectoryName(root);
			DataFolder = Path.Combine(Path.GetTempPath(), "sqlstandin-" + Guid.NewGuid().ToString("N"));
			// Binding to port 0 lets the OS pick a free port. The port is read back and the
			// listener is released, so the server can bind that port.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			Port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			server = Process.Start(new ProcessStartInfo("python3",
				string.Format("\"{0}\" --port {1} --data \"{2}\" --schema \"{3}\"",
					Path.Combine(root, "stubs", "sqlserver", "tds_server.py"), Port, DataFolder,
					Path.Combine(root, "004_ServiceContracts", "Database", "Schema.sql")))
			{ UseShellExecute = false, RedirectStandardOutput = true });
			// Only the first line of standard output is read. ReadLine returns null if the process
			// exits before writing a line.
			string line = server.StandardOutput.ReadLine();
			if (line == null || !line.StartsWith("listening")) throw new InvalidOperationException("SQL Server stand-in did not start");
		}

		public string ConnectionString(string database = "Slabsmith")
		{
			// With Pooling=false, each Open makes a new connection instead of reusing a pooled
			// one. With ConnectRetryCount=0, a failed connection is not retried.
			return string.Format("Data Source=127.0.0.1,{0};Initial Catalog={1};User ID=sa;Password=standin;Pooling=false;ConnectRetryCount=0", Port, database);
		}

		public void Dispose()
		{
			// Waiting for exit after the kill lets the process stop using the data folder before
			// the recursive delete.
			if (!server.HasExited) server.Kill();
			server.WaitForExit();
			if (Directory.Exists(DataFolder)) Directory.Delete(DataFolder, true);
		}
	}
}
