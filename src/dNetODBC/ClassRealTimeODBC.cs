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

		string szTemp1,szTemp2;
		szTemp1 = null;
		szTemp2 = null;

		bool bChanged;

		string szIndex, szInterval, szPSDataType, szProcessType, szSign, szProgNo, szInst;
		szIndex = null;
		szInterval = null;
		szPSDataType = null;
		szProcessType = null;
		szSign = null;
		szProgNo = null;
		szInst = null;

		string szDriver, szServer, szDatabase, szTable, szParameter, szRuleBase;
		szDriver = null;
		szServer = null;
		szDatabase = null;
		szTable = null;
		szParameter = null;
		szRuleBase = null;

		string szRecordType, szIDField, szParaNameField, DateField, TimeField, szNoOfColumns;
		szRecordType = null;
		szIDField = null;
		szParaNameField = null;
		DateField = null;
		TimeField = null;
		szNoOfColumns = null;

		XmlReader xmlReader = null;
		xmlReader = XmlReader.Create(XMLFile);

		xmlReader.ReadStartElement();		//read past XML def
		xmlReader.ReadStartElement();		//read past <Database Settings>

		ConnStrInst = xmlReader.ReadElementString();
		szDriver = xmlReader.ReadElementString();
		szParameter = xmlReader.ReadElementString();
		szServer = xmlReader.ReadElementString();
		szDatabase = xmlReader.ReadElementString();
		UID = xmlReader.ReadElementString();
		PW = xmlReader.ReadElementString();

		if(UID != "" && PW != "")
		{
			szTemp1 = DecryptX(UID);
			szTemp2 = DecryptX(PW);
			UID = szTemp1;
			PW = szTemp2;
		}

		ConnStrInst = ConnStrInst + ";Uid=";
		ConnStrInst = ConnStrInst + UID;
		ConnStrInst = ConnStrInst + ";Pwd=";
		ConnStrInst = ConnStrInst + PW;

		xmlReader.ReadEndElement();		//read past ending that element

		//now read 6 groups of setup values, each ending with a changed flag.
		xmlReader.ReadStartElement();
		for(iLoop = 0; iLoop < 6; iLoop++)
		{
			xmlReader.ReadStartElement();
			szIndex = xmlReader.ReadElementString();
			szInterval = xmlReader.ReadElementString();
			szPSDataType = xmlReader.ReadElementString();
			szProcessType = xmlReader.ReadElementString();
			szSign = xmlReader.ReadElementString();
			szTable = xmlReader.ReadElementString();
			szTemp1 = xmlReader.ReadElementString();
			if(string.Compare(szTemp1, "true") == 0)
				bChanged = true;
			else
				bChanged = false;
			xmlReader.ReadEndElement();
		} //end setup groups

		xmlReader.ReadStartElement();

		szRecordType = xmlReader.ReadElementString();
		szIDField = xmlReader.ReadElementString();
		szParaNameField = xmlReader.ReadElementString();
		DateField = xmlReader.ReadElementString();
		TimeField = xmlReader.ReadElementString();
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
		string szOutLine = null;

		szOutLine = PathToWrite;	//all file names should have .txt extension
		szOutLine = szOutLine + "RTConfig.txt";
		sw = new StreamWriter(szOutLine);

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
