/*
 * Import by DSN and table: TryODBC as the host calls it, against the sample database
 * (DSN dNetSample, user dnet): the DSN list, the login, the import form's table and query modes,
 * the file name and the import, Cancel at each dialog, Help, and the administrator button. The
 * dialogs are driven through Ui (Ui.cs); a click that opens another modal dialog is posted with
 * BeginInvoke so the driving timer keeps running.
 */
using System;
using System.Data.Odbc;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using dNetODBC;
using Xunit;

namespace dNetODBC.Tests
{
	/// <summary>
	/// Drives TryODBC with a fresh interface object for each call and checks the files it writes in
	/// a private temporary folder.
	/// </summary>
	public class TryODBCTests : IDisposable
	{
		/// <summary>
		/// Ends with a separator because the expected file path is dir followed directly by the
		/// file name.
		/// </summary>
		readonly string dir = Path.Combine(Path.GetTempPath(), "dNetODBC-try-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
		readonly string cwd = Environment.CurrentDirectory;
		/// <summary>
		/// The stubs folder two levels above this source file's folder, found through the
		/// compile-time caller path, is passed as the run folder.
		/// </summary>
		readonly string runFolder = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(ThisFile()), "..", "..", "stubs")) + Path.DirectorySeparatorChar;
		/// <summary>
		/// A value that the cancel test checks is still there, showing TryODBC did not set the file
		/// name.
		/// </summary>
		string newfile = "unchanged";

		static string ThisFile([CallerFilePath] string file = "") { return file; }

		public TryODBCTests() { Directory.CreateDirectory(dir); }

		public void Dispose()
		{
			Environment.CurrentDirectory = cwd;		// ShowStatus moves it to RunFolder
			Directory.Delete(dir, true);
		}

		int TryODBC(params Func<bool>[] steps)
		{
			// The same folder is passed as both folder arguments, so the assertions on the written
			// file look only in dir.
			return Ui.Drive(() => new CdNetODBCInterface().TryODBC(0, 0, dir, dir, "*.csv", runFolder, ref newfile), steps);
		}

		static void Later(Control f, Action act) { f.BeginInvoke(act); }

		static Func<bool> ChooseDsn() { return Ui.On("GetDSNForm", f => { Ui.Pick(f, "listBox1", "dNetSample "); Ui.Click(f, "BTOK"); }); }

		static Func<bool> Login(string password)
		{
			return Ui.On("TestConnectionForm", f =>
			{
				Ui.Type(f, "TBUserID", "dnet");
				Ui.Type(f, "TBPassword", password);
				Later(f, () => Ui.Click(f, "BTConnect"));
			});
		}

		static string Text(Form f, string label) { return Ui.Get<Control>(f, label).Text; }

		static string[] Items(Form f, string list)
		{
			Control c = Ui.Get<Control>(f, list);
			// Works only for a ListBox or a ComboBox; each item is returned as its ToString text.
			return (c is ListBox ? ((ListBox)c).Items.Cast<object>() : ((ComboBox)c).Items.Cast<object>()).Select(x => x.ToString()).ToArray();
		}

		static Func<bool> Import(string name)
		{
			// An empty name is also typed, which lets the first import test check that NewFileForm
			// stays open.
			return Ui.On("NewFileForm", f => { Ui.Type(f, "TBFileName", name); Ui.Click(f, "BTOK"); });
		}

		// The rows of the sample database the import must write, as it writes them
		static string[] Expected(string sql)
		{
			// Each value is formatted as the import writes it: times as "yyyy-MM-dd HH:mm:ss", all
			// else with invariant culture.
			using (var conn = new OdbcConnection("DSN=dNetSample;Uid=dnet;Pwd=dnetpw"))
			{
				conn.Open();
				var lines = new System.Collections.Generic.List<string>();
				using (var r = new OdbcCommand(sql, conn).ExecuteReader())
					while (r.Read())
						lines.Add(string.Join(",", Enumerable.Range(0, r.FieldCount).Select(i => r.GetValue(i) is DateTime ? r.GetDateTime(i).ToString("yyyy-MM-dd HH:mm:ss") : Convert.ToString(r.GetValue(i), CultureInfo.InvariantCulture))));
				// Ordinal sorting makes the comparison independent of row order.
				return lines.OrderBy(x => x, StringComparer.Ordinal).ToArray();
			}
		}

