/*
 * Exposes entry points that a host calls to run ODBC and Excel imports. Most of them show a modal
 * form, read the results that form leaves in static fields, copy those into ref strings and return
 * an integer status. ConvertXLToCSV instead reads an Excel sheet through OLE DB itself and writes
 * each row that has content as one comma-joined line. The real-time methods share static state on
 * ClassRealTimeODBC, so StartRTODBC must run before GetRealTimeODBC and GetQueryRows.
 * TestConnectionForm asks for a user name and password, appends them to a connection string, and
 * keeps the accepted pair in static fields.
 */
using System;
using System.Data;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Drawing;
using System.Data.Odbc;
using System.Collections;

namespace dNetODBC
{
    public class CdNetODBCInterface
    {
        public CdNetODBCInterface()
        {

        }

        /// <summary>
        /// Opens ODBCTableForm in ODBC mode with an empty user and password. Returns 1 when the
        /// form closes with OK, after copying the written file, SQL command and XML file name from
        /// ODBCTableForm's static fields into the ref parameters. Returns 0 otherwise, and the ref
        /// parameters keep their values.
        /// </summary>
        public int DirectODBC(int PanBackColor, int PanForeColor, string FilePath, ref string newfile, string TemplatePath,
        string szFilter, string RFolder, ref string SQLImportCommand, ref string XMLFileUsed, string Panini)
        {
            int retval;
            string ConnStr;
            string uid;
            string pwd;
            ODBCTableForm odbcForm = null;

            Application.EnableVisualStyles();
            ConnStr = ";Uid=";
            uid = string.Empty;
            pwd = string.Empty;
            odbcForm = new ODBCTableForm(ImportType.ODBC, ConnStr, FilePath, pwd, uid, TemplatePath, false, 0, RFolder, Panini);
            odbcForm.Visible = false;

            odbcForm.ShowDialog();
            if (odbcForm.DialogResult == DialogResult.OK)
            {
                // These values come from static members of ODBCTableForm, so they are whatever the
                // last OK import stored.
                newfile = string.Copy(ODBCTableForm.FileWritten);
                SQLImportCommand= string.Copy(ODBCTableForm.SQLImportCommand);
                XMLFileUsed = string.Copy(ODBCTableForm.XMLFileUsed);
                retval = 1;
            }
            else
                retval = 0;

            odbcForm.Dispose();
            return retval;
        }

        /// <summary>
        /// Returns 1 when an ODBCTableForm import succeeded, 2 when an RMSForm import succeeded,
        /// and 0 when neither did. In the first two cases newfile gets DSNForm.FileOutPath. The
        /// ODBC result is checked first, so it wins if both flags are set.
        /// </summary>
        public int TryODBC(int PanBackColor, int PanForeColor, string path, string templatePath, string szFilter, string RunFolder,
            ref string newfile)
        {
            DSNForm odbcForm = null;
            Application.EnableVisualStyles();
            odbcForm = new DSNForm(path, templatePath, szFilter, RunFolder);

            try
            {
                Module1.bDoingODBCImport = true;
                odbcForm.Visible = false;

                // Both success flags are static and outlive earlier calls, so they are cleared
                // before the dialog runs; otherwise an old success would be reported again.
                ODBCTableForm.bImportSuccess = false;
                RMSForm.bImportSuccess = false;

                odbcForm.ShowDialog();

                if (ODBCTableForm.bImportSuccess)
                {
                    newfile = string.Copy(DSNForm.FileOutPath);
                    return 1;
                }

                if (RMSForm.bImportSuccess)
                {
                    newfile = string.Copy(DSNForm.FileOutPath);
                    return 2;
                }

                return 0;
            }
            finally
            {
                // The form is disposed even when ShowDialog or the copy throws, because of the
                // finally block.
                odbcForm.Dispose();
            }
        }

