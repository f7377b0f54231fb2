/*
 * Real-time polling through a map: StartRTODBC, GetRealTimeODBC passes and GetQueryRows
 * against the sample database (DSN dNetSample). Each test writes a map file in the order ReadXML
 * reads it, and the SQL a map import of well N-1, upper gauge, gives. Rows a test inserts into
 * gaugedata (2024-01-06, after the sample data) are deleted again when it ends.
 */
using System;
using System.Data.Odbc;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using dNetODBC;
using Xunit;

namespace dNetODBC.Tests
{
	/// <summary>
	/// Each test gets its own folder with a fresh map and starts with the inserted rows removed.
	/// </summary>
	public class RealTimeTests : IDisposable
	{
		// as DirectODBC gives it for a map with the well filter N-1 and the depth filter Upper Gauge
		const string Sql = "Select `ReadingTime`, `Pressure`, `Temperature` from `gaugedata` Where `DepthID` = 1 AND `WellID` = 1 order by `ReadingTime`";
		/// <summary>
		/// Used only by the helpers that insert and delete rows; the library takes its login from
		/// the map.
		/// </summary>
		const string Db = "DSN=dNetSample;Uid=dnet;Pwd=dnetpw";

		/// <summary>
		/// Ends with a separator because the file paths below, and the folder given to
		/// GetRealTimeODBC, are built by plain concatenation.
		/// </summary>
		readonly string dir = Path.Combine(Path.GetTempPath(), "dNetODBC-rt-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
		readonly string map, queryFile;
		readonly CdNetODBCInterface odbc = new CdNetODBCInterface();

		public RealTimeTests()
		{
			Directory.CreateDirectory(dir);
			map = dir + "Gauges.xml";
			queryFile = dir + "query.csv";
			WriteMap();
			// Also run before a test, so rows left behind by a run that ended before Dispose
			// cannot change the counts.
			DeleteInserted();
		}

		public void Dispose()
		{
			DeleteInserted();
			Directory.Delete(dir, true);
		}

		// --- the host's loop ---

		[Fact]
		public void PassesWriteEachNewRowOnceAndCountThem()
		{
			// The stale content lets the next check show that StartRTODBC deletes the query file
			// before the first pass.
			File.WriteAllText(queryFile, "old\n");
			Assert.Equal(1, odbc.StartRTODBC("1/5/2024", "20:00:00", queryFile, true));
			Assert.False(File.Exists(queryFile));

			// Each pass sets date and time to the last row it read, and the next pass reads only
			// rows after them.
			string date = "", time = "";
			// With at most 2 rows per pass, the 21:00 and 22:00 rows are written, and the stamp
			// stops at 22:00.
			Assert.Equal(2, Pass(ref date, ref time, 2));		// the map's data columns; 21:00 and 22:00 of 3 rows
			Assert.Equal("1/5/2024 22:00:00", date + " " + time);
			Pass(ref date, ref time, 10);						// the rest: 23:00
			Assert.Equal("23:00:00", time);
			// A pass with no new rows leaves the file and the stamp as they are.
			Pass(ref date, ref time, 10);						// nothing new
			Insert("2024-01-06 00:00:00", "2024-01-06 01:00:00");
			Pass(ref date, ref time, 10);
			Assert.Equal("1/6/2024 01:00:00", date + " " + time);

			// In append mode the header is written once and every pass adds its rows: 3 sample
			// rows after the 20:00 start plus 2 inserted rows.
			string[] lines = File.ReadAllLines(queryFile);
			Assert.Equal("ReadingTime,Pressure,Temperature", lines[0]);
			Assert.Equal(new[] { "2024-01-05 21:00:00", "2024-01-05 22:00:00", "2024-01-05 23:00:00", "2024-01-06 00:00:00", "2024-01-06 01:00:00" },
				lines.Skip(1).Select(l => l.Split(',')[0]));
			Assert.Equal(5, odbc.GetQueryRows());
			// RTConfig.txt holds three lines for each data column: field, gauge measure and unit,
			// in map order.
			Assert.Equal(new[] { "Pressure", "Bottom hole pressure", "psi", "Temperature", "Bottom hole temperature", "degF" },
				File.ReadAllLines(dir + "RTConfig.txt"));
		}

		[Fact]
		public void WithoutAppendTheFileHoldsOnlyTheLastPass()
		{
			odbc.StartRTODBC("1/5/2024", "21:00:00", queryFile, false);
			string date = "", time = "";
			Pass(ref date, ref time, 10);
			Insert("2024-01-06 00:00:00");
			Pass(ref date, ref time, 10);

			// Without append, the file keeps only the header and the row of the last pass, with
			// the values Insert writes.
			Assert.Equal(new[] { "ReadingTime,Pressure,Temperature", "2024-01-06 00:00:00,2900,95" }, File.ReadAllLines(queryFile));
			// The count still covers all passes: 2 rows after the 21:00 start, plus the 1 inserted
			// row, gives 3.
			Assert.Equal(3, odbc.GetQueryRows());
		}

		// --- rules the passes rest on ---

		[Fact]
		public void AFirstPassWithNoRowsKeepsTheStartTime()
		{
			// Timestamp must not fall back to the clock: a row inserted later, still before now, is read.
			odbc.StartRTODBC("1/6/2024", "00:00:00", queryFile, true);
			string date = "", time = "";
			// The sample data ends before this start, so the first pass finds nothing and the
			// stamp must stay at the start.
			Pass(ref date, ref time, 10);
			Assert.Equal("1/6/2024 00:00:00", date + " " + time);
			Insert("2024-01-06 01:00:00");
			Pass(ref date, ref time, 10);
			Assert.Equal(1, odbc.GetQueryRows());
			Assert.Equal("1/6/2024 01:00:00", date + " " + time);
		}

		[Fact]
		public void DatesAreMonthFirstWhateverTheCulture()
		{
			CultureInfo was = Thread.CurrentThread.CurrentCulture;
			// German culture formats dates day first; the start date must still be read month
			// first, so exactly the 23:00 row comes after 22:00.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				odbc.StartRTODBC("1/5/2024", "22:00:00", queryFile, true);
				string date = "", time = "";
				Pass(ref date, ref time, 10);
				Assert.Equal(1, odbc.GetQueryRows());
				Assert.Equal("1/5/2024 23:00:00", date + " " + time);
			}
			finally { Thread.CurrentThread.CurrentCulture = was; }
		}

