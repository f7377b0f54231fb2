using System;
using System.Collections;
using System.Data;
using System.Data.Odbc;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace dNetODBC
{
	/// <summary>
	/// Table mode of the import form: tables, columns, dates, record counts and the import itself.
	/// </summary>
	public partial class ODBCTableForm
	{
		public ODBCTableForm(ImportType IType, string Conn, string FPath, string PWord, string UID, string TemplatePath, bool bAuto, int iDays, string RFolder, string PSIni)
		{
			InitializeComponent();

			ImportMode = IType;
			ConnStrInst = Conn;
			FilePath = FPath;
			PW = PWord;
			UserID = UID;
			TPath = TemplatePath;
			bRunningAuto = bAuto;
			RunFolder = RFolder;
			PSINI = PSIni;
			UFilters = new ArrayList();

			if(ImportMode == ImportType.ODBC)
				{
				// A map import takes every row its filters leave: no date range
				DTPMinDate.Hide();
				DTPMaxDate.Hide();
				LBMinDate.Hide();
				LBMaxDate.Hide();
				LBRecords.Hide();
				LBImportRecords.Hide();
				TryLoadXMLFiles(false);
				ShowXMLFiles(false);
				return;
				}

			// The filter settings of the tables are kept with the templates
			XMLPath = TemplatePath;
			LBMinDate.Text = "";
			LBMaxDate.Text = "";

			#region List the tables of the connection's database
			OdbcConnection TOC = new OdbcConnection(ConnStrInst);
			TOC.Open();
			dbType = Utilities.GetDataVendorType(TOC);
			TOC.Close();

			foreach(string Table in DataTableForm.ListTables(ConnStrInst, dbType, String.Empty))
				{
				listBox1.Items.Add(Table);
				CBTableName.Items.Add(Table);
				}
			#endregion
		}

		private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			System.Windows.Forms.Cursor oldCursor;

			if(ImportMode == ImportType.ODBC)
				{
				ShowMap(listBox1.Text);
				return;
				}

			if(listBox1.SelectedIndex < 0)
				return;

			oldCursor = System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

			LoadOptionalFilters(XMLPath, false);

			ShowTableColumns(listBox1.Text, String.Empty, true);

			if(CBDateFields.Text != "")
				ShowTableColumns(listBox1.Text, String.Empty, false);

			System.Windows.Forms.Cursor.Current = oldCursor;
		}

		#region Show Table Columns
		/// <summary>
		/// List the columns of the table, or of the query when Table is empty. With bDateFields the
		/// date columns go to CBDateFields, every column to LBColumns, and the dates and records of
		/// the first date field are shown; without it LBColumns gets the columns that are not dates.
		/// </summary>
		private void ShowTableColumns(string Table, string SQL, bool bDateFields)
		{
			OdbcConnection TOC = null;
			OdbcDataReader TReader = null;
			DataTable Schema = null;

			if(Table.Length > 0)
				SQL = "Select * from " + Utilities.EncloseString(Table, dbType);

			if(bDateFields)
				{
				CBDateFields.Items.Clear();
				LBMinDate.Text = "";
				LBMaxDate.Text = "";
				LBRecords.Text = "";
				LBImportRecords.Text = "";
				}
			LBColumns.Items.Clear();

			try
				{
				TOC = new OdbcConnection(ConnStrInst);
				TOC.Open();
				TReader = new OdbcCommand(SQL, TOC).ExecuteReader(CommandBehavior.SchemaOnly);
				Schema = TReader.GetSchemaTable();
				TReader.Close();
				}
			catch(OdbcException myerror)
				{
				MessageBox.Show(myerror.Message);
				return;
				}
			finally
				{
				TOC.Close();
				}

			foreach(DataRow Row in Schema.Rows)
				{
				if((Type)Row["DataType"] == typeof(DateTime))
					{
					if(!bDateFields)
						continue;
					CBDateFields.Items.Add(Row["ColumnName"].ToString());
					}
				LBColumns.Items.Add(Row["ColumnName"].ToString());
				}

			if(bDateFields && CBDateFields.Items.Count > 0)
				{
				CBDateFields.SelectedIndex = 0;
				ShowNumberOfRecords(Table, String.Empty, String.Empty, CBDateFields.Text, SQL, 1);

				// From here the counts follow the pickers and the filters
				bUpdateControls = false;
				}
		}
		#endregion

		#region Show Number Of Records
		/// <summary>
		/// Show the records between the two dates in LBImportRecords; with iRecords not 0 first show
		/// all the records and the first and last date, and set the pickers to those dates.
		/// </summary>
		private void ShowNumberOfRecords(string Table, string StartDate, string EndDate, string DateField, string SQL, int iRecords)
		{
			string From;
			string DateColumn = Utilities.EncloseString(DateField, dbType);
			OdbcCommand oCom;
			OdbcDataReader TReader;

			From = FromClause(Table, SQL);

			using(OdbcConnection TOC = new OdbcConnection(ConnStrInst))
				{
				TOC.Open();

				if(iRecords != 0)
					{
					TReader = new OdbcCommand("Select count(*), min(" + DateColumn + "), max(" + DateColumn + ")" + From, TOC).ExecuteReader();
					TReader.Read();
					LBRecords.Text = TReader.GetValue(0).ToString();
					LBMinDate.Text = TReader.GetValue(1).ToString();
					LBMaxDate.Text = TReader.GetValue(2).ToString();
					TReader.Close();

					if(LBMaxDate.Text.Length == 0)
						return;

					DTPMinDate.Value = Convert.ToDateTime(LBMinDate.Text);
					DTPMaxDate.Value = Convert.ToDateTime(LBMaxDate.Text);
					StartDate = LBMinDate.Text;
					EndDate = LBMaxDate.Text;
					}

				oCom = DateRangeCommand(TOC, "Select count(*)" + From, DateField, Convert.ToDateTime(StartDate), Convert.ToDateTime(EndDate));
				LBImportRecords.Text = oCom.ExecuteScalar().ToString();
				}
		}
		#endregion

		#region Try Get Table Fields
		/// <summary>
		/// List the fields of the query in the combo box of filter row (1 based)
		/// </summary>
		private void TryGetTableFields(string SQL, int row)
		{
			ComboBox CB = GetComboBoxFilter(row - 1);
			OdbcDataReader TReader;

			using(OdbcConnection TOC = new OdbcConnection(ConnStrInst))
				{
				TOC.Open();
				TReader = new OdbcCommand(SQL, TOC).ExecuteReader(CommandBehavior.SchemaOnly);
				CB.Items.Clear();
				for(int i = 0; i < TReader.FieldCount; i++)
					CB.Items.Add(TReader.GetName(i));
				TReader.Close();
				}
		}
		#endregion

		#region Import
		/// <summary>
		/// Import the selected columns between the chosen dates (or the rows of the chosen map) into
		/// a file named by the user
		/// </summary>
		private void DoImport()
		{
			string[] Columns = null;
			string SQL = UserSQLText;
			string DateColumn = CBDateFields.Text;
			string Table = String.Empty;
			string PathToWrite;
			NewFileForm NF;

			if(ImportMode == ImportType.ODBC)
				{
				SQL = MapImportCommand(PBDataField);
				if(SQL == null)
					return;
				DateColumn = String.Empty;
				}
			else
				{
				if(DateColumn.Length == 0 || LBColumns.SelectedItems.Count == 0)
					{
					MessageBox.Show("Please select a date field and the columns to import");
					return;
					}

				Columns = new string[LBColumns.SelectedItems.Count];
				LBColumns.SelectedItems.CopyTo(Columns, 0);

				if(RBUseTable.Checked)
					Table = listBox1.Text;
				}

			NF = new NewFileForm(listBox1.Text + ".csv");
			if(NF.ShowDialog() != DialogResult.OK)
				return;

			// Full path now: ShowStatus changes the current directory
			PathToWrite = Path.GetFullPath(Path.Combine(FilePath, NewFileForm.FileName));

			try
				{
				using(new ShowStatus(RunFolder))
					{
					WriteImportFile(PathToWrite, Table, DTPMinDate.Text, DTPMaxDate.Text, DateColumn, Columns, SQL);
					}
				}
			catch(Exception myerror)
				{
				MessageBox.Show(myerror.Message);
				return;
				}

			if(ImportMode == ImportType.ODBC)
				XMLFileUsed = XMLPath + "\\" + listBox1.Text + ".xml";

			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Write the header of column names, then one line a row: the date field, then the columns,
		/// between the dates, ordered by date. Without a DateColumn SQL is run as it is (a map's
		/// import, its first column the time).
		/// </summary>
		private void WriteImportFile(string PathToWrite, string TableName, string StartDate, string EndDate, string DateColumn, string[] Columns, string SQL)
		{
			string Str;
			OdbcCommand oCom;
			OdbcDataReader TReader;
			StreamWriter sw;

			using(OdbcConnection TOC = new OdbcConnection(ConnStrInst))
				{
				TOC.Open();

				if(DateColumn.Length == 0)
					oCom = new OdbcCommand(SQL, TOC);
				else
					{
					Str = "Select " + Utilities.EncloseString(DateColumn, dbType);
					foreach(string Column in Columns)
						Str = Str + ", " + Utilities.EncloseString(Column, dbType);

					oCom = DateRangeCommand(TOC, Str + FromClause(TableName, SQL), DateColumn, Convert.ToDateTime(StartDate), Convert.ToDateTime(EndDate));
					oCom.CommandText = oCom.CommandText + " order by " + Utilities.EncloseString(DateColumn, dbType);
					SQL = oCom.CommandText;
					}

				TReader = oCom.ExecuteReader();
				sw = new StreamWriter(PathToWrite);

				sw.WriteLine(ImportLine(TReader, true));
				while(TReader.Read())
					sw.WriteLine(ImportLine(TReader, false));

				sw.Close();
				TReader.Close();
				}

			FileWritten = PathToWrite;
			SQLImportCommand = SQL;
			bImportSuccess = true;
		}

		/// <summary>
		/// " from " the table, or the query when Table is empty
		/// </summary>
		private string FromClause(string Table, string SQL)
		{
			if(Table.Length > 0)
				return " from " + Utilities.EncloseString(Table, dbType);
			return " from (" + SQL + ") Q";
		}

		/// <summary>
		/// SelectFrom limited to the rows of the days from Start to End in DateColumn, and to the
		/// chosen filters
		/// </summary>
		private OdbcCommand DateRangeCommand(OdbcConnection TOC, string SelectFrom, string DateColumn, DateTime Start, DateTime End)
		{
			string DateField = Utilities.EncloseString(DateColumn, dbType);
			OdbcCommand oCom = new OdbcCommand(SelectFrom + " where " + DateField + " >= ? and " + DateField + " < ?" + GenerateWhere(true), TOC);

			oCom.Parameters.AddWithValue("@Start", Start.Date);
			oCom.Parameters.AddWithValue("@End", End.Date.AddDays(1));
			return oCom;
		}

		/// <summary>
		/// One line of an import file: the column names, or the row's values (dates as
		/// yyyy-MM-dd HH:mm:ss, numbers in the invariant culture), comma-joined
		/// </summary>
		internal static string ImportLine(IDataRecord Reader, bool bNames)
		{
			string Str;
			string Line = String.Empty;
			object oValue;

			for(int i = 0; i < Reader.FieldCount; i++)
				{
				oValue = bNames ? Reader.GetName(i) : Reader.GetValue(i);
				if(oValue is DateTime)
					Str = ((DateTime)oValue).ToString("yyyy-MM-dd HH:mm:ss");
				else
					Str = Convert.ToString(oValue, CultureInfo.InvariantCulture);
				Line = i == 0 ? Str : Line + "," + Str;
				}
			return Line;
		}
		#endregion
	}
}
