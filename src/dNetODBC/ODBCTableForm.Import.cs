using System;
using System.Collections;
using System.Data;
using System.Data.Odbc;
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
			throw new NotImplementedException();
		}

		private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			throw new NotImplementedException();
		}

		private void ShowTableColumns(string Table, string SQL, bool bDateFields)
		{
			throw new NotImplementedException();
		}

		private void ShowNumberOfRecords(string Table, string StartDate, string EndDate, string DateField, string SQL, int iRecords)
		{
			throw new NotImplementedException();
		}

		private void TryGetTableFields(string SQL, int row)
		{
			throw new NotImplementedException();
		}

		private void DoImport()
		{
			throw new NotImplementedException();
		}

		private void WriteImportFile(string PathToWrite, string TableName, string StartDate, string EndDate, string DateColumn, string[] Columns, string SQL)
		{
			throw new NotImplementedException();
		}
	}
}
