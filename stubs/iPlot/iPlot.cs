/*
 * Stand-in for the iPlot chart ActiveX (AxiPlotLibrary.AxiPlotX, iPlotLibrary.iPlotToolBarX) that
 * PlotForm uses. A plain control; only the members the library calls.
 * The chart keeps its channels' points (AddChannel, AddXY) and draws them as lines on
 * BackGroundColor, each channel scaled to its own range (named in the legend); X values are OLE
 * Automation dates, as PlotForm.DrawTPRCurves gives them. The toolbar's Print raises OnBeforePrint,
 * prints the chart to a page image (PrintedPage; no printer is used) and raises OnAfterPrint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace iPlotLibrary
{
	public class iPlotToolBarX
	{
		internal AxiPlotLibrary.AxiPlotX Plot;
		public bool Visible;

		public void DoButtonClickPrint() { Plot.Print(); }
		/// <summary>
		/// Does nothing in this stub; iPlot's Edit button opens its property editor.
		/// </summary>
		public void DoButtonClickEdit() { }
		public void DoButtonClickCopy() { Clipboard.SetImage(Plot.Render()); }

		public void DoButtonClickSave()
		{
			using (SaveFileDialog Dialog = new SaveFileDialog())
			{
				Dialog.Filter = "PNG image (*.png)|*.png";
				if (Dialog.ShowDialog() == DialogResult.OK)
					Plot.Render().Save(Dialog.FileName, System.Drawing.Imaging.ImageFormat.Png);
			}
		}

		public void DoButtonClickCursor() { }
		public void DoButtonClickZoomBox() { }
		public void DoButtonClickSelect() { }
		public void DoButtonClickZoomIn() { Plot.Zoom(0.5); }
		public void DoButtonClickZoomOut() { Plot.Zoom(2); }
		public void DoButtonClickZoomAxesMode() { }
		public void DoButtonClickScrollAxesMode() { }
		public void DoButtonClickResume() { Plot.Zoom(0); }
	}
}

namespace AxiPlotLibrary
{
	public class IiPlotXEvents_OnToolBarButtonClickEvent
	{
	}

	public class AxiPlotX : Control, ISupportInitialize
	{
		private static readonly Color[] Colors = { Color.Red, Color.Lime, Color.DeepSkyBlue, Color.Orange, Color.Magenta, Color.Gold, Color.Cyan, Color.Salmon, Color.YellowGreen, Color.Violet };
		private iPlotLibrary.iPlotToolBarX ToolBar0 = new iPlotLibrary.iPlotToolBarX();
		private List<string> Titles = new List<string>();
		private List<List<double>> Xs = new List<List<double>>(), Ys = new List<List<double>>();
		private Color Background;
		private double ZoomFactor = 1;

		public AxiPlotX()
		{
			ToolBar0.Plot = this;
			BackGroundColor = Color.Black;
			DoubleBuffered = true;
			ResizeRedraw = true;
		}

		/// <summary>
		/// Stored but never applied in this stub, unlike an AxHost, which loads the control's saved
		/// properties from it.
		/// </summary>
		public AxHost.State OcxState { get; set; }
		public Color BackGroundColor { get { return Background; } set { Background = value; Invalidate(); } }
		public event EventHandler OnBeforePrint;
		public event EventHandler OnAfterPrint;

		/// <summary>The image of the last print.</summary>
		public Bitmap PrintedPage { get; private set; }

		/// <summary>
		/// BeginInit, EndInit and BeginUpdate do nothing here, so drawing is not held back between
		/// BeginUpdate and EndUpdate as it is in iPlot.
		/// </summary>
		public void BeginInit() { }
		public void EndInit() { }
		public void BeginUpdate() { }
		public void EndUpdate() { Invalidate(); }

		public iPlotLibrary.iPlotToolBarX get_ToolBar(int Index)
		{
			// Index is ignored: every index gives the one toolbar, where iPlot keeps a list of
			// toolbars.
			return ToolBar0;
		}

		/// <summary>Adds an empty channel and gives its index.</summary>
		public int AddChannel(string Title)
		{
			Titles.Add(Title);
			Xs.Add(new List<double>());
			Ys.Add(new List<double>());
			return Titles.Count - 1;
		}

		public void AddXY(int Channel, double X, double Y)
		{
			Xs[Channel].Add(X);
			Ys[Channel].Add(Y);
		}

		/// <summary>Shows Factor times the visible X range around its middle; 0 shows all.</summary>
		internal void Zoom(double Factor)
		{
			ZoomFactor = Factor == 0 ? 1 : ZoomFactor * Factor;
			Invalidate();
		}

		internal Bitmap Render()
		{
			Bitmap Image = new Bitmap(Math.Max(Width, 1), Math.Max(Height, 1));
			using (Graphics G = Graphics.FromImage(Image))
				Draw(G, new Rectangle(0, 0, Image.Width, Image.Height));
			return Image;
		}

		internal void Print()
		{
			if (OnBeforePrint != null)
				OnBeforePrint(this, EventArgs.Empty);
			PrintedPage = Render();
			if (OnAfterPrint != null)
				OnAfterPrint(this, EventArgs.Empty);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Draw(e.Graphics, ClientRectangle);
		}

		private void Draw(Graphics G, Rectangle R)
		{
			G.Clear(Background);
			Color Fore = Background.GetBrightness() > 0.5 ? Color.Black : Color.White;
			Rectangle Area = new Rectangle(R.Left + 10, R.Top + 10 + 16 * Titles.Count, R.Width - 20, R.Height - 40 - 16 * Titles.Count);
			if (Area.Width < 10 || Area.Height < 10)
				return;

			double X0 = double.MaxValue, X1 = double.MinValue;
			foreach (List<double> X in Xs)
				foreach (double x in X)
				{
					X0 = Math.Min(X0, x);
					X1 = Math.Max(X1, x);
				}
			double Middle = (X0 + X1) / 2, Half = (X1 - X0) / 2 * ZoomFactor;
			X0 = Middle - Half;
			X1 = Middle + Half;

			using (Pen Axis = new Pen(Fore))
			using (Brush Text = new SolidBrush(Fore))
			{
				G.DrawLine(Axis, Area.Left, Area.Top, Area.Left, Area.Bottom);
				G.DrawLine(Axis, Area.Left, Area.Bottom, Area.Right, Area.Bottom);
				if (X1 > X0)
				{
					G.DrawString(DateTime.FromOADate(X0).ToString("g"), Font, Text, Area.Left, Area.Bottom + 4);
					string End = DateTime.FromOADate(X1).ToString("g");
					G.DrawString(End, Font, Text, Area.Right - G.MeasureString(End, Font).Width, Area.Bottom + 4);
				}

				for (int i = 0; i < Titles.Count; i++)
				{
					List<int> Shown = new List<int>();
					double Y0 = double.MaxValue, Y1 = double.MinValue;
					for (int j = 0; j < Xs[i].Count; j++)
						if (!double.IsNaN(Ys[i][j]) && Xs[i][j] >= X0 && Xs[i][j] <= X1)
						{
							Shown.Add(j);
							Y0 = Math.Min(Y0, Ys[i][j]);
							Y1 = Math.Max(Y1, Ys[i][j]);
						}
					using (Pen Line = new Pen(Colors[i % Colors.Length], 1.5f))
					{
						G.DrawLine(Line, R.Left + 10, R.Top + 18 + 16 * i, R.Left + 30, R.Top + 18 + 16 * i);
						G.DrawString(Titles[i] + (Shown.Count > 0 ? "  " + Y0 + " .. " + Y1 : ""), Font, Text, R.Left + 34, R.Top + 11 + 16 * i);
						if (Shown.Count < 2 || X1 <= X0)
							continue;
						G.DrawLines(Line, Shown.ConvertAll(j => new PointF((float)(Area.Left + (Xs[i][j] - X0) / (X1 - X0) * Area.Width),
							(float)(Area.Bottom - (Y1 > Y0 ? (Ys[i][j] - Y0) / (Y1 - Y0) : 0.5) * Area.Height))).ToArray());
					}
				}
			}
		}
	}
}
