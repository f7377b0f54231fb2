/*
 * Lets the user pick one worksheet of an Excel workbook for ConvertXLToCSV and say whether its
 * first row holds column names. The caller passes the sheet names it offers; after OK, SheetIndex
 * is the position of the chosen name in that list and bHasHeaderData the check box. Cancel closes
 * with DialogResult.Cancel and leaves both fields as they were.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace dNetODBC
{
	/// <summary>
	/// Summary description for SelectExcelWorksheetForm.
	/// </summary>
	public class SelectExcelWorksheetForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Index of the chosen sheet in the list given to the constructor; 0 until OK.
		/// </summary>
		public int SheetIndex = 0;
		/// <summary>
		/// True when the first row of the sheet holds column names; set by OK.
		/// </summary>
		public bool bHasHeaderData = true;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.Button BTOK;
		private System.Windows.Forms.Button BTCancel;
		private System.ComponentModel.IContainer components = null;

		public SelectExcelWorksheetForm(ArrayList sheets, int PanBackColor)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The host passes an ARGB value; a value without alpha is shown opaque.
			panel1.BackColor = Color.FromArgb(255, Color.FromArgb(PanBackColor));
			foreach (object sheet in sheets)
				listBox1.Items.Add(sheet);
			if (listBox1.Items.Count > 0)
				listBox1.SelectedIndex = 0;
			checkBox1.Checked = bHasHeaderData;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			panel1 = new System.Windows.Forms.Panel();
			BTOK = new System.Windows.Forms.Button();
			BTCancel = new System.Windows.Forms.Button();
			panel3 = new System.Windows.Forms.Panel();
			label3 = new System.Windows.Forms.Label();
			listBox1 = new System.Windows.Forms.ListBox();
			checkBox1 = new System.Windows.Forms.CheckBox();
			panel1.SuspendLayout();
			panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			panel1.Controls.Add(BTOK);
			panel1.Controls.Add(BTCancel);
			panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			panel1.Location = new System.Drawing.Point(0, 246);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(334, 44);
			panel1.TabIndex = 1;
			// 
			// BTOK
			// 
			BTOK.BackColor = System.Drawing.SystemColors.Control;
			BTOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			BTOK.Location = new System.Drawing.Point(12, 8);
			BTOK.Name = "BTOK";
			BTOK.Size = new System.Drawing.Size(75, 28);
			BTOK.TabIndex = 0;
			BTOK.Text = "OK";
			BTOK.UseVisualStyleBackColor = true;
			BTOK.Click += new System.EventHandler(this.BTOK_Click);
			// 
			// BTCancel
			// 
			BTCancel.BackColor = System.Drawing.SystemColors.Control;
			BTCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			BTCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			BTCancel.Location = new System.Drawing.Point(247, 8);
			BTCancel.Name = "BTCancel";
			BTCancel.Size = new System.Drawing.Size(75, 28);
			BTCancel.TabIndex = 1;
			BTCancel.Text = "Cancel";
			BTCancel.UseVisualStyleBackColor = true;
			BTCancel.Click += new System.EventHandler(this.BTCancel_Click);
			// 
			// panel3
			// 
			panel3.BackColor = System.Drawing.SystemColors.Control;
			panel3.Controls.Add(label3);
			panel3.Controls.Add(listBox1);
			panel3.Controls.Add(checkBox1);
			panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			panel3.Location = new System.Drawing.Point(0, 0);
			panel3.Name = "panel3";
			panel3.Size = new System.Drawing.Size(334, 246);
			panel3.TabIndex = 0;
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			label3.Location = new System.Drawing.Point(12, 10);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(160, 18);
			label3.TabIndex = 2;
			label3.Text = "Worksheets with data";
			// 
			// listBox1
			// 
			listBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			listBox1.FormattingEnabled = true;
			listBox1.ItemHeight = 18;
			listBox1.Location = new System.Drawing.Point(12, 31);
			listBox1.Name = "listBox1";
			listBox1.Size = new System.Drawing.Size(310, 166);
			listBox1.TabIndex = 0;
			// 
			// checkBox1
			// 
			checkBox1.AutoSize = true;
			checkBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			checkBox1.Location = new System.Drawing.Point(12, 212);
			checkBox1.Name = "checkBox1";
			checkBox1.Size = new System.Drawing.Size(205, 20);
			checkBox1.TabIndex = 1;
			checkBox1.Text = "First row holds column names";
			checkBox1.UseVisualStyleBackColor = true;
			// 
			// SelectExcelWorksheetForm
			// 
			AcceptButton = BTOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = BTCancel;
			ClientSize = new System.Drawing.Size(334, 290);
			this.Controls.Add(panel3);
			this.Controls.Add(panel1);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			MaximizeBox = false;
			MinimizeBox = false;
			this.Name = "SelectExcelWorksheetForm";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Select Excel Worksheet";
			panel1.ResumeLayout(false);
			panel3.ResumeLayout(false);
			panel3.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private void BTOK_Click(object sender, System.EventArgs e)
		{
			// With no sheet chosen (an empty list) the dialog stays open.
			if (listBox1.SelectedIndex < 0)
				return;
			SheetIndex = listBox1.SelectedIndex;
			bHasHeaderData = checkBox1.Checked;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void BTCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
	}
}