        /// <summary>
        /// Works out the folder MapForm uses for its XML files, shows MapForm modally, and always
        /// returns 0 unless an exception escapes. newfile is never assigned here.
        /// </summary>
        public int SetupMappings(string path, ref string newfile, string templatePath, string szFilter,
            string RunFolder, string Panini)
        {
            RegistryKey oReg1;
            RegistryKey oReg2;
            RegistryKey oReg3;
            RegistryKey oReg4;

            int retval;
            MapForm mapform = null;

            Object oTagValue = null;
            string sTagValue = null;
            string SpecialPath = null;

            Application.EnableVisualStyles();
             //Get the registry value that points to the configuration file
            sTagValue = string.Empty;
            // CreateSubKey opens each key or creates it if it is missing, so this chain never
            // yields null. The path is Software, then the fixed vendor key, then the Panini key,
            // then Configuration, all under HKEY_CURRENT_USER.
            oReg1 = Registry.CurrentUser.CreateSubKey("Software");
            oReg2 = oReg1.CreateSubKey("EPS");
            oReg3 = oReg2.CreateSubKey(Panini);
            oReg4 = oReg3.CreateSubKey("Configuration");

            oTagValue = oReg4.GetValue("PanSys-ODBC-Xml");
            oReg4.Close();
            oReg3.Close();
            oReg2.Close();
            oReg1.Close();
            SpecialPath = string.Copy(templatePath);
            // A stored "PanSys-ODBC-Xml" value replaces templatePath and gets a trailing
            // backslash. Without that value, templatePath is used as given, with no backslash
            // added.
            if (oTagValue != null)
            {
                sTagValue = oTagValue.ToString();
                SpecialPath = string.Copy(sTagValue);
                SpecialPath += "\\";
            }
            mapform = new MapForm(path, SpecialPath, szFilter, RunFolder);
            try
            {
                Module1.bDoingODBCImport = true;
                mapform.Visible = false;

                mapform.ShowDialog();
                retval = 0;
            }
            finally
            {
                mapform.Dispose();
            }
            return retval;
        }

