using System.Collections.Generic;

/// <summary>
/// Account and service values shared by the whole process, filled at sign-in.
/// </summary>
public static partial class ApiKeys
{
    //账号邮箱
    public static string UserEmail;
    //密码
    public static string Password;
    //昵称
    public static string UserName;
    //会员等级
    public static string UserLevel;
    public static string Edition;
    /// <summary>
    /// Like the other strings here, this stays null until sign-in assigns it.
    /// </summary>
    public static string UserToken;
    //是否授权
    public static bool IsLicensed;
    //余额
    public static string Balance;
    //上传时间
    public static string UploadDate;
    //公式接口
    public static string MathApi;
    /// <summary>
    /// Static doubles start at 0, so each tier reads as zero until sign-in assigns it.
    /// </summary>
    public static double PriceTier1;
    public static double PriceTier2;
    public static double PriceTier3;
    public static double PriceTier4;
    public static double PriceTier5;
    //设备数
    public static int jcu;
    //用户编号
    public static int jcw;
    //免费接口密钥
    public static string jcy;
    public static string jcz;
    public static string jda;
    public static string jdb;
    public static string jdc;
    public static string jdd;
    public static string jde;
    public static string jdf;
    public static string jdg;
    public static string jdh;
    public static string jdi;
    public static string jdj;
    public static string jdk;
    public static string jdl;
    public static string jdm;
    public static string jdn;
    //接口密钥
    public static string jdo;
    public static string jdq;
    public static string jdr;
    public static string jds;
    public static string jdt;
    public static string jdu;
    public static string jdv;
    public static string jdw;
    public static string jdx;
    public static string jdy;
    public static string jdz;
    public static string jea;
    public static string jeb;
    //单价
    public static double jed;
    public static double jee;
    public static double jef;
    public static double jeg;
    public static double jeh;
    /// <summary>
    /// Unlike KeyList, this list is not created here, so it stays null until something assigns it.
    /// </summary>
    public static List<string> jei;
}
