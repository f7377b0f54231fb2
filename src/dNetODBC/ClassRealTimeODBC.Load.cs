using System;
using System.Data.Odbc;
using System.IO;

namespace dNetODBC
{
	internal partial class ClassRealTimeODBC
	{
		public void LoadODBCData(string TemplatePath, string XmlFileUsed, string SQLImportCommand, string szDate, string szTime, int lMaxRecords)
		{
			throw new NotImplementedException();
		}
	}
}
