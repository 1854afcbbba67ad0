using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

// Web engines, translation, read-aloud and upload. No test leaves this machine: requests go to a
// listener on 127.0.0.1 that the test starts, or to a closed port there.
public class WebTests
{
    // One HTTP/1.1 peer on 127.0.0.1: takes each request (or CONNECT, when it stands as the proxy),
    // keeps it, and answers with the status and body it was given.
    private sealed class LocalServer : IDisposable
    {
        public readonly List<string> RequestLines = new List<string>();
        public readonly List<Dictionary<string, string>> Headers = new List<Dictionary<string, string>>();
        public readonly List<string> Bodies = new List<string>();
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly string status;
        private readonly string reply;

        public LocalServer(string status, string reply)
        {
            this.status = status;
            this.reply = reply;
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        NetworkStream stream = client.GetStream();
                        string line = ReadLine(stream);
                        Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        for (string h = ReadLine(stream); h.Length > 0; h = ReadLine(stream))
                        {
                            headers[h.Substring(0, h.IndexOf(':'))] = h.Substring(h.IndexOf(':') + 1).Trim();
                        }
                        byte[] body = new byte[headers.ContainsKey("Content-Length") ? int.Parse(headers["Content-Length"]) : 0];
                        for (int read = 0; read < body.Length;)
                        {
                            read += stream.Read(body, read, body.Length - read);
                        }
                        lock (this)
                        {
                            RequestLines.Add(line);
                            Headers.Add(headers);
                            Bodies.Add(Encoding.UTF8.GetString(body));
                        }
                        byte[] content = Encoding.UTF8.GetBytes(reply);
                        byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: application/json; charset=utf-8\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n");
                        stream.Write(head, 0, head.Length);
                        stream.Write(content, 0, content.Length);
                    }
                }
            }
            catch (Exception)
            {
                // Stopped.
            }
        }

        private static string ReadLine(Stream stream)
        {
            StringBuilder line = new StringBuilder();
            for (int b = stream.ReadByte(); b >= 0 && b != '\n'; b = stream.ReadByte())
            {
                if (b != '\r') line.Append((char)b);
            }
            return line.ToString();
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }

    private static int ClosedPort()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    [Fact]
    public void ReadAloudPlaysALocalWaveFileThroughAudioPlayerAndEndsCleanlyWithoutAnOutputDevice()
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".wav");
        using (NAudio.Wave.WaveFileWriter writer = new NAudio.Wave.WaveFileWriter(path, new NAudio.Wave.WaveFormat(8000, 16, 1)))
        {
            writer.Write(new byte[1600], 0, 1600);
        }
        AudioPlayer.SetFilePath(path);
        // Played from a thread of its own, as the speaking thread plays it.
        Thread speaker = new Thread(AudioPlayer.Play);
        speaker.Start();
        speaker.Join();
        // No winmm here: the output never opens, nothing is left playing and stopping returns.
        Assert.False(AudioPlayer.IsPlaying());
        AudioPlayer.StopAndWait();
        Assert.False(AudioPlayer.IsPlaying());
        File.Delete(path);
    }

    [Fact]
    public void UploadStopsAtTheGatewayHostItNeedsFromTheStringTable()
    {
        // The gateway host and path are hidden strings, so the signer cannot form an address from
        // them here; the failure reaches the caller's catch before anything is sent.
        using (Bitmap bitmap = new Bitmap(8, 8))
        {
            Assert.Throws<UriFormatException>(() => ImageUploader.UploadImage(bitmap));
        }
    }

    [Fact]
    public void TextNormalizerStripsItsPatternsTrimsAndExtractsNothingFromPlainText()
    {
        // The patterns are hidden strings; the stand-in's token for the first one is what it
        // strips here.
        string first = StringTable.ays(1503876847);
        Assert.Equal("a b", TextNormalizer.StripFirstPattern("  a" + first + " b "));
        Assert.Equal("plain text", TextNormalizer.Normalize("  plain text  "));
        Assert.Equal(string.Empty, TextNormalizer.StripThirdPattern(null));
        Assert.Throws<ArgumentNullException>(() => TextNormalizer.Normalize(null));
        Assert.Equal(string.Empty, TextNormalizer.ExtractResult("plain text"));
    }
}
