/*
 * Small types the forms share: the vendor of the connected database, the mode of the import
 * form, one optional filter row, and the statics of forms and modules that the import code reads.
 */
using System;
using System.Windows.Forms;

/// <summary>
/// Database vendor, as Utilities.GetDataVendorType reads it from an open connection.
/// </summary>
public enum DBType
{
	MYSQL,
	ORACLE,
	MSSQL,
	ACCESS,
	UNDEFINED
}

namespace dNetODBC
{
	/// <summary>
	/// ODBC: the import form lists the XML maps; ITNormal: it lists the tables of a DSN.
	/// </summary>
	public enum ImportType
	{
		ODBC,
		ITNormal
	}

	/// <summary>
	/// One optional filter: Table is the lookup table, Column its shown column, Map the key column
	/// shared with the data table.
	/// </summary>
	public class XFilter
	{
		public string Table = String.Empty;
		public string Column = String.Empty;
		public string Map = String.Empty;
		public bool bForce = false;
		public bool bNumericColumn = false;
		public bool bNumericMap = false;
	}

	/// <summary>
	/// Progress window handed to ShowPlot.
	/// </summary>
	public class ProgressForm : System.Windows.Forms.Form
	{
	}

	/// <summary>
	/// The RMS import; only its shared flag and its control builders are used here.
	/// </summary>
	public class RMSForm
	{
		public static bool bImportSuccess = false;

		/// <summary>
		/// Add a text box named Prefix + Number at the given place in the panel
		/// </summary>
		public static TextBox CreateTextBox(string Prefix, int Left, int Top, int Width, int Number, Control Parent, bool bReadOnly)
		{
			TextBox TB = new TextBox();
			TB.Name = Prefix + Number.ToString();
			TB.Left = Left;
			TB.Top = Top;
			TB.Width = Width;
			TB.ReadOnly = bReadOnly;
			Parent.Controls.Add(TB);
			return TB;
		}

		/// <summary>
		/// Add a drop down list named Prefix + Number at the given place in the panel
		/// </summary>
		public static ComboBox CreateComboBox(string Prefix, int Left, int Top, int Width, int Number, Control Parent)
		{
			ComboBox CB = new ComboBox();
			CB.Name = Prefix + Number.ToString();
			CB.Left = Left;
			CB.Top = Top;
			CB.Width = Width;
			CB.DropDownStyle = ComboBoxStyle.DropDownList;
			Parent.Controls.Add(CB);
			return CB;
		}
	}
}
