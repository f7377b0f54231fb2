/*
 * Lets the user pick what to take from an ODBC source and writes it to a comma-separated file, in
 * one of two modes. In table mode (ImportMode not ImportType.ODBC) a table or typed query is
 * narrowed by a date range and by the saved optional filters held in UFilters. In map mode
 * (ImportType.ODBC) an XML map fills the six PB slot arrays, and each filter's choices are
 * narrowed by the choice before it. Both modes share the combo boxes CBFilter1 to CBFilter8.
 * UpdateFilters and UpdateFiltersPB refill them, GenerateWhere and GenerateWherePB read their Text
 * back into SQL conditions, and bLoading stops the change handler from cascading while they are
 * refilled. The results FileWritten, SQLImportCommand, XMLFileUsed and bImportSuccess are static,
 * so they can still be read after the form is closed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using System.Data.Odbc;
using System.Globalization;
using iPlotLibrary;

namespace dNetODBC
{
	/// <summary>
	/// Import selection form for ODBC data tables.
	/// </summary>
	public partial class ODBCTableForm : System.Windows.Forms.Form
	{
		#region Variable Definition

		    /// <summary>
		    /// ODBC connection string used by every query of the form; in map mode ShowMap replaces
		    /// it with the map's DSN plus the login typed in GetCredentials.
		    /// </summary>
		    public string ConnStrInst = null;
		    /// <summary>
		    /// Folder that DoImport combines with the file name chosen in NewFileForm.
		    /// </summary>
		    public string FilePath = "";
			/// <summary>
			/// Query text copied from TBSQLText when Execute is pressed; DoImport hands it on as
			/// the SQL of a query-mode import.
			/// </summary>
			public string UserSQLText = "";
			public string UserID = null;
			public string PW = null;	
			public string TPath =null;
			public string RunFolder=null;
		    /// <summary>
		    /// In table mode this is the template folder holding the filter settings; in map mode
		    /// it is the folder of the map XML files read from the registry by TryLoadXMLFiles.
		    /// </summary>
		    public string XMLPath = "";
			/// <summary>
			/// Set only by WriteImportFile, after the file has been written and closed.
			/// </summary>
			public static bool bImportSuccess = false;
			public OdbcDataAdapter TDataAdapter = null;
			public DataSet TDataSet = null;
			/// <summary>
			/// Vendor of the current connection, taken from Utilities.GetDataVendorType; it
			/// controls how EncloseString quotes names and which row-limit syntax BuildQuery
			/// writes.
			/// </summary>
			public DBType dbType;
			public int iDateColumn = -1;
			/// <summary>
			/// Zero-based slots whose choice GenerateWherePB, when building the data-table query,
			/// matches against PBRefFieldID (slot 4) or PBRefDepthID (slot 5); any other slot adds
			/// no condition there.
			/// </summary>
			public int iPBWellFilter = 4;
			public int iPBDepthFilter = 5;
			public DateTime dTimeStart;
			public DateTime dTimeEnd;
			public TimeSpan dTimeSpan;
			/// <summary>
			/// When true, CheckDateRecords returns at once without querying.
			/// </summary>
			public bool bRunningAuto = false;
			public bool bWriteStatus = true;
			/// <summary>
			/// While true, CheckDateRecords does nothing; ShowTableColumns clears it once a date
			/// field has been found and counted.
			/// </summary>
			public bool bUpdateControls = true;
			/// <summary>
			/// Set while code fills the filter combo boxes, so that CBFilter1_SelectedIndexChanged
			/// returns without refilling the filters after them.
			/// </summary>
			public bool bLoading = false;
		    /// <summary>
		    /// XFilter entries of table mode, in screen order: entry j belongs to CBFilter(j+1),
		    /// and LoadOptionalFilters stops at seven.
		    /// </summary>
		    public ArrayList UFilters = null;

			/// <summary>
			/// Map-mode filter definitions with six slots each, filled by ShowMap; slot i drives
			/// CBFilter(i+1), and an empty PBFilterName marks an unused slot.
			/// </summary>
			string[] PBFilterName = {String.Empty,String.Empty,String.Empty,String.Empty,String.Empty,String.Empty};
			string[] PBFilterSchema = {String.Empty,String.Empty,String.Empty,String.Empty,String.Empty,String.Empty};
            string[] PBFieldTable = { String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty };
            string[] PBFieldName = { String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty };
            string[] PBFieldID = { String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty };
            /// <summary>
            /// Column of slot i's table that is matched to the key of the choice in slot i-1, when
            /// MakeQueryListPB narrows slot i's list.
            /// </summary>
            string[] PBLinkField = { String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty };
            /// <summary>
            /// Data columns of the map; ShowMap replaces this with an array of iPBNoOfDataFields
            /// names, and ShowPlot finds a column's unit in PBEngUnit at the same index.
            /// </summary>
            string[] PBDataField = { String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty };   
			string[] PBGaugeMeasure = {String.Empty,String.Empty,String.Empty,String.Empty,String.Empty,String.Empty};
            string[] PBEngUnit = { String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty };
        	/// <summary>
        	/// Table and time column that MapImportCommand selects from; the time column comes
        	/// first in each row and sets the order.
        	/// </summary>
        	string PBDataTable = String.Empty;
			string PBRefFieldID = String.Empty;
			string PBTimeField = String.Empty;
			string PBRefDepthID = String.Empty;
            /// <summary>
            /// A mandatory slot gets no "Do not filter" entry and must have text before a map
            /// import (bCheckForceFilter); GenerateWherePB also adds a condition on a mandatory
            /// slot that comes just before the chosen filter.
            /// </summary>
            bool[] PBMandatory = { false, false, false, false, false, false };

			#region Map Info

			string DSNString = null;
			/// <summary>
			/// Login typed in the TestConnectionForm dialog, which ShowMap joins into ConnStrInst.
			/// </summary>
			string MapUserID = null;
			string MapPassword = null;
			string MapName = null;
			string MapSchema = null;
			/// <summary>
			/// Name of the registry subkey whose Configuration key holds the map folder and the
			/// Oracle login.
			/// </summary>
			string PSINI = null;
			
			#endregion

			#region Map Filters

		    /// <summary>
		    /// One more than the index of the last named slot, so unnamed slots in between are
		    /// counted; bCheckForceFilter checks only slots below it.
		    /// </summary>
		    private int iPBNumFilters = 0;
			private int iPBNoOfDataFields = 0;
			
			#endregion

		#endregion

		#region WinForms Definitions

			private DateTimePicker DTPMinDate;
			private Label LBMaxDate;
			private Label LBRecords;
			private Label LBImportRecords;
			private Label LBMinDate;
			private Label LBLine4;
			private Label LBLine3;
			private Label LBLine2;
			private Label LBLine1;
			private Label LBLine6;
			private Label LBLine5;
			private Label LBLine0;
			private TextBox TBSQLText;
			private Button BTAddQuery;
		    internal Button button1;
		    private ComboBox CBTableName;
		    internal GroupBox groupBox5;
		    internal Panel panel3;
		    internal Panel panel4;
		    private Label label16;
		    private Button BTSetup;
		    private Label label13;
		    private ComboBox CBFilter1;
		    internal TextBox TBFilterName1;
		    private Label LBF7;
		    private ComboBox CBFilter7;
		    internal TextBox TBFilterName7;
		    private Label LBF6;
		    private ComboBox CBFilter6;
		    internal TextBox TBFilterName6;
		    private Label LBF5;
		    private ComboBox CBFilter5;
		    internal TextBox TBFilterName5;
		    private Label LBF4;
		    private ComboBox CBFilter4;
		    internal TextBox TBFilterName4;
		    private Label LBF3;
		    private ComboBox CBFilter3;
		    internal TextBox TBFilterName3;
		    private Label LBF2;
		    private ComboBox CBFilter2;
		    internal TextBox TBFilterName2;
		    private Label LBF1;
		    private Label LBF8;
		    private ComboBox CBFilter8;
		    internal TextBox TBFilterName8;
		    private Button BTExecute;
		    private DateTimePicker DTPMaxDate;
			private TextBox TBMapDescription;
		    /// <summary>
		    /// ITNormal means table mode; ImportType.ODBC switches the form to map mode in the
		    /// constructor.
		    /// </summary>
		    private ImportType ImportMode = ImportType.ITNormal;
			private FolderBrowserDialog folderBrowserDialog1;
			private Button BTFolder;
			/// <summary>
			/// Static, so the caller can read the written path, the SQL used and the map file after
			/// the form has closed.
			/// </summary>
			public static string FileWritten = "";
			public static string SQLImportCommand = "";
			public static string XMLFileUsed = "";
			public static string SQLLastRecordCommand = "";
		    internal Button BTHelp;
		    internal Panel panel1;
		    private Button BTCancel;
		    private Button BTImport;
		    internal Panel panel2;
		    internal GroupBox groupBox1;
		    private RadioButton RBUserQuery;
		    private RadioButton RBUseTable;
		    internal GroupBox groupBox2;
		    internal GroupBox groupBox3;
		    private Label label1;
		    private ComboBox CBDateFields;
		    private ListBox listBox1;
		    private Label label3;
		    private Label label5;
		    private Label label4;
		    internal GroupBox groupBox4;
		    private ListBox LBColumns;
		    private Label label7;
		    private Label label6;
		    private Label label2;
		    private System.ComponentModel.Container components;

		#endregion

		#region Code

			#region Oracle updates

			/// <summary>
			/// Copy the Access data table into the Oracle data table
			/// </summary>
			private void UpdateOracle()
			{
				string sSQL = null;
				OdbcDataReader TReader = null;
				string InsertText = null;
				OdbcConnection OC = null;
				OdbcConnection TOC = null;
				OdbcCommand TCommand = null;
				int i;
				int iCount = 0;
				bool bFirst = false;
				string ColumnName;
				string StrValues;
				string Strcol;
				string strTxt = null;
				string TDate;
				string TValue;

				// The Oracle login comes from the Configuration key that holds the XML folder (TryLoadXMLFiles)
				RegistryKey Config = Registry.CurrentUser.CreateSubKey("Software\\EPS\\" + PSINI + "\\Configuration");
				// Both values default to empty strings when they are missing, which leaves the
				// login empty.
				string OracleLogin = ";Uid=" + Config.GetValue("Oracle-Uid", "") + ";Pwd=" + Config.GetValue("Oracle-Pwd", "");
				Config.Close();

				sSQL = "DSN=ACCESS 2007";
				sSQL += ";Uid=";            
				sSQL += ";Pwd=";     
				OC = new OdbcConnection(sSQL);
				OC.Open();

				sSQL = "DSN=Oracle";  
				sSQL += OracleLogin;
				TOC  =  new OdbcConnection(sSQL);
				TOC.Open();

				// Every row of DataTable on the Access source is copied into DataTable on the
				// Oracle source.
				sSQL = "Select * from DataTable";
				TCommand = new OdbcCommand(sSQL,OC);
				TReader = TCommand.ExecuteReader();	

				while (TReader.Read())
					{
						if(bFirst == false)					// Make the Insert command
							{
								// The column list is built once, from the field names of the first
								// row read, so the Oracle table needs columns with the same names.
								InsertText = "INSERT INTO DataTable(";

								for(i=0;i<TReader.FieldCount;i++)
									{					
									ColumnName = TReader.GetName(i);
									InsertText = InsertText + ColumnName;

									if(i != TReader.FieldCount-1)
										InsertText = InsertText +",";
									}
								InsertText = InsertText + ") Values(";
								bFirst = true;
							}

						sSQL = InsertText;
						// Fields 0 to 4 are each read as text and bound to the five placeholders
						// in the same order.
						StrValues = TReader.GetString(0);
						Strcol = TReader.GetString(1);
						strTxt = TReader.GetString(2);
						TDate = TReader.GetString(3);
						TValue = TReader.GetString(4);

						sSQL = sSQL + "?,?,?,?,?)";

						TCommand = new OdbcCommand(sSQL,TOC);
						// The ?? turns a null into DBNull.Value, so an empty field is inserted as
						// SQL NULL.
						TCommand.Parameters.AddWithValue("@p1", (object)StrValues ?? DBNull.Value);
						TCommand.Parameters.AddWithValue("@p2", (object)Strcol ?? DBNull.Value);
						TCommand.Parameters.AddWithValue("@p3", (object)strTxt ?? DBNull.Value);
						// Field 3 is passed through Utilities.ConvertToOracleDate before it is
						// bound.
						TCommand.Parameters.AddWithValue("@p4", (object)Utilities.ConvertToOracleDate(TDate, true) ?? DBNull.Value);
						TCommand.Parameters.AddWithValue("@p5", (object)TValue ?? DBNull.Value);
						TCommand.ExecuteNonQuery();

						iCount++;

						// After every 250 inserts (250, 500, ...) the Oracle connection is closed
						// and a new one is opened with the same string.
						if((iCount % 250) == 0)
							{		
								TOC.Close();
									
								sSQL = "DSN=Oracle";  
								sSQL = sSQL + OracleLogin;
								TOC  =  new OdbcConnection(sSQL);
								TOC.Open();							
							}						
					}

				// The message appears before the reader and both connections are closed.
				MessageBox.Show("Done");

				TReader.Close();
				OC.Close();
				TOC.Close();
			}
			#endregion

			#region Escape quotes
			/// <summary>
			/// Double the single quotes of a value placed in an SQL string literal
			/// </summary>
			/// <param name="Str"></param>
			/// <returns></returns>
			private string EscapeQuotes(string Str)
			{
				if(Str == null)
					return Str;

				// Each single quote becomes two, so the value stays inside its quoted SQL literal;
				// for example it's becomes it''s. A null comes back as null.
				return Str.Replace("'", "''");
			}

			/// <summary>
			/// Check that a value placed unquoted in an SQL string is a number
			/// </summary>
			private static bool IsNumericLiteral(string Str)
			{
				decimal dValue;
				NumberStyles Styles = NumberStyles.Float | NumberStyles.AllowThousands;

				if(Str == null)
					return false;

				// The invariant culture is tried first, then the current culture. For example,
				// 1,234.5 passes through the invariant culture's thousands separator, and 1.234,5
				// passes only under a culture that uses a comma as its decimal point. The string
				// itself, not the parsed value, is what callers place in the SQL.
				return decimal.TryParse(Str, Styles, CultureInfo.InvariantCulture, out dValue)
					|| decimal.TryParse(Str, Styles, CultureInfo.CurrentCulture, out dValue);
			}
			#endregion

			#region Remove commas and dots from financial reports
			/// <summary>
			/// Remove commas and dots from financial reports
			/// </summary>
			/// <param name="Str"></param>
			/// <returns></returns>
			private string RemoveCommas(string Str)
			{
				int n;
				string sValue = null;

				sValue = Str;

				// Every comma is removed first and then every dot, so 1,234.50 becomes 123450. Str
				// must not be null, because IndexOf would throw.
				while(true)
					{
					n = sValue.IndexOf(",");
					if(n<0)
						break;

					sValue = sValue.Remove(n,1);
					}

				while(true)
					{
					n = sValue.IndexOf(".");
					if(n<0)
						break;

					sValue = sValue.Remove(n,1);
					}
				return sValue;
			}
			#endregion

			#region Try Load XML Files
			/// <summary>
			/// Try and load XML files from the registry path
			/// </summary>
			/// <param name="bShowDialog"></param>
		    private void TryLoadXMLFiles(bool bShowDialog)
			{
				object oTemp = null;
				FolderBrowserDialog FolderDialog;
				RegistryKey key;
				string InitialFolder;
			    // CreateSubKey opens each level under HKEY_CURRENT_USER, creating it if it is
			    // missing, so the Configuration key exists once this method returns.
			    RegistryKey ZALVATIAKey = Registry.CurrentUser;
				ZALVATIAKey = ZALVATIAKey.CreateSubKey("Software");
				ZALVATIAKey = ZALVATIAKey.CreateSubKey("EPS");
				ZALVATIAKey = ZALVATIAKey.CreateSubKey(PSINI);

				key = ZALVATIAKey.CreateSubKey("Configuration");
				// Null when no folder has been stored yet.
				oTemp = key.GetValue("PanSys-ODBC-Xml");

				// The dialog starts at the stored folder. On OK the new folder is stored, the maps
				// are listed again and the date controls are hidden. On cancel XMLPath keeps the
				// stored folder.
				if(bShowDialog == true)
					{					
					// Set the help text description for the FolderBrowserDialog.
					FolderDialog = new FolderBrowserDialog();
					FolderDialog.Description = "Default XML mapping file location";
				
					if(oTemp != null)
						{
						InitialFolder = oTemp.ToString();
						XMLPath = oTemp.ToString();
						FolderDialog.SelectedPath = InitialFolder;
						}

					if(FolderDialog.ShowDialog() == DialogResult.OK)
						{
						key.SetValue("PanSys-ODBC-Xml",FolderDialog.SelectedPath);
						XMLPath = FolderDialog.SelectedPath;

						ShowXMLFiles(false);
						DTPMinDate.Hide();
						DTPMaxDate.Hide();
						LBMinDate.Hide();
						LBMaxDate.Hide();
						LBRecords.Hide();
						LBImportRecords.Hide();
						}							
					}
				else
					{
					// With no folder stored, the root of drive C is listed.
					if(oTemp != null)
						XMLPath = oTemp.ToString();
					else
						XMLPath = @"C:\";
					}
			}
			#endregion

			#region Fix Dates
			/// <summary>
			/// Fix the table dates
			/// </summary>
			private void FixTableDates()
			{
			}
			#endregion

			#region CheckConnection
			/// <summary>
			/// Check the current connection
			/// </summary>
			/// <param name="DSN"></param>
			/// <returns></returns>
		    private int GetCredentials(string DSN)
			{
				#region check variables	
				// Returns 1 when the typed login opens the DSN, -1 when opening it fails (after
				// showing the error), and 0 when the dialog is cancelled; ShowMap carries on only
				// on 1.
				string Str = null;
				TestConnectionForm TestCredentials=null;
				OdbcConnection TOC=null;
				#endregion

				#region do it	

					// Shows this form before the modal login dialog opens over it.
					Show();

					TestCredentials = new TestConnectionForm(DSN);
					TestCredentials.ShowDialog();
					
					if(TestCredentials.DialogResult == DialogResult.OK)
						{
						// ID and PW are read through the type name, so they are static and are
						// read after the dialog has closed.
						MapUserID = TestConnectionForm.ID;
						MapPassword = TestConnectionForm.PW;

						Str = DSN;
						Str = Str + ";Uid=";
						Str = Str + MapUserID;  
						Str = Str + ";Pwd=";  
						Str = Str + MapPassword;

						try
							{																			
							// The connection is opened and closed at once, only to prove that the
							// login works.
							TOC = new OdbcConnection(Str);
							TOC.Open();
							TOC.Close();
							TestCredentials.Close();
							return 1;
							}
						catch (OdbcException myerror)
							{
							MessageBox.Show(myerror.Message);
							TestCredentials.Close();
							return -1; 
							}
						}
					else
						{
						TestCredentials.Close();
						return 0;       // DO NOT RUN The IMPORT FORM Class as the user selected Cancel Operation
						}
					#endregion
				}
			#endregion

			#region Get first mandatory filter
			/// <summary>
			/// Get first mandatory filter
			/// </summary>
			/// <returns></returns>
			private int GetFirstMandatory()
			{
				// Index of the first mandatory slot, or -1 when there is none.
				for(int i=0;i<6;i++)
					{				
					    if (PBMandatory[i])
					        return i;
					}

				return -1;
			}
			#endregion
			
			#region Get Next Filter Name
			/// <summary>
			/// Get next filter name
			/// </summary>
			/// <param name="iStart"></param>
			/// <returns></returns>
			private int GetNextFilter(int iStart)
			{
				// First named slot at or after iStart, or -1; ShowMap uses GetNextFilter(0) to
				// find where to start filling the combos.
				for(int i=iStart;i<6;i++)
					{					
					if(PBFilterName[i].Length != 0)
						return i;
					}

				return -1;
			}
			#endregion
			
		    #region ClearAllFilters
			/// <summary>
			/// Clear all the filter textboxes
			/// </summary>
			private void ClearAllFilters()
			{
				// All eight rows are cleared; removing the items also clears each selection.
				TBFilterName1.Text = "";
				TBFilterName2.Text = "";
				TBFilterName3.Text = "";
				TBFilterName4.Text = "";
				TBFilterName5.Text = "";
				TBFilterName6.Text = "";
				TBFilterName7.Text = "";
				TBFilterName8.Text = "";

				CBFilter1.Items.Clear();
				CBFilter2.Items.Clear();
				CBFilter3.Items.Clear();
				CBFilter4.Items.Clear();
				CBFilter5.Items.Clear();
				CBFilter6.Items.Clear();
				CBFilter7.Items.Clear();
				CBFilter8.Items.Clear();
			}
			#endregion
			
			#region Read Map From XML file
			/// <summary>
			/// Read the map from the XML file
			/// </summary>
			/// <param name="File"></param>
			/// <param name="DSN"></param>
			/// <returns></returns>
		    private string ReadMapFromXMLFile(string File, ref string DSN)
			{
				#region check variables
				string Str = null;			
				XmlReader xL = null;
				#endregion

				#region do it
					Str = XMLPath;
					Str = Str + "\\";
					Str = Str + File;
					Str = Str + ".xml";

					// The file must open with a root element whose first child begins with two
					// elements in order: the DSN, returned through the ref argument, and the
					// description, which is the return value. ShowMap loads the same file again
					// with XmlDocument to read the filters.
					using(xL = XmlReader.Create(Str))
					{
						xL.ReadStartElement();

						xL.ReadStartElement();
						DSN = xL.ReadElementString();
						Str = xL.ReadElementString();
						xL.Close();
						return Str;
					}
				#endregion
			}
			#endregion

			#region Get Combo Box Filter
			/// <summary>
			/// Get a combo filter
			/// </summary>
			/// <param name="iFilter"></param>
			/// <returns></returns>
			private ComboBox GetComboBoxFilter(int iFilter)
			{
				ComboBox Cb = null;

				// Maps a zero-based row index 0 to 7 onto CBFilter1 to CBFilter8; any other index
				// gives null.
				switch(iFilter)
					{
						case 0:
							Cb = CBFilter1;
							break;

						case 1:
							Cb = CBFilter2;
							break;

						case 2:
							Cb = CBFilter3;
							break;

						case 3:
							Cb = CBFilter4;
							break;

						case 4:
							Cb = CBFilter5;
							break;

						case 5:
							Cb = CBFilter6;
							break;

						case 6:
							Cb = CBFilter7;
							break;

						case 7:
							Cb = CBFilter8;
							break;
					}

				return Cb;
			}
			#endregion

			#region Get Last Filter Used
			
		    /// <summary>
		    /// One-based number of the last of CBFilter1 to CBFilter6 that has a real choice, or 0
		    /// when none has one. For example, CBFilter1 on "Do not filter", CBFilter2 on a name
		    /// and CBFilter3 with nothing selected give 2. MapImportCommand turns that number into
		    /// a single condition through GenerateWherePB.
		    /// </summary>
		    private int GetLastFilterUsed()
			{
				ComboBox cBox = null;

			    int iLastFilter = 0;

				for(int i = 0; i < 6; i++)
					{
					switch(i+1)
						{
							case 1:
								cBox = CBFilter1;
								break;

							case 2:
								cBox = CBFilter2;
								break;

							case 3:
								cBox = CBFilter3;
								break;

							case 4:
								cBox = CBFilter4;
								break;

							case 5:
								cBox = CBFilter5;
								break;

							case 6:
								cBox = CBFilter6;
								break;

							case 7:
								cBox = CBFilter7;
								break;

							case 8:
								cBox = CBFilter8;
								break;
						}

					if(cBox.SelectedIndex<0)
						continue;						

					// ToUpper makes the test ignore case, so the "Do not filter" entry added by
					// GenFilterListPB is skipped.
					if(cBox.Text.ToUpper().CompareTo("DO NOT FILTER") == 0)
						continue;

					if(cBox.Text.Trim().Length==0)
						continue;

					iLastFilter = i+1;
					}

				return iLastFilter;
			}
			#endregion

			#region Update Filters
		    /// <summary>
		    /// iStart is a zero-based slot, so combo number n passed from the change handler means
		    /// the filters after it are refilled. For example, a change in CBFilter2 gives 2:
		    /// CBFilter3 to CBFilter6 go back to their first item, then slots from 2 upward are
		    /// refilled until an unnamed slot is reached.
		    /// </summary>
		    private void UpdateFiltersPB(int iStart)
			{
				ComboBox TCB = null;
				bool bDoNotFilter = false;

			// Each combo that has items is set back to its first item; bLoading, which the callers
			// set, keeps these changes from cascading.
			for(int i = iStart + 1; i < 7; i++)
				{
				switch (i)
					{
					case 1:
						TCB = CBFilter1;
						break;
							
					case 2:
						TCB = CBFilter2;
						break;
				
					case 3:
						TCB = CBFilter3;
						break;
				
					case 4:
						TCB = CBFilter4;
						break;
				
					case 5:
						TCB = CBFilter5;
						break;
				
					case 6:
						TCB = CBFilter6;
						break;
				
					case 7:
						TCB = CBFilter7;
						break;
				
					case 8:
						TCB = CBFilter8;
						break;
				}

				if(TCB.Items.Count>0)
					TCB.SelectedIndex =0;
				}

				// The loop stops at the first unnamed slot, so named slots after a gap are not
				// refilled.
				for(int i=iStart;i<6;i++)
					{
					if (PBFilterName[i] == String.Empty)
						break;

					switch(i+1)
						{
							case 1:
								TCB = CBFilter1;
								break;
						
							case 2:
								TCB = CBFilter2;
								break;
						
							case 3:
								TCB = CBFilter3;
								break;
						
							case 4:
								TCB = CBFilter4;
								break;
						
							case 5:
								TCB = CBFilter5;
								break;
						
							case 6:
								TCB = CBFilter6;
								break;
						
							case 7:
								TCB = CBFilter7;
								break;
						
							case 8:
								TCB = CBFilter8;
								break;
						}

						// Once a combo's text differs from exactly DO NOT FILTER, every later
						// named slot is refilled from the choice before it.
						if(bDoNotFilter == false)
							{
							if(TCB.Text=="DO NOT FILTER")
								continue;       // Don't change the schema of the next filter IF the user selected do not filter

							bDoNotFilter = true;
							}
							
						GenFilterListPB(TCB,i);			// Generate a new filter mapping
					}
			}
			#endregion

			#region Generate Where
			
		    /// <summary>
		    /// Builds one condition for filter number iFilter, counted from 1, which reads combo
		    /// iFilter-1. It returns an empty string when iFilter is 0, when the combo is empty or
		    /// reads "Do not filter", when the key lookup finds nothing, or when a numeric key does
		    /// not parse. bStart true makes the condition start with AND, for SQL that already has
		    /// a where.
		    /// </summary>
		    private string GenerateWherePB(bool bStart, int iFilter, bool bDataTable)
			{
				#region check variables
				string Str = null;
				string Str2 = null;	
			    string LinkField;	
				ComboBox TCB = null;	
				string SQLText;	
				bool bNumeric;
				int iFiltersUsed=0;
				#endregion

				#region do it
				Str = "";  
				if(iFilter == 0)
					{
					return Str;
					}

				TCB = GetComboBoxFilter(iFilter-1);

				SQLText = TCB.Text;
				if((string.Compare(SQLText, "Do not filter") == 0) || (SQLText.Length == 0) )
					{
					return Str;
					}

				#region Check for Empty Combo Box
				if(TCB.Text.Length==0)
					{
					return Str;
					}
				#endregion


				#region Insert Ord between Tables

				if((dbType != DBType.ACCESS) )
					{
					if((iFiltersUsed == 0) && (bStart == false))
						Str = Str + " Where ";     
					else
						Str = Str + " AND ";     
					}
				else
					{
					if((iFiltersUsed == 0) && (bStart == false))
						Str = Str + " Where ";     
					else
						Str = Str + " AND ";     
					}
				#endregion
				
				// The name shown in the combo is turned into its key: the lookup reads PBFieldID
				// from PBFieldTable in the row whose PBFieldName equals the choice.
				Str2 = SearchTableIndirect(PBFieldTable[iFilter-1],TCB.Text,PBFieldID[iFilter-1],PBFieldName[iFilter-1],false);
				if(Str2 == String.Empty)
					return String.Empty;

				#region Select device if data table
				// For the data table only the well slot (4) and the depth slot (5) map onto
				// columns of the data table. Otherwise the link column of the slot being listed is
				// used: when MakeQueryListPB lists slot 2, iFilter is 2, the choice comes from
				// CBFilter2, and the column is PBLinkField[2].
				if(bDataTable == true)       // Get the columns from the actual data table
					{                        // Depth will use the Pressure Data table Tag_Depth column
					if((iFilter-1) == iPBWellFilter)
						LinkField = PBRefFieldID;
					else if((iFilter-1) == iPBDepthFilter)
						LinkField = PBRefDepthID;
					else
						return String.Empty;
					}
				else
					LinkField = PBLinkField[iFilter];
				#endregion

				if(dbType != DBType.ACCESS)
					Str = Str + Utilities.EncloseString(LinkField, dbType) + " = ";
				else
					Str = Str + LinkField + " = ";
					
				//**** KEY ****
				bNumeric = GetFieldDataType(PBFieldTable[iFilter-1],PBFieldID[iFilter-1]);
				// The key column's type decides the quoting. A numeric key such as 12 is written
				// bare (= 12) only after it passes IsNumericLiteral; a text key is quoted with its
				// quotes doubled, so it's becomes = 'it''s'.
				if(bNumeric == true)		// Check if numeric field type
					{
					if(!IsNumericLiteral(Str2))
						return String.Empty;
					}

				if(bNumeric == false)		// Check if numeric field type
					Str = Str + '\'';

				Str = Str + (bNumeric ? Str2 : EscapeQuotes(Str2));

				if(bNumeric == false)
					Str = Str + '\'';
					
				// When the filter just before this one is mandatory, its key is added as well: for
				// iFilter 3 with slot 1 mandatory, CBFilter2's choice is looked up in slot 1's
				// tables and appended as AND PBRefFieldID = key.
				if((iFilter > 1) && PBMandatory[iFilter - 2])
				{
					TCB=GetComboBoxFilter(iFilter-2);
					Str2 =SearchTableIndirect(PBFieldTable[iFilter-2],TCB.Text,PBFieldID[iFilter-2],PBFieldName[iFilter-2],false);
					if(Str2 == String.Empty)
						return String.Empty;

					if(dbType != DBType.ACCESS)
						{
						Str = Str + " AND ";     
						Str = Str + Utilities.EncloseString(PBRefFieldID, dbType) + " = ";
						}
					else
						{
						Str = Str + " AND ";     
						Str = Str + PBRefFieldID + " = ";
						}
				
					//**** KEY ****
					bNumeric = GetFieldDataType(PBFieldTable[iFilter-2],PBFieldID[iFilter-2]);
					if(bNumeric == true && !IsNumericLiteral(Str2))
						return String.Empty;

					if(bNumeric == false)		// Check if numeric field type
						Str = Str + '\'';

					Str = Str + (bNumeric ? Str2 : EscapeQuotes(Str2));
				
					if(bNumeric == false)
						Str = Str + '\'';
					//**** KEY ****					
				}

			#endregion
			return Str;
			}
			#endregion

			#region Generate Combo
			/// <summary>
			/// Generate a combo filter for the DB list
			/// </summary>
			/// <param name="CB"></param>
			/// <param name="i"></param>
			private void GenFilterListPB(ComboBox CB,int i)
			{
				// Lists the names for slot i, narrowed by the previous choice through
				// MakeQueryListPB. A slot that is not mandatory gets "Do not filter" first.
				int iMap;
				ArrayList TList = null;
				string Str = String.Empty;
								
				TList = new ArrayList();
			
			MakeQueryListPB(PBFieldTable[i],PBFieldName[i],TList,i);

			CB.Items.Clear();

			if(PBMandatory[i] == false)
				CB.Items.Add("Do not filter");

			for(iMap=0;iMap<TList.Count;iMap++)
				CB.Items.Add(TList[iMap].ToString());

		    // Selecting item 0 raises SelectedIndexChanged, which is why the callers hold
		    // bLoading.
		    if (CB.Items.Count > 0)
		        CB.SelectedIndex = 0;
		}
			#endregion
						
		    #region Force Filter
			/// <summary>
			/// Force the user to filter on a mandatory filtering filed
			/// </summary>
			/// <returns></returns>
		    private bool bCheckForceFilter()
			{
				#region check variables	
				ComboBox TCB = null;		
				int i;
				string AStr = null;
				#endregion

				#region do it														
				// For each named mandatory slot below iPBNumFilters whose combo text is empty,
				// this names the filter and refuses the import. For example, with iPBNumFilters 3
				// and slot 1 mandatory, an empty CBFilter2 gives false. A mandatory combo has no
				// "Do not filter" entry, so it is empty only when its query found no names.
				for (i = 0; i < iPBNumFilters; i++)
					{	
					switch (i+1)
						{
								case 1:
									TCB = CBFilter1;
									break;

								case 2:
									TCB = CBFilter2;
									break;

								case 3:
									TCB = CBFilter3;
									break;

								case 4:
									TCB = CBFilter4;
									break;

								case 5:
									TCB = CBFilter5;
									break;
						
								case 6:
									TCB = CBFilter6;
									break;
						
								case 7:
									TCB = CBFilter7;
									break;
						}

						if(PBFilterName[i].Length > 0)
							{
							if(PBMandatory[i])
								{
								if(TCB.Text == String.Empty)
									{
									AStr = "You must filter on ";
									AStr = AStr + PBFilterName[i];
									MessageBox.Show(AStr);
							
									return false;
									}				
							}
						}
					}
				return true;
				#endregion
			}
			#endregion

		#region Update Filters
			/// <summary>
			/// Update all the filters
			/// </summary>
			/// <param name="i"></param>
		    private void UpdateFilters(int i)
			{
				// Table-mode counterpart of UpdateFiltersPB. i is a zero-based index into
				// UFilters, so combo number n from the change handler refills the filters after
				// it, and LoadOptionalFilters passes 0 to refill them all. The first pass resets
				// each combo to its first item; the second pass fills it again from its XFilter.
				ComboBox TCB = null;
				XFilter XF;
				
				for(int j=i;j<UFilters.Count;j++)
					{
					switch (j+1)
						{
							case 1:
								TCB = CBFilter1;
								break;
							
							case 2:
								TCB = CBFilter2;
								break;
						
							case 3:
								TCB = CBFilter3;
								break;
						
							case 4:
								TCB = CBFilter4;
								break;
						
							case 5:
								TCB = CBFilter5;
								break;
						
							case 6:
								TCB = CBFilter6;
								break;
						
							case 7:
								TCB = CBFilter7;
								break;
						}

						if(TCB.Items.Count>0)
							TCB.SelectedIndex =0;
					}

				for(int j=i;j<UFilters.Count;j++)
					{
						switch(j+1)
							{
								case 1:
									TCB = CBFilter1;
									break;
						
								case 2:
									TCB = CBFilter2;
									break;
						
								case 3:
									TCB = CBFilter3;
									break;
						
								case 4:
									TCB = CBFilter4;
									break;
						
								case 5:
									TCB = CBFilter5;
									break;
						
								case 6:
									TCB = CBFilter6;
									break;
						
								case 7:
									TCB = CBFilter7;
									break;
							}

						if(TCB.Items.Count>0)
							TCB.SelectedIndex =0;
						
						// Entry j of UFilters always drives combo j+1, in the same order that
						// LoadOptionalFilters read the settings.
						XF = (XFilter)UFilters[j];
						GenFilterList(TCB,XF.bForce,XF.Map,XF.Column,XF.Table,XF.bNumericColumn,XF.bNumericMap);					
					}
			}
			#endregion

			#region Generate Combo
			/// <summary>
			/// Generate a combo box
			/// </summary>
			/// <param name="CB"></param>
			/// <param name="bForce"></param>
			/// <param name="Map"></param>
			/// <param name="Column"></param>
			/// <param name="Table"></param>
			/// <param name="bNumericColumn"></param>
			/// <param name="bNumericMap"></param>
		    private void GenFilterList(ComboBox CB, bool bForce, string Map, string Column, string Table, bool bNumericColumn, bool bNumericMap)
			{
				#region Check Vars
				ArrayList TList=null;
				string QueryMapText= String.Empty;
				string FilterName=null;
				string Str1=null;
				#endregion

				#region Do it

				// Filter values always come from the table selected in listBox1, the table the
				// settings were saved for.
				int SelectedInd = listBox1.SelectedIndex;

				if (SelectedInd<0)
					return;

				FilterName = listBox1.Items[SelectedInd].ToString();
											
				// Trap for too many records
				int Count = GetNumberQueryValues(FilterName, Map, CB);

				// A Map column with 1000 or more distinct values leaves the combo as it was and
				// shows the column name as the caption.
				if(Count >= 1000)
					{
					MessageBox.Show("Invalid Filter",Column);
					return;
					}

				TList = new ArrayList();
				MakeQueryList(FilterName,Map,TList);

				CB.Items.Clear();
				if(!bForce)
					CB.Items.Add("Do Not Filter");

				// Each distinct Map value is shown as its Column value, looked up in Table where
				// Map equals it; values with no match are left out. GenerateWhere later reverses
				// this lookup to get back to the Map value.
				for(int i=0;i < TList.Count;i++)
					{
						QueryMapText = TList[i].ToString();	
			
						Str1 = SearchTableIndirect(Table,QueryMapText,Column,Map,bNumericMap);
						if(Str1 != String.Empty)
							CB.Items.Add(Str1);					
					}

		    if (CB.Items.Count > 0)
		        CB.SelectedIndex = 0;
				#endregion
		}
		#endregion

		#region Filter Enabling
			/// <summary>
			/// Enable Filters
			/// </summary>
			/// <param name="i"></param>
			private void EnableFilter(int i)
			{
				// Row numbers count from 1. Rows 1 to 7 are enabled and shown; row 7 has no line
				// label, and any other number changes nothing.
				switch(i)
					{
						case 1:
							TBFilterName1.Enabled = true;
							CBFilter1.Enabled = true;
							LBF1.Enabled = true;
							CBFilter1.Show();
							LBF1.Show();
							LBLine1.Show();
							break;

						case 2:
							TBFilterName2.Enabled = true;
							CBFilter2.Enabled = true;
							LBF2.Enabled = true;
							CBFilter2.Show();
							LBF2.Show();
							LBLine2.Show();
							break;

						case 3:
							TBFilterName3.Enabled = true;
							CBFilter3.Enabled = true;
							LBF3.Enabled = true;
							CBFilter3.Show();
							LBF3.Show();
							LBLine3.Show();
							break;

						case 4:
							TBFilterName4.Enabled = true;
							CBFilter4.Enabled = true;
							LBF4.Enabled = true;
							CBFilter4.Show();
							LBF4.Show();
							LBLine4.Show();
							break;

						case 5:
							TBFilterName5.Enabled = true;
							CBFilter5.Enabled = true;
							LBF5.Enabled = true;
							CBFilter5.Show();
							LBF5.Show();
							LBLine5.Show();
							break;

						case 6:
							TBFilterName6.Enabled = true;
							CBFilter6.Enabled = true;
							LBF6.Enabled = true;
							CBFilter6.Show();
							LBF6.Show();
							LBLine6.Show();
							break;

						case 7:
							TBFilterName7.Enabled = true;
							CBFilter7.Enabled = true;
							LBF7.Enabled = true;
							CBFilter7.Show();
							LBF7.Show();
							break;
					}
			}
			#endregion

			#region Disable the filters
			/// <summary>
			/// Disable filters
			/// </summary>
			private void DisableAllFilters()
			{
								// Every one of the eight rows is disabled and hidden; the callers
								// then enable only the rows they fill.
								TBFilterName1.Enabled = false;
								TBFilterName2.Enabled = false;
								TBFilterName3.Enabled = false;
								TBFilterName4.Enabled = false;
								TBFilterName5.Enabled = false;
								TBFilterName6.Enabled = false;
								TBFilterName7.Enabled = false;
								TBFilterName8.Enabled = false;

								CBFilter1.Enabled = false;
								CBFilter2.Enabled = false;
								CBFilter3.Enabled = false;
								CBFilter4.Enabled = false;
								CBFilter5.Enabled = false;
								CBFilter6.Enabled = false;
								CBFilter7.Enabled = false;
								CBFilter8.Enabled = false;

								CBFilter1.Hide();
								CBFilter2.Hide();
								CBFilter3.Hide();
								CBFilter4.Hide();
								CBFilter5.Hide();
								CBFilter6.Hide();
								CBFilter7.Hide();
								CBFilter8.Hide();

								LBF1.Enabled = false;
								LBF2.Enabled = false;
								LBF3.Enabled = false;
								LBF4.Enabled = false;
								LBF5.Enabled = false;
								LBF6.Enabled = false;
								LBF7.Enabled = false;
								LBF8.Enabled = false;

								LBF1.Hide();
								LBF2.Hide();
								LBF3.Hide();
								LBF4.Hide();
								LBF5.Hide();
								LBF6.Hide();
								LBF7.Hide();
								LBF8.Hide();

								LBLine1.Hide();
								LBLine2.Hide();
								LBLine3.Hide();
								LBLine4.Hide();
								LBLine5.Hide();
								LBLine6.Hide();
			}
			#endregion
			
			#region Do Filter Setup
			/// <summary>
			/// Filter setup
			/// </summary>
			private void DoFilterSetup()
			{
				FilterSetupForm1 FT=null;				
				int SelectedInd;				
				System.Windows.Forms.Cursor oldCursor = null;
				string FilterName = null;

				SelectedInd = listBox1.SelectedIndex;

					// The filter settings belong to a table, so one must be selected first.
					if (SelectedInd<0)
						{			
						MessageBox.Show("Please Select a Data Table");			
						return;													
						}

					FilterName = listBox1.Items[SelectedInd].ToString();

					FT = new FilterSetupForm1(ConnStrInst, listBox1,FilterName, XMLPath);
					FT.ShowDialog();

					if(FT.DialogResult == System.Windows.Forms.DialogResult.OK)
						{
						// DoEvents lets the form repaint after the dialog closes, before the
						// filters are reloaded under the wait cursor. Only filters marked Show are
						// loaded.
						System.Windows.Forms.Application.DoEvents();
						oldCursor = System.Windows.Forms.Cursor.Current;
						System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

						LoadOptionalFilters(XMLPath, false);

						System.Windows.Forms.Cursor.Current = oldCursor;
				}
			}
		#endregion
			
			#region Filters
			
		    /// <summary>
		    /// Builds the table-mode conditions from the chosen filters. For each chosen text,
		    /// XF.Map is looked up in XF.Table where XF.Column equals the text, and that value is
		    /// matched against the Map column, which is written unquoted. Two chosen filters with
		    /// bStart true might give: AND Map1 = 7 AND Map2 = 'x'.
		    /// </summary>
		    private string GenerateWhere(bool bStart)
			{
				string Str = null;
				string Str2;
				ComboBox TCB = null;
				TextBox TBox = null;

				Str = "";

				XFilter XF;

				int j = 0;

				for (int i = 0; i < UFilters.Count; i++)
					{
					XF = (XFilter)UFilters[i];

						switch (i + 1)
						{
						case 1:
							TBox = TBFilterName1;
							TCB = CBFilter1;
							break;

						case 2:
							TBox = TBFilterName2;
							TCB = CBFilter2;
							break;

						case 3:
							TBox = TBFilterName3;
							TCB = CBFilter3;
							break;

						case 4:
							TBox = TBFilterName4;
							TCB = CBFilter4;
							break;

						case 5:
							TBox = TBFilterName5;
							TCB = CBFilter5;
							break;

						case 6:
							TBox = TBFilterName6;
							TCB = CBFilter6;
							break;

						case 7:
							TBox = TBFilterName7;
							TCB = CBFilter7;
							break;
						}
					// This exact text is the entry that GenFilterList adds to filters that are not
					// forced.
					if (string.Compare(TCB.Text, "Do Not Filter") == 0)
						continue;

					if(TCB.Text.Length==0)
						continue;						


					Str2 = SearchTableIndirect(XF.Table, TCB.Text, XF.Map, XF.Column, XF.bNumericColumn);
					if(Str2 == String.Empty)
						continue;

					// A numeric Map value that does not parse is dropped, and no condition is
					// written for that filter.
					if(XF.bNumericMap && !IsNumericLiteral(Str2))
						continue;

					// j counts the conditions written so far, so only the first can start with
					// Where; DateRangeCommand passes true because its SQL already has a where.
					if ((j == 0) && (bStart == false))
						Str = Str + " Where " ;     
					else
						Str = Str + " AND ";     
					
					Str = Str + XF.Map;
					Str = Str + " = " ;
				
					//**** KEY ****
					if(!XF.bNumericMap)		// Check if numeric field type
						Str = Str + '\'';

					Str = Str + (XF.bNumericMap ? Str2 : EscapeQuotes(Str2));

					if(!XF.bNumericMap)
						Str = Str + '\'';
					//**** KEY ****

					j++;					
					}

				return Str;
			}
			#endregion

			#region BuildQuery
			/// <summary>
			/// Build the SQL Query
			/// </summary>
			/// <param name="Table"></param>
			/// <param name="row"></param>
			/// <returns></returns>
		    private string BuildQuery(string Table, int row)
			{
				string Str;
				
				int iFiltersUsed = 0;

				ComboBox InCBox = null;
				ComboBox InCBox1 = null;
				ComboBox InTableBox = null;

				#region Get Select Str, add where clause	
				// Access SQL, do not prefix with ':' the TOP command	
				if(dbType != DBType.MYSQL && dbType != DBType.ORACLE)
					{
					Str = "Select TOP 1 * from ";
					Str = Str + Utilities.EncloseString(Table,dbType);
					}
				else if(dbType == DBType.ORACLE)
					{
					Str = "Select * from ";
					Str = Str + Utilities.EncloseString(Table,dbType);
					Str = Str + " where rownum <= 1";
					}
				else
					{
					Str = "Select * from ";
					Str = Str + Utilities.EncloseString(Table,dbType);
					}

				#region Add all the combo boxes
				
				for(int i=1;i<row;i++)
					{					
						if(InTableBox.Text.IndexOf(Table) != 0) 
							continue;

						if(iFiltersUsed == 0)
							Str = Str + " Where ";       
						else
							Str = Str + " AND ";

						Str = Str + InCBox.Text;
						Str = Str + " = ";
						Str = Str + InCBox1.Text;
					}
					#endregion

				if(dbType == DBType.MYSQL)
					Str = Str + " LIMIT 1";	

				#endregion

					// The single-row query is used only for its schema, which fills combo row with
					// field names.
					TryGetTableFields(Str,row);

				return Str;
			}
			#endregion

			#region Add tables to filter
			/// <summary>
			/// Add tables to filter
			/// </summary>
			/// <param name="CBTable"></param>
			/// <param name="row"></param>
		    private void AddTablesToFilter(ComboBox CBTable, int row)
			{							
			}
			#endregion


			#region ShowHelp
			/// <summary>
			/// Show Help
			/// </summary>
			/// <param name="RunFolder"></param>
			private void ShowHelp(string RunFolder)
			{
			    DSNForm.ShowODBCHelp(RunFolder);
			}
			#endregion
			
			#region Check Dates
			/// <summary>
			/// Check the Dates for the records
			/// </summary>
		    private void CheckDateRecords(bool bUseTable)
			{
				#region Check if Empty
				// Counting is skipped in automatic runs, before any date range is known, and while
				// bUpdateControls is true.
				if(bRunningAuto)
					return;

				if(LBMaxDate.Text == "")
					return;

				if(bUpdateControls == true)
					return;		
				#endregion
				
				#region Check Vars
				string StartDate = DTPMinDate.Text;
				string EndDate = DTPMaxDate.Text;
				string Table = null;
				int iTableIndex;

				if(EndDate.Length == 0)
					EndDate = LBMaxDate.Text;			
				DateTime DTTemp;
				DateTime DT1;
				#endregion
				
				#region Check if total range selected
				// A picker past the last available date is pulled back to that date before
				// counting.
				DTTemp = Convert.ToDateTime(EndDate);
				DT1 = Convert.ToDateTime(LBMaxDate.Text);
				if(DTTemp>DT1)
					{
						EndDate = LBMaxDate.Text;
					}
				#endregion
		
				#region Get Table
				// With no table, Table is empty, so FromClause wraps the text of TBSQLText as a
				// subquery.
				if(RBUseTable.Checked == true || bUseTable == true)
					{					
					iTableIndex = listBox1.SelectedIndex;

					if(iTableIndex<0)
						return;

					Table = listBox1.Items[iTableIndex].ToString();
					}
				else
					Table = String.Empty;
			#endregion
							
				// iRecords 0 updates only the selected count and leaves the totals and the pickers
				// alone.
				ShowNumberOfRecords(Table,StartDate,EndDate,CBDateFields.Text,TBSQLText.Text,0);							
			}
			#endregion

            #region Try A Graph
            /// <summary>
			/// Try a Graph with the current data
			/// </summary>
			/// <param name="cnt"></param>
			/// <param name="lPoints"></param>
			/// <param name="Columns"></param>
			/// <param name="Dt1"></param>
			/// <param name="Dt2"></param>
			/// <param name="bSQL"></param>
		    private unsafe void TryGraph(int cnt, int lPoints, string[] Columns, DateTime Dt1, DateTime Dt2, bool bSQL, double** Points, double* dTime)
			{
				System.Windows.Forms.Cursor oldCursor = null;
				ProgressForm	PF = null;
				oldCursor = System.Windows.Forms.Cursor.Current;
				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

				// More than ten selected columns are refused with a message and no plot.
				if(cnt>10)
					{					
					MessageBox.Show("Too many curves to plot...");
					}
				else
					{	
				    ShowPlot(PF, cnt, lPoints, Columns, Dt1, Dt2, bSQL, Points, dTime);	
					}
				System.Windows.Forms.Cursor.Current = oldCursor;
			}
			#endregion

			#region Show Plot
			/// <summary>
			/// Show a plot of the data
			/// </summary>
			/// <param name="PF"></param>
			/// <param name="nColumns"></param>
			/// <param name="lPoints"></param>
			/// <param name="Columns"></param>
			/// <param name="Dt1"></param>
			/// <param name="Dt2"></param>
			/// <param name="SQL"></param>
			/// <param name="Points"></param>
			/// <param name="dTime"></param>
			/// <returns></returns>
			public unsafe bool ShowPlot(ProgressForm PF,int nColumns, int lPoints, string[] Columns, DateTime Dt1, DateTime Dt2, bool SQL,double** Points,double *dTime)
			{
				  int i;				
			    string[] VerticalTitle = new string[nColumns];
				string[] EngUnit = new string[nColumns];

			    // Each title reads "Column [name ]". The unit comes from PBEngUnit when the name
			    // is one of the map's data fields, and is empty otherwise, as in table mode.
			    for (i = 0; i < nColumns; i++)
                    {
                    VerticalTitle[i] = "Column [";
                    VerticalTitle[i] = VerticalTitle[i] + Columns[i];
                    VerticalTitle[i] = VerticalTitle[i] + " ]";
			        int iField = Array.IndexOf(PBDataField, Columns[i]);
			        EngUnit[i] = iField < 0 ? String.Empty : PBEngUnit[iField];
                    }                

			    PlotForm Gp = new PlotForm(this);

				Gp.DrawTPRCurves(nColumns,lPoints-1,Points,dTime,VerticalTitle,EngUnit);
			    // This form is shown before the plot opens as a modal dialog over it.
			    Show();
				Gp.ShowDialog();

				return true;
			}
			#endregion

			#region Panel2 Paint
			/// <summary>
			/// Panel 2 colouring
			/// </summary>
			private void Panel2Paint()
			{
				System.Drawing.Drawing2D.LinearGradientBrush brush = null;
				Graphics g = null;

				Rectangle r = new Rectangle(0, 0, this.panel2.Width, this.panel2.Height);
			
				Color 	col1 = Color.White;
				Color 	col2 = Color.FromArgb(236, 233, 216);

				// The 90 degree angle blends white into the second colour from the top edge down.
				brush = new System.Drawing.Drawing2D.LinearGradientBrush(r, col1, col2, 90); 
				g = this.panel2.CreateGraphics();

				RectangleF R = new RectangleF(0, 0, panel2.Width , panel2.Height);
				g.FillRectangle(brush, R);
			}
			#endregion

			#region Thread Function
			
			/// <summary>
			/// Run this as a tread
			/// </summary>
			/// <param name="result"></param>
			private void AfterWrite(IAsyncResult result)
			{
				return;			
			}

			/// <summary>
			/// Delegate function
			/// </summary>
			private delegate void WriteWithThreadDelegate(string PathToWrite,
				string TableName, string StartDate, string EndDate, 
				string DateColumn, string[] Columns, string SQL);

			/// <summary>
			/// Run a tread function from the delegate
			/// </summary>
			/// <param name="PathToWrite"></param>
			/// <param name="TableName"></param>
			/// <param name="StartDate"></param>
			/// <param name="EndDate"></param>
			/// <param name="DateColumn"></param>
			/// <param name="Columns"></param>
			/// <param name="SQL"></param>
			private void WriteWithThread(string PathToWrite, string TableName,string StartDate, string EndDate, string DateColumn, string[] Columns, string SQL)
			{
				ODBCTableForm.WriteWithThreadDelegate d;				// Create a delegate variable.
				d = new WriteWithThreadDelegate(WriteImportFile);
				// The delegate's BeginInvoke runs WriteImportFile on a thread-pool thread; the
				// callback AfterWrite does nothing.
				d.BeginInvoke(PathToWrite, TableName,StartDate, EndDate, DateColumn, Columns, SQL, new AsyncCallback(AfterWrite), "State");
			}
			#endregion

			/// <summary>
			/// Clean up any resources being used.
			/// </summary>
		    #region Dispose
			protected override void Dispose( bool disposing )
			{
				// components is disposed only on an explicit Dispose, not from the finalizer path.
				if( disposing )
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing  );
			}
			#endregion

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        #region Initialize Component
        
        private void InitializeComponent()
		{
		    ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ODBCTableForm));
		    this.panel1 = new System.Windows.Forms.Panel();
		    this.BTHelp = new System.Windows.Forms.Button();
		    this.button1 = new System.Windows.Forms.Button();
		    this.BTImport = new System.Windows.Forms.Button();
		    this.BTCancel = new System.Windows.Forms.Button();
		    this.panel2 = new System.Windows.Forms.Panel();
		    this.BTFolder = new System.Windows.Forms.Button();
		    this.BTExecute = new System.Windows.Forms.Button();
		    this.groupBox5 = new System.Windows.Forms.GroupBox();
		    this.panel3 = new System.Windows.Forms.Panel();
		    this.panel4 = new System.Windows.Forms.Panel();
		    this.LBLine0 = new System.Windows.Forms.Label();
		    this.LBLine6 = new System.Windows.Forms.Label();
		    this.LBLine5 = new System.Windows.Forms.Label();
		    this.LBLine4 = new System.Windows.Forms.Label();
		    this.LBLine3 = new System.Windows.Forms.Label();
		    this.LBLine2 = new System.Windows.Forms.Label();
		    this.LBLine1 = new System.Windows.Forms.Label();
		    this.LBF8 = new System.Windows.Forms.Label();
		    this.CBFilter8 = new System.Windows.Forms.ComboBox();
		    this.TBFilterName8 = new System.Windows.Forms.TextBox();
		    this.BTSetup = new System.Windows.Forms.Button();
		    this.LBF7 = new System.Windows.Forms.Label();
		    this.CBFilter7 = new System.Windows.Forms.ComboBox();
		    this.TBFilterName7 = new System.Windows.Forms.TextBox();
		    this.LBF6 = new System.Windows.Forms.Label();
		    this.CBFilter6 = new System.Windows.Forms.ComboBox();
		    this.TBFilterName6 = new System.Windows.Forms.TextBox();
		    this.LBF5 = new System.Windows.Forms.Label();
		    this.CBFilter5 = new System.Windows.Forms.ComboBox();
		    this.TBFilterName5 = new System.Windows.Forms.TextBox();
		    this.LBF4 = new System.Windows.Forms.Label();
		    this.CBFilter4 = new System.Windows.Forms.ComboBox();
		    this.TBFilterName4 = new System.Windows.Forms.TextBox();
		    this.LBF3 = new System.Windows.Forms.Label();
		    this.CBFilter3 = new System.Windows.Forms.ComboBox();
		    this.TBFilterName3 = new System.Windows.Forms.TextBox();
		    this.LBF2 = new System.Windows.Forms.Label();
		    this.CBFilter2 = new System.Windows.Forms.ComboBox();
		    this.TBFilterName2 = new System.Windows.Forms.TextBox();
		    this.LBF1 = new System.Windows.Forms.Label();
		    this.label13 = new System.Windows.Forms.Label();
		    this.CBFilter1 = new System.Windows.Forms.ComboBox();
		    this.TBFilterName1 = new System.Windows.Forms.TextBox();
		    this.label16 = new System.Windows.Forms.Label();
		    this.CBTableName = new System.Windows.Forms.ComboBox();
		    this.BTAddQuery = new System.Windows.Forms.Button();
		    this.groupBox4 = new System.Windows.Forms.GroupBox();
		    this.LBColumns = new System.Windows.Forms.ListBox();
		    this.groupBox3 = new System.Windows.Forms.GroupBox();
		    this.LBImportRecords = new System.Windows.Forms.Label();
		    this.LBRecords = new System.Windows.Forms.Label();
		    this.LBMaxDate = new System.Windows.Forms.Label();
		    this.LBMinDate = new System.Windows.Forms.Label();
		    this.DTPMaxDate = new System.Windows.Forms.DateTimePicker();
		    this.DTPMinDate = new System.Windows.Forms.DateTimePicker();
		    this.label7 = new System.Windows.Forms.Label();
		    this.label6 = new System.Windows.Forms.Label();
		    this.label2 = new System.Windows.Forms.Label();
		    this.label5 = new System.Windows.Forms.Label();
		    this.label4 = new System.Windows.Forms.Label();
		    this.label3 = new System.Windows.Forms.Label();
		    this.label1 = new System.Windows.Forms.Label();
		    this.CBDateFields = new System.Windows.Forms.ComboBox();
		    this.groupBox2 = new System.Windows.Forms.GroupBox();
		    this.TBMapDescription = new System.Windows.Forms.TextBox();
		    this.TBSQLText = new System.Windows.Forms.TextBox();
		    this.listBox1 = new System.Windows.Forms.ListBox();
		    this.groupBox1 = new System.Windows.Forms.GroupBox();
		    this.RBUserQuery = new System.Windows.Forms.RadioButton();
		    this.RBUseTable = new System.Windows.Forms.RadioButton();
		    this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
		    this.panel1.SuspendLayout();
		    this.panel2.SuspendLayout();
		    this.groupBox5.SuspendLayout();
		    this.panel3.SuspendLayout();
		    this.panel4.SuspendLayout();
		    this.groupBox4.SuspendLayout();
		    this.groupBox3.SuspendLayout();
		    this.groupBox2.SuspendLayout();
		    this.groupBox1.SuspendLayout();
		    this.SuspendLayout();
		    // 
		    // panel1
		    // 
		    this.panel1.BackColor = System.Drawing.SystemColors.Control;
		    this.panel1.Controls.Add(this.BTHelp);
		    this.panel1.Controls.Add(this.button1);
		    this.panel1.Controls.Add(this.BTImport);
		    this.panel1.Controls.Add(this.BTCancel);
		    this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
		    this.panel1.Location = new System.Drawing.Point(0, 562);
		    this.panel1.Name = "panel1";
		    this.panel1.Size = new System.Drawing.Size(599, 46);
		    this.panel1.TabIndex = 0;
		    // 
		    // BTHelp
		    // 
		    this.BTHelp.BackColor = System.Drawing.SystemColors.Control;
		    this.BTHelp.Location = new System.Drawing.Point(362, 9);
		    this.BTHelp.Name = "BTHelp";
		    this.BTHelp.Size = new System.Drawing.Size(78, 28);
		    this.BTHelp.TabIndex = 3;
		    this.BTHelp.Text = "Help";
		    this.BTHelp.UseVisualStyleBackColor = true;
		    this.BTHelp.Click += new System.EventHandler(this.BTHelp_Click);
		    // 
		    // button1
		    // 
		    this.button1.BackColor = System.Drawing.SystemColors.Control;
		    this.button1.Location = new System.Drawing.Point(203, 9);
		    this.button1.Name = "button1";
		    this.button1.Size = new System.Drawing.Size(78, 28);
		    this.button1.TabIndex = 1;
		    this.button1.Text = "Preview";
		    this.button1.UseVisualStyleBackColor = true;
		    this.button1.Click += new System.EventHandler(this.button1_Click);
		    // 
		    // BTImport
		    // 
		    this.BTImport.BackColor = System.Drawing.SystemColors.Control;
		    this.BTImport.Location = new System.Drawing.Point(34, 9);
		    this.BTImport.Name = "BTImport";
		    this.BTImport.Size = new System.Drawing.Size(78, 28);
		    this.BTImport.TabIndex = 0;
		    this.BTImport.Text = "Import";
		    this.BTImport.UseVisualStyleBackColor = true;
		    this.BTImport.Click += new System.EventHandler(this.BTImport_Click);
		    // 
		    // BTCancel
		    // 
		    this.BTCancel.BackColor = System.Drawing.SystemColors.Control;
		    this.BTCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		    this.BTCancel.Location = new System.Drawing.Point(509, 9);
		    this.BTCancel.Name = "BTCancel";
		    this.BTCancel.Size = new System.Drawing.Size(78, 28);
		    this.BTCancel.TabIndex = 2;
		    this.BTCancel.Text = "Cancel";
		    this.BTCancel.UseVisualStyleBackColor = true;
		    this.BTCancel.Click += new System.EventHandler(this.BTCancel_Click);
		    // 
		    // panel2
		    // 
		    this.panel2.BackColor = System.Drawing.SystemColors.Control;
		    this.panel2.Controls.Add(this.BTFolder);
		    this.panel2.Controls.Add(this.BTExecute);
		    this.panel2.Controls.Add(this.groupBox5);
		    this.panel2.Controls.Add(this.CBTableName);
		    this.panel2.Controls.Add(this.BTAddQuery);
		    this.panel2.Controls.Add(this.groupBox4);
		    this.panel2.Controls.Add(this.groupBox3);
		    this.panel2.Controls.Add(this.groupBox2);
		    this.panel2.Controls.Add(this.groupBox1);
		    this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.panel2.Location = new System.Drawing.Point(0, 0);
		    this.panel2.Name = "panel2";
		    this.panel2.Size = new System.Drawing.Size(599, 562);
		    this.panel2.TabIndex = 1;
		    this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
		    // 
		    // BTFolder
		    // 
		    this.BTFolder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BTFolder.BackgroundImage")));
		    this.BTFolder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
		    this.BTFolder.Location = new System.Drawing.Point(523, 2);
		    this.BTFolder.Name = "BTFolder";
		    this.BTFolder.Size = new System.Drawing.Size(46, 46);
		    this.BTFolder.TabIndex = 14;
		    this.BTFolder.UseVisualStyleBackColor = true;
		    this.BTFolder.Click += new System.EventHandler(this.BTFolder_Click);
		    // 
		    // BTExecute
		    // 
		    this.BTExecute.BackColor = System.Drawing.SystemColors.Control;
		    this.BTExecute.Location = new System.Drawing.Point(517, 132);
		    this.BTExecute.Name = "BTExecute";
		    this.BTExecute.Size = new System.Drawing.Size(60, 24);
		    this.BTExecute.TabIndex = 13;
		    this.BTExecute.Text = "Execute";
		    this.BTExecute.UseVisualStyleBackColor = true;
		    this.BTExecute.Visible = false;
		    this.BTExecute.Click += new System.EventHandler(this.BTExecute_Click);
		    // 
		    // groupBox5
		    // 
		    this.groupBox5.BackColor = System.Drawing.SystemColors.Control;
		    this.groupBox5.Controls.Add(this.panel3);
		    this.groupBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.groupBox5.Location = new System.Drawing.Point(2, 162);
		    this.groupBox5.Name = "groupBox5";
		    this.groupBox5.Size = new System.Drawing.Size(596, 256);
		    this.groupBox5.TabIndex = 12;
		    this.groupBox5.TabStop = false;
		    this.groupBox5.Text = " Optional Filters";
		    // 
		    // panel3
		    // 
		    this.panel3.Controls.Add(this.panel4);
		    this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.panel3.Location = new System.Drawing.Point(3, 17);
		    this.panel3.Name = "panel3";
		    this.panel3.Size = new System.Drawing.Size(590, 236);
		    this.panel3.TabIndex = 0;
		    // 
		    // panel4
		    // 
		    this.panel4.BackColor = System.Drawing.SystemColors.Control;
		    this.panel4.Controls.Add(this.LBLine0);
		    this.panel4.Controls.Add(this.LBLine6);
		    this.panel4.Controls.Add(this.LBLine5);
		    this.panel4.Controls.Add(this.LBLine4);
		    this.panel4.Controls.Add(this.LBLine3);
		    this.panel4.Controls.Add(this.LBLine2);
		    this.panel4.Controls.Add(this.LBLine1);
		    this.panel4.Controls.Add(this.LBF8);
		    this.panel4.Controls.Add(this.CBFilter8);
		    this.panel4.Controls.Add(this.TBFilterName8);
		    this.panel4.Controls.Add(this.BTSetup);
		    this.panel4.Controls.Add(this.LBF7);
		    this.panel4.Controls.Add(this.CBFilter7);
		    this.panel4.Controls.Add(this.TBFilterName7);
		    this.panel4.Controls.Add(this.LBF6);
		    this.panel4.Controls.Add(this.CBFilter6);
		    this.panel4.Controls.Add(this.TBFilterName6);
		    this.panel4.Controls.Add(this.LBF5);
		    this.panel4.Controls.Add(this.CBFilter5);
		    this.panel4.Controls.Add(this.TBFilterName5);
		    this.panel4.Controls.Add(this.LBF4);
		    this.panel4.Controls.Add(this.CBFilter4);
		    this.panel4.Controls.Add(this.TBFilterName4);
		    this.panel4.Controls.Add(this.LBF3);
		    this.panel4.Controls.Add(this.CBFilter3);
		    this.panel4.Controls.Add(this.TBFilterName3);
		    this.panel4.Controls.Add(this.LBF2);
		    this.panel4.Controls.Add(this.CBFilter2);
		    this.panel4.Controls.Add(this.TBFilterName2);
		    this.panel4.Controls.Add(this.LBF1);
		    this.panel4.Controls.Add(this.label13);
		    this.panel4.Controls.Add(this.CBFilter1);
		    this.panel4.Controls.Add(this.TBFilterName1);
		    this.panel4.Controls.Add(this.label16);
		    this.panel4.Location = new System.Drawing.Point(0, 0);
		    this.panel4.Name = "panel4";
		    this.panel4.Size = new System.Drawing.Size(594, 233);
		    this.panel4.TabIndex = 22;
		    // 
		    // LBLine0
		    // 
		    this.LBLine0.BackColor = System.Drawing.Color.Black;
		    this.LBLine0.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		    this.LBLine0.Location = new System.Drawing.Point(102, 22);
		    this.LBLine0.Name = "LBLine0";
		    this.LBLine0.Size = new System.Drawing.Size(400, 2);
		    this.LBLine0.TabIndex = 68;
		    this.LBLine0.Text = " ";
		    // 
		    // LBLine6
		    // 
		    this.LBLine6.BackColor = System.Drawing.Color.Black;
		    this.LBLine6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		    this.LBLine6.Location = new System.Drawing.Point(102, 210);
		    this.LBLine6.Name = "LBLine6";
		    this.LBLine6.Size = new System.Drawing.Size(400, 2);
		    this.LBLine6.TabIndex = 67;
		    this.LBLine6.Text = " ";
		    // 
		    // LBLine5
		    // 
		    this.LBLine5.BackColor = System.Drawing.Color.Black;
		    this.LBLine5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		    this.LBLine5.Location = new System.Drawing.Point(102, 178);
		    this.LBLine5.Name = "LBLine5";
		    this.LBLine5.Size = new System.Drawing.Size(400, 2);
		    this.LBLine5.TabIndex = 66;
		    this.LBLine5.Text = " ";
		    // 
		    // LBLine4
		    // 
		    this.LBLine4.BackColor = System.Drawing.Color.Black;
		    this.LBLine4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		    this.LBLine4.Location = new System.Drawing.Point(102, 147);
		    this.LBLine4.Name = "LBLine4";
		    this.LBLine4.Size = new System.Drawing.Size(400, 2);
		    this.LBLine4.TabIndex = 65;
		    this.LBLine4.Text = " ";
		    // 
		    // LBLine3
		    // 
		    this.LBLine3.BackColor = System.Drawing.Color.Black;
		    this.LBLine3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		    this.LBLine3.Location = new System.Drawing.Point(102, 115);
		    this.LBLine3.Name = "LBLine3";
		    this.LBLine3.Size = new System.Drawing.Size(400, 2);
		    this.LBLine3.TabIndex = 64;
		    this.LBLine3.Text = " ";
		    // 
		    // LBLine2
		    // 
		    this.LBLine2.BackColor = System.Drawing.Color.Black;
		    this.LBLine2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		    this.LBLine2.Location = new System.Drawing.Point(102, 86);
		    this.LBLine2.Name = "LBLine2";
		    this.LBLine2.Size = new System.Drawing.Size(400, 2);
		    this.LBLine2.TabIndex = 63;
		    this.LBLine2.Text = " ";
		    // 
		    // LBLine1
		    // 
		    this.LBLine1.BackColor = System.Drawing.Color.Black;
		    this.LBLine1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
		    this.LBLine1.Location = new System.Drawing.Point(102, 54);
		    this.LBLine1.Name = "LBLine1";
		    this.LBLine1.Size = new System.Drawing.Size(400, 2);
		    this.LBLine1.TabIndex = 62;
		    this.LBLine1.Text = " ";
		    // 
		    // LBF8
		    // 
		    this.LBF8.AutoEllipsis = true;
		    this.LBF8.Location = new System.Drawing.Point(515, 163);
		    this.LBF8.Name = "LBF8";
		    this.LBF8.Size = new System.Drawing.Size(16, 13);
		    this.LBF8.TabIndex = 52;
		    this.LBF8.Text = "8";
		    this.LBF8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		    this.LBF8.Visible = false;
		    // 
		    // CBFilter8
		    // 
		    this.CBFilter8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.CBFilter8.FormattingEnabled = true;
		    this.CBFilter8.Location = new System.Drawing.Point(535, 160);
		    this.CBFilter8.Name = "CBFilter8";
		    this.CBFilter8.Size = new System.Drawing.Size(37, 23);
		    this.CBFilter8.TabIndex = 51;
		    this.CBFilter8.Visible = false;
		    // 
		    // TBFilterName8
		    // 
		    this.TBFilterName8.AcceptsReturn = true;
		    this.TBFilterName8.BackColor = System.Drawing.Color.LightGray;
		    this.TBFilterName8.Location = new System.Drawing.Point(520, 192);
		    this.TBFilterName8.Name = "TBFilterName8";
		    this.TBFilterName8.ReadOnly = true;
		    this.TBFilterName8.Size = new System.Drawing.Size(23, 21);
		    this.TBFilterName8.TabIndex = 50;
		    this.TBFilterName8.Visible = false;
		    // 
		    // BTSetup
		    // 
		    this.BTSetup.Location = new System.Drawing.Point(11, 9);
		    this.BTSetup.Name = "BTSetup";
		    this.BTSetup.Size = new System.Drawing.Size(52, 26);
		    this.BTSetup.TabIndex = 47;
		    this.BTSetup.Text = "Setup";
		    this.BTSetup.UseVisualStyleBackColor = true;
		    this.BTSetup.Click += new System.EventHandler(this.BTSetup_Click);
		    // 
		    // LBF7
		    // 
		    this.LBF7.Location = new System.Drawing.Point(515, 136);
		    this.LBF7.Name = "LBF7";
		    this.LBF7.Size = new System.Drawing.Size(16, 13);
		    this.LBF7.TabIndex = 37;
		    this.LBF7.Text = "7";
		    this.LBF7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		    this.LBF7.Visible = false;
		    // 
		    // CBFilter7
		    // 
		    this.CBFilter7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.CBFilter7.FormattingEnabled = true;
		    this.CBFilter7.Location = new System.Drawing.Point(535, 134);
		    this.CBFilter7.Name = "CBFilter7";
		    this.CBFilter7.Size = new System.Drawing.Size(37, 23);
		    this.CBFilter7.TabIndex = 36;
		    this.CBFilter7.Visible = false;
		    this.CBFilter7.SelectedIndexChanged += new System.EventHandler(this.CBFilter1_SelectedIndexChanged);
		    // 
		    // TBFilterName7
		    // 
		    this.TBFilterName7.BackColor = System.Drawing.Color.LightGray;
		    this.TBFilterName7.Location = new System.Drawing.Point(549, 193);
		    this.TBFilterName7.Name = "TBFilterName7";
		    this.TBFilterName7.ReadOnly = true;
		    this.TBFilterName7.Size = new System.Drawing.Size(23, 21);
		    this.TBFilterName7.TabIndex = 35;
		    this.TBFilterName7.Visible = false;
		    // 
		    // LBF6
		    // 
		    this.LBF6.Location = new System.Drawing.Point(273, 193);
		    this.LBF6.Name = "LBF6";
		    this.LBF6.Size = new System.Drawing.Size(16, 13);
		    this.LBF6.TabIndex = 34;
		    this.LBF6.Text = "6.";
		    this.LBF6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		    this.LBF6.Click += new System.EventHandler(this.LBF6_Click);
		    // 
		    // CBFilter6
		    // 
		    this.CBFilter6.BackColor = System.Drawing.SystemColors.Window;
		    this.CBFilter6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.CBFilter6.FormattingEnabled = true;
		    this.CBFilter6.Location = new System.Drawing.Point(314, 188);
		    this.CBFilter6.Name = "CBFilter6";
		    this.CBFilter6.Size = new System.Drawing.Size(156, 23);
		    this.CBFilter6.TabIndex = 33;
		    this.CBFilter6.SelectedIndexChanged += new System.EventHandler(this.CBFilter1_SelectedIndexChanged);
		    // 
		    // TBFilterName6
		    // 
		    this.TBFilterName6.AcceptsReturn = true;
		    this.TBFilterName6.BackColor = System.Drawing.SystemColors.Window;
		    this.TBFilterName6.Location = new System.Drawing.Point(146, 188);
		    this.TBFilterName6.Name = "TBFilterName6";
		    this.TBFilterName6.ReadOnly = true;
		    this.TBFilterName6.Size = new System.Drawing.Size(100, 21);
		    this.TBFilterName6.TabIndex = 32;
		    this.TBFilterName6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		    this.TBFilterName6.TextChanged += new System.EventHandler(this.TBFilterName6_TextChanged);
		    // 
		    // LBF5
		    // 
		    this.LBF5.Location = new System.Drawing.Point(273, 159);
		    this.LBF5.Name = "LBF5";
		    this.LBF5.Size = new System.Drawing.Size(16, 13);
		    this.LBF5.TabIndex = 31;
		    this.LBF5.Text = "5.";
		    this.LBF5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		    // 
		    // CBFilter5
		    // 
		    this.CBFilter5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.CBFilter5.FormattingEnabled = true;
		    this.CBFilter5.Location = new System.Drawing.Point(314, 156);
		    this.CBFilter5.Name = "CBFilter5";
		    this.CBFilter5.Size = new System.Drawing.Size(156, 23);
		    this.CBFilter5.TabIndex = 30;
		    this.CBFilter5.SelectedIndexChanged += new System.EventHandler(this.CBFilter1_SelectedIndexChanged);
		    // 
		    // TBFilterName5
		    // 
		    this.TBFilterName5.BackColor = System.Drawing.SystemColors.Window;
		    this.TBFilterName5.Location = new System.Drawing.Point(146, 156);
		    this.TBFilterName5.Name = "TBFilterName5";
		    this.TBFilterName5.ReadOnly = true;
		    this.TBFilterName5.Size = new System.Drawing.Size(100, 21);
		    this.TBFilterName5.TabIndex = 29;
		    this.TBFilterName5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		    // 
		    // LBF4
		    // 
		    this.LBF4.AutoSize = true;
		    this.LBF4.Location = new System.Drawing.Point(273, 129);
		    this.LBF4.Name = "LBF4";
		    this.LBF4.Size = new System.Drawing.Size(17, 15);
		    this.LBF4.TabIndex = 28;
		    this.LBF4.Text = "4.";
		    this.LBF4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		    // 
		    // CBFilter4
		    // 
		    this.CBFilter4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.CBFilter4.FormattingEnabled = true;
		    this.CBFilter4.Location = new System.Drawing.Point(314, 125);
		    this.CBFilter4.Name = "CBFilter4";
		    this.CBFilter4.Size = new System.Drawing.Size(156, 23);
		    this.CBFilter4.TabIndex = 27;
		    this.CBFilter4.SelectedIndexChanged += new System.EventHandler(this.CBFilter1_SelectedIndexChanged);
		    // 
		    // TBFilterName4
		    // 
		    this.TBFilterName4.BackColor = System.Drawing.SystemColors.Window;
		    this.TBFilterName4.Location = new System.Drawing.Point(146, 125);
		    this.TBFilterName4.Name = "TBFilterName4";
		    this.TBFilterName4.ReadOnly = true;
		    this.TBFilterName4.Size = new System.Drawing.Size(100, 21);
		    this.TBFilterName4.TabIndex = 26;
		    this.TBFilterName4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		    // 
		    // LBF3
		    // 
		    this.LBF3.AutoSize = true;
		    this.LBF3.Location = new System.Drawing.Point(273, 96);
		    this.LBF3.Name = "LBF3";
		    this.LBF3.Size = new System.Drawing.Size(17, 15);
		    this.LBF3.TabIndex = 25;
		    this.LBF3.Text = "3.";
		    this.LBF3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		    // 
		    // CBFilter3
		    // 
		    this.CBFilter3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.CBFilter3.FormattingEnabled = true;
		    this.CBFilter3.Location = new System.Drawing.Point(314, 94);
		    this.CBFilter3.Name = "CBFilter3";
		    this.CBFilter3.Size = new System.Drawing.Size(156, 23);
		    this.CBFilter3.TabIndex = 24;
		    this.CBFilter3.SelectedIndexChanged += new System.EventHandler(this.CBFilter1_SelectedIndexChanged);
		    // 
		    // TBFilterName3
		    // 
		    this.TBFilterName3.AcceptsReturn = true;
		    this.TBFilterName3.BackColor = System.Drawing.SystemColors.Window;
		    this.TBFilterName3.Location = new System.Drawing.Point(146, 93);
		    this.TBFilterName3.Name = "TBFilterName3";
		    this.TBFilterName3.ReadOnly = true;
		    this.TBFilterName3.Size = new System.Drawing.Size(100, 21);
		    this.TBFilterName3.TabIndex = 23;
		    this.TBFilterName3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		    // 
		    // LBF2
		    // 
		    this.LBF2.AutoSize = true;
		    this.LBF2.Location = new System.Drawing.Point(273, 66);
		    this.LBF2.Name = "LBF2";
		    this.LBF2.Size = new System.Drawing.Size(17, 15);
		    this.LBF2.TabIndex = 22;
		    this.LBF2.Text = "2.";
		    this.LBF2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		    // 
		    // CBFilter2
		    // 
		    this.CBFilter2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.CBFilter2.FormattingEnabled = true;
		    this.CBFilter2.Location = new System.Drawing.Point(314, 65);
		    this.CBFilter2.Name = "CBFilter2";
		    this.CBFilter2.Size = new System.Drawing.Size(156, 23);
		    this.CBFilter2.TabIndex = 21;
		    this.CBFilter2.SelectedIndexChanged += new System.EventHandler(this.CBFilter1_SelectedIndexChanged);
		    // 
		    // TBFilterName2
		    // 
		    this.TBFilterName2.AcceptsReturn = true;
		    this.TBFilterName2.BackColor = System.Drawing.SystemColors.Window;
		    this.TBFilterName2.Location = new System.Drawing.Point(146, 64);
		    this.TBFilterName2.Name = "TBFilterName2";
		    this.TBFilterName2.ReadOnly = true;
		    this.TBFilterName2.Size = new System.Drawing.Size(100, 21);
		    this.TBFilterName2.TabIndex = 20;
		    this.TBFilterName2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		    // 
		    // LBF1
		    // 
		    this.LBF1.AutoSize = true;
		    this.LBF1.Location = new System.Drawing.Point(273, 35);
		    this.LBF1.Name = "LBF1";
		    this.LBF1.Size = new System.Drawing.Size(17, 15);
		    this.LBF1.TabIndex = 19;
		    this.LBF1.Text = "1.";
		    this.LBF1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		    // 
		    // label13
		    // 
		    this.label13.AutoSize = true;
		    this.label13.Location = new System.Drawing.Point(342, 9);
		    this.label13.Name = "label13";
		    this.label13.Size = new System.Drawing.Size(34, 15);
		    this.label13.TabIndex = 18;
		    this.label13.Text = "Filter";
		    this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		    // 
		    // CBFilter1
		    // 
		    this.CBFilter1.BackColor = System.Drawing.SystemColors.Window;
		    this.CBFilter1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.CBFilter1.FormattingEnabled = true;
		    this.CBFilter1.Location = new System.Drawing.Point(314, 33);
		    this.CBFilter1.Name = "CBFilter1";
		    this.CBFilter1.Size = new System.Drawing.Size(156, 23);
		    this.CBFilter1.TabIndex = 17;
		    this.CBFilter1.SelectedIndexChanged += new System.EventHandler(this.CBFilter1_SelectedIndexChanged);
		    // 
		    // TBFilterName1
		    // 
		    this.TBFilterName1.BackColor = System.Drawing.SystemColors.Window;
		    this.TBFilterName1.Location = new System.Drawing.Point(146, 32);
		    this.TBFilterName1.Name = "TBFilterName1";
		    this.TBFilterName1.ReadOnly = true;
		    this.TBFilterName1.Size = new System.Drawing.Size(100, 21);
		    this.TBFilterName1.TabIndex = 16;
		    this.TBFilterName1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
		    // 
		    // label16
		    // 
		    this.label16.AutoSize = true;
		    this.label16.Location = new System.Drawing.Point(178, 9);
		    this.label16.Name = "label16";
		    this.label16.Size = new System.Drawing.Size(71, 15);
		    this.label16.TabIndex = 15;
		    this.label16.Text = "Filter Name";
		    this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		    // 
		    // CBTableName
		    // 
		    this.CBTableName.FormattingEnabled = true;
		    this.CBTableName.Location = new System.Drawing.Point(143, 132);
		    this.CBTableName.Name = "CBTableName";
		    this.CBTableName.Size = new System.Drawing.Size(317, 21);
		    this.CBTableName.TabIndex = 11;
		    this.CBTableName.SelectedIndexChanged += new System.EventHandler(this.CBTableName_SelectedIndexChanged);
		    // 
		    // BTAddQuery
		    // 
		    this.BTAddQuery.BackColor = System.Drawing.SystemColors.Control;
		    this.BTAddQuery.Location = new System.Drawing.Point(466, 132);
		    this.BTAddQuery.Name = "BTAddQuery";
		    this.BTAddQuery.Size = new System.Drawing.Size(41, 24);
		    this.BTAddQuery.TabIndex = 10;
		    this.BTAddQuery.Text = "Build";
		    this.BTAddQuery.UseVisualStyleBackColor = true;
		    this.BTAddQuery.Visible = false;
		    this.BTAddQuery.Click += new System.EventHandler(this.BTAddQuery_Click);
		    // 
		    // groupBox4
		    // 
		    this.groupBox4.BackColor = System.Drawing.SystemColors.Control;
		    this.groupBox4.Controls.Add(this.LBColumns);
		    this.groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.groupBox4.Location = new System.Drawing.Point(400, 424);
		    this.groupBox4.Name = "groupBox4";
		    this.groupBox4.Size = new System.Drawing.Size(199, 138);
		    this.groupBox4.TabIndex = 7;
		    this.groupBox4.TabStop = false;
		    this.groupBox4.Text = "Select the columns to import";
		    // 
		    // LBColumns
		    // 
		    this.LBColumns.BackColor = System.Drawing.SystemColors.Window;
		    this.LBColumns.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.LBColumns.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.LBColumns.FormattingEnabled = true;
		    this.LBColumns.Location = new System.Drawing.Point(3, 17);
		    this.LBColumns.Name = "LBColumns";
		    this.LBColumns.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
		    this.LBColumns.Size = new System.Drawing.Size(193, 108);
		    this.LBColumns.Sorted = true;
		    this.LBColumns.TabIndex = 4;
		    // 
		    // groupBox3
		    // 
		    this.groupBox3.BackColor = System.Drawing.SystemColors.Control;
		    this.groupBox3.Controls.Add(this.LBImportRecords);
		    this.groupBox3.Controls.Add(this.LBRecords);
		    this.groupBox3.Controls.Add(this.LBMaxDate);
		    this.groupBox3.Controls.Add(this.LBMinDate);
		    this.groupBox3.Controls.Add(this.DTPMaxDate);
		    this.groupBox3.Controls.Add(this.DTPMinDate);
		    this.groupBox3.Controls.Add(this.label7);
		    this.groupBox3.Controls.Add(this.label6);
		    this.groupBox3.Controls.Add(this.label2);
		    this.groupBox3.Controls.Add(this.label5);
		    this.groupBox3.Controls.Add(this.label4);
		    this.groupBox3.Controls.Add(this.label3);
		    this.groupBox3.Controls.Add(this.label1);
		    this.groupBox3.Controls.Add(this.CBDateFields);
		    this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.groupBox3.Location = new System.Drawing.Point(2, 424);
		    this.groupBox3.Name = "groupBox3";
		    this.groupBox3.Size = new System.Drawing.Size(399, 138);
		    this.groupBox3.TabIndex = 6;
		    this.groupBox3.TabStop = false;
		    this.groupBox3.Text = " Available Dates";
		    // 
		    // LBImportRecords
		    // 
		    this.LBImportRecords.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.LBImportRecords.ForeColor = System.Drawing.Color.Black;
		    this.LBImportRecords.Location = new System.Drawing.Point(279, 110);
		    this.LBImportRecords.Name = "LBImportRecords";
		    this.LBImportRecords.Size = new System.Drawing.Size(113, 15);
		    this.LBImportRecords.TabIndex = 23;
		    this.LBImportRecords.Text = "            ";
		    this.LBImportRecords.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		    this.LBImportRecords.Click += new System.EventHandler(this.LBImportRecords_Click);
		    // 
		    // LBRecords
		    // 
		    this.LBRecords.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.LBRecords.ForeColor = System.Drawing.Color.Black;
		    this.LBRecords.Location = new System.Drawing.Point(279, 69);
		    this.LBRecords.Name = "LBRecords";
		    this.LBRecords.Size = new System.Drawing.Size(113, 15);
		    this.LBRecords.TabIndex = 22;
		    this.LBRecords.Text = "            ";
		    this.LBRecords.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		    // 
		    // LBMaxDate
		    // 
		    this.LBMaxDate.AutoSize = true;
		    this.LBMaxDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.LBMaxDate.ForeColor = System.Drawing.Color.Black;
		    this.LBMaxDate.Location = new System.Drawing.Point(151, 71);
		    this.LBMaxDate.Name = "LBMaxDate";
		    this.LBMaxDate.Size = new System.Drawing.Size(79, 15);
		    this.LBMaxDate.TabIndex = 21;
		    this.LBMaxDate.Text = "02/09/2000";
		    // 
		    // LBMinDate
		    // 
		    this.LBMinDate.AutoSize = true;
		    this.LBMinDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.LBMinDate.ForeColor = System.Drawing.Color.Black;
		    this.LBMinDate.Location = new System.Drawing.Point(13, 69);
		    this.LBMinDate.Name = "LBMinDate";
		    this.LBMinDate.Size = new System.Drawing.Size(79, 15);
		    this.LBMinDate.TabIndex = 20;
		    this.LBMinDate.Text = "02/09/2000";
		    // 
		    // DTPMaxDate
		    // 
		    this.DTPMaxDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
		    this.DTPMaxDate.Location = new System.Drawing.Point(153, 111);
		    this.DTPMaxDate.Name = "DTPMaxDate";
		    this.DTPMaxDate.Size = new System.Drawing.Size(88, 21);
		    this.DTPMaxDate.TabIndex = 19;
		    this.DTPMaxDate.Value = new System.DateTime(2008, 2, 8, 0, 0, 0, 0);
		    this.DTPMaxDate.ValueChanged += new System.EventHandler(this.DTPMinDate_ValueChanged);
		    // 
		    // DTPMinDate
		    // 
		    this.DTPMinDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
		    this.DTPMinDate.Location = new System.Drawing.Point(16, 111);
		    this.DTPMinDate.Name = "DTPMinDate";
		    this.DTPMinDate.Size = new System.Drawing.Size(88, 21);
		    this.DTPMinDate.TabIndex = 18;
		    this.DTPMinDate.Value = new System.DateTime(2008, 2, 8, 0, 0, 0, 0);
		    this.DTPMinDate.ValueChanged += new System.EventHandler(this.DTPMinDate_ValueChanged);
		    // 
		    // label7
		    // 
		    this.label7.ForeColor = System.Drawing.Color.Black;
		    this.label7.Location = new System.Drawing.Point(291, 92);
		    this.label7.Name = "label7";
		    this.label7.Size = new System.Drawing.Size(111, 15);
		    this.label7.TabIndex = 15;
		    this.label7.Text = "Selected records";
		    this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		    // 
		    // label6
		    // 
		    this.label6.ForeColor = System.Drawing.Color.Black;
		    this.label6.Location = new System.Drawing.Point(151, 92);
		    this.label6.Name = "label6";
		    this.label6.Size = new System.Drawing.Size(111, 17);
		    this.label6.TabIndex = 13;
		    this.label6.Text = "Selected Last Date";
		    this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		    // 
		    // label2
		    // 
		    this.label2.ForeColor = System.Drawing.Color.Black;
		    this.label2.Location = new System.Drawing.Point(13, 92);
		    this.label2.Name = "label2";
		    this.label2.Size = new System.Drawing.Size(110, 17);
		    this.label2.TabIndex = 11;
		    this.label2.Text = "Selected First Date";
		    this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		    // 
		    // label5
		    // 
		    this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.label5.ForeColor = System.Drawing.Color.Black;
		    this.label5.Location = new System.Drawing.Point(291, 52);
		    this.label5.Name = "label5";
		    this.label5.Size = new System.Drawing.Size(110, 17);
		    this.label5.TabIndex = 9;
		    this.label5.Text = "Available records";
		    this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		    // 
		    // label4
		    // 
		    this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.label4.ForeColor = System.Drawing.Color.Black;
		    this.label4.Location = new System.Drawing.Point(151, 52);
		    this.label4.Name = "label4";
		    this.label4.Size = new System.Drawing.Size(111, 19);
		    this.label4.TabIndex = 8;
		    this.label4.Text = "Available Last Date";
		    this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		    // 
		    // label3
		    // 
		    this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.label3.ForeColor = System.Drawing.Color.Black;
		    this.label3.Location = new System.Drawing.Point(13, 52);
		    this.label3.Name = "label3";
		    this.label3.Size = new System.Drawing.Size(124, 17);
		    this.label3.TabIndex = 3;
		    this.label3.Text = "Available First Date";
		    this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		    // 
		    // label1
		    // 
		    this.label1.AutoSize = true;
		    this.label1.ForeColor = System.Drawing.Color.Black;
		    this.label1.Location = new System.Drawing.Point(101, 12);
		    this.label1.Name = "label1";
		    this.label1.Size = new System.Drawing.Size(209, 15);
		    this.label1.TabIndex = 1;
		    this.label1.Text = "Select a date field from the data table";
		    // 
		    // CBDateFields
		    // 
		    this.CBDateFields.BackColor = System.Drawing.SystemColors.Window;
		    this.CBDateFields.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.CBDateFields.FormattingEnabled = true;
		    this.CBDateFields.Location = new System.Drawing.Point(143, 30);
		    this.CBDateFields.Name = "CBDateFields";
		    this.CBDateFields.Size = new System.Drawing.Size(125, 23);
		    this.CBDateFields.TabIndex = 0;
		    // 
		    // groupBox2
		    // 
		    this.groupBox2.BackColor = System.Drawing.SystemColors.Control;
		    this.groupBox2.Controls.Add(this.TBMapDescription);
		    this.groupBox2.Controls.Add(this.TBSQLText);
		    this.groupBox2.Controls.Add(this.listBox1);
		    this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.groupBox2.Location = new System.Drawing.Point(3, 33);
		    this.groupBox2.Name = "groupBox2";
		    this.groupBox2.Size = new System.Drawing.Size(595, 123);
		    this.groupBox2.TabIndex = 5;
		    this.groupBox2.TabStop = false;
		    this.groupBox2.Text = "    Select a data table";
		    // 
		    // TBMapDescription
		    // 
		    this.TBMapDescription.Location = new System.Drawing.Point(10, 102);
		    this.TBMapDescription.Multiline = true;
		    this.TBMapDescription.Name = "TBMapDescription";
		    this.TBMapDescription.ReadOnly = true;
		    this.TBMapDescription.Size = new System.Drawing.Size(100, 20);
		    this.TBMapDescription.TabIndex = 4;
		    this.TBMapDescription.Visible = false;
		    // 
		    // TBSQLText
		    // 
		    this.TBSQLText.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
		    this.TBSQLText.ForeColor = System.Drawing.SystemColors.ControlText;
		    this.TBSQLText.Location = new System.Drawing.Point(3, 17);
		    this.TBSQLText.Multiline = true;
		    this.TBSQLText.Name = "TBSQLText";
		    this.TBSQLText.Size = new System.Drawing.Size(589, 65);
		    this.TBSQLText.TabIndex = 3;
		    this.TBSQLText.Visible = false;
		    this.TBSQLText.TextChanged += new System.EventHandler(this.TBSQLText_TextChanged);
		    // 
		    // listBox1
		    // 
		    this.listBox1.BackColor = System.Drawing.Color.White;
		    this.listBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.listBox1.FormattingEnabled = true;
		    this.listBox1.ItemHeight = 15;
		    this.listBox1.Location = new System.Drawing.Point(3, 17);
		    this.listBox1.Name = "listBox1";
		    this.listBox1.Size = new System.Drawing.Size(589, 64);
		    this.listBox1.Sorted = true;
		    this.listBox1.TabIndex = 2;
		    this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
		    // 
		    // groupBox1
		    // 
		    this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
		    this.groupBox1.Controls.Add(this.RBUserQuery);
		    this.groupBox1.Controls.Add(this.RBUseTable);
		    this.groupBox1.Location = new System.Drawing.Point(143, 3);
		    this.groupBox1.Name = "groupBox1";
		    this.groupBox1.Size = new System.Drawing.Size(354, 34);
		    this.groupBox1.TabIndex = 0;
		    this.groupBox1.TabStop = false;
		    // 
		    // RBUserQuery
		    // 
		    this.RBUserQuery.AutoSize = true;
		    this.RBUserQuery.Location = new System.Drawing.Point(182, 10);
		    this.RBUserQuery.Name = "RBUserQuery";
		    this.RBUserQuery.Size = new System.Drawing.Size(105, 17);
		    this.RBUserQuery.TabIndex = 1;
		    this.RBUserQuery.Text = "Enter SQL Query";
		    this.RBUserQuery.UseVisualStyleBackColor = true;
		    this.RBUserQuery.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
		    // 
		    // RBUseTable
		    // 
		    this.RBUseTable.AutoSize = true;
		    this.RBUseTable.BackColor = System.Drawing.Color.Transparent;
		    this.RBUseTable.Checked = true;
		    this.RBUseTable.Location = new System.Drawing.Point(43, 10);
		    this.RBUseTable.Name = "RBUseTable";
		    this.RBUseTable.Size = new System.Drawing.Size(95, 17);
		    this.RBUseTable.TabIndex = 0;
		    this.RBUseTable.TabStop = true;
		    this.RBUseTable.Text = "Select by table";
		    this.RBUseTable.UseVisualStyleBackColor = false;
		    this.RBUseTable.CheckedChanged += new System.EventHandler(this.RBUseTable_CheckedChanged);
		    // 
		    // ODBCTableForm
		    // 
		    this.AcceptButton = this.BTImport;
		    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.CancelButton = this.BTCancel;
		    this.ClientSize = new System.Drawing.Size(599, 608);
		    this.Controls.Add(this.panel2);
		    this.Controls.Add(this.panel1);
		    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
		    this.KeyPreview = true;
		    this.MaximizeBox = false;
		    this.MinimizeBox = false;
		    this.Name = "ODBCTableForm";
		    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		    this.Text = "Import Selection";
		    this.Load += new System.EventHandler(this.ODBCTableForm_Load);
		    this.Shown += new System.EventHandler(this.ODBCTableForm_Shown);
		    this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ODBCTableForm_FormClosed);
		    this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ODBCTableForm_KeyUp);
		    this.panel1.ResumeLayout(false);
		    this.panel2.ResumeLayout(false);
		    this.groupBox5.ResumeLayout(false);
		    this.panel3.ResumeLayout(false);
		    this.panel4.ResumeLayout(false);
		    this.panel4.PerformLayout();
		    this.groupBox4.ResumeLayout(false);
		    this.groupBox3.ResumeLayout(false);
		    this.groupBox3.PerformLayout();
		    this.groupBox2.ResumeLayout(false);
		    this.groupBox2.PerformLayout();
		    this.groupBox1.ResumeLayout(false);
		    this.groupBox1.PerformLayout();
		    this.ResumeLayout(false);
		}
        #endregion
        #endregion
       
        private void BTCancel_Click(object sender, EventArgs e)
		{
			Close();
		}
		/// <summary>
		/// Preview stays disabled during the import and is enabled again even when DoImport returns
		/// early.
		/// </summary>
		private void BTImport_Click(object sender, EventArgs e)
		{
			button1.Enabled = false;

			DoImport();

			button1.Enabled = true;
		}

		/// <summary>
		/// Handles both pickers. Without a table in CBTableName, bUpdateControls is cleared for
		/// this one count so that CheckDateRecords runs, then set back to true.
		/// </summary>
		private void DTPMinDate_ValueChanged(object sender, EventArgs e)
		{
		    if (CBTableName.Text.Length > 0)
		        CheckDateRecords(true);
		    else
		    {
		        bUpdateControls = false;
		        CheckDateRecords(false);
		        bUpdateControls = true;
		    }
		}

		/// <summary>
		/// Table mode: the filters are usable and the query controls are hidden.
		/// </summary>
		private void RBUseTable_CheckedChanged(object sender, EventArgs e)
		{
			groupBox5.Enabled = true;
			groupBox2.Height = 104;
			TBSQLText.Hide();
			groupBox2.Text = "Select a data table";
			listBox1.Show();
			BTExecute.Hide();
			CBTableName.Hide();
            BTAddQuery.Hide();
		}

		/// <summary>
		/// Query mode: the optional filters are disabled and the SQL box, the table combo and the
		/// Execute and Build buttons are shown.
		/// </summary>
		private void radioButton1_CheckedChanged(object sender, EventArgs e)
		{
			groupBox5.Enabled = false;
			groupBox2.Height = 77;
			TBSQLText.Show();
            CBTableName.Show();
			groupBox2.Text = "Enter an SQL Command and press Execute";
			listBox1.Hide();
			BTExecute.Show();
            BTAddQuery.Show();
		}

		/// <summary>
		/// The first pass lists the date fields and every column and counts the records. When a
		/// date field is found, the second pass lists only the columns that are not dates. Import
		/// and Preview are enabled only when a selected count was written.
		/// </summary>
		private void BTExecute_Click(object sender, EventArgs e)
		{
			System.Windows.Forms.Cursor oldCursor;
			UserSQLText = TBSQLText.Text;
			CBDateFields.Items.Clear();
			LBColumns.Items.Clear();
			CBDateFields.Text = "";
		
			oldCursor = System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

			ShowTableColumns(String.Empty, UserSQLText, true);

			if(CBDateFields.Text != "")
				{
				LBColumns.Items.Clear();
				ShowTableColumns(String.Empty,UserSQLText,false);
				}

			if(CBTableName.Text.Length>0)										// Filtering on the Combo box 
				{
				CheckDateRecords(true);
				}
			else
				{
				CheckDateRecords(false);
				}
			
			System.Windows.Forms.Cursor.Current = oldCursor;

			if(LBImportRecords.Text.Length>0)
				{					
				BTImport.Enabled = true;
				button1.Enabled = true;
				}						
		}

		private void panel2_Paint(object sender, PaintEventArgs e)
		{

		}

		/// <summary>
		/// Starts from an empty box each time, so the text is always rebuilt as Select * from the
		/// table, followed by Where and, when a date field is chosen, that field and the range from
		/// Utilities.MakeDateRange.
		/// </summary>
		private void BTAddQuery_Click(object sender, EventArgs e)
		{
			#region check vars
			string TableName=null;
			bool bFirst=false;
			string StrTemp=null;
			#endregion

			#region do it
			TBSQLText.Text = "";

			TableName = CBTableName.Text;

			if(TableName == "")
				return;

			if(TBSQLText.Text.IndexOf(TableName) >= 0)
				return;

			if(TBSQLText.Text.Length == 0)
				{
				bFirst = true;
				TBSQLText.Text = "Select * from ";
				}

			TBSQLText.Text = TBSQLText.Text + Utilities.EncloseString(TableName);

			if(bFirst == true)
				{
				TBSQLText.Text = TBSQLText.Text + " Where ";

				if(CBDateFields.Text.Length>0)
					{
					TBSQLText.Text = TBSQLText.Text + CBDateFields.Text;

					StrTemp = Utilities.MakeDateRange(dbType,CBDateFields.Text,LBMinDate.Text,LBMaxDate.Text);
			
					TBSQLText.Text = TBSQLText.Text + StrTemp;
					}
				}
			#endregion
		}

		private void ODBCTableForm_FormClosed(object sender, FormClosedEventArgs e)
		{
		}

		private void ODBCTableForm_Shown(object sender, EventArgs e)
		{
			
		}

		private void ODBCTableForm_Load(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Setting listBox1's index to the same table raises listBox1_SelectedIndexChanged, which
		/// loads that table's filters and columns; IndexOf gives -1, and so no selection, when the
		/// name is not listed.
		/// </summary>
		private void CBTableName_SelectedIndexChanged(object sender, EventArgs e)
		{
			
			System.Windows.Forms.Cursor oldCursor;

			CBDateFields.Items.Clear();
			CBDateFields.Text = "";
			LBColumns.Items.Clear();
			LBRecords.Text = "";
			LBImportRecords.Text = "";

			oldCursor = System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;			
		
			listBox1.SelectedIndex = listBox1.Items.IndexOf(CBTableName.Text);					

			ShowTableColumns(CBTableName.Text,String.Empty,true);

			CheckDateRecords(true);	

			System.Windows.Forms.Cursor.Current = oldCursor;
		}

		private void ODBCTableForm_KeyUp(object sender, KeyEventArgs e)
		{
			#region check for help key and show popup
				// KeyPreview is on, so F1 opens the help whichever control has focus.
				if(string.Compare(e.KeyCode.ToString(),"F1") == 0)
					ShowHelp(RunFolder);
			#endregion
		}

		private void BTSetup_Click(object sender, EventArgs e)
		{
			DoFilterSetup();
		}

		/// <summary>
		/// Any edit of the query disables Import and Preview until Execute runs it again.
		/// </summary>
		private void TBSQLText_TextChanged(object sender, EventArgs e)
		{
			BTImport.Enabled = false;
			button1.Enabled = false;
		}

		private void LBImportRecords_Click(object sender, EventArgs e)
		{

		}

		private void TBFilterName6_TextChanged(object sender, EventArgs e)
		{

		}

		private void LBF6_Click(object sender, EventArgs e)
		{

		}

		private void BTFolder_Click(object sender, EventArgs e)
		{
			// Opens the folder dialog even when maps are already listed.
			TryLoadXMLFiles(true);
		}

		private void BTHelp_Click(object sender, EventArgs e)
		{
			DSNForm.ShowODBCHelp(RunFolder);
		}

		/// <summary>
		/// Lets the caller tell after closing whether a map import or a table import was made.
		/// </summary>
		public ImportType GetImportType
		{
			get
			{
				return ImportMode;
			}
		}
	}
}
