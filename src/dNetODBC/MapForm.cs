using System;
using System.Windows.Forms;

namespace dNetODBC
{
	/// <summary>
	/// Lists, creates, edits and deletes the XML maps of a folder.
	/// </summary>
	public class MapForm : System.Windows.Forms.Form
	{
		public MapForm(string path, string XMLFolder, string szFilter, string RunFolder)
		{
			throw new NotImplementedException();
		}
	}
}
