using System;
using System.Windows.Forms;

public sealed partial class InputDialog
{
	private sealed partial class DialogControls
	{
		/// <summary>
		/// An empty box keeps the dialog open and unconfirmed; otherwise the text is kept, the
		/// dialog is marked confirmed and closes with OK.
		/// </summary>
		public void OkButton_Click(object sender, EventArgs e)
		{
			string text = InputBox.GetCurrentText();
			if (string.IsNullOrEmpty(text))
			{
				// Focus goes back to the empty box, and neither the input nor the result is set.
				InputBox.Focus();
				return;
			}
			// The input and the confirmed flag are set before DialogResult, so both are ready once
			// the dialog closes.
			Owner.SetInput(text);
			Owner.SetConfirmed(true);
			Owner.DialogResult = DialogResult.OK;
			Owner.Close();
		}
	}
}
