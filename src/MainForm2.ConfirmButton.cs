using System;

public sealed partial class MainForm2
{
	private sealed partial class FormState
	{
		internal void OnConfirmClick(object sender, EventArgs e)
		{
			// Both inputs are stored before the accepted flag is set, and the form closes last, so
			// a caller reading after Close sees all three.
			Owner.SetFirstInput(FirstBox.GetCurrentText());
			Owner.SetSecondInput(SecondBox.GetCurrentText());
			Owner.SetAccepted(true);
			Owner.Close();
		}
	}
}
