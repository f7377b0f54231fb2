namespace dNetODBC
{
    using System;
    using System.Collections;
    using System.Data.Odbc;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;

    public partial class FilterSetupForm1
    {
        public FilterSetupForm1(string ConnStr, ListBox Tables, string DataTable, string XMLPath)
        {
            int i;
            this.InitializeComponent();
            this.ConnString = ConnStr;
            this.LBTables = Tables;
            this.sDataTable = DataTable;
            this.XMLPath = XMLPath;

            // The vendor decides how LoadColumns lists a table's columns
            using (OdbcConnection TOC = new OdbcConnection(ConnStr))
            {
                TOC.Open();
                this.dbType = Utilities.GetDataVendorType(TOC);
            }

            for (i = 1; i <= 7; i++)
            {
                this.SetComboList("CBTableName" + i, this.LBTables);
                this.LoadColumns(DataTable, (ComboBox)this.Row("CBMap", i));
            }

            // Show the saved settings again
            i = 0;
            foreach (XmlNode xN in ReadFilterSettings(XMLPath, DataTable))
            {
                if (++i > 7)
                    break;
                this.Row("TBFilterName", i).Text = xN["Name"].InnerText;
                this.Row("CBTableName", i).Text = xN["Table"].InnerText;
                this.Row("CBColumnName", i).Text = xN["Column"].InnerText;
                this.Row("CBMap", i).Text = xN["Map"].InnerText;
                ((CheckBox)this.Row("CHK", i)).Checked = Convert.ToBoolean(xN["Show"].InnerText);
                ((CheckBox)this.Row("CHKForce", i)).Checked = Convert.ToBoolean(xN["Force"].InnerText);
            }
        }

        /// <summary>
        /// The control of a filter row: Prefix + row number
        /// </summary>
        private Control Row(string Prefix, int iRow)
        {
            return this.panel2.Controls[Prefix + iRow];
        }

        /// <summary>
        /// The filter settings of a data table: one file beside the maps, not a *.xml map
        /// </summary>
        internal static string FilterFile(string XMLPath, string DataTable)
        {
            return XMLPath + "\\" + DataTable + ".flt";
        }

        /// <summary>
        /// The saved filter rows of a data table (none when nothing was saved)
        /// </summary>
        internal static XmlNodeList ReadFilterSettings(string XMLPath, string DataTable)
        {
            XmlDocument xD = new XmlDocument();
            if (File.Exists(FilterFile(XMLPath, DataTable)))
                xD.Load(FilterFile(XMLPath, DataTable));
            else
                xD.LoadXml("<Filters/>");
            return xD.DocumentElement.SelectNodes("Filter");
        }

        private void LoadColumns(string Table, ComboBox CB)
        {
            CB.Items.Clear();
            CB.Items.AddRange(DataTableForm.ListColumns(this.ConnString, this.dbType, "", Table).ToArray());
        }

        private void SaveFilterSettings(string XMLPath)
        {
            XmlTextWriter xW = new XmlTextWriter(FilterFile(XMLPath, this.sDataTable), System.Text.Encoding.UTF8);
            xW.Formatting = Formatting.Indented;
            xW.WriteStartElement("Filters");
            for (int i = 1; i <= 7; i++)
            {
                if (this.Row("TBFilterName", i).Text.Length == 0)
                    continue;
                xW.WriteStartElement("Filter");
                xW.WriteElementString("Name", this.Row("TBFilterName", i).Text);
                xW.WriteElementString("Table", this.Row("CBTableName", i).Text);
                xW.WriteElementString("Column", this.Row("CBColumnName", i).Text);
                xW.WriteElementString("Map", this.Row("CBMap", i).Text);
                xW.WriteElementString("Show", ((CheckBox)this.Row("CHK", i)).Checked.ToString());
                xW.WriteElementString("Force", ((CheckBox)this.Row("CHKForce", i)).Checked.ToString());
                xW.WriteEndElement();
            }
            xW.WriteEndElement();
            xW.Close();
        }
    }
}
