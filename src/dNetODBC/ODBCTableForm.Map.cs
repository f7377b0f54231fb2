using System;
using System.Collections;
using System.Data.Odbc;
using System.IO;
using System.Windows.Forms;

namespace dNetODBC
{
	/// <summary>
	/// Map mode of the import form (ImportType.ODBC): the XML maps, their filters and their import.
	/// </summary>
	public partial class ODBCTableForm
	{
		private void ShowXMLFiles(bool bShowDialog)
		{
			throw new NotImplementedException();
		}

		private void MakeQueryListPB(string Table, string Field, ArrayList List, int iFilter)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Read the chosen map, log in and show its columns and filters
		/// </summary>
		private void ShowMap(string File)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// The SQL that imports the rows the map's filters leave; null when a mandatory filter is empty
		/// </summary>
		private string MapImportCommand()
		{
			throw new NotImplementedException();
		}
	}
}
