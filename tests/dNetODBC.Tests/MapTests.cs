/*
 * Mappings: a map made in MapForm (SetupMappings) opens again with every value and is
 * read by ClassRealTimeODBC.ReadXML; DirectODBC imports through a map with chained filters, and its
 * Preview plots the chosen well at the chosen depth; the folder button's choice is the folder
 * SetupMappings uses. Sample database: DSN dNetSample.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace dNetODBC.Tests
{
	public class MapTests : IDisposable
	{
		/// <summary>
		/// xUnit makes a new instance for each test, so each test gets its own empty folder under
		/// the temp path; Dispose deletes it with every map and CSV file the test wrote there.
		/// </summary>
		readonly string dir = Path.Combine(Path.GetTempPath(), "dNetODBC-map-" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// A new name for each instance, passed as the last argument of every SetupMappings and
		/// DirectODBC call in this class; the folder test depends on both calls getting the same
		/// name, so a folder chosen in DirectODBC is seen by SetupMappings.
		/// </summary>
		readonly string panini = "MapTests" + Guid.NewGuid().ToString("N");
		readonly CdNetODBCInterface odbc = new CdNetODBCInterface();

		public MapTests()
		{
			Directory.CreateDirectory(dir);
		}

		public void Dispose()
		{
			// The recursive delete also removes the subfolder that the folder test creates.
			Directory.Delete(dir, true);
		}

		/// <summary>
		/// Builds a map through MapForm and saves it, then reopens it with BTEdit and collects
		/// every shown value into seen. Last, the saved file goes through the non-public ReadXML of
		/// a new ClassRealTimeODBC.
		/// </summary>
		[Fact]
		public void AMapSavedInMapFormOpensAgainAndReadXMLReadsIt()
		{
			// Filled in the order the assertion expects: the four combo texts and the two column
			// rows of DataTableForm, then "name: description", then every filter row of MapForm.
			var seen = new List<string>();
			string newfile = "";
			// no registry value yet: MapForm uses the template folder
			Ui.Drive(() => odbc.SetupMappings(dir, ref newfile, dir + "/", "", dir, panini),
				Ui.On("MapForm", f => Later(f, () => Ui.Click(f, "BTNew"))),
				PickDsn(), Login(),
				Ui.On("DataTableForm", f =>
				{
					// Pick selects the first item whose text starts with the given text, so each
					// value must be a prefix of one of the listed items.
					Ui.Pick(f, "CBDataTables", "gaugedata");
					Ui.Pick(f, "CBTimeField", "ReadingTime");
					Ui.Pick(f, "CBRefFieldID", "WellID");
					Ui.Pick(f, "CBRefDepthID", "DepthID");
					DataGridView g = Ui.Get<DataGridView>(f, "DGV");
					// Each entry is data field, gauge measure and unit, written to grid columns 0,
					// 1 and 2.
					string[][] columns = { new[] { "Pressure", "Pressure", "psia" }, new[] { "Temperature", "Temperature", "deg F" } };
					for (int i = 0; i < 2; i++)
					{
						// BTAdd appends the field picked in LBAvailFields as grid row i. The next
						// lines then fill that row's measure, and its unit after AddEngUnits has
						// run for row i.
						Ui.Pick(f, "LBAvailFields", columns[i][0]);
						Ui.Click(f, "BTAdd");
						g[1, i].Value = columns[i][1];
						Ui.Call(f, "AddEngUnits", i);
						g[2, i].Value = columns[i][2];
					}
					// Saving the table settings closes DataTableForm, and MapForm becomes the
					// topmost form again. The next step waits on Edited because the map's fields
					// are filled only after that.
					Ui.Click(f, "BTSaveFilter");
				}),
				Ui.On("MapForm", Edited, f =>
				{
					Ui.Type(f, "TBMapName", "Gauges");
					Ui.Type(f, "TBDescription", "Sample gauges");
					DataGridView g = Ui.Get<DataGridView>(f, "DGVFilters");
					// Rows 3 and 4 are the fourth and fifth filter slots. The null values leave
					// the schema cell and the Field row's link cell as they are.
					SetRow(g, 3, "Field", null, "fields", "FieldName", "FieldID", null, false);
					// Well is linked to Field through FieldID and is mandatory, which is the chain
					// DirectODBC applies in the next test.
					SetRow(g, 4, "Well", null, "wells", "WellName", "WellID", "FieldID", true);
					// After the save the map is listed under its name. BTEdit is posted because it
					// opens the DSN dialog modally, and the timer must keep ticking for the next
					// steps to act on it.
					Ui.Click(f, "BTSave");
					Ui.Pick(f, "LBMaps", "Gauges");
					Later(f, () => Ui.Click(f, "BTEdit"));
				}),
				PickDsn(), Login(),
				Ui.On("DataTableForm", f =>
				{
					foreach (string c in new[] { "CBDataTables", "CBTimeField", "CBRefFieldID", "CBRefDepthID" })
						seen.Add(Ui.Get<ComboBox>(f, c).Text);
					foreach (DataGridViewRow r in Ui.Get<DataGridView>(f, "DGV").Rows)
						seen.Add(string.Join("/", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value)));
					Ui.Click(f, "BTSaveFilter");
				}),
				Ui.On("MapForm", Edited, f =>
				{
					seen.Add(Ui.Get<TextBox>(f, "TBMapName").Text + ": " + Ui.Get<TextBox>(f, "TBDescription").Text);
					// Every filter row is collected. An unused row has six empty cells and an
					// unchecked Mandatory cell, which gives "//////False".
					foreach (DataGridViewRow r in Ui.Get<DataGridView>(f, "DGVFilters").Rows)
						seen.Add(string.Join("/", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value)));
					Ui.Click(f, "BTClose");
				}));

			Assert.Equal(new[] { "gaugedata", "ReadingTime", "WellID", "DepthID", "Pressure/Pressure/psia", "Temperature/Temperature/deg F",
				"Gauges: Sample gauges", "//////False", "//////False", "//////False", "Field//fields/FieldName/FieldID//False",
				"Well//wells/WellName/WellID/FieldID/True", "//////False" }, seen);

			// The map is saved in the chosen folder as the map name with ".xml".
			string file = Path.Combine(dir, "Gauges.xml");
			string text = File.ReadAllText(file);
			// The text typed in Login appears in the file neither as the password nor as an
			// element holding exactly the user id.
			Assert.DoesNotContain("dnetpw", text);
			Assert.DoesNotContain(">dnet<", text);

			Type t = typeof(CdNetODBCInterface).Assembly.GetType("dNetODBC.ClassRealTimeODBC");
			object rt = Activator.CreateInstance(t);
			// ReadXML is a non-public instance method, reached by reflection with the file path as
			// its only argument.
			t.GetMethod("ReadXML", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(rt, new object[] { file });
			// The login still comes back in the connection string, although neither value appears
			// as plain text in the file.
			Assert.Equal("DSN=dNetSample;Uid=dnet;Pwd=dnetpw", Field<string>(rt, "ConnStrInst"));
			Assert.Equal(2, Field<int>(rt, "iNoOfDataFields"));
			// Only the first iNoOfDataFields entries are compared, because the arrays may hold
			// more slots than the map's columns.
			Assert.Equal(new[] { "Pressure", "Temperature" }, Field<string[]>(rt, "DataField").Take(2));
			Assert.Equal(new[] { "psia", "deg F" }, Field<string[]>(rt, "EngUnit").Take(2));
		}

		/// <summary>
		/// Imports through a map that has chained filters: the field filter narrows the well list,
		/// and an import with the mandatory well left empty is refused with a message before the
		/// real import.
		/// </summary>
		[Fact]
		public void DirectODBCChainsTheFiltersAndImportsOnlyTheChosenWell()
		{
			File.WriteAllText(Path.Combine(dir, "Gauges.xml"), MapXml);
			string newfile = "", sql = "", xmlUsed = "", message = null, shown = null;
			string[] allWells = null, northWells = null;

			// The folder is passed as dir + "/", so the xmlUsed path it returns is normalised
			// before it is compared.
			int ret = Ui.Drive(() => odbc.DirectODBC(0, 0, dir + "/", ref newfile, dir, "*.csv", dir, ref sql, ref xmlUsed, panini),
				Ui.On("ODBCTableForm", f =>
				{
					// In this mode the date pickers start hidden.
					Assert.False(Ui.Get<Control>(f, "DTPMinDate").Visible);
					// Posted, because the folder button opens a modal dialog that ChooseFolder
					// answers.
					Later(f, () => Ui.Click(f, "BTFolder"));
				}),
				ChooseFolder(dir),
				Ui.On("ODBCTableForm", Listed, f => Later(f, () => Ui.Pick(f, "listBox1", "Gauges"))),
				Login(),
				Ui.On("ODBCTableForm", Shown, f =>
				{
					shown = Ui.Get<TextBox>(f, "TBMapDescription").Text + ": " + string.Join(",", Ui.Get<ListBox>(f, "LBColumns").Items.Cast<object>());
					// Before a field is picked, the well filter lists all four wells. After "North
					// Field" is picked, the link through FieldID leaves only the two N wells.
					allWells = Items(f, "CBFilter5");
					Ui.Pick(f, "CBFilter4", "North Field");
					northWells = Items(f, "CBFilter5");
					Ui.Get<ComboBox>(f, "CBFilter5").SelectedIndex = -1;		// the mandatory well left empty
					// The import is refused, and the Ui.Message step that follows closes the box
					// and keeps its text.
					Later(f, () => Ui.Click(f, "BTImport"));
				}),
				Ui.Message(t => message = t),
				Ui.On("ODBCTableForm", f => { Ui.Pick(f, "CBFilter5", "N-2"); Later(f, () => Ui.Click(f, "BTImport")); }),
				Ui.On("NewFileForm", f => { Ui.Type(f, "TBFileName", "n2.csv"); Ui.Click(f, "BTOK"); }));

			Assert.Equal("Sample gauges: Pressure,Temperature", shown);
			Assert.Equal(new[] { "N-1", "N-2", "S-1", "S-2" }, allWells);
			Assert.Equal(new[] { "N-1", "N-2" }, northWells);
			Assert.StartsWith("You must filter on Well", message);
			Assert.Equal(1, ret);
			// Backslashes are changed to slashes and the path is made full so that it can be
			// compared with Path.Combine.
			Assert.Equal(Path.Combine(dir, "Gauges.xml"), Path.GetFullPath(xmlUsed.Replace('\\', '/')));
			string[] lines = File.ReadAllLines(newfile);
			Assert.Equal("ReadingTime,Pressure,Temperature", lines[0]);
			var expected = new List<string>();		// well N-2: 2 gauges, 120 hours
			using (var conn = new OdbcConnection("DSN=dNetSample;Uid=dnet;Pwd=dnetpw"))
			{
				conn.Open();
				// The expected values come straight from the database with invariant formatting,
				// as text, for comparison with the CSV cells.
				using (var r = new OdbcCommand("SELECT Pressure FROM gaugedata WHERE WellID = 2", conn).ExecuteReader())
					while (r.Read()) expected.Add(Convert.ToString(r.GetValue(0), CultureInfo.InvariantCulture));
			}
			// 2 gauges × 120 hourly readings = 240 rows, with no depth filter set.
			Assert.Equal(240, expected.Count);
			// Both sides are sorted as strings, so the row order of the file is not checked;
			// column 1 of each data line is Pressure.
			Assert.Equal(expected.OrderBy(x => x), lines.Skip(1).Select(l => l.Split(',')[1]).OrderBy(x => x));
		}

		/// <summary>
		/// Preview with well N-2, depth "Lower Gauge" and the Temperature column must plot exactly
		/// the matching database rows.
		/// </summary>
		[Fact]
		public void PreviewPlotsTheChosenWellAtTheChosenDepth()
		{
			File.WriteAllText(Path.Combine(dir, "Gauges.xml"), MapXml);
			string newfile = "", sql = "", xmlUsed = "";
			List<List<double>> xs = null, ys = null;
			List<string> titles = null;

			Ui.Drive(() => odbc.DirectODBC(0, 0, dir + "/", ref newfile, dir, "*.csv", dir, ref sql, ref xmlUsed, panini),
				Ui.On("ODBCTableForm", f => Later(f, () => Ui.Click(f, "BTFolder"))),
				ChooseFolder(dir),
				Ui.On("ODBCTableForm", Listed, f => Later(f, () => Ui.Pick(f, "listBox1", "Gauges"))),
				Login(),
				Ui.On("ODBCTableForm", Shown, f =>
				{
					Ui.Pick(f, "CBFilter5", "N-2");
					Ui.Pick(f, "CBFilter6", "Lower Gauge");
					Ui.Pick(f, "LBColumns", "Temperature");
					// button1 opens PlotForm modally, so it is posted.
					Later(f, () => Ui.Click(f, "button1"));
				}),
				Ui.On("PlotForm", f =>
				{
					// Xs, Ys and Titles are read from the plot control's fields by reflection,
					// before the form is closed and control goes back to the import form.
					var plot = Ui.Get<AxiPlotLibrary.AxiPlotX>(f, "axiPlotX1");
					xs = Ui.Get<List<List<double>>>(plot, "Xs");
					ys = Ui.Get<List<List<double>>>(plot, "Ys");
					titles = Ui.Get<List<string>>(plot, "Titles");
					f.Close();
				}),
				Ui.On("ODBCTableForm", f => Ui.Click(f, "BTCancel")));

			var time = new List<double>();
			var values = new List<double>();
			using (var conn = new OdbcConnection("DSN=dNetSample;Uid=dnet;Pwd=dnetpw"))
			{
				conn.Open();
				// WellID 2 with DepthID 2 is one gauge. The rows are ordered by time, as the
				// plot's points must be.
				using (var r = new OdbcCommand("SELECT ReadingTime, Temperature FROM gaugedata WHERE WellID = 2 AND DepthID = 2 ORDER BY ReadingTime", conn).ExecuteReader())
					while (r.Read())
					{
						// Each reading time becomes an OLE Automation date number, the form in
						// which the plot's x values are compared.
						time.Add(r.GetDateTime(0).ToOADate());
						values.Add(r.GetDouble(1));
					}
			}
			// One gauge at hourly readings gives 120 points; the plot must hold exactly one series
			// with these x and y values.
			Assert.Equal(120, time.Count);
			Assert.Equal(new[] { time }, xs);
			Assert.Equal(new[] { values }, ys);
			// The title combines the column name and its unit from the map.
			Assert.Equal(new[] { "Column [Temperature ] deg F" }, titles);
		}

		/// <summary>
		/// A folder picked with DirectODBC's folder button is the folder that a later SetupMappings
		/// call lists, although that call is passed dir.
		/// </summary>
		[Fact]
		public void TheFolderButtonsChoiceIsTheFolderOfSetupMappings()
		{
			string other = Path.Combine(dir, "other");
			Directory.CreateDirectory(other);
			// The map is placed only in the subfolder, so a listing of dir itself would not show
			// it.
			File.WriteAllText(Path.Combine(other, "Other.xml"), MapXml);
			string newfile = "", sql = "", xmlUsed = "";
			string[] listed = null, mapped = null;

			Ui.Drive(() => odbc.DirectODBC(0, 0, dir + "/", ref newfile, dir, "*.csv", dir, ref sql, ref xmlUsed, panini),
				Ui.On("ODBCTableForm", f => Later(f, () => Ui.Click(f, "BTFolder"))),
				ChooseFolder(other),
				Ui.On("ODBCTableForm", Listed, f => { listed = Items(f, "listBox1"); Ui.Click(f, "BTCancel"); }));
			// The folder arguments here are dir without a trailing slash, yet LBMaps must show the
			// map from the subfolder.
			Ui.Drive(() => odbc.SetupMappings(dir, ref newfile, dir, "", dir, panini),
				Ui.On("MapForm", f => { mapped = Items(f, "LBMaps"); Ui.Click(f, "BTClose"); }));

			Assert.Equal(new[] { "Other" }, listed);
			Assert.Equal(new[] { "Other" }, mapped);
		}

		// Field (filter 4) narrows Well (filter 5, the data table's well ID, mandatory); Depth (filter 6,
		// the data table's depth ID)
		const string MapXml = @"<Map><Settings><Connection>DSN=dNetSample</Connection><Description>Sample gauges</Description>
<Parameter/><Server/><Database/><UID/><PW/></Settings><Filters>" + Empty + Empty + Empty + @"
<F><Name>Field</Name><Schema/><Table>fields</Table><NameField>FieldName</NameField><IDField>FieldID</IDField><LinkField/><Mandatory>false</Mandatory></F>
<F><Name>Well</Name><Schema/><Table>wells</Table><NameField>WellName</NameField><IDField>WellID</IDField><LinkField>FieldID</LinkField><Mandatory>true</Mandatory></F>
<F><Name>Depth</Name><Schema/><Table>depths</Table><NameField>DepthName</NameField><IDField>DepthID</IDField><LinkField/><Mandatory>false</Mandatory></F>
<Data><DataTable>gaugedata</DataTable><RefFieldID>WellID</RefFieldID><RefDepthID>DepthID</RefDepthID><TimeField>ReadingTime</TimeField><Schema/>
<NoOfColumns>2</NoOfColumns><DataField>Pressure</DataField><GaugeMeasure>Pressure</GaugeMeasure><EngUnit>psia</EngUnit>
<DataField>Temperature</DataField><GaugeMeasure>Temperature</GaugeMeasure><EngUnit>deg F</EngUnit></Data></Filters></Map>";
		/// <summary>
		/// An unused filter slot. Three of them come before Field, which puts Field, Well and Depth
		/// in slots 4, 5 and 6.
		/// </summary>
		const string Empty = "<F><Name/><Schema/><Table/><NameField/><IDField/><LinkField/><Mandatory>false</Mandatory></F>";

		static string[] Items(Form f, string list)
		{
			Control c = Ui.Get<Control>(f, list);
			// Works only for a ListBox or a ComboBox; any other control fails the cast. Each item
			// is returned as its ToString text.
			return (c is ListBox ? ((ListBox)c).Items.Cast<object>() : ((ComboBox)c).Items.Cast<object>()).Select(x => x.ToString()).ToArray();
		}

		static void SetRow(DataGridView g, int row, params object[] values)
		{
			// j is the column index. A null leaves that cell as it is instead of clearing it.
			for (int j = 0; j < values.Length; j++)
				if (values[j] != null) g[j, row].Value = values[j];
		}

		static T Field<T>(object o, string name)
		{
			// Reads an instance field of any visibility by reflection; a name that is not found
			// makes GetField return null, and the call then throws.
			return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);
		}

		/// <summary>
		/// BeginInvoke posts the action to the form's message queue, so the step returns first and
		/// the Drive timer keeps stepping while the modal dialog the action opens runs.
		/// </summary>
		static void Later(Control f, Action act) { f.BeginInvoke(act); }

		// EditMap has gone on after DataTableForm closed and filled the map's fields
		static bool Edited(Form f) { return Ui.Get<GroupBox>(f, "groupBox2").Enabled; }

		// the folder dialog has closed and the maps of the chosen folder are listed
		static bool Listed(Form f) { return Ui.Get<ListBox>(f, "listBox1").Items.Count > 0; }

		// the chosen map has been read and its columns are shown
		static bool Shown(Form f) { return Ui.Get<ListBox>(f, "LBColumns").Items.Count > 0; }

		static Func<bool> PickDsn()
		{
			// The trailing space makes the prefix match the padded DSN entry and not a longer name
			// that starts with the same letters.
			return Ui.On("GetDSNForm", f => { Ui.Pick(f, "listBox1", "dNetSample "); Ui.Click(f, "BTOK"); });
		}

		static Func<bool> ChooseFolder(string folder)
		{
			return Ui.On("DialogForm", f =>
			{
				// The dialog is reached through the DialogForm's private owner field. The path is
				// set before okButton is clicked, so the click returns that folder.
				FolderBrowserDialog d = Ui.Get<FolderBrowserDialog>(f, "owner");
				d.SelectedPath = folder;
				Ui.Click(d, "okButton");
			});
		}

		static Func<bool> Login()
		{
			// Connect is posted because it either opens the next form or shows a message box, and
			// both need the timer to keep stepping.
			return Ui.On("TestConnectionForm", f => { Ui.Type(f, "TBUserID", "dnet"); Ui.Type(f, "TBPassword", "dnetpw"); Later(f, () => Ui.Click(f, "BTConnect")); });
		}
	}
}
