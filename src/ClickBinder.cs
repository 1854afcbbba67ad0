/*
 * Walks a control tree and attaches click handlers, starting with FocusRoot on the root itself. It
 * descends only through Panel, GroupBox, SplitContainer, TabControl and UserControl children,
 * giving each one OnPanelClick. Each Label met along the way gets OnLabelClick, while other
 * controls and their children are skipped.
 */
using System;
using System.Windows.Forms;

internal sealed partial class ClickBinder
{	
	public static void BindClickHandlers(Control aControl)
	{
		ClickRoot root = new ClickRoot();
		root.RootControl = aControl;
		root.RootControl.Click += new EventHandler(root.FocusRoot);
		ClickBinder.BindChildClickHandlers(root.RootControl, root.RootControl);
	}

			/// <summary>
			/// 递归触发控件上级控件的click事件
			/// </summary>
			/// <param name="aControl">有click事件的控件</param>
			/// <param name="aFirstControl">事件最开始对应的控件</param>
			private static void BindChildClickHandlers(Control aControl, Control aFirstControl)
	{
		ClickContext context = new ClickContext();
		context.OwnerControl = aFirstControl;
		// There is one context per level. Its handlers are created on first need and shared by all
		// siblings on that level. aFirstControl is passed down unchanged, so every level's
		// OwnerControl is the root.
		foreach (Control control in aControl.Controls)
		{
			bool flag = control is Panel || control is GroupBox || control is SplitContainer || control is TabControl || control is UserControl;
			if (flag)
			{
				if (context.PanelClickHandler == null)
				{
					context.PanelClickHandler = new EventHandler(context.OnPanelClick);
				}
				control.Click += context.PanelClickHandler;
				ClickBinder.BindChildClickHandlers(control, context.OwnerControl);
			}
			else
			{
				bool flag2 = control is Label;
				if (flag2)
				{
					if (context.LabelClickHandler == null)
					{
						context.LabelClickHandler = new EventHandler(context.OnLabelClick);
					}
					control.Click += context.LabelClickHandler;
				}
			}

		}
	}

	private sealed partial class ClickRoot
	{
		public Control RootControl;
	}

	private sealed partial class ClickContext
	{
		public Control OwnerControl;

		public EventHandler PanelClickHandler;

		public EventHandler LabelClickHandler;
	}
}
