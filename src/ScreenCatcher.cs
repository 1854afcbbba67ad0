/*
 * Drives a screen-capture overlay. Each capture method first checks the shared OverlayState
 * enabled flag, then builds an AnnotationForm, configures it through setters that end in a mode
 * string, and shows it modally. On OK it clears the flag and reads back an image, a rectangle or a
 * list. When the dialog reports the second result mode, the rectangle captures pass its edited
 * bitmap to a PerspectiveCropForm and return the warped crop. Static fields hold the active tool
 * and target, the capture history and the encoded previews, and clipboard paste routes files,
 * bitmaps, colour text and plain text to preview, swatch or message windows.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public sealed partial class ScreenCatcher
{
	public sealed partial class CaptureEntry
	{
		/// <summary>
		/// Text shown in a message window, paired with the id from CreateId; ShowTextEntry and
		/// PasteFromClipboard fill both before adding the entry to CaptureHistory.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string text;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string id;

		public string GetText()
		{
			return text;
		}

		public void SetText(string value)
		{
			text = value;
		}

		public string GetId()
		{
			return id;
		}

		public void SetId(string value)
		{
			id = value;
		}
	}

	private sealed partial class PlainCaptureScope
	{
		/// <summary>
		/// Kept on a scope object so that the crop form's FormClosed handler reaches the dialog
		/// that CaptureWithPreview created; the field is assigned before OnCropFormClosed is
		/// subscribed.
		/// </summary>
		public AnnotationForm PlainDialog;

		/// <summary>
		/// The crop form is closed: the capture form under it goes too.
		/// </summary>
		public void OnCropFormClosed(object sender, FormClosedEventArgs e)
		{
			// Runs whenever the crop form closes, whether after OK or cancel, so the capture
			// dialog beneath it is closed along with it.
			PlainDialog.Close();
		}
	}

	private sealed partial class ZoomCaptureScope
	{
		/// <summary>
		/// Assigned by CaptureWithOverlay before its crop form's FormClosed event is wired to
		/// OnCropFormClosed.
		/// </summary>
		public AnnotationForm ZoomDialog;

		/// <summary>
		/// The crop form is closed: the capture form under it goes too.
		/// </summary>
		public void OnCropFormClosed(object sender, FormClosedEventArgs e)
		{
			ZoomDialog.Close();
		}
	}

	private sealed partial class RegionCaptureScope
	{
		/// <summary>
		/// Assigned by CaptureRegionImage before its crop form's FormClosed event is wired to
		/// OnCropFormClosed.
		/// </summary>
		public AnnotationForm RegionDialog;

		/// <summary>
		/// The crop form is closed: the capture form under it goes too.
		/// </summary>
		public void OnCropFormClosed(object sender, FormClosedEventArgs e)
		{
			RegionDialog.Close();
		}
	}

	/// <summary>
	/// Read back only through GetPendingText; CopyPendingText forwards it to
	/// OverlayState.SetStatus.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string pendingText;

	/// <summary>
	/// Static, so every ScreenCatcher shares the selected tool; CaptureWithOverlay and
	/// CaptureFileOrList compare it against table strings to pick a branch.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private static string activeTool;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private static string activeTarget;

	/// <summary>
	/// Replaced as a whole, not appended to, when CaptureFileOrList runs with the matching active
	/// tool; it stays null until then.
	/// </summary>
	public static List<Image> CapturedImages;

	/// <summary>
	/// Filled by CaptureFileOrList from the dialog's saved file name on the normal OK path only.
	/// </summary>
	public string LastFileName;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string caption;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private static bool isPaused = false;

	/// <summary>
	/// Gains one entry on each ShowTextEntry call and each paste of plain non-colour text; nothing
	/// in this class removes entries.
	/// </summary>
	public static List<CaptureEntry> CaptureHistory = new List<CaptureEntry>();

	/// <summary>
	/// Receives one base64 PNG string per ShowCapturedImage call, in call order.
	/// </summary>
	public static List<string> EncodedImages = new List<string>();
	/// <summary>
	/// The accent colour and both handles go into OverlayState through its type-level setters,
	/// where every capture method below reads shared state rather than per-instance fields.
	/// </summary>
	public ScreenCatcher(Color accentColor, IntPtr hookHandle, IntPtr overlayHandle)
	{
		OverlayState.SetHookHandle(hookHandle);
		OverlayState.SetOverlayHandle(overlayHandle);
		OverlayState.SetAccentColor(accentColor);
	}

	public void SetPendingText(string text)
	{
		pendingText = text;
	}

	public string GetPendingText()
	{
		return pendingText;
	}

	public static void SetActiveTool(string tool)
	{
		activeTool = tool;
	}

	public static string GetActiveTool()
	{
		return activeTool;
	}

	public static void SetActiveTarget(string target)
	{
		activeTarget = target;
	}

	public static string GetActiveTarget()
	{
		return activeTarget;
	}

	/// <summary>
	/// Nothing here touches the clipboard: the pending text becomes the OverlayState status, and
	/// that status later serves as the path prefix in LoadImageCopy.
	/// </summary>
	public void CopyPendingText()
	{
		OverlayState.SetStatus(GetPendingText());
	}

	/// <summary>
	/// Returns an empty Rectangle when the overlay is already enabled, when the dialog is
	/// cancelled, or when it comes back in a mode other than the one it was opened with.
	/// </summary>
	public Rectangle SelectRegion(bool pickingEnabled)
	{
		if (!OverlayState.GetEnabled())
		{
			using (AnnotationForm dialog = new AnnotationForm())
			{
				dialog.SetShowCrosshair(false);
				dialog.SetEditMode(false);
				dialog.InitializeCapture();
				dialog.SetPickingEnabled(pickingEnabled);
				dialog.SetShowInfo(false);
				dialog.SetShapeKind(ShapeKind.Rectangle);
				// The theme is stored in shared OverlayState as well as on the dialog, so it
				// persists for later dialogs until another method sets it.
				OverlayState.SetTheme(ShapeKind.Rectangle);
				dialog.SetMode(StringTable.Get(1503818476));
				Rectangle result = default(Rectangle);
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					OverlayState.SetEnabled(false);
					if (dialog.GetResultMode() == StringTable.Get(1503818476))
					{
						// Bounds is assigned through its Location directly, so it is a field; the
						// converted screen-space location stays in shared state after this call
						// returns.
						OverlayState.Bounds.Location = dialog.PointToScreen(OverlayState.Bounds.Location);
						result = DrawingExtensions.Resize(OverlayState.Bounds, 0, 0);
					}
					return result;
				}
			}
		}
		Rectangle result2 = default(Rectangle);
		return result2;
	}

	public static bool GetIsPaused()
	{
		return isPaused;
	}

	public static void SetIsPaused(bool paused)
	{
		isPaused = paused;
	}

	/// <summary>
	/// The zoom panel follows OCRIsZoom, which is read from the config file on each call. After OK,
	/// the first result mode returns the dialog's captured image directly. The second mode opens a
	/// perspective crop over the same area and returns the warped bitmap only when CropAndWarpImage
	/// reports success. Otherwise, or when the overlay is already enabled, the result is null.
	/// </summary>
	public Image CaptureWithPreview(bool pickingEnabled, bool continuous)
	{
		PlainCaptureScope scope = new PlainCaptureScope();
		if (!OverlayState.GetEnabled())
		{
			scope.PlainDialog = new AnnotationForm();
			try
			{
				ConfigModels.AppConfiguration config = ConfigFile.LoadConfig();
				scope.PlainDialog.SetZoomHidden(!config.Set.OCRIsZoom);
				scope.PlainDialog.SetShowCrosshair(false);
				scope.PlainDialog.SetEditMode(false);
				// In every method here InitializeCapture is called after the display flags and
				// before the picking, shape and mode setters.
				scope.PlainDialog.InitializeCapture();
				scope.PlainDialog.SetPickingEnabled(pickingEnabled);
				scope.PlainDialog.SetShapeKind(ShapeKind.Rectangle);
				OverlayState.SetTheme(ShapeKind.Rectangle);
				scope.PlainDialog.SetMode(StringTable.Get(1503818476));
				scope.PlainDialog.SetContinuous(continuous);
				Image result = null;
				if (scope.PlainDialog.ShowDialog() == DialogResult.OK)
				{
					OverlayState.SetEnabled(false);
					if (scope.PlainDialog.GetResultMode() == StringTable.Get(1503818476))
					{
						result = scope.PlainDialog.GetCapturedImage();
					}
					else if (scope.PlainDialog.GetResultMode() == StringTable.Get(1503818470))
					{
						// The crop form is laid exactly over the capture dialog, seeded with its
						// edited bitmap, and its corners start at the selected rectangle from
						// OverlayState.Bounds.
						PerspectiveCropForm cropForm = new PerspectiveCropForm();
						cropForm.Location = scope.PlainDialog.Location;
						cropForm.ClientSize = scope.PlainDialog.ClientSize;
						cropForm.SetSourceImage(scope.PlainDialog.GetEditedBitmap());
						Rectangle id = DrawingExtensions.Resize(OverlayState.Bounds, 0, 0);
						cropForm.UpdateCornersFromRect(id);
						// Subscribing before ShowDialog makes the capture dialog close whenever
						// the crop form closes, including when the user cancels it.
						cropForm.FormClosed += new FormClosedEventHandler(scope.OnCropFormClosed);
						if (cropForm.ShowDialog() == DialogResult.OK)
						{
							// In both outcomes the source bitmap is disposed and the crop form
							// closed; the flag only decides whether the warped bitmap becomes the
							// result.
							Bitmap bitmap = cropForm.CropAndWarpImage(out bool succeeded);
							if (succeeded)
							{
								result = bitmap;
								cropForm.GetSourceImage().Dispose();
								cropForm.Close();
							}
							else
							{
								cropForm.GetSourceImage().Dispose();
								cropForm.Close();
							}
						}
					}
					scope.PlainDialog.Close();
					scope.PlainDialog.Dispose();
					return result;
				}
			}
			finally
			{
				// Runs on every exit from the try, including cancel and exceptions, so the dialog
				// is disposed even when ShowDialog does not return OK.
				if (scope.PlainDialog != null)
				{
					scope.PlainDialog.Dispose();
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Same flow as CaptureWithPreview, but the dialog opens with the mode string the others use
	/// for the perspective branch. Zoom is forced visible when the crosshair is requested and
	/// otherwise follows CatchIsZoom.
	/// </summary>
	public Image CaptureWithOverlay(bool pickingEnabled, bool showCrosshair)
	{
		ZoomCaptureScope scope = new ZoomCaptureScope();
		if (!OverlayState.GetEnabled())
		{
			scope.ZoomDialog = new AnnotationForm();
			try
			{
				scope.ZoomDialog.SetShowCrosshair(showCrosshair);
				scope.ZoomDialog.SetEditMode(false);
				ConfigModels.AppConfiguration config = ConfigFile.LoadConfig();
				if (showCrosshair)
				{
					scope.ZoomDialog.SetZoomHidden(false);
				}
				else
				{
					scope.ZoomDialog.SetZoomHidden(!config.Set.CatchIsZoom);
				}
				scope.ZoomDialog.InitializeCapture();
				scope.ZoomDialog.SetPickingEnabled(pickingEnabled);
				scope.ZoomDialog.SetShapeKind(ShapeKind.Rectangle);
				OverlayState.SetTheme(ShapeKind.Rectangle);
				scope.ZoomDialog.SetMode(StringTable.Get(1503818470));
				Image result = null;
				if (scope.ZoomDialog.ShowDialog() == DialogResult.OK)
				{
					OverlayState.SetEnabled(false);
					if (scope.ZoomDialog.GetResultMode() == StringTable.Get(1503818476))
					{
						result = scope.ZoomDialog.GetCapturedImage();
					}
					else if (scope.ZoomDialog.GetResultMode() == StringTable.Get(1503818470))
					{
						PerspectiveCropForm cropForm = new PerspectiveCropForm();
						cropForm.Location = scope.ZoomDialog.Location;
						cropForm.ClientSize = scope.ZoomDialog.ClientSize;
						cropForm.SetSourceImage(scope.ZoomDialog.GetEditedBitmap());
						Rectangle id = DrawingExtensions.Resize(OverlayState.Bounds, 0, 0);
						cropForm.UpdateCornersFromRect(id);
						cropForm.FormClosed += new FormClosedEventHandler(scope.OnCropFormClosed);
						if (cropForm.ShowDialog() == DialogResult.OK)
						{
							Bitmap bitmap = cropForm.CropAndWarpImage(out bool succeeded);
							if (succeeded)
							{
								result = bitmap;
								// With the matching active tool, the warped bitmap is also shown
								// in a non-modal preview anchored at the crop's first corner,
								// besides being returned.
								if (GetActiveTool() == StringTable.Get(1503819966))
								{
									Point point2 = cropForm.corners[0];
									CapturePreviewForm preview = new CapturePreviewForm(bitmap, point2, false);
									preview.Show();
								}
								cropForm.GetSourceImage().Dispose();
								cropForm.Close();
							}
							else
							{
								cropForm.GetSourceImage().Dispose();
								cropForm.Close();
							}
						}
					}
					scope.ZoomDialog.Close();
					scope.ZoomDialog.Dispose();
					return result;
				}
			}
			finally
			{
				if (scope.ZoomDialog != null)
				{
					scope.ZoomDialog.Dispose();
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Opens the dialog in edit mode with a free shape, taking crosshair and zoom from settings,
	/// and forces zoom on when the dialog reports a fixed zoom. With the matching active tool, it
	/// stores the dialog's image list in CapturedImages and returns null without clearing the
	/// enabled flag. Otherwise it records the saved file name and returns the captured image,
	/// optionally enhanced. action stays empty unless the result mode matches.
	/// </summary>
	public Image CaptureFileOrList(bool pickingEnabled, out string action)
	{
		action = string.Empty;
		if (!OverlayState.GetEnabled())
		{
			using (AnnotationForm dialog = new AnnotationForm())
			{
				ConfigModels.AppConfiguration config = ConfigFile.LoadConfig();
				dialog.SetShowCrosshair(config.Set.CatchIsShowCross);
				dialog.SetEditMode(true);
				if (dialog.IsFixedZoom())
				{
					dialog.SetZoomHidden(false);
				}
				else
				{
					dialog.SetZoomHidden(!config.Set.CatchIsZoom);
				}
				dialog.InitializeCapture();
				dialog.SetPickingEnabled(pickingEnabled);
				dialog.SetShapeKind(ShapeKind.Free);
				OverlayState.SetTheme(ShapeKind.Free);
				dialog.SetMode(StringTable.Get(1503818456));
				Image image = null;
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					if (GetActiveTool() == StringTable.Get(1503819792))
					{
						CapturedImages = dialog.GetCapturedImages();
						return null;
					}
					LastFileName = dialog.GetSavedFileName();
					OverlayState.SetEnabled(false);
					image = dialog.GetCapturedImage();
					// The reference is replaced by the enhanced image, and the unenhanced one is
					// not used again here.
					if (dialog.HasAction(ActionKind.Enhance))
					{
						Image image2 = image;
						image = CaptureImageProcessor.Enhance(image2);
					}
					if (dialog.GetResultMode() == StringTable.Get(1503819540))
					{
						action = StringTable.Get(1503819540);
					}
				}
				dialog.Close();
				dialog.Dispose();
				return image;
			}
		}
		return null;
	}

	/// <summary>
	/// Differs from CaptureWithPreview only in fixed options: crosshair on, zoom always hidden, no
	/// config read, and no shape kind set on the dialog, only the shared theme.
	/// </summary>
	public Image CaptureRegionImage(bool pickingEnabled)
	{
		RegionCaptureScope scope = new RegionCaptureScope();
		if (!OverlayState.GetEnabled())
		{
			scope.RegionDialog = new AnnotationForm();
			try
			{
				scope.RegionDialog.SetShowCrosshair(true);
				scope.RegionDialog.SetZoomHidden(true);
				scope.RegionDialog.SetEditMode(false);
				scope.RegionDialog.InitializeCapture();
				scope.RegionDialog.SetPickingEnabled(pickingEnabled);
				OverlayState.SetTheme(ShapeKind.Rectangle);
				scope.RegionDialog.SetMode(StringTable.Get(1503818476));
				Image result = null;
				if (scope.RegionDialog.ShowDialog() == DialogResult.OK)
				{
					OverlayState.SetEnabled(false);
					if (scope.RegionDialog.GetResultMode() == StringTable.Get(1503818476))
					{
						result = scope.RegionDialog.GetCapturedImage();
					}
					else if (scope.RegionDialog.GetResultMode() == StringTable.Get(1503818470))
					{
						PerspectiveCropForm cropForm = new PerspectiveCropForm();
						cropForm.Location = scope.RegionDialog.Location;
						cropForm.ClientSize = scope.RegionDialog.ClientSize;
						cropForm.SetSourceImage(scope.RegionDialog.GetEditedBitmap());
						Rectangle id = DrawingExtensions.Resize(OverlayState.Bounds, 0, 0);
						cropForm.UpdateCornersFromRect(id);
						cropForm.FormClosed += new FormClosedEventHandler(scope.OnCropFormClosed);
						if (cropForm.ShowDialog() == DialogResult.OK)
						{
							Bitmap bitmap = cropForm.CropAndWarpImage(out bool succeeded);
							if (succeeded)
							{
								result = bitmap;
								cropForm.GetSourceImage().Dispose();
								cropForm.Close();
							}
							else
							{
								cropForm.GetSourceImage().Dispose();
								cropForm.Close();
							}
						}
					}
					scope.RegionDialog.Close();
					scope.RegionDialog.Dispose();
					return result;
				}
			}
			finally
			{
				if (scope.RegionDialog != null)
				{
					scope.RegionDialog.Dispose();
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Opens the dialog in its options mode after ShowOptions and returns nothing; an OK result
	/// only clears the shared enabled flag.
	/// </summary>
	public void OpenOptions()
	{
		if (!OverlayState.GetEnabled())
		{
			OverlayState.SetTheme(ShapeKind.Free);
			using (AnnotationForm dialog = new AnnotationForm())
			{
				dialog.SetShowCrosshair(false);
				dialog.SetEditMode(false);
				dialog.InitializeCapture();
				dialog.SetMode(StringTable.Get(1503819545));
				dialog.ShowOptions();
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					OverlayState.SetEnabled(false);
				}
				dialog.Close();
				dialog.Dispose();
			}
		}
	}

	public void SetCaption(string text)
	{
		caption = text;
	}

	public string GetCaption()
	{
		return caption;
	}

	/// <summary>
	/// Builds the same batch edit dialog as SelectImageBatch and SelectImageSet but reads nothing
	/// from it; OK only clears the enabled flag.
	/// </summary>
	public void ShowAbout()
	{
		if (!OverlayState.GetEnabled())
		{
			OverlayState.SetTheme(ShapeKind.Multiple);
			using (AnnotationForm dialog = new AnnotationForm())
			{
				dialog.SetEditMode(true);
				dialog.SetBatchMode(true);
				dialog.InitializeCapture();
				dialog.SetMode(StringTable.Get(1503818456));
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					OverlayState.SetEnabled(false);
				}
				dialog.Close();
				dialog.Dispose();
			}
		}
	}

	/// <summary>
	/// Returns GetImageBatch after OK, or null on cancel or when the overlay is already enabled;
	/// returning inside the using block still disposes the dialog.
	/// </summary>
	public List<Image> SelectImageBatch()
	{
		if (!OverlayState.GetEnabled())
		{
			OverlayState.SetTheme(ShapeKind.Multiple);
			using (AnnotationForm dialog = new AnnotationForm())
			{
				dialog.SetEditMode(true);
				dialog.SetBatchMode(true);
				dialog.InitializeCapture();
				dialog.SetMode(StringTable.Get(1503818456));
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					OverlayState.SetEnabled(false);
					return dialog.GetImageBatch();
				}
				dialog.Close();
				dialog.Dispose();
			}
		}
		return null;
	}

	/// <summary>
	/// Same dialog as SelectImageBatch, but it returns GetCapturedImages, the same list
	/// CaptureFileOrList stores in CapturedImages.
	/// </summary>
	public List<Image> SelectImageSet()
	{
		if (!OverlayState.GetEnabled())
		{
			OverlayState.SetTheme(ShapeKind.Multiple);
			using (AnnotationForm dialog = new AnnotationForm())
			{
				dialog.SetEditMode(true);
				dialog.SetBatchMode(true);
				dialog.InitializeCapture();
				dialog.SetMode(StringTable.Get(1503818456));
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					OverlayState.SetEnabled(false);
					return dialog.GetCapturedImages();
				}
				dialog.Close();
				dialog.Dispose();
			}
		}
		return null;
	}

	/// <summary>
	/// Accepts three comma-separated decimal channels, or hex digits after a table prefix.
	/// Full-width commas become ASCII commas, and every occurrence of the prefix is removed before
	/// splitting. Example: "12，34, 56" becomes "12,34, 56" and yields R=12, G=34, B=56, because
	/// Convert.ToInt32 ignores surrounding spaces. A channel above 255 makes FromArgb throw, which
	/// the catch turns into false with black.
	/// </summary>
	public bool TryParseColor(string value, out Color color)
	{
		// Null and empty both give false with black; string == accepts null, so the order of the
		// two tests does not matter.
		if (value == string.Empty || value == null)
		{
			color = Color.FromArgb(0, 0, 0);
			return false;
		}
		string text = value.Trim();
		value = text.Replace('，', ',').Replace(StringTable.Get(1503818298), string.Empty);
		color = Color.FromArgb(0, 0, 0);
		string[] array = value.Split(',');
		if (array.Length == 3)
		{
			try
			{
				int red = Convert.ToInt32(array[0]);
				int green = Convert.ToInt32(array[1]);
				int blue = Convert.ToInt32(array[2]);
				color = Color.FromArgb(red, green, blue);
				return true;
			}
			catch
			{
				return false;
			}
		}
		try
		{
			// The length test uses the stripped value, but the prefix test uses the trimmed text's
			// first character. Example: the prefix followed by "FF8000" gives R=255, G=128, B=0;
			// with eight digits, the first pair is alpha.
			if (value.Length == 6 && text.Substring(0, 1) == StringTable.Get(1503818298))
			{
				int red = int.Parse(value.Substring(0, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
				int green = int.Parse(value.Substring(2, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
				int blue = int.Parse(value.Substring(4, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
				color = Color.FromArgb(red, green, blue);
				return true;
			}
			if (value.Length == 8 && text.Substring(0, 1) == StringTable.Get(1503818298))
			{
				int alpha = int.Parse(value.Substring(0, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
				int red = int.Parse(value.Substring(2, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
				int green = int.Parse(value.Substring(4, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
				int blue = int.Parse(value.Substring(6, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
				color = Color.FromArgb(alpha, red, green, blue);
				return true;
			}
		}
		catch
		{
			return false;
		}
		// Any other shape, such as two or four comma parts or hex digits without the prefix, ends
		// here with false and black.
		return false;
	}

	/// <summary>
	/// Draws a DPI-scaled card: a white background, a colour strip one sixth of the height across
	/// the top, then decimal and hex text rows, each one third of the height. Example, if
	/// ScaleByDpi leaves 60 unchanged: the strip is 10 high, and the rows start at y=15 and y=35,
	/// each 20 high.
	/// </summary>
	public static Bitmap CreateColorSwatch(Color color)
	{
		Bitmap result = new Bitmap(DpiHelper.ScaleByDpi(150), DpiHelper.ScaleByDpi(60));
		using (Graphics graphics = Graphics.FromImage(result))
		using (SolidBrush brush = new SolidBrush(Color.White))
		using (SolidBrush brush2 = new SolidBrush(color))
		{
			StringFormat format = new StringFormat();
			format.LineAlignment = StringAlignment.Center;
			format.Alignment = StringAlignment.Near;
			Font font = new Font(StringTable.Get(1503818032), 9f, FontStyle.Regular);
			Rectangle rectangle = new Rectangle(0, 0, result.Width, result.Height);
			DrawingExtensions.Resize(rectangle, 2, 2);
			rectangle.Offset(-1, -1);
			graphics.FillRectangle(brush, new Rectangle(-1, -1, rectangle.Width + 2, rectangle.Height + 2));
			Rectangle rect = new Rectangle(-1, -1, rectangle.Width + 2, rectangle.Height / 6);
			graphics.FillRectangle(brush2, rect);
			Rectangle rect2 = new Rectangle(0, rectangle.Height / 4, rectangle.Width, rectangle.Height / 3);
			graphics.DrawString(StringTable.Get(1503815156) + FormatDecimalColor(color), font, new SolidBrush(Color.Black), rect2, format);
			Rectangle rect3 = new Rectangle(0, rectangle.Height / 3 + rectangle.Height / 4, rectangle.Width, rectangle.Height / 3);
			graphics.DrawString(StringTable.Get(1503815108) + FormatHexColor(color), font, new SolidBrush(Color.Black), rect3, format);
		}
		return result;
	}

	/// <summary>
	/// Upper-cases whatever FormatRgbColor produces, then puts in front of it the same prefix
	/// string that TryParseColor strips.
	/// </summary>
	public static string FormatHexColor(Color color)
	{
		string text = StringTable.Get(1503818298) + FormatRgbColor(color).ToUpper();
		return text;
	}

	/// <summary>
	/// R, G and B are passed in that order as format arguments 0, 1 and 2 to a format string from
	/// the table.
	/// </summary>
	public static string FormatRgbColor(Color color)
	{
		string text = string.Format(StringTable.Get(1503818404), color.R, color.G, color.B);
		return text;
	}

	/// <summary>
	/// Joins the three channels in decimal with the same table separator between each pair, so 255,
	/// 128, 0 gives 255, sep, 128, sep, 0.
	/// </summary>
	public static string FormatDecimalColor(Color color)
	{
		string text = color.R.ToString() + StringTable.Get(1503815124) + color.G.ToString() + StringTable.Get(1503815124) + color.B.ToString();
		return text;
	}

	/// <summary>
	/// Copies the file to a path built from the OverlayState status, the current time in a table
	/// pattern and the original extension, overwriting any existing file there, then loads the
	/// image from that copy rather than from the source.
	/// </summary>
	public static Image LoadImageCopy(string path)
	{
		string extension = Path.GetExtension(path);
		string text = OverlayState.GetStatus() + DateTime.Now.ToString(StringTable.Get(1503817842)) + extension;
		File.Copy(path, text, overwrite: true);
		Image image = Image.FromFile(text);
		Image result = image;
		return result;
	}

	/// <summary>
	/// Decides by loading the file: any exception from Image.FromFile, such as a missing file or an
	/// unsupported format, yields false; the probe image is disposed at once.
	/// </summary>
	public bool IsValidImageFile(string path)
	{
		try
		{
			Image image = Image.FromFile(path);
			image.Dispose();
			return true;
		}
		catch
		{
			return false;
		}
	}

	/// <summary>
	/// The base64 form is added to EncodedImages before the non-modal preview is shown.
	/// </summary>
	public void ShowCapturedImage(Image image)
	{
		CapturePreviewForm preview = new CapturePreviewForm(image);
		EncodedImages.Add(EncodeToBase64Png(image));
		preview.Show();
	}

	/// <summary>
	/// ToArray returns only the written PNG bytes, so the string is about four thirds of the PNG
	/// size.
	/// </summary>
	public static string EncodeToBase64Png(Image image)
	{
		MemoryStream memoryStream = new MemoryStream();
		image.Save(memoryStream, ImageFormat.Png);
		string result = Convert.ToBase64String(memoryStream.ToArray());
		return result;
	}

	/// <summary>
	/// The entry is added to CaptureHistory with a fresh id before the non-modal window opens, and
	/// the window's title comes from the table.
	/// </summary>
	public void ShowTextEntry(string text)
	{
		MessageForm messageForm = new MessageForm();
		CaptureEntry entry = new CaptureEntry();
		entry.SetText(text);
		entry.SetId(CreateId());
		CaptureHistory.Add(entry);
		messageForm.SetContent(entry.GetText(), entry.GetId());
		messageForm.Text = StringTable.Get(1503817710);
		messageForm.IsTextEntry = true;
		messageForm.Show();
	}

	/// <summary>
	/// Returns null when the clipboard has no data object; only a present DIB format leads into the
	/// manual decode.
	/// </summary>
	public static Image GetClipboardImage()
	{
		if (Clipboard.GetDataObject() == null)
		{
			return null;
		}
		if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Dib))
		{
			// The clipboard DIB starts with a BITMAPINFOHEADER whose size is at offset 0. Width is
			// at offset 4, height at 8, bits per pixel at 14 and compression at 16. Only 32-bit data
			// is read directly here; every other depth falls through to Clipboard.GetImage below.
			byte[] array = ((MemoryStream)Clipboard.GetData(DataFormats.Dib)).ToArray();
			int width = BitConverter.ToInt32(array, 4);
			int height = BitConverter.ToInt32(array, 8);
			short num = BitConverter.ToInt16(array, 14);
			int headerSize = BitConverter.ToInt32(array, 0);
			int compression = BitConverter.ToInt32(array, 16);
			// A negative height marks a top-down DIB, and its absolute value is the row count;
			// -100 means 100 rows already stored top first, so no flip.
			bool topDown = height < 0;
			height = Math.Abs(height);
			if (num == 32)
			{
				GCHandle gCHandle = GCHandle.Alloc(array, GCHandleType.Pinned);
				Bitmap bitmap = null;
				try
				{
					// Pixel data starts after the header, plus any colour masks that follow a 40-byte
					// header. The stride is width * 4 because each 32-bit pixel takes four bytes and
					// needs no row padding.
					int maskBytes = headerSize == 40 ? (compression == 3 ? 12 : (compression == 6 ? 16 : 0)) : 0;
					// Example: a 40-byte header with compression 3 puts pixels at offset 52, and
					// with compression 6 at offset 56; any other header size adds nothing, e.g.
					// pixels at 124 after a 124-byte header.
					IntPtr intPtr = new IntPtr(gCHandle.AddrOfPinnedObject().ToInt64() + headerSize + maskBytes);
					bitmap = new Bitmap(width, height, width * 4, PixelFormat.Format32bppArgb, intPtr);
					// Bottom-up DIB rows need flipping, and a 180° rotation plus a horizontal flip
					// amounts to a vertical flip, which puts the first row on top.
					if (!topDown)
					{
						bitmap.RotateFlip(RotateFlipType.Rotate180FlipX);
					}
					// Drawing onto a fresh bitmap copies the pixels out of the pinned array, so
					// the returned image does not depend on the array after gCHandle.Free.
					Bitmap bitmap2 = new Bitmap(bitmap.Width, bitmap.Height);
					Graphics graphics = Graphics.FromImage(bitmap2);
					graphics.DrawImage(bitmap, new Point(0, 0));
					graphics.Dispose();
					return bitmap2;
				}
				finally
				{
					gCHandle.Free();
					bitmap?.Dispose();
				}
			}
		}
		return Clipboard.ContainsImage() ? Clipboard.GetImage() : null;
	}

	/// <summary>
	/// Tries in order: the first dropped file if it loads as an image, a clipboard bitmap, colour
	/// text, then any non-empty text; the first branch that yields something shows it and stops.
	/// </summary>
	public void PasteFromClipboard()
	{
		string s = string.Empty;
		IDataObject dataObject = Clipboard.GetDataObject();
		if (Clipboard.ContainsFileDropList())
		{
			System.Collections.Specialized.StringCollection fileDropList = Clipboard.GetFileDropList();
			// Only the first file of the drop list is examined; if it does not load, control falls
			// through to the bitmap and text checks.
			if (IsValidImageFile(fileDropList[0].ToLower()))
			{
				Image image = LoadImageCopy(fileDropList[0]);
				if (image != null)
				{
					this.ShowCapturedImage(image);
					return;
				}
			}
		}
		// Requires the Bitmap format to be present, but reads it through GetClipboardImage, which
		// tries DIB data first.
		if (dataObject.GetDataPresent(DataFormats.Bitmap))
		{
			Image image2 = GetClipboardImage();
			if (image2 != null)
			{
				this.ShowCapturedImage(image2);
				return;
			}
		}
		if (dataObject.GetDataPresent(DataFormats.Text))
		{
			s = Clipboard.GetText();
			// Text that parses as a colour sets the RenderSettings colour and both text forms,
			// then shows a swatch card; it is not added to CaptureHistory.
			if (this.TryParseColor(s, out var color))
			{
				RenderSettings.SetHighlightColor(color);
				RenderSettings.SetLabel(FormatDecimalColor(color));
				RenderSettings.SetCaption(FormatHexColor(color));
				ImageViewForm viewForm = new ImageViewForm(CreateColorSwatch(color));
				viewForm.Show();
			}
			else if (s != string.Empty)
			{
				MessageForm messageForm = new MessageForm();
				CaptureEntry entry = new CaptureEntry();
				entry.SetText(s);
				entry.SetId(CreateId());
				CaptureHistory.Add(entry);
				messageForm.SetContent(s, entry.GetId());
				messageForm.Show();
			}
		}
	}

	/// <summary>
	/// Returns a new random GUID in its default 36-character hyphenated string form.
	/// </summary>
	private static string CreateId()
	{
		Guid guid = default(Guid);
		guid = Guid.NewGuid();
		string result = guid.ToString();
		return result;
	}
}
