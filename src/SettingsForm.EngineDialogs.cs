/*
 * Opens the key and path dialogs for each recognition and translation engine in the settings
 * window, and writes what the user enters back to the stored configuration. Each
 * Show...EngineSettings method takes an engine name and compares it against StringTable entries in
 * an if/else chain. For a matching engine it fills a PathSettingsForm, LinkDialog or
 * ScriptEditorForm from the loaded configuration, shows it modelessly under the owner, and
 * attaches a save handler to its button. The handlers live on small nested context objects, each
 * holding the dialogs created in one call, so every opening gets its own form and handler pair. On
 * click a handler reloads the configuration, copies the boxes into one key group, passes it to
 * UserDataStore.ApplyOnUiThread and, for key dialogs, closes the form. The
 * Handle...SelectionChanged handlers reopen the matching dialog for the engine selected in a combo
 * box when a hint label contains one of a few marker strings.
 */
using System;
using System.Windows.Forms;

	public sealed partial class SettingsForm : CaptionForm
	{
		/// <summary>
		/// Builds and shows the column-recognition key dialog for engine, owned by owner. Two
		/// engine values only show an information message. The other branches fill a dialog from
		/// config.CustomKey.ColumnOCR and attach the matching save handler. An engine that matches
		/// no branch opens nothing, and the method returns without a message.
		/// </summary>
		public void ShowOcrEngineSettings(string engine, Control owner)
		{
			// A new context is made on every call, and its keyForm is the two-box dialog its Save
			// methods read, so the handlers attached in this call touch only the form created in
			// this call.
			SettingsForm.OcrConfigContext ocrContext = new SettingsForm.OcrConfigContext();
			// This config only seeds the boxes; every save handler loads the configuration again
			// when the user confirms instead of reusing this object.
			ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
			FormHelper.Prepare(this);
			// keyForm is created before the engine is tested, so it exists even on branches that
			// use the four-row dialog, only show a message or match nothing; only the two-box
			// branches show it.
			ocrContext.keyForm = new PathSettingsForm();
			// The four-row dialog has its own context type because its handler reads FirstRowBox
			// to FourthRowBox rather than pathTextBox and urlTextBox.
			SettingsForm.CustomOcrContext customContext = new SettingsForm.CustomOcrContext();
			// Each branch compares engine with == against a StringTable entry, which is an
			// ordinal, case-sensitive match, so the engine text must equal the table string
			// exactly.
			if (engine == StringTable.Get(1503796172))
			{
				ShellExtensions.ShowInfoMessage(StringTable.Get(1503852611));
			}
			else if (engine == StringTable.Get(1503796387))
			{
				ShellExtensions.ShowInfoMessage(StringTable.Get(1503852611));
			}
			else if (engine == StringTable.Get(1503796461))
			{
				// This branch shows a four-row LinkDialog seeded from tencent_appid,
				// tencent_secretId, tencent_secretKey and tencent_userid in that order;
				// SaveTencentOcr writes the rows back in the same order.
				customContext.textBoxForm = new LinkDialog();
				// Every column dialog title is the same StringTable prefix followed by the engine
				// text, so titles differ only by engine name.
				customContext.textBoxForm.Text = StringTable.Get(1503789092) + engine;
				customContext.textBoxForm.FirstUrl = StringTable.Get(1503852714);
				// SecondUrl here and the selectedPath values below are BasePath joined to a
				// per-engine suffix by plain string concatenation, with no separator added.
				customContext.textBoxForm.SecondUrl = this.BasePath + StringTable.Get(1503853361);
				customContext.textBoxForm.FirstRowBox.Text = config.CustomKey.ColumnOCR.tencent_appid;
				customContext.textBoxForm.SecondRowBox.Text = config.CustomKey.ColumnOCR.tencent_secretId;
				customContext.textBoxForm.ThirdRowBox.Text = config.CustomKey.ColumnOCR.tencent_secretKey;
				customContext.textBoxForm.FourthRowBox.Text = config.CustomKey.ColumnOCR.tencent_userid;
				// Show(owner) is modeless, so it returns at once; the Click handler is attached on
				// the next line while still on the UI thread, so no click can be handled before it
				// is in place.
				customContext.textBoxForm.Show(owner);
				customContext.textBoxForm.OkButton.Click += customContext.SaveTencentOcr;
			}
			else if (engine == StringTable.Get(1503796534))
			{
				// The two-box branches share one pattern: title, the two labels, projectUrl and
				// selectedPath, then pathTextBox carries the app id field and urlTextBox the key
				// field, and the save handler reads the boxes back in the same pairing.
				ocrContext.keyForm.Text = StringTable.Get(1503789092) + engine;
				ocrContext.keyForm.pathLabel.Text = StringTable.Get(1503852876);
				ocrContext.keyForm.urlLabel.Text = StringTable.Get(1503852883);
				ocrContext.keyForm.projectUrl = StringTable.Get(1503851673);
				ocrContext.keyForm.selectedPath = this.BasePath + StringTable.Get(1503853339);
				ocrContext.keyForm.pathTextBox.Text = config.CustomKey.ColumnOCR.baiduaccurateAppid;
				ocrContext.keyForm.urlTextBox.Text = config.CustomKey.ColumnOCR.baiduaccurateKey;
				ocrContext.keyForm.Show(owner);
				// SaveBaiduAccurateOcr writes baiduaccurateAppid and baiduaccurateKey, a pair
				// separate from the baiduAppid and baiduKey edited by the next branch, even though
				// both dialogs use the same labels and project link.
				ocrContext.keyForm.closeButton.Click += ocrContext.SaveBaiduAccurateOcr;
			}
			else if (engine == StringTable.Get(1503796519))
			{
				ocrContext.keyForm.Text = StringTable.Get(1503789092) + engine;
				ocrContext.keyForm.pathLabel.Text = StringTable.Get(1503852876);
				ocrContext.keyForm.urlLabel.Text = StringTable.Get(1503852883);
				ocrContext.keyForm.projectUrl = StringTable.Get(1503851673);
				ocrContext.keyForm.selectedPath = this.BasePath + StringTable.Get(1503853339);
				ocrContext.keyForm.pathTextBox.Text = config.CustomKey.ColumnOCR.baiduAppid;
				ocrContext.keyForm.urlTextBox.Text = config.CustomKey.ColumnOCR.baiduKey;
				ocrContext.keyForm.Show(owner);
				// This branch's dialog writes baiduAppid and baiduKey through SaveBaiduOcr.
				ocrContext.keyForm.closeButton.Click += ocrContext.SaveBaiduOcr;
			}
			else if (engine == StringTable.Get(1503796382))
			{
				ocrContext.keyForm.Text = StringTable.Get(1503789092) + engine;
				ocrContext.keyForm.pathLabel.Text = StringTable.Get(1503852876);
				ocrContext.keyForm.urlLabel.Text = StringTable.Get(1503852883);
				// This branch keeps the shared labels but uses its own project link and path
				// suffix, and its dialog writes youdaoAppid and youdaoKey.
				ocrContext.keyForm.projectUrl = StringTable.Get(1503853284);
				ocrContext.keyForm.selectedPath = this.BasePath + StringTable.Get(1503853411);
				ocrContext.keyForm.pathTextBox.Text = config.CustomKey.ColumnOCR.youdaoAppid;
				ocrContext.keyForm.urlTextBox.Text = config.CustomKey.ColumnOCR.youdaoKey;
				ocrContext.keyForm.Show(owner);
				ocrContext.keyForm.closeButton.Click += ocrContext.SaveYoudaoOcr;
			}
			else if (engine == StringTable.Get(1503796402))
			{
				ocrContext.keyForm.Text = StringTable.Get(1503789092) + engine;
				ocrContext.keyForm.pathLabel.Text = StringTable.Get(1503852876);
				ocrContext.keyForm.urlLabel.Text = StringTable.Get(1503852883);
				// Own project link and path suffix again; this branch's dialog writes
				// TencentCloudAppid and TencentCloudKey.
				ocrContext.keyForm.projectUrl = StringTable.Get(1503852832);
				ocrContext.keyForm.selectedPath = this.BasePath + StringTable.Get(1503853388);
				ocrContext.keyForm.pathTextBox.Text = config.CustomKey.ColumnOCR.TencentCloudAppid;
				ocrContext.keyForm.urlTextBox.Text = config.CustomKey.ColumnOCR.TencentCloudKey;
				ocrContext.keyForm.Show(owner);
				ocrContext.keyForm.closeButton.Click += ocrContext.SaveTencentCloudOcr;
			}
		}
		/// <summary>
		/// Selection-change handler for the column engine box. It opens the column dialog only when
		/// lblCursorE's text contains one of two marker strings, passing the box's current text as
		/// the engine.
		/// </summary>
		private void HandleOcrSelectionChanged(object sender, EventArgs e)
		{
			// String.Contains is ordinal and case-sensitive, so label text that matches a marker
			// only when case is ignored leaves the dialog closed.
			bool flag = this.lblCursorE.Text.Contains(StringTable.Get(1503852645)) || this.lblCursorE.Text.Contains(StringTable.Get(1503852660));
			if (flag)
			{
				// The settings form itself is the owner, so the dialog is owned by the settings
				// window.
				this.ShowOcrEngineSettings(this.ColumnBox.GetText(), this);
			}
		}
		/// <summary>
		/// Table-recognition counterpart of the column method, with the same engine-chain layout.
		/// Here the owner is kept in SmmsContext.parentControl, and each dialog copies the owner
		/// form's TopMost when shown. Values come from config.CustomKey.TableOCR, except for one
		/// engine that edits TxtOCR.paddleocrPath and the script editor that edits
		/// CustOCRTable.Custom_script.
		/// </summary>
		public void ShowTableEngineSettings(string engine, Control owner)
		{
			// keyContext holds the owner and the two-box form, and tableContext wraps it through
			// parentHandlers so the four-row and script branches reach the same owner.
			SettingsForm.SmmsContext keyContext = new SettingsForm.SmmsContext();
			keyContext.parentControl = owner;
			ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
			FormHelper.Prepare(this);
			keyContext.keyForm = new PathSettingsForm();
			// Shown is subscribed before the form is shown, so the TopMost copy runs on first
			// display. The owner must sit on a form: SyncTopMost reads owner.FindForm().TopMost,
			// and a null FindForm result would throw there.
			keyContext.keyForm.Shown += keyContext.SyncTopMost;
			SettingsForm.TableDialogContext tableContext = new SettingsForm.TableDialogContext();
			tableContext.parentHandlers = keyContext;
			// Three engine values only show an information message here.
			if (engine == StringTable.Get(1503796221))
			{
				ShellExtensions.ShowInfoMessage(StringTable.Get(1503852611));
			}
			else if (engine == StringTable.Get(1503796387))
			{
				ShellExtensions.ShowInfoMessage(StringTable.Get(1503852611));
			}
			else if (engine == StringTable.Get(1503796172))
			{
				ShellExtensions.ShowInfoMessage(StringTable.Get(1503852611));
			}
			else if (engine == StringTable.Get(1503796265))
			{
				// This branch edits a single path, TxtOCR.paddleocrPath, rather than a key pair.
				// The url panel is hidden, the browse button and an empty spacer label are shown,
				// and SavePaddleOcrPath reads only pathTextBox.
				tableContext.parentHandlers.keyForm.Text = StringTable.Get(1503797203) + engine;
				tableContext.parentHandlers.keyForm.pathLabel.Text = StringTable.Get(1503853483);
				tableContext.parentHandlers.keyForm.urlPanel.Visible = false;
				tableContext.parentHandlers.keyForm.websiteButton.Text = StringTable.Get(1503853496);
				// The width goes through DpiHelper.ScaleByDpi, while the 20 added to pathPanel.Top
				// below is applied as a fixed value.
				tableContext.parentHandlers.keyForm.Width = DpiHelper.ScaleByDpi(430);
				tableContext.parentHandlers.keyForm.spacerLabel.Text = string.Empty;
				tableContext.parentHandlers.keyForm.spacerLabel.Visible = true;
				tableContext.parentHandlers.keyForm.browseButton.Visible = true;
				tableContext.parentHandlers.keyForm.projectUrl = StringTable.Get(1503853495);
				tableContext.parentHandlers.keyForm.selectedPath = this.BasePath + StringTable.Get(1503853563);
				tableContext.parentHandlers.keyForm.pathTextBox.Text = config.CustomKey.TxtOCR.paddleocrPath;
				// With the url panel hidden, pathPanel is moved down by 20, since Top grows
				// downward.
				tableContext.parentHandlers.keyForm.pathPanel.Top += 20;
				// The owner here is the owner argument stored in parentControl at the top of the
				// method.
				tableContext.parentHandlers.keyForm.Show(tableContext.parentHandlers.parentControl);
				tableContext.parentHandlers.keyForm.closeButton.Click += tableContext.parentHandlers.SavePaddleOcrPath;
			}
			else if (engine == StringTable.Get(1503797028))
			{
				tableContext.parentHandlers.keyForm.Text = StringTable.Get(1503797203) + engine;
				tableContext.parentHandlers.keyForm.pathLabel.Text = StringTable.Get(1503853058);
				tableContext.parentHandlers.keyForm.urlLabel.Text = StringTable.Get(1503853077);
				tableContext.parentHandlers.keyForm.projectUrl = StringTable.Get(1503853170);
				// For this engine selectedPath is BasePath with no suffix, unlike the other
				// branches.
				tableContext.parentHandlers.keyForm.selectedPath = this.BasePath;
				// hehe_table_appid goes to pathTextBox and hehe_table_key to urlTextBox, and
				// SaveHeheTable reads them back the same way.
				tableContext.parentHandlers.keyForm.pathTextBox.Text = config.CustomKey.TableOCR.hehe_table_appid;
				tableContext.parentHandlers.keyForm.urlTextBox.Text = config.CustomKey.TableOCR.hehe_table_key;
				tableContext.parentHandlers.keyForm.Show(tableContext.parentHandlers.parentControl);
				tableContext.parentHandlers.keyForm.closeButton.Click += tableContext.parentHandlers.SaveHeheTable;
			}
			else if (engine == StringTable.Get(1503796979))
			{
				tableContext.parentHandlers.keyForm.Text = StringTable.Get(1503797203) + engine;
				tableContext.parentHandlers.keyForm.pathLabel.Text = StringTable.Get(1503852876);
				tableContext.parentHandlers.keyForm.urlLabel.Text = StringTable.Get(1503852883);
				tableContext.parentHandlers.keyForm.projectUrl = StringTable.Get(1503851673);
				tableContext.parentHandlers.keyForm.selectedPath = this.BasePath + StringTable.Get(1503853504);
				// This branch and the next share labels, project link and selectedPath but store
				// into different fields: baiduAppid and baiduKey here, baiduAppidV2 and baiduKeyV2
				// in the next.
				tableContext.parentHandlers.keyForm.pathTextBox.Text = config.CustomKey.TableOCR.baiduAppid;
				tableContext.parentHandlers.keyForm.urlTextBox.Text = config.CustomKey.TableOCR.baiduKey;
				tableContext.parentHandlers.keyForm.Show(tableContext.parentHandlers.parentControl);
				tableContext.parentHandlers.keyForm.closeButton.Click += tableContext.parentHandlers.SaveBaiduTable;
			}
			else if (engine == StringTable.Get(1503796930))
			{
				tableContext.parentHandlers.keyForm.Text = StringTable.Get(1503797203) + engine;
				tableContext.parentHandlers.keyForm.pathLabel.Text = StringTable.Get(1503852876);
				tableContext.parentHandlers.keyForm.urlLabel.Text = StringTable.Get(1503852883);
				tableContext.parentHandlers.keyForm.projectUrl = StringTable.Get(1503851673);
				tableContext.parentHandlers.keyForm.selectedPath = this.BasePath + StringTable.Get(1503853504);
				tableContext.parentHandlers.keyForm.pathTextBox.Text = config.CustomKey.TableOCR.baiduAppidV2;
				tableContext.parentHandlers.keyForm.urlTextBox.Text = config.CustomKey.TableOCR.baiduKeyV2;
				tableContext.parentHandlers.keyForm.Show(tableContext.parentHandlers.parentControl);
				tableContext.parentHandlers.keyForm.closeButton.Click += tableContext.parentHandlers.SaveBaiduTableV2;
			}
			else if (engine == StringTable.Get(1503796994))
			{
				tableContext.parentHandlers.keyForm.Text = StringTable.Get(1503797203) + engine;
				tableContext.parentHandlers.keyForm.projectUrl = StringTable.Get(1503853284);
				tableContext.parentHandlers.keyForm.selectedPath = this.BasePath + StringTable.Get(1503853527);
				// This branch sets its labels after projectUrl and selectedPath; the order does
				// not matter, since nothing is shown until Show.
				tableContext.parentHandlers.keyForm.pathLabel.Text = StringTable.Get(1503853271);
				tableContext.parentHandlers.keyForm.urlLabel.Text = StringTable.Get(1503853348);
				tableContext.parentHandlers.keyForm.pathTextBox.Text = config.CustomKey.TableOCR.youdaoAppid;
				tableContext.parentHandlers.keyForm.urlTextBox.Text = config.CustomKey.TableOCR.youdaoKey;
				tableContext.parentHandlers.keyForm.Show(tableContext.parentHandlers.parentControl);
				tableContext.parentHandlers.keyForm.closeButton.Click += tableContext.parentHandlers.SaveYoudaoTable;
			}
			else if (engine == StringTable.Get(1503797043))
			{
				tableContext.parentHandlers.keyForm.Text = StringTable.Get(1503797203) + engine;
				tableContext.parentHandlers.keyForm.pathLabel.Text = StringTable.Get(1503852876);
				tableContext.parentHandlers.keyForm.urlLabel.Text = StringTable.Get(1503852883);
				tableContext.parentHandlers.keyForm.projectUrl = StringTable.Get(1503852832);
				// Dialog for TencentCloudAppid and TencentCloudKey in the TableOCR group, written
				// back by SaveTencentCloudTable.
				tableContext.parentHandlers.keyForm.selectedPath = this.BasePath + StringTable.Get(1503853631);
				tableContext.parentHandlers.keyForm.pathTextBox.Text = config.CustomKey.TableOCR.TencentCloudAppid;
				tableContext.parentHandlers.keyForm.urlTextBox.Text = config.CustomKey.TableOCR.TencentCloudKey;
				tableContext.parentHandlers.keyForm.Show(tableContext.parentHandlers.parentControl);
				tableContext.parentHandlers.keyForm.closeButton.Click += tableContext.parentHandlers.SaveTencentCloudTable;
			}
			else if (engine == StringTable.Get(1503796949))
			{
				tableContext.parentHandlers.keyForm.Text = StringTable.Get(1503797203) + engine;
				// Single-box dialog for TableOCR.aliKey: the url panel is hidden, pathPanel moves
				// down by 20, and SaveAliTable writes only that field.
				tableContext.parentHandlers.keyForm.pathLabel.Text = StringTable.Get(1503853597);
				tableContext.parentHandlers.keyForm.urlPanel.Visible = false;
				tableContext.parentHandlers.keyForm.projectUrl = StringTable.Get(1503851801);
				tableContext.parentHandlers.keyForm.selectedPath = this.BasePath + StringTable.Get(1503853668);
				tableContext.parentHandlers.keyForm.pathTextBox.Text = config.CustomKey.TableOCR.aliKey;
				tableContext.parentHandlers.keyForm.pathPanel.Top += 20;
				tableContext.parentHandlers.keyForm.Show(tableContext.parentHandlers.parentControl);
				tableContext.parentHandlers.keyForm.closeButton.Click += tableContext.parentHandlers.SaveAliTable;
			}
			else if (engine == StringTable.Get(1503796461))
			{
				// The four-row dialog is created only in this branch and stored on tableContext,
				// whose SyncTencentTopMost and SaveTencentTable read tencentForm; its Shown
				// handler is attached before Show, so the TopMost copy applies on first display.
				tableContext.tencentForm = new LinkDialog();
				tableContext.tencentForm.Shown += tableContext.SyncTencentTopMost;
				tableContext.tencentForm.Text = StringTable.Get(1503797203) + engine;
				tableContext.tencentForm.FirstUrl = StringTable.Get(1503852714);
				tableContext.tencentForm.SecondUrl = this.BasePath + StringTable.Get(1503853641);
				tableContext.tencentForm.FirstRowBox.Text = config.CustomKey.TableOCR.tencent_appid;
				tableContext.tencentForm.SecondRowBox.Text = config.CustomKey.TableOCR.tencent_secretId;
				tableContext.tencentForm.ThirdRowBox.Text = config.CustomKey.TableOCR.tencent_secretKey;
				tableContext.tencentForm.FourthRowBox.Text = config.CustomKey.TableOCR.tencent_userid;
				tableContext.tencentForm.Show(tableContext.parentHandlers.parentControl);
				tableContext.tencentForm.OkButton.Click += tableContext.SaveTencentTable;
			}
			else if (engine == StringTable.Get(1503797009))
			{
				tableContext.scriptForm = new ScriptEditorForm();
				tableContext.scriptForm.Shown += tableContext.SyncScriptTopMost;
				// The script editor's title is the current text of ServiceBox, not a prefix plus
				// engine, and its editor is filled from config.CustOCRTable.Custom_script.
				tableContext.scriptForm.Text = this.ServiceBox.GetText();
				tableContext.scriptForm.CodeEditor.Text = config.CustOCRTable.Custom_script;
				tableContext.scriptForm.Show(tableContext.parentHandlers.parentControl);
				// SaveCustomScript saves without closing, so the editor stays open after a save
				// and each further click saves its current text again.
				tableContext.scriptForm.SecondaryButton.Click += tableContext.SaveCustomScript;
			}
		}
		/// <summary>
		/// Table counterpart of the selection handlers. It checks lblHintCursorC for three markers,
		/// one more than the other handlers, and opens the dialog for ServiceBox's current text.
		/// </summary>
		private void HandleTableSelectionChanged(object sender, EventArgs e)
		{
			bool flag = this.lblHintCursorC.Text.Contains(StringTable.Get(1503852564)) || this.lblHintCursorC.Text.Contains(StringTable.Get(1503852645)) || this.lblHintCursorC.Text.Contains(StringTable.Get(1503852660));
			if (flag)
			{
				this.ShowTableEngineSettings(this.ServiceBox.GetText(), this);
			}
		}
		/// <summary>
		/// Formula-recognition counterpart of the table method. CustomKeyMathHandlers holds the
		/// owner and the two-box form, and MathDialogContext holds the four-row and script dialogs.
		/// Values come from config.CustomKey.MathOCR, or from CustOCRMath for the script.
		/// </summary>
		public void ShowMathEngineSettings(string engine, Control owner)
		{
			SettingsForm.CustomKeyMathHandlers mathHandlers = new SettingsForm.CustomKeyMathHandlers();
			mathHandlers.parentControl = owner;
			ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
			FormHelper.Prepare(this);
			mathHandlers.keyForm = new PathSettingsForm();
			mathHandlers.keyForm.Shown += mathHandlers.SyncTopMost;
			SettingsForm.MathDialogContext mathContext = new SettingsForm.MathDialogContext();
			mathContext.parentHandlers = mathHandlers;
			// This first branch's title is a fixed StringTable entry rather than prefix plus
			// engine as in the other branches.
			if (engine == StringTable.Get(1503797234))
			{
				mathContext.parentHandlers.keyForm.Text = StringTable.Get(1503853650);
				mathContext.parentHandlers.keyForm.projectUrl = StringTable.Get(1503853811);
				mathContext.parentHandlers.keyForm.selectedPath = this.BasePath + StringTable.Get(1503853791);
				mathContext.parentHandlers.keyForm.pathLabel.Text = StringTable.Get(1503793677);
				mathContext.parentHandlers.keyForm.urlLabel.Text = StringTable.Get(1503853860);
				bool flag = config.CustomKey.Translate == null;
				if (flag)
				{
					config.CustomKey.Translate = new ConfigModels.TranslateKeys();
				}
				mathContext.parentHandlers.keyForm.pathTextBox.Text = config.CustomKey.MathOCR.simpletexName;
				// If the stored simpletexName is empty, the box shows a default name instead. A
				// null name lands here too, because assigning null to a WinForms Text property
				// leaves it empty. The box is saved as it stands, so an empty stored name becomes
				// the default after one save.
				bool flag2 = mathContext.parentHandlers.keyForm.pathTextBox.Text == string.Empty;
				if (flag2)
				{
					mathContext.parentHandlers.keyForm.pathTextBox.Text = StringTable.Get(1503853879);
				}
				// urlTextBox gets simpletex, the key; SaveMathOcrSimpletex writes the name from
				// pathTextBox and the key from urlTextBox.
				mathContext.parentHandlers.keyForm.urlTextBox.Text = config.CustomKey.MathOCR.simpletex;
				mathContext.parentHandlers.keyForm.Show(mathContext.parentHandlers.parentControl);
				mathContext.parentHandlers.keyForm.closeButton.Click += mathContext.parentHandlers.SaveMathOcrSimpletex;
			}
			else if (engine == StringTable.Get(1503797125))
			{
				mathContext.parentHandlers.keyForm.Text = StringTable.Get(1503789109) + engine;
				mathContext.parentHandlers.keyForm.pathLabel.Text = StringTable.Get(1503852876);
				mathContext.parentHandlers.keyForm.urlLabel.Text = StringTable.Get(1503852883);
				mathContext.parentHandlers.keyForm.projectUrl = StringTable.Get(1503851673);
				mathContext.parentHandlers.keyForm.selectedPath = this.BasePath + StringTable.Get(1503853853);
				mathContext.parentHandlers.keyForm.pathTextBox.Text = config.CustomKey.MathOCR.baiduAppid;
				mathContext.parentHandlers.keyForm.urlTextBox.Text = config.CustomKey.MathOCR.baiduKey;
				mathContext.parentHandlers.keyForm.Show(mathContext.parentHandlers.parentControl);
				mathContext.parentHandlers.keyForm.closeButton.Click += mathContext.parentHandlers.SaveBaiduOcr;
			}
			else if (engine == StringTable.Get(1503796221))
			{
				// One engine value only shows an information message here.
				ShellExtensions.ShowInfoMessage(StringTable.Get(1503852611));
			}
			else if (engine == StringTable.Get(1503797175))
			{
				mathContext.parentHandlers.keyForm.Text = StringTable.Get(1503789109) + engine;
				mathContext.parentHandlers.keyForm.projectUrl = StringTable.Get(1503851868);
				mathContext.parentHandlers.keyForm.selectedPath = this.BasePath + StringTable.Get(1503853923);
				mathContext.parentHandlers.keyForm.pathLabel.Text = StringTable.Get(1503853899);
				mathContext.parentHandlers.keyForm.urlLabel.Text = StringTable.Get(1503853904);
				// mathpixAppid goes to pathTextBox and mathpixKey to urlTextBox, under labels
				// shared with the next branch.
				mathContext.parentHandlers.keyForm.pathTextBox.Text = config.CustomKey.MathOCR.mathpixAppid;
				mathContext.parentHandlers.keyForm.urlTextBox.Text = config.CustomKey.MathOCR.mathpixKey;
				mathContext.parentHandlers.keyForm.Show(mathContext.parentHandlers.parentControl);
				mathContext.parentHandlers.keyForm.closeButton.Click += mathContext.parentHandlers.SaveMathpixOcr;
			}
			else if (engine == StringTable.Get(1503797219))
			{
				mathContext.parentHandlers.keyForm.Text = StringTable.Get(1503789109) + engine;
				mathContext.parentHandlers.keyForm.projectUrl = StringTable.Get(1503853284);
				mathContext.parentHandlers.keyForm.selectedPath = this.BasePath + StringTable.Get(1503853991);
				mathContext.parentHandlers.keyForm.pathLabel.Text = StringTable.Get(1503853899);
				mathContext.parentHandlers.keyForm.urlLabel.Text = StringTable.Get(1503853904);
				// This branch reuses the previous branch's labels with its own project link; its
				// dialog writes MathOCR.youdaoAppid and youdaoKey.
				mathContext.parentHandlers.keyForm.pathTextBox.Text = config.CustomKey.MathOCR.youdaoAppid;
				mathContext.parentHandlers.keyForm.urlTextBox.Text = config.CustomKey.MathOCR.youdaoKey;
				mathContext.parentHandlers.keyForm.Show(mathContext.parentHandlers.parentControl);
				mathContext.parentHandlers.keyForm.closeButton.Click += mathContext.parentHandlers.SaveYoudaoOcr;
			}
			else if (engine == StringTable.Get(1503796461))
			{
				// As in the table method, the four-row dialog belongs to mathContext, which copies
				// TopMost when it is shown and writes the MathOCR tencent fields on OK.
				mathContext.tencentForm = new LinkDialog();
				mathContext.tencentForm.Shown += mathContext.SyncTencentTopMost;
				mathContext.tencentForm.Text = StringTable.Get(1503789109) + engine;
				mathContext.tencentForm.FirstUrl = StringTable.Get(1503852714);
				mathContext.tencentForm.SecondUrl = this.BasePath + StringTable.Get(1503853966);
				mathContext.tencentForm.FirstRowBox.Text = config.CustomKey.MathOCR.tencent_appid;
				mathContext.tencentForm.SecondRowBox.Text = config.CustomKey.MathOCR.tencent_secretId;
				mathContext.tencentForm.ThirdRowBox.Text = config.CustomKey.MathOCR.tencent_secretKey;
				mathContext.tencentForm.FourthRowBox.Text = config.CustomKey.MathOCR.tencent_userid;
				mathContext.tencentForm.Show(mathContext.parentHandlers.parentControl);
				mathContext.tencentForm.OkButton.Click += mathContext.SaveTencentOcr;
			}
			else if (engine == StringTable.Get(1503797140))
			{
				mathContext.parentHandlers.keyForm.Text = StringTable.Get(1503789109) + engine;
				// This branch uses its own label pair, the same pair the translation dialog for
				// tencentAppid and tencentKey uses.
				mathContext.parentHandlers.keyForm.pathLabel.Text = StringTable.Get(1503852796);
				mathContext.parentHandlers.keyForm.urlLabel.Text = StringTable.Get(1503852741);
				mathContext.parentHandlers.keyForm.projectUrl = StringTable.Get(1503852832);
				mathContext.parentHandlers.keyForm.selectedPath = this.BasePath + StringTable.Get(1503853974);
				mathContext.parentHandlers.keyForm.pathTextBox.Text = config.CustomKey.MathOCR.TencentCloudAppid;
				mathContext.parentHandlers.keyForm.urlTextBox.Text = config.CustomKey.MathOCR.TencentCloudKey;
				mathContext.parentHandlers.keyForm.Show(mathContext.parentHandlers.parentControl);
				mathContext.parentHandlers.keyForm.closeButton.Click += mathContext.parentHandlers.SaveTencentCloudOcr;
			}
			else if (engine == StringTable.Get(1503852441))
			{
				// Script editor for formulas: the title comes from MathBox, the text from
				// CustOCRMath.Custom_script, and SaveCustomScript on SecondaryButton saves without
				// closing the editor.
				mathContext.scriptForm = new ScriptEditorForm();
				mathContext.scriptForm.Shown += mathContext.SyncScriptTopMost;
				mathContext.scriptForm.Text = this.MathBox.GetText();
				mathContext.scriptForm.CodeEditor.Text = config.CustOCRMath.Custom_script;
				mathContext.scriptForm.Show(mathContext.parentHandlers.parentControl);
				mathContext.scriptForm.SecondaryButton.Click += mathContext.SaveCustomScript;
			}
		}
		/// <summary>
		/// Formula counterpart of the selection handlers. It checks lblHintCursorB for the two
		/// shared markers and opens the dialog for MathBox's current text.
		/// </summary>
		private void HandleMathSelectionChanged(object sender, EventArgs e)
		{
			bool flag = this.lblHintCursorB.Text.Contains(StringTable.Get(1503852645)) || this.lblHintCursorB.Text.Contains(StringTable.Get(1503852660));
			if (flag)
			{
				this.ShowMathEngineSettings(this.MathBox.GetText(), this);
			}
		}
		/// <summary>
		/// Translation counterpart: every dialog here is a one-box or two-box PathSettingsForm held
		/// by TranslateDialogContext, with values read from config.CustomKey.Translate. Several
		/// branches create an empty Translate group when it is null, so the field reads after the
		/// check have an object to read from.
		/// </summary>
		public void ShowTranslateEngineSettings(string engine, Control owner)
		{
			SettingsForm.TranslateDialogContext translateContext = new SettingsForm.TranslateDialogContext();
			translateContext.parentControl = owner;
			ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
			FormHelper.Prepare(this);
			translateContext.keyForm = new PathSettingsForm();
			// Shown is attached before any branch runs, so every translation dialog that is shown
			// copies the owner form's TopMost on first display.
			translateContext.keyForm.Shown += translateContext.SyncTranslateTopMost;
			if (engine == StringTable.Get(1503852495))
			{
				ShellExtensions.ShowInfoMessage(StringTable.Get(1503852611));
			}
			else if (engine == StringTable.Get(1503789389))
			{
				translateContext.keyForm.Text = StringTable.Get(1503854067) + engine;
				translateContext.keyForm.projectUrl = StringTable.Get(1503854020);
				translateContext.keyForm.selectedPath = this.BasePath + StringTable.Get(1503854139);
				translateContext.keyForm.pathLabel.Text = StringTable.Get(1503854087);
				// Single-box branch for googlekey: the url panel is hidden, pathPanel moves down
				// by 20, and SaveGoogleKey reads only pathTextBox.
				translateContext.keyForm.urlPanel.Visible = false;
				translateContext.keyForm.pathTextBox.Text = config.CustomKey.Translate.googlekey;
				translateContext.keyForm.pathPanel.Top += 20;
				translateContext.keyForm.Show(translateContext.parentControl);
				translateContext.keyForm.closeButton.Click += translateContext.SaveGoogleKey;
			}
			else if (engine == StringTable.Get(1503789404))
			{
				translateContext.keyForm.Text = StringTable.Get(1503854067) + engine;
				translateContext.keyForm.projectUrl = StringTable.Get(1503851741);
				translateContext.keyForm.selectedPath = this.BasePath + StringTable.Get(1503854102);
				translateContext.keyForm.pathLabel.Text = StringTable.Get(1503852876);
				translateContext.keyForm.urlLabel.Text = StringTable.Get(1503853348);
				// baiduAppid goes to pathTextBox and baiduKey to urlTextBox, read back by
				// SaveBaiduTranslate.
				translateContext.keyForm.pathTextBox.Text = config.CustomKey.Translate.baiduAppid;
				translateContext.keyForm.urlTextBox.Text = config.CustomKey.Translate.baiduKey;
				translateContext.keyForm.Show(translateContext.parentControl);
				translateContext.keyForm.closeButton.Click += translateContext.SaveBaiduTranslate;
			}
			else if (engine == StringTable.Get(1503789483))
			{
				translateContext.keyForm.Text = StringTable.Get(1503854067) + engine;
				translateContext.keyForm.projectUrl = StringTable.Get(1503851774);
				translateContext.keyForm.selectedPath = this.BasePath + StringTable.Get(1503854193);
				translateContext.keyForm.pathLabel.Text = StringTable.Get(1503854173);
				translateContext.keyForm.urlLabel.Text = StringTable.Get(1503854252);
				// The new empty group exists only on this local config, where it lets the reads
				// below succeed; SaveSogouTranslate repeats the null check on the config it loads
				// itself.
				bool flag = config.CustomKey.Translate == null;
				if (flag)
				{
					config.CustomKey.Translate = new ConfigModels.TranslateKeys();
				}
				translateContext.keyForm.pathTextBox.Text = config.CustomKey.Translate.sougouAppid;
				translateContext.keyForm.urlTextBox.Text = config.CustomKey.Translate.sougouKey;
				translateContext.keyForm.Show(translateContext.parentControl);
				translateContext.keyForm.closeButton.Click += translateContext.SaveSogouTranslate;
			}
			else if (engine == StringTable.Get(1503789449))
			{
				translateContext.keyForm.Text = StringTable.Get(1503854067) + engine;
				translateContext.keyForm.projectUrl = StringTable.Get(1503854267);
				translateContext.keyForm.selectedPath = this.BasePath + StringTable.Get(1503854238);
				translateContext.keyForm.pathLabel.Text = StringTable.Get(1503854330);
				// Single-box branch for caiyuntoken, with the same hidden url panel and 20
				// downward shift as the other single-box dialogs.
				translateContext.keyForm.urlPanel.Visible = false;
				translateContext.keyForm.pathPanel.Top += 20;
				bool flag = config.CustomKey.Translate == null;
				if (flag)
				{
					config.CustomKey.Translate = new ConfigModels.TranslateKeys();
					// A freshly created group gets caiyuntoken set to empty when it starts as
					// null. When the group already exists, caiyuntoken is shown as stored, and a
					// null token shows as an empty box.
					bool flag2 = config.CustomKey.Translate.caiyuntoken == null;
					if (flag2)
					{
						config.CustomKey.Translate.caiyuntoken = string.Empty;
					}
				}
				translateContext.keyForm.pathTextBox.Text = config.CustomKey.Translate.caiyuntoken;
				translateContext.keyForm.Show(translateContext.parentControl);
				translateContext.keyForm.closeButton.Click += translateContext.SaveCaiyunToken;
			}
			else if (engine == StringTable.Get(1503789549))
			{
				translateContext.keyForm.Text = StringTable.Get(1503854067) + engine;
				translateContext.keyForm.projectUrl = StringTable.Get(1503854285);
				translateContext.keyForm.selectedPath = this.BasePath + StringTable.Get(1503854373);
				translateContext.keyForm.pathLabel.Text = StringTable.Get(1503852796);
				translateContext.keyForm.urlLabel.Text = StringTable.Get(1503852741);
				bool flag = config.CustomKey.Translate == null;
				if (flag)
				{
					config.CustomKey.Translate = new ConfigModels.TranslateKeys();
				}
				// tencentAppid goes to pathTextBox and tencentKey to urlTextBox, read back by
				// SaveTencentTranslate.
				translateContext.keyForm.pathTextBox.Text = config.CustomKey.Translate.tencentAppid;
				translateContext.keyForm.urlTextBox.Text = config.CustomKey.Translate.tencentKey;
				translateContext.keyForm.Show(translateContext.parentControl);
				translateContext.keyForm.closeButton.Click += translateContext.SaveTencentTranslate;
			}
			else if (engine == StringTable.Get(1503789564))
			{
				translateContext.keyForm.Text = StringTable.Get(1503854067) + engine;
				translateContext.keyForm.projectUrl = StringTable.Get(1503854338);
				translateContext.keyForm.selectedPath = this.BasePath + StringTable.Get(1503854444);
				translateContext.keyForm.pathLabel.Text = StringTable.Get(1503793677);
				translateContext.keyForm.urlLabel.Text = StringTable.Get(1503853860);
				bool flag = config.CustomKey.Translate == null;
				if (flag)
				{
					config.CustomKey.Translate = new ConfigModels.TranslateKeys();
				}
				translateContext.keyForm.pathTextBox.Text = config.CustomKey.Translate.openlclubName;
				// Same default-name rule as the formula branch: an empty or null openlclubName
				// shows a StringTable default, and that default is what OK stores.
				bool flag2 = translateContext.keyForm.pathTextBox.Text == string.Empty;
				if (flag2)
				{
					translateContext.keyForm.pathTextBox.Text = StringTable.Get(1503854411);
				}
				translateContext.keyForm.urlTextBox.Text = config.CustomKey.Translate.openlclubKey;
				translateContext.keyForm.Show(translateContext.parentControl);
				translateContext.keyForm.closeButton.Click += translateContext.SaveOpenLClubTranslate;
			}
			else if (engine == StringTable.Get(1503789464))
			{
				translateContext.keyForm.Text = StringTable.Get(1503854067) + engine;
				translateContext.keyForm.projectUrl = StringTable.Get(1503854407);
				translateContext.keyForm.selectedPath = this.BasePath + StringTable.Get(1503854500);
				translateContext.keyForm.pathLabel.Text = StringTable.Get(1503854479);
				translateContext.keyForm.urlLabel.Text = StringTable.Get(1503854494);
				bool flag = config.CustomKey.Translate == null;
				if (flag)
				{
					config.CustomKey.Translate = new ConfigModels.TranslateKeys();
				}
				translateContext.keyForm.pathTextBox.Text = config.CustomKey.Translate.deeplName;
				// The same rule applies to deeplName, with its own default string.
				bool flag2 = translateContext.keyForm.pathTextBox.Text == string.Empty;
				if (flag2)
				{
					translateContext.keyForm.pathTextBox.Text = StringTable.Get(1503854567);
				}
				translateContext.keyForm.urlTextBox.Text = config.CustomKey.Translate.deeplKey;
				translateContext.keyForm.Show(translateContext.parentControl);
				translateContext.keyForm.closeButton.Click += translateContext.SaveDeeplTranslate;
			}
			else if (engine == StringTable.Get(1503789498))
			{
				translateContext.keyForm.Text = StringTable.Get(1503854067) + engine;
				translateContext.keyForm.projectUrl = StringTable.Get(1503853284);
				translateContext.keyForm.selectedPath = this.BasePath + StringTable.Get(1503854582);
				translateContext.keyForm.pathLabel.Text = StringTable.Get(1503853271);
				translateContext.keyForm.urlLabel.Text = StringTable.Get(1503853348);
				bool flag = config.CustomKey.Translate == null;
				if (flag)
				{
					config.CustomKey.Translate = new ConfigModels.TranslateKeys();
				}
				// youdaoAppid goes to pathTextBox and youdaoKey to urlTextBox, under the same
				// labels the table branch uses for its youdao pair.
				translateContext.keyForm.pathTextBox.Text = config.CustomKey.Translate.youdaoAppid;
				translateContext.keyForm.urlTextBox.Text = config.CustomKey.Translate.youdaoKey;
				translateContext.keyForm.Show(translateContext.parentControl);
				translateContext.keyForm.closeButton.Click += translateContext.SaveYoudaoTranslate;
			}
		}
		/// <summary>
		/// Translation counterpart of the selection handlers. It checks lblHintCursorA for the two
		/// shared markers and opens the dialog for AppIdBox's current text.
		/// </summary>
		private void HandleTranslateSelectionChanged(object sender, EventArgs e)
		{
			bool flag = this.lblHintCursorA.Text.Contains(StringTable.Get(1503852645)) || this.lblHintCursorA.Text.Contains(StringTable.Get(1503852660));
			if (flag)
			{
				this.ShowTranslateEngineSettings(this.AppIdBox.GetText(), this);
			}
		}
		/// <summary>
		/// Sets SharedState.AccentColor from the text of boxThemeColor: three StringTable values
		/// pick Blue, Green or Gray, and any other text leaves the accent color as it was.
		/// </summary>
		private void ApplyLanguageSelection(object sender, EventArgs e)
		{
			string text = this.boxThemeColor.GetText();
			if (text == StringTable.Get(1503854546))
			{
				SharedState.AccentColor = SharedState.Palette.Blue;
			}
			else if (text == StringTable.Get(1503846447))
			{
				SharedState.AccentColor = SharedState.Palette.Green;
			}
			else if (text == StringTable.Get(1503846460))
			{
				SharedState.AccentColor = SharedState.Palette.Gray;
			}
		}

		/// <summary>
		/// Holds a column-recognition key dialog and writes its two boxes back on save.
		/// </summary>
		private sealed class OcrConfigContext
		{
			/// <summary>
			/// The two-box dialog built by ShowOcrEngineSettings. Every Save method below reads
			/// pathTextBox as the app id and urlTextBox as the key, then closes this form.
			/// </summary>
			public PathSettingsForm keyForm;

			/// <summary>
			/// Reloads the config, copies both boxes, hands the config to ApplyOnUiThread, then
			/// closes. Close comes last, so an exception while loading or applying leaves the
			/// dialog open with the typed values.
			/// </summary>
			public void SaveBaiduAccurateOcr(object sender, EventArgs e)
			{
				// Loaded again on each click; on the loaded object, only the two fields below are
				// changed.
				ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
				config.CustomKey.ColumnOCR.baiduaccurateAppid = this.keyForm.pathTextBox.Text;
				config.CustomKey.ColumnOCR.baiduaccurateKey = this.keyForm.urlTextBox.Text;
				UserDataStore.ApplyOnUiThread(config);
				this.keyForm.Close();
			}

			/// <summary>
			/// Same load, copy, apply and close steps, for baiduAppid and baiduKey.
			/// </summary>
			public void SaveBaiduOcr(object sender, EventArgs e)
			{
				ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
				config.CustomKey.ColumnOCR.baiduAppid = this.keyForm.pathTextBox.Text;
				config.CustomKey.ColumnOCR.baiduKey = this.keyForm.urlTextBox.Text;
				UserDataStore.ApplyOnUiThread(config);
				this.keyForm.Close();
			}

			/// <summary>
			/// Same steps for youdaoAppid and youdaoKey.
			/// </summary>
			public void SaveYoudaoOcr(object sender, EventArgs e)
			{
				ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
				config.CustomKey.ColumnOCR.youdaoAppid = this.keyForm.pathTextBox.Text;
				config.CustomKey.ColumnOCR.youdaoKey = this.keyForm.urlTextBox.Text;
				UserDataStore.ApplyOnUiThread(config);
				this.keyForm.Close();
			}

			/// <summary>
			/// Same steps for TencentCloudAppid and TencentCloudKey.
			/// </summary>
			public void SaveTencentCloudOcr(object sender, EventArgs e)
			{
				ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
				config.CustomKey.ColumnOCR.TencentCloudAppid = this.keyForm.pathTextBox.Text;
				config.CustomKey.ColumnOCR.TencentCloudKey = this.keyForm.urlTextBox.Text;
				UserDataStore.ApplyOnUiThread(config);
				this.keyForm.Close();
			}
		}

		/// <summary>
		/// Holds the four-row column-recognition key dialog and writes its rows back on OK.
		/// </summary>
		private sealed class CustomOcrContext
		{
			/// <summary>
			/// The four-row dialog from ShowOcrEngineSettings; it is assigned before Show, and
			/// SaveTencentOcr reads it when OK is clicked.
			/// </summary>
			public LinkDialog textBoxForm;

			/// <summary>
			/// Copies the rows in order: first to tencent_appid, second to tencent_secretId, third
			/// to tencent_secretKey and fourth to tencent_userid, then applies and closes.
			/// </summary>
			public void SaveTencentOcr(object sender, EventArgs e)
			{
				ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
				config.CustomKey.ColumnOCR.tencent_appid = this.textBoxForm.FirstRowBox.Text;
				config.CustomKey.ColumnOCR.tencent_secretId = this.textBoxForm.SecondRowBox.Text;
				config.CustomKey.ColumnOCR.tencent_secretKey = this.textBoxForm.ThirdRowBox.Text;
				config.CustomKey.ColumnOCR.tencent_userid = this.textBoxForm.FourthRowBox.Text;
				UserDataStore.ApplyOnUiThread(config);
				this.textBoxForm.Close();
			}
		}

		/// <summary>
		/// Holds the table-recognition key dialog and its owner, and writes the boxes back on save.
		/// </summary>
		private sealed class SmmsContext
		{
			/// <summary>
			/// The owner passed to ShowTableEngineSettings. FindForm on it supplies the TopMost
			/// value, and every table dialog is shown with it as owner.
			/// </summary>
			public Control parentControl;
			
			/// <summary>
			/// The two-box dialog, created on every call and read by the Save methods below.
			/// </summary>
			public PathSettingsForm keyForm;

			public void SyncTopMost(object sender, EventArgs e)
			{
				// The dialog takes the settings window's topmost state, so it is not hidden behind it.
				this.keyForm.TopMost = this.parentControl.FindForm().TopMost;
			}

			/// <summary>
			/// Writes only pathTextBox, and to TxtOCR.paddleocrPath rather than a TableOCR field,
			/// even though it sits with the table handlers.
			/// </summary>
			public void SavePaddleOcrPath(object sender, EventArgs e)
			{
				ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
				config.CustomKey.TxtOCR.paddleocrPath = this.keyForm.pathTextBox.Text;
				UserDataStore.ApplyOnUiThread(config);
				this.keyForm.Close();
			}

			/// <summary>
			/// Same load, copy, apply and close steps for hehe_table_appid and hehe_table_key.
			/// </summary>
			public void SaveHeheTable(object sender, EventArgs e)
			{
				ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
				config.CustomKey.TableOCR.hehe_table_appid = this.keyForm.pathTextBox.Text;
				config.CustomKey.TableOCR.hehe_table_key = this.keyForm.urlTextBox.Text;
				UserDataStore.ApplyOnUiThread(config);
				this.keyForm.Close();
			}

			/// <summary>
			/// Same steps for baiduAppid and baiduKey.
			/// </summary>
			public void SaveBaiduTable(object sender, EventArgs e)
			{
				ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
				config.CustomKey.TableOCR.baiduAppid = this.keyForm.pathTextBox.Text;
				config.CustomKey.TableOCR.baiduKey = this.keyForm.urlTextBox.Text;
				UserDataStore.ApplyOnUiThread(config);
				this.keyForm.Close();
			}

			/// <summary>
			/// Same steps for the separate baiduAppidV2 and baiduKeyV2 pair.
			/// </summary>
			public void SaveBaiduTableV2(object sender, EventArgs e)
			{
				ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
				config.CustomKey.TableOCR.baiduAppidV2 = this.keyForm.pathTextBox.Text;
				config.CustomKey.TableOCR.baiduKeyV2 = this.keyForm.urlTextBox.Text;
				UserDataStore.ApplyOnUiThread(config);
				this.keyForm.Close();
			}

			/// <summary>
			/// Same steps for youdaoAppid and youdaoKey in the TableOCR group.
			/// </summary>
			public void SaveYoudaoTable(object sender, EventArgs e)
			{
				ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
				config.CustomKey.TableOCR.youdaoAppid = this.keyForm.pathTextBox.Text;
				config.CustomKey.TableOCR.youdaoKey = this.keyForm.urlTextBox.Text;
				UserDataStore.ApplyOnUiThread(config);
				this.keyForm.Close();
			}

			/// <summary>
			/// Same steps for TencentCloudAppid and TencentCloudKey in the TableOCR group.
			/// </summary>
			public void SaveTencentCloudTable(object sender, EventArgs e)
			{
				ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
				config.CustomKey.TableOCR.TencentCloudAppid = this.keyForm.pathTextBox.Text;
				config.CustomKey.TableOCR.TencentCloudKey = this.keyForm.urlTextBox.Text;
				UserDataStore.ApplyOnUiThread(config);
				this.keyForm.Close();
			}

			/// <summary>
			/// Writes only pathTextBox, to TableOCR.aliKey, matching the single-box layout of its
			/// dialog.
			/// </summary>
			public void SaveAliTable(object sender, EventArgs e)
			{
				ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
				config.CustomKey.TableOCR.aliKey = this.keyForm.pathTextBox.Text;
				UserDataStore.ApplyOnUiThread(config);
				this.keyForm.Close();
			}
		}

		/// <summary>
		/// The table dialogs that need more than two boxes: the four-row key dialog and the script editor.
		/// </summary>
		private sealed class TableDialogContext
		{
			/// <summary>
			/// The SmmsContext from the same call, giving access to parentControl for Show and for
			/// the TopMost copy.
			/// </summary>
			public SmmsContext parentHandlers;
			
			/// <summary>
			/// Set only in the four-row branch; on other branches it stays null, and only
			/// SyncTencentTopMost and SaveTencentTable read it.
			/// </summary>
			public LinkDialog tencentForm;
			
			/// <summary>
			/// Set only in the script branch, and read only by SyncScriptTopMost and
			/// SaveCustomScript.
			/// </summary>
			public ScriptEditorForm scriptForm;

			public void SyncTencentTopMost(object sender, EventArgs e)
			{
				// The dialog takes the settings window's topmost state, so it is not hidden behind it.
				this.tencentForm.TopMost = this.parentHandlers.parentControl.FindForm().TopMost;
			}

			public void SyncScriptTopMost(object sender, EventArgs e)
			{
				// The dialog takes the settings window's topmost state, so it is not hidden behind it.
				this.scriptForm.TopMost = this.parentHandlers.parentControl.FindForm().TopMost;
			}

			/// <summary>
			/// Copies the four rows to the TableOCR tencent fields in row order, then applies and
			/// closes.
			/// </summary>
			public void SaveTencentTable(object sender, EventArgs e)
			{
				ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
				config.CustomKey.TableOCR.tencent_appid = this.tencentForm.FirstRowBox.Text;
				config.CustomKey.TableOCR.tencent_secretId = this.tencentForm.SecondRowBox.Text;
				config.CustomKey.TableOCR.tencent_secretKey = this.tencentForm.ThirdRowBox.Text;
				config.CustomKey.TableOCR.tencent_userid = this.tencentForm.FourthRowBox.Text;
				UserDataStore.ApplyOnUiThread(config);
				this.tencentForm.Close();
			}

			/// <summary>
			/// Writes the editor text to CustOCRTable.Custom_script and applies it; the editor is
			/// not closed, so each click saves whatever the editor holds at that moment.
			/// </summary>
			public void SaveCustomScript(object sender, EventArgs e)
			{
				ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
				config.CustOCRTable.Custom_script = this.scriptForm.CodeEditor.Text;
				UserDataStore.ApplyOnUiThread(config);
			}
		}

		/// <summary>
		/// Holds the formula-recognition key dialog and its owner, and writes the boxes back on save.
		/// </summary>
		private sealed class CustomKeyMathHandlers
		{
			/// <summary>
			/// The owner passed to ShowMathEngineSettings, used for Show and for the TopMost copy
			/// through FindForm.
			/// </summary>
			public Control parentControl;
			
			/// <summary>
			/// The two-box formula dialog, created on every call and read by the Save methods
			/// below.
			/// </summary>
			public PathSettingsForm keyForm;

			public void SyncTopMost(object sender, EventArgs e)
			{
				// The dialog takes the settings window's topmost state, so it is not hidden behind it.
				this.keyForm.TopMost = this.parentControl.FindForm().TopMost;
			}

			/// <summary>
			/// Writes the name from pathTextBox to simpletexName and the key from urlTextBox to
			/// simpletex; if the box still held the default name, that default is what gets stored.
			/// </summary>
			public void SaveMathOcrSimpletex(object sender, EventArgs e)
			{
				ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
				config.CustomKey.MathOCR.simpletexName = this.keyForm.pathTextBox.Text;
				config.CustomKey.MathOCR.simpletex = this.keyForm.urlTextBox.Text;
				UserDataStore.ApplyOnUiThread(config);
				this.keyForm.Close();
			}

			/// <summary>
			/// Same load, copy, apply and close steps for MathOCR.baiduAppid and baiduKey.
			/// </summary>
			public void SaveBaiduOcr(object sender, EventArgs e)
			{
				ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
				config.CustomKey.MathOCR.baiduAppid = this.keyForm.pathTextBox.Text;
				config.CustomKey.MathOCR.baiduKey = this.keyForm.urlTextBox.Text;
				UserDataStore.ApplyOnUiThread(config);
				this.keyForm.Close();
			}

			/// <summary>
			/// Same steps for mathpixAppid and mathpixKey.
			/// </summary>
			public void SaveMathpixOcr(object sender, EventArgs e)
			{
				ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
				config.CustomKey.MathOCR.mathpixAppid = this.keyForm.pathTextBox.Text;
				config.CustomKey.MathOCR.mathpixKey = this.keyForm.urlTextBox.Text;
				UserDataStore.ApplyOnUiThread(config);
				this.keyForm.Close();
			}

			/// <summary>
			/// Same steps for MathOCR.youdaoAppid and youdaoKey.
			/// </summary>
			public void SaveYoudaoOcr(object sender, EventArgs e)
			{
				ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
				config.CustomKey.MathOCR.youdaoAppid = this.keyForm.pathTextBox.Text;
				config.CustomKey.MathOCR.youdaoKey = this.keyForm.urlTextBox.Text;
				UserDataStore.ApplyOnUiThread(config);
				this.keyForm.Close();
			}

			/// <summary>
			/// Same steps for MathOCR.TencentCloudAppid and TencentCloudKey.
			/// </summary>
			public void SaveTencentCloudOcr(object sender, EventArgs e)
			{
				ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
				config.CustomKey.MathOCR.TencentCloudAppid = this.keyForm.pathTextBox.Text;
				config.CustomKey.MathOCR.TencentCloudKey = this.keyForm.urlTextBox.Text;
				UserDataStore.ApplyOnUiThread(config);
				this.keyForm.Close();
			}
		}

		/// <summary>
		/// The formula dialogs that need more than two boxes: the four-row key dialog and the script editor.
		/// </summary>
		private sealed class MathDialogContext
		{
			/// <summary>
			/// The CustomKeyMathHandlers from the same call, used for the owner in Show and in the
			/// TopMost copies.
			/// </summary>
			public CustomKeyMathHandlers parentHandlers;
			
			/// <summary>
			/// Set only in the four-row branch of ShowMathEngineSettings.
			/// </summary>
			public LinkDialog tencentForm;
			
			/// <summary>
			/// Set only in the script branch of ShowMathEngineSettings.
			/// </summary>
			public ScriptEditorForm scriptForm;

			public void SyncTencentTopMost(object sender, EventArgs e)
			{
				// The dialog takes the settings window's topmost state, so it is not hidden behind it.
				this.tencentForm.TopMost = this.parentHandlers.parentControl.FindForm().TopMost;
			}

			public void SyncScriptTopMost(object sender, EventArgs e)
			{
				// The dialog takes the settings window's topmost state, so it is not hidden behind it.
				this.scriptForm.TopMost = this.parentHandlers.parentControl.FindForm().TopMost;
			}

			/// <summary>
			/// Copies the four rows to the MathOCR tencent fields in row order, then applies and
			/// closes.
			/// </summary>
			public void SaveTencentOcr(object sender, EventArgs e)
			{
				ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
				config.CustomKey.MathOCR.tencent_appid = this.tencentForm.FirstRowBox.Text;
				config.CustomKey.MathOCR.tencent_secretId = this.tencentForm.SecondRowBox.Text;
				config.CustomKey.MathOCR.tencent_secretKey = this.tencentForm.ThirdRowBox.Text;
				config.CustomKey.MathOCR.tencent_userid = this.tencentForm.FourthRowBox.Text;
				UserDataStore.ApplyOnUiThread(config);
				this.tencentForm.Close();
			}

			/// <summary>
			/// Writes the editor text to CustOCRMath.Custom_script and applies it without closing
			/// the editor, as the table version does.
			/// </summary>
			public void SaveCustomScript(object sender, EventArgs e)
			{
				ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
				config.CustOCRMath.Custom_script = this.scriptForm.CodeEditor.Text;
				UserDataStore.ApplyOnUiThread(config);
			}
		}

		/// <summary>
		/// Holds the translation key dialog and its owner, and writes the boxes back on save. A configuration without a translation key group gets an empty one first.
		/// </summary>
		private sealed class TranslateDialogContext
		{
			/// <summary>
			/// The owner passed to ShowTranslateEngineSettings, used for Show and for the TopMost
			/// copy through FindForm.
			/// </summary>
			public Control parentControl;
			
			/// <summary>
			/// The translation dialog, created on every call; each branch fills it and each Save
			/// method below reads it.
			/// </summary>
			public PathSettingsForm keyForm;

			public void SyncTranslateTopMost(object sender, EventArgs e)
			{
				// The dialog takes the settings window's topmost state, so it is not hidden behind it.
				this.keyForm.TopMost = this.parentControl.FindForm().TopMost;
			}

			/// <summary>
			/// Makes sure a Translate group exists on the loaded config, then writes googlekey from
			/// pathTextBox; the url box is not read.
			/// </summary>
			public void SaveGoogleKey(object sender, EventArgs e)
			{
				ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
				// Every Save method here repeats this check, because each works on the config it
				// has just loaded and cannot rely on the group made when the dialog opened.
				if (config.CustomKey.Translate == null)
				{
					config.CustomKey.Translate = new ConfigModels.TranslateKeys();
				}
				config.CustomKey.Translate.googlekey = this.keyForm.pathTextBox.Text;
				UserDataStore.ApplyOnUiThread(config);
				this.keyForm.Close();
			}

			/// <summary>
			/// Writes baiduAppid from pathTextBox and baiduKey from urlTextBox, then applies and
			/// closes.
			/// </summary>
			public void SaveBaiduTranslate(object sender, EventArgs e)
			{
				ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
				if (config.CustomKey.Translate == null)
				{
					config.CustomKey.Translate = new ConfigModels.TranslateKeys();
				}
				config.CustomKey.Translate.baiduAppid = this.keyForm.pathTextBox.Text;
				config.CustomKey.Translate.baiduKey = this.keyForm.urlTextBox.Text;
				UserDataStore.ApplyOnUiThread(config);
				this.keyForm.Close();
			}

			/// <summary>
			/// Writes sougouAppid and sougouKey from the two boxes, then applies and closes.
			/// </summary>
			public void SaveSogouTranslate(object sender, EventArgs e)
			{
				ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
				if (config.CustomKey.Translate == null)
				{
					config.CustomKey.Translate = new ConfigModels.TranslateKeys();
				}
				config.CustomKey.Translate.sougouAppid = this.keyForm.pathTextBox.Text;
				config.CustomKey.Translate.sougouKey = this.keyForm.urlTextBox.Text;
				UserDataStore.ApplyOnUiThread(config);
				this.keyForm.Close();
			}

			/// <summary>
			/// Single-box save: only pathTextBox is written, to caiyuntoken.
			/// </summary>
			public void SaveCaiyunToken(object sender, EventArgs e)
			{
				ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
				if (config.CustomKey.Translate == null)
				{
					config.CustomKey.Translate = new ConfigModels.TranslateKeys();
				}
				config.CustomKey.Translate.caiyuntoken = this.keyForm.pathTextBox.Text;
				UserDataStore.ApplyOnUiThread(config);
				this.keyForm.Close();
			}

			/// <summary>
			/// Writes tencentAppid and tencentKey from the two boxes, then applies and closes.
			/// </summary>
			public void SaveTencentTranslate(object sender, EventArgs e)
			{
				ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
				if (config.CustomKey.Translate == null)
				{
					config.CustomKey.Translate = new ConfigModels.TranslateKeys();
				}
				config.CustomKey.Translate.tencentAppid = this.keyForm.pathTextBox.Text;
				config.CustomKey.Translate.tencentKey = this.keyForm.urlTextBox.Text;
				UserDataStore.ApplyOnUiThread(config);
				this.keyForm.Close();
			}

			/// <summary>
			/// Writes openlclubName and openlclubKey; if the name box still holds the default shown
			/// for an empty name, that default is stored.
			/// </summary>
			public void SaveOpenLClubTranslate(object sender, EventArgs e)
			{
				ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
				if (config.CustomKey.Translate == null)
				{
					config.CustomKey.Translate = new ConfigModels.TranslateKeys();
				}
				config.CustomKey.Translate.openlclubName = this.keyForm.pathTextBox.Text;
				config.CustomKey.Translate.openlclubKey = this.keyForm.urlTextBox.Text;
				UserDataStore.ApplyOnUiThread(config);
				this.keyForm.Close();
			}

			/// <summary>
			/// Writes deeplName and deeplKey with the same default-name outcome as the previous
			/// method.
			/// </summary>
			public void SaveDeeplTranslate(object sender, EventArgs e)
			{
				ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
				if (config.CustomKey.Translate == null)
				{
					config.CustomKey.Translate = new ConfigModels.TranslateKeys();
				}
				config.CustomKey.Translate.deeplName = this.keyForm.pathTextBox.Text;
				config.CustomKey.Translate.deeplKey = this.keyForm.urlTextBox.Text;
				UserDataStore.ApplyOnUiThread(config);
				this.keyForm.Close();
			}

			/// <summary>
			/// Writes youdaoAppid and youdaoKey from the two boxes, then applies and closes.
			/// </summary>
			public void SaveYoudaoTranslate(object sender, EventArgs e)
			{
				ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
				if (config.CustomKey.Translate == null)
				{
					config.CustomKey.Translate = new ConfigModels.TranslateKeys();
				}
				config.CustomKey.Translate.youdaoAppid = this.keyForm.pathTextBox.Text;
				config.CustomKey.Translate.youdaoKey = this.keyForm.urlTextBox.Text;
				UserDataStore.ApplyOnUiThread(config);
				this.keyForm.Close();
			}
		}
	}
