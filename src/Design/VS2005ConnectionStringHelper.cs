using System;
using System.Data;
using System.IO;

namespace DevExpress.XtraCharts.Design {
	/// <summary>
	/// Resolves the |DataDirectory| macro in the connection string of a data adapter's select
	/// connection to a real folder (the domain's "DataDirectory" data, else its base folder) while
	/// the adapter fills; Dispose puts the original connection string back.
	/// </summary>
	internal class VS2005ConnectionStringHelper : IDisposable {
		const string DataDirectoryMacro = "|DataDirectory|";
		IDbConnection connection;
		string originalConnectionString;

		internal void PatchConnectionString(object dataAdapter) {
			IDbDataAdapter adapter = dataAdapter as IDbDataAdapter;
			IDbConnection conn = adapter != null && adapter.SelectCommand != null ? adapter.SelectCommand.Connection : null;
			// An open connection's string cannot change.
			if(conn == null || conn.State != ConnectionState.Closed || conn.ConnectionString == null)
				return;
			string connectionString = conn.ConnectionString;
			int index = connectionString.IndexOf(DataDirectoryMacro, StringComparison.OrdinalIgnoreCase);
			if(index < 0)
				return;
			string directory = AppDomain.CurrentDomain.GetData("DataDirectory") as string;
			if(string.IsNullOrEmpty(directory))
				directory = AppDomain.CurrentDomain.BaseDirectory;
			string rest = connectionString.Substring(index + DataDirectoryMacro.Length).TrimStart('\\', '/');
			connection = conn;
			originalConnectionString = connectionString;
			conn.ConnectionString = connectionString.Substring(0, index) + directory.TrimEnd('\\', '/') + Path.DirectorySeparatorChar + rest;
		}
		public void Dispose() {
			if(connection == null)
				return;
			if(connection.State == ConnectionState.Closed)
				connection.ConnectionString = originalConnectionString;
			connection = null;
		}
	}
}