		// --- the host's call: DSN, login, table, dates, columns, file name ---

		[Fact]
		public void ImportsTheChosenColumnsBetweenTheChosenDates()
		{
			string driverMessage = null;
			bool stayedOpen = false, nameKeptOpen = false;
			string[] dateFields = null, columns = null, before = null, after = null;

			// A wrong password first brings up a message box with the driver's text; the second
			// Message step closes any box that follows, and the login form must still be open for
			// the retry.
			int ret = TryODBC(
				ChooseDsn(),
				Login("wrong"),
				Ui.Message(t => driverMessage = t),
				Ui.Message(null),
				Ui.On("TestConnectionForm", f => { stayedOpen = true; Ui.Type(f, "TBPassword", "dnetpw"); Later(f, () => Ui.Click(f, "BTConnect")); }),
				Ui.On("ODBCTableForm", f =>
				{
					Ui.Pick(f, "listBox1", "gaugedata");
					dateFields = Items(f, "CBDateFields");
					columns = Items(f, "LBColumns");
					// Before the dates are changed, every sample row counts: 5 days × 24 hours × 8
					// gauges = 960.
					before = new[] { Text(f, "LBMinDate"), Text(f, "LBMaxDate"), Text(f, "LBRecords"), Text(f, "LBImportRecords") };
					Ui.Get<DateTimePicker>(f, "DTPMinDate").Value = new DateTime(2024, 1, 2);
					Ui.Get<DateTimePicker>(f, "DTPMaxDate").Value = new DateTime(2024, 1, 3);
					after = new[] { Text(f, "LBRecords"), Text(f, "LBImportRecords") };
					ListBox lb = Ui.Get<ListBox>(f, "LBColumns");
					// WellID and Pressure are selected; the file writes the date field first, then
					// the chosen columns in list order.
					lb.SetSelected(lb.Items.IndexOf("WellID"), true);
					lb.SetSelected(lb.Items.IndexOf("Pressure"), true);
					Later(f, () => Ui.Click(f, "BTImport"));
				}),
				Import(""),
				Ui.On("NewFileForm", f => nameKeptOpen = true),
				Import("gauges.csv"));

			Assert.Contains("Access denied", driverMessage);
			Assert.True(stayedOpen);
			Assert.Equal(new[] { "ReadingTime" }, dateFields);
			Assert.Equal(new[] { "DepthID", "FlowRate", "GaugeID", "Pressure", "Temperature", "WellID" }, columns);
			Assert.Equal(new DateTime(2024, 1, 1), Convert.ToDateTime(before[0]));
			Assert.Equal(new DateTime(2024, 1, 5, 23, 0, 0), Convert.ToDateTime(before[1]));
			Assert.Equal(new[] { "960", "960" }, before.Skip(2));
			Assert.Equal(new[] { "960", "384" }, after);		// 2 days, 24 hours, 8 gauges
			Assert.True(nameKeptOpen);

			Assert.Equal(1, ret);
			Assert.Equal(dir + "gauges.csv", newfile);
			string[] lines = File.ReadAllLines(newfile);
			Assert.Equal("ReadingTime,Pressure,WellID", lines[0]);
			// The first 19 characters are the timestamp, so the data lines must already be in time
			// order.
			Assert.Equal(lines.Skip(1).OrderBy(x => x.Substring(0, 19), StringComparer.Ordinal), lines.Skip(1));		// by date
			// The picked last day is included whole, so the expected query ends before the start
			// of the next day.
			Assert.Equal(Expected("SELECT ReadingTime, Pressure, WellID FROM gaugedata WHERE ReadingTime >= '2024-01-02' AND ReadingTime < '2024-01-04'"),
				lines.Skip(1).OrderBy(x => x, StringComparer.Ordinal));
		}

