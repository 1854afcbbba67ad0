/*
 * Partial part of the main window that builds its controls and handles clicks from the toolbar,
 * tray icon, context menus and embedded browser. Most handlers load the settings with
 * UserDataStore.LoadOrCreateConfig, change one value, mirror it into the settings window when that
 * window exists, and write it back with UserDataStore.ApplyOnUiThread. Chosen OCR and translation
 * options are also kept in private string fields behind small getter and setter pairs.
 * RecognizeImage starts recognition on a worker thread, and UpdateLoadingState ends it by stopping
 * the animations and dispatching ResultText. The constructor wires three Load handlers, and
 * InitializeComponent creates and lays out every control and attaches the handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using DSkin.Controls;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using VelnoVel;

	public sealed partial class MainForm : CaptionForm
	{
		/// <summary>
		/// Brings the first open form that is a T (subclasses count) back to the front and
		/// un-minimises it if needed. Only when none is open does it create a new T through the
		/// parameterless constructor the new() constraint guarantees, and show it. Copying
		/// OpenForms into an array first means the loop does not read the live collection.
		/// </summary>
		private void ActivateOrOpen<T>() where T: Form, new()
		{
			Form[] forms = Application.OpenForms.Cast<Form>().ToArray<Form>();
			for (int i = 0; i < forms.Length; i++)
			{
				bool isMatch = forms[i] is T;
				if (isMatch)
				{
					bool isMinimized = forms[i].WindowState == FormWindowState.Minimized;
					if (isMinimized)
					{
						forms[i].WindowState = FormWindowState.Normal;
					}
					forms[i].Activate();
					forms[i].BringToFront();
					return;
				}
			}
			T form = Activator.CreateInstance<T>();
			form.Show();
		}

		private void OpenAccountForm(object sender, EventArgs e)
		{
			// When Program.IsProcessTimeOut returns false, the expiry message is handed to
			// ShellExtensions.RunOnUiThread and no window opens; otherwise the sign-in state picks
			// the window.
			bool expired = !Program.IsProcessTimeOut();
			if (expired)
			{
				ShellExtensions.RunOnUiThread("已过使用有效期，请重新打开此软件，将自动获取最新数据。");
			}
			else
			{
				// The null test comes first, so Email is never read from a null user; a user whose
				// e-mail is blank counts as signed out and gets the login form.
				bool notLoggedIn = AccountSession.GetCurrentUser() == null || ShellExtensions.IsNullOrBlank(AccountSession.GetCurrentUser().Email);
				if (notLoggedIn)
				{
					this.ActivateOrOpen<LoginForm3>();
				}
				else
				{
					this.ActivateOrOpen<AccountForm>();
				}
			}
		}

		/// <summary>
		/// Custom cell painting for the content table: rows 0 and 2 are filled white, and row 1
		/// gets light gray rules. Other rows are left untouched.
		/// </summary>
		private void PaintTableGrid(object sender, TableLayoutCellPaintEventArgs e)
		{
			bool isFirstRow = e.Row == 0;
			if (isFirstRow)
			{
				using (SolidBrush solidBrush = new SolidBrush(Color.FromArgb(255, 255, 255)))
				{
					e.Graphics.FillRectangle(solidBrush, e.CellBounds);
				}
			}
			else
			{
				bool isSecondRow = e.Row == 1;
				if (isSecondRow)
				{
					Graphics graphics = e.Graphics;
					using (Pen pen = new Pen(Color.FromArgb(210, 210, 210)))
					{
						// Both horizontal rules start at x = 0 whatever the column, so each row-1
						// cell redraws the line from the table's left edge. For a cell at X=405,
						// Y=34, W=90, H=500, they run from (0,34) to (495,34) and from (0,533) to
						// (495,533).
						graphics.DrawLine(pen, new Point(0, e.CellBounds.Y), new Point(e.CellBounds.X + e.CellBounds.Width, e.CellBounds.Y));
						graphics.DrawLine(pen, new Point(0, e.CellBounds.Y + e.CellBounds.Height - 1), new Point(e.CellBounds.X + e.CellBounds.Width, e.CellBounds.Y + e.CellBounds.Height - 1));
						// Columns 0 and 1 get both vertical edges, at X and at X+Width-1; column 2
						// gets only its left edge.
						bool isFirstColumn = e.Column == 0;
						if (isFirstColumn)
						{
							graphics.DrawLine(pen, new Point(e.CellBounds.X, e.CellBounds.Y), new Point(e.CellBounds.X, e.CellBounds.Y + e.CellBounds.Height - 1));
							graphics.DrawLine(pen, new Point(e.CellBounds.X + e.CellBounds.Width - 1, e.CellBounds.Y), new Point(e.CellBounds.X + e.CellBounds.Width - 1, e.CellBounds.Y + e.CellBounds.Height - 1));
						}
						else
						{
							bool isSecondColumn = e.Column == 1;
							if (isSecondColumn)
							{
								graphics.DrawLine(pen, new Point(e.CellBounds.X, e.CellBounds.Y), new Point(e.CellBounds.X, e.CellBounds.Y + e.CellBounds.Height - 1));
								graphics.DrawLine(pen, new Point(e.CellBounds.X + e.CellBounds.Width - 1, e.CellBounds.Y), new Point(e.CellBounds.X + e.CellBounds.Width - 1, e.CellBounds.Y + e.CellBounds.Height - 1));
							}
							else
							{
								bool isThirdColumn = e.Column == 2;
								if (isThirdColumn)
								{
									graphics.DrawLine(pen, new Point(e.CellBounds.X, e.CellBounds.Y), new Point(e.CellBounds.X, e.CellBounds.Y + e.CellBounds.Height - 1));
								}
							}
						}
					}
				}
				else
				{
					bool isThirdRow = e.Row == 2;
					if (isThirdRow)
					{
						using (SolidBrush solidBrush2 = new SolidBrush(Color.FromArgb(255, 255, 255)))
						{
							e.Graphics.FillRectangle(solidBrush2, e.CellBounds);
						}
					}
				}
			}
		}

		public void StartBackgroundWork2()
		{
			// SaveQueryResult runs on a pool thread and this method returns at once; the Task is
			// not kept, so no caller can wait on it or see its exception.
			Task.Factory.StartNew(delegate
			{
				this.SaveQueryResult();
			});
		}

		private void OnPanelMouseDown(object sender, MouseEventArgs e)
		{
		}

		private void OnMainFormClosing(object sender, FormClosingEventArgs e)
		{
		}

		private void OnLoadComplete(object sender, EventArgs e)
		{
		}

		private void OnTrayIconClick(object sender, EventArgs e)
		{
			// The cast holds because the handler is attached to trayIcon.MouseClick, which
			// supplies MouseEventArgs. Only left clicks act.
			MouseEventArgs mouseEventArgs = (MouseEventArgs)e;
			bool isLeftButton = mouseEventArgs.Button == MouseButtons.Left;
			if (isLeftButton)
			{
				// The settings are read fresh on each click. A missing DoubleTray value defaults
				// to opening the main window only in this loaded copy; nothing is saved here. Each
				// other stored value maps to one mode method, and an unmatched value does nothing.
				ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
				bool notSet = config.Set.DoubleTray == null;
				if (notSet)
				{
					config.Set.DoubleTray = "打开主窗口";
				}
				bool openMain = config.Set.DoubleTray == "打开主窗口";
				if (openMain)
				{
					try
					{
						// SetForegroundWindow is a user32 call; if the library or entry point
						// cannot be found, the exception is swallowed and the window is still
						// restored by the next step.
						SetForegroundWindow(base.Handle);
					}
					catch (DllNotFoundException)
					{
					}
					catch (EntryPointNotFoundException)
					{
					}
					this.RestoreMainWindow();
				}
				else
				{
					bool ocrCapture = config.Set.DoubleTray == "OCR截屏";
					if (ocrCapture)
					{
						this.SetModeRecord();
					}
					else
					{
						bool searchImage = config.Set.DoubleTray == "搜图";
						if (searchImage)
						{
							this.SetModeSuspended();
						}
						else
						{
							bool captureTranslate = config.Set.DoubleTray == "截屏翻译";
							if (captureTranslate)
							{
								this.SetModePaused();
							}
							else
							{
								bool captureSave = config.Set.DoubleTray == "截屏保存";
								if (captureSave)
								{
									this.ShowOcrTablePage();
								}
								else
								{
									bool translateWindow = config.Set.DoubleTray == "翻译窗口";
									if (translateWindow)
									{
										this.ShowMainPage();
									}
								}
							}
						}
					}
				}
			}
		}

		private void OnFormatMenuItemClick(object sender, EventArgs e)
		{
			ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)sender;
			bool isSystemMenu = toolStripMenuItem.GetCurrentParent() == this.systemMenu;
			if (isSystemMenu)
			{
				// Check marks are cleared first and then set on the clicked text, so only one item
				// in the tray menu shows as chosen.
				FloatingToolbarForm.RemoveMenuSuffixes(this.systemMenu);
				FloatingToolbarForm.UpdateMenuItemText(toolStripMenuItem.Text, this.systemMenu);
				ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
				// The "✔" mark that the menu adds to item text is removed before the value is
				// stored, so "X✔" is saved as "X".
				this.SetOcrInterface(toolStripMenuItem.Text.Replace("✔", string.Empty));
				config.Form.OCR.OCRInterface = this.GetOcrInterface();
				UserDataStore.ApplyOnUiThread(config);
			}
		}

		private void RefreshTrayState()
		{
			// Passes false to ExitApplication, whose behaviour for that flag is defined elsewhere
			// in the class.
			this.ExitApplication(false);
		}

		private void OnOcrEngineReset(object sender, EventArgs e)
		{
			// Attached to Load as the last of three handlers: it empties both editors and restores
			// the translation interface from the saved settings without saving anything.
			this.IsActive = false;
			this.OcrEditor.ClearAll();
			this.TranslationEditor.ClearAll();
			ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
			this.ApplyTranslationInterface(config.Interface.Trans);
		}

		private void OnInterfaceMenuItemClick(object sender, EventArgs e)
		{
			ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)sender;
			this.TranslationEditor.SetCaption("翻译界面");
			ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
			// The assignment stores the chosen interface in the config and passes the same value
			// on to the main window.
			SharedState.GetMainForm().ApplyTranslationInterface(config.Interface.Trans = toolStripMenuItem.Text.Replace("✔", string.Empty));
			// The settings window may never have been opened, so its combo box is synced only when
			// it exists. The config is saved before the retranslation starts.
			bool hasClient = SharedState.GetMainForm().SettingsWindow != null;
			if (hasClient)
			{
				SharedState.GetMainForm().SettingsWindow.AppIdBox.SetSelection(SharedState.GetMainForm().GetTranslationInterface());
			}
			UserDataStore.ApplyOnUiThread(config);
			this.RefreshTranslation();
		}

		private void OnPinToggleMouseDown(object sender, MouseEventArgs e)
		{
			bool isChecked = this.TopmostOption.GetChecked();
			// Inverts the pin toggle's checked state on each press.
			this.TopmostOption.SetChecked(!isChecked);
		}

		private void OnFormatMenuOpening(object sender, CancelEventArgs e)
		{
			ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
			// Old marks are removed before the stored format is marked, so a stale mark from an
			// earlier choice does not remain. The stored value is trimmed before matching.
			MenuButton.ClearMarks(this.formatMenu);
			MenuButton.ToggleMark(config.Set.OCRFormat.Trim(), this.formatMenu);
		}

		private void OnOcrFormatSelected(object sender, EventArgs e)
		{
			ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
			// The new format is stored only when a format was already present, but the config is
			// written back in either case.
			bool hasFormat = config.Set.OCRFormat != null;
			if (hasFormat)
			{
				config.Set.OCRFormat = ((ToolStripMenuItem)sender).Text.Replace("✔", string.Empty);
				bool hasClient = this.SettingsWindow != null;
				if (hasClient)
				{
					this.SettingsWindow.OCRFormat.SetSelection(config.Set.OCRFormat);
				}
			}
			UserDataStore.ApplyOnUiThread(config);
		}

		private void OnOcrFormatApplied(object sender, EventArgs e)
		{
			ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
			// Same steps as OnOcrFormatSelected: the mark-free item text becomes the format when
			// one is already stored, and the config is saved either way.
			bool hasFormat = config.Set.OCRFormat != null;
			if (hasFormat)
			{
				config.Set.OCRFormat = ((ToolStripMenuItem)sender).Text.Replace("✔", string.Empty);
				bool hasClient = this.SettingsWindow != null;
				if (hasClient)
				{
					this.SettingsWindow.OCRFormat.SetSelection(config.Set.OCRFormat);
				}
			}
			UserDataStore.ApplyOnUiThread(config);
		}

		private void OnSettingsClick(object sender, EventArgs e)
		{
			bool notActivated = !ShellExtensions.IsActivated();
			// Nothing happens unless ShellExtensions.IsActivated returns true.
			if (!notActivated)
			{
				// The batch window is made once and kept in popupWindow. Later clicks make it
				// visible again and bring it forward instead of creating another one. TrimMemory
				// runs on both paths.
				bool notOpen = this.popupWindow == null;
				if (notOpen)
				{
					this.popupWindow = new OcrBatchForm();
					this.TrimMemory();
					this.popupWindow.Show(SharedState.GetMainForm());
					this.popupWindow.Shown += this.BringPopupToFront;
					this.popupWindow.Closing += this.OnPopupClosing;
				}
				else
				{
					this.TrimMemory();
					bool hidden = !this.popupWindow.Visible;
					if (hidden)
					{
						this.popupWindow.Visible = true;
					}
					this.popupWindow.Activate();
					this.popupWindow.BringToFront();
				}
			}
		}

		private void OnOcrPathChanged(object sender, EventArgs e)
		{
			ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
			ConfigModels.OcrTextSettings ocr = config.Form.OCR;
			// The chosen entry gets a trailing ";" before it is stored. For example, a box text of
			// "X" becomes "X;" both in the field and in the saved OCR settings.
			string ocrInterface = this.mathApiBox.GetText() + ";";
			this.SetOcrInterface(ocrInterface);
			ocr.OCRInterface = ocrInterface;
			UserDataStore.ApplyOnUiThread(config);
		}

		private void OnImageSaveClick(object sender, EventArgs e)
		{
			// Attached to the picture list's DoubleClick; with no current picture it does nothing.
			bool hasImage = this.PlaylistManager.CurrentImage != null;
			if (hasImage)
			{
				ImageViewer.ShowImage(this.PlaylistManager.CurrentImage, true);
			}
		}

		private void OnShowImageClick(object sender, EventArgs e)
		{
			// With no image on the clipboard, the user gets the "no picture in clipboard" message;
			// otherwise the image goes through the same recognition path as an opened file.
			Image image = ScreenCatcher.GetClipboardImage();
			bool noImage = image == null;
			if (noImage)
			{
				ShellExtensions.RunUiTask("剪切板内无图片。");
			}
			else
			{
				this.RecognizeImage(image);
			}
		}

		private void OnReloadImageClick(object sender, EventArgs e)
		{
			bool hasImage = this.PlaylistManager.CurrentImage != null;
			if (hasImage)
			{
				// The OCR editor is emptied before the current picture is recognised again, so the
				// new result does not mix with the old one.
				this.OcrEditor.ClearAll();
				this.RecognizeImage(this.PlaylistManager.CurrentImage);
			}
		}

		private void OnImageBoxMouseDown(object sender, MouseEventArgs e)
		{
			this.ActiveControl = this.PlaylistManager;
		}

		private void OnClearImageClick(object sender, EventArgs e)
		{
			this.PlaylistManager.ClearImage();
		}

		private void OnBrowserBackClick(object sender, EventArgs e)
		{
			this.browser.SaveDocument();
		}

		private void OnBrowserForwardClick(object sender, EventArgs e)
		{
			this.browser.SaveDocument();
		}

		private void OnBrowserRefresh(object sender, EventArgs e)
		{
			this.browser.CopyClickedReference();
		}

		private void OnStatusPanelRefresh(object sender, EventArgs e)
		{
			this.OcrEditor.UpdateWordCount();
		}

		private void OnFormPaint(object sender, PaintEventArgs e)
		{
		}

		private void OnOpenSecondaryWindow(object sender, EventArgs e)
		{
			// The date panel is only created while the field is null; clicks while it is set do
			// nothing. The Load handler is attached before Show so that it runs when the panel
			// first loads.
			bool notOpen = this.datePanel == null;
			if (notOpen)
			{
				FormHelper.Prepare(this);
				this.datePanel = new DatePanel();
				this.datePanel.Load += this.ApplyStoredDate;
				this.datePanel.Show(this);
				this.datePanel.Closing += this.OnDatePanelClosing;
			}
		}

		private void OnSecondaryWindowShown(object sender, EventArgs e)
		{
		}

		private void OnRefreshRequested(object sender, EventArgs e)
		{
			this.TranslationEditor.SetCaption("翻译界面");
			// Sets isLocked before the retranslation is queued on a pool thread.
			this.isLocked = true;
			this.RefreshTranslation();
		}

		private void OnStatusBarResize(object sender, EventArgs e)
		{
		}

		private void OnHelpClick(object sender, EventArgs e)
		{
			MessageBoxHelper.ShowMessage(TextFileIO.ReadAllText("打开http://app.example/reg.php"), string.Empty);
		}

		public static string EncodeImageToBase64(string path)
		{
			string result;
			try
			{
				Bitmap bitmap = new Bitmap(path);
				MemoryStream memoryStream = new MemoryStream();
				// The extension is the text after the last '.', lowercased. For example,
				// "shot.JPG" gives "jpg" and therefore Jpeg. A path with no '.' yields the whole
				// path, which matches nothing and also falls back to Jpeg, as does "tiff".
				string extension = path.Substring(path.LastIndexOf('.') + 1, path.Length - path.LastIndexOf('.') - 1).ToLower();
				ImageFormat imageFormat = (extension == "png") ? ImageFormat.Png : ((extension == "jpg" || extension == "jpeg") ? ImageFormat.Jpeg : ((extension == "bmp") ? ImageFormat.Bmp : ((extension == "gif") ? ImageFormat.Gif : ImageFormat.Jpeg)));
				bitmap.Save(memoryStream, imageFormat);
				bitmap.Dispose();
				// The stream is rewound to 0 after Save, because Save leaves the position at the
				// end and Read would otherwise copy nothing. Any failure while loading or saving
				// returns null instead of throwing.
				byte[] array = new byte[memoryStream.Length];
				memoryStream.Position = 0L;
				memoryStream.Read(array, 0, (int)memoryStream.Length);
				memoryStream.Close();
				string base64 = Convert.ToBase64String(array);
				result = base64;
			}
			catch (Exception)
			{
				result = null;
			}
			return result;
		}

		public static Image DecodeBase64Image(string base64)
		{
			byte[] array = Convert.FromBase64String(base64);
			MemoryStream stream = new MemoryStream(array);
			// GDI+ needs the source stream to stay open for the life of an image loaded with
			// Image.FromStream. Copying it into a new Bitmap gives a result that does not depend
			// on the stream, so the stream can be closed here. Invalid base64 throws
			// FormatException to the caller.
			Image source = Image.FromStream(stream);
			Image image = new Bitmap(source);
			source.Dispose();
			stream.Close();
			Image result = image;
			return result;
		}

		public static bool SaveBase64Image(string base64, string filePath)
		{
			bool result = true;
			try
			{
				// Strips the png, jpeg, jpg and bmp data-URL prefixes so that a browser data URL
				// can be decoded directly; input without a prefix passes unchanged.
				base64 = base64.Replace("data:image/png;base64,", string.Empty).Replace("data:image/jpeg;base64,", string.Empty).Replace("data:image/jpg;base64,", string.Empty).Replace("data:image/bmp;base64,", string.Empty);
				Image image = DecodeBase64Image(base64);
				bool hasImage = image != null;
				if (hasImage)
				{
					// The folder is everything before the last backslash and is created when
					// missing. A path with no backslash makes Substring throw, and the catch turns
					// that into false.
					string path = filePath.Substring(0, filePath.LastIndexOf('\\'));
					bool missingDirectory = !Directory.Exists(path);
					if (missingDirectory)
					{
						Directory.CreateDirectory(path);
					}
					string extension = filePath.Substring(filePath.LastIndexOf('.') + 1, filePath.Length - filePath.LastIndexOf('.') - 1).ToLower();
					// The file format follows the target extension in the same way as in
					// EncodeImageToBase64, with Jpeg as the fallback for unknown extensions.
					ImageFormat imageFormat = (extension == "png") ? ImageFormat.Png : ((extension == "jpg" || extension == "jpeg") ? ImageFormat.Jpeg : ((extension == "bmp") ? ImageFormat.Bmp : ((extension == "gif") ? ImageFormat.Gif : ImageFormat.Jpeg)));
					Bitmap bitmap = new Bitmap(image);
					bitmap.Save(filePath, imageFormat);
					bitmap.Dispose();
					image.Dispose();
				}
				else
				{
					result = false;
				}
			}
			catch (Exception)
			{
				result = false;
			}
			return result;
		}

		private void OnPasteClick(object sender, EventArgs e)
		{
			IDataObject dataObject = Clipboard.GetDataObject();
			bool hasText = dataObject.GetDataPresent(DataFormats.Text);
			if (hasText)
			{
				string text = (string)dataObject.GetData(DataFormats.Text);
				// Writes the clipboard text through TextFileIO, shows the done message, and then
				// puts the same text back on the clipboard as plain text.
				TextFileIO.WriteAllText("百度搜00", text);
				ShellExtensions.ShowInfoMessage("复制完成！");
				Clipboard.SetData(DataFormats.Text, text);
			}
		}

		private void OnCaptureClipboardImage(object sender, EventArgs e)
		{
			string text = EncodeImageToBase64("0504");
			TextFileIO.WriteAllText("0505", text);
		}

		private void OnPrevPageClick(object sender, EventArgs e)
		{
			this.browser.CopyClickedValue();
		}

		private void OnNextPageClick(object sender, EventArgs e)
		{
			this.browser.CopyNextSiblingText();
		}

		private void OnBrowserHomeClick(object sender, EventArgs e)
		{
			this.browser.CopySelection();
		}

		private void OnCopyResultClick(object sender, EventArgs e)
		{
			ShellExtensions.InvokeOnUiAction(this.browser.CleanHtml(this.browser.GetRootOuterHtml()));
		}

		private void OnSendKeysClick(object sender, EventArgs e)
		{
			SendKeys.Send("^{a}");
		}

		private void OnPasteTextClick(object sender, EventArgs e)
		{
			IDataObject dataObject = Clipboard.GetDataObject();
			bool hasText = dataObject.GetDataPresent(DataFormats.Text);
			if (hasText)
			{
				string text = (string)dataObject.GetData(DataFormats.Text);
				TextFileIO.WriteAllText("百度搜00", text);
				ShellExtensions.ShowInfoMessage("复制完成！");
				Clipboard.SetData(DataFormats.Text, text);
			}
		}

		private void OnBrowserRefreshClick(object sender, EventArgs e)
		{
			this.browser.Refresh();
			this.browser.NavigateHome();
		}

		private void OnNavigateBrowser(object sender, EventArgs e)
		{
			// HttpUtility.UrlEncode leaves '*' unencoded, so it is replaced with %2A to pass the
			// OCR text fully percent-encoded to the page script.
			this.browser.InvokeScriptAndCapture("翻译输出", HttpUtility.UrlEncode(this.OcrEditor.GetAllText()).Replace("*", "%2A"));
		}

		[DllImport("user32.dll")]
		private static extern IntPtr GetForegroundWindow();

		/// <summary>
		/// The status and the OCR status are one value: the saved OCRStatus, which also picks the
		/// result (text, table or column) the menu button shows.
		/// </summary>
		public string GetOcrStatus()
		{
			return this.ocrStatus;
		}

		public void SetOcrStatus(string value)
		{
			this.ocrStatus = value;
		}

		public void HandleSelection(string status)
		{
			this.SetOcrStatus(status);
		}

		/// <summary>
		/// A picture from the list is recognised again.
		/// </summary>
		public void HandleSelection(Image image)
		{
			this.RecognizeImage(image);
		}

		/// <summary>
		/// The mode of the capture being presented; ProcessCapture and DispatchResult choose by it.
		/// </summary>
		public static string GetCurrentSource()
		{
			return MainForm.currentSource;
		}

		public static void SetCurrentSource(string value)
		{
			MainForm.currentSource = value;
		}

		public string GetOcrPunctuation()
		{
			return this.ocrPunctuation;
		}

		public void ApplyOcrPunctuation(string value)
		{
			this.ocrPunctuation = value;
		}

		public string GetTransPunctuation()
		{
			return this.transPunctuation;
		}

		public void ApplyTransPunctuation(string value)
		{
			this.transPunctuation = value;
		}

		public string GetOcrInterface()
		{
			return this.ocrInterface;
		}

		public void SetOcrInterface(string value)
		{
			this.ocrInterface = value;
		}

		public string GetTranslationInterface()
		{
			return this.translationInterface;
		}

		public void ApplyTranslationInterface(string value)
		{
			this.translationInterface = value;
		}

		/// <summary>
		/// The result text's font style, size, line spacing and alignment as the settings chose them.
		/// </summary>
		public void ApplyFontStyle(string value)
		{
			this.fontStyle = value;
		}

		public void ApplyFontSize(string value)
		{
			this.fontSize = value;
		}

		public void ApplyLineSpacing(string value)
		{
			this.lineSpacing = value;
		}

		public void ApplyAlignment(string value)
		{
			this.alignment = value;
		}

		/// <summary>
		/// The overlay's chosen tool decides how the capture is presented.
		/// </summary>
		private void ApplyActiveTool(string tool)
		{
			this.Player.LastFileName = tool;
		}

		public bool IsPreviewImage()
		{
			return this.PlaylistManager.Visible;
		}

		/// <summary>
		/// Recognises a picture the way an opened file is: on a worker thread, with the loading
		/// animation, the result going to the main editor.
		/// </summary>
		public void RecognizeImage(Image image)
		{
			MainForm.FileOpenContext context = new MainForm.FileOpenContext();
			context.mainForm = this;
			context.profile = UserDataStore.LoadOrCreateConfig();
			context.image = image;
			// Each context field is set before the thread starts, so the worker sees a complete
			// context. startTime records the start in ticks so that elapsed time can be measured
			// later. A second call replaces WorkerThread without waiting for the previous thread.
			this.Text = StringTable.Get(1503795420);
			this.startTime = new TimeSpan(DateTime.Now.Ticks);
			this.PlayLoadingAnimation(context.profile);
			this.WorkerThread = new Thread(context.ApplyImageResult);
			this.WorkerThread.Start();
		}

		/// <summary>
		/// Runs on the worker thread before a capture is recognised.
		/// </summary>
		private void PrepareRecognition()
		{
			this.isBusy = true;
			this.ResultText = string.Empty;
		}

		private void ShowBusyState()
		{
			this.isBusy = true;
		}

		/// <summary>
		/// The loading animation stops; with showResult the window comes back with the result in
		/// the main editor.
		/// </summary>
		private void UpdateLoadingState(bool showResult)
		{
			// Either animation window may not exist, so each one is stopped only when present.
			if (this.noticeForm != null)
			{
				this.noticeForm.StopAnimation(true);
			}
			if (this.animationForm != null)
			{
				this.animationForm.SetIsStopping(true);
			}
			this.isBusy = false;
			if (showResult)
			{
				// The window is shown and activated before the result is dispatched, so the result
				// lands in a visible window.
				this.RestoreMainWindow();
				this.DispatchResult(this.ResultText);
			}
		}

		private void ShowProgress(Action action)
		{
			if (action != null)
			{
				// Control.Invoke blocks the calling thread until the UI thread has run the action;
				// a null action is skipped.
				base.Invoke(action);
			}
		}

		private void ResetWorkState()
		{
			this.isBusy = false;
			this.ResultText = string.Empty;
		}

		private void ResetState()
		{
			this.ResetWorkState();
			// Besides clearing the work state, empties all three stored results: text, table and
			// column.
			MainForm.SetOcrResult(string.Empty);
			MainForm.SetTableResult(string.Empty);
			MainForm.SetColumnResult(string.Empty);
		}

		/// <summary>
		/// Undoes ResetLayout: the side editor is back in place of the browser, and the panels show
		/// their controls again.
		/// </summary>
		private void ResetResultView()
		{
			// The side editor goes back into column 2, row 1, the cell it holds when the table is
			// first built.
			this.contentPanel.Controls.Remove(this.browser);
			this.contentPanel.Controls.Add(this.TranslationEditor, 2, 1);
			for (int i = 0; i < this.leftPanel2.Controls.Count; i++)
			{
				this.leftPanel2.Controls[i].Visible = true;
			}
			for (int j = 0; j < this.rightPanel.Controls.Count; j++)
			{
				this.rightPanel.Controls[j].Visible = true;
			}
			// Runs after the visibility loop so that the newly shown labels take part in the
			// layout.
			this.LayoutStatusBar();
		}

		/// <summary>
		/// The visible status-bar controls are placed left to right.
		/// </summary>
		private void LayoutStatusBar()
		{
			// Hidden controls keep their position and take no space. For example, visible widths
			// 60 and 40 around a hidden 80-wide label give positions 0 and 60.
			int x = 0;
			foreach (Control control in this.leftPanel2.Controls)
			{
				if (control.Visible)
				{
					control.Left = x;
					x += control.Width;
				}
			}
		}

		public void HideMainWindow()
		{
			this.Hide();
		}

		public void RestoreMainWindow()
		{
			this.Show();
			// Show alone does not undo a minimise, so the state is set to Normal before Activate.
			if (this.WindowState == FormWindowState.Minimized)
			{
				this.WindowState = FormWindowState.Normal;
			}
			this.Activate();
		}

		/// <summary>
		/// Closing the window keeps the program in the tray; Exit is on the tray menu.
		/// </summary>
		private void HandleCloseRequest()
		{
			this.HideMainWindow();
		}

		/// <summary>
		/// Reading aloud has ended: both speaker indicators go back to gray.
		/// </summary>
		private void OnMediaNotify()
		{
			this.IsBusy = false;
			this.HoverPanel.Image = IconFactory2.SpeakerIcon(Color.Gray);
			this.SecondaryIndicator.Image = IconFactory2.SpeakerIcon(Color.Gray);
		}

		/// <summary>
		/// The status label shows the nickname while an account with an e-mail is signed in, and the
		/// sign-in prompt otherwise.
		/// </summary>
		partial void ShowAccountStatus(Account user)
		{
			bool signedIn = user != null && !ShellExtensions.IsNullOrBlank(user.Email);
			if (signedIn)
			{
				this.statusLabel2.Text = user.Nickname;
			}
			else
			{
				this.statusLabel2.Text = StringTable.Get(1503795625);
			}
		}

		/// <summary>
		/// The settings window is made on first use and reused; its TopMost follows this window's
		/// each time it is shown.
		/// </summary>
		private void ShowSettings(object sender, EventArgs e)
		{
			// Closing a modeless form disposes it, so a closed settings window is detected through
			// IsDisposed and rebuilt. ThumbnailGridForm.SharedSettings is pointed at the same
			// instance.
			if (this.SettingsWindow == null || this.SettingsWindow.IsDisposed)
			{
				this.SettingsWindow = new SettingsForm();
				ThumbnailGridForm.SharedSettings = this.SettingsWindow;
				this.SettingsWindow.Shown += this.SyncTopMost;
			}
			this.SettingsWindow.Show();
			this.SettingsWindow.Activate();
		}

		/// <summary>
		/// Reading aloud stops: the audio ends and both speaker indicators go back to gray.
		/// </summary>
		public void StopReading()
		{
			this.ShowMainWindow();
			this.OnMediaNotify();
		}

		public void ClearWorkspace()
		{
			this.OcrEditor.ClearAll();
			this.TranslationEditor.ClearAll();
		}

		private void OpenLog()
		{
			// Opens the log folder under the app data folder through the shell.
			Process.Start(Path.Combine(UserDataStore.AppDataFolder, "log"));
		}

		private void Rewind()
		{
			this.OcrEditor.Unselect();
			this.TranslationEditor.Unselect();
		}

		private void RefreshView()
		{
			this.TranslationEditor.UpdateWordCount();
		}

		/// <summary>
		/// The main editor's text is translated again on a pool thread into the side editor.
		/// </summary>
		private void RefreshTranslation()
		{
			Task.Factory.StartNew(new Action(this.FetchAndUpdate));
		}

		protected override void Dispose(bool disposing)
		{
			// components owns the tray icon, the tooltip and the context menus, so disposing it
			// releases them together with the window.
			bool shouldDispose = disposing && this.components != null;
			if (shouldDispose)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// One shared hourly timer (3,600,000 ms) for every MainForm; each instance's
		/// InitializeComponent attaches its own Elapsed handler. System.Timers.Timer raises Elapsed
		/// on a pool thread.
		/// </summary>
		public static System.Timers.Timer CheckTimer = new System.Timers.Timer(3600000.0);

		public static ImagePairForm PreviewForm;

		private static string OcrResult;

		private static string TableResult;

		private static string ColumnResult;

		private static string currentSource;

		public HtmlEditorControl OcrEditor;

		public HtmlEditorControl TranslationEditor;

		public HtmlBrowser browser;

		public ScreenCatcher Player;

		public SettingsForm SettingsWindow;

		public FloatingToolbarForm FloatingPanel;

		public ThumbnailGridForm QuickPopup;

		private AnimatedImageForm animationForm;

		private SpinnerForm noticeForm;

		private OcrBatchForm popupWindow;

		private DatePanel datePanel;

		private LoginForm loginForm;

		private Form activeLoginForm;

		private Form pendingResult;

		private ImagePlaylist PlaylistManager;

		public MenuButton MenuButton;

		private MenuButton menuButton;

		private MenuButton FirstToggle;

		private MenuButton OcrPunctuationOption;

		private MenuButton DetectionOption;

		public MenuButton HoverPanel;

		public MenuButton SecondaryIndicator;

		private MenuButton MinButton;

		private MenuButton MaxButton;

		private new MenuButton HelpButton;

		private MenuButton PrintButton;

		private MenuButton SettingsButton;

		private new MenuButton CloseButton;

		public MenuButton floatButton;

		private MenuButton historyButton;

		private ToggleImageButton TopmostOption;

		private DropDownButton OcrLanguageBox;

		private DropDownButton TransLanguageBox;

		private DropDownButton mathApiBox;

		private Panel Toolbar;

		private Panel leftPanel;

		private Panel leftPanel2;

		private Panel rightPanel;

		private TableLayoutPanel contentPanel;

		private DSkinLabel statusLabel;

		public DSkinLabel statusLabel2;

		private DSkinLabel infoLabel;

		private DSkinLabel hintLabelFirst;

		private DSkinLabel hintLabelSecond;

		private DSkinContextMenuStrip systemMenu;

		private DSkinContextMenuStrip formatMenu;

		private DSkinContextMenuStrip leftMenu;

		private ContextMenuStrip BrowserMenu;

		private ToolTip toolTip;

		private NotifyIcon trayIcon;

		private System.Timers.Timer checkTimer;

		/// <summary>
		/// Created in InitializeComponent with a 3-second interval; its Elapsed handler runs on a
		/// pool thread.
		/// </summary>
		private System.Timers.Timer idleTimer;

		/// <summary>
		/// The thread started by the latest RecognizeImage call; each call replaces it.
		/// </summary>
		private Thread WorkerThread;

		/// <summary>
		/// The tick count taken when the latest recognition started.
		/// </summary>
		private TimeSpan startTime;

		private Color accentColor;

		public MainForm.PlaybackMode CurrentMode;

		private IntPtr WindowHandle;

		public MainLogger Logger = new MainLogger();

		private TextTransliterator transliterator;

		/// <summary>
		/// Made on first use: its table is read from the resources when a result is saved.
		/// </summary>
		private TextTransliterator Transliterator
		{
			get { return this.transliterator ?? (this.transliterator = new TextTransliterator()); }
		}

		private string ocrStatus;

		private string ocrPunctuation;

		private string transPunctuation;

		private string ocrInterface;

		private string translationInterface;

		private string fontStyle;

		private string fontSize;

		private string lineSpacing;

		private string alignment;

		public string ResultText;

		private string lastText;

		private string lastResultLabel;

		private string currentFileName;

		private string languageCode;

		private string savedSource;

		/// <summary>
		/// A separate flag from the private isBusy field below: OnMediaNotify clears this one,
		/// while the recognition methods set and clear the private one.
		/// </summary>
		public bool IsBusy;

		private bool isBusy;

		private bool isLocked;

		private bool isPaused;

		private bool isMathInput;

		private bool isEnabled;

		private bool closePending;

		/// <summary>
		/// The only flag here that starts true; all the other flags start false.
		/// </summary>
		private bool ReadyToRun = true;

		private bool PendingUpdateCheck;

		private bool ForceCover;

		private bool IsActive;

		/// <summary>
		/// What the main window is showing: the two editors, the browser page, or the picture
		/// views.
		/// </summary>
		public enum PlaybackMode
		{
			Idle,
			MathPreview,
			Translate,
			loadimg,
			loadocrimg2
		}

		/// <summary>
		/// The window and its parts; what is saved is read on Load.
		/// </summary>
		public MainForm()
		{
			this.InitializeComponent();
			// Load handlers run in the order they are added, so the form setup, then the startup
			// steps, then the editor reset happen in that order.
			this.Load += this.InitializeForm;
			this.Load += this.RunStartup;
			this.Load += this.OnOcrEngineReset;
		}

		/// <summary>
		/// Runs on Load, after InitializeForm, once Program has made this the active window: the
		/// saved account record, the saved settings (which register the hotkeys), then the engine
		/// lists. OnOcrEngineReset follows: empty editors and the saved translation interface.
		/// </summary>
		private void RunStartup(object sender, EventArgs e)
		{
			this.Initialize();
			this.ApplySettings2();
			SharedState.ApplyOcrSettings();
		}

		/// <summary>
		/// Adds an item to a menu; its handler is wired to the item's MouseUp.
		/// </summary>
		private ToolStripMenuItem AddMenuItem(ContextMenuStrip menu)
		{
			ToolStripMenuItem item = new ToolStripMenuItem();
			menu.Items.Add(item);
			return item;
		}

		/// <summary>
		/// Builds every control and wires its handlers in code. Reading this.Handle for
		/// ScreenCatcher forces the window handle to be created here. Toolbar items sit 4 px apart,
		/// with buttons 30 px wide and drop-downs 110 px wide, so they start at 0, 34, 148, 262,
		/// 376 and so on. The table splits its columns 45/10/45 percent, and its rows are 34 px,
		/// the remaining height and 30 px. The client area starts at 900×560.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.accentColor = SharedState.AccentColor;
			this.Player = new ScreenCatcher(this.accentColor, this.Handle, IntPtr.Zero);
			this.FloatingPanel = new FloatingToolbarForm();
			this.QuickPopup = new ThumbnailGridForm();
			this.OcrEditor = new HtmlEditorControl();
			this.TranslationEditor = new HtmlEditorControl();
			this.browser = new HtmlBrowser();
			this.PlaylistManager = new ImagePlaylist();
			this.MenuButton = new MenuButton();
			this.menuButton = new MenuButton();
			this.FirstToggle = new MenuButton();
			this.OcrPunctuationOption = new MenuButton();
			this.DetectionOption = new MenuButton();
			this.HoverPanel = new MenuButton();
			this.SecondaryIndicator = new MenuButton();
			this.MinButton = new MenuButton();
			this.MaxButton = new MenuButton();
			this.HelpButton = new MenuButton();
			this.PrintButton = new MenuButton();
			this.SettingsButton = new MenuButton();
			this.CloseButton = new MenuButton();
			this.floatButton = new MenuButton();
			this.historyButton = new MenuButton();
			this.TopmostOption = new ToggleImageButton();
			this.OcrLanguageBox = new DropDownButton();
			this.TransLanguageBox = new DropDownButton();
			this.mathApiBox = new DropDownButton();
			this.Toolbar = new Panel();
			this.leftPanel = new Panel();
			this.leftPanel2 = new Panel();
			this.rightPanel = new Panel();
			this.contentPanel = new TableLayoutPanel();
			this.statusLabel = new DSkinLabel();
			this.statusLabel2 = new DSkinLabel();
			this.infoLabel = new DSkinLabel();
			this.hintLabelFirst = new DSkinLabel();
			this.hintLabelSecond = new DSkinLabel();
			this.systemMenu = new DSkinContextMenuStrip();
			this.formatMenu = new DSkinContextMenuStrip();
			this.leftMenu = new DSkinContextMenuStrip();
			this.BrowserMenu = new ContextMenuStrip(this.components);
			this.toolTip = new ToolTip(this.components);
			this.trayIcon = new NotifyIcon(this.components);
			// Mono's NotifyIcon(IContainer) leaves the container empty; the window's Dispose
			// removes the icon only through the container.
			this.components.Add(this.trayIcon);
			this.idleTimer = new System.Timers.Timer(3000.0);
			this.SuspendLayout();
			// Tool bar: the mode button with its menus, the option toggles, the language boxes
			// and the window's own buttons.
			this.Toolbar.Dock = DockStyle.Top;
			this.Toolbar.Height = 36;
			this.Toolbar.BackColor = Color.White;
			Control[] tools = new Control[]
			{
				this.MenuButton, this.OcrLanguageBox, this.TransLanguageBox, this.mathApiBox, this.TopmostOption,
				this.PrintButton, this.SettingsButton, this.MaxButton, this.MinButton
			};
			int left = 0;
			foreach (Control tool in tools)
			{
				tool.Location = new Point(left, 3);
				if (tool is MenuButton || tool is ToggleImageButton)
				{
					tool.Size = new Size(30, 30);
				}
				else
				{
					tool.Size = new Size(110, 30);
				}
				left += tool.Width + 4;
				this.Toolbar.Controls.Add(tool);
			}
			this.Toolbar.MouseDown += this.ShowContextMenu;
			this.MenuButton.MouseUp += this.ShowMenuOnMouse;
			this.TopmostOption.MouseDown += this.OnPinToggleMouseDown;
			this.mathApiBox.TextChanged += this.OnOcrPathChanged;
			this.menuButton.Size = new Size(30, 30);
			this.floatButton.Size = new Size(30, 30);
			this.floatButton.Visible = false;
			this.floatButton.Click += this.OnSettingsClick;
			this.TitleBar.Controls.Add(this.menuButton);
			this.TitleBar.Controls.Add(this.floatButton);
			// Row 0 holds the option bars over the editors, row 1 the two editors with the picture
			// list between them, row 2 the status bars.
			this.contentPanel.Dock = DockStyle.Fill;
			this.contentPanel.ColumnCount = 3;
			this.contentPanel.RowCount = 3;
			this.contentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45f));
			this.contentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 10f));
			this.contentPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45f));
			this.contentPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 34f));
			this.contentPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			this.contentPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
			this.contentPanel.CellPaint += this.PaintTableGrid;
			this.leftPanel.Dock = DockStyle.Fill;
			this.leftPanel.Controls.Add(this.OcrPunctuationOption);
			this.leftPanel.Controls.Add(this.HoverPanel);
			this.HoverPanel.Left = 34;
			this.OcrPunctuationOption.MouseUp += this.SecondToggleClick;
			this.HoverPanel.MouseMove += this.HoverPanelEnter;
			this.HoverPanel.MouseUp += this.StopClick;
			this.OcrEditor.Name = StringTable.Get(1503792521);
			this.OcrEditor.Dock = DockStyle.Fill;
			this.TranslationEditor.Dock = DockStyle.Fill;
			this.PlaylistManager.Dock = DockStyle.Fill;
			this.PlaylistManager.MouseDown += this.OnImageBoxMouseDown;
			this.PlaylistManager.DoubleClick += this.OnImageSaveClick;
			this.leftPanel2.Dock = DockStyle.Fill;
			this.leftPanel2.Controls.Add(this.statusLabel);
			this.leftPanel2.Controls.Add(this.statusLabel2);
			this.leftPanel2.Controls.Add(this.infoLabel);
			this.leftPanel2.Controls.Add(this.hintLabelFirst);
			this.leftPanel2.Controls.Add(this.hintLabelSecond);
			this.leftPanel2.Controls.Add(this.historyButton);
			this.statusLabel.AutoSize = true;
			this.statusLabel2.AutoSize = true;
			this.infoLabel.AutoSize = true;
			this.hintLabelFirst.AutoSize = true;
			this.hintLabelSecond.AutoSize = true;
			this.hintLabelFirst.Visible = false;
			this.hintLabelSecond.Visible = false;
			this.historyButton.Visible = false;
			this.historyButton.Size = new Size(26, 26);
			this.statusLabel2.Click += this.OpenAccountForm;
			this.historyButton.MouseUp += this.ShowLogClick;
			this.rightPanel.Dock = DockStyle.Fill;
			this.rightPanel.Controls.Add(this.FirstToggle);
			this.rightPanel.Controls.Add(this.DetectionOption);
			this.rightPanel.Controls.Add(this.SecondaryIndicator);
			this.rightPanel.Controls.Add(this.HelpButton);
			this.rightPanel.Controls.Add(this.CloseButton);
			this.DetectionOption.Left = 34;
			this.SecondaryIndicator.Left = 68;
			this.HelpButton.Left = 102;
			this.CloseButton.Left = 136;
			this.HelpButton.Visible = false;
			this.FirstToggle.MouseUp += this.FirstToggleClick;
			this.DetectionOption.MouseUp += this.PinToggleClick;
			this.HelpButton.Click += this.OnHelpClick;
			this.contentPanel.Controls.Add(this.leftPanel, 0, 0);
			this.contentPanel.Controls.Add(this.OcrEditor, 0, 1);
			this.contentPanel.Controls.Add(this.PlaylistManager, 1, 1);
			this.contentPanel.Controls.Add(this.TranslationEditor, 2, 1);
			this.contentPanel.Controls.Add(this.leftPanel2, 0, 2);
			this.contentPanel.Controls.Add(this.rightPanel, 2, 2);
			// Docking runs from the last control to the first: the title bar (already held), then
			// the toolbar under it, then the table filling the rest.
			this.ContentPanel.Controls.Add(this.Toolbar);
			this.ContentPanel.Controls.Add(this.contentPanel);
			this.Toolbar.BringToFront();
			this.contentPanel.BringToFront();
			// The mode button's left-click menu shows the stored results; the right-click menu
			// picks the result format.
			this.AddMenuItem(this.leftMenu).MouseUp += this.SearchOneClick;
			this.AddMenuItem(this.leftMenu).MouseUp += this.SearchTwoClick;
			this.AddMenuItem(this.leftMenu).MouseUp += this.SearchThreeClick;
			this.formatMenu.Opening += this.OnFormatMenuOpening;
			// The picture list's menu.
			ContextMenuStrip playlistMenu = new ContextMenuStrip(this.components);
			this.AddMenuItem(playlistMenu).MouseUp += this.SendSelectedClick;
			this.AddMenuItem(playlistMenu).MouseUp += this.PreviousClick;
			this.AddMenuItem(playlistMenu).MouseUp += this.NextClick;
			this.AddMenuItem(playlistMenu).MouseUp += this.PasteClick;
			playlistMenu.Items.Add(new ToolStripMenuItem(string.Empty, null, this.OnShowImageClick));
			playlistMenu.Items.Add(new ToolStripMenuItem(string.Empty, null, this.OnReloadImageClick));
			playlistMenu.Items.Add(new ToolStripMenuItem(string.Empty, null, this.OnClearImageClick));
			this.AddMenuItem(playlistMenu).MouseUp += this.ClearPlaylistClick;
			this.AddMenuItem(playlistMenu).MouseUp += this.ResetClick;
			this.PlaylistManager.ContextMenuStrip = playlistMenu;
			// The browser page's menu.
			this.BrowserMenu.Items.Add(new ToolStripMenuItem(string.Empty, null, this.OnBrowserBackClick));
			this.BrowserMenu.Items.Add(new ToolStripMenuItem(string.Empty, null, this.OnBrowserForwardClick));
			this.BrowserMenu.Items.Add(new ToolStripMenuItem(string.Empty, null, this.OnBrowserRefresh));
			this.BrowserMenu.Items.Add(new ToolStripMenuItem(string.Empty, null, this.OnBrowserHomeClick));
			this.BrowserMenu.Items.Add(new ToolStripMenuItem(string.Empty, null, this.OnPrevPageClick));
			this.BrowserMenu.Items.Add(new ToolStripMenuItem(string.Empty, null, this.OnNextPageClick));
			this.BrowserMenu.Items.Add(new ToolStripMenuItem(string.Empty, null, this.OnCopyResultClick));
			this.BrowserMenu.Items.Add(new ToolStripMenuItem(string.Empty, null, this.OnSendKeysClick));
			this.BrowserMenu.Items.Add(new ToolStripMenuItem(string.Empty, null, this.OnPasteClick));
			this.BrowserMenu.Items.Add(new ToolStripMenuItem(string.Empty, null, this.OnPasteTextClick));
			this.BrowserMenu.Items.Add(new ToolStripMenuItem(string.Empty, null, this.OnBrowserRefreshClick));
			// The tray menu: the capture modes (named as the tray's click setting names them),
			// the windows and exit.
			this.systemMenu.Items.Add(new ToolStripMenuItem("OCR截屏", null, this.OnActivateClick));
			this.systemMenu.Items.Add(new ToolStripMenuItem("截屏翻译", null, this.OnHideClick));
			this.systemMenu.Items.Add(new ToolStripMenuItem("搜图", null, this.OnSyncClick));
			this.systemMenu.Items.Add(new ToolStripMenuItem("截屏保存", null, this.OnAltClick));
			this.systemMenu.Items.Add(new ToolStripMenuItem("翻译窗口", null, this.OnRefreshClick));
			this.systemMenu.Items.Add(new ToolStripMenuItem(string.Empty, null, this.OnQueueClick));
			this.systemMenu.Items.Add(new ToolStripMenuItem(string.Empty, null, this.OnSearchClick));
			this.systemMenu.Items.Add(new ToolStripMenuItem(string.Empty, null, this.RefreshPlayer));
			this.systemMenu.Items.Add(new ToolStripMenuItem(string.Empty, null, this.ShowSettingsRequested));
			this.systemMenu.Items.Add(new ToolStripMenuItem(string.Empty, null, this.ShowSettings));
			this.systemMenu.Items.Add(new ToolStripMenuItem(string.Empty, null, this.CenterPopupShow));
			this.systemMenu.Items.Add(new ToolStripMenuItem(string.Empty, null, this.OnOpenSecondaryWindow));
			this.systemMenu.Items.Add(new ToolStripMenuItem(string.Empty, null, this.OnRefreshRequested));
			this.systemMenu.Items.Add(new ToolStripMenuItem(string.Empty, null, this.HideDetailsOnClose));
			this.systemMenu.Items.Add(new ToolStripMenuItem(string.Empty, null, this.CloseOnExit));
			this.trayIcon.Icon = SystemIcons.Application;
			this.trayIcon.ContextMenuStrip = this.systemMenu;
			this.trayIcon.MouseClick += this.OnTrayIconClick;
			this.trayIcon.Visible = true;
			this.menuButton.Click += this.OnStatusPanelRefresh;
			this.SettingsButton.Click += this.ShowSettings;
			MainForm.CheckTimer.Elapsed += this.OnCheckTimerElapsed;
			this.idleTimer.Elapsed += this.OnIdleTimerElapsed;
			this.KeyPreview = true;
			this.KeyDown += this.HandleAltF4;
			this.ClientSize = new Size(900, 560);
			this.ResumeLayout(false);
		}
	}
