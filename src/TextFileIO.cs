/*
 * Writes and reads whole text files as UTF-8, opening streams with FileShare.ReadWrite so other
 * open handles on the file don't block access. Exceptions are rethrown unchanged.
 */
using System;
using System.IO;
using System.Text;

/// <summary>
/// 文件操作类
/// </summary>
internal static class TextFileIO
{
    /// <summary>
    /// 新建并写入文本
    /// </summary>
    /// <param name="path"></param>
    /// <param name="txt"></param>
    public static void WriteAllText(string path, string txt)
    {
        // Creates a missing file first because FileMode.Truncate below requires the file to exist.
        if (!File.Exists(path))
        {
            File.Create(path).Close();
        }
        //假如文档存在进行UTF-8保存
        try
        {
            var file = new FileStream(path, FileMode.Truncate, FileAccess.Write, FileShare.ReadWrite);
            // Encoding.UTF8 makes the writer put a byte order mark at the start of the file.
            var sw = new StreamWriter(file, Encoding.UTF8);
            sw.Write(txt);
            sw.Close();
            file.Close();
        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// 读取文本
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static string ReadAllText(string path)
    {
        if (!File.Exists(path))
        {
            // A missing file reads as an empty string, so callers cannot tell it from an empty
            // file.
            return string.Empty;
        }
        try
        {
            var txtMsg = string.Empty;
            var fileRead = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Read,
                FileShare.ReadWrite);
            // StreamReader detects a byte order mark, so text written by WriteAllText reads back
            // without it.
            var sr = new StreamReader(fileRead, Encoding.UTF8);
            txtMsg = sr.ReadToEnd();
            sr.Close();
            fileRead.Close();
            return txtMsg;
        }
        catch (Exception)
        {
            throw;
        }
    }
}
