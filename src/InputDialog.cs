/*
 * Builds a small text-entry prompt: a rounded panel holding one text box (masked when isPassWord
 * is true) plus OK and Cancel buttons. The dialog exposes the entered text through GetInput and a
 * flag through IsConfirmed. Only the private setters change either value.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

public sealed partial class InputDialog : Form
{
	[CompilerGenerated]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string inputValue = string.Empty;

	[CompilerGenerated]
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool confirmed = false;

	public InputDialog(string Title, string Hit, bool isPassWord = false)
	{
		// DialogControls holds the text box, the OK button and a back-reference to this dialog, so
		// the OK handler on that helper can reach all three.
		DialogControls controls = new DialogControls();
		controls.Owner = this;
		ControlFactory.InitDialog(this, Title, 360, 200);
		RoundedPanel skinPanel = new RoundedPanel
		{
			BackColor = ControlFactory.PanelColor
		};
		// Radius, size and position are all passed through DpiHelper.ScaleByDpi, so the panel
		// keeps its proportions on high-DPI screens.
		skinPanel.SetCornerRadius(DpiHelper.ScaleByDpi(12));
		skinPanel.Size = new Size(DpiHelper.ScaleByDpi(310), DpiHelper.ScaleByDpi(135));
		skinPanel.Location = new Point(DpiHelper.ScaleByDpi(20), DpiHelper.ScaleByDpi(15));
		Controls.Add(skinPanel);
		// The out argument stores the new box in controls.InputBox before the OK handler is wired
		// up.
		skinPanel.Controls.Add(ControlFactory.CreateTextBox(Hit, 20, 20, 270, out controls.InputBox, isPassWord));
		controls.OkButton = ControlFactory.CreatePrimaryButton(StringTable.GetString(1503838325), 20, 78, 130, 40);
		ActionButton cancelButton = ControlFactory.CreateButton(StringTable.GetString(1503793260), 160, 78, 130);
		skinPanel.Controls.Add(controls.OkButton);
		skinPanel.Controls.Add(cancelButton);
		controls.OkButton.Click += controls.OkButton_Click;
		// Cancel only closes the form and never calls SetConfirmed, so IsConfirmed keeps its
		// initial false unless something else set it.
		cancelButton.Click += CancelButton_Click;
	}

	[CompilerGenerated]
	public string GetInput()
	{
		return inputValue;
	}

	/// <summary>
	/// SetInput and SetConfirmed are private, so outside callers can only read the two values.
	/// </summary>
	[CompilerGenerated]
	private void SetInput(string Value)
	{
		inputValue = Value;
	}

	[CompilerGenerated]
	public bool IsConfirmed()
	{
		return confirmed;
	}

	[CompilerGenerated]
	private void SetConfirmed(bool Value)
	{
		confirmed = Value;
	}

	private void CancelButton_Click(object sender, EventArgs e)
	{
		Close();
	}

	private sealed partial class DialogControls
	{
		public PlaceholderTextBox InputBox;

		public ActionButton OkButton;

		public InputDialog Owner;

		public DialogControls()
		{
		}
	}
}
