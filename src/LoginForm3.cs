/*
 * Builds a sign-in dialog whose fields reach a LoginControls helper through out parameters. The
 * helper keeps a back-reference to the form and handles both buttons. The code button sends only
 * the email to LicenseClient. Submit checks all four fields, sends them with a twice-digested
 * password, and on mode 200 saves the account, checks the credentials and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

public sealed class LoginForm3 : Form
{
	private string email = string.Empty;

	private string password = string.Empty;

	public LoginForm3()
	{
		// The handlers live on this helper so they can reach the boxes filled in by the out
		// parameters below, and OwnerForm must be set before any click arrives.
		LoginControls l = new LoginControls();
		l.OwnerForm = this;
		ControlFactory.InitDialog(this, StringTable.Get(1503845370), 420, 530);
		base.Controls.Add(ControlFactory.CreateTextBox(StringTable.Get(1503839237), 60, 30, 300, out l.EmailBox, false));
		base.Controls.Add(ControlFactory.CreateTextBox(StringTable.Get(1503838263), 60, 90, 180, out l.PinBox, false));
		ActionButton m = ControlFactory.CreateButton(StringTable.Get(1503839248), 250, 90, 110, 48);
		m.Click += l.RequestCodeClick;
		base.Controls.Add(m);
		base.Controls.Add(ControlFactory.CreateTextBox(StringTable.Get(1503839339), 60, 150, 300, out l.ApiKeyBox, false));
		base.Controls.Add(ControlFactory.CreateTextBox(StringTable.Get(1503839334), 60, 210, 300, out l.PasswordBox, true));
		l.SubmitButton = ControlFactory.CreateButton(StringTable.Get(1503839242), 60, 300, 300, 48);
		l.SubmitButton.Click += l.SubmitClick;
		base.Controls.Add(l.SubmitButton);
	}

	private sealed class LoginControls
	{
		internal async void RequestCodeClick(object A_1, EventArgs A_2)
		{
			// Only an action entry and the untrimmed email are sent; the returned state is not
			// inspected, so the confirmation shows whenever the call completes without throwing.
			await LicenseClient.LoginAsync(new Dictionary<string, string>
			{
				{ StringTable.Get(1503845975), StringTable.Get(1503846213) },
				{ StringTable.Get(1503846024), EmailBox.GetCurrentText() }
			});
			MessageBox.Show(StringTable.Get(1503839147));
		}

		internal async void SubmitClick(object A_1, EventArgs A_2)
		{
			// Email and password are trimmed and stored on the form, but the PIN and API key are
			// only tested for emptiness, so whitespace-only values pass and are sent untrimmed.
			OwnerForm.email = EmailBox.GetCurrentText().Trim();
			OwnerForm.password = PasswordBox.GetCurrentText().Trim();
			if (string.IsNullOrEmpty(OwnerForm.email) || string.IsNullOrEmpty(OwnerForm.password) || string.IsNullOrEmpty(PinBox.GetCurrentText()) || string.IsNullOrEmpty(ApiKeyBox.GetCurrentText()))
			{
				MessageBox.Show(StringTable.Get(1503839164));
				return;
			}
			// Disabling the button keeps a second submit from starting while the request is
			// awaited.
			SubmitButton.Enabled = false;
			SubmitButton.Text = StringTable.Get(1503839111);
			try
			{
				// The password is digested twice before sending, while the account saved below
				// keeps the plain trimmed password.
				string hashedPassword = CryptoHelper.计算摘要(CryptoHelper.计算摘要(OwnerForm.password));
				ToolState result = await LicenseClient.LoginAsync(new Dictionary<string, string>
				{
					{ StringTable.Get(1503845975), StringTable.Get(1503839210) },
					{ StringTable.Get(1503846024), OwnerForm.email },
					{ StringTable.Get(1503846293), hashedPassword },
					{ StringTable.Get(1503839225), ApiKeyBox.GetCurrentText() },
					{ StringTable.Get(1503846372), PinBox.GetCurrentText() }
				});
				if (result.GetMode() == 200)
				{
					MessageBox.Show(StringTable.Get(1503839176));
					// Any failure to save is swallowed so the sign-in still goes on to
					// verification.
					try
					{
						Account account = new Account();
						account.Email = OwnerForm.email;
						account.Password = OwnerForm.password;
						UserDataStore.SaveStateRecord(account);
					}
					catch
					{
					}
					// The form closes whether or not this check succeeds; a failure only adds a
					// message first.
					bool signedIn = await AccountSession.VerifyCredentialsAsync(OwnerForm.email, OwnerForm.password);
					if (signedIn)
					{
						OwnerForm.Close();
					}
					else
					{
						MessageBox.Show(StringTable.Get(1503839275));
						OwnerForm.Close();
					}
				}
				else
				{
					MessageBox.Show(result.GetLabel());
				}
			}
			finally
			{
				// Close may already have disposed the form and button, so the button is restored
				// only while both are still alive.
				if (!OwnerForm.IsDisposed && !SubmitButton.IsDisposed)
				{
					SubmitButton.Enabled = true;
					SubmitButton.Text = StringTable.Get(1503839242);
				}
			}
		}

		public PlaceholderTextBox EmailBox;

		public PlaceholderTextBox PasswordBox;

		public PlaceholderTextBox PinBox;

		public PlaceholderTextBox ApiKeyBox;

		public ActionButton SubmitButton;

		public LoginForm3 OwnerForm;
	}
}
