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

namespace VelnoVel
{
	public sealed partial class MainForm : CaptionForm
	{
		[DllImport("user32.dll", EntryPoint = "ShowWindow")]
		public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

		[DllImport("kernel32.dll", EntryPoint = "SetProcessWorkingSetSize")]
		public static extern int SetProcessWorkingSetSize(IntPtr process, int minimumSize, int maximumSize);

		[DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
		public static extern bool SetForegroundWindow(IntPtr hWnd);

		/// <summary>
		/// Keeps at most one window per form type. An open one is restored if minimized and brought
		/// forward; otherwise a new one is made with the parameterless constructor.
		/// </summary>
		private void ActivateOrOpen<T>() where T: Form, new()
		{
			// The open forms are copied to an array so the loop works on a fixed snapshot.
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
			// The message branch runs when IsProcessTimeOut returns false.
			bool expired = !Program.IsProcessTimeOut();
			if (expired)
			{
				ShellExtensions.RunOnUiThread("已过使用有效期，请重新打开此软件，将自动获取最新数据。");
			}
			else
			{
				// No current user, or a user with a blank Email, counts as not logged in.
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
		/// Rows 0 and 2 are filled white. Row 1 gets grey top and bottom lines, and vertical
		/// borders as follows: columns 0 and 1 on both sides, column 2 on the left only.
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
						// Horizontal lines start at x = 0, not at the cell's X, so each cell in
						// row 1 draws from the left edge of the table.
						graphics.DrawLine(pen, new Point(0, e.CellBounds.Y), new Point(e.CellBounds.X + e.CellBounds.Width, e.CellBounds.Y));
						// Height - 1 and Width - 1 keep the lines inside the cell bounds.
						graphics.DrawLine(pen, new Point(0, e.CellBounds.Y + e.CellBounds.Height - 1), new Point(e.CellBounds.X + e.CellBounds.Width, e.CellBounds.Y + e.CellBounds.Height - 1));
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
			// Runs SaveQueryResult on a pool thread; nothing waits on the task.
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

		/// <summary>
		/// Only a left click acts. The configured DoubleTray label selects the action, and a label
		/// that matches none of the branches does nothing.
		/// </summary>
		private void OnTrayIconClick(object sender, EventArgs e)
		{
			MouseEventArgs mouseEventArgs = (MouseEventArgs)e;
			bool isLeftButton = mouseEventArgs.Button == MouseButtons.Left;
			if (isLeftButton)
			{
				AppSettings2.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
				// A missing setting falls back to the open-main-window label. This is set only on
				// the loaded config object and is not saved here.
				bool notSet = config.Set.DoubleTray == null;
				if (notSet)
				{
					config.Set.DoubleTray = "打开主窗口";
				}
				bool openMain = config.Set.DoubleTray == "打开主窗口";
				if (openMain)
				{
					// Brings the window handle to the foreground before restoring the main window.
					SetForegroundWindow(base.Handle);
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
			// Only items of the system menu are handled; items from other menus are ignored.
			bool isSystemMenu = toolStripMenuItem.GetCurrentParent() == this.systemMenu;
			if (isSystemMenu)
			{
				FloatingToolbarForm.RemoveMenuSuffixes(this.systemMenu);
				FloatingToolbarForm.UpdateMenuItemText(toolStripMenuItem.Text, this.systemMenu);
				AppSettings2.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
				// The "✔" mark is removed from the menu text before the text is used as the
				// interface name.
				this.SetOcrInterface(toolStripMenuItem.Text.Replace("✔", string.Empty));
				config.Form.OCR.OCRInterface = this.GetOcrInterface();
				UserDataStore.ApplyOnUiThread(config);
			}
		}

		private void RefreshTrayState()
		{
			this.ExitApplication(false);
		}

		private void OnOcrEngineReset(object sender, EventArgs e)
		{
			this.IsActive = false;
			this.AppPaths.ClearContent();
			this.Notifier.ClearContent();
			AppSettings2.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
			this.ApplyTranslationInterface(config.Interface.Trans);
		}

		private void OnInterfaceMenuItemClick(object sender, EventArgs e)
		{
			ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)sender;
			this.Notifier.SetHeader("翻译界面");
			AppSettings2.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
			// The assignment stores the chosen interface in the config and passes the same value
			// on to the active profile.
			AppSettings3.GetActiveProfile().ApplyTranslationInterface(config.Interface.Trans = toolStripMenuItem.Text.Replace("✔", string.Empty));
			bool hasClient = AppSettings3.GetActiveProfile().Client != null;
			if (hasClient)
			{
				AppSettings3.GetActiveProfile().Client.AppIdBox.SetSelection(AppSettings3.GetActiveProfile().GetTranslationInterface());
			}
			UserDataStore.ApplyOnUiThread(config);
			this.RefreshTranslation();
		}

		private void OnPinToggleMouseDown(object sender, MouseEventArgs e)
		{
			bool isChecked = this.TopmostOption.GetChecked();
			this.TopmostOption.SetChecked(!isChecked);
		}

		private void OnFormatMenuOpening(object sender, CancelEventArgs e)
		{
			AppSettings2.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
			MenuButton.ClearMarks(this.formatMenu);
			// Trim assumes OCRFormat is not null.
			MenuButton.ToggleMark(config.Set.OCRFormat.Trim(), this.formatMenu);
		}

		private void OnOcrFormatSelected(object sender, EventArgs e)
		{
			AppSettings2.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
			// The format is replaced only when one is already stored. The config is saved in
			// either case.
			bool hasFormat = config.Set.OCRFormat != null;
			if (hasFormat)
			{
				config.Set.OCRFormat = ((ToolStripMenuItem)sender).Text.Replace("✔", string.Empty);
				bool hasClient = this.Client != null;
				if (hasClient)
				{
					this.Client.OCRFormat.SetSelection(config.Set.OCRFormat);
				}
			}
			UserDataStore.ApplyOnUiThread(config);
		}

		private void OnOcrFormatApplied(object sender, EventArgs e)
		{
			AppSettings2.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
			bool hasFormat = config.Set.OCRFormat != null;
			if (hasFormat)
			{
				config.Set.OCRFormat = ((ToolStripMenuItem)sender).Text.Replace("✔", string.Empty);
				bool hasClient = this.Client != null;
				if (hasClient)
				{
					this.Client.OCRFormat.SetSelection(config.Set.OCRFormat);
				}
			}
			UserDataStore.ApplyOnUiThread(config);
		}

		private void OnSettingsClick(object sender, EventArgs e)
		{
			// Nothing happens unless ShellExtensions.IsActivated returns true.
			bool notActivated = !ShellExtensions.IsActivated();
			if (!notActivated)
			{
				// A single popup is created once. Later clicks show and activate the same
				// instance.
				bool notOpen = this.popupWindow == null;
				if (notOpen)
				{
					this.popupWindow = new OcrBatchForm();
					this.TrimMemory();
					this.popupWindow.Show(AppSettings3.GetActiveProfile());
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
			AppSettings2.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
			AppSettings2.OcrTextSettings ocr = config.Form.OCR;
			// A ";" is appended, so "abc" becomes "abc;". The same string is applied and stored.
			string ocrInterface = this.mathApiBox.GetText() + ";";
			this.SetOcrInterface(ocrInterface);
			ocr.OCRInterface = ocrInterface;
			UserDataStore.ApplyOnUiThread(config);
		}

		private void OnImageSaveClick(object sender, EventArgs e)
		{
			bool hasImage = this.PlaylistManager.CurrentImage != null;
			if (hasImage)
			{
				ShellExtensions.DisplayImage(this.PlaylistManager.CurrentImage);
			}
		}

		private void OnShowImageClick(object sender, EventArgs e)
		{
			// A null image means the clipboard holds no picture; the user gets a message and
			// recognition is skipped.
			Image image = GetClipboardImage();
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
				// The current content is cleared before the same image is recognized again.
				this.AppPaths.ClearContent();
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
			this.AppPaths.RefreshContent();
		}

		private void OnFormPaint(object sender, PaintEventArgs e)
		{
		}

		private void OnOpenSecondaryWindow(object sender, EventArgs e)
		{
			// The date panel is created only once. Later calls do nothing while the field is still
			// set.
			bool notOpen = this.datePanel == null;
			if (notOpen)
			{
				FormHelper.AttachOwner(this);
				this.datePanel = new DatePanel();
				// Load is subscribed before Show because Show raises Load.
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
			this.Notifier.SetHeader("翻译界面");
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
				// The extension is the text after the last '.', lower-cased. For example
				// "C:\shots\a.PNG" gives "png".
				string extension = path.Substring(path.LastIndexOf('.') + 1, path.Length - path.LastIndexOf('.') - 1).ToLower();
				// Only png, jpg/jpeg, bmp and gif pick their own encoder; any other extension is
				// saved as Jpeg. A path with no '.' takes the whole path as the extension and so
				// also gets Jpeg.
				ImageFormat imageFormat = (extension == "png") ? ImageFormat.Png : ((extension == "jpg" || extension == "jpeg") ? ImageFormat.Jpeg : ((extension == "bmp") ? ImageFormat.Bmp : ((extension == "gif") ? ImageFormat.Gif : ImageFormat.Jpeg)));
				bitmap.Save(memoryStream, imageFormat);
				byte[] array = new byte[memoryStream.Length];
				memoryStream.Position = 0L;
				memoryStream.Read(array, 0, (int)memoryStream.Length);
				memoryStream.Close();
				string base64 = Convert.ToBase64String(array);
				result = base64;
			}
			catch (Exception)
			{
				// Any failure returns null instead of throwing, including a missing or unreadable
				// file or a bad image.
				result = null;
			}
			return result;
		}

		public static Image DecodeBase64Image(string base64)
		{
			// Invalid Base64 throws FormatException here. SaveBase64Image catches it, but other
			// callers receive the exception.
			byte[] array = Convert.FromBase64String(base64);
			MemoryStream stream = new MemoryStream(array);
			Image image = Image.FromStream(stream);
			stream.Close();
			Image result = image;
			return result;
		}

		public static bool SaveBase64Image(string base64, string filePath)
		{
			bool result = true;
			try
			{
				// Strips only the png, jpeg, jpg and bmp data-URI prefixes, so
				// "data:image/png;base64,iVBOR..." becomes "iVBOR...". Any other prefix stays in
				// the string, Base64 decoding then throws, and the method returns false.
				base64 = base64.Replace("data:image/png;base64,", string.Empty).Replace("data:image/jpeg;base64,", string.Empty).Replace("data:image/jpg;base64,", string.Empty).Replace("data:image/bmp;base64,", string.Empty);
				Image image = DecodeBase64Image(base64);
				bool hasImage = image != null;
				if (hasImage)
				{
					// The directory is everything before the last backslash, so "C:\out\a.png"
					// gives "C:\out". A path with no backslash makes Substring throw, which is
					// caught and returns false.
					string path = filePath.Substring(0, filePath.LastIndexOf('\\'));
					bool missingDirectory = !Directory.Exists(path);
					if (missingDirectory)
					{
						Directory.CreateDirectory(path);
					}
					string extension = filePath.Substring(filePath.LastIndexOf('.') + 1, filePath.Length - filePath.LastIndexOf('.') - 1).ToLower();
					ImageFormat imageFormat = (extension == "png") ? ImageFormat.Png : ((extension == "jpg" || extension == "jpeg") ? ImageFormat.Jpeg : ((extension == "bmp") ? ImageFormat.Bmp : ((extension == "gif") ? ImageFormat.Gif : ImageFormat.Jpeg)));
					// A new Bitmap copy of the decoded image is what gets written to disk.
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
				// The clipboard text is written through TextFileIO and then put back on the
				// clipboard as plain text.
				string text = (string)dataObject.GetData(DataFormats.Text);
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
			// Sends Ctrl+A to whichever control has focus.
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
			// HttpUtility.UrlEncode leaves '*' as is and encodes space as '+', so "a*b c" is sent
			// as "a%2Ab+c".
			this.browser.InvokeScriptAndCapture("翻译输出", HttpUtility.UrlEncode(this.AppPaths.GetContentText()).Replace("*", "%2A"));
		}

		protected override void Dispose(bool disposing)
		{
			// components is null when the designer added nothing that needs disposing.
			bool shouldDispose = disposing && this.components != null;
			if (shouldDispose)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
