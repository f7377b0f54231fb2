using System;
using System.Data.Odbc;
using System.Globalization;
using System.IO;

namespace dNetODBC
{
	internal partial class ClassRealTimeODBC
	{
		//** query file named by StartRTODBC **
		static public string QueryFile;

		//**** runs the map's import SQL again and writes the rows read after szDate szTime to the query file
		public void LoadODBCData(string TemplatePath, string XmlFileUsed, string SQLImportCommand, string szDate, string szTime, int lMaxRecords)
		{
			int lRows;
			bool bNewFile = bFirstTime || !bAppend;		// the query file starts again
			DateTime RowTime, StartTime;
			OdbcConnection MyConn = null;
			OdbcDataReader reader = null;
			StreamWriter sw = null;

			ReadXML(XmlFileUsed);

			if(bFirstTime)
			{
				WritePSDataTypes(TemplatePath);
				bFirstTime = false;
			}

			// szDate szTime come as GetRealTimeODBC writes them: month/day/year and a TimeSpan
			StartTime = DateTime.Parse(szDate + " " + szTime, CultureInfo.InvariantCulture);
			Timestamp = StartTime;

			try
			{
				MyConn = new OdbcConnection(ConnStrInst);
				MyConn.Open();
				reader = new OdbcCommand(SQLImportCommand, MyConn).ExecuteReader();

				// a new file starts with the header of column names, as the import file does
				sw = new StreamWriter(QueryFile, bAppend);
				if(bNewFile)
					sw.WriteLine(ODBCTableForm.ImportLine(reader, true));

				lRows = 0;
				while(lRows < lMaxRecords && reader.Read())
				{
					RowTime = Convert.ToDateTime(reader.GetValue(0), CultureInfo.InvariantCulture);
					if(RowTime <= StartTime)
						continue;
					// one line a row as the import writes it: the time, then the data columns
					sw.WriteLine(ODBCTableForm.ImportLine(reader, false));
					Timestamp = RowTime;
					lRows++;
				}
				RowCount = RowCount + lRows;
			}
			finally
			{
				if(sw != null)
					sw.Close();
				if(reader != null)
					reader.Close();
				if(MyConn != null)
					MyConn.Close();
			}
		}
	}
}
