/*
 * Stand-in for the Infragistics toolbar library (Infragistics.Win, UltraWinToolbars) that
 * PlotForm uses. Only the members PlotForm calls: the manager's toolbars are shown as plain
 * buttons in the top dock area, and a click raises ToolClick with that tool.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public class Appearance
	{
		public object Image;
	}
}

namespace Infragistics.Win.UltraWinToolbars
{
	public enum DockedPosition { Left, Right, Top, Bottom }

	public class AppearancesSmall
	{
		public Infragistics.Win.Appearance Appearance;
	}

	public class SharedProps
	{
		public AppearancesSmall AppearancesSmall = new AppearancesSmall();
		public string Caption;
		public string ToolTipText;
	}

	public class ToolBase
	{
		public ToolBase(string key) { Key = key; }
		public string Key { get; private set; }
		public SharedProps SharedPropsInternal = new SharedProps();
	}

	public class ButtonTool : ToolBase
	{
		public ButtonTool(string key) : base(key) { }
	}

	public class ToolsCollection : List<ToolBase> { }

	public class UltraToolbar
	{
		/// <summary>
		/// This stub ignores the key, so the toolbar has no Key. In Infragistics, the key passed to
		/// the constructor becomes the toolbar's Key.
		/// </summary>
		public UltraToolbar(string key) { }
		public int DockedColumn;
		public int DockedRow;
		public Size FloatingSize;
		public string Text;
		public ToolsCollection NonInheritedTools = new ToolsCollection();
	}

	public class ToolClickEventArgs : EventArgs
	{
		public ToolClickEventArgs(ToolBase tool) { Tool = tool; }
		public ToolBase Tool { get; private set; }
	}

	public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

	public class UltraToolbarsManager : Component, ISupportInitialize
	{
		internal List<UltraToolbarsDockArea> DockAreas = new List<UltraToolbarsDockArea>();

		public UltraToolbarsManager(IContainer container) { container.Add(this); }
		public int DesignerFlags;
		public Control DockWithinContainer;
		public Type DockWithinContainerBaseType;
		public List<UltraToolbar> Toolbars = new List<UltraToolbar>();
		public ToolsCollection Tools = new ToolsCollection();
		public event ToolClickEventHandler ToolClick;

		public void BeginInit() { }

		/// <summary>
		/// Lays each toolbar's tools out as buttons in the top dock area.
		/// </summary>
		public void EndInit()
		{
			foreach (UltraToolbarsDockArea Area in DockAreas)
			{
				// Buttons are built only in the top dock area, and only for toolbars present when
				// EndInit runs. Infragistics draws real toolbars in every docked position and
				// updates them when tools change later.
				if (Area.DockedPosition != DockedPosition.Top)
					continue;
				Area.Controls.Clear();
				int x = 2;
				foreach (UltraToolbar Bar in Toolbars)
					foreach (ToolBase Tool in Bar.NonInheritedTools)
					{
						ToolBase Shared = Tools.Find(t => t.Key == Tool.Key) ?? Tool;
						Button B = new Button();
						B.Text = Shared.SharedPropsInternal.Caption ?? Tool.Key;
						B.Name = Tool.Key;
						B.Location = new Point(x, 1);
						B.Size = new Size(TextRenderer.MeasureText(B.Text, B.Font).Width + 12, Area.Height - 2);
						x += B.Width + 1;
						ToolBase Clicked = Shared;
						B.Click += delegate { if (ToolClick != null) ToolClick(this, new ToolClickEventArgs(Clicked)); };
						Area.Controls.Add(B);
					}
			}
		}
	}

	public class UltraToolbarsDockArea : Panel
	{
		private UltraToolbarsManager Manager;
		public DockedPosition DockedPosition;

		public UltraToolbarsManager ToolbarsManager
		{
			get { return Manager; }
			set
			{
				Manager = value;
				Manager.DockAreas.Add(this);
				Dock = (DockStyle)Enum.Parse(typeof(DockStyle), DockedPosition.ToString());
			}
		}
	}
}
