/*
 * Routes the main form's mouse, keyboard, timer and menu events to the form's own operations and
 * to its editors, playlist and menu button. Most handlers forward one call. The toggles flip a
 * button's IsActive, redraw its icon from the new state, and push a matching string to an editor
 * and to a punctuation method. The three search entries relabel MenuButton, run HandleSelection,
 * and copy a trimmed result into OcrEditor.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Timers;
using System.Windows.Forms;

public sealed partial class MainForm : CaptionForm
{
	private void PinToggleClick(object sender, MouseEventArgs e)
	{
		// The flag is flipped first and the icon is then built from the new value, so the badge
		// image always matches IsActive.
		DetectionOption.IsActive = !DetectionOption.IsActive;
		DetectionOption.Image = IconFactory2.BadgeIcon(accentColor, DetectionOption.IsActive);
	}

	private void FirstToggleClick(object sender, MouseEventArgs e)
	{
		FirstToggle.IsActive = !FirstToggle.IsActive;
		FirstToggle.Image = IconFactory2.LabelSymbolIcon(accentColor, FirstToggle.IsActive);
		bool isActive = FirstToggle.IsActive;
		// The translation editor and ApplyTransPunctuation receive the same string for the new state.
		if (isActive)
		{
			TranslationEditor.ConvertWidth(StringTable.Get(1503797373));
			this.ApplyTransPunctuation(StringTable.Get(1503797373));
		}
		else
		{
			TranslationEditor.ConvertWidth(StringTable.Get(1503795461));
			this.ApplyTransPunctuation(StringTable.Get(1503795461));
		}
	}

	private void ResetClick(object sender, MouseEventArgs e)
	{
		ResetState();
		CurrentMode = PlaybackMode.Idle;
	}

	private void SendSelectedClick(object sender, MouseEventArgs e)
	{
		bool hasItem = PlaylistManager.SelectedItem != null;
		if (hasItem)
		{
			// The OCR editor's selection is cleared before the playlist item goes to
			// HandleSelection. Nothing happens when no item is selected.
			OcrEditor.Unselect();
			this.HandleSelection(PlaylistManager.SelectedItem);
		}
	}

	private void ClearPlaylistClick(object sender, MouseEventArgs e)
	{
		PlaylistManager.Clear();
	}

	private void PasteClick(object sender, MouseEventArgs e)
	{
		// A null image means the clipboard held no picture. In that case a UI task runs with a
		// fixed string and no recognition takes place.
		Image image = ScreenCatcher.GetClipboardImage();
		bool flag = image == null;
		if (flag)
		{
			ShellExtensions.RunUiTask(StringTable.Get(1503791459));
		}
		else
		{
			this.RecognizeImage(image);
		}
	}

	private void PreviousClick(object sender, MouseEventArgs e)
	{
		PlaylistManager.Previous();
	}

	private void NextClick(object sender, MouseEventArgs e)
	{
		PlaylistManager.Next();
	}

	private void SearchOneClick(object sender, MouseEventArgs e)
	{
		MenuButton.Image = IconFactory2.HandleIcon(accentColor);
		// The label and the HandleSelection argument come from different string ids here, while
		// SearchThreeClick passes one id to both.
		MenuButton.SetLabel(StringTable.Get(1503790807));
		this.HandleSelection(StringTable.Get(1503790808));
		// GetOcrResult is read once for the null check and again for the text. A null result
		// leaves the editor and the window untouched.
		bool flag = GetOcrResult() != null;
		if (flag)
		{
			OcrEditor.SetBodyText(GetOcrResult().Trim());
			this.RestoreMainWindow();
		}
	}

	private void SearchTwoClick(object sender, MouseEventArgs e)
	{
		MenuButton.Image = IconFactory2.LeftListIcon(accentColor);
		MenuButton.SetLabel(StringTable.Get(1503790901));
		this.HandleSelection(StringTable.Get(1503790886));
		bool flag = GetTableResult() != null;
		if (flag)
		{
			OcrEditor.SetBodyText(GetTableResult().Trim());
			this.RestoreMainWindow();
		}
	}

	private void SearchThreeClick(object sender, MouseEventArgs e)
	{
		MenuButton.Image = IconFactory2.ListLinesIcon(accentColor);
		MenuButton.SetLabel(StringTable.Get(1503796127));
		this.HandleSelection(StringTable.Get(1503796127));
		bool flag = GetColumnResult() != null;
		if (flag)
		{
			OcrEditor.SetBodyText(GetColumnResult().Trim());
			this.RestoreMainWindow();
		}
	}

	private void ShowMenuOnMouse(object sender, MouseEventArgs e)
	{
		bool flag = e.Button == MouseButtons.Left;
		if (flag)
		{
			// Both menus open at the button's bottom-left corner, which is (0, Height) in the
			// button's coordinates. Buttons other than left and right open nothing.
			Point location = new Point(0, MenuButton.Height);
			leftMenu.Show(MenuButton, location);
		}
		bool flag2 = e.Button == MouseButtons.Right;
		if (flag2)
		{
			Point location = new Point(0, MenuButton.Height);
			formatMenu.Show(MenuButton, location);
		}
	}

	private void SecondToggleClick(object sender, MouseEventArgs e)
	{
		// This mirrors FirstToggleClick but targets OcrEditor and ApplyOcrPunctuation, using the
		// same pair of string ids.
		OcrPunctuationOption.IsActive = !OcrPunctuationOption.IsActive;
		OcrPunctuationOption.Image = IconFactory2.LabelSymbolIcon(accentColor, OcrPunctuationOption.IsActive);
		bool isActive = OcrPunctuationOption.IsActive;
		if (isActive)
		{
			OcrEditor.ConvertWidth(StringTable.Get(1503797373));
			this.ApplyOcrPunctuation(StringTable.Get(1503797373));
		}
		else
		{
			OcrEditor.ConvertWidth(StringTable.Get(1503795461));
			this.ApplyOcrPunctuation(StringTable.Get(1503795461));
		}
	}

	private void StopClick(object sender, MouseEventArgs e)
	{
		OcrEditor.StopAction();
	}

	private void HoverPanelEnter(object sender, MouseEventArgs e)
	{
		HoverPanel.BackColor = Color.FromArgb(235, 235, 235);
	}

	private void ShowLogClick(object sender, MouseEventArgs e)
	{
		OpenLog();
	}

	private void ShowContextMenu(object sender, MouseEventArgs e)
	{
		// The location is passed as received, in the coordinates of the control that raised the
		// event.
		ControlExtensions.ForwardMouseDown(Toolbar, e.Location);
	}

	private void HandleAltF4(object sender, KeyEventArgs e)
	{
		bool flag = e.KeyCode == Keys.F4 && e.Alt;
		if (flag)
		{
			// The key is marked handled before HandleCloseRequest runs. Other keys, and F4 without
			// Alt, fall through untouched.
			e.Handled = true;
			HandleCloseRequest();
		}
	}

	private void SendOnLoad(object sender, EventArgs e)
	{
		bool hasItem = PlaylistManager.SelectedItem != null;
		if (hasItem)
		{
			// The steps are the same as SendSelectedClick but run on a plain EventArgs event.
			OcrEditor.Unselect();
			this.HandleSelection(PlaylistManager.SelectedItem);
		}
	}

	private void OnIdleTimerElapsed(object sender, ElapsedEventArgs e)
	{
		// The timer stops on its first tick, so ReadyToRun is set once per start and stays true
		// until other code clears it.
		ReadyToRun = true;
		idleTimer.Stop();
	}

	private void RewindFromStart()
	{
		Rewind();
	}

	private void RewindFromMenu()
	{
		Rewind();
	}

	private void RefreshPlayer(object sender, EventArgs e)
	{
		Player.PasteFromClipboard();
	}

	private void ShowSettingsRequested(object sender, EventArgs e)
	{
		SetModeIdle();
	}

	private void HideDetailsOnClose(object sender, EventArgs e)
	{
		ExitApplication(false);
	}

	private void OnActivateClick(object sender, EventArgs e)
	{
		SetModeRecord();
	}

	private void OnHideClick(object sender, EventArgs e)
	{
		SetModePaused();
	}

	private void OnSyncClick(object sender, EventArgs e)
	{
		SetModeSuspended();
	}

	private void OnAltClick(object sender, EventArgs e)
	{
		ShowOcrTablePage();
	}

	private void OnRefreshClick(object sender, EventArgs e)
	{
		ShowMainPage();
	}

	private void OnQueueClick(object sender, EventArgs e)
	{
		ShowHelpPage();
	}

	private void OnSearchClick(object sender, EventArgs e)
	{
		ShowSearchPage();
	}

	private void CenterPopupShow(object sender, EventArgs e)
	{
		// The floating panel is shown only when ApiKeys.IsLicensed is false. It is created on the
		// first call and reused afterwards.
		bool unlicensed = !ApiKeys.IsLicensed;
		if (unlicensed)
		{
			bool flag = FloatingPanel == null;
			if (flag)
			{
				FloatingPanel = new FloatingToolbarForm();
			}
			int width = Screen.PrimaryScreen.Bounds.Width;
			int height = Screen.PrimaryScreen.Bounds.Height;
			int formWidth = Width;
			int formHeight = Height;
			// The offset uses this form's Width and Height, not the panel's. For example, a
			// 1920×1080 primary screen and an 800×600 form give (560, 240).
			int num = (width - formWidth) / 2;
			int num2 = (height - formHeight) / 2;
			FloatingPanel.Location = new Point(num, num2);
			FloatingPanel.Show();
			// If SetForegroundWindow cannot be loaded or found, the exception is swallowed and the
			// panel is still made topmost below.
			try
			{
				SetForegroundWindow(FloatingPanel.Handle);
			}
			catch (DllNotFoundException)
			{
			}
			catch (EntryPointNotFoundException)
			{
			}
			FloatingPanel.TopMost = true;
			FloatingPanel.TopLevel = true;
		}
	}

	/// <summary>
	/// CloseOnExit and HideDetailsOnClose both end in ExitApplication(false).
	/// </summary>
	private void CloseOnExit(object sender, EventArgs e)
	{
		ExitApplication(false);
	}

	private void SyncTopMost(object sender, EventArgs e)
	{
		// Keeps SettingsWindow's TopMost equal to this form's.
		SettingsWindow.TopMost = TopMost;
	}
}
