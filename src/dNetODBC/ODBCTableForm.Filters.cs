using System;
using System.Collections;
using System.Data;
using System.Data.Odbc;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;

namespace dNetODBC
{
	/// <summary>
	/// Optional filters of the table mode and the preview plot.
	/// </summary>
	public partial class ODBCTableForm
	{
		#region Load Optional Filters
		/// <summary>
		/// Read the saved filters of the selected data table into UFilters and show those marked Show
		/// (all of them when bShowAll)
		/// </summary>
		/// <param name="XMLPath"></param>
		/// <param name="bShowAll"></param>
		private void LoadOptionalFilters(string XMLPath, bool bShowAll)
		{
			XFilter XF = null;

			bLoading = true;

			ClearAllFilters();
			DisableAllFilters();
			UFilters = new ArrayList();

			if(listBox1.SelectedIndex >= 0)
				{
				foreach(XmlNode xN in FilterSetupForm1.ReadFilterSettings(XMLPath, listBox1.Items[listBox1.SelectedIndex].ToString()))
					{
					if(UFilters.Count == 7)
						break;

					if(!bShowAll && !Convert.ToBoolean(xN["Show"].InnerText))
						continue;

					XF = new XFilter();
					XF.Table = xN["Table"].InnerText;
					XF.Column = xN["Column"].InnerText;
					XF.Map = xN["Map"].InnerText;
					XF.bForce = Convert.ToBoolean(xN["Force"].InnerText);
					XF.bNumericColumn = GetFieldDataType(XF.Table, XF.Column);
					XF.bNumericMap = GetFieldDataType(XF.Table, XF.Map);
					UFilters.Add(XF);

					Controls.Find("TBFilterName" + UFilters.Count, true)[0].Text = xN["Name"].InnerText;
					EnableFilter(UFilters.Count);
					}

				UpdateFilters(0);
				}

			bLoading = false;
		}
		#endregion

		#region Queries of the filters
		/// <summary>
		/// True when the field of the table holds numbers
		/// </summary>
		private bool GetFieldDataType(string Table, string Field)
		{
			string Str = "Select " + Utilities.EncloseString(Field, dbType) + " from " + Utilities.EncloseString(Table, dbType) + " where 1 = 0";

			using(OdbcConnection TOC = new OdbcConnection(ConnStrInst))
				{
				TOC.Open();
				using(OdbcDataReader TReader = new OdbcCommand(Str, TOC).ExecuteReader())
					{
					TypeCode Code = Type.GetTypeCode(TReader.GetFieldType(0));
					return Code >= TypeCode.SByte && Code <= TypeCode.Decimal;
					}
				}
		}

		/// <summary>
		/// Number of distinct values of the field in the table
		/// </summary>
		private int GetNumberQueryValues(string Table, string Field, ComboBox CB)
		{
			string Str = "Select count(distinct " + Utilities.EncloseString(Field, dbType) + ") from " + Utilities.EncloseString(Table, dbType);

			using(OdbcConnection TOC = new OdbcConnection(ConnStrInst))
				{
				TOC.Open();
				return Convert.ToInt32(new OdbcCommand(Str, TOC).ExecuteScalar());
				}
		}

		/// <summary>
		/// The distinct values of the field in the table
		/// </summary>
		private void MakeQueryList(string Table, string Field, ArrayList List)
		{
			string Str = "Select distinct " + Utilities.EncloseString(Field, dbType) + " from " + Utilities.EncloseString(Table, dbType) + " order by 1";

			using(OdbcConnection TOC = new OdbcConnection(ConnStrInst))
				{
				TOC.Open();
				using(OdbcDataReader TReader = new OdbcCommand(Str, TOC).ExecuteReader())
					{
					while(TReader.Read())
						{
						if(!TReader.IsDBNull(0))
							List.Add(TReader.GetValue(0).ToString());
						}
					}
				}
		}

