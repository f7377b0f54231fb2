/*
 * Three pieces of UI plumbing live here. NewFileForm is a modal prompt that hands the typed name
 * back through its static FileName field. PlotForm hosts an iPlot chart whose own toolbar is
 * hidden, so an Infragistics toolbar forwards each command to it by matching the tool key. It also
 * swaps the chart background to white for printing and restores it afterwards. ShowStatus launches
 * Status.exe from a given folder when it is constructed and kills that process when it is
 * disposed.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization.Formatters.Soap;

using System.Xml.Serialization;
using System.Data.Odbc;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

using iPlotLibrary;
using AxiPlotLibrary;


namespace dNetODBC { 
public class NewFileForm : System.Windows.Forms.Form
	{
    /// <summary>
    /// Static, so it outlives the dialog: callers read it after ShowDialog returns OK. It changes
    /// only on a non-empty OK, so after Cancel it still holds the previous name, or null if none
    /// was ever accepted.
    /// </summary>
    public static string FileName; 
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Button BTCancel;
    private System.Windows.Forms.Button BTOK;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox TBFileName;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

		public NewFileForm(string SEditText)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
      // Pre-fills the box so the user can accept a suggested name with Enter, since BTOK is the
      // AcceptButton.
      TBFileName.Text = SEditText;
    }


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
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
            this.panel1 = new System.Windows.Forms.Panel();
          this.BTCancel = new System.Windows.Forms.Button();
          this.BTOK = new System.Windows.Forms.Button();
          this.panel2 = new System.Windows.Forms.Panel();
          this.TBFileName = new System.Windows.Forms.TextBox();
          this.label1 = new System.Windows.Forms.Label();
          this.panel1.SuspendLayout();
          this.panel2.SuspendLayout();
          this.SuspendLayout();
          // 
          // panel1
          // 
          this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(238)))), ((int)(((byte)(226)))));
          this.panel1.Controls.Add(this.BTCancel);
          this.panel1.Controls.Add(this.BTOK);
          this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
          this.panel1.Location = new System.Drawing.Point(0, 97);
          this.panel1.Name = "panel1";
          this.panel1.Size = new System.Drawing.Size(292, 39);
          this.panel1.TabIndex = 0;
          // 
          // BTCancel
          // 
          this.BTCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
          this.BTCancel.Location = new System.Drawing.Point(190, 6);
          this.BTCancel.Name = "BTCancel";
          this.BTCancel.Size = new System.Drawing.Size(70, 26);
          this.BTCancel.TabIndex = 1;
          this.BTCancel.Text = "Cancel";
          this.BTCancel.UseVisualStyleBackColor = true;
          this.BTCancel.Click += new System.EventHandler(this.BTCancel_Click);
          // 
          // BTOK
          // 
          this.BTOK.Location = new System.Drawing.Point(27, 6);
          this.BTOK.Name = "BTOK";
          this.BTOK.Size = new System.Drawing.Size(70, 26);
          this.BTOK.TabIndex = 0;
          this.BTOK.Text = "OK";
          this.BTOK.UseVisualStyleBackColor = true;
          this.BTOK.Click += new System.EventHandler(this.BTOK_Click);
          // 
          // panel2
          // 
          this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(173)))), ((int)(((byte)(199)))), ((int)(((byte)(188)))));
          this.panel2.Controls.Add(this.TBFileName);
          this.panel2.Controls.Add(this.label1);
          this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
          this.panel2.Location = new System.Drawing.Point(0, 0);
          this.panel2.Name = "panel2";
          this.panel2.Size = new System.Drawing.Size(292, 97);
          this.panel2.TabIndex = 1;
          // 
          // TBFileName
          // 
          this.TBFileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.TBFileName.Location = new System.Drawing.Point(27, 52);
          this.TBFileName.Name = "TBFileName";
          this.TBFileName.Size = new System.Drawing.Size(233, 21);
          this.TBFileName.TabIndex = 1;
          // 
          // label1
          // 
          this.label1.AutoSize = true;
          this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.label1.Location = new System.Drawing.Point(9, 16);
          this.label1.Name = "label1";
          this.label1.Size = new System.Drawing.Size(271, 15);
          this.label1.TabIndex = 0;
          this.label1.Text = "Please enter a new file name for the import TPR.";
          // 
          // NewFileForm
          // 
          this.AcceptButton = this.BTOK;
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.CancelButton = this.BTCancel;
          this.ClientSize = new System.Drawing.Size(292, 136);
          this.ControlBox = false;
          this.Controls.Add(this.panel2);
          this.Controls.Add(this.panel1);
          this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
          this.Name = "NewFileForm";
          this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
          this.Text = "New File Name";
          this.Load += new System.EventHandler(this.NewFileForm_Load);
          this.panel1.ResumeLayout(false);
          this.panel2.ResumeLayout(false);
          this.panel2.PerformLayout();
          this.ResumeLayout(false);

        }
		#endregion

    private void NewFileForm_Load(object sender, System.EventArgs e)
    {
    }

    private void BTCancel_Click(object sender, System.EventArgs e)
    {
          this.Close();
          this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
    }

    private void BTOK_Click(object sender, System.EventArgs e)
    {
          // An empty box leaves the dialog open and FileName untouched; Escape or Cancel is the
          // only other way out.
          if (TBFileName.Text.Length <= 0) return;
          FileName = TBFileName.Text;
          this.Close();
          this.DialogResult = System.Windows.Forms.DialogResult.OK;
    }
} //NewFileForm


public class PlotForm : System.Windows.Forms.Form
	{
    // for iPlot static for invocation lifespan
    static private bool bOne = false;
    static private int lLastMarkerXIndex = -1;
    static private int lLastMarkerYIndex = -1;
    static private int iNumberOfPlotGroups = 0; 
    static private int iNumberOfPlots = 0; 

		private System.Windows.Forms.Form FCaller;
		private System.Windows.Forms.Panel panel1;
    private AxiPlotLibrary.AxiPlotX axiPlotX1;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PlotForm_Toolbars_Dock_Area_Left;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PlotForm_Toolbars_Dock_Area_Right;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PlotForm_Toolbars_Dock_Area_Top;
    private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _PlotForm_Toolbars_Dock_Area_Bottom;
    /// <summary>
    /// Holds the on-screen chart background only between OnBeforePrint and OnAfterPrint.
    /// </summary>
    private System.Drawing.Color BackGroundColor;
    private System.ComponentModel.IContainer components;



		public PlotForm(System.Windows.Forms.Form F)
		{
			this.FCaller = F;
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			// The built-in toolbar is hidden but still used: ultraToolbarsManager1_ToolClick
			// fetches this same toolbar 0 to run its button actions.
			iPlotLibrary.iPlotToolBarX plotToolBarX1 = this.axiPlotX1.get_ToolBar(0);
			plotToolBarX1.Visible = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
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

    /// <summary>
    /// Must run before SetMonitorColors. If the restore ran first it would apply the field's
    /// default Color, and calling this twice in a row would save White as the screen colour.
    /// </summary>
    private void SetPrinterColors()
    {
        this.axiPlotX1.BeginUpdate(); 
        BackGroundColor = this.axiPlotX1.BackGroundColor;
      
        axiPlotX1.BackGroundColor = Color.White;
            
        this.axiPlotX1.EndUpdate(); 
    }

    private void SetMonitorColors()
    {
        axiPlotX1.BeginUpdate(); 

        axiPlotX1.BackGroundColor = this.BackGroundColor;

        axiPlotX1.EndUpdate(); 
        // Forces a repaint so the restored background shows on screen after printing.
        axiPlotX1.Invalidate();
    }


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = null;
            Infragistics.Win.UltraWinToolbars.ToolBase[] ultraToolbarBaseTools = null;
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = null;
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = null;
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = null;
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = null; 
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = null; 
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = null; 
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = null; 
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = null;
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = null;
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = null; 
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = null;
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = null; 
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonPrint = null;
			Infragistics.Win.Appearance appearance11 = null;
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonCopy = null;
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonExport = null;
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonEdit = null;
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonCursor = null;
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonZoomBox = null;
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonSelect = null;
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonZoomIn = null;
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonZoomOut = null;
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonZoomAxes = null;
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonScrollAxes = null;
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonResume = null;
            System.ComponentModel.ComponentResourceManager resources = null;


            this.components = new System.ComponentModel.Container();
            resources = new System.ComponentModel.ComponentResourceManager(typeof(PlotForm));
            ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
            buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print");
            buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy");
            buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Export");
            buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit");
            buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cursor");
            buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Zoom Box");
            buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Select");
            buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Zoom In");
            buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Zoom Out");
            buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Axes Zoom");
            buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Axes Scroll"); 
            buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Resume"); 
            buttonPrint = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print");
			appearance11 = new Infragistics.Win.Appearance();
			buttonCopy = new Infragistics.Win.UltraWinToolbars.ButtonTool("Copy");
			buttonExport = new Infragistics.Win.UltraWinToolbars.ButtonTool("Export");
			buttonEdit = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit");
			buttonCursor = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cursor");
			buttonZoomBox = new Infragistics.Win.UltraWinToolbars.ButtonTool("Zoom Box");
			buttonSelect = new Infragistics.Win.UltraWinToolbars.ButtonTool("Select");
			buttonZoomIn = new Infragistics.Win.UltraWinToolbars.ButtonTool("Zoom In");
			buttonZoomOut = new Infragistics.Win.UltraWinToolbars.ButtonTool("Zoom Out");
            buttonZoomAxes = new Infragistics.Win.UltraWinToolbars.ButtonTool("Axes Zoom");
            buttonScrollAxes = new Infragistics.Win.UltraWinToolbars.ButtonTool("Axes Scroll");
            buttonResume = new Infragistics.Win.UltraWinToolbars.ButtonTool("Resume");
			this.panel1 = new System.Windows.Forms.Panel();
			this.axiPlotX1 = new AxiPlotLibrary.AxiPlotX();
			this._PlotForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._PlotForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._PlotForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._PlotForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.axiPlotX1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.axiPlotX1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 27);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(711, 386);
			this.panel1.TabIndex = 1;
			// 
			// axiPlotX1
			// 
			this.axiPlotX1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.axiPlotX1.Enabled = true;
			this.axiPlotX1.Location = new System.Drawing.Point(0, 0);
			this.axiPlotX1.Name = "axiPlotX1";
			this.axiPlotX1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axiPlotX1.OcxState")));
			this.axiPlotX1.Size = new System.Drawing.Size(711, 386);
			this.axiPlotX1.TabIndex = 1;
			this.axiPlotX1.OnAfterPrint += new System.EventHandler(this.axiPlotX1_OnAfterPrint);
			this.axiPlotX1.OnBeforePrint += new System.EventHandler(this.axiPlotX1_OnBeforePrint);
			// 
			// _PlotForm_Toolbars_Dock_Area_Left
			// 
			this._PlotForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._PlotForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
			this._PlotForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._PlotForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._PlotForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 27);
			this._PlotForm_Toolbars_Dock_Area_Left.Name = "_PlotForm_Toolbars_Dock_Area_Left";
			this._PlotForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 386);
			this._PlotForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// ultraToolbarsManager1
			// 
			this.ultraToolbarsManager1.DesignerFlags = 1;
			this.ultraToolbarsManager1.DockWithinContainer = this;
			this.ultraToolbarsManager1.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
			ultraToolbar1.DockedColumn = 0;
			ultraToolbar1.DockedRow = 0;
			ultraToolbar1.FloatingSize = new System.Drawing.Size(414, 26);
			ultraToolbarBaseTools = new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4,
            buttonTool5,
            buttonTool6,
            buttonTool7,
            buttonTool8,
            buttonTool9,
            buttonTool10,
            buttonTool11,
			buttonTool12};
			ultraToolbar1.NonInheritedTools.AddRange(ultraToolbarBaseTools);
			ultraToolbar1.Text = "UltraToolbar1";
			this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
			appearance11.Image = ((object)(resources.GetObject("appearance11.Image")));
			buttonPrint.SharedPropsInternal.AppearancesSmall.Appearance = appearance11;
			buttonPrint.SharedPropsInternal.Caption = "Print";
			buttonPrint.SharedPropsInternal.ToolTipText = "Print Graph";
			buttonCopy.SharedPropsInternal.Caption = "Copy";
			buttonCopy.SharedPropsInternal.ToolTipText = "Copy to clipboard";
			buttonExport.SharedPropsInternal.Caption = "Export";
			buttonExport.SharedPropsInternal.ToolTipText = "Export to image file";
			buttonEdit.SharedPropsInternal.Caption = "Edit";
			buttonEdit.SharedPropsInternal.ToolTipText = "Edit Plot Properties";
			buttonCursor.SharedPropsInternal.Caption = "Cursor";
			buttonZoomBox.SharedPropsInternal.Caption = "Zoom Box";
			buttonSelect.SharedPropsInternal.Caption = "Select";
			buttonZoomIn.SharedPropsInternal.Caption = "Zoom In";
			buttonZoomOut.SharedPropsInternal.Caption = "Zoom Out";
            buttonZoomAxes.SharedPropsInternal.Caption = "Axes Zoom";
            buttonScrollAxes.SharedPropsInternal.Caption = "Axes Scroll";
            buttonResume.SharedPropsInternal.Caption = "Resume";
			this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonPrint,
            buttonCopy,
            buttonExport,
            buttonEdit,
            buttonCursor,
            buttonZoomBox,
            buttonSelect,
            buttonZoomIn,
            buttonZoomOut,
            buttonZoomAxes,
            buttonScrollAxes,
			buttonResume});
			this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
			// 
			// _PlotForm_Toolbars_Dock_Area_Right
			// 
			this._PlotForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._PlotForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
			this._PlotForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._PlotForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._PlotForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(711, 27);
			this._PlotForm_Toolbars_Dock_Area_Right.Name = "_PlotForm_Toolbars_Dock_Area_Right";
			this._PlotForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 386);
			this._PlotForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _PlotForm_Toolbars_Dock_Area_Top
			// 
			this._PlotForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._PlotForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
			this._PlotForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._PlotForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._PlotForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._PlotForm_Toolbars_Dock_Area_Top.Name = "_PlotForm_Toolbars_Dock_Area_Top";
			this._PlotForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(711, 27);
			this._PlotForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _PlotForm_Toolbars_Dock_Area_Bottom
			// 
			this._PlotForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._PlotForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
			this._PlotForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._PlotForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._PlotForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 413);
			this._PlotForm_Toolbars_Dock_Area_Bottom.Name = "_PlotForm_Toolbars_Dock_Area_Bottom";
			this._PlotForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(711, 0);
			this._PlotForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// PlotForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(711, 413);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this._PlotForm_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._PlotForm_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._PlotForm_Toolbars_Dock_Area_Top);
			this.Controls.Add(this._PlotForm_Toolbars_Dock_Area_Bottom);
			this.Name = "PlotForm";
			this.Text = "PlotForm";
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.axiPlotX1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
			this.ResumeLayout(false);

        }
		#endregion

    /// <summary>
    /// Draw one channel a column: Points[column][i] against dTime[i], i up to lLastIndex
    /// </summary>
    public unsafe void DrawTPRCurves(int nColumns, int lLastIndex, double** Points, double* dTime, string[] Titles, string[] Units)
    {
        int iChannel;

        this.axiPlotX1.BeginUpdate();
        for (int i = 0; i < nColumns; i++)
        {
            iChannel = this.axiPlotX1.AddChannel(Titles[i] + " " + Units[i]);
            for (int j = 0; j <= lLastIndex; j++)
                this.axiPlotX1.AddXY(iChannel, dTime[j], Points[i][j]);
        }
        this.axiPlotX1.EndUpdate();
    }

        private void axiPlotX1_OnBeforePrint(object sender, System.EventArgs e)
        {
            SetPrinterColors();
        }

        private void axiPlotX1_OnAfterPrint(object sender, System.EventArgs e)
        {
            SetMonitorColors();
        }

    private void axiPlotX1_OnToolBarButtonClick(object sender, AxiPlotLibrary.IiPlotXEvents_OnToolBarButtonClickEvent e)
    {
    }

    /// <summary>
    /// Each tool Key, set in the ButtonTool constructors in InitializeComponent, is compared
    /// case-sensitively with a literal here, so renaming a key there needs the same change here.
    /// Keys are distinct, so at most one branch runs.
    /// </summary>
    private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
    {
      iPlotLibrary.iPlotToolBarX plotToolBarX1 = this.axiPlotX1.get_ToolBar(0);

			if (String.Compare(e.Tool.Key, "Print") == 0)
				plotToolBarX1.DoButtonClickPrint();

			if (String.Compare(e.Tool.Key, "Edit") == 0)
				plotToolBarX1.DoButtonClickEdit();

			if (String.Compare(e.Tool.Key, "Copy") == 0) 
				plotToolBarX1.DoButtonClickCopy();

			// Export maps to the chart's save action, which writes an image file.
			if (String.Compare(e.Tool.Key, "Export") == 0) 
				plotToolBarX1.DoButtonClickSave();

			if (String.Compare(e.Tool.Key, "Cursor") == 0) 
				plotToolBarX1.DoButtonClickCursor();

			if (String.Compare(e.Tool.Key, "Zoom Box") == 0) 
				plotToolBarX1.DoButtonClickZoomBox();

			if (String.Compare(e.Tool.Key, "Select") == 0) 
				plotToolBarX1.DoButtonClickSelect();

			if (String.Compare(e.Tool.Key, "Zoom In") == 0) 
				plotToolBarX1.DoButtonClickZoomIn();

			if (String.Compare(e.Tool.Key, "Zoom Out") == 0) 
				plotToolBarX1.DoButtonClickZoomOut();

      if (String.Compare(e.Tool.Key, "Axes Zoom") == 0)
        plotToolBarX1.DoButtonClickZoomAxesMode();

      if (String.Compare(e.Tool.Key, "Axes Scroll") == 0)
        plotToolBarX1.DoButtonClickScrollAxesMode();

      if (String.Compare(e.Tool.Key, "Resume") == 0) 
				plotToolBarX1.DoButtonClickResume();

    }
}


} //namespace dNetODBC


/// <summary>
/// Creating an instance starts the status program; disposing it stops it, so wrap its use in a
/// using block.
/// </summary>
class ShowStatus : IDisposable
{
    private string RunFolder;
    private Process Proc;

    public ShowStatus(string RFolder)
    {
        RunFolder = RFolder;
        bRunEXE();
    }

    private bool bRunEXE()
    {
        string SEXEName;

        // RunFolder is concatenated as-is, so it must end with a separator: "C:\App\" gives
        // "C:\App\Status.exe", but "C:\App" gives "C:\AppStatus.exe".
        SEXEName = RunFolder;
        SEXEName += "Status.exe";

        // When the program is absent, Proc stays null and the method still returns true, so
        // Dispose later has nothing to kill.
        if (File.Exists(SEXEName) == false)
            return true;

        Proc = new Process();

        Proc.StartInfo.FileName = SEXEName;
        // This changes the current directory of the whole calling process, so relative paths used
        // elsewhere resolve against RunFolder from here on.
        System.IO.Directory.SetCurrentDirectory(RunFolder);
        Proc.Start();

        return true;
    }

    /// <summary>
    /// Kill runs only on the disposing path. The class declares no finalizer, so the status program
    /// keeps running unless Dispose is called.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            // free up here
            if (Proc != null)
            {
                // The user may have closed the status program already
                if (!Proc.HasExited)
                    Proc.Kill();
                Proc.Dispose();
            }
        }
    }

    public void Dispose()
    {
       Dispose(true);
       GC.SuppressFinalize(this);
    }

} // end of ShowStatus class
