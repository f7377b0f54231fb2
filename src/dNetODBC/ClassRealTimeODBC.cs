using System;
using System.Xml;
using System.Data.Odbc;
using Microsoft.Win32;
using System.IO;
using System.Security.Cryptography;


namespace dNetODBC
{
	/// <summary>
	/// This class reads the ODBC connection and data field settings from an XML file
	/// and writes the list of data names and engineering units to a .txt file.
	/// </summary>
internal partial class ClassRealTimeODBC : IDisposable
{
	//** required class properties **
	private string ConnStrInst;
	static public bool bStartRealTime = false;
	static public bool bFirstTime = false;
	static public bool bAppend = false;
	static public int RowCount = 0;
	static public DateTime Timestamp = new DateTime();
	static public bool IsPm;
	static public string szEventStartTime;
	static public string szEventStartDate;
	static public int lasthr;
	private string UID;
	private string PW;

	private string[] DataField;
	private string[] GaugeMeasure;
	private string[] EngUnit;
	public int iNoOfDataFields;

	public ClassRealTimeODBC()
	{
	}

	//************Reading XML functions*******
	//**** this function reads all the required data items from the XML file.
	private void ReadXML(string XMLFile)
	{
		int iLoop;

		string szNoOfColumns;

		XmlReader xmlReader = XmlReader.Create(XMLFile);

		xmlReader.ReadStartElement();		//read past XML def
		xmlReader.ReadStartElement();		//read past <Database Settings>

		ConnStrInst = xmlReader.ReadElementString();
		xmlReader.ReadElementString();		// Description
		xmlReader.ReadElementString();		// Parameter
		xmlReader.ReadElementString();		// Server
		xmlReader.ReadElementString();		// Database
		UID = xmlReader.ReadElementString();
		PW = xmlReader.ReadElementString();

		if(UID != "" && PW != "")
		{
			UID = DecryptX(UID);
			PW = DecryptX(PW);
		}

		ConnStrInst = ConnStrInst + ";Uid=";
		ConnStrInst = ConnStrInst + UID;
		ConnStrInst = ConnStrInst + ";Pwd=";
		ConnStrInst = ConnStrInst + PW;

		xmlReader.ReadEndElement();		//read past ending that element

		//now skip the 6 filter groups, each ending with its mandatory flag.
		xmlReader.ReadStartElement();
		for(iLoop = 0; iLoop < 6; iLoop++)
		{
			xmlReader.ReadStartElement();
			xmlReader.ReadElementString();		// Name
			xmlReader.ReadElementString();		// Schema
			xmlReader.ReadElementString();		// Table
			xmlReader.ReadElementString();		// Name field
			xmlReader.ReadElementString();		// ID field
			xmlReader.ReadElementString();		// Link field
			xmlReader.ReadElementString();		// Mandatory
			xmlReader.ReadEndElement();
		} //end filter groups

		xmlReader.ReadStartElement();

		xmlReader.ReadElementString();		// DataTable
		xmlReader.ReadElementString();		// RefFieldID
		xmlReader.ReadElementString();		// RefDepthID
		xmlReader.ReadElementString();		// TimeField
		xmlReader.ReadElementString();		// Schema
		szNoOfColumns = xmlReader.ReadElementString();

		iNoOfDataFields = Convert.ToInt32(szNoOfColumns);
		DataField = new string[iNoOfDataFields];
		GaugeMeasure = new string[iNoOfDataFields];
		EngUnit = new string[iNoOfDataFields];

		for(iLoop = 0; iLoop < iNoOfDataFields; iLoop++)
		{
			DataField[iLoop] = xmlReader.ReadElementString();
			GaugeMeasure[iLoop] = xmlReader.ReadElementString();
			EngUnit[iLoop] = xmlReader.ReadElementString();
		} //end pg setup
		xmlReader.Close();		//done reading XML!!!
	}
	//***** end of read XML *******

	//write all the data names and engunits to a text file
	private void WritePSDataTypes(string PathToWrite)
	{
		int iLoop;

		StreamWriter sw = null;
		string szFileName = null;

		szFileName = PathToWrite;	//all file names should have .txt extension
		szFileName = szFileName + "RTConfig.txt";
		sw = new StreamWriter(szFileName);

		for(iLoop = 0; iLoop < iNoOfDataFields; iLoop++)
		{
			sw.WriteLine(DataField[iLoop].Trim());		//  data name
			sw.WriteLine(GaugeMeasure[iLoop].Trim());		//  gauge measure
			sw.WriteLine(EngUnit[iLoop].Trim());
		}

		sw.Close();
	}

	/// <summary>
	/// Decode a user name or password stored in a map file
	/// </summary>
	public static string DecryptX(string Text)
	{
		byte[] Key = System.Text.Encoding.ASCII.GetBytes("dNetODBC-Map-Key");	// fixed key and IV of the map file format
		byte[] Data = Convert.FromBase64String(Text);
		ICryptoTransform Decryptor = Aes.Create().CreateDecryptor(Key, Key);
		return System.Text.Encoding.UTF8.GetString(Decryptor.TransformFinalBlock(Data, 0, Data.Length));
	}

	/// <summary>
	/// Encode a user name or password for a map file; DecryptX reverses it
	/// </summary>
	public static string EncryptX(string Text)
	{
		byte[] Key = System.Text.Encoding.ASCII.GetBytes("dNetODBC-Map-Key");	// fixed key and IV of the map file format
		byte[] Data = System.Text.Encoding.UTF8.GetBytes(Text);
		ICryptoTransform Encryptor = Aes.Create().CreateEncryptor(Key, Key);
		return Convert.ToBase64String(Encryptor.TransformFinalBlock(Data, 0, Data.Length));
	}

	private void Activate()
	{
	}
	//**** end of Activate function ********

	protected virtual void Dispose(bool disposing) 
	{
	if(disposing)
		{
			Activate();
		}
	}
	public void Dispose()
	{
	  	Dispose(true);
	  	GC.SuppressFinalize(this);
	}
	
}		//end class ClassRealTimeODBC
}//end namespace dNetODBC