		// --- helpers ---

		int Pass(ref string date, ref string time, int max)
		{
			// Passes the map and the fixed query; the return value is checked only once, as the
			// map's data-column count.
			return odbc.GetRealTimeODBC(dir, map, Sql, ref date, ref time, max);
		}

		static string Encrypt(string text)
		{
			// EncryptX is a public static method reached by reflection, so the map holds UID and
			// PW in the form the library writes them.
			return (string)typeof(CdNetODBCInterface).Assembly.GetType("dNetODBC.ClassRealTimeODBC")
				.GetMethod("EncryptX").Invoke(null, new object[] { text });
		}

		void WriteMap()
		{
			// Elements are written in the order ReadXML reads them.
			using (XmlWriter w = XmlWriter.Create(map, new XmlWriterSettings { Indent = true }))
			{
				w.WriteStartElement("Map");
				w.WriteStartElement("Settings");
				w.WriteElementString("Connection", "DSN=dNetSample");
				w.WriteElementString("Description", "dNetODBC sample gauges");
				w.WriteElementString("Parameter", "");
				w.WriteElementString("Server", "127.0.0.1");
				w.WriteElementString("Database", "dnetsample");
				w.WriteElementString("UID", Encrypt("dnet"));
				w.WriteElementString("PW", Encrypt("dnetpw"));
				w.WriteEndElement();
				w.WriteStartElement("Filters");
				// Six filter slots are written; only the first is used, a mandatory well filter.
				for (int i = 0; i < 6; i++)
				{
					bool used = i == 0;
					w.WriteStartElement("Filter" + (i + 1));
					w.WriteElementString("Name", used ? "Well" : "");
					w.WriteElementString("Schema", "");
					w.WriteElementString("Table", used ? "wells" : "");
					w.WriteElementString("NameField", used ? "WellName" : "");
					w.WriteElementString("IDField", used ? "WellID" : "");
					w.WriteElementString("LinkField", used ? "WellID" : "");
					w.WriteElementString("Mandatory", used ? "true" : "false");
					w.WriteEndElement();
				}
				w.WriteStartElement("Data");
				w.WriteElementString("DataTable", "gaugedata");
				w.WriteElementString("RefFieldID", "WellID");
				w.WriteElementString("RefDepthID", "DepthID");
				w.WriteElementString("TimeField", "ReadingTime");
				w.WriteElementString("Schema", "");
				// Must equal the number of DataField, GaugeMeasure and EngUnit triples written
				// below.
				w.WriteElementString("NoOfColumns", "2");
				foreach (string[] c in new[] { new[] { "Pressure", "Bottom hole pressure", "psi" }, new[] { "Temperature", "Bottom hole temperature", "degF" } })
				{
					w.WriteElementString("DataField", c[0]);
					w.WriteElementString("GaugeMeasure", c[1]);
					w.WriteElementString("EngUnit", c[2]);
				}
				// WriteEndDocument closes the open Data, Filters and Map elements.
				w.WriteEndDocument();
			}
		}

		static void Insert(params string[] times)
		{
			// Every inserted row has WellID 1 and DepthID 1, which matches the fixed query, so the
			// passes read it.
			foreach (string t in times)
				Run("INSERT INTO gaugedata (WellID, DepthID, ReadingTime, Pressure, Temperature, FlowRate) VALUES (1, 1, ?, 2900, 95, 400)",
					DateTime.Parse(t, CultureInfo.InvariantCulture));
		}

		static void DeleteInserted()
		{
			// Deletes every row from the day the inserted rows use onward; the sample data ends
			// before that day.
			Run("DELETE FROM gaugedata WHERE ReadingTime >= ?", new DateTime(2024, 1, 6));
		}

		static void Run(string sql, DateTime value)
		{
			using (var conn = new OdbcConnection(Db))
			{
				conn.Open();
				var cmd = new OdbcCommand(sql, conn);
				// ODBC parameters are bound by position to the "?" marker, so the name given here
				// does not matter.
				cmd.Parameters.Add("@p", OdbcType.DateTime).Value = value;
				cmd.ExecuteNonQuery();
			}
		}
	}
}
