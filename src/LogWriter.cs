/*
 * Writes call records for API entry points to a text log under the user data folder, placing each
 * new record at the top of the file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Web;

/// <summary>
/// 接口日志类
/// </summary>
internal sealed class LogWriter
{
    public LogWriter() { }
    /// <summary>
    /// 写接口日志
    /// </summary>
    public static void WriteLog(string strApiName, string strParam)
    {
        // The log folder is created on each call if it is missing.
        string stackPath = UserDataStore.AppDataFolder + "\\log\\api\\GDImgSDKLog.txt";
        Directory.CreateDirectory(Path.GetDirectoryName(stackPath));
        // Carriage returns and line feeds are stripped from the parameter text so each record
        // stays on one line; strParam must not be null because Replace is called on it. The
        // timestamp uses DateTime.Now in the current culture's format.
        string strWrite = "[" + DateTime.Now.ToString() + "] " + strApiName + "接口调用, 传入参数：" + strParam.Replace("\r", string.Empty).Replace("\n", string.Empty) + "\r\n";
        if (!File.Exists(stackPath))
        {
            File.Create(stackPath).Dispose();
        }
        string strRecord = TextFileIO.ReadAllText(stackPath);
        // The newest record goes first. Once the existing text exceeds 300000 characters it is
        // discarded, and the file restarts with only the new record.
        if (strRecord.Length > 300000)
        {
            strRecord = string.Empty;
        }
        strWrite = strWrite + strRecord;

        //写入记录  
        TextFileIO.WriteAllText(stackPath, strWrite); 
    }

}
