/*
 * Runs an external console program from the AIExe folder under the application directory, with its
 * input and output redirected, and turns each command written to it into a blocking call that
 * returns the next line the program prints. StartProcess builds, starts and hooks up the process.
 * SendCommand writes a line and waits on outputReady. OnOutputDataReceived stores each line in
 * lastOutput and then sets that event. Both fields are shared between the caller's thread and the
 * output reader thread, so the code relies on one command being in flight at a time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

public sealed class ConsoleProcessHost
{
    /// <summary>
    /// Replaced with a new Process each time StartProcess runs, including restarts from
    /// SendCommand.
    /// </summary>
    public Process HostProcess;

    /// <summary>
    /// SendCommand replaces this on every call. The output handler sets whichever instance the
    /// field holds when a line arrives, even if no call is waiting on it.
    /// </summary>
    private ManualResetEvent outputReady = new ManualResetEvent(false);

    private string lastOutput = string.Empty;

    public ConsoleProcessHost()
    {
        StartProcess();
    }

    public void Stop()
    {
        HostProcess.Kill();
    }

    public string SendCommand(string command)
    {
        // If the folder was missing, the host never started and HasExited throws, which
        // HasHostExited reports as exited. Either way the host is started again, and this call
        // returns empty without sending the command.
        if (HasHostExited())
        {
            StartProcess();
            return string.Empty;
        }

        outputReady = new ManualResetEvent(false);
        string line = "" + command + "\r\n";
        HostProcess.StandardInput.Write(line);
        // Blocks with no timeout until the next output line or the end of the output stream.
        // Whatever line comes next is taken as the result.
        outputReady.WaitOne();
        string result = lastOutput;
        outputReady.Dispose();
        return result;
    }

    private bool HasHostExited()
    {
        try
        {
            return HostProcess.HasExited;
        }
        catch (InvalidOperationException)
        {
            return true;
        }
    }

    public void StartProcess()
    {
        HostProcess = new Process();
        HostProcess.StartInfo.RedirectStandardError = true;
        HostProcess.StartInfo.RedirectStandardOutput = true;
        HostProcess.StartInfo.RedirectStandardInput = true;
        HostProcess.StartInfo.UseShellExecute = false;
        HostProcess.StartInfo.StandardOutputEncoding = Encoding.UTF8;
        HostProcess.StartInfo.CreateNoWindow = true;
        string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AIExe");
        if (!Directory.Exists(folder))
        {
            // Without the folder, the Process object is left configured but never started.
            return;
        }

        HostProcess.StartInfo.WorkingDirectory = folder;
        // The arguments are joined with single spaces. The relative output directory resolves
        // against the working directory set above.
        string[] arguments = new string[] {"base", "large", "medium", "small", "--output_dir", ".\\AIResult", "--output_format", "txt", "--task", "transcribe", "--language", "zh"};
        HostProcess.StartInfo.FileName = Path.Combine(folder, "whisper.exe");
        HostProcess.StartInfo.Arguments = string.Join(" ", arguments);
        HostProcess.OutputDataReceived += new DataReceivedEventHandler(OnOutputDataReceived);
        // Error lines are read and dropped, so the redirected error stream keeps being drained.
        HostProcess.ErrorDataReceived += delegate(object sender, DataReceivedEventArgs e)
        {
        };
        HostProcess.Start();
        HostProcess.BeginOutputReadLine();
        HostProcess.BeginErrorReadLine();
    }

    private void OnOutputDataReceived(object sender, DataReceivedEventArgs e)
    {
        lastOutput = string.Empty;
        // A null Data marks the end of the output stream. lastOutput stays empty and the waiter is
        // still released below.
        if (e.Data != null)
        {
            Console.WriteLine("whisper:data" + e.Data);
            string data = e.Data;
            // Both branches store the same line; the prefix only changes the console label.
            if (data.StartsWith("Detected"))
            {
                Console.WriteLine("结果:");
                lastOutput = data;
            }
            else
            {
                Console.WriteLine("无结果:");
                lastOutput = data;
            }
        }

        // A line arriving after SendCommand has disposed its event throws here, and that case is
        // ignored.
        try
        {
            outputReady.Set();
        }
        catch (ObjectDisposedException)
        {
        }
    }
}
