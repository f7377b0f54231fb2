/*
 * Flags and helpers shared by the entry points of CdNetODBCInterface.
 */
using System;

namespace dNetODBC
{
	public class Module1
	{
		/// <summary>
		/// Set while the host runs an ODBC import or mapping dialog
		/// </summary>
		public static bool bDoingODBCImport = false;

		/// <summary>
		/// Number of rows of one sheet ("[Sheet1$]") of an Excel workbook, read through the same
		/// OLE DB connection string as ConvertXLToCSV with HDR=No, so a header row counts too.
		/// </summary>
		public static int XLSheetDataSize(string File, string SheetName)
		{
			System.Data.OleDb.OleDbConnection MyConnection = null;
			System.Data.DataSet MyDataset = null;

			MyDataset = new System.Data.DataSet();
			MyConnection = new System.Data.OleDb.OleDbConnection();
			if (String.Compare(System.IO.Path.GetExtension(File).ToUpper(), ".XLSX") == 0)
				MyConnection.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + File + ";Extended Properties='Excel 12.0 Xml;HDR=No;IMEX=1;'";
			else
				MyConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + File + ";Extended Properties='Excel 8.0;HDR=No;IMEX=1;'";

			// Fill opens the closed connection and closes it again.
			System.Data.OleDb.OleDbDataAdapter MyCommand = new System.Data.OleDb.OleDbDataAdapter("select * from " + SheetName, MyConnection);
			MyCommand.Fill(MyDataset);
			return MyDataset.Tables[0].Rows.Count;
		}
	}
}
