/*
 * Stand-in for the iPlot chart ActiveX (AxiPlotLibrary.AxiPlotX, iPlotLibrary.iPlotToolBarX) that
 * PlotForm uses. A plain control; only the members the library calls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace iPlotLibrary
{
	public class iPlotToolBarX
	{
		internal AxiPlotLibrary.AxiPlotX Plot;
		public bool Visible;

		public void DoButtonClickPrint() { }
		public void DoButtonClickEdit() { }
		public void DoButtonClickCopy() { }
		public void DoButtonClickSave() { }
		public void DoButtonClickCursor() { }
		public void DoButtonClickZoomBox() { }
		public void DoButtonClickSelect() { }
		public void DoButtonClickZoomIn() { }
		public void DoButtonClickZoomOut() { }
		public void DoButtonClickZoomAxesMode() { }
		public void DoButtonClickScrollAxesMode() { }
		public void DoButtonClickResume() { }
	}
}

namespace AxiPlotLibrary
{
	public class IiPlotXEvents_OnToolBarButtonClickEvent
	{
	}

	public class AxiPlotX : Control, ISupportInitialize
	{
		private iPlotLibrary.iPlotToolBarX ToolBar0 = new iPlotLibrary.iPlotToolBarX();

		public AxiPlotX()
		{
			ToolBar0.Plot = this;
			BackGroundColor = Color.Black;
		}

		public AxHost.State OcxState { get; set; }
		public Color BackGroundColor { get; set; }
		public event EventHandler OnBeforePrint;
		public event EventHandler OnAfterPrint;

		public void BeginInit() { }
		public void EndInit() { }
		public void BeginUpdate() { }
		public void EndUpdate() { }

		public iPlotLibrary.iPlotToolBarX get_ToolBar(int Index)
		{
			return ToolBar0;
		}
	}
}
