using System;
using System.Collections;
using System.Data.Odbc;
using System.Windows.Forms;
using System.Xml;

namespace dNetODBC
{
	/// <summary>
	/// Optional filters of the table mode and the preview plot.
	/// </summary>
	public partial class ODBCTableForm
	{
		private void LoadOptionalFilters(string XMLPath, bool bShowAll)
		{
			throw new NotImplementedException();
		}

		private bool GetFieldDataType(string Table, string Field)
		{
			throw new NotImplementedException();
		}

		private int GetNumberQueryValues(string Table, string Field, ComboBox CB)
		{
			throw new NotImplementedException();
		}

		private void MakeQueryList(string Table, string Field, ArrayList List)
		{
			throw new NotImplementedException();
		}

		private string SearchTableIndirect(string Table, string Value, string ReturnField, string KeyField, bool bNumericKey)
		{
			throw new NotImplementedException();
		}

		private void CBFilter1_SelectedIndexChanged(object sender, EventArgs e)
		{
			throw new NotImplementedException();
		}

		private void button1_Click(object sender, EventArgs e)
		{
			throw new NotImplementedException();
		}
	}
}
