using System.Collections.Generic;
using System.Diagnostics;
using Newtonsoft.Json;

/// <summary>
/// Properties without a JsonProperty attribute use their C# names as JSON keys. Renaming one
/// changes which key is read and written.
/// </summary>
public sealed class UserAccount
{
	public UserAccount()
	{
	}

	/// <summary>
	/// With Json.NET, a key missing from the JSON leaves the default: false for isallface, 0 for
	/// the ints, 0.0 for the doubles, and null for the strings and list_baidu.
	/// </summary>
	public bool isallface
	{
		get
		{
			return this.dtm;
		}
		set
		{
			this.dtm = value;
		}
	}

	public string email
	{
		get
		{
			return this.dtn;
		}
		set
		{
			this.dtn = value;
		}
	}

	public string nickname
	{
		get
		{
			return this.dto;
		}
		set
		{
			this.dto = value;
		}
	}

	public string password
	{
		get
		{
			return this.dtp;
		}
		set
		{
			this.dtp = value;
		}
	}

	/// <summary>
	/// Written as "vip". On read, Json.NET also accepts a key that differs only in case.
	/// </summary>
	[JsonProperty("vip")]
	public string Vip
	{
		get
		{
			return this.dtq;
		}
		set
		{
			this.dtq = value;
		}
	}

	/// <summary>
	/// A quoted number converts to this int, but a non-numeric string or a JSON null makes
	/// deserialization throw.
	/// </summary>
	[JsonProperty("pcnum")]
	public int PcNum
	{
		get
		{
			return this.dtr;
		}
		set
		{
			this.dtr = value;
		}
	}

	/// <summary>
	/// Serialized as "id". If the attribute is dropped while renaming, stored records stop filling
	/// UserId.
	/// </summary>
	[JsonProperty("id")]
	public int UserId
	{
		get
		{
			return this.dts;
		}
		set
		{
			this.dts = value;
		}
	}

	/// <summary>
	/// UploadConfig stores DateTime.ToString() here, so the text follows the current culture's date
	/// format and is not parsed back.
	/// </summary>
	public string uploaddate
	{
		get
		{
			return this.dtt;
		}
		set
		{
			this.dtt = value;
		}
	}

	/// <summary>
	/// money is a string while the money_ fields are doubles. They are separate keys and neither
	/// fills the other.
	/// </summary>
	public string money
	{
		get
		{
			return this.dtu;
		}
		set
		{
			this.dtu = value;
		}
	}

	/// <summary>
	/// The prefixes and the inner casing, such as Sougou and secretId, are written exactly as
	/// declared. Renaming one changes the stored key.
	/// </summary>
	public string free_txt_tencent_appid
	{
		get
		{
			return this.dtv;
		}
		set
		{
			this.dtv = value;
		}
	}

	public string free_txt_tencent_secretId
	{
		get
		{
			return this.dtw;
		}
		set
		{
			this.dtw = value;
		}
	}

	public string free_txt_tencent_secretKey
	{
		get
		{
			return this.dtx;
		}
		set
		{
			this.dtx = value;
		}
	}

	public string free_txt_tencent_userid
	{
		get
		{
			return this.dty;
		}
		set
		{
			this.dty = value;
		}
	}

	public string free_txt_Sougou_apikey
	{
		get
		{
			return this.dtz;
		}
		set
		{
			this.dtz = value;
		}
	}

	public string free_txt_Sougou_secretkey
	{
		get
		{
			return this.dua;
		}
		set
		{
			this.dua = value;
		}
	}

	public string free_txt_baidu_appid
	{
		get
		{
			return this.dub;
		}
		set
		{
			this.dub = value;
		}
	}

	public string free_txt_baidu_secretkey
	{
		get
		{
			return this.duc;
		}
		set
		{
			this.duc = value;
		}
	}

	public string free_table_baidu_appid
	{
		get
		{
			return this.dud;
		}
		set
		{
			this.dud = value;
		}
	}

	public string free_table_baidu_secretkey
	{
		get
		{
			return this.due;
		}
		set
		{
			this.due = value;
		}
	}

	public string free_table_tencent_appid
	{
		get
		{
			return this.duf;
		}
		set
		{
			this.duf = value;
		}
	}