		// --- a typed query: Execute lists its columns and dates, the import runs on it ---

		[Fact]
		public void QueryModeImportsTheRowsOfTheQuery()
		{
			string[] shown = null;
			int ret = TryODBC(
				ChooseDsn(),
				Login("dnetpw"),
				Ui.On("ODBCTableForm", f =>
				{
					// In query mode, Execute runs the typed SQL and fills the date fields, the
					// columns and the counts from its result.
					Ui.Get<RadioButton>(f, "RBUserQuery").Checked = true;
					Ui.Type(f, "TBSQLText", "SELECT Temperature, ReadingTime FROM gaugedata WHERE WellID = 2 AND DepthID = 1");
					Ui.Click(f, "BTExecute");
					shown = Items(f, "CBDateFields").Concat(Items(f, "LBColumns")).Concat(new[] { Text(f, "LBRecords"), Text(f, "LBImportRecords") }).ToArray();
					// Setting the upper date to the first sample day keeps only that day's 24
					// readings.
					Ui.Get<DateTimePicker>(f, "DTPMaxDate").Value = new DateTime(2024, 1, 1);
					Ui.Get<ListBox>(f, "LBColumns").SetSelected(0, true);
					Later(f, () => Ui.Click(f, "BTImport"));
				}),
				Import("query.csv"));

			Assert.Equal(new[] { "ReadingTime", "Temperature", "120", "120" }, shown);
			Assert.Equal(1, ret);
			string[] lines = File.ReadAllLines(newfile);
			Assert.Equal("ReadingTime,Temperature", lines[0]);
			// Not sorted first, so the import of the query must write its rows in time order.
			Assert.Equal(Expected("SELECT ReadingTime, Temperature FROM gaugedata WHERE WellID = 2 AND DepthID = 1 AND ReadingTime < '2024-01-02'"), lines.Skip(1));
		}

		// --- Cancel at each dialog: nothing is imported ---

		[Theory, InlineData("GetDSNForm"), InlineData("TestConnectionForm"), InlineData("NewFileForm")]
		public void CancelReturnsZero(string dialog)
		{
			// The last step answers the import form that comes back after NewFileForm is
			// cancelled.
			var steps = new System.Collections.Generic.List<Func<bool>> { ChooseDsn(), Login("dnetpw"), Ui.On("ODBCTableForm", f =>
			{
				Ui.Pick(f, "listBox1", "gaugedata");
				Ui.Get<ListBox>(f, "LBColumns").SetSelected(0, true);
				Later(f, () => Ui.Click(f, "BTImport"));
			}), Ui.On("ODBCTableForm", f => Ui.Click(f, "BTCancel")) };
			// For GetDSNForm the list becomes the cancel step alone, and for TestConnectionForm it
			// becomes ChooseDsn followed by the cancel. For NewFileForm the cancel goes before the
			// final step, which closes the import form.
			int at = dialog == "GetDSNForm" ? 0 : dialog == "TestConnectionForm" ? 1 : 3;
			steps.Insert(at, Ui.On(dialog, f => Ui.Click(f, "BTCancel")));
			if (at < 3) steps.RemoveRange(at + 1, steps.Count - at - 1);

			Assert.Equal(0, TryODBC(steps.ToArray()));
			Assert.Equal("unchanged", newfile);
			// Cancelling must leave the folder without any file.
			Assert.Empty(Directory.GetFiles(dir));
		}

		// --- the folder button of the maps, cancelled in table mode, leaves the dates shown ---

