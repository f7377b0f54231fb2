using System;
using System.Collections;
using System.Data.Odbc;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace dNetODBC
{
	/// <summary>
	/// Map mode of the import form (ImportType.ODBC): the XML maps, their filters and their import.
	/// </summary>
	public partial class ODBCTableForm
	{
		#region Show XML Files
		/// <summary>
		/// List the maps of the XML folder; with none, bShowDialog offers the folder dialog
		/// </summary>
		private void ShowXMLFiles(bool bShowDialog)
		{
			listBox1.Items.Clear();

			if(Directory.Exists(XMLPath))
				{
				foreach(string File in Directory.GetFiles(XMLPath, "*.xml"))
					listBox1.Items.Add(Path.GetFileNameWithoutExtension(File));
				}

			if(listBox1.Items.Count == 0 && bShowDialog)
				TryLoadXMLFiles(true);
		}
		#endregion

		#region Make Query List
		/// <summary>
		/// The names of filter iFilter, narrowed by the choice of the filter before it through its link field
		/// </summary>
		private void MakeQueryListPB(string Table, string Field, ArrayList List, int iFilter)
		{
			string Str = "Select distinct " + Utilities.EncloseString(Field, dbType) + " from " + Utilities.EncloseString(Table, dbType);

			if(PBLinkField[iFilter].Length > 0)
				Str = Str + GenerateWherePB(false, iFilter, false);

			Str = Str + " order by 1";
			List.AddRange(DataTableForm.QueryList(ConnStrInst, Str));
		}
		#endregion

		#region Show Map
		/// <summary>
		/// Read the chosen map, log in and show its columns and filters
		/// </summary>
		private void ShowMap(string File)
		{
			string DSN = null;
			string Description;
			XmlDocument Doc = new XmlDocument();
			XmlNode Filters;
			XmlNode Data;
			XmlNodeList Values;
			OdbcConnection TOC;

			Description = ReadMapFromXMLFile(File, ref DSN);

			if(GetCredentials(DSN) != 1)
				return;

			TBMapDescription.Text = Description;
			ConnStrInst = DSN + ";Uid=" + MapUserID + ";Pwd=" + MapPassword;
			TOC = new OdbcConnection(ConnStrInst);
			TOC.Open();
			dbType = Utilities.GetDataVendorType(TOC);
			TOC.Close();

			Doc.Load(XMLPath + "\\" + File + ".xml");
			Filters = Doc.DocumentElement.ChildNodes[1];

			iPBNumFilters = 0;
			for(int i = 0; i < 6; i++)
				{
				Values = Filters.ChildNodes[i].ChildNodes;
				PBFilterName[i] = Values[0].InnerText;
				PBFilterSchema[i] = Values[1].InnerText;
				PBFieldTable[i] = Values[2].InnerText;
				PBFieldName[i] = Values[3].InnerText;
				PBFieldID[i] = Values[4].InnerText;
				PBLinkField[i] = Values[5].InnerText;
				PBMandatory[i] = (Values[6].InnerText == "true");
				if(PBFilterName[i].Length > 0)
					iPBNumFilters = i + 1;
				}

			Data = Filters.ChildNodes[6];
			PBDataTable = Data.ChildNodes[0].InnerText;
			PBRefFieldID = Data.ChildNodes[1].InnerText;
			PBRefDepthID = Data.ChildNodes[2].InnerText;
			PBTimeField = Data.ChildNodes[3].InnerText;
			iPBNoOfDataFields = Convert.ToInt32(Data.ChildNodes[5].InnerText);
			PBDataField = new string[iPBNoOfDataFields];
			PBGaugeMeasure = new string[iPBNoOfDataFields];
			PBEngUnit = new string[iPBNoOfDataFields];

			LBColumns.Items.Clear();
			for(int i = 0; i < iPBNoOfDataFields; i++)
				{
				PBDataField[i] = Data.ChildNodes[6 + 3 * i].InnerText;
				PBGaugeMeasure[i] = Data.ChildNodes[7 + 3 * i].InnerText;
				PBEngUnit[i] = Data.ChildNodes[8 + 3 * i].InnerText;
				LBColumns.Items.Add(PBDataField[i]);
				}

			bLoading = true;
			ClearAllFilters();
			DisableAllFilters();
			for(int i = 0; i < 6; i++)
				{
				if(PBFilterName[i].Length == 0)
					continue;
				Controls.Find("TBFilterName" + (i + 1), true)[0].Text = PBFilterName[i];
				EnableFilter(i + 1);
				}

			if(GetNextFilter(0) >= 0)
				UpdateFiltersPB(GetNextFilter(0));
			bLoading = false;
		}
		#endregion

		#region Map Import Command
		/// <summary>
		/// The SQL that selects the time and the columns of the rows the map's filters leave; null when
		/// a mandatory filter is empty
		/// </summary>
		private string MapImportCommand(string[] Columns)
		{
			string Str;

			if(!bCheckForceFilter())
				return null;

			Str = "Select " + Utilities.EncloseString(PBTimeField, dbType);
			foreach(string Column in Columns)
				Str = Str + ", " + Utilities.EncloseString(Column, dbType);

			Str = Str + " from " + Utilities.EncloseString(PBDataTable, dbType);
			Str = Str + GenerateWherePB(false, GetLastFilterUsed(), true);
			Str = Str + " order by " + Utilities.EncloseString(PBTimeField, dbType);

			return Str;
		}
		#endregion
	}
}
