/*
 * Runs the Cuneiform command-line OCR on one image file in a hidden child process and returns its
 * standard output as text. The executable is found under the application's base directory. The
 * static constructor throws when it is missing, so first use of the class fails with a
 * TypeInitializationException. RecognizeCuneiformsingle does the work; Recognize calls it directly
 * and RecognizeAsync calls it on the thread pool.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading.Tasks;

//--------------------------------------------
//调用Cuneiform识图引擎的相关功能
//--------------------------------------------

/// <summary>
/// 提供调用 Cuneiform.exe OCR 功能的辅助类。
/// </summary>
public static class OcrRunner
{
    // 构建 Cuneiform 工具箱及其 bin 目录的完整路径
    private static readonly string CuneiformBinDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cuneiform包", "bin");
    // 构建 Cuneiform.exe 的完整路径
    private static readonly string CuneiformExecutablePath = Path.Combine(CuneiformBinDirectory, "cuneiform.exe");

    // 静态构造函数，确保在类首次使用前执行一些基本检查
    static OcrRunner()
    {
        // 在类加载时检查核心执行文件是否存在，如果不存在则抛出异常
        if (!File.Exists(CuneiformExecutablePath))
        {
            throw new FileNotFoundException("SubtileEngineHelper: Cuneiform executable not found at configured path.", CuneiformExecutablePath);
        }
    }

    /// <summary>
    /// 识别单个图片文件
    /// </summary>
    public static string Recognize(string singlePagePath)
    {
        string result = RecognizeCuneiformsingle(singlePagePath);
        return result;
    }

    /// <summary>
    /// 在后台线程中识别单个图片文件
    /// </summary>
    public static Task<string> RecognizeAsync(string singlePagePath)
    {
        // Because failures come back as an empty string, the task normally completes instead of
        // faulting.
        Task<string> task = Task.Run(() => Recognize(singlePagePath));
        return task;
    }

    /// <summary>
    /// 识别单个图片文件
    /// </summary>
    /// <param name="singlePagePath">图片文件的完整路径。</param>
    /// <returns>识别出的原始文本，如果发生错误则返回空字符串。</returns>
    private static string RecognizeCuneiformsingle(string singlePagePath)
    {
        Process process = null;
        StringBuilder outputBuilder = new StringBuilder(); // 用于标准输出
        StringBuilder errorBuilder = new StringBuilder();  // 用于标准错误
        try
        {
            if (string.IsNullOrWhiteSpace(singlePagePath)) { throw new ArgumentException("SUBTLE_PATH_ERROR"); }
            if (!File.Exists(singlePagePath)) { throw new FileNotFoundException("SUBTLE_PATH_ERROR", singlePagePath); }

            // Requests plain-text output with the simplified Chinese language. The path is quoted
            // so that spaces survive.
            string arguments = $"-f text -l chi_sim \"{singlePagePath}\"";

            process = new Process
            {
                StartInfo = new ProcessStartInfo
                {
                    FileName = CuneiformExecutablePath,
                    WorkingDirectory = CuneiformBinDirectory,
                    Arguments = arguments,
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true,
                    StandardOutputEncoding = Encoding.UTF8,
                    StandardErrorEncoding = Encoding.UTF8
                }
            };

            // Lines arrive on pool threads. A null Data marks the end of a stream and is not
            // appended.
            process.OutputDataReceived += (sender, args) => { if (args.Data != null) outputBuilder.AppendLine(args.Data); };
            process.ErrorDataReceived += (sender, args) => { if (args.Data != null) errorBuilder.AppendLine(args.Data); };

            process.Start();
            // Both pipes are drained asynchronously, so a child that fills one of them cannot
            // block while this method waits.
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();

            // 等待进程结束，设置一个合理的超时
            if (!process.WaitForExit(60000)) // 60 秒超时
            {
                process.Kill();
                throw new TimeoutException("SUBTLE_RECOGNITION_FAIL");
            }
            // 等待异步输出读取完毕
            process.WaitForExit();

            // Standard error is only logged; it does not turn the result into a failure.
            if (errorBuilder.Length > 0) { Console.WriteLine($"SUBTLE_STDERR {errorBuilder.ToString()}"); }

            // 返回捕获到的标准输出
            string capturedOutput = outputBuilder.ToString().Trim();

            return capturedOutput;

        }
        catch (Exception ex)
        {
            // Bad paths, start failures and timeouts all land here. Callers therefore cannot tell
            // a failure from an image with no text.
            Console.WriteLine($"SUBTLE_STDOUT {ex.Message}");
            return string.Empty;
        }
        finally
        {
            if (process != null)
            {
                process.Dispose();
            }
        }
    }
}
