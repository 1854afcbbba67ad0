/*
 * Updates a hint label next to each of three settings boxes as their text changes, and opens a key
 * dialog for the chosen engine when the fourth hint is clicked. The three change handlers and
 * ShowKeyDialog hash the box text with Fnv1aHasher, jump to the case for that hash, and then
 * compare the full text with a StringTable entry, so a text whose hash collides with a listed one
 * still fails the match. ShowKeyDialog fills a dialog from the stored configuration and binds the
 * dialog's button to a handler on DialogContext or DialogState. That handler loads the
 * configuration again, writes the boxes back and passes the result to
 * UserDataStore.ApplyOnUiThread. All but the script editor's handler then close the dialog.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DSkin.Controls;

public sealed partial class SettingsForm : CaptionForm
{
	/// <summary>
	/// Sets lblHintCursorC from the service box. The marker check runs first and the switch second,
	/// so a text that both contains the marker and equals a listed value ends with the switch's
	/// hint. A text that lacks the marker and matches no case leaves the label showing whatever it
	/// showed before, since nothing here clears it.
	/// </summary>
	private void OnServiceChanged(object sender, global::System.EventArgs e)
	{
		// This is a substring test, so the marker counts anywhere in the text and not only as the
		// whole text.
		bool flag = ServiceBox.GetText().Contains(StringTable.Get(1503799166U));
		if (flag)
		{
			lblHintCursorC.Text = StringTable.Get(1503852069U);
		}
		checked
		{
			string text;
			// The hash only narrows the choice to one case, and the string equality inside that
			// case confirms it. A different text with the same hash reaches that case, fails the
			// comparison and leaves the label unchanged.
			switch (Fnv1aHasher.ComputeHash(text = ServiceBox.GetText()))
			{
			// This hash and 878076867 are also cases in ShowKeyDialog, where they open nothing at
			// all.
			case 363036287u:
				if (text == StringTable.Get(1503796265U))
				{
					lblHintCursorC.Text = StringTable.Get(1503852038U);
				}
				break;
			case 878076867u:
				if (text == StringTable.Get(1503852222U))
				{
					lblHintCursorC.Text = StringTable.Get(1503852263U);
				}
				break;
			// This case and the one for 1028946963 compare different texts but show the same hint
			// entry, 1503852121U.
			case 2063975304u:
				if (text == StringTable.Get(1503796387U))
				{
					lblHintCursorC.Text = StringTable.Get(1503852121U);
				}
				break;
			case 3749764872u:
				if (text == StringTable.Get(1503852403U))
				{
					lblHintCursorC.Text = StringTable.Get(1503852461U);
				}
				break;
			case 1028946963u:
				if (text == StringTable.Get(1503795510U))
				{
					lblHintCursorC.Text = StringTable.Get(1503852121U);
				}
				break;
			// Six cases in this switch lead to hint 1503852470U: 3250649113, 2572793841,
			// 3533689717, 1657824130, 3954183499 and 3547673825. The value shown to the user is
			// therefore the same for any of those six texts.
			case 3250649113u:
				if (text == StringTable.Get(1503797028U))
				{
					lblHintCursorC.Text = StringTable.Get(1503852470U);
				}
				break;
			case 2572793841u:
				if (text == StringTable.Get(1503796979U))
				{
					lblHintCursorC.Text = StringTable.Get(1503852470U);
				}
				break;
			case 3533689717u:
				if (text == StringTable.Get(1503796930U))
				{
					lblHintCursorC.Text = StringTable.Get(1503852470U);
				}
				break;
			case 4250374862u:
				if (text == StringTable.Get(1503797043U))
				{
					lblHintCursorC.Text = StringTable.Get(1503852148U);
				}
				break;
			case 1657824130u:
				if (text == StringTable.Get(1503796949U))
				{
					lblHintCursorC.Text = StringTable.Get(1503852470U);
				}
				break;
			case 3954183499u:
				if (text == StringTable.Get(1503796461U))
				{
					lblHintCursorC.Text = StringTable.Get(1503852470U);
				}
				break;
			case 3547673825u:
				if (text == StringTable.Get(1503796994U))
				{
					lblHintCursorC.Text = StringTable.Get(1503852470U);
				}
				break;
			// Hint 1503852306U is also shown by one case in each of the other two change handlers.
			case 3010973224u:
				if (text == StringTable.Get(1503797009U))
				{
					lblHintCursorC.Text = StringTable.Get(1503852306U);
				}
				break;
			case 1470807914u:
				if (text == StringTable.Get(1503796221U))
				{
					lblHintCursorC.Text = StringTable.Get(1503852354U);
				}
				break;
			case 3583807609u:
				if (text == StringTable.Get(1503796185U))
				{
					lblHintCursorC.Text = StringTable.Get(1503852188U);
				}
				break;
			case 1179003692u:
				if (text == StringTable.Get(1503796883U))
				{
					lblHintCursorC.Text = StringTable.Get(1503852252U);
				}
				break;
			// This case shows the same hint as the 363036287 case, for a different text.
			case 1312687793u:
				if (text == StringTable.Get(1503796172U))
				{
					lblHintCursorC.Text = StringTable.Get(1503852038U);
				}
				break;
			}
		}
	}

	/// <summary>
	/// Uses the same scheme as OnServiceChanged, applied to MathBox and lblHintCursorB. The marker
	/// entry and its hint, 1503852069U, are the same in all three change handlers.
	/// </summary>
	private void OnMathChanged(object sender, global::System.EventArgs e)
	{
		bool flag = MathBox.GetText().Contains(StringTable.Get(1503799166U));
		if (flag)
		{
			lblHintCursorB.Text = StringTable.Get(1503852069U);
		}
		checked
		{
			string text;
			switch (Fnv1aHasher.ComputeHash(text = MathBox.GetText()))
			{
			// This hash and compared text also appear in OnServiceChanged and OnAppIdChanged. This
			// handler shows the same hint as the service box, while the app-id box shows a
			// different one for the same text.
			case 2063975304u:
				if (text == StringTable.Get(1503796387U))
				{
					lblHintCursorB.Text = StringTable.Get(1503852121U);
				}
				break;
			// Five cases here lead to hint 1503852522U: 488186343, 3954183499, 1561681868,
			// 1655180380 and 1764294188.
			case 488186343u:
				if (text == StringTable.Get(1503797140U))
				{
					lblHintCursorB.Text = StringTable.Get(1503852522U);
				}
				break;
			// In the three change handlers, only this case and the one for 3399527278 build their
			// hint with string.Format. Every other case uses a fixed StringTable entry.
			case 1470807914u:
				if (text == StringTable.Get(1503796221U))
				{
					// The format string receives the formula price ApiKeys.jeg. The 3399527278 case
					// below uses the same format with the formula-plus price ApiKeys.jeh.
					lblHintCursorB.Text = string.Format(StringTable.Get(1503852139U), ApiKeys.jeg);
				}
				break;
			case 3954183499u:
				if (text == StringTable.Get(1503796461U))
				{
					lblHintCursorB.Text = StringTable.Get(1503852522U);
				}
				break;
			case 3399527278u:
				if (text == StringTable.Get(1503797176U))
				{
					lblHintCursorB.Text = string.Format(StringTable.Get(1503852139U), ApiKeys.jeh);
				}
				break;
			case 1561681868u:
				if (text == StringTable.Get(1503797125U))
				{
					lblHintCursorB.Text = StringTable.Get(1503852522U);
				}
				break;
			case 2300731004u:
				if (text == StringTable.Get(1503797175U))
				{
					lblHintCursorB.Text = StringTable.Get(1503852470U);
				}
				break;
			// This is the only case in this handler whose compared entry, 1503852441U, is not
			// shared with another handler.
			case 4166738709u:
				if (text == StringTable.Get(1503852441U))
				{
					lblHintCursorB.Text = StringTable.Get(1503852306U);
				}
				break;
			case 1655180380u:
				if (text == StringTable.Get(1503797219U))
				{
					lblHintCursorB.Text = StringTable.Get(1503852522U);
				}
				break;
			case 1764294188u:
				if (text == StringTable.Get(1503797234U))
				{
					lblHintCursorB.Text = StringTable.Get(1503852522U);
				}
				break;
			}
		}
	}

	/// <summary>
	/// Uses the same scheme for AppIdBox and lblHintCursorA. Eight of its eleven cases end in hint
	/// 1503852470U, so most app-id texts show the same hint.
	/// </summary>
	private void OnAppIdChanged(object sender, global::System.EventArgs e)
	{
		bool flag = AppIdBox.GetText().Contains(StringTable.Get(1503799166U));
		if (flag)
		{
			lblHintCursorA.Text = StringTable.Get(1503852069U);
		}
		checked
		{
			string text;
			switch (Fnv1aHasher.ComputeHash(text = AppIdBox.GetText()))
			{
			case 1604768479u:
				if (text == StringTable.Get(1503789564U))
				{
					lblHintCursorA.Text = StringTable.Get(1503852470U);
				}
				break;
			case 527093367u:
				if (text == StringTable.Get(1503789449U))
				{
					lblHintCursorA.Text = StringTable.Get(1503852470U);
				}
				break;
			case 1998293857u:
				if (text == StringTable.Get(1503852495U))
				{
					lblHintCursorA.Text = StringTable.Get(1503852510U);
				}
				break;
			case 1661744097u:
				if (text == StringTable.Get(1503789498U))
				{
					lblHintCursorA.Text = StringTable.Get(1503852470U);
				}
				break;
			// This text also appears as a case in the other two change handlers, but here it maps
			// to its own hint, 1503852595U.
			case 2063975304u:
				if (text == StringTable.Get(1503796387U))
				{
					lblHintCursorA.Text = StringTable.Get(1503852595U);
				}
				break;
			case 3310324629u:
				if (text == StringTable.Get(1503789464U))
				{
					lblHintCursorA.Text = StringTable.Get(1503852470U);
				}
				break;
			case 983171702u:
				if (text == StringTable.Get(1503789549U))
				{
					lblHintCursorA.Text = StringTable.Get(1503852470U);
				}
				break;
			case 4169703636u:
				if (text == StringTable.Get(1503789483U))
				{
					lblHintCursorA.Text = StringTable.Get(1503852470U);
				}
				break;
			case 4114474129u:
				if (text == StringTable.Get(1503789404U))
				{
					lblHintCursorA.Text = StringTable.Get(1503852470U);
				}
				break;
			// This is the only app-id case whose hint, 1503852306U, is shared with the service and
			// math boxes.
			case 4258000628u:
				if (text == StringTable.Get(1503789516U))
				{
					lblHintCursorA.Text = StringTable.Get(1503852306U);
				}
				break;
			case 1456364570u:
				if (text == StringTable.Get(1503789389U))
				{
					lblHintCursorA.Text = StringTable.Get(1503852470U);
				}
				break;
			}
		}
	}

	/// <summary>
	/// A click opens the key dialog only when the fourth hint label's text contains one of three
	/// StringTable entries. Whether a click does anything depends on that label text, not on the
	/// engine box. When it opens, the engine name is EngineBox's current text and the owner is this
	/// form.
	/// </summary>
	private void OnEngineHintClick(object sender, global::System.EventArgs e)
	{
		// The || chain stops at the first entry it finds; finding any one of the three is enough.
		bool flag = lblHintCursorD.Text.Contains(StringTable.Get(1503852564U)) || lblHintCursorD.Text.Contains(StringTable.Get(1503852645U)) || lblHintCursorD.Text.Contains(StringTable.Get(1503852660U));
		if (flag)
		{
			ShowKeyDialog(EngineBox.GetText(), this);
		}
	}

	/// <summary>
	/// Opens the key dialog that matches engine, filled from the configuration read once at the
	/// start. The engine text selects one of four outcomes: an info message, a two-box
	/// PathSettingsForm, a three- or four-row LinkDialog, or the script editor. Each dialog is
	/// opened with Show, not ShowDialog, so this method returns at once. Saving happens later in
	/// the handler bound to the dialog's button, which reaches its boxes through the context or
	/// state object created here. An engine text that matches no case shows nothing.
	/// </summary>
	public void ShowKeyDialog(string engine, global::System.Windows.Forms.Control owner)
	{
		// A new context and state are created on each call. Each open dialog's handlers therefore
		// refer to that dialog only, even when several dialogs are open at once.
		DialogContext context = new DialogContext();
		context.parentControl = owner;
		// This snapshot only fills the boxes. Each save handler loads the configuration again
		// instead of reusing it.
		ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
		FormHelper.Prepare(this);
		// The form is created before the switch for every engine but shown only in the two-box
		// cases; otherwise it is never shown.
		context.keyForm = new PathSettingsForm();
		// Through keyFormContext, DialogState's Shown handlers can reach the owner control.
		DialogState state = new DialogState();
		state.keyFormContext = context;
		PathSettingsForm keyForm = context.keyForm;
		string text;
		switch (Fnv1aHasher.ComputeHash(text = engine))
		{
		// Six engine texts open no key dialog and show the same info message, 1503852611U: the
		// hashes 1470807914, 3583807609, 2063975304, 1028946963, 3749764872 and 1312687793.
		case 1470807914u:
			if (text == StringTable.Get(1503796221U))
			{
				ShellExtensions.ShowInfoMessage(StringTable.Get(1503852611U));
			}
			break;
		case 3583807609u:
			if (text == StringTable.Get(1503796185U))
			{
				ShellExtensions.ShowInfoMessage(StringTable.Get(1503852611U));
			}
			break;
		case 2063975304u:
			if (text == StringTable.Get(1503796387U))
			{
				ShellExtensions.ShowInfoMessage(StringTable.Get(1503852611U));
			}
			break;
		case 1028946963u:
			if (text == StringTable.Get(1503795510U))
			{
				ShellExtensions.ShowInfoMessage(StringTable.Get(1503852611U));
			}
			break;
		case 3749764872u:
			if (text == StringTable.Get(1503852403U))
			{
				ShellExtensions.ShowInfoMessage(StringTable.Get(1503852611U));
			}
			break;
		case 1312687793u:
			if (text == StringTable.Get(1503796172U))
			{
				ShellExtensions.ShowInfoMessage(StringTable.Get(1503852611U));
			}
			break;
		// These two hashes skip even the text comparison. Any engine text that hashes to either
		// value opens no dialog and shows no message.
		case 363036287u:
		case 878076867u:
			break;
		case 3954183499u:
			// For the four-row dialog, the state slot is set before the OK handler is attached, so
			// OnSecretIdOk finds the form it reads. All four boxes are filled here, and the
			// handler writes all four back.
			if (text == StringTable.Get(1503796461U))
			{
				LinkDialog dialog = state.secretIdForm = new LinkDialog();
				dialog.Text = StringTable.Get(1503797186U) + engine;
				dialog.FirstUrl = StringTable.Get(1503852714U);
				dialog.SecondUrl = BasePath + StringTable.Get(1503852682U);
				dialog.FirstRowBox.Text = config.CustomKey.TxtOCR.tencent_appid;
				dialog.SecondRowBox.Text = config.CustomKey.TxtOCR.tencent_secretId;
				dialog.ThirdRowBox.Text = config.CustomKey.TxtOCR.tencent_secretKey;
				dialog.FourthRowBox.Text = config.CustomKey.TxtOCR.tencent_userid;
				dialog.Show(context.parentControl);
				// Attaching the handler after Show still works, because a click can only be
				// handled after this method returns to the message loop.
				dialog.OkButton.Click += state.OnSecretIdOk;
			}
			break;
		case 124679856u:
			// Uses the same four-row layout as the previous case, bound to the other set of four
			// fields through secretKeyForm and OnSecretKeyOk.
			if (text == StringTable.Get(1503796474U))
			{
				LinkDialog dialog = state.secretKeyForm = new LinkDialog();
				dialog.Text = StringTable.Get(1503797186U) + engine;
				dialog.FirstUrl = StringTable.Get(1503852714U);
				dialog.SecondUrl = BasePath + StringTable.Get(1503852689U);
				dialog.FirstRowBox.Text = config.CustomKey.TxtOCR.Handtencent_appid;
				dialog.SecondRowBox.Text = config.CustomKey.TxtOCR.Handtencent_secretId;
				dialog.ThirdRowBox.Text = config.CustomKey.TxtOCR.Handtencent_secretKey;
				dialog.FourthRowBox.Text = config.CustomKey.TxtOCR.Handtencent_userid;
				dialog.Show(context.parentControl);
				dialog.OkButton.Click += state.OnSecretKeyOk;
			}
			break;
		case 2429170366u:
			// In the two-box form, pathTextBox carries the engine's app-id field and urlTextBox
			// its key field. Clicking closeButton both saves and closes, through the context
			// handler.
			if (text == StringTable.Get(1503796367U))
			{
				keyForm.Text = StringTable.Get(1503797186U) + engine;
				keyForm.pathLabel.Text = StringTable.Get(1503852796U);
				keyForm.urlLabel.Text = StringTable.Get(1503852741U);
				keyForm.projectUrl = StringTable.Get(1503852832U);
				// selectedPath is BasePath plus a per-engine suffix. The cases for 1925554981,
				// 709360920 and 3846447111 use BasePath alone.
				keyForm.selectedPath = BasePath + StringTable.Get(1503852800U);
				keyForm.pathTextBox.Text = config.CustomKey.TxtOCR.HandTencentCloudAppid;
				keyForm.urlTextBox.Text = config.CustomKey.TxtOCR.HandTencentCloudKey;
				keyForm.Show(context.parentControl);
				keyForm.closeButton.Click += context.OnHandTencentCloudSave;
			}
			break;
		case 2078892993u:
			// This case shares its labels and projectUrl with the previous one; only the suffix,
			// the two fields and the save handler differ.
			if (text == StringTable.Get(1503796402U))
			{
				keyForm.Text = StringTable.Get(1503797186U) + engine;
				keyForm.pathLabel.Text = StringTable.Get(1503852796U);
				keyForm.urlLabel.Text = StringTable.Get(1503852741U);
				keyForm.projectUrl = StringTable.Get(1503852832U);
				keyForm.selectedPath = BasePath + StringTable.Get(1503852896U);
				keyForm.pathTextBox.Text = config.CustomKey.TxtOCR.TencentCloudAppid;
				keyForm.urlTextBox.Text = config.CustomKey.TxtOCR.TencentCloudKey;
				keyForm.Show(context.parentControl);
				keyForm.closeButton.Click += context.OnTencentCloudSave;
			}
			break;
		case 2995102193u:
			if (text == StringTable.Get(1503796231U))
			{
				keyForm.Text = StringTable.Get(1503797186U) + engine;
				keyForm.pathLabel.Text = StringTable.Get(1503852876U);
				keyForm.urlLabel.Text = StringTable.Get(1503852883U);
				keyForm.projectUrl = StringTable.Get(1503851774U);
				keyForm.selectedPath = BasePath + StringTable.Get(1503852976U);
				keyForm.pathTextBox.Text = config.CustomKey.TxtOCR.sougouAppid;
				keyForm.urlTextBox.Text = config.CustomKey.TxtOCR.sougouKey;
				keyForm.Show(context.parentControl);
				keyForm.closeButton.Click += context.OnSougouSave;
			}
			break;
		case 1132904114u:
			// In the three-row variant, Shown is hooked before Show so the handler runs on the
			// first display. The unused fourth row is hidden, and after Show the three remaining
			// panels are moved down and then filled.
			if (text == StringTable.Get(1503796246U))
			{
				LinkDialog dialog = state.appIdForm = new LinkDialog();
				dialog.Shown += state.OnAppIdShown;
				dialog.Text = StringTable.Get(1503797186U) + engine;
				dialog.FirstUrl = StringTable.Get(1503852934U);
				dialog.SecondUrl = BasePath;
				dialog.FourthRowBox.Visible = false;
				dialog.FourthRowLabel.Visible = false;
				dialog.FirstRowLabel.Text = StringTable.Get(1503853030U);
				dialog.SecondRowLabel.Text = StringTable.Get(1503853001U);
				dialog.ThirdRowLabel.Text = StringTable.Get(1503853012U);
				dialog.Show(context.parentControl);
				// All three panels move by the same 20 pixels, so their spacing is kept. For
				// example, a panel at Top 60 ends at 80.
				dialog.FirstRowPanel.Top = dialog.FirstRowPanel.Top + 20;
				dialog.ThirdRowPanel.Top = dialog.ThirdRowPanel.Top + 20;
				dialog.SecondRowPanel.Top = dialog.SecondRowPanel.Top + 20;
				// Only three fields are loaded into the boxes, and OnAppIdOk writes back the same
				// three.
				dialog.FirstRowBox.Text = config.CustomKey.TxtOCR.xunfei_appid;
				dialog.SecondRowBox.Text = config.CustomKey.TxtOCR.xunfei_secretkey;
				dialog.ThirdRowBox.Text = config.CustomKey.TxtOCR.xunfei_key;
				dialog.OkButton.Click += state.OnAppIdOk;
			}
			break;
		case 1925554981u:
			// This case and the one for 709360920 share labels, projectUrl and selectedPath. They
			// differ only in the two config fields and the save handler.
			if (text == StringTable.Get(1503796325U))
			{
				keyForm.Text = StringTable.Get(1503797186U) + engine;
				keyForm.pathLabel.Text = StringTable.Get(1503853030U);
				keyForm.urlLabel.Text = StringTable.Get(1503853117U);
				keyForm.projectUrl = StringTable.Get(1503852934U);
				keyForm.selectedPath = BasePath;
				keyForm.pathTextBox.Text = config.CustomKey.TxtOCR.xunfei_general_appid;
				keyForm.urlTextBox.Text = config.CustomKey.TxtOCR.xunfei_general_key;
				keyForm.Show(context.parentControl);
				keyForm.closeButton.Click += context.OnXunfeiGeneralSave;
			}
			break;
		case 709360920u:
			if (text == StringTable.Get(1503796291U))
			{
				keyForm.Text = StringTable.Get(1503797186U) + engine;
				keyForm.pathLabel.Text = StringTable.Get(1503853030U);
				keyForm.urlLabel.Text = StringTable.Get(1503853117U);
				keyForm.projectUrl = StringTable.Get(1503852934U);
				keyForm.selectedPath = BasePath;
				keyForm.pathTextBox.Text = config.CustomKey.TxtOCR.xunfei_handwriting_appid;
				keyForm.urlTextBox.Text = config.CustomKey.TxtOCR.xunfei_handwriting_key;
				keyForm.Show(context.parentControl);
				keyForm.closeButton.Click += context.OnXunfeiHandwritingSave;
			}
			break;
		case 3846447111u:
			if (text == StringTable.Get(1503796340U))
			{
				keyForm.Text = StringTable.Get(1503797186U) + engine;
				keyForm.pathLabel.Text = StringTable.Get(1503853058U);
				keyForm.urlLabel.Text = StringTable.Get(1503853077U);
				keyForm.projectUrl = StringTable.Get(1503853170U);
				keyForm.selectedPath = BasePath;
				keyForm.pathTextBox.Text = config.CustomKey.TxtOCR.hehe_appid;
				keyForm.urlTextBox.Text = config.CustomKey.TxtOCR.hehe_key;
				keyForm.Show(context.parentControl);
				keyForm.closeButton.Click += context.OnHeheSave;
			}
			break;
		case 3334636956u:
			// Uses the same three-row layout as the 1132904114 case, with its own slot,
			// userIdForm, and its own handlers.
			if (text == StringTable.Get(1503796306U))
			{
				LinkDialog dialog = state.userIdForm = new LinkDialog();
				dialog.Shown += state.OnUserIdShown;
				dialog.Text = StringTable.Get(1503797186U) + engine;
				dialog.FirstUrl = StringTable.Get(1503852934U);
				dialog.SecondUrl = BasePath;
				dialog.FourthRowBox.Visible = false;
				dialog.FourthRowLabel.Visible = false;
				dialog.FirstRowLabel.Text = StringTable.Get(1503853030U);
				dialog.SecondRowLabel.Text = StringTable.Get(1503853001U);
				dialog.ThirdRowLabel.Text = StringTable.Get(1503853012U);
				dialog.Show(context.parentControl);
				dialog.FirstRowPanel.Top = dialog.FirstRowPanel.Top + 20;
				dialog.ThirdRowPanel.Top = dialog.ThirdRowPanel.Top + 20;
				dialog.SecondRowPanel.Top = dialog.SecondRowPanel.Top + 20;
				dialog.FirstRowBox.Text = config.CustomKey.TxtOCR.xunfei_Multilingual_appid;
				dialog.SecondRowBox.Text = config.CustomKey.TxtOCR.xunfei_Multilingual_secretkey;
				dialog.ThirdRowBox.Text = config.CustomKey.TxtOCR.xunfei_Multilingual_key;
				dialog.OkButton.Click += state.OnUserIdOk;
			}
			break;
		case 477286335u:
			// This case and the ones for 3088670663 and 785141763 share labels and projectUrl,
			// differing in the path suffix, the fields and the handler.
			if (text == StringTable.Get(1503796519U))
			{
				keyForm.Text = StringTable.Get(1503797186U) + engine;
				keyForm.pathLabel.Text = StringTable.Get(1503852876U);
				keyForm.urlLabel.Text = StringTable.Get(1503852883U);
				keyForm.projectUrl = StringTable.Get(1503851673U);
				keyForm.selectedPath = BasePath + StringTable.Get(1503853136U);
				keyForm.pathTextBox.Text = config.CustomKey.TxtOCR.baiduAppid;
				keyForm.urlTextBox.Text = config.CustomKey.TxtOCR.baiduKey;
				keyForm.Show(context.parentControl);
				keyForm.closeButton.Click += context.OnBaiduSave;
			}
			break;
		case 3088670663u:
			if (text == StringTable.Get(1503796534U))
			{
				keyForm.Text = StringTable.Get(1503797186U) + engine;
				keyForm.pathLabel.Text = StringTable.Get(1503852876U);
				keyForm.urlLabel.Text = StringTable.Get(1503852883U);
				keyForm.projectUrl = StringTable.Get(1503851673U);
				keyForm.selectedPath = BasePath + StringTable.Get(1503853221U);
				keyForm.pathTextBox.Text = config.CustomKey.TxtOCR.baiduaccurateAppid;
				keyForm.urlTextBox.Text = config.CustomKey.TxtOCR.baiduaccurateKey;
				keyForm.Show(context.parentControl);
				keyForm.closeButton.Click += context.OnBaiduAccurateSave;
			}
			break;
		case 785141763u:
			if (text == StringTable.Get(1503796487U))
			{
				keyForm.Text = StringTable.Get(1503797186U) + engine;
				keyForm.pathLabel.Text = StringTable.Get(1503852876U);
				keyForm.urlLabel.Text = StringTable.Get(1503852883U);
				keyForm.projectUrl = StringTable.Get(1503851673U);
				keyForm.selectedPath = BasePath + StringTable.Get(1503853191U);
				keyForm.pathTextBox.Text = config.CustomKey.TxtOCR.baiduAppidAll;
				keyForm.urlTextBox.Text = config.CustomKey.TxtOCR.baiduKeyAll;
				keyForm.Show(context.parentControl);
				keyForm.closeButton.Click += context.OnBaiduAllSave;
			}
			break;
		case 2427908356u:
			if (text == StringTable.Get(1503796382U))
			{
				keyForm.Text = StringTable.Get(1503797186U) + engine;
				keyForm.projectUrl = StringTable.Get(1503853284U);
				keyForm.selectedPath = BasePath + StringTable.Get(1503853249U);
				keyForm.pathLabel.Text = StringTable.Get(1503853271U);
				keyForm.urlLabel.Text = StringTable.Get(1503853348U);
				keyForm.pathTextBox.Text = config.CustomKey.TxtOCR.youdaoAppid;
				keyForm.urlTextBox.Text = config.CustomKey.TxtOCR.youdaoKey;
				keyForm.Show(context.parentControl);
				keyForm.closeButton.Click += context.OnYoudaoSave;
			}
			break;
		case 1487165199u:
			// The editor is titled from EngineBox's text, not from the engine argument; the two
			// can differ when ShowKeyDialog is called with another name. Its SecondaryButton saves
			// the script.
			if (text == StringTable.Get(1503796607U))
			{
				ScriptEditorForm scriptForm = state.scriptForm = new ScriptEditorForm();
				scriptForm.Text = EngineBox.GetText();
				scriptForm.CodeEditor.Text = config.CustOCRTxt.Custom_script;
				scriptForm.Show(context.parentControl);
				scriptForm.SecondaryButton.Click += state.OnScriptSave;
			}
			break;
		}
	}

	/// <summary>
	/// Holds the two-box text-recognition key dialog and its owner, and writes the boxes back on save.
	/// </summary>
	internal sealed class DialogContext
	{
		/// <summary>
		/// The owner passed to Show for the dialog opened by one ShowKeyDialog call. DialogState's
		/// Shown handlers also read its form's TopMost from here.
		/// </summary>
		public global::System.Windows.Forms.Control parentControl;

		/// <summary>
		/// All two-box cases share this form. Each save handler below reads both of its boxes and
		/// then closes it.
		/// </summary>
		public PathSettingsForm keyForm;

		/// <summary>
		/// Every handler in this class follows the same steps. It loads a fresh configuration,
		/// copies pathTextBox into the engine's app-id field and urlTextBox into its key field,
		/// applies the result, then closes the form. Empty boxes are stored as empty text without
		/// any check.
		/// </summary>
		public void OnHandTencentCloudSave(object sender, global::System.EventArgs e)
		{
			ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
			config.CustomKey.TxtOCR.HandTencentCloudAppid = this.keyForm.pathTextBox.Text;
			config.CustomKey.TxtOCR.HandTencentCloudKey = this.keyForm.urlTextBox.Text;
			UserDataStore.ApplyOnUiThread(config);
			// Close comes last, so both boxes are read while the form is still open.
			this.keyForm.Close();
		}

		public void OnTencentCloudSave(object sender, global::System.EventArgs e)
		{
			ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
			config.CustomKey.TxtOCR.TencentCloudAppid = this.keyForm.pathTextBox.Text;
			config.CustomKey.TxtOCR.TencentCloudKey = this.keyForm.urlTextBox.Text;
			UserDataStore.ApplyOnUiThread(config);
			this.keyForm.Close();
		}

		/// <summary>
		/// This handler writes the pair that the 2995102193 case loaded into the boxes.
		/// </summary>
		public void OnSougouSave(object sender, global::System.EventArgs e)
		{
			ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
			config.CustomKey.TxtOCR.sougouAppid = this.keyForm.pathTextBox.Text;
			config.CustomKey.TxtOCR.sougouKey = this.keyForm.urlTextBox.Text;
			UserDataStore.ApplyOnUiThread(config);
			this.keyForm.Close();
		}

		public void OnXunfeiGeneralSave(object sender, global::System.EventArgs e)
		{
			ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
			config.CustomKey.TxtOCR.xunfei_general_appid = this.keyForm.pathTextBox.Text;
			config.CustomKey.TxtOCR.xunfei_general_key = this.keyForm.urlTextBox.Text;
			UserDataStore.ApplyOnUiThread(config);
			this.keyForm.Close();
		}

		public void OnXunfeiHandwritingSave(object sender, global::System.EventArgs e)
		{
			ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
			config.CustomKey.TxtOCR.xunfei_handwriting_appid = this.keyForm.pathTextBox.Text;
			config.CustomKey.TxtOCR.xunfei_handwriting_key = this.keyForm.urlTextBox.Text;
			UserDataStore.ApplyOnUiThread(config);
			this.keyForm.Close();
		}

		public void OnHeheSave(object sender, global::System.EventArgs e)
		{
			ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
			config.CustomKey.TxtOCR.hehe_appid = this.keyForm.pathTextBox.Text;
			config.CustomKey.TxtOCR.hehe_key = this.keyForm.urlTextBox.Text;
			UserDataStore.ApplyOnUiThread(config);
			this.keyForm.Close();
		}

		/// <summary>
		/// The handler for the 477286335 case. The next two handlers serve the 3088670663 and
		/// 785141763 cases, which use the same labels.
		/// </summary>
		public void OnBaiduSave(object sender, global::System.EventArgs e)
		{
			ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
			config.CustomKey.TxtOCR.baiduAppid = this.keyForm.pathTextBox.Text;
			config.CustomKey.TxtOCR.baiduKey = this.keyForm.urlTextBox.Text;
			UserDataStore.ApplyOnUiThread(config);
			this.keyForm.Close();
		}

		public void OnBaiduAccurateSave(object sender, global::System.EventArgs e)
		{
			ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
			config.CustomKey.TxtOCR.baiduaccurateAppid = this.keyForm.pathTextBox.Text;
			config.CustomKey.TxtOCR.baiduaccurateKey = this.keyForm.urlTextBox.Text;
			UserDataStore.ApplyOnUiThread(config);
			this.keyForm.Close();
		}

		public void OnBaiduAllSave(object sender, global::System.EventArgs e)
		{
			ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
			config.CustomKey.TxtOCR.baiduAppidAll = this.keyForm.pathTextBox.Text;
			config.CustomKey.TxtOCR.baiduKeyAll = this.keyForm.urlTextBox.Text;
			UserDataStore.ApplyOnUiThread(config);
			this.keyForm.Close();
		}

		/// <summary>
		/// The handler for the 2427908356 case, the last of the two-box engines.
		/// </summary>
		public void OnYoudaoSave(object sender, global::System.EventArgs e)
		{
			ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
			config.CustomKey.TxtOCR.youdaoAppid = this.keyForm.pathTextBox.Text;
			config.CustomKey.TxtOCR.youdaoKey = this.keyForm.urlTextBox.Text;
			UserDataStore.ApplyOnUiThread(config);
			this.keyForm.Close();
		}
	}

	/// <summary>
	/// The text-recognition dialogs that need more than two boxes (four- and three-row key dialogs, the script editor), each in its own slot with its own handlers.
	/// </summary>
	private sealed class DialogState
	{
		/// <summary>
		/// Set once in ShowKeyDialog; the Shown handlers use it to reach the owner control.
		/// </summary>
		public DialogContext keyFormContext;

		/// <summary>
		/// Each LinkDialog slot is filled only in its own case, and its handlers are attached only
		/// there, so a handler never runs while its slot is null.
		/// </summary>
		public LinkDialog secretIdForm;

		public LinkDialog secretKeyForm;

		public LinkDialog appIdForm;

		public LinkDialog userIdForm;

		public ScriptEditorForm scriptForm;

		/// <summary>
		/// Writes all four rows, including the fourth, which stays visible in the four-row cases.
		/// </summary>
		public void OnSecretIdOk(object sender, global::System.EventArgs e)
		{
			ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
			config.CustomKey.TxtOCR.tencent_appid = this.secretIdForm.FirstRowBox.Text;
			config.CustomKey.TxtOCR.tencent_secretId = this.secretIdForm.SecondRowBox.Text;
			config.CustomKey.TxtOCR.tencent_secretKey = this.secretIdForm.ThirdRowBox.Text;
			config.CustomKey.TxtOCR.tencent_userid = this.secretIdForm.FourthRowBox.Text;
			UserDataStore.ApplyOnUiThread(config);
			this.secretIdForm.Close();
		}

		public void OnSecretKeyOk(object sender, global::System.EventArgs e)
		{
			ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
			config.CustomKey.TxtOCR.Handtencent_appid = this.secretKeyForm.FirstRowBox.Text;
			config.CustomKey.TxtOCR.Handtencent_secretId = this.secretKeyForm.SecondRowBox.Text;
			config.CustomKey.TxtOCR.Handtencent_secretKey = this.secretKeyForm.ThirdRowBox.Text;
			config.CustomKey.TxtOCR.Handtencent_userid = this.secretKeyForm.FourthRowBox.Text;
			UserDataStore.ApplyOnUiThread(config);
			this.secretKeyForm.Close();
		}

		/// <summary>
		/// Calls FindForm on the owner passed to ShowKeyDialog, so that owner must not be null;
		/// OnEngineHintClick passes this form.
		/// </summary>
		public void OnAppIdShown(object sender, global::System.EventArgs e)
		{
			// The dialog takes the settings window's topmost state, so it is not hidden behind it.
			this.appIdForm.TopMost = this.keyFormContext.parentControl.FindForm().TopMost;
		}

		/// <summary>
		/// Saves three rows only; the hidden fourth row is neither loaded nor saved.
		/// </summary>
		public void OnAppIdOk(object sender, global::System.EventArgs e)
		{
			ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
			config.CustomKey.TxtOCR.xunfei_appid = this.appIdForm.FirstRowBox.Text;
			config.CustomKey.TxtOCR.xunfei_secretkey = this.appIdForm.SecondRowBox.Text;
			config.CustomKey.TxtOCR.xunfei_key = this.appIdForm.ThirdRowBox.Text;
			UserDataStore.ApplyOnUiThread(config);
			this.appIdForm.Close();
		}

		public void OnUserIdShown(object sender, global::System.EventArgs e)
		{
			// The dialog takes the settings window's topmost state, so it is not hidden behind it.
			this.userIdForm.TopMost = this.keyFormContext.parentControl.FindForm().TopMost;
		}

		public void OnUserIdOk(object sender, global::System.EventArgs e)
		{
			ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
			config.CustomKey.TxtOCR.xunfei_Multilingual_appid = this.userIdForm.FirstRowBox.Text;
			config.CustomKey.TxtOCR.xunfei_Multilingual_secretkey = this.userIdForm.SecondRowBox.Text;
			config.CustomKey.TxtOCR.xunfei_Multilingual_key = this.userIdForm.ThirdRowBox.Text;
			UserDataStore.ApplyOnUiThread(config);
			this.userIdForm.Close();
		}

		/// <summary>
		/// Saves the script but leaves the editor open, unlike every other save handler here. Each
		/// further click saves the current text again.
		/// </summary>
		public void OnScriptSave(object sender, global::System.EventArgs e)
		{
			ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
			config.CustOCRTxt.Custom_script = this.scriptForm.CodeEditor.Text;
			UserDataStore.ApplyOnUiThread(config);
		}
	}
}
