using System;
using System.Reflection;
using System.Windows.Forms;

internal sealed partial class ClickBinder
{
	/// <summary>
	/// Raises the Click event of the given control, so a click on an inner panel or label reaches
	/// the control the handlers were bound from.
	/// </summary>
	private static void RaiseClick(Control control, EventArgs e)
	{
		// OnClick is protected, so it is reached by reflection. The lookup repeats on every call,
		// and the handlers get the original event args.
		typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
	}

	private sealed partial class ClickRoot
	{
		// A click anywhere on the page takes the focus away from the box being edited.
		internal void FocusRoot(object sender, EventArgs e)
		{
			RootControl.Focus();
		}
	}

	private sealed partial class ClickContext
	{
		internal void OnPanelClick(object sender, EventArgs e)
		{
			ClickBinder.RaiseClick(OwnerControl, e);
		}

		internal void OnLabelClick(object sender, EventArgs e)
		{
			ClickBinder.RaiseClick(OwnerControl, e);
		}
	}
}
