/*
 * Holds the application's settings as plain, mutable data objects, nested inside a sealed outer
 * class that has no members of its own. AppConfiguration is the root: each of its properties holds
 * one settings group. OcrSettings and CaptureState hold further groups, so a value is reached
 * through a chain such as Set.PicCompress, CustomKey.TxtOCR.baiduKey or Form.OCR.OCRInterface.
 * Every property reads or writes one private backing field, with no validation, conversion or
 * change notification. Reference-typed fields stay null unless a field initializer or a caller
 * assigns them, and only a few fields start with non-default values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

/// <summary>
/// Has no fields, constructors or methods; it only scopes the nested types, so they are referred to
/// as ConfigModels.BatchSettings, ConfigModels.AppConfiguration and so on. An instance of it would
/// carry nothing.
/// </summary>
public sealed class ConfigModels
{
	/// <summary>
	/// Options for processing a folder of inputs into an output folder. All nine values are
	/// strings, Batchtime included, so the code that reads an interval or mode must parse it.
	/// Nothing here checks that a path exists or that a value is in range, and a new instance has
	/// all nine set to null.
	/// </summary>
	public sealed class BatchSettings
	{
		//格式化类型
		private string _formatType;
		//接口类型
		private string _interfaceType;
		//输入文件夹路径
		private string _inputPathTxt;
		//输出模式
		private string _outModel;
		//输出类型
		private string _outType;
		//输出段落符
		private string _outParagraph;
		//批量处理间隔
		private string _batchtime;
		//格式化符号
		private string _punctuation;
		//输出文件夹路径
		private string _outPathTxt;
		//格式化类型
		public string FormatType
		{
			get
			{
				return this._formatType;
			}
			set
			{
				this._formatType = value;
			}
		}

		//接口类型
		public string InterfaceType
		{
			get
			{
				return this._interfaceType;
			}
			set
			{
				this._interfaceType = value;
			}
		}

		//输入文件夹路径
		public string inputPathTxt
		{
			// The name starts with a lower-case letter, as does outPathTxt, unlike the other
			// members here; any code that refers to these members by name must use the exact
			// spelling.
			get
			{
				return this._inputPathTxt;
			}
			set
			{
				this._inputPathTxt = value;
			}
		}

		//输出模式
		public string OutModel
		{
			get
			{
				return this._outModel;
			}
			set
			{
				this._outModel = value;
			}
		}

		//输出类型
		public string OutType
		{
			get
			{
				return this._outType;
			}
			set
			{
				this._outType = value;
			}
		}

		//输出段落符
		public string OutParagraph
		{
			get
			{
				return this._outParagraph;
			}
			set
			{
				this._outParagraph = value;
			}
		}

		//批量处理间隔
		public string Batchtime
		{
			// The interval is returned exactly as stored, so an empty or non-numeric string comes
			// back unchanged; parsing it, and handling a parse failure, is left to the reader.
			get
			{
				return this._batchtime;
			}
			set
			{
				this._batchtime = value;
			}
		}

		//格式化符号
		public string Punctuation
		{
			get
			{
				return this._punctuation;
			}
			set
			{
				this._punctuation = value;
			}
		}

		//输出文件夹路径
		public string outPathTxt
		{
			get
			{
				return this._outPathTxt;
			}
			set
			{
				this._outPathTxt = value;
			}
		}
	}

	/// <summary>
	/// Describes a grid of cells. PanelSet has no initializer and starts null, so a list must be
	/// assigned before cells can be added. Lines starts at 0. Nothing ties Lines to the row or col
	/// of the cells, and two cells with the same position are not rejected.
	/// </summary>
	public sealed class PanelLayout
	{
		private List<ConfigModels.PanelCell> _panelSet;
		//行列
		private int _lines;
		/// <summary>
		/// Returns the stored list itself, so adding to the returned list changes this layout
		/// directly. Assigning replaces the whole list, and null is accepted.
		/// </summary>
		public List<ConfigModels.PanelCell> PanelSet
		{
			get
			{
				return this._panelSet;
			}
			set
			{
				this._panelSet = value;
			}
		}

		//行列
		public int Lines
		{
			get
			{
				return this._lines;
			}
			set
			{
				this._lines = value;
			}
		}
	}

	/// <summary>
	/// Five lists of InterfaceItemInfo, one per tab. Unlike PanelLayout.PanelSet and
	/// CustomScriptGroup.CustomItem, each list here is created empty at construction, so a fresh
	/// instance can be enumerated or appended to without a null check. A setter can still replace a
	/// list with null, after which that no longer holds.
	/// </summary>
	public sealed class InterfaceItems
	{
		//Tab图文
		private List<InterfaceItemInfo> _txtInterfaceItems = new List<InterfaceItemInfo>();
		//TabTable
		private List<InterfaceItemInfo> _tableInterfaceItems = new List<InterfaceItemInfo>();
		//TabMath
		private List<InterfaceItemInfo> _mathInterfaceItems = new List<InterfaceItemInfo>();
		//TabTrans
		private List<InterfaceItemInfo> _transInterfaceItems = new List<InterfaceItemInfo>();
		//TabColumn
		private List<InterfaceItemInfo> _columnInterfaceItems = new List<InterfaceItemInfo>();
		//Tab图文
		public List<InterfaceItemInfo> Ori_TxtinterfaceItem
		{
			// Hands out the live list, not a copy. A caller that keeps this list and later assigns
			// another one through the setter is left with a list this object no longer holds.
			get
			{
				return this._txtInterfaceItems;
			}
			set
			{
				this._txtInterfaceItems = value;
			}
		}

		//TabTable
		public List<InterfaceItemInfo> Ori_TableinterfaceItem
		{
			get
			{
				return this._tableInterfaceItems;
			}
			set
			{
				this._tableInterfaceItems = value;
			}
		}

		//TabMath
		public List<InterfaceItemInfo> Ori_MathinterfaceItem
		{
			get
			{
				return this._mathInterfaceItems;
			}
			set
			{
				this._mathInterfaceItems = value;
			}
		}

		//TabTrans
		public List<InterfaceItemInfo> Ori_TransinterfaceItem
		{
			get
			{
				return this._transInterfaceItems;
			}
			set
			{
				this._transInterfaceItems = value;
			}
		}

		//TabColumn
		public List<InterfaceItemInfo> Ori_ColumninterfaceItem
		{
			get
			{
				return this._columnInterfaceItems;
			}
			set
			{
				this._columnInterfaceItems = value;
			}
		}
	}

	/// <summary>
	/// Credentials for table-extraction services, each a separate string that is null until set.
	/// Several properties share names with ones in ColumnOcrKeys, MathOcrKeys and OcrEngineKeys,
	/// such as TencentCloudKey or youdaoAppid. Each class has its own fields, though, so setting a
	/// value here leaves the same-named value in another group unchanged.
	/// </summary>
	public sealed class TableOcrKeys
	{
		//贺鹤表格提取AppId
		private string _heheTableAppid;
		//贺鹤表格提取Key
		private string _heheTableKey;
		//腾讯云AppID
		private string _tencentCloudAppid;
		//腾讯云Key
		private string _tencentCloudKey;
		//百度AppKey
		private string _baiduAppid;
		//百度SecretKey
		private string _baiduKey;
		//百度V2 AppID
		private string _baiduAppidV2;
		//百度V2 ApiKey
		private string _baiduKeyV2;
		//阿里App Code
		private string _aliKey;
		//腾讯云AppID
		private string _tencentAppid;
		/// <summary>
		/// Backs tencent_secretId. It is separate from the fields behind TencentCloudAppid and
		/// TencentCloudKey, so the two Tencent credential sets can hold different values.
		/// </summary>
		private string _tencentSecretId;
		//腾讯云SecretKey
		private string _tencentSecretKey;
		/// <summary>
		/// Backs tencent_userid, the account value that goes with tencent_appid, tencent_secretId
		/// and tencent_secretKey; none of the four requires the others to be set.
		/// </summary>
		private string _tencentUserid;
		//有道Appid
		private string _youdaoAppid;
		//有道key
		private string _youdaoKey;
		//贺鹤表格提取AppId
		public string hehe_table_appid
		{
			get
			{
				return this._heheTableAppid;
			}
			set
			{
				this._heheTableAppid = value;
			}
		}

		//贺鹤表格提取Key
		public string hehe_table_key
		{
			get
			{
				return this._heheTableKey;
			}
			set
			{
				this._heheTableKey = value;
			}
		}

		//腾讯云AppID
		public string TencentCloudAppid
		{
			get
			{
				return this._tencentCloudAppid;
			}
			set
			{
				this._tencentCloudAppid = value;
			}
		}

		//腾讯云Key
		public string TencentCloudKey
		{
			get
			{
				return this._tencentCloudKey;
			}
			set
			{
				this._tencentCloudKey = value;
			}
		}

		//百度AppKey
		public string baiduAppid
		{
			get
			{
				return this._baiduAppid;
			}
			set
			{
				this._baiduAppid = value;
			}
		}

		//百度SecretKey
		public string baiduKey
		{
			get
			{
				return this._baiduKey;
			}
			set
			{
				this._baiduKey = value;
			}
		}

		//百度V2 AppID
		public string baiduAppidV2
		{
			get
			{
				return this._baiduAppidV2;
			}
			set
			{
				this._baiduAppidV2 = value;
			}
		}

		//百度V2 ApiKey
		public string baiduKeyV2
		{
			get
			{
				return this._baiduKeyV2;
			}
			set
			{
				this._baiduKeyV2 = value;
			}
		}

		//阿里App Code
		public string aliKey
		{
			get
			{
				return this._aliKey;
			}
			set
			{
				this._aliKey = value;
			}
		}

		//腾讯云AppID
		public string tencent_appid
		{
			get
			{
				return this._tencentAppid;
			}
			set
			{
				this._tencentAppid = value;
			}
		}

		//腾讯云SecretID
		public string tencent_secretId
		{
			get
			{
				return this._tencentSecretId;
			}
			set
			{
				this._tencentSecretId = value;
			}
		}
		//安全密钥
		public string tencent_secretKey
		{
			get
			{
				return this._tencentSecretKey;
			}
			set
			{
				this._tencentSecretKey = value;
			}
		}

		//账号
		public string tencent_userid
		{
			get
			{
				return this._tencentUserid;
			}
			set
			{
				this._tencentUserid = value;
			}
		}

		//有道Appid
		public string youdaoAppid
		{
			get
			{
				return this._youdaoAppid;
			}
			set
			{
				this._youdaoAppid = value;
			}
		}

		//有道key
		public string youdaoKey
		{
			get
			{
				return this._youdaoKey;
			}
			set
			{
				this._youdaoKey = value;
			}
		}
	}

	/// <summary>
	/// Credentials for column extraction. It repeats the Tencent Cloud, Youdao, Baidu and four-part
	/// Tencent entries of TableOcrKeys and adds the baiduaccurate pair, but has no hehe, Baidu V2
	/// or Ali entries. As with the other key classes, each instance owns its own strings, and all
	/// of them start null.
	/// </summary>
	public sealed class ColumnOcrKeys
	{
		//腾讯云AppID
		private string _tencentCloudAppid;
		//腾讯云Key
		private string _tencentCloudKey;
		//有道Appid
		private string _youdaoAppid;
		//有道key
		private string _youdaoKey;
		//百度accurateAppId
		private string _baiduaccurateAppid;
		//百度accurateKey
		private string _baiduaccurateKey;
		//百度AppId
		private string _baiduAppid;
		//百度Key
		private string _baiduKey;
		//腾讯云AppID
		private string _tencentAppid;
		/// <summary>
		/// Backs tencent_secretId for column extraction only; the same-named value in TableOcrKeys
		/// or MathOcrKeys is a different field in a different object.
		/// </summary>
		private string _tencentSecretId;
		//腾讯云SecretKey
		private string _tencentSecretKey;
		/// <summary>
		/// Backs tencent_userid here; it starts null and is never filled in from any other key
		/// group.
		/// </summary>
		private string _tencentUserid;
		//腾讯云AppID
		public string TencentCloudAppid
		{
			get
			{
				return this._tencentCloudAppid;
			}
			set
			{
				this._tencentCloudAppid = value;
			}
		}

		//腾讯云Key
		public string TencentCloudKey
		{
			get
			{
				return this._tencentCloudKey;
			}
			set
			{
				this._tencentCloudKey = value;
			}
		}

		//有道Appid
		public string youdaoAppid
		{
			get
			{
				return this._youdaoAppid;
			}
			set
			{
				this._youdaoAppid = value;
			}
		}

		//有道key
		public string youdaoKey
		{
			get
			{
				return this._youdaoKey;
			}
			set
			{
				this._youdaoKey = value;
			}
		}

		//百度accurateAppId
		public string baiduaccurateAppid
		{
			get
			{
				return this._baiduaccurateAppid;
			}
			set
			{
				this._baiduaccurateAppid = value;
			}
		}

		//百度accurateKey
		public string baiduaccurateKey
		{
			get
			{
				return this._baiduaccurateKey;
			}
			set
			{
				this._baiduaccurateKey = value;
			}
		}

		//百度AppId
		public string baiduAppid
		{
			get
			{
				return this._baiduAppid;
			}
			set
			{
				this._baiduAppid = value;
			}
		}

		//百度Key
		public string baiduKey
		{
			get
			{
				return this._baiduKey;
			}
			set
			{
				this._baiduKey = value;
			}
		}

		//腾讯云AppID
		public string tencent_appid
		{
			get
			{
				return this._tencentAppid;
			}
			set
			{
				this._tencentAppid = value;
			}
		}

		//腾讯云SecretID
		public string tencent_secretId
		{
			get
			{
				return this._tencentSecretId;
			}
			set
			{
				this._tencentSecretId = value;
			}
		}
		//安全密钥
		public string tencent_secretKey
		{
			get
			{
				return this._tencentSecretKey;
			}
			set
			{
				this._tencentSecretKey = value;
			}
		}

		//账号
		public string tencent_userid
		{
			get
			{
				return this._tencentUserid;
			}
			set
			{
				this._tencentUserid = value;
			}
		}
	}

	/// <summary>
	/// Translation extension data: seven strings keyed by target language, plus Custrans_json and
	/// Custrans_url. The public names contain Chinese characters, which C# accepts in identifiers,
	/// so callers must use them exactly as written. All nine start null.
	/// </summary>
	public sealed class CustransSettings
	{
		/// <summary>
		/// The backing fields use English language names, while the properties use Chinese ones;
		/// for example, _french backs Custrans_法语. Each field must stay matched to its property, or
		/// values would end up under the wrong language.
		/// </summary>
		private string _french;
		private string _german;
		private string _russian;
		private string _korean;
		private string _english;
		private string _japanese;
		private string _chinese;
		/// <summary>
		/// Holds plain text; no JSON parsing happens when it is set, so malformed content is stored
		/// as given.
		/// </summary>
		private string _json;
		private string _url;
		public string Custrans_法语
		{
			get
			{
				return this._french;
			}
			set
			{
				this._french = value;
			}
		}

		public string Custrans_德语
		{
			get
			{
				return this._german;
			}
			set
			{
				this._german = value;
			}
		}

		public string Custrans_俄语
		{
			get
			{
				return this._russian;
			}
			set
			{
				this._russian = value;
			}
		}

		public string Custrans_韩语
		{
			get
			{
				return this._korean;
			}
			set
			{
				this._korean = value;
			}
		}

		public string Custrans_英语
		{
			get
			{
				return this._english;
			}
			set
			{
				this._english = value;
			}
		}

		public string Custrans_日语
		{
			get
			{
				return this._japanese;
			}
			set
			{
				this._japanese = value;
			}
		}

		public string Custrans_中文
		{
			get
			{
				return this._chinese;
			}
			set
			{
				this._chinese = value;
			}
		}

		/// <summary>
		/// Returns the text unchanged. Whether it is valid JSON, or null, only matters to the code
		/// that parses it.
		/// </summary>
		public string Custrans_json
		{
			get
			{
				return this._json;
			}
			set
			{
				this._json = value;
			}
		}

		public string Custrans_url
		{
			get
			{
				return this._url;
			}
			set
			{
				this._url = value;
			}
		}
	}

	/// <summary>
	/// Credentials for formula recognition. It has the Baidu, Tencent Cloud, Youdao and four-part
	/// Tencent entries found in the other key classes, plus simpletex, mathpix and mathBearer
	/// values. Every field is an independent string that starts null.
	/// </summary>
	public sealed class MathOcrKeys
	{
		//百度AppId
		private string _baiduAppid;
		//百度Key
		private string _baiduKey;
		//simpletex的Token
		private string _simpletex;
		//simpletex的Token的名称
		private string _simpletexName;
		//腾讯云AppID
		private string _tencentCloudAppid;
		//腾讯云Key
		private string _tencentCloudKey;
		//有道Appid
		private string _youdaoAppid;
		//有道key
		private string _youdaoKey;
		//mathpix的appid
		private string _mathpixAppid;
		//mathpix的key
		private string _mathpixKey;
		//Bearer密钥
		private string _mathBearer;
		//腾讯云AppID
		private string _tencentAppid;
		/// <summary>
		/// Backs tencent_secretId for formula recognition; it is independent of the same-named
		/// field in every other key class.
		/// </summary>
		private string _tencentSecretId;
		//腾讯云SecretKey
		private string _tencentSecretKey;
		private string _tencentUserid;
		//百度AppId
		public string baiduAppid
		{
			get
			{
				return this._baiduAppid;
			}
			set
			{
				this._baiduAppid = value;
			}
		}

		//百度Key
		public string baiduKey
		{
			get
			{
				return this._baiduKey;
			}
			set
			{
				this._baiduKey = value;
			}
		}

		//simpletex的Token
		public string simpletex
		{
			// The token and its name live in two separate fields, so simpletexName can be set
			// while simpletex is still null; this class does not pair or check them.
			get
			{
				return this._simpletex;
			}
			set
			{
				this._simpletex = value;
			}
		}

		//simpletex的Token的名称
		public string simpletexName
		{
			get
			{
				return this._simpletexName;
			}
			set
			{
				this._simpletexName = value;
			}
		}

		//腾讯云AppID
		public string TencentCloudAppid
		{
			get
			{
				return this._tencentCloudAppid;
			}
			set
			{
				this._tencentCloudAppid = value;
			}
		}

		//腾讯云Key
		public string TencentCloudKey
		{
			get
			{
				return this._tencentCloudKey;
			}
			set
			{
				this._tencentCloudKey = value;
			}
		}

		//有道Appid
		public string youdaoAppid
		{
			get
			{
				return this._youdaoAppid;
			}
			set
			{
				this._youdaoAppid = value;
			}
		}

		//有道key
		public string youdaoKey
		{
			get
			{
				return this._youdaoKey;
			}
			set
			{
				this._youdaoKey = value;
			}
		}

		//mathpix的appid
		public string mathpixAppid
		{
			get
			{
				return this._mathpixAppid;
			}
			set
			{
				this._mathpixAppid = value;
			}
		}

		//mathpix的key
		public string mathpixKey
		{
			get
			{
				return this._mathpixKey;
			}
			set
			{
				this._mathpixKey = value;
			}
		}

		//Bearer密钥
		public string mathBearer
		{
			// Stored as a single string. The class adds no prefix and does not combine it with
			// mathpixAppid or mathpixKey.
			get
			{
				return this._mathBearer;
			}
			set
			{
				this._mathBearer = value;
			}
		}

		//腾讯云AppID
		public string tencent_appid
		{
			get
			{
				return this._tencentAppid;
			}
			set
			{
				this._tencentAppid = value;
			}
		}

		//腾讯云SecretID
		public string tencent_secretId
		{
			get
			{
				return this._tencentSecretId;
			}
			set
			{
				this._tencentSecretId = value;
			}
		}
		//安全密钥
		public string tencent_secretKey
		{
			get
			{
				return this._tencentSecretKey;
			}
			set
			{
				this._tencentSecretKey = value;
			}
		}

		//账号
		public string tencent_userid
		{
			get
			{
				return this._tencentUserid;
			}
			set
			{
				this._tencentUserid = value;
			}
		}
	}

	/// <summary>
	/// Display and language options for translation output. Font size, spacing, centering and
	/// Detection are strings rather than numbers or bools, so each reader decides how to interpret
	/// them. All eight fields start null.
	/// </summary>
	public sealed class TransSettings
	{
		/// <summary>
		/// Held as text: a size of 12 is stored as the string "12" and must be parsed before use.
		/// Null means no value was ever assigned.
		/// </summary>
		private string _transFontSize;
		private string _transFontStyle;
		private string _transSpace;
		private string _transCenter;
		private string _fromLanguagle;
		private string _toLanguagle;
		private string _transPuncuntion;
		private string _detection;
		public string TransFontSize
		{
			get
			{
				return this._transFontSize;
			}
			set
			{
				this._transFontSize = value;
			}
		}

		public string TransFontStyle
		{
			get
			{
				return this._transFontStyle;
			}
			set
			{
				this._transFontStyle = value;
			}
		}

		public string TransSpace
		{
			get
			{
				return this._transSpace;
			}
			set
			{
				this._transSpace = value;
			}
		}

		/// <summary>
		/// A string rather than a bool, so readers compare it with whatever values were written,
		/// and must handle both null and an empty string.
		/// </summary>
		public string TransCenter
		{
			get
			{
				return this._transCenter;
			}
			set
			{
				this._transCenter = value;
			}
		}

		//源语言
		public string FromLanguagle
		{
			// FromLanguagle and ToLanguagle are independent strings; setting both to the same
			// language is not prevented here.
			get
			{
				return this._fromLanguagle;
			}
			set
			{
				this._fromLanguagle = value;
			}
		}

		//目标语言
		public string ToLanguagle
		{
			get
			{
				return this._toLanguagle;
			}
			set
			{
				this._toLanguagle = value;
			}
		}

		//处理标点
		public string TransPuncuntion
		{
			get
			{
				return this._transPuncuntion;
			}
			set
			{
				this._transPuncuntion = value;
			}
		}

		//自动识别语言
		public string Detection
		{
			get
			{
				return this._detection;
			}
			set
			{
				this._detection = value;
			}
		}
	}

	public sealed class ReservedSettings
	{
		private string _name;
	}

	/// <summary>
	/// State for a capture: recognition options, translation options, the capture rectangle and a
	/// flag. OCR and Trans start null and must be assigned before their members are read through
	/// this object. Rectangle is a struct, so it starts as Rectangle.Empty rather than null.
	/// </summary>
	public sealed class CaptureState
	{
		//截图OCR
		private ConfigModels.OcrTextSettings _ocr;
		//截图翻译
		private ConfigModels.TransSettings _trans;
		//截图框大小
		private Rectangle _rectangle;
		/// <summary>
		/// Starts false, the bool default, and only changes when a caller assigns IsPreImg.
		/// </summary>
		private bool _isPreImg;
		//截图OCR
		public ConfigModels.OcrTextSettings OCR
		{
			// Null on a fresh CaptureState, so reading Form.OCR.OCRInterface throws
			// NullReferenceException until an OcrTextSettings is assigned.
			get
			{
				return this._ocr;
			}
			set
			{
				this._ocr = value;
			}
		}

		//截图翻译
		public ConfigModels.TransSettings Trans
		{
			get
			{
				return this._trans;
			}
			set
			{
				this._trans = value;
			}
		}

		//截图框大小
		public Rectangle Rectangle
		{
			// Returns a copy of the struct, so a caller cannot change Width or X through this
			// getter. To move or resize the capture area, build a new Rectangle and assign it
			// through the setter.
			get
			{
				return this._rectangle;
			}
			set
			{
				this._rectangle = value;
			}
		}

		public bool IsPreImg
		{
			get
			{
				return this._isPreImg;
			}
			set
			{
				this._isPreImg = value;
			}
		}
	}

	/// <summary>
	/// Options for recognising a captured region: font, spacing, centering, language, punctuation,
	/// the chosen interface and a status. All eight are strings, OCRStatus included, so states are
	/// told apart by string comparison. All eight start null.
	/// </summary>
	public sealed class OcrTextSettings
	{
		//截图OCR字体大小
		private string _ocrFontSize;
		//截图OCR字体样式
		private string _ocrFontStyle;
		//截图OCR空格样式
		private string _ocrSpace;
		//截图OCR居中样式
		private string _ocrCenter;
		//截图OCR识别语言
		private string _ocrLanguagle;
		//截图OCR标点符号
		private string _ocrPuncuntion;
		//截图OCR接口
		private string _ocrInterface;
		//截图OCR状态
		private string _ocrStatus;
		//截图OCR字体大小
		public string OCRFontSize
		{
			get
			{
				return this._ocrFontSize;
			}
			set
			{
				this._ocrFontSize = value;
			}
		}

		//截图OCR字体样式
		public string OCRFontStyle
		{
			get
			{
				return this._ocrFontStyle;
			}
			set
			{
				this._ocrFontStyle = value;
			}
		}

		//截图OCR空格样式
		public string OCRSpace
		{
			get
			{
				return this._ocrSpace;
			}
			set
			{
				this._ocrSpace = value;
			}
		}

		//截图OCR居中样式
		public string OCRCenter
		{
			get
			{
				return this._ocrCenter;
			}
			set
			{
				this._ocrCenter = value;
			}
		}

		//截图OCR识别语言
		public string OCRLanguagle
		{
			get
			{
				return this._ocrLanguagle;
			}
			set
			{
				this._ocrLanguagle = value;
			}
		}

		//截图OCR标点符号
		public string OCRPuncuntion
		{
			get
			{
				return this._ocrPuncuntion;
			}
			set
			{
				this._ocrPuncuntion = value;
			}
		}

		//截图OCR接口
		public string OCRInterface
		{
			get
			{
				return this._ocrInterface;
			}
			set
			{
				this._ocrInterface = value;
			}
		}

		//截图OCR状态
		public string OCRStatus
		{
			// Since the status is text, null, an empty string and any unrecognised value can all
			// come back from here, and each reader must handle those cases itself.
			get
			{
				return this._ocrStatus;
			}
			set
			{
				this._ocrStatus = value;
			}
		}
	}

	/// <summary>
	/// Credentials for translation services, one string per value, all null until set.
	/// openlclubName and deeplName are stored beside their keys as separate strings, and nothing
	/// here links a name to its key or checks either.
	/// </summary>
	public sealed class TranslateKeys
	{
		//百度AppID
		private string _baiduAppid;
		//百度Key
		private string _baiduKey;
		//搜狗AppID
		private string _sougouAppid;
		/// <summary>
		/// Backs sougouKey, the key that pairs with _sougouAppid; either can be set without the
		/// other.
		/// </summary>
		private string _sougouKey;
		//腾讯AppID
		private string _tencentAppid;
		//腾讯Key
		private string _tencentKey;
		//彩云小译密钥
		private string _caiyuntoken;
		//谷歌Key
		private string _googlekey;
		//有道AppID
		private string _youdaoAppid;
		//有道Key
		private string _youdaoKey;
		//OpenLAIClub的key
		private string _openlclubKey;
		//OpenLAIClub名称
		private string _openlclubName;
		//Deepl的key
		private string _deeplKey;
		//Deepl的名称
		private string _deeplName;
		//百度AppID
		public string baiduAppid
		{
			get
			{
				return this._baiduAppid;
			}
			set
			{
				this._baiduAppid = value;
			}
		}

		//百度Key
		public string baiduKey
		{
			get
			{
				return this._baiduKey;
			}
			set
			{
				this._baiduKey = value;
			}
		}

		//搜狗AppKey
		public string sougouAppid
		{
			get
			{
				return this._sougouAppid;
			}
			set
			{
				this._sougouAppid = value;
			}
		}

		//搜狗SecretKey
		public string sougouKey
		{
			get
			{
				return this._sougouKey;
			}
			set
			{
				this._sougouKey = value;
			}
		}

		//腾讯AppID
		public string tencentAppid
		{
			get
			{
				return this._tencentAppid;
			}
			set
			{
				this._tencentAppid = value;
			}
		}

		//腾讯Key
		public string tencentKey
		{
			get
			{
				return this._tencentKey;
			}
			set
			{
				this._tencentKey = value;
			}
		}

		//彩云小译密钥
		public string caiyuntoken
		{
			get
			{
				return this._caiyuntoken;
			}
			set
			{
				this._caiyuntoken = value;
			}
		}

		//谷歌Key
		public string googlekey
		{
			get
			{
				return this._googlekey;
			}
			set
			{
				this._googlekey = value;
			}
		}

		//有道AppID
		public string youdaoAppid
		{
			get
			{
				return this._youdaoAppid;
			}
			set
			{
				this._youdaoAppid = value;
			}
		}

		//有道Key
		public string youdaoKey
		{
			get
			{
				return this._youdaoKey;
			}
			set
			{
				this._youdaoKey = value;
			}
		}

		//OpenLAIClub的key
		public string openlclubKey
		{
			get
			{
				return this._openlclubKey;
			}
			set
			{
				this._openlclubKey = value;
			}
		}

		//OpenLAIClub名称
		public string openlclubName
		{
			get
			{
				return this._openlclubName;
			}
			set
			{
				this._openlclubName = value;
			}
		}

		//Deepl的key
		public string deeplKey
		{
			get
			{
				return this._deeplKey;
			}
			set
			{
				this._deeplKey = value;
			}
		}

		//Deepl的名称
		public string deeplName
		{
			get
			{
				return this._deeplName;
			}
			set
			{
				this._deeplName = value;
			}
		}
	}

	/// <summary>
	/// A script string plus a list of named script entries. CustomItem has no initializer, so
	/// unlike the lists in InterfaceItems it is null on a fresh instance, and a list must be
	/// assigned before anything can be added. AppConfiguration keeps six properties of this type,
	/// for text, table, math, translation, column and temporary use.
	/// </summary>
	public sealed class CustomScriptGroup
	{
		//自定义脚本
		private string _customScript;
		//扩展项目
		private List<ConfigModels.CustomScriptEntry> _customItem;
		//自定义脚本
		public string Custom_script
		{
			get
			{
				return this._customScript;
			}
			set
			{
				this._customScript = value;
			}
		}

		//扩展项目
		public List<ConfigModels.CustomScriptEntry> CustomItem
		{
			// Returns the stored list itself, so additions change this group directly; a null
			// result means no list was ever assigned.
			get
			{
				return this._customItem;
			}
			set
			{
				this._customItem = value;
			}
		}
	}

	/// <summary>
	/// A label and a key combination, both plain strings. The combination is not parsed here, so a
	/// malformed or repeated combination is only noticed, if at all, by the code that interprets
	/// it.
	/// </summary>
	public sealed class HotkeyBinding
	{
		//文本
		private string _text;
		//快捷键
		private string _hotkeys;
		//文本
		public string Text
		{
			get
			{
				return this._text;
			}
			set
			{
				this._text = value;
			}
		}

		//快捷键
		public string Hotkeys
		{
			get
			{
				return this._hotkeys;
			}
			set
			{
				this._hotkeys = value;
			}
		}
	}

	/// <summary>
	/// One cell of a PanelLayout, holding two text values and its row and column. row and col are
	/// ints that start at 0, with no bounds check against PanelLayout.Lines, and a cell does not
	/// know which layout holds it.
	/// </summary>
	public sealed class PanelCell
	{
		//maintxt
		private string _maintxt;
		//listtxt
		private string _listtxt;
		//row
		private int _row;
		//col
		private int _col;
		//maintxt
		public string maintxt
		{
			get
			{
				return this._maintxt;
			}
			set
			{
				this._maintxt = value;
			}
		}

		//listtxt
		public string listtxt
		{
			get
			{
				return this._listtxt;
			}
			set
			{
				this._listtxt = value;
			}
		}

		//row
		public int row
		{
			get
			{
				return this._row;
			}
			set
			{
				this._row = value;
			}
		}

		//col
		public int col
		{
			get
			{
				return this._col;
			}
			set
			{
				this._col = value;
			}
		}
	}

	public sealed class PlaceholderSettings
	{
		private string _content;
	}

	/// <summary>
	/// One HotkeyBinding per feature. Every field starts null, so a feature whose binding was never
	/// assigned has no object at all, and reading HotKeyOCR.Text then throws
	/// NullReferenceException. Nothing here stops two features from holding the same key string, or
	/// even the same HotkeyBinding instance.
	/// </summary>
	public sealed class HotkeySettings
	{
		//ocr
		private ConfigModels.HotkeyBinding _hotKeyOCR;
		//ocr_txt
		private ConfigModels.HotkeyBinding _hotKeyOCRTxt;
		//show
		private ConfigModels.HotkeyBinding _hotKeyShow;
		//muliti
		private ConfigModels.HotkeyBinding _hotKeyMuliti;
		//录制
		private ConfigModels.HotkeyBinding _hotKeyRecoder;
		//粘贴板
		private ConfigModels.HotkeyBinding _hotKeyPaste;
		/// <summary>
		/// Backs HotKeyCatch; like every binding in this class, it is null until a HotkeyBinding is
		/// assigned.
		/// </summary>
		private ConfigModels.HotkeyBinding _hotKeyCatch;
		//ocr截图
		private ConfigModels.HotkeyBinding _hotKeyOCRRect;
		//翻译截图
		private ConfigModels.HotkeyBinding _hotKeyQuicktrans;
		//搜索
		private ConfigModels.HotkeyBinding _hotKeySearch;
		//快捷板
		private ConfigModels.HotkeyBinding _quickPanel;
		//列提取
		private ConfigModels.HotkeyBinding _hotKeyOCRColumn;
		/// <summary>
		/// Backs HotKeyOCRMagic; it starts null, the same as its neighbours.
		/// </summary>
		private ConfigModels.HotkeyBinding _hotKeyOCRMagic;
		//表格提取
		private ConfigModels.HotkeyBinding _hotKeyOCRTable;
		//数学公式
		private ConfigModels.HotkeyBinding _hotKeyOCRMath;
		//ocr增强
		private ConfigModels.HotkeyBinding _hotKeyOCRPlus;
		//ocr翻译
		private ConfigModels.HotkeyBinding _hotKeyOCRTrans;
		//浮动面板
		private ConfigModels.HotkeyBinding _hotkeyFloatPanel;
		//语音
		private ConfigModels.HotkeyBinding _hotkeyVoice;
		//划词翻译
		private ConfigModels.HotkeyBinding _hotKeySelecttrans;
		//ocr
		public ConfigModels.HotkeyBinding HotKeyOCR
		{
			get
			{
				return this._hotKeyOCR;
			}
			set
			{
				this._hotKeyOCR = value;
			}
		}

		//ocr_txt
		public ConfigModels.HotkeyBinding HotKeyOCRTxt
		{
			get
			{
				return this._hotKeyOCRTxt;
			}
			set
			{
				this._hotKeyOCRTxt = value;
			}
		}

		//show
		public ConfigModels.HotkeyBinding HotKeyShow
		{
			get
			{
				return this._hotKeyShow;
			}
			set
			{
				this._hotKeyShow = value;
			}
		}

		//muliti
		public ConfigModels.HotkeyBinding HotKeyMuliti
		{
			get
			{
				return this._hotKeyMuliti;
			}
			set
			{
				this._hotKeyMuliti = value;
			}
		}

		//录制
		public ConfigModels.HotkeyBinding HotKeyRecoder
		{
			get
			{
				return this._hotKeyRecoder;
			}
			set
			{
				this._hotKeyRecoder = value;
			}
		}

		//粘贴板
		public ConfigModels.HotkeyBinding HotKeyPaste
		{
			get
			{
				return this._hotKeyPaste;
			}
			set
			{
				this._hotKeyPaste = value;
			}
		}

		public ConfigModels.HotkeyBinding HotKeyCatch
		{
			// Returns the stored instance, so changing its Text or Hotkeys updates this setting
			// without going through the setter.
			get
			{
				return this._hotKeyCatch;
			}
			set
			{
				this._hotKeyCatch = value;
			}
		}

		//ocr截图
		public ConfigModels.HotkeyBinding HotKeyOCRRect
		{
			get
			{
				return this._hotKeyOCRRect;
			}
			set
			{
				this._hotKeyOCRRect = value;
			}
		}

		//翻译截图
		public ConfigModels.HotkeyBinding HotKeyQuicktrans
		{
			get
			{
				return this._hotKeyQuicktrans;
			}
			set
			{
				this._hotKeyQuicktrans = value;
			}
		}

		//搜索
		public ConfigModels.HotkeyBinding HotKeySearch
		{
			get
			{
				return this._hotKeySearch;
			}
			set
			{
				this._hotKeySearch = value;
			}
		}

		//快捷板
		public ConfigModels.HotkeyBinding QuickPanel
		{
			get
			{
				return this._quickPanel;
			}
			set
			{
				this._quickPanel = value;
			}
		}

		//列提取
		public ConfigModels.HotkeyBinding HotKeyOCRColumn
		{
			get
			{
				return this._hotKeyOCRColumn;
			}
			set
			{
				this._hotKeyOCRColumn = value;
			}
		}

		public ConfigModels.HotkeyBinding HotKeyOCRMagic
		{
			get
			{
				return this._hotKeyOCRMagic;
			}
			set
			{
				this._hotKeyOCRMagic = value;
			}
		}

		//表格提取
		public ConfigModels.HotkeyBinding HotKeyOCRTable
		{
			get
			{
				return this._hotKeyOCRTable;
			}
			set
			{
				this._hotKeyOCRTable = value;
			}
		}

		//数学公式
		public ConfigModels.HotkeyBinding HotKeyOCRMath
		{
			get
			{
				return this._hotKeyOCRMath;
			}
			set
			{
				this._hotKeyOCRMath = value;
			}
		}

		//ocr增强
		public ConfigModels.HotkeyBinding HotKeyOCRPlus
		{
			get
			{
				return this._hotKeyOCRPlus;
			}
			set
			{
				this._hotKeyOCRPlus = value;
			}
		}

		//ocr翻译
		public ConfigModels.HotkeyBinding HotKeyOCRTrans
		{
			get
			{
				return this._hotKeyOCRTrans;
			}
			set
			{
				this._hotKeyOCRTrans = value;
			}
		}

		//浮动面板
		public ConfigModels.HotkeyBinding HotkeyFloatPanel
		{
			get
			{
				return this._hotkeyFloatPanel;
			}
			set
			{
				this._hotkeyFloatPanel = value;
			}
		}

		//语音
		public ConfigModels.HotkeyBinding HotkeyVoice
		{
			get
			{
				return this._hotkeyVoice;
			}
			set
			{
				this._hotkeyVoice = value;
			}
		}

		//划词翻译
		public ConfigModels.HotkeyBinding HotKeySelecttrans
		{
			get
			{
				return this._hotKeySelecttrans;
			}
			set
			{
				this._hotKeySelecttrans = value;
			}
		}
	}

	/// <summary>
	/// Image pre-processing options, reached through AppConfiguration.OCRPlus. Brightness and
	/// Contrast start at 100, and the three bool flags are explicitly set to false, which is also
	/// the bool default. LeftorRight and Clear start null. The int setters accept any value, so 0,
	/// negative or very large levels are stored unchecked.
	/// </summary>
	public sealed class ImageAdjustSettings
	{
		/// <summary>
		/// A string choice with no initializer, so LeftorRight reads null until it is set.
		/// </summary>
		private string _leftorRight;
		//清除选项
		private string _clear;
		//亮度
		private int _brightness = 100;
		//清除直线
		private bool _clearLine = false;
		//绘制表格
		private bool _drawTable = false;
		//灰度绘制
		private bool _drawGray = false;
		//对比度
		private int _contrast = 100;
		public string LeftorRight
		{
			get
			{
				return this._leftorRight;
			}
			set
			{
				this._leftorRight = value;
			}
		}

		//清除选项
		public string Clear
		{
			get
			{
				return this._clear;
			}
			set
			{
				this._clear = value;
			}
		}

		//亮度
		public int Brightness
		{
			// A fresh instance reports 100, not 0, because of the field initializer; a caller that
			// never sets Brightness keeps that 100.
			get
			{
				return this._brightness;
			}
			set
			{
				this._brightness = value;
			}
		}

		//清除直线
		public bool ClearLine
		{
			get
			{
				return this._clearLine;
			}
			set
			{
				this._clearLine = value;
			}
		}

		//绘制表格
		public bool DrawTable
		{
			get
			{
				return this._drawTable;
			}
			set
			{
				this._drawTable = value;
			}
		}

		//灰度绘制
		public bool DrawGray
		{
			get
			{
				return this._drawGray;
			}
			set
			{
				this._drawGray = value;
			}
		}

		//对比度
		public int Contrast
		{
			get
			{
				return this._contrast;
			}
			set
			{
				this._contrast = value;
			}
		}
	}

	/// <summary>
	/// The largest key set. It has three local engine paths followed by credentials for online
	/// recognition services, with separate entries for general, accurate, handwriting and
	/// multilingual variants. Each value is its own string, null until set, and none depends on
	/// another.
	/// </summary>
	public sealed class OcrEngineKeys
	{
		//rapidocr路径
		private string _rapidocrPath;
		//paddleocrPath
		private string _paddleocrPath;
		//chineselite路径
		private string _chineselitePath;
		//百度AppId
		private string _baiduAppid;
		//百度Key
		private string _baiduKey;
		//百度AppIdAll
		private string _baiduAppidAll;
		//百度KeyAll
		private string _baiduKeyAll;
		//百度accurateAppId
		private string _baiduaccurateAppid;
		//百度accurateKey
		private string _baiduaccurateKey;
		//百度手写AppId
		private string _baiduhandwritingAppid;
		//百度手写Key
		private string _baiduhandwritingKey;
		//搜狗AppKey
		private string _sougouAppid;
		//搜狗SecretKey
		private string _sougouKey;
		//讯飞AppID
		private string _xunfeiAppid;
		//讯飞API Key
		private string _xunfeiKey;
		//讯飞API SecretKey
		private string _xunfeiSecretkey;
		//贺鹤AppID
		private string _heheAppid;
		//贺鹤Key
		private string _heheKey;
		//讯飞手写AppID
		private string _xunfeiHandwritingAppid;
		//讯飞手写Key
		private string _xunfeiHandwritingKey;
		//讯飞通用AppID
		private string _xunfeiGeneralAppid;
		//讯飞通用Key
		private string _xunfeiGeneralKey;
		//讯飞多语种AppID
		private string _xunfeiMultilingualAppid;
		//讯飞多语种Key
		private string _xunfeiMultilingualKey;
		//讯飞多语种ApiSecret
		private string _xunfeiMultilingualSecretkey;
		//腾讯AppID
		private string _tencentAppidBasic;
		//腾讯Key
		private string _tencentKeyBasic;
		//腾讯云AppID
		private string _tencentCloudAppid;
		//腾讯云Key
		private string _tencentCloudKey;
		//腾讯手写AppID
		private string _handTencentCloudAppid;
		//腾讯手写Key
		private string _handTencentCloudKey;
		//腾讯云AppID
		private string _tencentAppid;
		//腾讯云SecretId
		private string _tencentSecretId;
		//腾讯云SecretKey
		private string _tencentSecretKey;
		//腾讯云账号
		private string _tencentUserid;
		//有道AppID
		private string _youdaoAppid;
		//有道Key
		private string _youdaoKey;
		//腾讯手写AppID
		private string _handtencentAppid;
		//腾讯手写SecretId
		private string _handtencentSecretId;
		//腾讯手写SecretKey
		private string _handtencentSecretKey;
		//腾讯手写账号
		private string _handtencentUserid;
		//rapidocr路径
		public string rapidocrPath
		{
			// The path is returned exactly as given and is not checked for existence here, so a
			// missing folder or a null value only shows up when the path is used.
			get
			{
				return this._rapidocrPath;
			}
			set
			{
				this._rapidocrPath = value;
			}
		}

		//paddleocrPath
		public string paddleocrPath
		{
			get
			{
				return this._paddleocrPath;
			}
			set
			{
				this._paddleocrPath = value;
			}
		}

		//chineselite路径
		public string chineselitePath
		{
			get
			{
				return this._chineselitePath;
			}
			set
			{
				this._chineselitePath = value;
			}
		}

		//百度AppId
		public string baiduAppid
		{
			get
			{
				return this._baiduAppid;
			}
			set
			{
				this._baiduAppid = value;
			}
		}

		//百度Key
		public string baiduKey
		{
			get
			{
				return this._baiduKey;
			}
			set
			{
				this._baiduKey = value;
			}
		}

		//百度AppIdAll
		public string baiduAppidAll
		{
			// A third Baidu pair, alongside baiduAppid/baiduKey and the accurate and handwriting
			// pairs. Each pair has its own fields, so one pair being set says nothing about the
			// others.
			get
			{
				return this._baiduAppidAll;
			}
			set
			{
				this._baiduAppidAll = value;
			}
		}

		//百度KeyAll
		public string baiduKeyAll
		{
			get
			{
				return this._baiduKeyAll;
			}
			set
			{
				this._baiduKeyAll = value;
			}
		}

		//百度accurateAppId
		public string baiduaccurateAppid
		{
			get
			{
				return this._baiduaccurateAppid;
			}
			set
			{
				this._baiduaccurateAppid = value;
			}
		}

		//百度accurateKey
		public string baiduaccurateKey
		{
			get
			{
				return this._baiduaccurateKey;
			}
			set
			{
				this._baiduaccurateKey = value;
			}
		}

		//百度手写AppId
		public string baiduhandwritingAppid
		{
			get
			{
				return this._baiduhandwritingAppid;
			}
			set
			{
				this._baiduhandwritingAppid = value;
			}
		}

		//百度手写Key
		public string baiduhandwritingKey
		{
			get
			{
				return this._baiduhandwritingKey;
			}
			set
			{
				this._baiduhandwritingKey = value;
			}
		}

		//搜狗AppKey
		public string sougouAppid
		{
			get
			{
				return this._sougouAppid;
			}
			set
			{
				this._sougouAppid = value;
			}
		}

		//搜狗SecretKey
		public string sougouKey
		{
			get
			{
				return this._sougouKey;
			}
			set
			{
				this._sougouKey = value;
			}
		}

		//讯飞AppID
		public string xunfei_appid
		{
			get
			{
				return this._xunfeiAppid;
			}
			set
			{
				this._xunfeiAppid = value;
			}
		}

		//讯飞API Key
		public string xunfei_key
		{
			get
			{
				return this._xunfeiKey;
			}
			set
			{
				this._xunfeiKey = value;
			}
		}

		//讯飞API SecretKey
		public string xunfei_secretkey
		{
			get
			{
				return this._xunfeiSecretkey;
			}
			set
			{
				this._xunfeiSecretkey = value;
			}
		}

		//贺鹤AppID
		public string hehe_appid
		{
			get
			{
				return this._heheAppid;
			}
			set
			{
				this._heheAppid = value;
			}
		}

		//贺鹤Key
		public string hehe_key
		{
			get
			{
				return this._heheKey;
			}
			set
			{
				this._heheKey = value;
			}
		}

		//讯飞手写AppID
		public string xunfei_handwriting_appid
		{
			get
			{
				return this._xunfeiHandwritingAppid;
			}
			set
			{
				this._xunfeiHandwritingAppid = value;
			}
		}

		//讯飞手写Key
		public string xunfei_handwriting_key
		{
			get
			{
				return this._xunfeiHandwritingKey;
			}
			set
			{
				this._xunfeiHandwritingKey = value;
			}
		}

		//讯飞通用AppID
		public string xunfei_general_appid
		{
			get
			{
				return this._xunfeiGeneralAppid;
			}
			set
			{
				this._xunfeiGeneralAppid = value;
			}
		}

		//讯飞通用Key
		public string xunfei_general_key
		{
			get
			{
				return this._xunfeiGeneralKey;
			}
			set
			{
				this._xunfeiGeneralKey = value;
			}
		}

		//讯飞多语种AppID
		public string xunfei_Multilingual_appid
		{
			get
			{
				return this._xunfeiMultilingualAppid;
			}
			set
			{
				this._xunfeiMultilingualAppid = value;
			}
		}

		//讯飞多语种Key
		public string xunfei_Multilingual_key
		{
			get
			{
				return this._xunfeiMultilingualKey;
			}
			set
			{
				this._xunfeiMultilingualKey = value;
			}
		}

		//讯飞多语种ApiSecret
		public string xunfei_Multilingual_secretkey
		{
			// Like the base xunfei set, the multilingual set has a secret key as its third part;
			// the handwriting and general sets have only an app id and a key.
			get
			{
				return this._xunfeiMultilingualSecretkey;
			}
			set
			{
				this._xunfeiMultilingualSecretkey = value;
			}
		}

		//腾讯AppID
		public string TencentAppid
		{
			// Reads _tencentAppidBasic, not _tencentAppid. TencentAppid and tencent_appid differ
			// only in case and underscore, yet they are independent values, so editing one leaves
			// the other unchanged.
			get
			{
				return this._tencentAppidBasic;
			}
			set
			{
				this._tencentAppidBasic = value;
			}
		}

		//腾讯Key
		public string TencentKey
		{
			get
			{
				return this._tencentKeyBasic;
			}
			set
			{
				this._tencentKeyBasic = value;
			}
		}

		//腾讯云AppID
		public string TencentCloudAppid
		{
			get
			{
				return this._tencentCloudAppid;
			}
			set
			{
				this._tencentCloudAppid = value;
			}
		}

		//腾讯云Key
		public string TencentCloudKey
		{
			get
			{
				return this._tencentCloudKey;
			}
			set
			{
				this._tencentCloudKey = value;
			}
		}

		//腾讯手写AppID
		public string HandTencentCloudAppid
		{
			// Handwriting credentials come in two forms here: the HandTencentCloudAppid/Key pair
			// and the four Handtencent_ values. Each has its own field, and setting one form does
			// not fill in the other.
			get
			{
				return this._handTencentCloudAppid;
			}
			set
			{
				this._handTencentCloudAppid = value;
			}
		}

		//腾讯手写Key
		public string HandTencentCloudKey
		{
			get
			{
				return this._handTencentCloudKey;
			}
			set
			{
				this._handTencentCloudKey = value;
			}
		}

		//腾讯云AppID
		public string tencent_appid
		{
			get
			{
				return this._tencentAppid;
			}
			set
			{
				this._tencentAppid = value;
			}
		}

		//腾讯云SecretId
		public string tencent_secretId
		{
			get
			{
				return this._tencentSecretId;
			}
			set
			{
				this._tencentSecretId = value;
			}
		}

		//腾讯云SecretKey
		public string tencent_secretKey
		{
			get
			{
				return this._tencentSecretKey;
			}
			set
			{
				this._tencentSecretKey = value;
			}
		}

		//腾讯云账号
		public string tencent_userid
		{
			get
			{
				return this._tencentUserid;
			}
			set
			{
				this._tencentUserid = value;
			}
		}

		//有道AppID
		public string youdaoAppid
		{
			get
			{
				return this._youdaoAppid;
			}
			set
			{
				this._youdaoAppid = value;
			}
		}

		//有道Key
		public string youdaoKey
		{
			get
			{
				return this._youdaoKey;
			}
			set
			{
				this._youdaoKey = value;
			}
		}

		//腾讯手写AppID
		public string Handtencent_appid
		{
			get
			{
				return this._handtencentAppid;
			}
			set
			{
				this._handtencentAppid = value;
			}
		}

		//腾讯手写SecretId
		public string Handtencent_secretId
		{
			get
			{
				return this._handtencentSecretId;
			}
			set
			{
				this._handtencentSecretId = value;
			}
		}

		//腾讯手写SecretKey
		public string Handtencent_secretKey
		{
			get
			{
				return this._handtencentSecretKey;
			}
			set
			{
				this._handtencentSecretKey = value;
			}
		}

		//腾讯手写账号
		public string Handtencent_userid
		{
			get
			{
				return this._handtencentUserid;
			}
			set
			{
				this._handtencentUserid = value;
			}
		}
	}

	/// <summary>
	/// One named script with an on/off flag. Enable starts true, so an entry created without
	/// setting it is active; text and Custom_script start null.
	/// </summary>
	public sealed class CustomScriptEntry
	{
		//名称
		private string _text;
		//脚本
		private string _customScript;
		//开启
		private bool _enable = true;
		//名称
		public string text
		{
			get
			{
				return this._text;
			}
			set
			{
				this._text = value;
			}
		}

		//脚本
		public string Custom_script
		{
			get
			{
				return this._customScript;
			}
			set
			{
				this._customScript = value;
			}
		}

		//开启
		public bool Enable
		{
			// Defaults to true through the field initializer, so a caller that never sets Enable
			// gets an enabled entry.
			get
			{
				return this._enable;
			}
			set
			{
				this._enable = value;
			}
		}
	}

	/// <summary>
	/// An account name and password, plus an int id. Password returns whatever string was assigned,
	/// unchanged, and all three members are independent.
	/// </summary>
	public sealed class AccountInfo
	{
		/// <summary>
		/// Starts at 0 and is changed only through the id setter, so 0 can also mean that no id was
		/// ever assigned.
		/// </summary>
		private int _id;
		//账号
		private string _account;
		//密码
		private string _password;
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		//账号
		public string Account
		{
			get
			{
				return this._account;
			}
			set
			{
				this._account = value;
			}
		}

		//密码
		public string Password
		{
			get
			{
				return this._password;
			}
			set
			{
				this._password = value;
			}
		}
	}

	/// <summary>
	/// Root of the settings tree. No field has an initializer, so a new AppConfiguration has every
	/// group null, and each group, for example Set or Hotkey, must be assigned before anything is
	/// read through it. The six CustOCR properties share the CustomScriptGroup type but are
	/// separate objects, unless a caller assigns the same instance to more than one.
	/// </summary>
	public sealed class AppConfiguration
	{
		/// <summary>
		/// Holds the image adjustment group. Its Brightness and Contrast defaults of 100 only exist
		/// once an ImageAdjustSettings instance has been created and assigned here.
		/// </summary>
		private ConfigModels.ImageAdjustSettings _ocrPlus;
		private ConfigModels.AccountInfo _information;
		private ConfigModels.CaptureState _form;
		private ConfigModels.BatchSettings _batch;
		/// <summary>
		/// Holds the general options. The true defaults in ApplicationSettings, such as HasKey and
		/// IsAdmin, apply only once an instance is placed here; until then, reading Set.HasKey
		/// throws.
		/// </summary>
		private ConfigModels.ApplicationSettings _set;
		private ConfigModels.HotkeySettings _hotkey;
		/// <summary>
		/// Assigning a new ApiUrls here brings in its five StringTable-derived default strings;
		/// while this field is null, there are none.
		/// </summary>
		private ConfigModels.ApiUrls _interface;
		/// <summary>
		/// Holds the OcrSettings group, so per-service credentials are reached as CustomKey.TxtOCR,
		/// CustomKey.Translate and so on.
		/// </summary>
		private ConfigModels.OcrSettings _customKey;
		private ConfigModels.CustransSettings _custrans;
		/// <summary>
		/// The first of six CustomScriptGroup fields. Each property has its own field, so the
		/// groups share no list unless the same instance is assigned twice.
		/// </summary>
		private ConfigModels.CustomScriptGroup _custOCRTxt;
		//自定义-表格OCR
		private ConfigModels.CustomScriptGroup _custOCRTable;
		//自定义-数学OCR
		private ConfigModels.CustomScriptGroup _custOCRMath;
		//自定义-翻译
		private ConfigModels.CustomScriptGroup _custOCRTrans;
		//自定义-列提取
		private ConfigModels.CustomScriptGroup _custOCRColumn;
		//自定义-浮动板
		private ConfigModels.PanelLayout _customPanel;
		//自定义-临时翻译
		private ConfigModels.CustomScriptGroup _custOCRTemp;
		//接口列表
		private ConfigModels.InterfaceItems _interfacelist;
		//OCR增强
		public ConfigModels.ImageAdjustSettings OCRPlus
		{
			get
			{
				return this._ocrPlus;
			}
			set
			{
				this._ocrPlus = value;
			}
		}

		//账户信息
		public ConfigModels.AccountInfo Information
		{
			get
			{
				return this._information;
			}
			set
			{
				this._information = value;
			}
		}

		//截图
		public ConfigModels.CaptureState Form
		{
			// Returns the CaptureState itself. Its Rectangle still has to be replaced whole,
			// through the Rectangle setter on that object.
			get
			{
				return this._form;
			}
			set
			{
				this._form = value;
			}
		}

		//批量处理
		public ConfigModels.BatchSettings Batch
		{
			get
			{
				return this._batch;
			}
			set
			{
				this._batch = value;
			}
		}

		//设置
		public ConfigModels.ApplicationSettings Set
		{
			get
			{
				return this._set;
			}
			set
			{
				this._set = value;
			}
		}

		//快捷键
		public ConfigModels.HotkeySettings Hotkey
		{
			get
			{
				return this._hotkey;
			}
			set
			{
				this._hotkey = value;
			}
		}

		//接口设置
		public ConfigModels.ApiUrls Interface
		{
			get
			{
				return this._interface;
			}
			set
			{
				this._interface = value;
			}
		}

		//Key设置
		public ConfigModels.OcrSettings CustomKey
		{
			get
			{
				return this._customKey;
			}
			set
			{
				this._customKey = value;
			}
		}

		//翻译扩展
		public ConfigModels.CustransSettings Custrans
		{
			get
			{
				return this._custrans;
			}
			set
			{
				this._custrans = value;
			}
		}

		//自定义-图文OCR
		public ConfigModels.CustomScriptGroup CustOCRTxt
		{
			get
			{
				return this._custOCRTxt;
			}
			set
			{
				this._custOCRTxt = value;
			}
		}

		//自定义-表格OCR
		public ConfigModels.CustomScriptGroup CustOCRTable
		{
			get
			{
				return this._custOCRTable;
			}
			set
			{
				this._custOCRTable = value;
			}
		}

		//自定义-数学OCR
		public ConfigModels.CustomScriptGroup CustOCRMath
		{
			get
			{
				return this._custOCRMath;
			}
			set
			{
				this._custOCRMath = value;
			}
		}

		//自定义-翻译
		public ConfigModels.CustomScriptGroup CustOCRTrans
		{
			get
			{
				return this._custOCRTrans;
			}
			set
			{
				this._custOCRTrans = value;
			}
		}

		//自定义-列提取
		public ConfigModels.CustomScriptGroup CustOCRColumn
		{
			get
			{
				return this._custOCRColumn;
			}
			set
			{
				this._custOCRColumn = value;
			}
		}

		//自定义-浮动板
		public ConfigModels.PanelLayout CustomPanel
		{
			get
			{
				return this._customPanel;
			}
			set
			{
				this._customPanel = value;
			}
		}

		//自定义-临时翻译
		public ConfigModels.CustomScriptGroup CustOCRTemp
		{
			get
			{
				return this._custOCRTemp;
			}
			set
			{
				this._custOCRTemp = value;
			}
		}

		//接口列表
		public ConfigModels.InterfaceItems Interfacelist
		{
			get
			{
				return this._interfacelist;
			}
			set
			{
				this._interfacelist = value;
			}
		}
	}

	/// <summary>
	/// Groups the five credential sets by feature. TxtOCR holds OcrEngineKeys, and ColumnOCR,
	/// TableOCR, MathOCR and Translate hold their matching key classes. All five start null.
	/// </summary>
	public sealed class OcrSettings
	{
		//列OCR
		private ConfigModels.ColumnOcrKeys _columnOCR;
		//文档OCR
		private ConfigModels.OcrEngineKeys _txtOCR;
		//表格OCR
		private ConfigModels.TableOcrKeys _tableOCR;
		//数学OCR
		private ConfigModels.MathOcrKeys _mathOCR;
		//翻译
		private ConfigModels.TranslateKeys _translate;
		//列OCR
		public ConfigModels.ColumnOcrKeys ColumnOCR
		{
			get
			{
				return this._columnOCR;
			}
			set
			{
				this._columnOCR = value;
			}
		}

		//文档OCR
		public ConfigModels.OcrEngineKeys TxtOCR
		{
			get
			{
				return this._txtOCR;
			}
			set
			{
				this._txtOCR = value;
			}
		}

		//表格OCR
		public ConfigModels.TableOcrKeys TableOCR
		{
			get
			{
				return this._tableOCR;
			}
			set
			{
				this._tableOCR = value;
			}
		}

		//数学OCR
		public ConfigModels.MathOcrKeys MathOCR
		{
			get
			{
				return this._mathOCR;
			}
			set
			{
				this._mathOCR = value;
			}
		}

		//翻译
		public ConfigModels.TranslateKeys Translate
		{
			get
			{
				return this._translate;
			}
			set
			{
				this._translate = value;
			}
		}
	}

	/// <summary>
	/// Five strings, one each for text, table, column and math recognition and one for translation.
	/// Each is filled by a StringTable.ays call in a field initializer, so the calls run every time
	/// an ApiUrls is constructed, and a setter changes the value only for that instance.
	/// </summary>
	public sealed class ApiUrls
	{
		//文档OCR
		private string _txtOCR = StringTable.ays(1503795510);
		//表格OCR
		private string _tableOCR = StringTable.ays(1503796387);
		//列OCR
		private string _columnOCR = StringTable.ays(1503796534);
		//数学OCR
		private string _mathOCR = StringTable.ays(1503796221);
		//翻译
		private string _trans = StringTable.ays(1503789389);
		/// <summary>
		/// Null or an empty string is accepted, and the StringTable default is not restored
		/// afterwards.
		/// </summary>
		public string TxtOCR
		{
			get
			{
				return this._txtOCR;
			}
			set
			{
				this._txtOCR = value;
			}
		}

		public string TableOCR
		{
			get
			{
				return this._tableOCR;
			}
			set
			{
				this._tableOCR = value;
			}
		}

		public string ColumnOCR
		{
			get
			{
				return this._columnOCR;
			}
			set
			{
				this._columnOCR = value;
			}
		}

		public string MathOCR
		{
			get
			{
				return this._mathOCR;
			}
			set
			{
				this._mathOCR = value;
			}
		}

		public string Trans
		{
			get
			{
				return this._trans;
			}
			set
			{
				this._trans = value;
			}
		}
	}

	/// <summary>
	/// General application options, the bulk of the settings tree. Most fields start at the type
	/// default (false, 0 or null). HasKey, IsAdmin and AfterOfficeMath start true, PicCompress
	/// starts at 100, and ColumnSpace and ColumnGuid start with StringTable values. Several values
	/// that read like numbers or choices, such as ProxyPort, CheckTime and CountModel, are strings
	/// whose parsing belongs to their readers.
	/// </summary>
	public sealed class ApplicationSettings
	{
		//是否有key
		private bool _hasKey = true;
		//上传时间
		private DateTime _uploadTime = default(DateTime);
		//图片路径
		private string _imgPath;
		//图片压缩
		private int _picCompress = 100;
		//列提取分隔符
		private string _columnSpace = StringTable.ays(1503820118);
		//面板位置
		private Point _panelLocation = default(Point);
		//绘制矩形
		private bool _drawRectangle;
		//是否图片路径
		private bool _isImgPath;
		//绘制圆形
		private bool _drawEllipse;
		//绘制上传
		private bool _drawUpload;
		//绘制文字
		private bool _drawText;
		//绘制步骤
		private bool _drawStep;
		//绘制多边形
		private bool _drawPolygon;
		//绘制高斯模糊
		private bool _drawGaus;
		//绘制录制
		private bool _drawRecoder;
		//绘制马赛克
		private bool _drawMosaic;
		//绘制高亮
		private bool _drawHighlight;
		//绘制箭头
		private bool _drawArrow;
		//填充矩形
		private bool _drawRectangleFill;
		//绘制直线
		private bool _drawLine;
		//截图后OCR
		private bool _catchShowOCR;
		//截图OCR放大
		private bool _ocrIsZoom;
		//截图放大
		private bool _catchIsZoom;
		//Gif复制
		private string _isGifCopy;
		//透明色
		private string _transparentColor;
		//数学公式格式
		private string _mathFormat;
		/// <summary>
		/// Set by a StringTable.ays call at construction; no Guid is generated anywhere in this
		/// class.
		/// </summary>
		private string _columnGuid = StringTable.ays(1503848392);
		//数学预览
		private bool _afterMathpreview = false;
		/// <summary>
		/// Starts false, as do _beforeShow and _afterShow, while the nearby _isAdmin and
		/// _afterOfficeMath start true.
		/// </summary>
		private bool _beforeStart;
		//管理员
		private bool _isAdmin = true;
		/// <summary>
		/// Starts true, so a fresh instance reports AfterOfficeMath as enabled until a caller
		/// clears it.
		/// </summary>
		private bool _afterOfficeMath = true;
		private bool _beforeShow;
		//置顶
		private bool _afterTopmost;
		private bool _afterShow;
		//复制
		private bool _afterCopy;
		//翻译
		private bool _afterTrans;
		//复制带排版
		private bool _copyWithFormat;
		//截图-显示十字线
		private bool _catchIsShowCross;
		//捕获是否通知
		private bool _afterMsg;
		//OCR截图十字
		private bool _ocrIsCross;
		//加载动画
		private string _loadinganimation;
		//复制带文件
		private bool _copyWithFile;
		/// <summary>
		/// Separate from _isAdmin: IsAdmin starts true and StartAdmin starts false, and nothing in
		/// this class keeps the two in step.
		/// </summary>
		private bool _startAdmin;
		//OCR格式
		private string _ocrFormat;
		//工具模式
		private string _toolsMode;
		//启动浮动面板
		private bool _startFloatPanel;
		//截图名称后缀
		private string _catchExName;
		//坐标样式
		private string _markLocation;
		/// <summary>
		/// A string with no initializer, so Compose reads null until it is set.
		/// </summary>
		private string _compose;
		//图片上传方式
		private string _upLoadimage;
		//图片上传格式
		private string _imageupdateformat;
		//smms的token
		private string _smmstoken;
		//Ftp路径
		private string _ftpPath;
		/// <summary>
		/// An int, unlike ProxyPort, which is a string. A fresh instance has port 0, and the setter
		/// accepts any int, negative values included.
		/// </summary>
		private int _ftpPort;
		private string _ftpAccount;
		private string _ftpPassword;
		private string _ftpAddress;
		/// <summary>
		/// This and the four Cos fields after it are independent strings with no initializers; none
		/// of them requires the others to be set.
		/// </summary>
		private string _cosSecretId;
		private string _cosSecretKey;
		private string _cosBucket;
		private string _cosRegion;
		private string _cosPath;
		private string _catchName;
		private string _getColor;
		private bool _isSound;
		private string _soundPath;
		/// <summary>
		/// ProxyUrl, ProxyPort, ProxyName and ProxyPassWord are all strings with no initializer.
		/// Since the port is text, both "8080" and "" are accepted, and any numeric check happens
		/// where the value is used.
		/// </summary>
		private string _proxyUrl;
		private string _proxyPort;
		private string _proxyName;
		private string _proxyPassWord;
		/// <summary>
		/// ProxySystem, ProxyNo and ProxyCustom are three independent bools that all start false.
		/// The class does not force exactly one of them on, so a fresh instance has none selected
		/// and a caller can set several.
		/// </summary>
		private bool _proxySystem;
		private bool _proxyNo;
		private bool _proxyCustom;
		private string _searchApi;
		private string _plusAuto;
		private string _countModel;
		/// <summary>
		/// The four actor flags are independent bools that all start false, and none of them is
		/// cleared when another is set.
		/// </summary>
		private bool _actorBaiduBoy;
		private string _catchRect;
		private bool _actorBaiduGirl;
		private bool _actorBoy;
		private bool _actorGirl;
		/// <summary>
		/// VoiceSpeed and VoiceTone are ints that start at 0; the setters do no range check.
		/// </summary>
		private int _voiceSpeed;
		private int _voiceTone;
		/// <summary>
		/// A bool, while the related CheckTime is a string whose reader must parse it.
		/// </summary>
		private bool _isCheckupdate;
		private string _checkTime;
		private string _isClosing;
		private string _doubleTray;
		private bool _isCover;
		private string _recodermode;
		private string _themeColor;
		private string _animationPath;
		/// <summary>
		/// Starts at 0, which is what a fresh instance reports, and the setter stores any int
		/// unchecked.
		/// </summary>
		private int _animationfps;
		//是否有key
		public bool HasKey
		{
			// Starts true through the field initializer, so a fresh instance reports a key until a
			// caller sets false.
			get
			{
				return this._hasKey;
			}
			set
			{
				this._hasKey = value;
			}
		}

		//上传时间
		public DateTime UploadTime
		{
			// default(DateTime) is DateTime.MinValue, so comparing against that value tells a time
			// that was never set from a real one.
			get
			{
				return this._uploadTime;
			}
			set
			{
				this._uploadTime = value;
			}
		}

		//图片路径
		public string ImgPath
		{
			get
			{
				return this._imgPath;
			}
			set
			{
				this._imgPath = value;
			}
		}

		//图片压缩
		public int PicCompress
		{
			// Starts at 100, and any int is accepted, including 0 or values above 100.
			get
			{
				return this._picCompress;
			}
			set
			{
				this._picCompress = value;
			}
		}

		//列提取分隔符
		public string ColumnSpace
		{
			// Starts with a StringTable.ays value rather than null; assigning null later is still
			// accepted.
			get
			{
				return this._columnSpace;
			}
			set
			{
				this._columnSpace = value;
			}
		}

		//面板位置
		public Point PanelLocation
		{
			// Point is a struct, so this returns a copy; to move the panel, assign a whole new
			// Point. The value starts at Point.Empty, the origin.
			get
			{
				return this._panelLocation;
			}
			set
			{
				this._panelLocation = value;
			}
		}

		//绘制矩形
		public bool DrawRectangle
		{
			get
			{
				return this._drawRectangle;
			}
			set
			{
				this._drawRectangle = value;
			}
		}

		//是否图片路径
		public bool IsImgPath
		{
			get
			{
				return this._isImgPath;
			}
			set
			{
				this._isImgPath = value;
			}
		}

		//绘制圆形
		public bool DrawEllipse
		{
			get
			{
				return this._drawEllipse;
			}
			set
			{
				this._drawEllipse = value;
			}
		}

		//绘制上传
		public bool DrawUpload
		{
			get
			{
				return this._drawUpload;
			}
			set
			{
				this._drawUpload = value;
			}
		}

		//绘制文字
		public bool DrawText
		{
			get
			{
				return this._drawText;
			}
			set
			{
				this._drawText = value;
			}
		}

		//绘制步骤
		public bool DrawStep
		{
			get
			{
				return this._drawStep;
			}
			set
			{
				this._drawStep = value;
			}
		}

		//绘制多边形
		public bool DrawPolygon
		{
			get
			{
				return this._drawPolygon;
			}
			set
			{
				this._drawPolygon = value;
			}
		}

		//绘制高斯模糊
		public bool DrawGaus
		{
			get
			{
				return this._drawGaus;
			}
			set
			{
				this._drawGaus = value;
			}
		}

		//绘制录制
		public bool DrawRecoder
		{
			get
			{
				return this._drawRecoder;
			}
			set
			{
				this._drawRecoder = value;
			}
		}

		//绘制马赛克
		public bool DrawMosaic
		{
			get
			{
				return this._drawMosaic;
			}
			set
			{
				this._drawMosaic = value;
			}
		}

		//绘制高亮
		public bool DrawHighlight
		{
			get
			{
				return this._drawHighlight;
			}
			set
			{
				this._drawHighlight = value;
			}
		}

		//绘制箭头
		public bool DrawArrow
		{
			get
			{
				return this._drawArrow;
			}
			set
			{
				this._drawArrow = value;
			}
		}

		//填充矩形
		public bool DrawRectangleFill
		{
			get
			{
				return this._drawRectangleFill;
			}
			set
			{
				this._drawRectangleFill = value;
			}
		}

		//绘制直线
		public bool DrawLine
		{
			get
			{
				return this._drawLine;
			}
			set
			{
				this._drawLine = value;
			}
		}

		//截图后OCR
		public bool CatchShowOCR
		{
			get
			{
				return this._catchShowOCR;
			}
			set
			{
				this._catchShowOCR = value;
			}
		}

		//截图OCR放大
		public bool OCRIsZoom
		{
			get
			{
				return this._ocrIsZoom;
			}
			set
			{
				this._ocrIsZoom = value;
			}
		}

		//截图放大
		public bool CatchIsZoom
		{
			get
			{
				return this._catchIsZoom;
			}
			set
			{
				this._catchIsZoom = value;
			}
		}

		//Gif复制
		public string IsGifCopy
		{
			get
			{
				return this._isGifCopy;
			}
			set
			{
				this._isGifCopy = value;
			}
		}

		//透明色
		public string TransparentColor
		{
			get
			{
				return this._transparentColor;
			}
			set
			{
				this._transparentColor = value;
			}
		}

		//数学公式格式
		public string MathFormat
		{
			get
			{
				return this._mathFormat;
			}
			set
			{
				this._mathFormat = value;
			}
		}

		public string ColumnGuid
		{
			get
			{
				return this._columnGuid;
			}
			set
			{
				this._columnGuid = value;
			}
		}

		//数学预览
		public bool AfterMathpreview
		{
			get
			{
				return this._afterMathpreview;
			}
			set
			{
				this._afterMathpreview = value;
			}
		}

		public bool BeforeStart
		{
			get
			{
				return this._beforeStart;
			}
			set
			{
				this._beforeStart = value;
			}
		}

		//管理员
		public bool IsAdmin
		{
			get
			{
				return this._isAdmin;
			}
			set
			{
				this._isAdmin = value;
			}
		}

		public bool AfterOfficeMath
		{
			get
			{
				return this._afterOfficeMath;
			}
			set
			{
				this._afterOfficeMath = value;
			}
		}

		public bool BeforeShow
		{
			get
			{
				return this._beforeShow;
			}
			set
			{
				this._beforeShow = value;
			}
		}

		//置顶
		public bool AfterTopmost
		{
			get
			{
				return this._afterTopmost;
			}
			set
			{
				this._afterTopmost = value;
			}
		}

		public bool AfterShow
		{
			get
			{
				return this._afterShow;
			}
			set
			{
				this._afterShow = value;
			}
		}

		//复制
		public bool AfterCopy
		{
			get
			{
				return this._afterCopy;
			}
			set
			{
				this._afterCopy = value;
			}
		}

		//翻译
		public bool AfterTrans
		{
			get
			{
				return this._afterTrans;
			}
			set
			{
				this._afterTrans = value;
			}
		}

		//复制带排版
		public bool CopyWithFormat
		{
			get
			{
				return this._copyWithFormat;
			}
			set
			{
				this._copyWithFormat = value;
			}
		}

		//截图-显示十字线
		public bool CatchIsShowCross
		{
			get
			{
				return this._catchIsShowCross;
			}
			set
			{
				this._catchIsShowCross = value;
			}
		}

		//捕获是否通知
		public bool AfterMsg
		{
			get
			{
				return this._afterMsg;
			}
			set
			{
				this._afterMsg = value;
			}
		}

		//OCR截图十字
		public bool OCRIsCross
		{
			get
			{
				return this._ocrIsCross;
			}
			set
			{
				this._ocrIsCross = value;
			}
		}

		//加载动画
		public string Loadinganimation
		{
			get
			{
				return this._loadinganimation;
			}
			set
			{
				this._loadinganimation = value;
			}
		}

		//复制带文件
		public bool CopyWithFile
		{
			get
			{
				return this._copyWithFile;
			}
			set
			{
				this._copyWithFile = value;
			}
		}

		public bool StartAdmin
		{
			get
			{
				return this._startAdmin;
			}
			set
			{
				this._startAdmin = value;
			}
		}

		//OCR格式
		public string OCRFormat
		{
			get
			{
				return this._ocrFormat;
			}
			set
			{
				this._ocrFormat = value;
			}
		}

		//工具模式
		public string ToolsMode
		{
			get
			{
				return this._toolsMode;
			}
			set
			{
				this._toolsMode = value;
			}
		}

		//启动浮动面板
		public bool StartFloatPanel
		{
			get
			{
				return this._startFloatPanel;
			}
			set
			{
				this._startFloatPanel = value;
			}
		}

		//截图名称后缀
		public string CatchExName
		{
			get
			{
				return this._catchExName;
			}
			set
			{
				this._catchExName = value;
			}
		}

		//坐标样式
		public string MarkLocation
		{
			get
			{
				return this._markLocation;
			}
			set
			{
				this._markLocation = value;
			}
		}

		public string Compose
		{
			get
			{
				return this._compose;
			}
			set
			{
				this._compose = value;
			}
		}

		//图片上传方式
		public string UpLoadimage
		{
			get
			{
				return this._upLoadimage;
			}
			set
			{
				this._upLoadimage = value;
			}
		}

		//图片上传格式
		public string Imageupdateformat
		{
			get
			{
				return this._imageupdateformat;
			}
			set
			{
				this._imageupdateformat = value;
			}
		}

		//smms的token
		public string smmstoken
		{
			get
			{
				return this._smmstoken;
			}
			set
			{
				this._smmstoken = value;
			}
		}

		//Ftp路径
		public string Ftp_path
		{
			get
			{
				return this._ftpPath;
			}
			set
			{
				this._ftpPath = value;
			}
		}

		//Ftp端口
		public int Ftp_port
		{
			get
			{
				return this._ftpPort;
			}
			set
			{
				this._ftpPort = value;
			}
		}

		//Ftp账户
		public string Ftp_account
		{
			get
			{
				return this._ftpAccount;
			}
			set
			{
				this._ftpAccount = value;
			}
		}

		//Ftp密码
		public string Ftp_password
		{
			get
			{
				return this._ftpPassword;
			}
			set
			{
				this._ftpPassword = value;
			}
		}

		//Ftp地址
		public string Ftp_address
		{
			get
			{
				return this._ftpAddress;
			}
			set
			{
				this._ftpAddress = value;
			}
		}

		//腾讯Cos密钥ID
		public string Cos_secret_id
		{
			get
			{
				return this._cosSecretId;
			}
			set
			{
				this._cosSecretId = value;
			}
		}

		//腾讯Cos密钥KEY
		public string Cos_secret_key
		{
			get
			{
				return this._cosSecretKey;
			}
			set
			{
				this._cosSecretKey = value;
			}
		}

		//腾讯CosBucket
		public string Cos_Bucket
		{
			get
			{
				return this._cosBucket;
			}
			set
			{
				this._cosBucket = value;
			}
		}

		//腾讯Cos存储区域
		public string Cos_region
		{
			get
			{
				return this._cosRegion;
			}
			set
			{
				this._cosRegion = value;
			}
		}

		//腾讯Cos存储路径
		public string Cos_path
		{
			get
			{
				return this._cosPath;
			}
			set
			{
				this._cosPath = value;
			}
		}

		//截图名称
		public string CatchName
		{
			get
			{
				return this._catchName;
			}
			set
			{
				this._catchName = value;
			}
		}

		//取色格式
		public string GetColor
		{
			get
			{
				return this._getColor;
			}
			set
			{
				this._getColor = value;
			}
		}

		//声音
		public bool ISSound
		{
			get
			{
				return this._isSound;
			}
			set
			{
				this._isSound = value;
			}
		}

		//声音路径
		public string SoundPath
		{
			get
			{
				return this._soundPath;
			}
			set
			{
				this._soundPath = value;
			}
		}

		//代理地址
		public string ProxyUrl
		{
			get
			{
				return this._proxyUrl;
			}
			set
			{
				this._proxyUrl = value;
			}
		}

		//代理端口
		public string ProxyPort
		{
			get
			{
				return this._proxyPort;
			}
			set
			{
				this._proxyPort = value;
			}
		}

		//代理账户
		public string ProxyName
		{
			get
			{
				return this._proxyName;
			}
			set
			{
				this._proxyName = value;
			}
		}

		//代理密码
		public string ProxyPassWord
		{
			get
			{
				return this._proxyPassWord;
			}
			set
			{
				this._proxyPassWord = value;
			}
		}

		//系统代理
		public bool ProxySystem
		{
			get
			{
				return this._proxySystem;
			}
			set
			{
				this._proxySystem = value;
			}
		}

		//不代理
		public bool ProxyNo
		{
			get
			{
				return this._proxyNo;
			}
			set
			{
				this._proxyNo = value;
			}
		}

		//自定义代理
		public bool ProxyCustom
		{
			get
			{
				return this._proxyCustom;
			}
			set
			{
				this._proxyCustom = value;
			}
		}

		//搜索接口
		public string SearchApi
		{
			get
			{
				return this._searchApi;
			}
			set
			{
				this._searchApi = value;
			}
		}

		/// <summary>
		/// A free string with no initializer, null until set; this class does not fix its allowed
		/// values.
		/// </summary>
		public string PlusAuto
		{
			get
			{
				return this._plusAuto;
			}
			set
			{
				this._plusAuto = value;
			}
		}

		/// <summary>
		/// Also a free string, so an unknown or null value reaches the reader unchanged.
		/// </summary>
		public string CountModel
		{
			get
			{
				return this._countModel;
			}
			set
			{
				this._countModel = value;
			}
		}

		//百度男声
		public bool actorBaiduBoy
		{
			get
			{
				return this._actorBaiduBoy;
			}
			set
			{
				this._actorBaiduBoy = value;
			}
		}

		//截图方式
		public string CatchRect
		{
			// Stored as text, so the capture mode is whatever string was written; nothing here
			// converts it to a Rectangle.
			get
			{
				return this._catchRect;
			}
			set
			{
				this._catchRect = value;
			}
		}

		//百度女声
		public bool actorBaiduGirl
		{
			get
			{
				return this._actorBaiduGirl;
			}
			set
			{
				this._actorBaiduGirl = value;
			}
		}

		//男声
		public bool actorBoy
		{
			get
			{
				return this._actorBoy;
			}
			set
			{
				this._actorBoy = value;
			}
		}

		//女声
		public bool actorGirl
		{
			get
			{
				return this._actorGirl;
			}
			set
			{
				this._actorGirl = value;
			}
		}

		//语音速度
		public int VoiceSpeed
		{
			get
			{
				return this._voiceSpeed;
			}
			set
			{
				this._voiceSpeed = value;
			}
		}

		//语音语调
		public int VoiceTone
		{
			get
			{
				return this._voiceTone;
			}
			set
			{
				this._voiceTone = value;
			}
		}

		//是否开启检查更新
		public bool IsCheckupdate
		{
			get
			{
				return this._isCheckupdate;
			}
			set
			{
				this._isCheckupdate = value;
			}
		}

		//检查更新时间
		public string CheckTime
		{
			get
			{
				return this._checkTime;
			}
			set
			{
				this._checkTime = value;
			}
		}

		//程序关闭
		public string IsClosing
		{
			get
			{
				return this._isClosing;
			}
			set
			{
				this._isClosing = value;
			}
		}

		//双击托盘
		public string DoubleTray
		{
			get
			{
				return this._doubleTray;
			}
			set
			{
				this._doubleTray = value;
			}
		}

		//是否覆盖原始key
		public bool IsCover
		{
			get
			{
				return this._isCover;
			}
			set
			{
				this._isCover = value;
			}
		}

		//录制模式
		public string Recodermode
		{
			get
			{
				return this._recodermode;
			}
			set
			{
				this._recodermode = value;
			}
		}

		//程序皮肤颜色
		public string ThemeColor
		{
			get
			{
				return this._themeColor;
			}
			set
			{
				this._themeColor = value;
			}
		}

		//动画路径
		public string AnimationPath
		{
			get
			{
				return this._animationPath;
			}
			set
			{
				this._animationPath = value;
			}
		}

		//动画FPS
		public int Animationfps
		{
			get
			{
				return this._animationfps;
			}
			set
			{
				this._animationfps = value;
			}
		}
	}
}
