/*
 * Stand-in for System.Data.OleDb's Excel provider (Jet 4.0 for .xls, ACE 12.0 for .xlsx). Mono's
 * System.Data.OleDb throws NotImplementedException, so dNetODBC compiles this file in its place
 * off Windows. It reads the workbook named by the connection string's Data Source through the
 * ExcelDataReader package, and has only the members that ConvertXLToCSV and
 * Module1.XLSheetDataSize call. Old .xls files may name a Windows code page; Mono and .NET
 * Framework have those built in, so the CodePagesEncodingProvider registration that
 * ExcelDataReader asks for on .NET Core is not needed here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using ExcelDataReader;

namespace System.Data.OleDb
{
	public class OleDbConnection
	{
		public string ConnectionString { get; set; }
		internal bool bOpen = false;

		/// <summary>
		/// The workbook named by Data Source
		/// </summary>
		internal string DataSource
		{
			get { return (string)Builder()["Data Source"]; }
		}

		/// <summary>
		/// HDR=Yes (the providers' default) when the first row names the columns
		/// </summary>
		internal bool HasHeader
		{
			get
			{
				object ext;
				if (!Builder().TryGetValue("Extended Properties", out ext))
					return true;
				Match m = Regex.Match((string)ext, @"HDR\s*=\s*(\w+)", RegexOptions.IgnoreCase);
				return !m.Success || String.Compare(m.Groups[1].Value, "No", true) != 0;
			}
		}

		private DbConnectionStringBuilder Builder()
		{
			DbConnectionStringBuilder b = new DbConnectionStringBuilder();
			b.ConnectionString = ConnectionString;
			return b;
		}

		public void Open()
		{
			if (!File.Exists(DataSource))
				throw new FileNotFoundException("Could not find file '" + DataSource + "'.", DataSource);
			bOpen = true;
		}

		public void Close()
		{
			bOpen = false;
		}

		/// <summary>
		/// "Tables": one row a sheet, catalog, schema and table name in columns 0, 1 and 2, the name
		/// as Jet gives it (Sheet1$, or 'My Sheet$' when it holds other than letters, digits and _),
		/// sorted by name as the OLE DB TABLES rowset is.
		/// </summary>
		public DataTable GetSchema(string collectionName)
		{
			if (!bOpen)
				throw new InvalidOperationException("The connection is closed.");
			if (String.Compare(collectionName, "Tables", true) != 0)
				throw new ArgumentException("The requested collection (" + collectionName + ") is not defined.");
			DataTable tables = new DataTable("Tables");
			tables.Columns.Add("TABLE_CATALOG", typeof(string));
			tables.Columns.Add("TABLE_SCHEMA", typeof(string));
			tables.Columns.Add("TABLE_NAME", typeof(string));
			tables.Columns.Add("TABLE_TYPE", typeof(string));
			List<string> names = new List<string>();
			foreach (string name in ReadSheets().Keys)
			{
				string table = name + "$";
				if (!Regex.IsMatch(name, @"^[A-Za-z_][A-Za-z0-9_]*$"))
					table = "'" + table.Replace("'", "''") + "'";
				names.Add(table);
			}
			names.Sort(StringComparer.OrdinalIgnoreCase);
			foreach (string table in names)
				tables.Rows.Add(DBNull.Value, DBNull.Value, table, "TABLE");
			return tables;
		}

		/// <summary>
		/// Each sheet's rows, as ExcelDataReader gives the cells (null when empty), keyed by the
		/// sheet's name
		/// </summary>
		internal Dictionary<string, List<object[]>> ReadSheets()
		{
			Dictionary<string, List<object[]>> sheets = new Dictionary<string, List<object[]>>(StringComparer.OrdinalIgnoreCase);
			using (FileStream stream = File.Open(DataSource, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
			{
				do
				{
					List<object[]> rows = new List<object[]>();
					while (reader.Read())
					{
						object[] cells = new object[reader.FieldCount];
						reader.GetValues(cells);
						rows.Add(cells);
					}
					sheets[reader.Name] = rows;
				} while (reader.NextResult());
			}
			return sheets;
		}
	}

	public class OleDbDataAdapter
	{
		private string SelectCommandText;
		private OleDbConnection Connection;

		public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
		{
			SelectCommandText = selectCommandText;
			Connection = selectConnection;
		}

		/// <summary>
		/// Runs "select * from [Sheet1$]" (or ['My Sheet$']) into a new table of dataSet and returns
		/// its row count. The used range runs from the first row and column that hold a cell to the
		/// last; blank rows inside it stay, as all-DBNull rows. With HDR=Yes the first row names the
		/// columns, otherwise they are F1..Fn. Columns are of type object, so each cell keeps the
		/// reader's type (double, DateTime, string, bool). A closed connection is opened for the
		/// call and closed again.
		/// </summary>
		public int Fill(DataSet dataSet)
		{
			Match m = Regex.Match(SelectCommandText, @"^\s*select\s+\*\s+from\s+\[(.+)\]\s*$", RegexOptions.IgnoreCase);
			if (!m.Success)
				throw new NotSupportedException("Only 'select * from [Sheet$]' is supported: " + SelectCommandText);
			string name = m.Groups[1].Value;
			if (name.Length > 1 && name.StartsWith("'") && name.EndsWith("'"))
				name = name.Substring(1, name.Length - 2).Replace("''", "'");
			if (!name.EndsWith("$"))
				throw new ArgumentException("'" + name + "' is not a sheet name ending in $.");
			name = name.Substring(0, name.Length - 1);

			bool bWasOpen = Connection.bOpen;
			List<object[]> rows;
			try
			{
				if (!bWasOpen)
					Connection.Open();
				if (!Connection.ReadSheets().TryGetValue(name, out rows))
					throw new ArgumentException("The sheet '" + name + "' does not exist in " + Connection.DataSource + ".");
			}
			finally
			{
				if (!bWasOpen)
					Connection.Close();
			}

			// The used range
			int first = -1, last = -1, firstCol = int.MaxValue, lastCol = -1;
			for (int i = 0; i < rows.Count; i++)
				for (int j = 0; j < rows[i].Length; j++)
					if (!IsEmpty(rows[i][j]))
					{
						if (first < 0)
							first = i;
						last = i;
						firstCol = Math.Min(firstCol, j);
						lastCol = Math.Max(lastCol, j);
					}

			DataTable table = dataSet.Tables.Add();
			if (first < 0)
			{
				table.Columns.Add("F1", typeof(object));
				return 0;
			}
			bool bHeader = Connection.HasHeader;
			for (int j = firstCol; j <= lastCol; j++)
			{
				string column = "F" + (j - firstCol + 1);
				object cell = bHeader ? Cell(rows[first], j) : null;
				if (!IsEmpty(cell))
					column = cell.ToString();
				if (table.Columns.Contains(column))
					column = column + "_" + (j - firstCol + 1);
				table.Columns.Add(column, typeof(object));
			}
			for (int i = bHeader ? first + 1 : first; i <= last; i++)
			{
				DataRow row = table.NewRow();
				for (int j = firstCol; j <= lastCol; j++)
					row[j - firstCol] = Cell(rows[i], j) ?? DBNull.Value;
				table.Rows.Add(row);
			}
			return table.Rows.Count;
		}

		private static object Cell(object[] cells, int j)
		{
			object cell = j < cells.Length ? cells[j] : null;
			// ExcelDataReader moves serials below 61 on by a day (Excel's 29 Feb 1900); Jet does
			// not, so a time alone comes out on 30 Dec 1899 as it does from Jet.
			if (cell is DateTime && (DateTime)cell < new DateTime(1900, 3, 1))
				cell = ((DateTime)cell).AddDays(-1);
			return cell;
		}

		private static bool IsEmpty(object cell)
		{
			return cell == null || cell is DBNull || (cell is string && ((string)cell).Length == 0);
		}
	}
}
