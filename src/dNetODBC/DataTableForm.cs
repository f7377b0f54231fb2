/*
 * Shows a dialog where the user picks a table, reached through an ODBC connection string and
 * optionally within a schema. On that table the user also picks a date-time column, a well ID
 * column, an optional depth ID column and a set of data columns, each tagged with a gauge measure
 * and an engineering unit. The constructor fills the pickers and, in edit mode, replays an earlier
 * selection into them and into the grid; choosing a schema or table reloads the dependent lists
 * through the change handlers. Grid rows enter through TryAdd, and AddEngUnits rebuilds each row's
 * unit list from its measure, both on load and, through the deferred EndEdit, after the user
 * changes a measure. Save validates the input and copies it into static fields shared by every
 * instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.Odbc;

namespace dNetODBC
{
    public partial class DataTableForm : Form
    {
        /// <summary>
        /// Kept so that a later schema change can call LoadTables with the same connection string.
        /// </summary>
        private string Connection;
        /// <summary>
        /// The grid's current editing combo box, captured in DGV_EditingControlShowing and read by
        /// EndEdit.
        /// </summary>
        private ComboBox cb;
        /// <summary>
        /// Set from an opened connection only when schema browsing is requested.
        /// </summary>
        private DBType dbType;
        /// <summary>
        /// Save writes its result to these static fields, and they are shared across instances. The
        /// constructor resets the count and the three arrays, so each new dialog clears the
        /// previous result.
        /// </summary>
        public static string DataTable;
        public static string RefFieldID;
        public static string TimeField;
        public static string Schema;
        public static string RefFieldDepthID;
        /// <summary>
        /// Parallel arrays indexed by grid row: DataField[i], GaugeMeasure[i] and EngUnit[i]
        /// describe the same selected column.
        /// </summary>
        public static string[] DataField;
        public static string[] EngUnit;
        public static string[] GaugeMeasure;
        private System.Windows.Forms.DataGridView DGV;
        private System.Windows.Forms.ComboBox CBRefDepthID;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column2;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column3;
        public static int iNoDataFields;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button BTCancel;
        private System.Windows.Forms.Button BTSaveFilter;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox CBTimeField;
        private System.Windows.Forms.ComboBox CBRefFieldID;
        private System.Windows.Forms.ComboBox CBDataTables;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox CBSchemaTables;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox LBAvailFields;
        private System.Windows.Forms.Button BTRemove;
        private System.Windows.Forms.Button BTAdd;
        private System.ComponentModel.Container components;

        /// <summary>
        /// In edit mode, DataFld, GaugeFld and EngFld must each hold at least iNumDataFlds entries.
        /// The values are matched by exact text against the loaded lists.
        /// </summary>
        public DataTableForm(string Conn, bool bSchema, string Schma, string DataTbl, string RefID, string TimeFld, string[] DataFld, bool bEdit, int iNumDataFlds, string[] GaugeFld, string[] EngFld, string RefDepthID, bool bDepthUsed)
        {
            // Set only after every step succeeds; if anything throws, the finally block disposes
            // the half-built form before the exception propagates.
            bool bCreated = false;
            try
            {
                InitializeComponent();
                iNoDataFields = 0;
                // Working arrays of 100 slots; Save replaces them with arrays sized exactly to the
                // grid's row count.
                DataField = new string[100];
                EngUnit = new string[100];
                GaugeMeasure = new string[100];
                Connection = Conn;

                if (bSchema)
                {
                    OdbcConnection MyConn = new OdbcConnection(Connection);
                    MyConn.Open();
                    dbType = Utilities.GetDataVendorType(MyConn);
                    MyConn.Close();

                    // The schema picker stays in use only if LoadUsers reports success; on false,
                    // the next block falls back to loading tables without a schema.
                    bSchema = LoadUsers(Connection);
                }

                // Without schemas, the schema combo and its label are hidden and tables are loaded
                // with an empty schema name.
                if (!bSchema)
                {
                    this.CBSchemaTables.Hide();
                    this.label1.Hide();
                    LoadTables(Connection, "");
                }
                else
                {
                    LoadTables(Connection, this.CBSchemaTables.Text);
                }

                // The order schema, table, then fields matters. Setting the schema and table
                // indexes fires their SelectedIndexChanged handlers, which reload tables and
                // columns before the next IndexOf runs. IndexOf returns -1 for a missing name,
                // which leaves that combo unselected.
                if (bEdit)
                {
                    this.CBSchemaTables.SelectedIndex = CBSchemaTables.Items.IndexOf(Schma);
                    this.CBDataTables.SelectedIndex = CBDataTables.Items.IndexOf(DataTbl);
                    this.CBRefFieldID.SelectedIndex = CBRefFieldID.Items.IndexOf(RefID);
                    this.CBTimeField.SelectedIndex = CBTimeField.Items.IndexOf(TimeFld);
                    this.CBRefDepthID.SelectedIndex = CBRefDepthID.Items.IndexOf(RefDepthID);
                    iNoDataFields = iNumDataFlds;
                    // Rebuilds one grid row per saved data field, replaying its measure and unit.
                    for (int i = 0; i < iNoDataFields; i++)
                    {
                        GaugeMeasure[i] = GaugeFld[i];
                        EngUnit[i] = EngFld[i];

                        // add the data field
                        TryAdd(DataFld[i]);

                        // add the gauge measure field
                        if (GaugeMeasure[i] != "")
                        {
                            // The measure must be in the cell before AddEngUnits runs, because
                            // AddEngUnits builds the unit list from this value. The unit is
                            // written after that, so it can match an entry in the new list.
                            DGV[1, i].Value = GaugeMeasure[i];
                        }

                        // add the engineering units
                        AddEngUnits(i);

                        // add the engineering units field
                        if (EngUnit[i] != "")
                        {
                            DGV[2, i].Value = EngUnit[i];
                        }
                    }
                }
                // The depth ID picker and its label are shown only when the caller says depth is
                // used.
                if (bDepthUsed == false)
                {
                    this.CBRefDepthID.Hide();
                    this.label4.Hide();
                }
                bCreated = true;
            }
            finally
            {
                // Calls base.Dispose directly, bypassing this class's Dispose override.
                if (!bCreated)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Rebuilds the dropdown items of one row's unit cell in column 2 from the measure text in
        /// column 1. Items live on the cell, so each row can offer a different list.
        /// </summary>
        private void AddEngUnits(int RowIndex)
        {
            DataGridViewComboBoxCell EngCell = null;

            DataGridViewCell CellToEdit = DGV[2, RowIndex];
            EngCell = (DataGridViewComboBoxCell)CellToEdit;
            // Clearing first means a changed measure never keeps the old measure's units.
            EngCell.Items.Clear();

            // Each block compares the row's measure text exactly and case-sensitively. For
            // example, "Temperature" yields deg C, deg F, deg R and K. A measure that matches no
            // block leaves the unit list empty.
            if (String.Compare(DGV[1, RowIndex].Value.ToString(), "Pressure") == 0)
            {
                EngCell.Items.Add("psia");
                EngCell.Items.Add("bar");
                EngCell.Items.Add("kPa");
                EngCell.Items.Add("psig");
                EngCell.Items.Add("MPa");
                EngCell.Items.Add("kg/cm2");
                EngCell.Items.Add("Pa");
                EngCell.Items.Add("psi");
            }

            if (String.Compare(DGV[1, RowIndex].Value.ToString(), "Temperature") == 0)
            {
                EngCell.Items.Add("deg C");
                EngCell.Items.Add("deg F");
                EngCell.Items.Add("deg R");
                EngCell.Items.Add("K");
            }

            if (String.Compare(DGV[1, RowIndex].Value.ToString(), "Flow Rate Oil") == 0)
            {
                EngCell.Items.Add("STB/day");
                EngCell.Items.Add("Sm3/day");
                EngCell.Items.Add("bbl/day");
                EngCell.Items.Add("m3/day");
                EngCell.Items.Add("m3/h");
                EngCell.Items.Add("m3/dia");
                EngCell.Items.Add("m3/s");
                EngCell.Items.Add("cm3/sec");
            }

            if (String.Compare(DGV[1, RowIndex].Value.ToString(), "Flow Rate Gas") == 0)
            {
                EngCell.Items.Add("MMscf/day");
                EngCell.Items.Add("Mscf/day");
                EngCell.Items.Add("Sm3/day");
                EngCell.Items.Add("Sm3/day (*1E-03)");
                EngCell.Items.Add("m3/day");
                EngCell.Items.Add("m3/day (*1E-03) (st)");
                EngCell.Items.Add("m3/day (st)");
                EngCell.Items.Add("m3[Vn]/h");
                EngCell.Items.Add("m3/day (15C)");
                EngCell.Items.Add("m3/dia (20C)");
                EngCell.Items.Add("T.m3-Vn/day");
                EngCell.Items.Add("m3/s");
                EngCell.Items.Add("cm3/sec");
            }

            if (String.Compare(DGV[1, RowIndex].Value.ToString(), "Flow Rate Water") == 0)
            {
                EngCell.Items.Add("STB/day");
                EngCell.Items.Add("Sm3/day");
                EngCell.Items.Add("bbl/day");
                EngCell.Items.Add("m3/day");
                EngCell.Items.Add("m3/h");
                EngCell.Items.Add("m3/dia");
                EngCell.Items.Add("m3/s");
                EngCell.Items.Add("cm3/sec");
            }

            if (String.Compare(DGV[1, RowIndex].Value.ToString(), "Injection gas rate") == 0)
            {
                EngCell.Items.Add("MMscf/day");
                EngCell.Items.Add("Mscf/day");
                EngCell.Items.Add("Sm3/day");
                EngCell.Items.Add("Sm3/day (*1E-03)");
                EngCell.Items.Add("m3/day");
                EngCell.Items.Add("m3/day (*1E-03) (st)");
                EngCell.Items.Add("m3/day (st)");
                EngCell.Items.Add("m3[Vn]/h");
                EngCell.Items.Add("m3/day (15C)");
                EngCell.Items.Add("m3/dia (20C)");
                EngCell.Items.Add("T.m3-Vn/day");
                EngCell.Items.Add("m3/s");
                EngCell.Items.Add("m3/day");
                EngCell.Items.Add("cm3/sec");
            }

            if (String.Compare(DGV[1, RowIndex].Value.ToString(), "Fluid density") == 0)
            {
                EngCell.Items.Add("lb/ft3");
                EngCell.Items.Add("kg/m3");
                EngCell.Items.Add("g/cm3");
            }

            if (String.Compare(DGV[1, RowIndex].Value.ToString(), "Other Gauge") == 0)
            {
                EngCell.Items.Add("No Units");
            }

            if (String.Compare(DGV[1, RowIndex].Value.ToString(), "Pressure difference") == 0)
            {
                EngCell.Items.Add("psia");
                EngCell.Items.Add("bar");
                EngCell.Items.Add("kPa");
                EngCell.Items.Add("psig");
                EngCell.Items.Add("MPa");
                EngCell.Items.Add("kg/cm2");
                EngCell.Items.Add("Pa");
                EngCell.Items.Add("psi");
                // Only this measure also preselects a unit. In edit mode, a saved unit written
                // afterwards replaces it.
                CellToEdit.Value = "psia";
            }

            if (String.Compare(DGV[1, RowIndex].Value.ToString(), "Other Gauge difference") == 0)
            {
                EngCell.Items.Add("No Units");
            }

            if (String.Compare(DGV[1, RowIndex].Value.ToString(), "Cumulative Oil Production") == 0)
            {
                EngCell.Items.Add("bbl");
                EngCell.Items.Add("m3");
                EngCell.Items.Add("ft3");
                EngCell.Items.Add("MMSTB");
                EngCell.Items.Add("STB");
                EngCell.Items.Add("cm3");
            }

            if (String.Compare(DGV[1, RowIndex].Value.ToString(), "Cumulative Gas Production") == 0)
            {
                EngCell.Items.Add("ft3");
                EngCell.Items.Add("bscf");
                EngCell.Items.Add("Sm3");
                EngCell.Items.Add("Sm3 (*1E-03)");
                EngCell.Items.Add("m3");
                EngCell.Items.Add("m3 (*1E-03) (st)");
                EngCell.Items.Add("m3 (st)");
                EngCell.Items.Add("m3[Vn]");
                EngCell.Items.Add("m3 (15C)");
                EngCell.Items.Add("m3 (20C)");
                EngCell.Items.Add("T.m3-Vn");
                EngCell.Items.Add("m3");
                EngCell.Items.Add("MMMscf");
                EngCell.Items.Add("cm3");
            }

            if (String.Compare(DGV[1, RowIndex].Value.ToString(), "Cumulative Water Production") == 0)
            {
                EngCell.Items.Add("bbl");
                EngCell.Items.Add("m3");
                EngCell.Items.Add("ft3");
                EngCell.Items.Add("MMSTB");
                EngCell.Items.Add("STB");
                EngCell.Items.Add("cm3");
            }
        }

        /// <summary>
        /// Appends one grid row for the named column unless a row with the same name already
        /// exists; the check is a linear scan over column 0.
        /// </summary>
        private void TryAdd(string DataField)
        {
            int i;
            bool bSelected = false;
            
            // add Gauge Field column
            DataGridViewComboBoxColumn comboCol = null;
            int rowindex;

            // Check for the data field already present in our list don't add
            for (i = 0; i < DGV.RowCount; i++)
            {
                // Text comparison is culture-aware and case-sensitive, so "Depth" and "depth"
                // count as different columns.
                if (DGV[0, i].Value.ToString().CompareTo(DataField) == 0)
                {
                    bSelected = true;
                    break;
                }
            }

            // Add the data field
            if (!bSelected)
            {
                // AllowUserToAddRows is false, so there is no placeholder row. RowCount before Add
                // is therefore the index of the new row: with 2 rows, the new one is row 2.
                rowindex = DGV.RowCount;
                DGV.Rows.Add();
                DGV[0, rowindex].Value = DataField;

                // Add combobox choices 
                comboCol = (DataGridViewComboBoxColumn)DGV.Columns[1];
                // Measure choices are set on the column, so every row shares them. They are filled
                // only the first time, while the list is empty.
                if (comboCol.Items.Count == 0)
                {
                    comboCol.Items.Add("Pressure");
                    comboCol.Items.Add("Temperature");
                    comboCol.Items.Add("Flow Rate Gas");
                    comboCol.Items.Add("Flow Rate Oil");
                    comboCol.Items.Add("Flow Rate Water");
                    comboCol.Items.Add("Injection gas rate");
                    comboCol.Items.Add("Fluid density");
                    comboCol.Items.Add("Other Gauge");
                    comboCol.Items.Add("Pressure difference");
                    comboCol.Items.Add("Other Gauge difference");
                    comboCol.Items.Add("Cumulative Oil Production");
                    comboCol.Items.Add("Cumulative Gas Production");
                    comboCol.Items.Add("Cumulative Water Production");
                }
            }
        }

        /// <summary>
        /// Builds and lays out the controls. It also wires the grid's edit events and the button,
        /// combo and Load handlers, and makes Save the Enter key and Cancel the Escape key.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.BTCancel = new System.Windows.Forms.Button();
            this.BTSaveFilter = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.CBRefDepthID = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.DGV = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.BTRemove = new System.Windows.Forms.Button();
            this.BTAdd = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.LBAvailFields = new System.Windows.Forms.ListBox();
            this.CBSchemaTables = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.CBTimeField = new System.Windows.Forms.ComboBox();
            this.CBRefFieldID = new System.Windows.Forms.ComboBox();
            this.CBDataTables = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGV)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(242, 238, 226);
            this.panel1.Controls.Add(this.BTCancel);
            this.panel1.Controls.Add(this.BTSaveFilter);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 519);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(780, 44);
            this.panel1.TabIndex = 3;
            // 
            // BTCancel
            // 
            this.BTCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BTCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTCancel.Location = new System.Drawing.Point(687, 8);
            this.BTCancel.Name = "BTCancel";
            this.BTCancel.Size = new System.Drawing.Size(75, 28);
            this.BTCancel.TabIndex = 14;
            this.BTCancel.Text = "Cancel";
            this.BTCancel.UseVisualStyleBackColor = true;
            this.BTCancel.Click += new System.EventHandler(this.BTCancel_Click);
            // 
            // BTSaveFilter
            // 
            this.BTSaveFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTSaveFilter.Location = new System.Drawing.Point(25, 8);
            this.BTSaveFilter.Name = "BTSaveFilter";
            this.BTSaveFilter.Size = new System.Drawing.Size(75, 28);
            this.BTSaveFilter.TabIndex = 13;
            this.BTSaveFilter.Text = "Save";
            this.BTSaveFilter.UseVisualStyleBackColor = true;
            this.BTSaveFilter.Click += new System.EventHandler(this.BTSaveFilter_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.CBRefDepthID);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.DGV);
            this.groupBox2.Controls.Add(this.BTRemove);
            this.groupBox2.Controls.Add(this.BTAdd);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.LBAvailFields);
            this.groupBox2.Controls.Add(this.CBSchemaTables);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.CBTimeField);
            this.groupBox2.Controls.Add(this.CBRefFieldID);
            this.groupBox2.Controls.Add(this.CBDataTables);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.Location = new System.Drawing.Point(12, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(756, 499);
            this.groupBox2.TabIndex = 17;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Definition";
            // 
            // CBRefDepthID
            // 
            this.CBRefDepthID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBRefDepthID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CBRefDepthID.FormattingEnabled = true;
            this.CBRefDepthID.Location = new System.Drawing.Point(273, 181);
            this.CBRefDepthID.Name = "CBRefDepthID";
            this.CBRefDepthID.Size = new System.Drawing.Size(264, 23);
            this.CBRefDepthID.TabIndex = 24;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(188, 182);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 18);
            this.label4.TabIndex = 23;
            this.label4.Text = "Depth ID";
            // 
            // DGV
            // 
            this.DGV.AllowUserToAddRows = false;
            this.DGV.AllowUserToDeleteRows = false;
            this.DGV.BackgroundColor = System.Drawing.SystemColors.Control;
            this.DGV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3});
            this.DGV.Location = new System.Drawing.Point(236, 256);
            this.DGV.Name = "DGV";
            this.DGV.RowHeadersWidth = 20;
            this.DGV.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.DGV.Size = new System.Drawing.Size(514, 228);
            this.DGV.TabIndex = 22;
            this.DGV.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_CellEndEdit);
            this.DGV.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.DGV_EditingControlShowing);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Selected Column";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 125;
            // 
            // Column2
            // 
            this.Column2.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.Column2.HeaderText = "Gauge Measure";
            this.Column2.Name = "Column2";
            this.Column2.Width = 210;
            // 
            // Column3
            // 
            this.Column3.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.Column3.HeaderText = "Engineering Units";
            this.Column3.Name = "Column3";
            this.Column3.Width = 125;
            // 
            // BTRemove
            // 
            this.BTRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTRemove.Location = new System.Drawing.Point(196, 367);
            this.BTRemove.Name = "BTRemove";
            this.BTRemove.Size = new System.Drawing.Size(34, 31);
            this.BTRemove.TabIndex = 21;
            this.BTRemove.Text = "<";
            this.BTRemove.UseVisualStyleBackColor = true;
            this.BTRemove.Click += new System.EventHandler(this.BTRemove_Click);
            // 
            // BTAdd
            // 
            this.BTAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BTAdd.Location = new System.Drawing.Point(196, 312);
            this.BTAdd.Name = "BTAdd";
            this.BTAdd.Size = new System.Drawing.Size(34, 31);
            this.BTAdd.TabIndex = 20;
            this.BTAdd.Text = ">";
            this.BTAdd.UseVisualStyleBackColor = true;
            this.BTAdd.Click += new System.EventHandler(this.BTAdd_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(233, 233);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(117, 16);
            this.label3.TabIndex = 14;
            this.label3.Text = "Selected Columns";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 233);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(152, 16);
            this.label2.TabIndex = 13;
            this.label2.Text = "Available Data Columns";
            // 
            // LBAvailFields
            // 
            this.LBAvailFields.FormattingEnabled = true;
            this.LBAvailFields.ItemHeight = 16;
            this.LBAvailFields.Location = new System.Drawing.Point(13, 256);
            this.LBAvailFields.Name = "LBAvailFields";
            this.LBAvailFields.Size = new System.Drawing.Size(177, 228);
            this.LBAvailFields.TabIndex = 11;
            // 
            // CBSchemaTables
            // 
            this.CBSchemaTables.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBSchemaTables.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CBSchemaTables.FormattingEnabled = true;
            this.CBSchemaTables.Location = new System.Drawing.Point(273, 21);
            this.CBSchemaTables.Name = "CBSchemaTables";
            this.CBSchemaTables.Size = new System.Drawing.Size(264, 23);
            this.CBSchemaTables.TabIndex = 10;
            this.CBSchemaTables.SelectedIndexChanged += new System.EventHandler(this.CBSchemaTables_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(190, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 18);
            this.label1.TabIndex = 9;
            this.label1.Text = "Schema";
            // 
            // CBTimeField
            // 
            this.CBTimeField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBTimeField.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CBTimeField.FormattingEnabled = true;
            this.CBTimeField.Location = new System.Drawing.Point(273, 100);
            this.CBTimeField.Name = "CBTimeField";
            this.CBTimeField.Size = new System.Drawing.Size(264, 23);
            this.CBTimeField.TabIndex = 8;
            // 
            // CBRefFieldID
            // 
            this.CBRefFieldID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBRefFieldID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CBRefFieldID.FormattingEnabled = true;
            this.CBRefFieldID.Location = new System.Drawing.Point(273, 141);
            this.CBRefFieldID.Name = "CBRefFieldID";
            this.CBRefFieldID.Size = new System.Drawing.Size(264, 23);
            this.CBRefFieldID.TabIndex = 7;
            this.CBRefFieldID.SelectedIndexChanged += new System.EventHandler(this.CBRefFieldID_SelectedIndexChanged);
            // 
            // CBDataTables
            // 
            this.CBDataTables.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBDataTables.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CBDataTables.FormattingEnabled = true;
            this.CBDataTables.Location = new System.Drawing.Point(273, 60);
            this.CBDataTables.Name = "CBDataTables";
            this.CBDataTables.Size = new System.Drawing.Size(264, 23);
            this.CBDataTables.TabIndex = 6;
            this.CBDataTables.SelectedIndexChanged += new System.EventHandler(this.CBDataTables_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(142, 101);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(111, 18);
            this.label8.TabIndex = 5;
            this.label8.Text = "Date Time Field";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(198, 142);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(55, 18);
            this.label7.TabIndex = 4;
            this.label7.Text = "Well ID";
            this.label7.Click += new System.EventHandler(this.label7_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(209, 65);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(44, 18);
            this.label6.TabIndex = 3;
            this.label6.Text = "Table";
            // 
            // DataTableForm
            // 
            this.AcceptButton = this.BTSaveFilter;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(173, 199, 188);
            this.CancelButton = this.BTCancel;
            this.ClientSize = new System.Drawing.Size(780, 563);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "DataTableForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Data Table Setup";
            this.Load += new System.EventHandler(this.DataTableForm_Load);
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGV)).EndInit();
            this.ResumeLayout(false);
        }

        private void label7_Click(object sender, EventArgs e)
        {

        }

        private void CBRefFieldID_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void DataTableForm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// BTCancel already carries DialogResult.Cancel, so closing here returns Cancel to
        /// ShowDialog.
        /// </summary>
        private void BTCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Reloads the column pickers whenever a table is chosen, whether by the user or by the
        /// edit-mode preselection.
        /// </summary>
        private void CBDataTables_SelectedIndexChanged(object sender, EventArgs e)
        {
            int iSel = this.CBDataTables.SelectedIndex;
            // An index of -1 means the selection was cleared, for example when IndexOf found no
            // match; nothing is reloaded then.
            if (iSel < 0) return;
            string strTab = CBDataTables.Items[iSel].ToString();
            LoadTableColumns(strTab);
        }

        /// <summary>
        /// Reloads the table list for the newly chosen schema.
        /// </summary>
        private void CBSchemaTables_SelectedIndexChanged(object sender, EventArgs e)
        {
            int iSel = this.CBSchemaTables.SelectedIndex;
            if (iSel < 0) return;
            string strSchema = CBSchemaTables.Items[iSel].ToString();
            LoadTables(Connection, strSchema);
        }

        /// <summary>
        /// Moves the highlighted available column into the grid; TryAdd ignores it if it is already
        /// there.
        /// </summary>
        private void BTAdd_Click(object sender, EventArgs e)
        {
            int iSelected = LBAvailFields.SelectedIndex;
            if (iSelected < 0) return;
            TryAdd(LBAvailFields.Items[iSelected].ToString());
        }

        /// <summary>
        /// Removes the row holding the current cell. The static arrays are untouched until Save
        /// rebuilds them from the grid.
        /// </summary>
        private void BTRemove_Click(object sender, EventArgs e)
        {
            if (DGV.CurrentCell != null && DGV.CurrentCell.RowIndex >= 0)
                DGV.Rows.RemoveAt(DGV.CurrentCell.RowIndex);
        }

        /// <summary>
        /// Each check returns without a message and leaves the dialog open. It stops if table, time
        /// field or well ID is blank, if the grid is empty, or if any row lacks a measure or unit.
        /// </summary>
        private void BTSaveFilter_Click(object sender, EventArgs e)
        {
            int i;
            int iNumRows;

            if (this.CBDataTables.Text == "") return;
            if (this.CBTimeField.Text == "") return;
            if (this.CBRefFieldID.Text == "") return;
            if (this.DGV.RowCount == 0) return;
            iNumRows = DGV.RowCount;

            // A null cell value means the measure or unit was never set for that row.
            for (i = 0; i < iNumRows; i++)
            {
                if (DGV[1, i].Value == null) return;
                if (DGV[2, i].Value == null) return;
            }

            DataTable = this.CBDataTables.Text;
            RefFieldID = this.CBRefFieldID.Text;
            RefFieldDepthID = this.CBRefDepthID.Text;
            TimeField = this.CBTimeField.Text;
            Schema = this.CBSchemaTables.Text;
            iNoDataFields = DGV.RowCount;
            // Replaces the 100-slot arrays with ones sized to the rows, so the array lengths equal
            // iNoDataFields.
            DataField = new string[iNoDataFields];
            GaugeMeasure = new string[iNoDataFields];
            EngUnit = new string[iNoDataFields];

            for (i = 0; i < iNoDataFields; i++)
            {
                DataField[i] = DGV[0, i].Value.ToString();
                GaugeMeasure[i] = DGV[1, i].Value.ToString();
                EngUnit[i] = DGV[2, i].Value.ToString();
            }
            // Setting OK before Close makes ShowDialog report success.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Commits the value chosen in a measure combo, clears that row's unit and refreshes its
        /// unit list. It runs posted from cb_SelectedIndexChanged, not inline.
        /// </summary>
        private void EndEdit()
        {
            if (cb != null)
            {
                // x is the column and y the row of the cell being edited.
                int x = DGV.CurrentCell.ColumnIndex;
                int y = DGV.CurrentCell.RowIndex;
                object Item = cb.SelectedItem;

                if (Item != null)
                {
                    // if the Gauge Measure combo changes, then clear the eng units value
                    if (x == 1)
                    {
                        // A unit chosen for the old measure may not exist in the new list, so the
                        // unit cell is reset and the user must choose again.
                        this.DGV[x + 1, y].Value = "";
                    }

                    DGV[x, y].Value = Item.ToString();
                    // Commits the edit before the unit list is rebuilt, so AddEngUnits reads the
                    // new measure. For example, changing Pressure to Temperature leaves the four
                    // temperature units.
                    this.DGV.EndEdit();

                    // update eng units box
                    AddEngUnits(DGV.CurrentCell.RowIndex);
                }
                
            }
        }

        /// <summary>
        /// BeginInvoke posts EndEdit to run after this event returns. The grid therefore isn't
        /// asked to end the edit while its editing combo is still raising the event.
        /// </summary>
        private void cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(EndEdit));
        }

        /// <summary>
        /// The grid reuses its editing control, so the handler is removed before it is added. This
        /// keeps exactly one subscription, and only column 1 (measure) edits get it.
        /// </summary>
        private void DGV_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            cb = e.Control as ComboBox;
            if (cb != null && DGV.CurrentCell.ColumnIndex == 1)
            {
                cb.SelectedIndexChanged -= new System.EventHandler(this.cb_SelectedIndexChanged);
                cb.SelectedIndexChanged += new System.EventHandler(this.cb_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// Detaches the handler when editing ends, so the reused control doesn't fire EndEdit while
        /// another cell is edited; cb itself keeps its reference.
        /// </summary>
        private void DGV_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (cb != null)
                cb.SelectedIndexChanged -= new System.EventHandler(this.cb_SelectedIndexChanged);
        }

        /// <summary>
        /// On disposing, the component container is released first, and the finally block still
        /// runs base disposal if that throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Does nothing when the container was never created.
        /// </summary>
        private void DisposeComponents()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
    }
}