		/// <summary>
		/// ReturnField of the row of the table whose KeyField equals Value, String.Empty if none
		/// </summary>
		private string SearchTableIndirect(string Table, string Value, string ReturnField, string KeyField, bool bNumericKey)
		{
			object oValue;
			string Str = "Select " + Utilities.EncloseString(ReturnField, dbType) + " from " + Utilities.EncloseString(Table, dbType) + " where " + Utilities.EncloseString(KeyField, dbType) + " = ?";

			using(OdbcConnection TOC = new OdbcConnection(ConnStrInst))
				{
				TOC.Open();
				OdbcCommand oCom = new OdbcCommand(Str, TOC);
				oCom.Parameters.AddWithValue("@Key", bNumericKey ? (object)Convert.ToDecimal(Value) : Value);
				oValue = oCom.ExecuteScalar();
				}

			if(oValue == null || oValue == DBNull.Value)
				return String.Empty;

			return oValue.ToString();
		}
		#endregion

		#region Filter chosen
		/// <summary>
		/// A filter was chosen: refresh the filters after it and the record counts
		/// </summary>
		private void CBFilter1_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBox CB = (ComboBox)sender;
			int i = Convert.ToInt32(CB.Name.Substring(CB.Name.Length - 1));

			if(bLoading)
				return;

			bLoading = true;

			if(ImportMode == ImportType.ODBC)
				UpdateFiltersPB(i);
			else
				{
				for(int j = i; j < UFilters.Count; j++)
					GetComboBoxFilter(j).Items.Clear();

				UpdateFilters(i);
				}

			bLoading = false;

			if(ImportMode != ImportType.ODBC)
				CheckDateRecords(false);
		}
		#endregion

		#region Preview
		/// <summary>
		/// Plot the selected columns over the chosen dates, with the chosen filters; in map mode over
		/// the rows that the map import takes
		/// </summary>
		private unsafe void button1_Click(object sender, EventArgs e)
		{
			int cnt = LBColumns.SelectedItems.Count;
			int lPoints;
			double dValue;
			string[] Columns = new string[cnt];
			string MapSQL = null;
			OdbcCommand oCom;
			DataTable DT = new DataTable();
			DateTime Dt1 = DTPMinDate.Value.Date;
			DateTime Dt2 = DTPMaxDate.Value.Date;
			string Str = "Select " + Utilities.EncloseString(CBDateFields.Text, dbType);

			if(cnt == 0 || (CBDateFields.Text.Length == 0 && ImportMode != ImportType.ODBC))
				return;

			for(int i = 0; i < cnt; i++)
				{
				Columns[i] = LBColumns.SelectedItems[i].ToString();
				Str = Str + ", " + Utilities.EncloseString(Columns[i], dbType);
				}

			if(ImportMode == ImportType.ODBC && (MapSQL = MapImportCommand(Columns)) == null)
				return;

			using(OdbcConnection TOC = new OdbcConnection(ConnStrInst))
				{
				TOC.Open();
				if(ImportMode == ImportType.ODBC)
					oCom = new OdbcCommand(MapSQL, TOC);
				else
					{
					oCom = DateRangeCommand(TOC, Str + FromClause(RBUseTable.Checked ? listBox1.Text : String.Empty, TBSQLText.Text), CBDateFields.Text, Dt1, Dt2);
					oCom.CommandText = oCom.CommandText + " order by 1";
					}
				new OdbcDataAdapter(oCom).Fill(DT);
				}

			lPoints = DT.Rows.Count;
			double[] Data = new double[cnt * lPoints];
			double[] Time = new double[lPoints];

			for(int r = 0; r < lPoints; r++)
				{
				Time[r] = Convert.ToDateTime(DT.Rows[r][0]).ToOADate();
				for(int i = 0; i < cnt; i++)
					Data[i * lPoints + r] = double.TryParse(Convert.ToString(DT.Rows[r][i + 1], CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out dValue) ? dValue : double.NaN;
				}

			fixed(double* pData = Data, pTime = Time)
				{
				double** Points = stackalloc double*[cnt];
				for(int i = 0; i < cnt; i++)
					Points[i] = pData + i * lPoints;

				TryGraph(cnt, lPoints, Columns, Dt1, Dt2, !RBUseTable.Checked, Points, pTime);
				}
		}
		#endregion
	}
}
