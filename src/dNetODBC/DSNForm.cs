using System;
using System.Windows.Forms;

namespace dNetODBC
{
	/// <summary>
	/// Runs an import by DSN and table: DSN, login, then the import form.
	/// </summary>
	public class DSNForm : System.Windows.Forms.Form
	{
		public static string FileOutPath = "";

		public DSNForm(string path, string templatePath, string szFilter, string RunFolder)
		{
			throw new NotImplementedException();
		}

		public static void ShowODBCHelp(string RunFolder)
		{
			throw new NotImplementedException();
		}
	}
}