        /// <summary>
        /// Returns 0 after writing OutFile, or -1 if the user cancels the sheet dialog or any step
        /// throws. On an exception the message is shown in a MessageBox first.
        /// </summary>
        public int ConvertXLToCSV(string xlFile, string OutFile, int PanBackColor)
        {
            bool HasHeaderData = true;
            int retval;
            System.Data.OleDb.OleDbConnection MyConnection = null;
            DataTable worksheets;
            string SheetName;
            int X;
            string SheetTableName;
            string CellText;
            string SQLStr;
            string File;
            DataSet MyDataset = null;
            DataRow row;
            System.Collections.ArrayList Worksheets_ArrayList;
            DataTable data;
            Type datatype;
            string datatypename;
            string str;
            bool DataRowHasText;
            System.IO.StreamWriter sw;
            sw = null;
            DateTime CurDate;
            int RowCount;

            File = xlFile;
            try
            {
                MyDataset = new DataSet();

                MyConnection = new System.Data.OleDb.OleDbConnection();
                // Files ending in .xlsx (in any letter case) use the ACE provider; every other
                // extension uses Jet. HDR=No keeps the first row as data while the sheet list is
                // read. IMEX=1 sets the provider's import mode.
                if (String.Compare(System.IO.Path.GetExtension(File).ToUpper(), ".XLSX") == 0)
                    MyConnection.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + File + ";Extended Properties='Excel 12.0 Xml;HDR=No;IMEX=1;'";
                else
                    MyConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + File + ";Extended Properties='Excel 8.0;HDR=No;IMEX=1;'";
                MyConnection.Open();

                worksheets = MyConnection.GetSchema("Tables");
                MyConnection.Close();
                Worksheets_ArrayList = new System.Collections.ArrayList();
                for (X = 0; X < worksheets.Rows.Count; X++)
                {
                    // The "Tables" schema puts the catalog in column 0, the schema in column 1 and
                    // the table name in column 2. Only the name is used.
                    SheetName = worksheets.Rows[X][2].ToString();
                    // The name is cut just after the first '$'. A quote found after the first
                    // character adds a closing quote. For example, 'My Sheet$'Print_Area becomes
                    // 'My Sheet$', and Sheet1$ stays Sheet1$. A name with no '$' becomes empty.
                    SheetTableName = SheetName.Substring(0, SheetName.IndexOf("$") + 1);
                    if (SheetName.Substring(1).IndexOf("'") >= 0)
                        SheetTableName = SheetTableName + "'";
                    // A sheet is listed once, and only when XLSheetDataSize reports more than 2
                    // for it.
                    if (Worksheets_ArrayList.IndexOf(SheetTableName) < 0)
                    {
                        RowCount = Module1.XLSheetDataSize(File, "[" + SheetTableName + "]");
                        if (RowCount > 2)
                            Worksheets_ArrayList.Add(SheetTableName);
                    }
                }
                SelectExcelWorksheetForm psw = new SelectExcelWorksheetForm(Worksheets_ArrayList, PanBackColor);
                psw.ShowDialog();
                if (psw.DialogResult == DialogResult.Cancel)
                {
                    retval = -1;
                    return retval;
                }
                // SheetIndex is an index into Worksheets_ArrayList, so the dialog must return a
                // position inside that list.
                X = psw.SheetIndex;
                HasHeaderData = psw.bHasHeaderData;
                SheetName = "[" + (string)Worksheets_ArrayList[X] + "]";
                // With a header row the connection is reopened with HDR=Yes, so the first row
                // supplies column names and is not written out. Without a header the connection
                // stays closed, and Fill opens and closes it itself.
                if (HasHeaderData)
                {
                    if (String.Compare(System.IO.Path.GetExtension(File).ToUpper(), ".XLSX") == 0)
                        MyConnection.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + File + ";Extended Properties='Excel 12.0 Xml;HDR=Yes;IMEX=1;'";
                    else
                        MyConnection.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + File + ";Extended Properties='Excel 8.0;HDR=Yes;IMEX=1;'";
                    MyConnection.Open();
                }


                SQLStr = "select * from " + SheetName;
                System.Data.OleDb.OleDbDataAdapter MyCommand = new System.Data.OleDb.OleDbDataAdapter(SQLStr, MyConnection);
                MyCommand.Fill(MyDataset);
                data = MyDataset.Tables[0];

                sw = System.IO.File.CreateText(OutFile);

                // The middle row is the sample for column types. With 5 rows it is row 2. With no
                // rows, the index 0 does not exist, so this throws and the method returns -1.
                row = data.Rows[data.Rows.Count / 2];
                int iDateCells;
                iDateCells = 0;
                for (X = 0; X < data.Columns.Count; X++)
                {
                    datatype = row[X].GetType();
                    datatypename = datatype.ToString();
                    // iDateCells counts the DateTime cells in the sample row. Only when there are
                    // two or more are date cells trimmed in the loop below.
                    if (String.Compare(datatypename, "System.DateTime") == 0)
                        iDateCells++;

                }

                // Each row becomes one line of cell texts joined by commas. DataRowHasText turns
                // true as soon as any cell has text, and only those rows are written, so fully
                // blank rows are dropped.
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    str = string.Empty;
                    row = data.Rows[i];
                    DataRowHasText = false;
                    for (X = 0; X < data.Columns.Count; X++)
                    {
                        CellText = row[X].ToString();
                        datatype = row[X].GetType();
                        if (String.Compare(datatype.ToString(), "System.DateTime") == 0)
                        {
                            if (iDateCells >= 2)
                            {
                                CurDate = ((System.DateTime)row[X]);
                                // A DateTime with a year of 1920 or earlier keeps only the text
                                // after its first space, which is the time part. A later year
                                // keeps only the text before the first space, which is the date
                                // part. The split depends on the culture's DateTime.ToString
                                // format containing a space.
                                if (CurDate.Year <= 1920)
                                {
                                    CellText = CellText.Substring(CellText.IndexOf(" ") + 1);
                                }
                                else
                                    CellText = CellText.Substring(0, CellText.IndexOf(" "));
                            }
                        }
                        else
                            if (String.Compare(datatype.ToString(), "System.String") == 0)
                        {
                            if (CellText.Length > 0)
                            {
                                DataRowHasText = true;
                                str = str + CellText;
                            }
                            // String cells add their own separator and skip the shared code below.
                            // The result matches other cells: no comma after the last column.
                            if (X < (data.Columns.Count - 1))
                                str = str + ",";
                            continue;
                        }

                        if (CellText.Length > 0)
                            DataRowHasText = true;
                        str = str + CellText;
                        if (X < (data.Columns.Count - 1))
                            str = str + ",";

                    }
                    if ((str.Length != 0) && DataRowHasText)
                        sw.WriteLine("{0}", str);

                }
                sw.Close();
                MyConnection.Close();
                retval = 0;
                return retval;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                if (sw != null)
                    sw.Close();
                if (MyConnection != null)
                    MyConnection.Close();
                retval = -1;
            }
            return retval;
        }

