using System;
using System.IO;
using System.Windows.Forms;

namespace dNetODBC
{
	/// <summary>
	/// Runs an import by DSN and table: DSN, login, then the import form.
	/// </summary>
	public class DSNForm : System.Windows.Forms.Form
	{
		public static string FileOutPath = "";

		private string FilePath;
		private string TemplatePath;
		private string RunFolder;

		public DSNForm(string path, string templatePath, string szFilter, string RunFolder)
		{
			FilePath = path;
			TemplatePath = templatePath;
			this.RunFolder = RunFolder;

			// Only a frame for the dialogs it opens when shown
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			Size = new System.Drawing.Size(1, 1);
			Shown += new EventHandler(DSNForm_Shown);
		}

		private void DSNForm_Shown(object sender, EventArgs e)
		{
			GetDSNForm DSNList = null;
			TestConnectionForm TestCredentials = null;
			ODBCTableForm TableForm = null;
			string Conn;

			GetDSNForm.StrSelect = null;
			DSNList = new GetDSNForm();
			DSNList.ShowDialog();
			DSNList.Dispose();

			if (GetDSNForm.StrSelect != null)
			{
				TestCredentials = new TestConnectionForm(GetDSNForm.StrSelect);
				TestCredentials.ShowDialog();

				if (TestCredentials.DialogResult == DialogResult.OK)
				{
					Conn = GetDSNForm.StrSelect + ";Uid=" + TestConnectionForm.ID + ";Pwd=" + TestConnectionForm.PW;

					TableForm = new ODBCTableForm(ImportType.ITNormal, Conn, FilePath, TestConnectionForm.PW, TestConnectionForm.ID, TemplatePath, false, 0, RunFolder, String.Empty);
					TableForm.ShowDialog();
					TableForm.Dispose();

					if (ODBCTableForm.bImportSuccess)
						FileOutPath = ODBCTableForm.FileWritten;
				}
				TestCredentials.Dispose();
			}

			Close();
		}

		/// <summary>
		/// Show the help page that ships beside the library
		/// </summary>
		public static void ShowODBCHelp(string RunFolder)
		{
			// CodeBase: the library's own folder, also when the assembly runs from a shadow copy
			Help.ShowHelp(null, Path.Combine(Path.GetDirectoryName(new Uri(typeof(DSNForm).Assembly.CodeBase).LocalPath), "dNetODBC.html"));
		}
	}
}
