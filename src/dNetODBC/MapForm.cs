/*
 * Lists the XML maps of a folder and creates, edits and deletes them. New and Edit pick a DSN,
 * log in, set up the data table in DataTableForm and the six filter groups in the grid; Save
 * writes <name>.xml in the order ClassRealTimeODBC.ReadXML reads it: the database settings, then
 * one element holding the six filter groups followed by the data table settings.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Data.Odbc;
using System.Windows.Forms;

namespace dNetODBC
{
	/// <summary>
	/// Lists, creates, edits and deletes the XML maps of a folder.
	/// </summary>
	public class MapForm : System.Windows.Forms.Form
	{
		private string XMLPath;
		private string DSN;
		private string Connection;
		private string Driver;
		private string Server;
		private string Database;
		private DBType dbType;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button BTSave;
		private System.Windows.Forms.Button BTClose;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ListBox LBMaps;
		private System.Windows.Forms.Button BTNew;
		private System.Windows.Forms.Button BTEdit;
		private System.Windows.Forms.Button BTDelete;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox TBMapName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox TBDescription;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label LBConnection;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label LBDataTable;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.DataGridView DGVFilters;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColName;
		private System.Windows.Forms.DataGridViewTextBoxColumn ColSchema;
		private System.Windows.Forms.DataGridViewComboBoxColumn ColTable;
		private System.Windows.Forms.DataGridViewComboBoxColumn ColNameField;
		private System.Windows.Forms.DataGridViewComboBoxColumn ColIDField;
		private System.Windows.Forms.DataGridViewComboBoxColumn ColLinkField;
		private System.Windows.Forms.DataGridViewCheckBoxColumn ColMandatory;
		private System.ComponentModel.Container components = null;

		public MapForm(string path, string XMLFolder, string szFilter, string RunFolder)
		{
			InitializeComponent();

			XMLPath = XMLFolder.TrimEnd('\\', '/');
			DGVFilters.Rows.Add(6);
			for (int i = 0; i < 6; i++)
				DGVFilters.Rows[i].HeaderCell.Value = "Filter " + (i + 1).ToString();
			// ODBCTableForm links the fifth group to the data table's well ID and the sixth to its depth ID
			DGVFilters.Rows[4].HeaderCell.Value = "Well";
			DGVFilters.Rows[5].HeaderCell.Value = "Depth";
			ShowMaps();
		}

		/// <summary>
		/// List the maps of the folder
		/// </summary>
		private void ShowMaps()
		{
			LBMaps.Items.Clear();
			if (Directory.Exists(XMLPath))
				foreach (string File in Directory.GetFiles(XMLPath, "*.xml"))
					LBMaps.Items.Add(Path.GetFileNameWithoutExtension(File));
		}

		private string MapFile(string Name)
		{
			return XMLPath + "\\" + Name + ".xml";
		}

		/// <summary>
		/// Pick the DSN, log in and set up the data table, then show the filters; Name is null for a new map
		/// </summary>
		private void EditMap(string Name)
		{
			XmlNode Settings = null;
			XmlNode Filters = null;
			XmlNode Data = null;
			DataTableForm DTF = null;
			XmlDocument Doc = new XmlDocument();

			groupBox2.Enabled = false;
			BTSave.Enabled = false;
			if (Name != null)
			{
				Doc.Load(MapFile(Name));
				Settings = Doc.DocumentElement.ChildNodes[0];
				Filters = Doc.DocumentElement.ChildNodes[1];
				Data = Filters.ChildNodes[6];
			}

			GetDSNForm.StrSelect = null;
			new GetDSNForm().ShowDialog();
			if (GetDSNForm.StrSelect == null)
				return;
			DSN = GetDSNForm.StrSelect;
			if (new TestConnectionForm(DSN).ShowDialog() != DialogResult.OK)
				return;
			Connection = DSN + ";Uid=" + TestConnectionForm.ID + ";Pwd=" + TestConnectionForm.PW;

			OdbcConnection MyConn = new OdbcConnection(Connection);
			MyConn.Open();
			dbType = Utilities.GetDataVendorType(MyConn);
			Driver = MyConn.Driver;
			Server = MyConn.DataSource;
			Database = MyConn.Database;
			MyConn.Close();

			if (Data == null)
				DTF = new DataTableForm(Connection, true, "", "", "", "", null, false, 0, null, null, "", true);
			else
			{
				int n = Convert.ToInt32(Data.ChildNodes[5].InnerText);
				string[] Fields = new string[n];
				string[] Gauges = new string[n];
				string[] Units = new string[n];
				for (int i = 0; i < n; i++)
				{
					Fields[i] = Data.ChildNodes[6 + 3 * i].InnerText;
					Gauges[i] = Data.ChildNodes[7 + 3 * i].InnerText;
					Units[i] = Data.ChildNodes[8 + 3 * i].InnerText;
				}
				DTF = new DataTableForm(Connection, true, Data.ChildNodes[4].InnerText, Data.ChildNodes[0].InnerText, Data.ChildNodes[1].InnerText,
					Data.ChildNodes[3].InnerText, Fields, true, n, Gauges, Units, Data.ChildNodes[2].InnerText, true);
			}
			if (DTF.ShowDialog() != DialogResult.OK)
				return;

			LBConnection.Text = DSN;
			LBDataTable.Text = DataTableForm.DataTable + ": " + String.Join(", ", DataTableForm.DataField, 0, DataTableForm.iNoDataFields);
			TBMapName.Text = (Name == null) ? "" : Name;
			TBDescription.Text = (Settings == null) ? "" : Settings.ChildNodes[1].InnerText;
			ArrayList Tables = DataTableForm.ListTables(Connection, dbType, DataTableForm.Schema);
			for (int i = 0; i < 6; i++)
			{
				((DataGridViewComboBoxCell)DGVFilters[2, i]).Items.Clear();
				((DataGridViewComboBoxCell)DGVFilters[2, i]).Items.AddRange(Tables.ToArray());
				for (int j = 0; j < 6; j++)
				{
					string Value = (Filters == null) ? "" : Filters.ChildNodes[i].ChildNodes[j].InnerText;
					DGVFilters[j, i].Value = (Value.Length > 0) ? Value : null;
				}
				DGVFilters[6, i].Value = (Filters != null) && (Filters.ChildNodes[i].ChildNodes[6].InnerText == "true");
			}
			groupBox2.Enabled = true;
			BTSave.Enabled = true;
		}

		/// <summary>
		/// A table chosen in a filter group lists its columns in the group's field choices
		/// </summary>
		private void DGVFilters_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			ArrayList Columns = new ArrayList();

			if (e.RowIndex < 0 || e.ColumnIndex != 2)
				return;
			if (DGVFilters[2, e.RowIndex].Value != null)
				Columns = DataTableForm.ListColumns(Connection, dbType, DataTableForm.Schema, DGVFilters[2, e.RowIndex].Value.ToString());
			DGVFilters[1, e.RowIndex].Value = DataTableForm.Schema;
			for (int j = 3; j < 6; j++)
			{
				DataGridViewComboBoxCell Cell = (DataGridViewComboBoxCell)DGVFilters[j, e.RowIndex];
				Cell.Value = null;
				Cell.Items.Clear();
				Cell.Items.AddRange(Columns.ToArray());
			}
		}

		private void DGVFilters_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			if (DGVFilters.IsCurrentCellDirty)
				DGVFilters.CommitEdit(DataGridViewDataErrorContexts.Commit);
		}

		private void BTNew_Click(object sender, EventArgs e)
		{
			EditMap(null);
		}

		private void BTEdit_Click(object sender, EventArgs e)
		{
			if (LBMaps.SelectedIndex < 0)
				return;
			EditMap(LBMaps.Text);
		}

		private void BTDelete_Click(object sender, EventArgs e)
		{
			if (LBMaps.SelectedIndex < 0)
				return;
			if (MessageBox.Show("Delete the map " + LBMaps.Text + "?", "Delete Map", MessageBoxButtons.YesNo) != DialogResult.Yes)
				return;
			File.Delete(MapFile(LBMaps.Text));
			ShowMaps();
		}

		/// <summary>
		/// Write the map: settings, the six filter groups, then the data table and its columns
		/// </summary>
		private void BTSave_Click(object sender, EventArgs e)
		{
			XmlWriterSettings XS = new XmlWriterSettings();
			XmlWriter XW = null;
			string Name = TBMapName.Text.Trim();

			if (Name.Length == 0)
			{
				MessageBox.Show("Please enter a map name");
				return;
			}
			DGVFilters.EndEdit();
			XS.Indent = true;
			XW = XmlWriter.Create(MapFile(Name), XS);
			XW.WriteStartElement("Map");
			XW.WriteStartElement("Settings");
			XW.WriteElementString("Connection", DSN);
			XW.WriteElementString("Description", TBDescription.Text);
			XW.WriteElementString("Parameter", Driver);
			XW.WriteElementString("Server", Server);
			XW.WriteElementString("Database", Database);
			XW.WriteElementString("UID", ClassRealTimeODBC.EncryptX(TestConnectionForm.ID));
			XW.WriteElementString("PW", ClassRealTimeODBC.EncryptX(TestConnectionForm.PW));
			XW.WriteEndElement();

			XW.WriteStartElement("Filters");
			for (int i = 0; i < 6; i++)
			{
				XW.WriteStartElement("Filter" + (i + 1).ToString());
				for (int j = 0; j < 6; j++)
					XW.WriteElementString(DGVFilters.Columns[j].Name, Convert.ToString(DGVFilters[j, i].Value));
				XW.WriteElementString(DGVFilters.Columns[6].Name, Convert.ToBoolean(DGVFilters[6, i].Value) ? "true" : "false");
				XW.WriteEndElement();
			}
			XW.WriteStartElement("Data");
			XW.WriteElementString("DataTable", DataTableForm.DataTable);
			XW.WriteElementString("RefFieldID", DataTableForm.RefFieldID);
			XW.WriteElementString("RefDepthID", DataTableForm.RefFieldDepthID);
			XW.WriteElementString("TimeField", DataTableForm.TimeField);
			XW.WriteElementString("Schema", DataTableForm.Schema);
			XW.WriteElementString("NoOfColumns", DataTableForm.iNoDataFields.ToString());
			for (int i = 0; i < DataTableForm.iNoDataFields; i++)
			{
				XW.WriteElementString("DataField", DataTableForm.DataField[i]);
				XW.WriteElementString("GaugeMeasure", DataTableForm.GaugeMeasure[i]);
				XW.WriteElementString("EngUnit", DataTableForm.EngUnit[i]);
			}
			XW.WriteEndElement();
			XW.WriteEndElement();
			XW.WriteEndElement();
			XW.Close();
			ShowMaps();
		}

		private void BTClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.BTSave = new System.Windows.Forms.Button();
			this.BTClose = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.LBMaps = new System.Windows.Forms.ListBox();
			this.BTNew = new System.Windows.Forms.Button();
			this.BTEdit = new System.Windows.Forms.Button();
			this.BTDelete = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.TBMapName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.TBDescription = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.LBConnection = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.LBDataTable = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.DGVFilters = new System.Windows.Forms.DataGridView();
			this.ColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColSchema = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColTable = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.ColNameField = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.ColIDField = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.ColLinkField = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.ColMandatory = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DGVFilters)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(242, 238, 226);
			this.panel1.Controls.Add(this.BTSave);
			this.panel1.Controls.Add(this.BTClose);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 452);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(904, 44);
			this.panel1.TabIndex = 2;
			// 
			// BTSave
			// 
			this.BTSave.Enabled = false;
			this.BTSave.Location = new System.Drawing.Point(12, 8);
			this.BTSave.Name = "BTSave";
			this.BTSave.Size = new System.Drawing.Size(75, 28);
			this.BTSave.TabIndex = 0;
			this.BTSave.Text = "Save";
			this.BTSave.UseVisualStyleBackColor = true;
			this.BTSave.Click += new System.EventHandler(this.BTSave_Click);
			// 
			// BTClose
			// 
			this.BTClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BTClose.Location = new System.Drawing.Point(817, 8);
			this.BTClose.Name = "BTClose";
			this.BTClose.Size = new System.Drawing.Size(75, 28);
			this.BTClose.TabIndex = 1;
			this.BTClose.Text = "Close";
			this.BTClose.UseVisualStyleBackColor = true;
			this.BTClose.Click += new System.EventHandler(this.BTClose_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.LBMaps);
			this.groupBox1.Controls.Add(this.BTNew);
			this.groupBox1.Controls.Add(this.BTEdit);
			this.groupBox1.Controls.Add(this.BTDelete);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(200, 428);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Maps";
			// 
			// LBMaps
			// 
			this.LBMaps.FormattingEnabled = true;
			this.LBMaps.Location = new System.Drawing.Point(10, 22);
			this.LBMaps.Name = "LBMaps";
			this.LBMaps.Size = new System.Drawing.Size(180, 355);
			this.LBMaps.Sorted = true;
			this.LBMaps.TabIndex = 0;
			// 
			// BTNew
			// 
			this.BTNew.Location = new System.Drawing.Point(10, 390);
			this.BTNew.Name = "BTNew";
			this.BTNew.Size = new System.Drawing.Size(56, 28);
			this.BTNew.TabIndex = 1;
			this.BTNew.Text = "New";
			this.BTNew.UseVisualStyleBackColor = true;
			this.BTNew.Click += new System.EventHandler(this.BTNew_Click);
			// 
			// BTEdit
			// 
			this.BTEdit.Location = new System.Drawing.Point(72, 390);
			this.BTEdit.Name = "BTEdit";
			this.BTEdit.Size = new System.Drawing.Size(56, 28);
			this.BTEdit.TabIndex = 2;
			this.BTEdit.Text = "Edit";
			this.BTEdit.UseVisualStyleBackColor = true;
			this.BTEdit.Click += new System.EventHandler(this.BTEdit_Click);
			// 
			// BTDelete
			// 
			this.BTDelete.Location = new System.Drawing.Point(134, 390);
			this.BTDelete.Name = "BTDelete";
			this.BTDelete.Size = new System.Drawing.Size(56, 28);
			this.BTDelete.TabIndex = 3;
			this.BTDelete.Text = "Delete";
			this.BTDelete.UseVisualStyleBackColor = true;
			this.BTDelete.Click += new System.EventHandler(this.BTDelete_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.TBMapName);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.TBDescription);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.LBConnection);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.LBDataTable);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.DGVFilters);
			this.groupBox2.Enabled = false;
			this.groupBox2.Location = new System.Drawing.Point(224, 12);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(668, 428);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Map";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(10, 26);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Name";
			// 
			// TBMapName
			// 
			this.TBMapName.Location = new System.Drawing.Point(100, 22);
			this.TBMapName.Name = "TBMapName";
			this.TBMapName.Size = new System.Drawing.Size(200, 20);
			this.TBMapName.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(10, 54);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(60, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Description";
			// 
			// TBDescription
			// 
			this.TBDescription.Location = new System.Drawing.Point(100, 50);
			this.TBDescription.Multiline = true;
			this.TBDescription.Name = "TBDescription";
			this.TBDescription.Size = new System.Drawing.Size(556, 44);
			this.TBDescription.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(10, 104);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(61, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "Connection";
			// 
			// LBConnection
			// 
			this.LBConnection.AutoSize = true;
			this.LBConnection.Location = new System.Drawing.Point(100, 104);
			this.LBConnection.Name = "LBConnection";
			this.LBConnection.Size = new System.Drawing.Size(0, 13);
			this.LBConnection.TabIndex = 5;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(10, 126);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(60, 13);
			this.label4.TabIndex = 6;
			this.label4.Text = "Data Table";
			// 
			// LBDataTable
			// 
			this.LBDataTable.AutoSize = true;
			this.LBDataTable.Location = new System.Drawing.Point(100, 126);
			this.LBDataTable.Name = "LBDataTable";
			this.LBDataTable.Size = new System.Drawing.Size(0, 13);
			this.LBDataTable.TabIndex = 7;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(10, 154);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(400, 13);
			this.label5.TabIndex = 8;
			this.label5.Text = "Filters (each linked to the one above it; the Well and Depth groups filter the data table)";
			// 
			// DGVFilters
			// 
			this.DGVFilters.AllowUserToAddRows = false;
			this.DGVFilters.AllowUserToDeleteRows = false;
			this.DGVFilters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.DGVFilters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.ColName,
			this.ColSchema,
			this.ColTable,
			this.ColNameField,
			this.ColIDField,
			this.ColLinkField,
			this.ColMandatory});
			this.DGVFilters.Location = new System.Drawing.Point(10, 174);
			this.DGVFilters.Name = "DGVFilters";
			this.DGVFilters.RowHeadersWidth = 80;
			this.DGVFilters.Size = new System.Drawing.Size(646, 180);
			this.DGVFilters.TabIndex = 9;
			this.DGVFilters.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGVFilters_CellValueChanged);
			this.DGVFilters.CurrentCellDirtyStateChanged += new System.EventHandler(this.DGVFilters_CurrentCellDirtyStateChanged);
			// 
			// ColName
			// 
			this.ColName.HeaderText = "Name";
			this.ColName.Name = "Name";
			this.ColName.Width = 90;
			// 
			// ColSchema
			// 
			this.ColSchema.HeaderText = "Schema";
			this.ColSchema.Name = "Schema";
			this.ColSchema.ReadOnly = true;
			this.ColSchema.Width = 60;
			// 
			// ColTable
			// 
			this.ColTable.HeaderText = "Table";
			this.ColTable.Name = "Table";
			this.ColTable.Width = 90;
			// 
			// ColNameField
			// 
			this.ColNameField.HeaderText = "Name Field";
			this.ColNameField.Name = "NameField";
			this.ColNameField.Width = 90;
			// 
			// ColIDField
			// 
			this.ColIDField.HeaderText = "ID Field";
			this.ColIDField.Name = "IDField";
			this.ColIDField.Width = 80;
			// 
			// ColLinkField
			// 
			this.ColLinkField.HeaderText = "Link Field";
			this.ColLinkField.Name = "LinkField";
			this.ColLinkField.Width = 80;
			// 
			// ColMandatory
			// 
			this.ColMandatory.HeaderText = "Mandatory";
			this.ColMandatory.Name = "Mandatory";
			this.ColMandatory.Width = 70;
			// 
			// MapForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(173, 199, 188);
			this.CancelButton = this.BTClose;
			this.ClientSize = new System.Drawing.Size(904, 496);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MapForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ODBC Mappings";
			this.panel1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.DGVFilters)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
