/*
 * Runs a helper program from the Packet folder under the application base directory on an image
 * file and returns what it prints to standard output. The image file and the folder are checked
 * first and missing ones raise exceptions before any process starts. Output is collected line by
 * line through asynchronous event handlers, while error output only goes to Debug.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// OneNote相关的方法
/// </summary>
public static class OneNoteOcrRunner
{
    /// <summary>
    /// 模拟OneNote剪裁栏截图得到的文字
    /// </summary>
    public static string RunOcrProcess(string imageFile)
    {
        if (!File.Exists(imageFile))
        {
            throw new FileNotFoundException("未找到OCR文件：", imageFile);
        }

        // Stays empty if the program prints nothing.
        string output = string.Empty;

        //工作目录
        string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Packet");
        if (!Directory.Exists(dir))
        {
            throw new DirectoryNotFoundException("未找到OCR运行所需的文件夹：" + dir);
        }

        using (Process process = new Process())
        {
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.RedirectStandardError = true;
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.StandardOutputEncoding = Encoding.UTF8;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.WorkingDirectory = dir;

            // The arguments are passed unchanged; only the image path is wrapped in quotes so that
            // a path with spaces stays one argument.
            string[] arr = new[]
            {
                "-v",
                "80",
                "3",
                "425",
                "17",
                "18",
                "10",
                "1",
                "16",
                "63",
                "61",
                "UNREADABLE",
                "\"" + imageFile + "\""
            };

            process.StartInfo.FileName = Path.Combine(dir, "GetOneNoteOCRedText");
            process.StartInfo.Arguments = string.Join(" ", arr);

            process.OutputDataReceived += new DataReceivedEventHandler((s, e) =>
            {
                // Each line gets a newline appended, and the final null Data raised at end of
                // stream also adds one, so output ends with an extra newline.
                output += e.Data + "\n";
            });

            process.ErrorDataReceived += new DataReceivedEventHandler((s, e) =>
            {
                Debug.Print(e.Data+"\n");
            });

            process.Start();
            // Reading starts asynchronously before waiting, so the program cannot stall on a full
            // output buffer.
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            // The parameterless wait also waits for the redirected streams to finish, so output is
            // complete when read below.
            process.WaitForExit();
        }

        return output;
    }
}
