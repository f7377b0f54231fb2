/*
 * A dialog for editing up to seven fixed rows of user database filters. Each row holds a filter
 * name, a source table, a column of that table, a mapped data-table column, a Show box and a "User
 * must filter" box. Choosing a table in a row passes the table text and that row's column combo to
 * LoadColumns, and typing a filter name enables the row's check boxes. AddFilter can build more
 * rows at run time: it places each one 26 pixels further down and fills its table list from
 * LBTables. Save writes the settings to XMLPath and closes with OK, while Cancel closes with
 * Cancel and does not call the save.
 */
namespace dNetODBC
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data.Odbc;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class FilterSetupForm1 : Form
    {
        /// <summary>
        /// Seven controls of each kind, numbered 1 to 7 by row; the table handler depends on the
        /// trailing digit in each control's Name.
        /// </summary>
        private ComboBox CBMap1;
        private ComboBox CBMap2;
        private ComboBox CBMap3;
        private ComboBox CBMap4;
        private ComboBox CBMap5;
        private ComboBox CBMap6;
        private ComboBox CBMap7;
        private ComboBox CBColumnName1;
        private ComboBox CBColumnName2;
        private ComboBox CBColumnName3;
        private ComboBox CBColumnName4;
        private ComboBox CBColumnName5;
        private ComboBox CBColumnName6;
        private ComboBox CBColumnName7;
        private ComboBox CBTableName1;
        private ComboBox CBTableName2;
        private ComboBox CBTableName3;
        private ComboBox CBTableName4;
        private ComboBox CBTableName5;
        private ComboBox CBTableName6;
        private ComboBox CBTableName7;
        private CheckBox CHK1;
        private CheckBox CHK2;
        private CheckBox CHK3;
        private CheckBox CHK4;
        private CheckBox CHK5;
        private CheckBox CHK6;
        private CheckBox CHK7;
        private CheckBox CHKForce1;
        private CheckBox CHKForce2;
        private CheckBox CHKForce3;
        private CheckBox CHKForce4;
        private CheckBox CHKForce5;
        private CheckBox CHKForce6;
        private CheckBox CHKForce7;
        private Container components;
        private string ConnString;
        private DBType dbType;
        private ValueType FData;
        /// <summary>
        /// Row counter used by AddFilter; BTAdd_Click increments it before building, so each added
        /// row takes the next number.
        /// </summary>
        private int iNumFilters;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private TextBox TBFilterName1;
        private TextBox TBFilterName2;
        private TextBox TBFilterName3;
        private TextBox TBFilterName4;
        private TextBox TBFilterName5;
        private TextBox TBFilterName6;
        private TextBox TBFilterName7;
        /// <summary>
        /// Path passed to SaveFilterSettings when Save is clicked.
        /// </summary>
        private string XMLPath;
        private Button BTSave;
        private Button BTCancel;
        private Panel panel1;
        private GroupBox groupBox1;
        private Panel panel2;
        /// <summary>
        /// Source of table names; SetComboList copies its items into a newly built table combo.
        /// </summary>
        private ListBox LBTables;
        private ArrayList UFilters;
        private string sDataTable;

        private void AddFilter(int iNumber)
        {
            // Rows are placed relative to the Filter Name header: label1.Top is 9 in the designer,
            // so row 8 lands at 9 + 8 × 26 = 217.
            int iTop = this.label1.Top;
            iTop += iNumber * 26;
            // The text box and map combo take their header's left edge and width, while the table
            // and column combos use fixed widths of 282 and 182.
            RMSForm.CreateTextBox("TBFilterName", this.label1.Left, iTop, this.label1.Width, iNumber, this.panel2, false);
            RMSForm.CreateComboBox("CBTableName", this.label2.Left, iTop, 282, iNumber, this.panel2);
            RMSForm.CreateComboBox("CBColumnName", this.label3.Left, iTop, 182, iNumber, this.panel2);
            RMSForm.CreateComboBox("CBMapName", this.label4.Left, iTop, this.label4.Width, iNumber, this.panel2);
            // This runs after the combo is created because SetComboList looks it up by name among
            // panel2's controls, and the name built here must match the prefix and number used
            // above.
            this.SetComboList("CBTableName" + iNumber, this.LBTables);
        }

        private void BTAdd_Click(object sender, EventArgs e)
        {
            this.iNumFilters++;
            this.AddFilter(this.iNumFilters);
        }

        private void BTCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Each BTEdit handler only forwards its own row number to ShowFilter.
        /// </summary>
        private void BTEdit1_Click(object sender, EventArgs e)
        {
            this.ShowFilter(1);
        }

        private void BTEdit2_Click(object sender, EventArgs e)
        {
            this.ShowFilter(2);
        }

        private void BTEdit3_Click(object sender, EventArgs e)
        {
            this.ShowFilter(3);
        }

        private void BTEdit4_Click(object sender, EventArgs e)
        {
            this.ShowFilter(4);
        }

        private void BTEdit5_Click(object sender, EventArgs e)
        {
            this.ShowFilter(5);
        }

        private void BTEdit6_Click(object sender, EventArgs e)
        {
            this.ShowFilter(6);
        }

        private void BTEdit7_Click(object sender, EventArgs e)
        {
            this.ShowFilter(7);
        }

        private void BTEdit8_Click(object sender, EventArgs e)
        {
            this.ShowFilter(8);
        }

        private void BTSave_Click(object sender, EventArgs e)
        {
            // The result is set and the form closed only after SaveFilterSettings returns.
            this.SaveFilterSettings(this.XMLPath);
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void CBTableName1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // All seven designer table combos share this handler, so the row is read from the
            // sender's name.
            ComboBox box = (ComboBox)sender;
            // Only the last character of the name is parsed. For example, "CBTableName7" gives 7,
            // which is case 6 and fills CBColumnName7. A non-digit there makes Convert.ToInt32
            // throw, and a digit outside 1 to 7 matches no case, so nothing happens.
            int iRow = Convert.ToInt32(box.Name.Substring(box.Name.Length - 1));
            switch (iRow - 1)
            {
                case 0:
                    this.LoadColumns(box.Text, this.CBColumnName1);
                    return;

                case 1:
                    this.LoadColumns(box.Text, this.CBColumnName2);
                    return;

                case 2:
                    this.LoadColumns(box.Text, this.CBColumnName3);
                    return;

                case 3:
                    this.LoadColumns(box.Text, this.CBColumnName4);
                    return;

                case 4:
                    this.LoadColumns(box.Text, this.CBColumnName5);
                    return;

                case 5:
                    this.LoadColumns(box.Text, this.CBColumnName6);
                    return;

                case 6:
                    this.LoadColumns(box.Text, this.CBColumnName7);
                    return;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // base.Dispose sits in finally, so the form's own cleanup still runs if disposing
                // the component container throws.
                try
                {
                    if (this.components != null)
                    {
                        this.components.Dispose();
                    }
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
        /// Designer layout with seven rows about 27 pixels apart at fixed positions. The Show boxes
        /// start disabled, every table combo is wired to the one shared handler, and each
        /// filter-name box has its own TextChanged handler. Control names must keep their trailing
        /// row digit, because the table handler and SetComboList work from Name.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.BTSave = new Button();
            this.BTCancel = new Button();
            this.groupBox1 = new GroupBox();
            this.panel2 = new Panel();
            this.CHKForce7 = new CheckBox();
            this.CHKForce6 = new CheckBox();
            this.CHKForce5 = new CheckBox();
            this.CHKForce4 = new CheckBox();
            this.CHKForce3 = new CheckBox();
            this.CHKForce2 = new CheckBox();
            this.label6 = new Label();
            this.CHKForce1 = new CheckBox();
            this.label5 = new Label();
            this.CHK7 = new CheckBox();
            this.CHK6 = new CheckBox();
            this.CHK5 = new CheckBox();
            this.CHK4 = new CheckBox();
            this.CHK3 = new CheckBox();
            this.CHK2 = new CheckBox();
            this.CHK1 = new CheckBox();
            this.TBFilterName7 = new TextBox();
            this.TBFilterName6 = new TextBox();
            this.TBFilterName5 = new TextBox();
            this.TBFilterName4 = new TextBox();
            this.TBFilterName3 = new TextBox();
            this.TBFilterName2 = new TextBox();
            this.TBFilterName1 = new TextBox();
            this.CBMap7 = new ComboBox();
            this.CBColumnName7 = new ComboBox();
            this.CBTableName7 = new ComboBox();
            this.CBMap6 = new ComboBox();
            this.CBColumnName6 = new ComboBox();
            this.CBTableName6 = new ComboBox();
            this.CBMap5 = new ComboBox();
            this.CBColumnName5 = new ComboBox();
            this.CBTableName5 = new ComboBox();
            this.CBMap4 = new ComboBox();
            this.CBColumnName4 = new ComboBox();
            this.CBTableName4 = new ComboBox();
            this.CBMap3 = new ComboBox();
            this.CBColumnName3 = new ComboBox();
            this.CBTableName3 = new ComboBox();
            this.CBMap2 = new ComboBox();
            this.CBColumnName2 = new ComboBox();
            this.CBTableName2 = new ComboBox();
            this.CBMap1 = new ComboBox();
            this.CBColumnName1 = new ComboBox();
            this.CBTableName1 = new ComboBox();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();

            //
            // panel1
            //
            this.panel1.BackColor = Color.FromArgb(242, 238, 226);
            this.panel1.Controls.Add(this.BTSave);
            this.panel1.Controls.Add(this.BTCancel);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 260);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(823, 37);
            this.panel1.TabIndex = 0;
            //
            // BTSave
            //
            this.BTSave.Location = new Point(47, 6);
            this.BTSave.Name = "BTSave";
            this.BTSave.Size = new Size(72, 26);
            this.BTSave.TabIndex = 1;
            this.BTSave.Text = "Save";
            this.BTSave.UseVisualStyleBackColor = true;
            this.BTSave.Click += new EventHandler(this.BTSave_Click);
            //
            // BTCancel
            //
            this.BTCancel.Location = new Point(617, 6);
            this.BTCancel.Name = "BTCancel";
            this.BTCancel.Size = new Size(72, 26);
            this.BTCancel.TabIndex = 0;
            this.BTCancel.Text = "Cancel";
            this.BTCancel.UseVisualStyleBackColor = true;
            this.BTCancel.Click += new EventHandler(this.BTCancel_Click);
            //
            // groupBox1
            //
            this.groupBox1.BackColor = Color.FromArgb(173, 199, 188);
            this.groupBox1.Controls.Add(this.panel2);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(823, 260);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "User Database Filters";
            //
            // panel2
            //
            this.panel2.Controls.Add(this.CHKForce7);
            this.panel2.Controls.Add(this.CHKForce6);
            this.panel2.Controls.Add(this.CHKForce5);
            this.panel2.Controls.Add(this.CHKForce4);
            this.panel2.Controls.Add(this.CHKForce3);
            this.panel2.Controls.Add(this.CHKForce2);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.CHKForce1);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.CHK7);
            this.panel2.Controls.Add(this.CHK6);
            this.panel2.Controls.Add(this.CHK5);
            this.panel2.Controls.Add(this.CHK4);
            this.panel2.Controls.Add(this.CHK3);
            this.panel2.Controls.Add(this.CHK2);
            this.panel2.Controls.Add(this.CHK1);
            this.panel2.Controls.Add(this.TBFilterName7);
            this.panel2.Controls.Add(this.TBFilterName6);
            this.panel2.Controls.Add(this.TBFilterName5);
            this.panel2.Controls.Add(this.TBFilterName4);
            this.panel2.Controls.Add(this.TBFilterName3);
            this.panel2.Controls.Add(this.TBFilterName2);
            this.panel2.Controls.Add(this.TBFilterName1);
            this.panel2.Controls.Add(this.CBMap7);
            this.panel2.Controls.Add(this.CBColumnName7);
            this.panel2.Controls.Add(this.CBTableName7);
            this.panel2.Controls.Add(this.CBMap6);
            this.panel2.Controls.Add(this.CBColumnName6);
            this.panel2.Controls.Add(this.CBTableName6);
            this.panel2.Controls.Add(this.CBMap5);
            this.panel2.Controls.Add(this.CBColumnName5);
            this.panel2.Controls.Add(this.CBTableName5);
            this.panel2.Controls.Add(this.CBMap4);
            this.panel2.Controls.Add(this.CBColumnName4);
            this.panel2.Controls.Add(this.CBTableName4);
            this.panel2.Controls.Add(this.CBMap3);
            this.panel2.Controls.Add(this.CBColumnName3);
            this.panel2.Controls.Add(this.CBTableName3);
            this.panel2.Controls.Add(this.CBMap2);
            this.panel2.Controls.Add(this.CBColumnName2);
            this.panel2.Controls.Add(this.CBTableName2);
            this.panel2.Controls.Add(this.CBMap1);
            this.panel2.Controls.Add(this.CBColumnName1);
            this.panel2.Controls.Add(this.CBTableName1);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(3, 16);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(817, 241);
            this.panel2.TabIndex = 0;
            this.panel2.Paint += new PaintEventHandler(this.panel2_Paint);
            //
            // CHKForce7
            //
            this.CHKForce7.AutoSize = true;
            this.CHKForce7.CheckAlign = ContentAlignment.MiddleRight;
            this.CHKForce7.Location = new Point(754, 195);
            this.CHKForce7.Name = "CHKForce7";
            this.CHKForce7.Size = new Size(15, 14);
            this.CHKForce7.TabIndex = 47;
            this.CHKForce7.TextAlign = ContentAlignment.MiddleCenter;
            this.CHKForce7.UseVisualStyleBackColor = true;
            //
            // CHKForce6
            //
            this.CHKForce6.AutoSize = true;
            this.CHKForce6.CheckAlign = ContentAlignment.MiddleRight;
            this.CHKForce6.Location = new Point(754, 169);
            this.CHKForce6.Name = "CHKForce6";
            this.CHKForce6.Size = new Size(15, 14);
            this.CHKForce6.TabIndex = 46;
            this.CHKForce6.TextAlign = ContentAlignment.MiddleCenter;
            this.CHKForce6.UseVisualStyleBackColor = true;
            //
            // CHKForce5
            //
            this.CHKForce5.AutoSize = true;
            this.CHKForce5.CheckAlign = ContentAlignment.MiddleRight;
            this.CHKForce5.Location = new Point(754, 142);
            this.CHKForce5.Name = "CHKForce5";
            this.CHKForce5.Size = new Size(15, 14);
            this.CHKForce5.TabIndex = 45;
            this.CHKForce5.TextAlign = ContentAlignment.MiddleCenter;
            this.CHKForce5.UseVisualStyleBackColor = true;
            //
            // CHKForce4
            //
            this.CHKForce4.AutoSize = true;
            this.CHKForce4.CheckAlign = ContentAlignment.MiddleRight;
            this.CHKForce4.Location = new Point(754, 115);
            this.CHKForce4.Name = "CHKForce4";
            this.CHKForce4.Size = new Size(15, 14);
            this.CHKForce4.TabIndex = 44;
            this.CHKForce4.TextAlign = ContentAlignment.MiddleCenter;
            this.CHKForce4.UseVisualStyleBackColor = true;
            //
            // CHKForce3
            //
            this.CHKForce3.AutoSize = true;
            this.CHKForce3.CheckAlign = ContentAlignment.MiddleRight;
            this.CHKForce3.Location = new Point(754, 88);
            this.CHKForce3.Name = "CHKForce3";
            this.CHKForce3.Size = new Size(15, 14);
            this.CHKForce3.TabIndex = 43;
            this.CHKForce3.TextAlign = ContentAlignment.MiddleCenter;
            this.CHKForce3.UseVisualStyleBackColor = true;
            //
            // CHKForce2
            //
            this.CHKForce2.AutoSize = true;
            this.CHKForce2.CheckAlign = ContentAlignment.MiddleRight;
            this.CHKForce2.Location = new Point(754, 61);
            this.CHKForce2.Name = "CHKForce2";
            this.CHKForce2.Size = new Size(15, 14);
            this.CHKForce2.TabIndex = 42;
            this.CHKForce2.TextAlign = ContentAlignment.MiddleCenter;
            this.CHKForce2.UseVisualStyleBackColor = true;
            //
            // label6
            //
            this.label6.Location = new Point(711, 7);
            this.label6.Name = "label6";
            this.label6.Size = new Size(85, 19);
            this.label6.TabIndex = 41;
            this.label6.Text = "User must filter";
            this.label6.TextAlign = ContentAlignment.TopRight;
            //
            // CHKForce1
            //
            this.CHKForce1.AutoSize = true;
            this.CHKForce1.CheckAlign = ContentAlignment.MiddleRight;
            this.CHKForce1.Location = new Point(754, 34);
            this.CHKForce1.Name = "CHKForce1";
            this.CHKForce1.Size = new Size(15, 14);
            this.CHKForce1.TabIndex = 40;
            this.CHKForce1.TextAlign = ContentAlignment.MiddleCenter;
            this.CHKForce1.UseVisualStyleBackColor = true;
            //
            // label5
            //
            this.label5.Location = new Point(3, 8);
            this.label5.Name = "label5";
            this.label5.Size = new Size(38, 16);
            this.label5.TabIndex = 39;
            this.label5.Text = "Show";
            //
            // CHK7
            //
            this.CHK7.AutoSize = true;
            this.CHK7.CheckAlign = ContentAlignment.MiddleRight;
            this.CHK7.Enabled = false;
            this.CHK7.Location = new Point(9, 197);
            this.CHK7.Name = "CHK7";
            this.CHK7.Size = new Size(15, 14);
            this.CHK7.TabIndex = 38;
            this.CHK7.UseVisualStyleBackColor = true;
            //
            // CHK6
            //
            this.CHK6.AutoSize = true;
            this.CHK6.CheckAlign = ContentAlignment.MiddleRight;
            this.CHK6.Enabled = false;
            this.CHK6.Location = new Point(9, 170);
            this.CHK6.Name = "CHK6";
            this.CHK6.Size = new Size(15, 14);
            this.CHK6.TabIndex = 37;
            this.CHK6.UseVisualStyleBackColor = true;
            //
            // CHK5
            //
            this.CHK5.AutoSize = true;
            this.CHK5.CheckAlign = ContentAlignment.MiddleRight;
            this.CHK5.Enabled = false;
            this.CHK5.Location = new Point(9, 143);
            this.CHK5.Name = "CHK5";
            this.CHK5.Size = new Size(15, 14);
            this.CHK5.TabIndex = 36;
            this.CHK5.UseVisualStyleBackColor = true;
            //
            // CHK4
            //
            this.CHK4.AutoSize = true;
            this.CHK4.CheckAlign = ContentAlignment.MiddleRight;
            this.CHK4.Enabled = false;
            this.CHK4.Location = new Point(9, 116);
            this.CHK4.Name = "CHK4";
            this.CHK4.Size = new Size(15, 14);
            this.CHK4.TabIndex = 35;
            this.CHK4.UseVisualStyleBackColor = true;
            //
            // CHK3
            //
            this.CHK3.AutoSize = true;
            this.CHK3.CheckAlign = ContentAlignment.MiddleRight;
            this.CHK3.Enabled = false;
            this.CHK3.Location = new Point(9, 89);
            this.CHK3.Name = "CHK3";
            this.CHK3.Size = new Size(15, 14);
            this.CHK3.TabIndex = 34;
            this.CHK3.UseVisualStyleBackColor = true;
            //
            // CHK2
            //
            this.CHK2.AutoSize = true;
            this.CHK2.CheckAlign = ContentAlignment.MiddleRight;
            this.CHK2.Enabled = false;
            this.CHK2.Location = new Point(9, 62);
            this.CHK2.Name = "CHK2";
            this.CHK2.Size = new Size(15, 14);
            this.CHK2.TabIndex = 33;
            this.CHK2.UseVisualStyleBackColor = true;
            //
            // CHK1
            //
            this.CHK1.AutoSize = true;
            this.CHK1.CheckAlign = ContentAlignment.MiddleRight;
            this.CHK1.Enabled = false;
            this.CHK1.Location = new Point(9, 35);
            this.CHK1.Name = "CHK1";
            this.CHK1.Size = new Size(15, 14);
            this.CHK1.TabIndex = 32;
            this.CHK1.TextAlign = ContentAlignment.MiddleCenter;
            this.CHK1.UseVisualStyleBackColor = true;
            //
            // TBFilterName7
            //
            this.TBFilterName7.Location = new Point(45, 195);
            this.TBFilterName7.Name = "TBFilterName7";
            this.TBFilterName7.Size = new Size(98, 20);
            this.TBFilterName7.TabIndex = 31;
            this.TBFilterName7.TextChanged += new EventHandler(this.TBFilterName7_TextChanged);
            //
            // TBFilterName6
            //
            this.TBFilterName6.Location = new Point(45, 168);
            this.TBFilterName6.Name = "TBFilterName6";
            this.TBFilterName6.Size = new Size(98, 20);
            this.TBFilterName6.TabIndex = 30;
            this.TBFilterName6.TextChanged += new EventHandler(this.TBFilterName6_TextChanged);
            //
            // TBFilterName5
            //
            this.TBFilterName5.Location = new Point(45, 139);
            this.TBFilterName5.Name = "TBFilterName5";
            this.TBFilterName5.Size = new Size(98, 20);
            this.TBFilterName5.TabIndex = 29;
            this.TBFilterName5.TextChanged += new EventHandler(this.TBFilterName5_TextChanged);
            //
            // TBFilterName4
            //
            this.TBFilterName4.Location = new Point(45, 112);
            this.TBFilterName4.Name = "TBFilterName4";
            this.TBFilterName4.Size = new Size(98, 20);
            this.TBFilterName4.TabIndex = 28;
            this.TBFilterName4.TextChanged += new EventHandler(this.TBFilterName4_TextChanged);
            //
            // TBFilterName3
            //
            this.TBFilterName3.Location = new Point(45, 85);
            this.TBFilterName3.Name = "TBFilterName3";
            this.TBFilterName3.Size = new Size(98, 20);
            this.TBFilterName3.TabIndex = 27;
            this.TBFilterName3.TextChanged += new EventHandler(this.TBFilterName3_TextChanged);
            //
            // TBFilterName2
            //
            this.TBFilterName2.Location = new Point(45, 58);
            this.TBFilterName2.Name = "TBFilterName2";
            this.TBFilterName2.Size = new Size(98, 20);
            this.TBFilterName2.TabIndex = 26;
            this.TBFilterName2.TextChanged += new EventHandler(this.TBFilterName2_TextChanged);
            //
            // TBFilterName1
            //
            this.TBFilterName1.Location = new Point(45, 31);
            this.TBFilterName1.Name = "TBFilterName1";
            this.TBFilterName1.Size = new Size(98, 20);
            this.TBFilterName1.TabIndex = 25;
            this.TBFilterName1.TextChanged += new EventHandler(this.TBFilterName1_TextChanged);
            //
            // CBMap7
            //
            this.CBMap7.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CBMap7.FormattingEnabled = true;
            this.CBMap7.Location = new Point(572, 194);
            this.CBMap7.Name = "CBMap7";
            this.CBMap7.Size = new Size(140, 21);
            this.CBMap7.TabIndex = 24;
            //
            // CBColumnName7
            //
            this.CBColumnName7.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CBColumnName7.FormattingEnabled = true;
            this.CBColumnName7.Location = new Point(404, 194);
            this.CBColumnName7.Name = "CBColumnName7";
            this.CBColumnName7.Size = new Size(150, 21);
            this.CBColumnName7.TabIndex = 23;
            //
            // CBTableName7
            //
            this.CBTableName7.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CBTableName7.FormattingEnabled = true;
            this.CBTableName7.Location = new Point(164, 194);
            this.CBTableName7.Name = "CBTableName7";
            this.CBTableName7.Size = new Size(234, 21);
            this.CBTableName7.TabIndex = 22;
            this.CBTableName7.SelectedIndexChanged += new EventHandler(this.CBTableName1_SelectedIndexChanged);
            //
            // CBMap6
            //
            this.CBMap6.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CBMap6.FormattingEnabled = true;
            this.CBMap6.Location = new Point(572, 167);
            this.CBMap6.Name = "CBMap6";
            this.CBMap6.Size = new Size(140, 21);
            this.CBMap6.TabIndex = 21;
            //
            // CBColumnName6
            //
            this.CBColumnName6.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CBColumnName6.FormattingEnabled = true;
            this.CBColumnName6.Location = new Point(404, 167);
            this.CBColumnName6.Name = "CBColumnName6";
            this.CBColumnName6.Size = new Size(150, 21);
            this.CBColumnName6.TabIndex = 20;
            //
            // CBTableName6
            //
            this.CBTableName6.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CBTableName6.FormattingEnabled = true;
            this.CBTableName6.Location = new Point(164, 167);
            this.CBTableName6.Name = "CBTableName6";
            this.CBTableName6.Size = new Size(234, 21);
            this.CBTableName6.TabIndex = 19;
            this.CBTableName6.SelectedIndexChanged += new EventHandler(this.CBTableName1_SelectedIndexChanged);
            //
            // CBMap5
            //
            this.CBMap5.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CBMap5.FormattingEnabled = true;
            this.CBMap5.Location = new Point(572, 140);
            this.CBMap5.Name = "CBMap5";
            this.CBMap5.Size = new Size(140, 21);
            this.CBMap5.TabIndex = 18;
            //
            // CBColumnName5
            //
            this.CBColumnName5.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CBColumnName5.FormattingEnabled = true;
            this.CBColumnName5.Location = new Point(404, 140);
            this.CBColumnName5.Name = "CBColumnName5";
            this.CBColumnName5.Size = new Size(150, 21);
            this.CBColumnName5.TabIndex = 17;
            //
            // CBTableName5
            //
            this.CBTableName5.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CBTableName5.FormattingEnabled = true;
            this.CBTableName5.Location = new Point(164, 140);
            this.CBTableName5.Name = "CBTableName5";
            this.CBTableName5.Size = new Size(234, 21);
            this.CBTableName5.TabIndex = 16;
            this.CBTableName5.SelectedIndexChanged += new EventHandler(this.CBTableName1_SelectedIndexChanged);
            //
            // CBMap4
            //
            this.CBMap4.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CBMap4.FormattingEnabled = true;
            this.CBMap4.Location = new Point(572, 113);
            this.CBMap4.Name = "CBMap4";
            this.CBMap4.Size = new Size(140, 21);
            this.CBMap4.TabIndex = 15;
            //
            // CBColumnName4
            //
            this.CBColumnName4.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CBColumnName4.FormattingEnabled = true;
            this.CBColumnName4.Location = new Point(404, 113);
            this.CBColumnName4.Name = "CBColumnName4";
            this.CBColumnName4.Size = new Size(150, 21);
            this.CBColumnName4.TabIndex = 14;
            //
            // CBTableName4
            //
            this.CBTableName4.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CBTableName4.FormattingEnabled = true;
            this.CBTableName4.Location = new Point(164, 113);
            this.CBTableName4.Name = "CBTableName4";
            this.CBTableName4.Size = new Size(234, 21);
            this.CBTableName4.TabIndex = 13;
            this.CBTableName4.SelectedIndexChanged += new EventHandler(this.CBTableName1_SelectedIndexChanged);
            //
            // CBMap3
            //
            this.CBMap3.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CBMap3.FormattingEnabled = true;
            this.CBMap3.Location = new Point(572, 86);
            this.CBMap3.Name = "CBMap3";
            this.CBMap3.Size = new Size(140, 21);
            this.CBMap3.TabIndex = 12;
            //
            // CBColumnName3
            //
            this.CBColumnName3.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CBColumnName3.FormattingEnabled = true;
            this.CBColumnName3.Location = new Point(404, 86);
            this.CBColumnName3.Name = "CBColumnName3";
            this.CBColumnName3.Size = new Size(150, 21);
            this.CBColumnName3.TabIndex = 11;
            //
            // CBTableName3
            //
            this.CBTableName3.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CBTableName3.FormattingEnabled = true;
            this.CBTableName3.Location = new Point(164, 86);
            this.CBTableName3.Name = "CBTableName3";
            this.CBTableName3.Size = new Size(234, 21);
            this.CBTableName3.TabIndex = 10;
            this.CBTableName3.SelectedIndexChanged += new EventHandler(this.CBTableName1_SelectedIndexChanged);
            //
            // CBMap2
            //
            this.CBMap2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CBMap2.FormattingEnabled = true;
            this.CBMap2.Location = new Point(572, 59);
            this.CBMap2.Name = "CBMap2";
            this.CBMap2.Size = new Size(140, 21);
            this.CBMap2.TabIndex = 9;
            //
            // CBColumnName2
            //
            this.CBColumnName2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CBColumnName2.FormattingEnabled = true;
            this.CBColumnName2.Location = new Point(404, 59);
            this.CBColumnName2.Name = "CBColumnName2";
            this.CBColumnName2.Size = new Size(150, 21);
            this.CBColumnName2.TabIndex = 8;
            //
            // CBTableName2
            //
            this.CBTableName2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CBTableName2.FormattingEnabled = true;
            this.CBTableName2.Location = new Point(164, 59);
            this.CBTableName2.Name = "CBTableName2";
            this.CBTableName2.Size = new Size(234, 21);
            this.CBTableName2.TabIndex = 7;
            this.CBTableName2.SelectedIndexChanged += new EventHandler(this.CBTableName1_SelectedIndexChanged);
            //
            // CBMap1
            //
            this.CBMap1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CBMap1.FormattingEnabled = true;
            this.CBMap1.Location = new Point(572, 32);
            this.CBMap1.Name = "CBMap1";
            this.CBMap1.Size = new Size(140, 21);
            this.CBMap1.TabIndex = 6;
            //
            // CBColumnName1
            //
            this.CBColumnName1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CBColumnName1.FormattingEnabled = true;
            this.CBColumnName1.Location = new Point(404, 32);
            this.CBColumnName1.Name = "CBColumnName1";
            this.CBColumnName1.Size = new Size(150, 21);
            this.CBColumnName1.TabIndex = 5;
            //
            // CBTableName1
            //
            this.CBTableName1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CBTableName1.FormattingEnabled = true;
            this.CBTableName1.Location = new Point(164, 32);
            this.CBTableName1.Name = "CBTableName1";
            this.CBTableName1.Size = new Size(234, 21);
            this.CBTableName1.TabIndex = 4;
            this.CBTableName1.SelectedIndexChanged += new EventHandler(this.CBTableName1_SelectedIndexChanged);
            //
            // label4
            //
            this.label4.Location = new Point(569, 9);
            this.label4.Name = "label4";
            this.label4.Size = new Size(152, 19);
            this.label4.TabIndex = 3;
            this.label4.Text = "Maps to Data Table Column";
            //
            // label3
            //
            this.label3.Location = new Point(401, 10);
            this.label3.Name = "label3";
            this.label3.Size = new Size(93, 19);
            this.label3.TabIndex = 2;
            this.label3.Text = "Column Name";
            //
            // label2
            //
            this.label2.Location = new Point(161, 9);
            this.label2.Name = "label2";
            this.label2.Size = new Size(74, 20);
            this.label2.TabIndex = 1;
            this.label2.Text = "Table Name";
            //
            // label1
            //
            this.label1.Location = new Point(42, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(74, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Filter Name";
            //
            // FilterSetupForm1
            //
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(823, 297);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.Name = "FilterSetupForm1";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Filter Setup";
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {
        }

        private void SetComboList(string SControlName, ListBox LB)
        {
            // Scans panel2's controls for the first one whose Name equals SControlName; if none
            // matches, nothing changes. A matching control must be a ComboBox, or the cast throws.
            ComboBox box;
            ArrayList list;
            Control control = null;
            for (int i = 0; i < this.panel2.Controls.Count; i++)
            {
                control = this.panel2.Controls[i];
                if (string.Compare(SControlName, control.Name) == 0)
                {
                    // Each combo is bound to a fresh copy of the list box items rather than to one
                    // shared list, so combos set up this way do not share a list or its selection
                    // position.
                    list = new ArrayList();
                    box = (ComboBox)control;
                    for (int j = 0; j < LB.Items.Count; j++)
                    {
                        list.Add(LB.Items[j]);
                    }
                    box.DataSource = list;
                    box.Update();
                    break;
                }
            }
        }

        private void ShowFilter(int iFilterNum)
        {
        }

        /// <summary>
        /// A non-empty name enables both of the row's check boxes. Clearing the name disables and
        /// unchecks only Show, and leaves the "User must filter" box enabled and unchanged. Rows 2
        /// through 7 repeat the same rule.
        /// </summary>
        private void TBFilterName1_TextChanged(object sender, EventArgs e)
        {
            if (this.TBFilterName1.Text.Length > 0)
            {
                this.CHKForce1.Enabled = true;
                this.CHK1.Enabled = true;
            }
            else
            {
                // Unchecking here keeps a row with no filter name from staying marked to show.
                this.CHK1.Enabled = false;
                this.CHK1.Checked = false;
            }
        }

        private void TBFilterName2_TextChanged(object sender, EventArgs e)
        {
            if (this.TBFilterName2.Text.Length > 0)
            {
                this.CHKForce2.Enabled = true;
                this.CHK2.Enabled = true;
            }
            else
            {
                this.CHK2.Enabled = false;
                this.CHK2.Checked = false;
            }
        }

        private void TBFilterName3_TextChanged(object sender, EventArgs e)
        {
            if (this.TBFilterName3.Text.Length > 0)
            {
                this.CHKForce3.Enabled = true;
                this.CHK3.Enabled = true;
            }
            else
            {
                this.CHK3.Enabled = false;
                this.CHK3.Checked = false;
            }
        }

        private void TBFilterName4_TextChanged(object sender, EventArgs e)
        {
            if (this.TBFilterName4.Text.Length > 0)
            {
                this.CHKForce4.Enabled = true;
                this.CHK4.Enabled = true;
            }
            else
            {
                this.CHK4.Enabled = false;
                this.CHK4.Checked = false;
            }
        }

        /// <summary>
        /// Rows 5 and 7 enable the two boxes in the other order, which does not change the outcome.
        /// </summary>
        private void TBFilterName5_TextChanged(object sender, EventArgs e)
        {
            if (this.TBFilterName5.Text.Length > 0)
            {
                this.CHK5.Enabled = true;
                this.CHKForce5.Enabled = true;
            }
            else
            {
                this.CHK5.Enabled = false;
                this.CHK5.Checked = false;
            }
        }

        private void TBFilterName6_TextChanged(object sender, EventArgs e)
        {
            if (this.TBFilterName6.Text.Length > 0)
            {
                this.CHKForce6.Enabled = true;
                this.CHK6.Enabled = true;
            }
            else
            {
                this.CHK6.Enabled = false;
                this.CHK6.Checked = false;
            }
        }

        private void TBFilterName7_TextChanged(object sender, EventArgs e)
        {
            if (this.TBFilterName7.Text.Length > 0)
            {
                this.CHK7.Enabled = true;
                this.CHKForce7.Enabled = true;
            }
            else
            {
                this.CHK7.Enabled = false;
                this.CHK7.Checked = false;
            }
        }
    }
}
