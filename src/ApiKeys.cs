/// <summary>
/// Account and service values shared by the whole process.
/// </summary>
public static partial class ApiKeys
{
    //账号
    public static string Account;
    //密码
    public static string Password;
    //上传时间
    public static string UploadDate;
}
