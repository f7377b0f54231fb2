namespace dNetODBC
{
    using System;
    using System.Collections;
    using System.Data.Odbc;
    using System.Windows.Forms;
    using System.Xml;

    public partial class FilterSetupForm1
    {
        public FilterSetupForm1(string ConnStr, ListBox Tables, string DataTable, string XMLPath)
        {
            this.InitializeComponent();
            throw new NotImplementedException();
        }

        private void LoadColumns(string Table, ComboBox CB)
        {
            throw new NotImplementedException();
        }

        private void SaveFilterSettings(string XMLPath)
        {
            throw new NotImplementedException();
        }
    }
}
