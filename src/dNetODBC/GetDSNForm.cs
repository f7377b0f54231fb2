/*
 * Shows the ODBC data source names and returns the chosen one to the caller as a "DSN=" string in
 * the static StrSelect. The constructor fills the list. The administrator button starts
 * ODBCAD32.exe and starts a timer that polls that process. When the process exits, the list is
 * refilled and the dialog is raised. Select and Cancel both stop the timer before closing, so no
 * poll runs against a closed form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.Odbc;

namespace dNetODBC
{
	/// <summary>
	/// Summary description for GetDSNForm.
	/// </summary>	
	public partial class GetDSNForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Static so the caller can read it after the dialog closes; only Select writes it here,
		/// and Cancel leaves any earlier value in place.
		/// </summary>
		public static String StrSelect;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Timer timer1;
		/// <summary>
		/// Set by ManageDSN and read by CheckProcess on each timer tick; the timer is started only
		/// after this is assigned, so the poll never sees it unset.
		/// </summary>
		private System.Diagnostics.Process Proc;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Button BTOK;
		private System.Windows.Forms.Button BTCancel;
		private System.Windows.Forms.ListBox listBox1;
		private System.ComponentModel.IContainer components;

#region Code imported from WinSQL.

        // WinSQL code adapted to read ODBC32 DSNs and return a list
		//.NET does not provide this functionality through its ODBC API's

		[System.Runtime.InteropServices.DllImport("ODBC32.dll")]
		private static extern unsafe short SQLDataSources(IntPtr EnvironmentHandle, 
														  ushort Direction, 
														  byte* ServerName,
														  short BufferLength1, 
														  short* NameLength1Ptr, 
														  byte* Description, short BufferLength2, short* NameLength2Ptr);
				
        /// <summary>
        /// Writes a new ODBC environment handle through the pointer; each allocation is released
        /// with SQLFreeEnv.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ODBC32.dll")]
        private static extern unsafe short SQLAllocEnv(IntPtr* EnvironmentHandle);

		[System.Runtime.InteropServices.DllImport("ODBC32.dll")]
        private static extern unsafe short SQLAllocConnect(IntPtr EnvironmentHandle, IntPtr* Handle);

        [System.Runtime.InteropServices.DllImport("ODBC32.dll")]
        private static extern short SQLFreeEnv(IntPtr EnvironmentHandle);

		[System.Runtime.InteropServices.DllImport("ODBC32.dll")]
        private static extern short SQLFreeConnect(IntPtr Handle);

#endregion

		public GetDSNForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Load up available Data Source Names (DSN) - ODBC System Parameters
			ReloadDSN(false);
		}

		/// <summary>
		/// Fill the list with the data source names and descriptions
		/// </summary>
		private unsafe void ReloadDSN(bool bReload)
		{
			IntPtr EnvHandle;
			ushort Direction = 2;		// SQL_FETCH_FIRST, then SQL_FETCH_NEXT
			byte[] Name = new byte[256];
			byte[] Description = new byte[256];
			short NameLength;
			short DescriptionLength;
			short Ret;

			if (bReload)
				listBox1.Items.Clear();

			if (SQLAllocEnv(&EnvHandle) != 0)
				return;

			fixed (byte* pName = Name, pDescription = Description)
			{
				// SQL_SUCCESS or SQL_SUCCESS_WITH_INFO; SQL_NO_DATA ends the list
				while ((Ret = SQLDataSources(EnvHandle, Direction, pName, (short)Name.Length, &NameLength, pDescription, (short)Description.Length, &DescriptionLength)) == 0 || Ret == 1)
				{
					listBox1.Items.Add(System.Text.Encoding.Default.GetString(Name, 0, NameLength).PadRight(30) + System.Text.Encoding.Default.GetString(Description, 0, DescriptionLength));
					Direction = 1;
				}
			}

			SQLFreeEnv(EnvHandle);
		}

		// Launch the ODBC Manager Application

		private void ManageDSN()
		{
			// A new Process is created on each click, so polling follows only the latest launch.
			if (Proc != null)
				Proc.Dispose();
			Proc = new System.Diagnostics.Process();
			Proc.StartInfo.FileName = "ODBCAD32.exe";
			Proc.Start();
			timer1.Start();



		}

		private void CheckProcess()
		{
			if (Proc.HasExited)
			{
				// Stopping first makes the reload run once, not again on every later tick.
				timer1.Stop();
				ReloadDSN(true);

				// The administrator tool held focus, so the dialog is raised again.
				this.BringToFront();
				this.Focus();
			}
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
				if (Proc != null)
					Proc.Dispose();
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
			this.components = new System.ComponentModel.Container();
			panel1 = new System.Windows.Forms.Panel();
			button1 = new System.Windows.Forms.Button();
			BTOK = new System.Windows.Forms.Button();
			BTCancel = new System.Windows.Forms.Button();
			panel3 = new System.Windows.Forms.Panel();
			label3 = new System.Windows.Forms.Label();
			listBox1 = new System.Windows.Forms.ListBox();
			timer1 = new System.Windows.Forms.Timer(this.components);
			panel1.SuspendLayout();
			panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(242)), ((System.Byte)(238)), ((System.Byte)(226)));
			panel1.Controls.Add(button1);
			panel1.Controls.Add(BTOK);
			panel1.Controls.Add(BTCancel);
			panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			panel1.Location = new System.Drawing.Point(0, 275);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(618, 44);
			panel1.TabIndex = 0;
			// 
			// button1
			// 
			button1.BackColor = System.Drawing.SystemColors.Control;
			button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			button1.Location = new System.Drawing.Point(195, 8);
			button1.Name = "button1";
			button1.Size = new System.Drawing.Size(227, 28);
			button1.TabIndex = 2;
			button1.Text = "ODBC Data Source Administrator";
			button1.UseVisualStyleBackColor = true;
			button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// BTOK
			// 
			BTOK.BackColor = System.Drawing.SystemColors.Control;
			BTOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			BTOK.Location = new System.Drawing.Point(12, 8);
			BTOK.Name = "BTOK";
			BTOK.Size = new System.Drawing.Size(75, 28);
			BTOK.TabIndex = 1;
			BTOK.Text = "Select";
			BTOK.UseVisualStyleBackColor = true;
			BTOK.Click += new System.EventHandler(this.BTOK_Click);
			// 
			// BTCancel
			// 
			BTCancel.BackColor = System.Drawing.SystemColors.Control;
			BTCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			BTCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			BTCancel.Location = new System.Drawing.Point(515, 8);
			BTCancel.Name = "BTCancel";
			BTCancel.Size = new System.Drawing.Size(75, 28);
			BTCancel.TabIndex = 0;
			BTCancel.Text = "Cancel";
			BTCancel.UseVisualStyleBackColor = true;
			BTCancel.Click += new System.EventHandler(this.BTCancel_Click);
			// 
			// panel3
			// 
			panel3.BackColor = System.Drawing.SystemColors.Control;
			panel3.Controls.Add(label3);
			panel3.Controls.Add(listBox1);
			panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			panel3.Location = new System.Drawing.Point(0, 0);
			panel3.Name = "panel3";
			panel3.Size = new System.Drawing.Size(618, 275);
			panel3.TabIndex = 1;
			// 
			// label3
			// 
			label3.AutoSize = true;
			label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			label3.Location = new System.Drawing.Point(12, 10);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(146, 18);
			label3.TabIndex = 34;
			label3.Text = "Available DSN List";
			// 
			// listBox1
			// 
			listBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			listBox1.FormattingEnabled = true;
			listBox1.ItemHeight = 18;
			listBox1.Location = new System.Drawing.Point(12, 31);
			listBox1.Name = "listBox1";
			listBox1.Size = new System.Drawing.Size(594, 238);
			listBox1.TabIndex = 0;
			// 
			// timer1
			// 
			timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// GetDSNForm
			// 
			AcceptButton = BTOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = BTCancel;
			ClientSize = new System.Drawing.Size(618, 319);
			this.Controls.Add(panel3);
			this.Controls.Add(panel1);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			MaximizeBox = false;
			MinimizeBox = false;
			this.Name = "GetDSNForm";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Select DSN Connection";
			this.Load += new System.EventHandler(this.GetDSNForm_Load);
			panel1.ResumeLayout(false);
			panel3.ResumeLayout(false);
			panel3.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		private void BTCancel_Click(object sender, System.EventArgs e)
		{
			// Stopping the timer keeps a pending tick from reloading the list after the form
			// closes.
			if (timer1 != null)
			{
				timer1.Stop();
			}
			this.Close();
		}

		private void BTOK_Click(object sender, System.EventArgs e)
		{
			int iSelected;
			String StrTemp = null;
			String StrName = null;

// Get the List - Item Selected			
			iSelected = listBox1.SelectedIndex;
			// With no selection the dialog stays open and StrSelect is not changed.
			if (iSelected < 0)
			{
				return;
			}
// Get the List Item - Name (left 30)
			StrTemp = listBox1.Items[iSelected].ToString();
			// Each item holds the name padded within its first 30 characters; for example "Sales"
			// padded with 25 spaces, then a description, gives "DSN=Sales".
			StrName = StrTemp.Substring(0, 30).Trim();

			StrSelect = "DSN=";
			StrSelect = StrSelect + StrName;

			if (timer1 != null)
			{
				timer1.Stop();
			}

			this.Close();
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			ManageDSN();	
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{

			CheckProcess();
		}

		private void GetDSNForm_Load(object sender, System.EventArgs e)
		{
		}
		
	}
}
