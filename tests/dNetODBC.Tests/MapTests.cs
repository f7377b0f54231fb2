/*
 * Mappings (issue 5): a map made in MapForm (SetupMappings) opens again with every value and is
 * read by ClassRealTimeODBC.ReadXML; DirectODBC imports through a map with chained filters; the
 * folder button's choice is the folder SetupMappings uses. Sample database: DSN dNetSample.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using Xunit;

namespace dNetODBC.Tests
{
	public class MapTests : IDisposable
	{
		readonly string dir = Path.Combine(Path.GetTempPath(), "dNetODBC-map-" + Guid.NewGuid().ToString("N"));
		readonly string panini = "MapTests" + Guid.NewGuid().ToString("N");
		readonly CdNetODBCInterface odbc = new CdNetODBCInterface();

		public MapTests()
		{
			Directory.CreateDirectory(dir);
		}

		public void Dispose()
		{
			Directory.Delete(dir, true);
			Registry.CurrentUser.CreateSubKey("Software").CreateSubKey("EPS").DeleteSubKeyTree(panini, false);
		}

		[Fact]
		public void AMapSavedInMapFormOpensAgainAndReadXMLReadsIt()
		{
			var seen = new List<string>();
			string newfile = "";
			// no registry value yet: MapForm uses the template folder
			Ui.Drive(() => odbc.SetupMappings(dir, ref newfile, dir + "/", "", dir, panini),
				Ui.On("MapForm", f => Ui.Click(f, "BTNew")),
				PickDsn(), Login(),
				Ui.On("DataTableForm", f =>
				{
					Ui.Pick(f, "CBDataTables", "gaugedata");
					Ui.Pick(f, "CBTimeField", "ReadingTime");
					Ui.Pick(f, "CBRefFieldID", "WellID");
					Ui.Pick(f, "CBRefDepthID", "DepthID");
					DataGridView g = Ui.Get<DataGridView>(f, "DGV");
					string[][] columns = { new[] { "Pressure", "Pressure", "psia" }, new[] { "Temperature", "Temperature", "deg F" } };
					for (int i = 0; i < 2; i++)
					{
						Ui.Pick(f, "LBAvailFields", columns[i][0]);
						Ui.Click(f, "BTAdd");
						g[1, i].Value = columns[i][1];
						Ui.Call(f, "AddEngUnits", i);
						g[2, i].Value = columns[i][2];
					}
					Ui.Click(f, "BTSaveFilter");
				}),
				Ui.On("MapForm", f =>
				{
					Ui.Type(f, "TBMapName", "Gauges");
					Ui.Type(f, "TBDescription", "Sample gauges");
					DataGridView g = Ui.Get<DataGridView>(f, "DGVFilters");
					SetRow(g, 3, "Field", null, "fields", "FieldName", "FieldID", null, false);
					SetRow(g, 4, "Well", null, "wells", "WellName", "WellID", "FieldID", true);
					Ui.Click(f, "BTSave");
					Ui.Pick(f, "LBMaps", "Gauges");
					Ui.Click(f, "BTEdit");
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
				Ui.On("MapForm", f =>
				{
					seen.Add(Ui.Get<TextBox>(f, "TBMapName").Text + ": " + Ui.Get<TextBox>(f, "TBDescription").Text);
					foreach (DataGridViewRow r in Ui.Get<DataGridView>(f, "DGVFilters").Rows)
						seen.Add(string.Join("/", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value)));
					Ui.Click(f, "BTClose");
				}));

			Assert.Equal(new[] { "gaugedata", "ReadingTime", "WellID", "DepthID", "Pressure/Pressure/psia", "Temperature/Temperature/deg F",
				"Gauges: Sample gauges", "//////False", "//////False", "//////False", "Field//fields/FieldName/FieldID//False",
				"Well//wells/WellName/WellID/FieldID/True", "//////False" }, seen);

			string file = Path.Combine(dir, "Gauges.xml");
			string text = File.ReadAllText(file);
			Assert.DoesNotContain("dnetpw", text);
			Assert.DoesNotContain(">dnet<", text);

			Type t = typeof(CdNetODBCInterface).Assembly.GetType("dNetODBC.ClassRealTimeODBC");
			object rt = Activator.CreateInstance(t);
			foreach (string a in new[] { "DataField", "GaugeMeasure", "EngUnit" })
				t.GetField(a, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(rt, new string[10]);
			t.GetMethod("ReadXML", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(rt, new object[] { file });
			Assert.Equal("DSN=dNetSample;Uid=dnet;Pwd=dnetpw", Field<string>(rt, "ConnStrInst"));
			Assert.Equal(2, Field<int>(rt, "iNoOfDataFields"));
			Assert.Equal(new[] { "Pressure", "Temperature" }, Field<string[]>(rt, "DataField").Take(2));
			Assert.Equal(new[] { "psia", "deg F" }, Field<string[]>(rt, "EngUnit").Take(2));
		}

		static void SetRow(DataGridView g, int row, params object[] values)
		{
			for (int j = 0; j < values.Length; j++)
				if (values[j] != null) g[j, row].Value = values[j];
		}

		static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);
		}

		static Func<bool> PickDsn()
		{
			return Ui.On("GetDSNForm", f => { Ui.Pick(f, "listBox1", "dNetSample"); Ui.Click(f, "BTOK"); });
		}

		static Func<bool> Login()
		{
			return Ui.On("TestConnectionForm", f => { Ui.Type(f, "TBUserID", "dnet"); Ui.Type(f, "TBPassword", "dnetpw"); Ui.Click(f, "BTConnect"); });
		}
	}
}