        /// <summary>
        /// Resets the static real-time state before polling: start date and time, append mode, row
        /// count 0, and the first-time flag. It then deletes any existing QueryFile and always
        /// returns 1.
        /// </summary>
        public int StartRTODBC(string szEDate, string szETime, string QueryFile, bool bAppend)
        {
            ClassRealTimeODBC.Timestamp = System.DateTime.Now;
            ClassRealTimeODBC.QueryFile = QueryFile;
            ClassRealTimeODBC.bAppend = bAppend;
            ClassRealTimeODBC.RowCount = 0;
            ClassRealTimeODBC.bStartRealTime = true;
            ClassRealTimeODBC.IsPm = true;
            ClassRealTimeODBC.bFirstTime = true;
            ClassRealTimeODBC.lasthr = 23; //Set high to trigger new file write
            ClassRealTimeODBC.szEventStartDate = szEDate;
            ClassRealTimeODBC.szEventStartTime = szETime;
            // The hour comes from the first two characters of szETime, so the time must begin with
            // a two-digit 24-hour value. For example, "14:30" gives 14, which sets IsPm. A shorter
            // or non-numeric start throws.
            ClassRealTimeODBC.lasthr = Convert.ToInt32(ClassRealTimeODBC.szEventStartTime.Substring(0, 2));
            if (ClassRealTimeODBC.lasthr >= 12)
                ClassRealTimeODBC.IsPm = true;
            else
                ClassRealTimeODBC.IsPm = false;
            if (System.IO.File.Exists(QueryFile))
                System.IO.File.Delete(QueryFile);

            return 1;
        }

        /// <summary>
        /// Runs one query pass through a new ClassRealTimeODBC and returns its iNoOfDataFields. It
        /// then rewrites szDate and szTime from the static Timestamp as it stands after the load.
        /// </summary>
        public int GetRealTimeODBC(string TemplatePath, string XmlFileUsed, string SQLImportCommand, 
            ref string szDate, ref string szTime, int lMaxRecords)
        {
            ClassRealTimeODBC crodbc = null;
            // An empty szDate, as on the first poll, falls back to the start date and time stored
            // by StartRTODBC.
            if (szDate.Length == 0)
            {
                szDate = string.Copy(ClassRealTimeODBC.szEventStartDate);
                szTime = string.Copy(ClassRealTimeODBC.szEventStartTime);
            }

            crodbc = new ClassRealTimeODBC();
            crodbc.LoadODBCData(TemplatePath, XmlFileUsed, SQLImportCommand, szDate, szTime, lMaxRecords);

            int iNoOfDataFields = crodbc.iNoOfDataFields;

            crodbc.Dispose();

            int YearT;
            int DayT;
            int MonthT;

            YearT = ClassRealTimeODBC.Timestamp.Year;
            DayT = ClassRealTimeODBC.Timestamp.Day;
            MonthT = ClassRealTimeODBC.Timestamp.Month;
            // The date is month/day/year with no zero padding. The time uses TimeSpan formatting:
            // 9 h 5 min 3 s gives "09:05:03", and fractional seconds are added when they are not
            // zero.
            szDate = MonthT.ToString() + "/" + DayT.ToString() + "/" + YearT.ToString();
            TimeSpan TOD;
            TOD = ClassRealTimeODBC.Timestamp.TimeOfDay;
            szTime= TOD.ToString(); 

            return iNoOfDataFields;
        }

