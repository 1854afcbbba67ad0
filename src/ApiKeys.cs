/// <summary>
/// Account and service values shared by the whole process.
/// </summary>
public static class ApiKeys
{
    //账号邮箱
    public static string UserEmail;
    //密码
    public static string Password;
    //上传时间
    public static string UploadDate;
    //昵称
    public static string UserName;
    //会员等级
    public static string UserLevel;
    //余额
    public static string Balance;
    public static string UserToken;
    public static bool IsLicensed;
    public static string StoredDate;
    public static double PriceTier1;
    public static double PriceTier2;
    public static double PriceTier3;
    public static double PriceTier4;
    public static double PriceTier5;
}