		[Fact]
		public void CancelledFolderButtonKeepsTheDatesShown()
		{
			bool[] shown = null;
			TryODBC(ChooseDsn(), Login("dnetpw"),
				Ui.On("ODBCTableForm", f => Later(f, () => Ui.Click(f, "BTFolder"))),
				Ui.On("DialogForm", f => Ui.Click(Ui.Get<FolderBrowserDialog>(f, "owner"), "cancelButton")),
				Ui.On("ODBCTableForm", f =>
				{
					shown = new[] { "DTPMinDate", "DTPMaxDate", "LBMinDate", "LBMaxDate", "LBRecords", "LBImportRecords" }.Select(c => Ui.Get<Control>(f, c).Visible).ToArray();
					Ui.Click(f, "BTCancel");
				}));
			Assert.All(shown, Assert.True);
		}

		// --- Help in the import form opens the page shipped with the library ---

		[Fact]
		public void HelpOpensTheLibrarysPage()
		{
			string log = dir + "help.log";
			// While the variable is set, Help writes the path of the page it opens to this file.
			// The step after the Help click waits until that file exists.
			Environment.SetEnvironmentVariable("DNET_HELP_LOG", log);
			try
			{
				TryODBC(ChooseDsn(), Login("dnetpw"),
					Ui.On("ODBCTableForm", f => Ui.Click(f, "BTHelp")),
					() => File.Exists(log),
					Ui.On("ODBCTableForm", f => Ui.Click(f, "BTCancel")));
			}
			finally { Environment.SetEnvironmentVariable("DNET_HELP_LOG", null); }
			// The log holds the page path, and the page must be the library's own help page.
			string page = File.ReadAllText(log).Trim();
			Assert.EndsWith("dNetODBC.html", page);
			Assert.Contains("Import by DSN and table", File.ReadAllText(page));
		}

		// --- the status program that ShowStatus runs during an import, closed by the user first ---

		[Fact]
		public void StatusProgramClosedFirstIsReleasedWithoutError()
		{
			// ShowStatus is in the global namespace and starts a process from runFolder. Killing
			// that process before Dispose must not make Dispose throw.
			var status = (IDisposable)Activator.CreateInstance(typeof(CdNetODBCInterface).Assembly.GetType("ShowStatus"), runFolder);
			var proc = Ui.Get<System.Diagnostics.Process>(status, "Proc");
			proc.Kill();
			proc.WaitForExit();
			status.Dispose();
		}

		// --- the administrator button: the list is read again when it exits ---

		[Fact]
		public void AdministratorsNewDsnIsListed()
		{
			string odbcIni = Environment.GetEnvironmentVariable("ODBCINI");
			File.Copy(odbcIni, dir + "odbc.ini");
			// The extra DSN uses the driver named in the first Driver line of the current ini
			// file.
			File.WriteAllText(dir + "extra.ini", "[dNetExtra]\nDescription = added\nDriver = " + File.ReadAllLines(odbcIni).First(l => l.StartsWith("Driver")).Split('=')[1].Trim() + "\n");
			// Pointing ODBCINI at a copy keeps the extra DSN out of the real ini file; both
			// variables are restored afterwards.
			Environment.SetEnvironmentVariable("ODBCINI", dir + "odbc.ini");
			Environment.SetEnvironmentVariable("DNET_ADMIN_DSN_FILE", dir + "extra.ini");
			string[] listed = null;
			try
			{
				// button1 is the administrator button. The next step waits until the list is read
				// again and holds more than one DSN.
				TryODBC(Ui.On("GetDSNForm", f => Ui.Click(f, "button1")),
					() => (listed = Items(Ui.Find("GetDSNForm"), "listBox1")).Length > 1,
					Ui.On("GetDSNForm", f => Ui.Click(f, "BTCancel")));
			}
			finally
			{
				Environment.SetEnvironmentVariable("ODBCINI", odbcIni);
				Environment.SetEnvironmentVariable("DNET_ADMIN_DSN_FILE", null);
			}
			// Each list entry starts with the DSN name padded to 30 characters, so the name is
			// taken from that part and trimmed.
			Assert.Equal(new[] { "dNetExtra", "dNetSample" }, listed.Select(x => x.Substring(0, 30).Trim()).OrderBy(x => x));
		}
	}
}