	public string free_table_tencent_secretId
	{
		get
		{
			return this.dug;
		}
		set
		{
			this.dug = value;
		}
	}

	public string free_table_tencent_secretKey
	{
		get
		{
			return this.duh;
		}
		set
		{
			this.duh = value;
		}
	}

	public string free_table_tencent_userid
	{
		get
		{
			return this.dui;
		}
		set
		{
			this.dui = value;
		}
	}

	public string free_trans_tencent_appid
	{
		get
		{
			return this.duj;
		}
		set
		{
			this.duj = value;
		}
	}

	public string free_trans_tencent_key
	{
		get
		{
			return this.duk;
		}
		set
		{
			this.duk = value;
		}
	}

	public string txt_sougou_pid
	{
		get
		{
			return this.dul;
		}
		set
		{
			this.dul = value;
		}
	}

	public string txt_sougou_key
	{
		get
		{
			return this.dum;
		}
		set
		{
			this.dum = value;
		}
	}

	public string txt_baidu_appid
	{
		get
		{
			return this.dun;
		}
		set
		{
			this.dun = value;
		}
	}

	public string txt_baidu_secretkey
	{
		get
		{
			return this.duo;
		}
		set
		{
			this.duo = value;
		}
	}

	public string txt_youdao_appid
	{
		get
		{
			return this.dup;
		}
		set
		{
			this.dup = value;
		}
	}

	public string txt_youdao_secretkey
	{
		get
		{
			return this.duq;
		}
		set
		{
			this.duq = value;
		}
	}

	public string table_aliappcode
	{
		get
		{
			return this.dur;
		}
		set
		{
			this.dur = value;
		}
	}

	public string trans_google_key
	{
		get
		{
			return this.dus;
		}
		set
		{
			this.dus = value;
		}
	}

	public string math_mathpix_appid
	{
		get
		{
			return this.dut;
		}
		set
		{
			this.dut = value;
		}
	}

	public string math_mathpix_secretkey
	{
		get
		{
			return this.duu;
		}
		set
		{
			this.duu = value;
		}
	}

	public string math_youdao_appid
	{
		get
		{
			return this.duv;
		}
		set
		{
			this.duv = value;
		}
	}

	public string math_youdao_secretkey
	{
		get
		{
			return this.duw;
		}
		set
		{
			this.duw = value;
		}
	}

	public string math_Bearer
	{
		get
		{
			return this.dux;
		}
		set
		{
			this.dux = value;
		}
	}

	/// <summary>
	/// These doubles are non-nullable, so a JSON null in their place makes Json.NET throw.
	/// </summary>
	public double money_txt
	{
		get
		{
			return this.duy;
		}
		set
		{
			this.duy = value;
		}
	}

	public double money_table
	{
		get
		{
			return this.duz;
		}
		set
		{
			this.duz = value;
		}
	}

	public double money_column
	{
		get
		{
			return this.dva;
		}
		set
		{
			this.dva = value;
		}
	}

	public double money_math
	{
		get
		{
			return this.dvb;
		}
		set
		{
			this.dvb = value;
		}
	}

	public double money_mathplus
	{
		get
		{
			return this.dvc;
		}
		set
		{
			this.dvc = value;
		}
	}

	/// <summary>
	/// Stays null when the key is absent or null. An empty JSON array gives an empty list instead.
	/// </summary>
	public List<string> list_baidu
	{
		get
		{
			return this.dvd;
		}
		set
		{
			this.dvd = value;
		}
	}

	/// <summary>
	/// Only the properties above read or write these fields, so the property names alone decide the
	/// JSON keys.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool dtm;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string dtn;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string dto;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string dtp;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string dtq;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int dtr;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int dts;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string dtt;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string dtu;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string dtv;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string dtw;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string dtx;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string dty;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string dtz;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string dua;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string dub;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string duc;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string dud;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string due;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string duf;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string dug;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string duh;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string dui;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string duj;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string duk;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string dul;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string dum;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string dun;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string duo;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string dup;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string duq;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string dur;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string dus;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string dut;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string duu;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string duv;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string duw;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string dux;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private double duy;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private double duz;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private double dva;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private double dvb;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private double dvc;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<string> dvd;
}
