/*
 * Sends a captured image or a piece of text to a recognition or translation backend, chosen by
 * form control labels and the saved configuration. ProcessCapture picks a recognition family from
 * GetCurrentSource and calls RecognizeMath, ExtractTextFromImage or the other recognizers. It
 * leaves the outcome in ResultText and, for most families, copies it into the plain, CSV and JSON
 * result slots. RunTranslation first updates the languageCode and currentFileName fields, then
 * picks a service and a Resolve helper that turns the currentFileName and TransLanguageBox labels
 * into source and target codes. Custom template entries, marked by the "自定义模板-" prefix, are
 * matched by name against the loaded configuration before any built-in mode is tried.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using mshtml;

public sealed partial class MainForm : CaptionForm
{
	/// <summary>
	/// Returns the recognized text for a math-recognition mode name, or a fixed message when the
	/// language check fails or the balance is used up. A custom template name with no matching
	/// item, or a built-in mode not listed in the switch, gives an empty string.
	/// </summary>
	private string RecognizeMath(string mode, Image image)
	{
		string text = string.Empty;
		// Custom modes are checked before IsLanguageMatch, so they run even when the language
		// check would fail.
		bool isCustom = mode.Contains("自定义模板-");
		if (isCustom)
		{
			ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
			// The first item whose text equals the mode with the prefix removed wins; for
			// "自定义模板-A" the item with text "A" runs its script.
			foreach (var customItem in config.CustOCRMath.CustomItem)
			{
				bool matches = mode.Replace("自定义模板-", string.Empty) == customItem.text;
				if (matches)
				{
					text = OcrEngines.RecognizeTextLayout(image, customItem.Custom_script);
					break;
				}
			}
		}
		else if (!this.IsLanguageMatch())
		{
			text = "暂不支持该功能";
		}
		else
		{
			switch (mode)
			{
			case "文字识别":
				// The balance is converted to an integer, and zero or a negative value stops the
				// call before any recognizer runs.
				if (ShellExtensions.ToInt32(ApiKeys.Balance) <= 0)
				{
					text = "文字识别已过期";
				}
				else
				{
					text = OcrEngines.RecognizeMath(image);
				}
				break;
			case "常规模式(精准模式)":
				text = OcrEngines.RecognizeMathText(image);
				break;
			case "数字英文":
				text = OcrEngines.RecognizeMath(image);
				break;
			case "数学公式":
				text = OcrEngines.RecognizeBaiduWords(image);
				break;
			case "竖排文字":
				text = OcrEngines.RecognizeEduPaper(image);
				break;
			case "数学文字(图像+公式)":
				text = OcrEngines.RecognizeTencentText(image);
				break;
			case "常规模式":
				text = OcrEngines.RecognizeMathText(image);
				break;
			case "文本框":
				text = OcrEngines.RecognizeTencentText(image);
				break;
			case "条形码":
				text = OcrEngines.RecognizeSimpleTex(image);
				break;
			}
		}
		return text;
	}

	/// <summary>
	/// The cast requires the image to be a Bitmap; any other Image subclass throws
	/// InvalidCastException here, which ProcessCapture's catch absorbs.
	/// </summary>
	private string ExtractTextFromImage(Image image)
	{
		string result = this.DecodeBitmap((Bitmap)image);
		return result;
	}

	/// <summary>
	/// Recognizes the image with the engine configured for the current source family and leaves the
	/// outcome in ResultText; callers read that field rather than a return value. isBusy is cleared
	/// in this method only on the failure paths, and lastResultLabel is updated only when no
	/// exception occurs.
	/// </summary>
	public void ProcessCapture(ConfigModels.AppConfiguration config, Image image, bool isReplay)
	{
		this.isBusy = true;
		this.ResultText = string.Empty;
		string methodName = string.Empty;
		try
		{
			// Replays skip the playlist; a new capture is added as a clone, so the playlist holds
			// its own image apart from the one passed in.
			if (!isReplay)
			{
				this.PlaylistManager.AddImage((Image)image.Clone());
			}
			// GetCurrentSource() is called again for each branch. If no mode matches, ResultText stays empty
			// and lastResultLabel becomes an empty string.
			if (MainForm.GetCurrentSource() == "文本识别")
			{
				methodName = "方法名称:文本识别" + config.Interface.TxtOCR;
				List<TextBlock> blocks;
				// The text blocks returned through the out parameter are not used, and unlike the
				// other branches this one does not fill the plain, CSV and JSON results.
				this.ResultText = this.Recognize(config.Interface.TxtOCR, image, out blocks, false);
			}
			else if (MainForm.GetCurrentSource() == "表格识别")
			{
				methodName = "方法名称:表格识别" + config.Interface.TableOCR;
				this.ResultText = this.RecognizeText(config.Interface.TableOCR, image);
				string html = this.ResultText;
				// The same recognizer output is stored unchanged in all three result forms.
				OcrEngines.SetPlainResult(html);
				OcrEngines.SetCsvResult(html);
				OcrEngines.SetJsonResult(html);
			}
			else if (MainForm.GetCurrentSource() == "列数识别")
			{
				methodName = "方法名称:列数识别" + config.Interface.ColumnOCR;
				this.ResultText = this.RecognizeColumn(config.Interface.ColumnOCR, image);
				string html2 = this.ResultText;
				OcrEngines.SetPlainResult(html2);
				OcrEngines.SetCsvResult(html2);
				OcrEngines.SetJsonResult(html2);
			}
			else if (MainForm.GetCurrentSource() == "数学识别")
			{
				methodName = "方法名称:数学识别" + config.Interface.MathOCR;
				this.ResultText = this.RecognizeMath(config.Interface.MathOCR, image);
				// isMathInput is set only on this path; none of the other branches here clear it.
				this.isMathInput = true;
				string html3 = this.ResultText;
				OcrEngines.SetPlainResult(html3);
				OcrEngines.SetCsvResult(html3);
				OcrEngines.SetJsonResult(html3);
			}
			else if (MainForm.GetCurrentSource() == "条形码识别")
			{
				methodName = "条形码识别";
				this.ResultText = this.ExtractTextFromImage(image);
				// An empty barcode result is logged with the empty-result message, then the thrown
				// exception sends control to the catch, which overwrites ResultText with the
				// unknown-error message.
				if (this.ResultText == string.Empty)
				{
					this.ResultText = "方法名称：" + methodName + "，识别失败，原因：识别返回结果为空";
					this.isBusy = false;
					LogWriter.WriteLog(methodName, this.ResultText);
					throw new ArgumentNullException();
				}
				string html4 = this.ResultText;
				OcrEngines.SetPlainResult(html4);
				OcrEngines.SetCsvResult(html4);
				OcrEngines.SetJsonResult(html4);
			}
			this.lastResultLabel = methodName;
		}
		catch
		{
			// Any exception, including the deliberate one for an empty barcode result, ends here;
			// methodName keeps whatever the branch set before failing, or stays empty if the
			// failure came earlier.
			this.isBusy = false;
			this.ResultText = "方法名称：" + methodName + "，识别失败，原因：未知错误";
		}
	}

	/// <summary>
	/// Maps the OcrLanguageBox label to a StringTable entry; the Bing label and any unlisted label
	/// give the same entry. Only "微软翻译(Bing)" is compared as a literal, the other labels through
	/// table lookups.
	/// </summary>
	private string GetOcrEngineName()
	{
		string text = this.OcrLanguageBox.GetText();
		string result;
		if (text == StringTable.ays(1503796137))
		{
			result = StringTable.ays(1503789221);
		}
		else if (text == "微软翻译(Bing)")
		{
			result = StringTable.ays(1503789232);
		}
		else if (text == StringTable.ays(1503789182))
		{
			result = StringTable.ays(1503789198);
		}
		else if (text == StringTable.ays(1503789129))
		{
			result = StringTable.ays(1503789208);
		}
		else if (text == StringTable.ays(1503789124))
		{
			result = StringTable.ays(1503789202);
		}
		else if (text == StringTable.ays(1503789151))
		{
			result = StringTable.ays(1503789292);
		}
		else if (text == StringTable.ays(1503789226))
		{
			result = StringTable.ays(1503789286);
		}
		else
		{
			result = StringTable.ays(1503789232);
		}
		return result;
	}

	/// <summary>
	/// Uses the same labels as GetOcrEngineName with another set of results; the first-listed
	/// label, the Bing label and the fallback all share one entry.
	/// </summary>
	private string GetTranslationEngineName()
	{
		string text = this.OcrLanguageBox.GetText();
		string result;
		if (text == StringTable.ays(1503796137))
		{
			result = StringTable.ays(1503789296);
		}
		else if (text == "微软翻译(Bing)")
		{
			result = StringTable.ays(1503789296);
		}
		else if (text == StringTable.ays(1503789182))
		{
			result = StringTable.ays(1503789261);
		}
		else if (text == StringTable.ays(1503789129))
		{
			result = StringTable.ays(1503789254);
		}
		else if (text == StringTable.ays(1503789124))
		{
			result = StringTable.ays(1503789279);
		}
		else if (text == StringTable.ays(1503789151))
		{
			result = StringTable.ays(1503789352);
		}
		else if (text == StringTable.ays(1503789226))
		{
			result = StringTable.ays(1503789345);
		}
		else
		{
			result = StringTable.ays(1503789296);
		}
		return result;
	}

	/// <summary>
	/// Another variant of the same lookup; the first-listed label and the fallback share one entry,
	/// while the Bing label has its own.
	/// </summary>
	private string GetTableEngineName()
	{
		string text = this.OcrLanguageBox.GetText();
		string result;
		if (text == StringTable.ays(1503796137))
		{
			result = StringTable.ays(1503789221);
		}
		else if (text == "微软翻译(Bing)")
		{
			result = StringTable.ays(1503789370);
		}
		else if (text == StringTable.ays(1503789182))
		{
			result = StringTable.ays(1503789363);
		}
		else if (text == StringTable.ays(1503789129))
		{
			result = StringTable.ays(1503789325);
		}
		else if (text == StringTable.ays(1503789124))
		{
			result = StringTable.ays(1503789319);
		}
		else if (text == StringTable.ays(1503789151))
		{
			result = StringTable.ays(1503789329);
		}
		else if (text == StringTable.ays(1503789226))
		{
			result = StringTable.ays(1503789419);
		}
		else
		{
			result = StringTable.ays(1503789221);
		}
		return result;
	}

	/// <summary>
	/// Gives the same results as GetTranslationEngineName for the Bing label and the five
	/// table-looked-up labels; only the first-listed label and the fallback return a different
	/// entry.
	/// </summary>
	private string GetColumnEngineName()
	{
		string text = this.OcrLanguageBox.GetText();
		string result;
		if (text == StringTable.ays(1503796137))
		{
			result = StringTable.ays(1503789221);
		}
		else if (text == "微软翻译(Bing)")
		{
			result = StringTable.ays(1503789296);
		}
		else if (text == StringTable.ays(1503789182))
		{
			result = StringTable.ays(1503789261);
		}
		else if (text == StringTable.ays(1503789129))
		{
			result = StringTable.ays(1503789254);
		}
		else if (text == StringTable.ays(1503789124))
		{
			result = StringTable.ays(1503789279);
		}
		else if (text == StringTable.ays(1503789151))
		{
			result = StringTable.ays(1503789352);
		}
		else if (text == StringTable.ays(1503789226))
		{
			result = StringTable.ays(1503789345);
		}
		else
		{
			result = StringTable.ays(1503789221);
		}
		return result;
	}

	/// <summary>
	/// Writes the editor's body HTML into a separate MSHTML document created from its COM class ID
	/// and reports whether that document contains at least one audio element.
	/// </summary>
	public bool HasRenderedHtml()
	{
		IHtmlDocument document = (IHtmlDocument)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("25336920-03F9-11CF-8FD0-00AA00686F13")));
		document.Write(new object[]
		{
			this.OcrEditor.GetBodyHtml()
		});
		IHTMLElementCollection elements = (IHTMLElementCollection)document.All.tags("audio");
		bool result;
		if (elements.length > 0)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Applies the same audio-element test as HasRenderedHtml to a caller-supplied HTML string
	/// instead of the editor content.
	/// </summary>
	public bool HasHtmlTag(string html)
	{
		IHtmlDocument document = (IHtmlDocument)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("25336920-03F9-11CF-8FD0-00AA00686F13")));
		document.Write(new object[]
		{
			html
		});
		IHTMLElementCollection elements = (IHTMLElementCollection)document.All.tags("audio");
		bool result;
		if (elements.length > 0)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// True when the trimmed text is non-empty and every character lies in the pattern's character
	/// ranges; whitespace at either end is ignored. A null argument throws at Trim.
	/// </summary>
	public static bool MatchesPattern(string text)
	{
		Regex regex = new Regex("^[\x00-Ǻȁ-忾ā-ſϦ-ϲИ-ԏԱ-֍Ḁ-ỿ０-９Α-Ωα-ωА-я]+$");
		return regex.IsMatch(text.Trim());
	}

	/// <summary>
	/// ClearCellSelection completes before FetchAndUpdate is started on a pool thread. The task is not awaited, so its
	/// exceptions are not seen here.
	/// </summary>
	private void StartBackgroundWork()
	{
		this.OcrEditor.ClearCellSelection();
		Task.Factory.StartNew(new Action(this.FetchAndUpdate));
	}

	/// <summary>
	/// Translates text with the service named by GetTranslationInterface and returns the
	/// translation. success is false only when an exception was caught, and then the result is an
	/// error message. An unmatched custom template, an unlisted interface or the "自动方向" case return
	/// an empty string with success still true.
	/// </summary>
	public string RunTranslation(string text, out bool success)
	{
		success = true;
		ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
		string sourceCode = string.Empty;
		string targetCode = string.Empty;
		string result = string.Empty;
		try
		{
			// languageCode is refreshed on every call, before the lock check, and decides below
			// which status is shown.
			this.languageCode = TextNormalizer.ExtractResult(text);
			// isLocked acts as a one-shot flag: when set, this call clears it and keeps the
			// previous currentFileName instead of reading OcrLanguageBox.
			if (this.isLocked)
			{
				this.isLocked = false;
			}
			else
			{
				this.currentFileName = this.OcrLanguageBox.GetText();
				if (this.currentFileName == "微软翻译(Bing)")
				{
					// Only for the Bing source label: with one of these two target labels the
					// status display is updated through Invoke, so it runs on the UI thread. With
					// any other target the source becomes the Google label, which the Resolve
					// helpers then read from currentFileName.
					if (this.TransLanguageBox.GetText() == "谷歌翻译(Google)" || this.TransLanguageBox.GetText() == "有道翻译(免费)")
					{
						if (this.languageCode != "空气")
						{
							this.Invoke(new Action(this.ShowConnectedStatus));
						}
						else
						{
							this.Invoke(new Action(this.ShowDisconnectedStatus));
						}
					}
					else
					{
						this.currentFileName = "谷歌翻译(Google)";
					}
				}
			}
			// GetTranslationInterface is called for this test, again for each item comparison and
			// again for the switch, rather than being read once.
			if (this.GetTranslationInterface().Contains("自定义模板-"))
			{
				// Custom translation templates are matched like the math ones: prefix removed,
				// first item with equal text used, and its script run with codes from
				// ResolveScriptCodes.
				ConfigModels.AppConfiguration customConfig = UserDataStore.LoadOrCreateConfig();
				foreach (var customItem in customConfig.CustOCRTrans.CustomItem)
				{
					bool matches = this.GetTranslationInterface().Replace("自定义模板-", string.Empty) == customItem.text;
					if (matches)
					{
						this.ResolveScriptCodes(out sourceCode, out targetCode);
						result = TranslationService.InvokeScriptOrEmpty(text, customItem.Custom_script, sourceCode, targetCode);
						break;
					}
				}
			}
			else
			{
				switch (this.GetTranslationInterface())
				{
				case "文本翻译":
					this.ResolveGoogleCodes(out sourceCode, out targetCode);
					result = TranslationService.GoogleTranslate(text, sourceCode, targetCode);
					break;
				case "表格翻译":
					this.ResolveBaiduCodes(out sourceCode, out targetCode);
					result = TranslationService.BaiduTranslate(text, sourceCode, targetCode);
					break;
				case "公式翻译(文本)":
					this.ResolveSogouCodes(out sourceCode, out targetCode);
					result = TranslationService.SogouTranslate(text, sourceCode, targetCode);
					break;
				case "公式翻译(表格)":
					this.ResolveYoudaoCodes(out sourceCode, out targetCode);
					result = TranslationService.YoudaoTranslate(text, sourceCode, targetCode);
					break;
				case "图像翻译":
					this.ResolveEngineLabels(out sourceCode, out targetCode);
					result = TranslationService.CaiyunTranslate(text, sourceCode, targetCode);
					break;
				case "常规模式":
					this.ResolveLanguageCodes(out sourceCode, out targetCode);
					result = TranslationService.DeeplTranslateSafe(text, sourceCode, targetCode);
					break;
				case "常规模式(高精度)":
					this.ResolveTencentCodes(out sourceCode, out targetCode);
					result = TranslationService.TencentTranslate(text, sourceCode, targetCode);
					break;
				case "文本框":
					this.ResolveSecondaryLabels(out sourceCode, out targetCode);
					result = TranslationService.OpenLcTranslate(text, sourceCode, targetCode);
					break;
				case "自动方向":
					// This case resolves codes but calls no service, so result stays empty.
					this.ResolveScriptCodes(out sourceCode, out targetCode);
					break;
				}
			}
		}
		catch
		{
			// The message names config.Interface.Trans from the configuration loaded at the start
			// of the call, not the interface actually chosen above.
			success = false;
			result = "方法名称：" + config.Interface.Trans + "，翻译失败，原因：未知错误";
		}
		return result;
	}

	/// <summary>
	/// Converts the source label in currentFileName and the target label in TransLanguageBox to
	/// LanguageCodeSetB codes. Each of seven known labels picks one of CodeTwo to CodeEight, and
	/// any other label falls back to CodeOne.
	/// </summary>
	private void ResolveLanguageCodes(out string sourceCode, out string targetCode)
	{
		string source = this.currentFileName;
		if (source == "谷歌翻译(Google)")
		{
			sourceCode = TranslationService.LanguageCodeSetB.CodeTwo;
		}
		else if (source == "有道翻译(免费)")
		{
			sourceCode = TranslationService.LanguageCodeSetB.CodeThree;
		}
		else if (source == StringTable.ays(1503789182))
		{
			sourceCode = TranslationService.LanguageCodeSetB.CodeFour;
		}
		else if (source == StringTable.ays(1503789129))
		{
			sourceCode = TranslationService.LanguageCodeSetB.CodeFive;
		}
		else if (source == StringTable.ays(1503789124))
		{
			sourceCode = TranslationService.LanguageCodeSetB.CodeSeven;
		}
		else if (source == StringTable.ays(1503789151))
		{
			sourceCode = TranslationService.LanguageCodeSetB.CodeSix;
		}
		else if (source == StringTable.ays(1503789226))
		{
			sourceCode = TranslationService.LanguageCodeSetB.CodeEight;
		}
		else
		{
			sourceCode = TranslationService.LanguageCodeSetB.CodeOne;
		}
		string target = this.TransLanguageBox.GetText();
		if (target == "谷歌翻译(Google)")
		{
			targetCode = TranslationService.LanguageCodeSetB.CodeTwo;
		}
		else if (target == "有道翻译(免费)")
		{
			targetCode = TranslationService.LanguageCodeSetB.CodeThree;
		}
		else if (target == StringTable.ays(1503789182))
		{
			targetCode = TranslationService.LanguageCodeSetB.CodeFour;
		}
		else if (target == StringTable.ays(1503789129))
		{
			targetCode = TranslationService.LanguageCodeSetB.CodeFive;
		}
		else if (target == StringTable.ays(1503789124))
		{
			targetCode = TranslationService.LanguageCodeSetB.CodeSeven;
		}
		else if (target == StringTable.ays(1503789151))
		{
			targetCode = TranslationService.LanguageCodeSetB.CodeSix;
		}
		else if (target == StringTable.ays(1503789226))
		{
			targetCode = TranslationService.LanguageCodeSetB.CodeEight;
		}
		else
		{
			targetCode = TranslationService.LanguageCodeSetB.CodeOne;
		}
	}

	/// <summary>
	/// Picks StringTable entries rather than set codes. Only the Google, Youdao and one
	/// table-looked-up label are told apart, and the Google label and any other label give the same
	/// entry, for source and target alike.
	/// </summary>
	private void ResolveEngineLabels(out string sourceLabel, out string targetLabel)
	{
		string source = this.currentFileName;
		if (source == "谷歌翻译(Google)")
		{
			sourceLabel = StringTable.ays(1503789370);
		}
		else if (source == "有道翻译(免费)")
		{
			sourceLabel = StringTable.ays(1503789657);
		}
		else if (source == StringTable.ays(1503789182))
		{
			sourceLabel = StringTable.ays(1503789261);
		}
		else
		{
			sourceLabel = StringTable.ays(1503789370);
		}
		string target = this.TransLanguageBox.GetText();
		if (target == "谷歌翻译(Google)")
		{
			targetLabel = StringTable.ays(1503789370);
		}
		else if (target == "有道翻译(免费)")
		{
			targetLabel = StringTable.ays(1503789657);
		}
		else if (target == StringTable.ays(1503789182))
		{
			targetLabel = StringTable.ays(1503789261);
		}
		else
		{
			targetLabel = StringTable.ays(1503789370);
		}
	}

	/// <summary>
	/// Gives the same label-to-code mapping as ResolveLanguageCodes, over LanguageCodeSetE;
	/// ResolveTencentCodes and ResolveScriptCodes both delegate here.
	/// </summary>
	private void ResolveSecondaryLabels(out string sourceCode, out string targetCode)
	{
		string source = this.currentFileName;
		if (source == "谷歌翻译(Google)")
		{
			sourceCode = TranslationService.LanguageCodeSetE.CodeTwo;
		}
		else if (source == "有道翻译(免费)")
		{
			sourceCode = TranslationService.LanguageCodeSetE.CodeThree;
		}
		else if (source == StringTable.ays(1503789182))
		{
			sourceCode = TranslationService.LanguageCodeSetE.CodeFour;
		}
		else if (source == StringTable.ays(1503789129))
		{
			sourceCode = TranslationService.LanguageCodeSetE.CodeFive;
		}
		else if (source == StringTable.ays(1503789124))
		{
			sourceCode = TranslationService.LanguageCodeSetE.CodeSeven;
		}
		else if (source == StringTable.ays(1503789151))
		{
			sourceCode = TranslationService.LanguageCodeSetE.CodeSix;
		}
		else if (source == StringTable.ays(1503789226))
		{
			sourceCode = TranslationService.LanguageCodeSetE.CodeEight;
		}
		else
		{
			sourceCode = TranslationService.LanguageCodeSetE.CodeOne;
		}
		string target = this.TransLanguageBox.GetText();
		if (target == "谷歌翻译(Google)")
		{
			targetCode = TranslationService.LanguageCodeSetE.CodeTwo;
		}
		else if (target == "有道翻译(免费)")
		{
			targetCode = TranslationService.LanguageCodeSetE.CodeThree;
		}
		else if (target == StringTable.ays(1503789182))
		{
			targetCode = TranslationService.LanguageCodeSetE.CodeFour;
		}
		else if (target == StringTable.ays(1503789129))
		{
			targetCode = TranslationService.LanguageCodeSetE.CodeFive;
		}
		else if (target == StringTable.ays(1503789124))
		{
			targetCode = TranslationService.LanguageCodeSetE.CodeSeven;
		}
		else if (target == StringTable.ays(1503789151))
		{
			targetCode = TranslationService.LanguageCodeSetE.CodeSix;
		}
		else if (target == StringTable.ays(1503789226))
		{
			targetCode = TranslationService.LanguageCodeSetE.CodeEight;
		}
		else
		{
			targetCode = TranslationService.LanguageCodeSetE.CodeOne;
		}
	}

	/// <summary>
	/// The label-to-code lookup of ResolveLanguageCodes over the eight codes of another set, given
	/// in the order CodeOne to CodeEight.
	/// </summary>
	private void ResolveCodes(string[] codes, out string sourceCode, out string targetCode)
	{
		// The label at index i maps to codes[i + 1], so "有道翻译(免费)" at index 1 gives codes[2],
		// CodeThree. The fifth and sixth labels are ordered so they get CodeSix and CodeSeven
		// exactly as ResolveLanguageCodes assigns them.
		string[] labels = new string[] { "谷歌翻译(Google)", "有道翻译(免费)", StringTable.ays(1503789182), StringTable.ays(1503789129), StringTable.ays(1503789151), StringTable.ays(1503789124), StringTable.ays(1503789226) };
		// An unmatched label gives index -1 and so CodeOne.
		sourceCode = codes[Array.IndexOf(labels, this.currentFileName) + 1];
		// The target uses the same label table as the source, so a label maps to the same code on
		// either side.
		targetCode = codes[Array.IndexOf(labels, this.TransLanguageBox.GetText()) + 1];
	}

	/// <summary>
	/// Google path of RunTranslation: LanguageCodeSetD codes passed in CodeOne to CodeEight order,
	/// as ResolveCodes requires.
	/// </summary>
	private void ResolveGoogleCodes(out string sourceCode, out string targetCode)
	{
		this.ResolveCodes(new string[] { TranslationService.LanguageCodeSetD.CodeOne, TranslationService.LanguageCodeSetD.CodeTwo, TranslationService.LanguageCodeSetD.CodeThree, TranslationService.LanguageCodeSetD.CodeFour, TranslationService.LanguageCodeSetD.CodeFive, TranslationService.LanguageCodeSetD.CodeSix, TranslationService.LanguageCodeSetD.CodeSeven, TranslationService.LanguageCodeSetD.CodeEight }, out sourceCode, out targetCode);
	}

	/// <summary>
	/// Same lookup as ResolveGoogleCodes over LanguageCodeSetA, used by the "表格翻译" case.
	/// </summary>
	private void ResolveBaiduCodes(out string sourceCode, out string targetCode)
	{
		this.ResolveCodes(new string[] { TranslationService.LanguageCodeSetA.CodeOne, TranslationService.LanguageCodeSetA.CodeTwo, TranslationService.LanguageCodeSetA.CodeThree, TranslationService.LanguageCodeSetA.CodeFour, TranslationService.LanguageCodeSetA.CodeFive, TranslationService.LanguageCodeSetA.CodeSix, TranslationService.LanguageCodeSetA.CodeSeven, TranslationService.LanguageCodeSetA.CodeEight }, out sourceCode, out targetCode);
	}

	/// <summary>
	/// Same lookup over LanguageCodeSetC, used by the "公式翻译(文本)" case.
	/// </summary>
	private void ResolveSogouCodes(out string sourceCode, out string targetCode)
	{
		this.ResolveCodes(new string[] { TranslationService.LanguageCodeSetC.CodeOne, TranslationService.LanguageCodeSetC.CodeTwo, TranslationService.LanguageCodeSetC.CodeThree, TranslationService.LanguageCodeSetC.CodeFour, TranslationService.LanguageCodeSetC.CodeFive, TranslationService.LanguageCodeSetC.CodeSix, TranslationService.LanguageCodeSetC.CodeSeven, TranslationService.LanguageCodeSetC.CodeEight }, out sourceCode, out targetCode);
	}

	/// <summary>
	/// Same lookup over LanguageCodeSetF, used by the "公式翻译(表格)" case.
	/// </summary>
	private void ResolveYoudaoCodes(out string sourceCode, out string targetCode)
	{
		this.ResolveCodes(new string[] { TranslationService.LanguageCodeSetF.CodeOne, TranslationService.LanguageCodeSetF.CodeTwo, TranslationService.LanguageCodeSetF.CodeThree, TranslationService.LanguageCodeSetF.CodeFour, TranslationService.LanguageCodeSetF.CodeFive, TranslationService.LanguageCodeSetF.CodeSix, TranslationService.LanguageCodeSetF.CodeSeven, TranslationService.LanguageCodeSetF.CodeEight }, out sourceCode, out targetCode);
	}

	/// <summary>
	/// Returns the LanguageCodeSetE codes of ResolveSecondaryLabels unchanged.
	/// </summary>
	private void ResolveTencentCodes(out string sourceCode, out string targetCode)
	{
		this.ResolveSecondaryLabels(out sourceCode, out targetCode);
	}

	/// <summary>
	/// Also returns the LanguageCodeSetE codes; RunTranslation uses it both for custom templates
	/// and for the "自动方向" case.
	/// </summary>
	private void ResolveScriptCodes(out string sourceCode, out string targetCode)
	{
		this.ResolveSecondaryLabels(out sourceCode, out targetCode);
	}
}
