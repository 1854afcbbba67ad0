/*
 * These are plain data holders with no logic. ApiResponse wraps a success flag, one
 * AccountSettings object and a list of strings, and AccountSettings is a flat set of settable
 * properties. Both have public parameterless construction and public setters, so any mapper that
 * matches property names can fill them, but only if the spelling and case match exactly.
 */
using System.Collections.Generic;

internal sealed class ResultInitializer
{
    /// <summary>
    /// The constructor sets no state, and the outer class has no members of its own beyond these
    /// nested types.
    /// </summary>
    public ResultInitializer()
    {

    }
    public sealed class ApiResponse
    {
        public bool success { get; set; }
        /// <summary>
        /// This stays null until it is assigned, so readers should check it before reading any
        /// setting.
        /// </summary>
        public AccountSettings data { get; set; }
        /// <summary>
        /// This defaults to null, not to an empty list.
        /// </summary>
        public List<string> list_baidu { get; set; }

    }
    public sealed class AccountSettings
    {
        public string error { get; set; }
        public string uploaddate { get; set; }
        public string email { get; set; }
        public string nickname { get; set; }
        /// <summary>
        /// Unassigned bool properties here default to false, and unassigned ints such as pcnum and
        /// id default to 0.
        /// </summary>
        public bool showmsg { get; set; }
        public string password { get; set; }
        public string vip { get; set; }
        public string money { get; set; }
        public bool isallface { get; set; }
        public int pcnum { get; set; }
        public int id { get; set; }
        public string config { get; set; }
        /// <summary>
        /// Every string property in this class defaults to null when it is not set.
        /// </summary>
        public string free_txt_tencent_appid { get; set; }
        public string free_txt_tencent_secretId { get; set; }
        public string free_txt_tencent_secretKey { get; set; }
        public string free_txt_tencent_userid { get; set; }
        public string free_txt_Sougou_apikey { get; set; }
        public string free_txt_Sougou_secretkey { get; set; }
        public string free_table_baidu_appid { get; set; }
        public string free_table_baidu_secretkey { get; set; }
        public string free_table_tencent_appid { get; set; }
        public string free_table_tencent_secretId { get; set; }
        public string free_table_tencent_secretKey { get; set; }
        public string free_table_tencent_userid { get; set; }
        public string free_trans_tencent_appid { get; set; }
        public string free_trans_tencent_key { get; set; }
        public string txt_sougou_pid { get; set; }
        public string txt_sougou_key { get; set; }
        public string math_youdao_appid { get; set; }
        public string math_youdao_secretkey { get; set; }
        /// <summary>
        /// The money_* amounts are doubles, while money above is a string, so comparing the two
        /// needs an explicit parse.
        /// </summary>
        public double money_txt { get; set; }
        public double money_table { get; set; }
        public double money_column { get; set; }
        public double money_math { get; set; }
        public double money_mathplus { get; set; }
        public string table_aliappcode { get; set; }
        public string trans_google_key { get; set; }
        public string math_mathpix_appid { get; set; }
        public string math_Bearer { get; set; }
        public string math_mathpix_secretkey { get; set; }
        public string txt_baidu_appid { get; set; }
        public string txt_baidu_secretkey { get; set; }
        public string txt_youdao_appid { get; set; }
        public string txt_youdao_secretkey { get; set; }
    }
}
