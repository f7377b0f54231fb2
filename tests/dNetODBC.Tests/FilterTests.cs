/*
 * Optional filters and Preview in the import form, through TryODBC as the host calls it
 * against the sample database: Setup saves named filters beside the templates, the import form
 * shows those marked Show with the lookup names of the data table's keys, a chosen name narrows
 * the counts and the import, Preview plots the selected columns in PlotForm, and its Print swaps
 * the chart to white and back. Dialogs are driven through Ui (Ui.cs); a click that opens a modal
 * dialog is posted with BeginInvoke so the driving timer keeps running.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace dNetODBC.Tests
{
	public class FilterTests : IDisposable
	{
		readonly string dir = Path.Combine(Path.GetTempPath(), "dNetODBC-filter-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
		readonly string cwd = Environment.CurrentDirectory;
		string newfile = "";

		static readonly string[] Well = { "Well", "wells", "WellName", "WellID", "show" };
		static readonly string[] Depth = { "Depth", "depths", "DepthName", "DepthID", "" };

		public FilterTests() { Directory.CreateDirectory(dir); }

		public void Dispose()
		{
			Environment.CurrentDirectory = cwd;
			Directory.Delete(dir, true);
		}

		static void Later(Control f, Action act) { f.BeginInvoke(act); }

		static string Text(Form f, string control) { return Ui.Get<Control>(f, control).Text; }

		// DSN, login, the data table gaugedata and its Setup; then the given steps
		int TryODBC(string templates, params Func<bool>[] steps)
		{
			var all = new List<Func<bool>>
			{
				Ui.On("GetDSNForm", f => { Ui.Pick(f, "listBox1", "dNetSample "); Ui.Click(f, "BTOK"); }),
				Ui.On("TestConnectionForm", f =>
				{
					Ui.Type(f, "TBUserID", "dnet");
					Ui.Type(f, "TBPassword", "dnetpw");
					Later(f, () => Ui.Click(f, "BTConnect"));
				}),
				Ui.On("ODBCTableForm", f => { Ui.Pick(f, "listBox1", "gaugedata"); Later(f, () => Ui.Click(f, "BTSetup")); })
			};
			all.AddRange(steps);
			return Ui.Drive(() => new CdNetODBCInterface().TryODBC(0, 0, dir, templates, "*.csv", dir, ref newfile), all.ToArray());
		}

		// A step on the import form once LoadOptionalFilters, after Setup's Save, has filled the filter rows
		static Func<bool> Filtered(Action<Form> act)
		{
			return Ui.On("ODBCTableForm", f => Ui.Get<ComboBox>(f, "CBFilter1").Items.Count > 0, act);
		}

		// Fills the rows of FilterSetupForm1 (name, table, column, map, "show") and saves them
		static Func<bool> Setup(params string[][] rows)
		{
			return Ui.On("FilterSetupForm1", f =>
			{
				for (int i = 1; i <= rows.Length; i++)
				{
					Ui.Type(f, "TBFilterName" + i, rows[i - 1][0]);
					Ui.Pick(f, "CBTableName" + i, rows[i - 1][1]);
					Ui.Pick(f, "CBColumnName" + i, rows[i - 1][2]);
					Ui.Pick(f, "CBMap" + i, rows[i - 1][3]);
					Ui.Get<CheckBox>(f, "CHK" + i).Checked = rows[i - 1][4] == "show";
				}
				Later(f, () => Ui.Click(f, "BTSave"));
			});
		}

		[Fact]
		public void SavedFiltersAreShownAndComeBackInSetup()
		{
			string[] shown = null;
			string[][] again = null;
			bool depthShown = true;

			TryODBC(dir, Setup(Well, Depth),
				Filtered(f =>
				{
					shown = new[] { Text(f, "TBFilterName1") }.Concat(Ui.Get<ComboBox>(f, "CBFilter1").Items.Cast<string>()).ToArray();
					depthShown = Ui.Get<ComboBox>(f, "CBFilter2").Visible;
					Later(f, () => Ui.Click(f, "BTSetup"));
				}),
				Ui.On("FilterSetupForm1", f =>
				{
					again = new[] { 1, 2 }.Select(i => new[] { Text(f, "TBFilterName" + i), Text(f, "CBTableName" + i), Text(f, "CBColumnName" + i),
						Text(f, "CBMap" + i), Ui.Get<CheckBox>(f, "CHK" + i).Checked ? "show" : "" }).ToArray();
					Ui.Click(f, "BTCancel");
				}),
				Ui.On("ODBCTableForm", f => Ui.Click(f, "BTCancel")));

			Assert.Equal(new[] { "Well", "Do Not Filter", "N-1", "N-2", "S-1", "S-2" }, shown);
			Assert.False(depthShown);
			Assert.Equal(new[] { Well, Depth }, again);
			Assert.Equal(new[] { "gaugedata.flt" }, Directory.GetFiles(dir).Select(Path.GetFileName));		// not a *.xml map
		}

		[Fact]
		public void ChosenWellNarrowsTheCountsAndTheImport()
		{
			string[] counts = null;

			int ret = TryODBC(dir, Setup(Well),
				Filtered(f =>
				{
					Ui.Pick(f, "CBFilter1", "N-2");
					string one = Text(f, "LBImportRecords");
					Ui.Pick(f, "CBFilter1", "Do Not Filter");
					string all = Text(f, "LBImportRecords");
					Ui.Pick(f, "CBFilter1", "N-2");
					counts = new[] { one, all, Text(f, "LBRecords") };
					ListBox lb = Ui.Get<ListBox>(f, "LBColumns");
					lb.SetSelected(lb.Items.IndexOf("WellID"), true);
					Later(f, () => Ui.Click(f, "BTImport"));
				}),
				Ui.On("NewFileForm", f => { Ui.Type(f, "TBFileName", "well.csv"); Ui.Click(f, "BTOK"); }));

			Assert.Equal(new[] { "240", "960", "960" }, counts);
			Assert.Equal(1, ret);
			string[] lines = File.ReadAllLines(newfile);
			Assert.Equal("ReadingTime,WellID", lines[0]);
			Assert.Equal(240, lines.Length - 1);
			Assert.All(lines.Skip(1), l => Assert.EndsWith(",2", l));
		}

		// A name whose lookup finds no key (the pad listed first has no well yet) filters nothing
		[Fact]
		public void NameWithoutAKeyLeavesNoDanglingAnd()
		{
			string count = null;
			Sql("CREATE TABLE pads (PadName VARCHAR(40), WellID INT)", "INSERT INTO pads VALUES ('Pad 2', NULL), ('Pad 2', 2)");
			try
			{
				TryODBC(dir, Setup(new[] { "Pad", "pads", "PadName", "WellID", "show" }),
					Filtered(f =>
					{
						Ui.Pick(f, "CBFilter1", "Pad 2");
						count = Text(f, "LBImportRecords");
						Ui.Click(f, "BTCancel");
					}));
			}
			finally { Sql("DROP TABLE pads"); }
			Assert.Equal("960", count);
		}

		static void Sql(params string[] commands)
		{
			using (var conn = new OdbcConnection("DSN=dNetSample;Uid=dnet;Pwd=dnetpw"))
			{
				conn.Open();
				foreach (string c in commands)
					new OdbcCommand(c, conn).ExecuteNonQuery();
			}
		}

		[Fact]
		public void PreviewPlotsTheDatabaseValuesAndPrintSwapsToWhite()
		{
			List<List<double>> xs = null, ys = null;
			Color during = Color.Empty, after = Color.Empty;
			bool closed = false;

			TryODBC(dir, Setup(Well, new[] { "Depth", "depths", "DepthName", "DepthID", "show" }),
				Filtered(f =>
				{
					Ui.Pick(f, "CBFilter1", "N-2");
					Ui.Pick(f, "CBFilter2", "Lower Gauge");
					Ui.Get<DateTimePicker>(f, "DTPMinDate").Value = new DateTime(2024, 1, 2);
					Ui.Get<DateTimePicker>(f, "DTPMaxDate").Value = new DateTime(2024, 1, 3);
					ListBox lb = Ui.Get<ListBox>(f, "LBColumns");
					lb.SetSelected(lb.Items.IndexOf("Pressure"), true);
					lb.SetSelected(lb.Items.IndexOf("Temperature"), true);
					Later(f, () => Ui.Click(f, "button1"));
				}),
				Ui.On("PlotForm", f =>
				{
					var plot = Ui.Get<AxiPlotLibrary.AxiPlotX>(f, "axiPlotX1");
					xs = Ui.Get<List<List<double>>>(plot, "Xs");
					ys = Ui.Get<List<List<double>>>(plot, "Ys");
					plot.OnBeforePrint += delegate { during = plot.BackGroundColor; };
					((Button)f.Controls.Find("Print", true)[0]).PerformClick();
					after = plot.BackGroundColor;
					f.Close();
					closed = !f.Visible;
					if (!closed)
						f.DialogResult = DialogResult.Cancel;	// end the dialog so that the test fails, not hangs
				}),
				Ui.On("ODBCTableForm", f => Ui.Click(f, "BTCancel")));

			var time = new List<double>();
			var values = new[] { new List<double>(), new List<double>() };
			using (var conn = new OdbcConnection("DSN=dNetSample;Uid=dnet;Pwd=dnetpw"))
			{
				conn.Open();
				using (var r = new OdbcCommand("SELECT ReadingTime, Pressure, Temperature FROM gaugedata WHERE WellID = 2 AND DepthID = 2" +
					" AND ReadingTime >= '2024-01-02' AND ReadingTime < '2024-01-04' ORDER BY ReadingTime", conn).ExecuteReader())
					while (r.Read())
					{
						time.Add(r.GetDateTime(0).ToOADate());
						values[0].Add(r.GetDouble(1));
						values[1].Add(r.GetDouble(2));
					}
			}
			Assert.Equal(48, time.Count);
			Assert.Equal(2, ys.Count);
			Assert.Equal(new[] { time, time }, xs);
			Assert.Equal(values, ys);
			Assert.Equal(Color.White, during);
			Assert.Equal(Color.Black, after);
			Assert.True(closed, "PlotForm did not close");
		}
	}
}