        /// <summary>
        /// Returns the static ClassRealTimeODBC.RowCount, which StartRTODBC resets to 0.
        /// </summary>
        public int GetQueryRows()
        {
            int retval;
            retval = ClassRealTimeODBC.RowCount;
            return retval;
        }

    }


    public partial class TestConnectionForm : System.Windows.Forms.Form
    {
        private DBType dbType;
        private string Connection;
        /// <summary>
        /// ID and PW are static, so the last accepted user name and password are shared by every
        /// instance and stay after the form closes.
        /// </summary>
        public static string ID;
        public static string PW;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button BTConnect;
        private System.Windows.Forms.Button BTCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TBPassword;
        private System.Windows.Forms.TextBox TBUserID;
        private System.ComponentModel.Container components;


        /// <summary>
        /// DialogResult starts as Cancel, so closing the form any way other than a successful
        /// Connect reports Cancel. If building the controls throws, the partly made form is
        /// disposed before the exception leaves.
        /// </summary>
        public TestConnectionForm(string Conn)
        {
            bool constructed = false;
            try
            {
                InitializeComponent();
                TBUserID.Focus();
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                Connection = Conn;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    base.Dispose(true);
            }

        }

        /// <summary>
        /// Builds the full string as Connection;Uid=user;Pwd=password and asks TestConnectionString
        /// whether it works. An empty base connection returns false without any attempt. On
        /// success, Connection holds the full string.
        /// </summary>
        private bool TestConnect(bool bSilent)
        {
            string SQLConn;
            bool BRet = false;
            SQLConn = Connection;
            if (SQLConn.Length > 0)
            {

                SQLConn = SQLConn + ";Uid=";
                SQLConn = SQLConn + TBUserID.Text;
                SQLConn = SQLConn + ";Pwd=";
                SQLConn = SQLConn + TBPassword.Text;
               
                BRet = TestConnectionString(SQLConn, bSilent);
                if (BRet)
                {
                 
                    Connection = SQLConn;
                }
            }
            return BRet;
        }

        /// <summary>
        /// Opens and closes a connection on the string; on failure shows the driver's message
        /// unless bSilent. Returns whether the connection opened.
        /// </summary>
        public static bool TestConnectionString(string Conn, bool bSilent)
        {
            OdbcConnection TOC = null;
            try
            {
                TOC = new OdbcConnection(Conn);
                TOC.Open();
                TOC.Close();
                return true;
            }
            catch (OdbcException myerror)
            {
                if (!bSilent)
                    MessageBox.Show(myerror.Message);
                return false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                        components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Designer layout. AcceptButton makes Enter press Connect, and CancelButton makes Escape
        /// press Cancel, which also sets DialogResult to Cancel.
        /// </summary>
        void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.BTConnect = new System.Windows.Forms.Button();
            this.BTCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.TBPassword = new System.Windows.Forms.TextBox();
            this.TBUserID = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(238)))), ((int)(((byte)(226)))));
            this.panel1.Controls.Add(this.BTConnect);
            this.panel1.Controls.Add(this.BTCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 205);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(254, 44);
            this.panel1.TabIndex = 5;
            this.panel1.TabStop = true;
            // 
            // BTConnect
            // 
            this.BTConnect.BackColor = System.Drawing.SystemColors.Control;
            this.BTConnect.Location = new System.Drawing.Point(12, 8);
            this.BTConnect.Name = "BTConnect";
            this.BTConnect.Size = new System.Drawing.Size(75, 28);
            this.BTConnect.TabIndex = 3;
            this.BTConnect.Text = "Connect";
            this.BTConnect.UseVisualStyleBackColor = true;
            this.BTConnect.Click += new System.EventHandler(this.BTConnect_Click);
            // 
            // BTCancel
            // 
            this.BTCancel.BackColor = System.Drawing.SystemColors.Control;
            this.BTCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BTCancel.Location = new System.Drawing.Point(166, 8);
            this.BTCancel.Name = "BTCancel";
            this.BTCancel.Size = new System.Drawing.Size(75, 28);
            this.BTCancel.TabIndex = 4;
            this.BTCancel.Text = "Cancel";
            this.BTCancel.UseVisualStyleBackColor = true;
            this.BTCancel.Click += new System.EventHandler(this.BTCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.TBPassword);
            this.groupBox1.Controls.Add(this.TBUserID);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(229, 176);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Login Settings";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(32, 103);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "Password";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(32, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "User Name";
            // 
            // TBPassword
            // 
            this.TBPassword.Location = new System.Drawing.Point(30, 122);
            this.TBPassword.Name = "TBPassword";
            this.TBPassword.PasswordChar = '*';
            this.TBPassword.Size = new System.Drawing.Size(167, 22);
            this.TBPassword.TabIndex = 2;
            // 
            // TBUserID
            // 
            this.TBUserID.Location = new System.Drawing.Point(30, 54);
            this.TBUserID.Name = "TBUserID";
            this.TBUserID.Size = new System.Drawing.Size(167, 22);
            this.TBUserID.TabIndex = 1;
            // 
            // TestConnectionForm
            // 
            this.AcceptButton = this.BTConnect;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.BTCancel;
            this.ClientSize = new System.Drawing.Size(254, 249);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TestConnectionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Test Connection";
            this.Load += new System.EventHandler(this.TestConnectionForm_Load);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        private void TestConnectionForm_Load(Object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Only a successful test sets DialogResult to OK, stores ID and PW, and closes the form. A
        /// failure shows a message and leaves the dialog open for another try.
        /// </summary>
        private void BTConnect_Click(Object sender, System.EventArgs e)
        {
            bool retval;
            bool silent = false;
            retval = TestConnect(silent);
            if (retval)
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                ID = TBUserID.Text;
                PW = TBPassword.Text;
                Close();
            }
            else
            {
                MessageBox.Show("Connection failed");
            }
        }

        /// <summary>
        /// The button's DialogResult property already sets Cancel, so closing here returns Cancel
        /// to the caller.
        /// </summary>
        private void BTCancel_Click(Object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
