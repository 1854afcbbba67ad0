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
// listener on 127.0.0.1 that the test starts, or to a closed port there. The configuration
// store is shared with the tests of that collection.
[Collection("WinForms")]
public class WebTests
{
    // One HTTP/1.1 peer on 127.0.0.1: takes each request (or CONNECT, when it stands as the proxy),
    // keeps it, and answers with the status and body it was given.
    private sealed class LocalServer : IDisposable
    {
        public readonly List<string> RequestLines = new List<string>();
        public readonly List<Dictionary<string, string>> Headers = new List<Dictionary<string, string>>();
        public readonly List<string> Bodies = new List<string>();
        /// <summary>
        /// Port 0 lets the system pick a free port; Port reads it back after Start.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly string status;
        private readonly string reply;

        public LocalServer(string status, string reply)
        {
            this.status = status;
            this.reply = reply;
            listener.Start();
            // A background thread does not keep the test process alive.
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
                            // A header is split at its first colon. A line without one throws and
                            // ends the loop through the catch below.
                            headers[h.Substring(0, h.IndexOf(':'))] = h.Substring(h.IndexOf(':') + 1).Trim();
                        }
                        // The body is read only by Content-Length; without that header it is
                        // empty.
                        byte[] body = new byte[headers.ContainsKey("Content-Length") ? int.Parse(headers["Content-Length"]) : 0];
                        for (int read = 0; read < body.Length;)
                        {
                            // Read can return fewer bytes than asked, so the loop runs until the
                            // body is full.
                            read += stream.Read(body, read, body.Length - read);
                        }
                        // The lists are filled on this thread while the test reads them on its
                        // own.
                        lock (this)
                        {
                            RequestLines.Add(line);
                            Headers.Add(headers);
                            Bodies.Add(Encoding.UTF8.GetString(body));
                        }
                        byte[] content = Encoding.UTF8.GetBytes(reply);
                        // Content-Length counts UTF-8 bytes, not characters: "你好" is 2 characters
                        // but 6 bytes.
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
                // Lines end at LF and CR is dropped. Each byte becomes one char, so only ASCII
                // headers read right.
                if (b != '\r') line.Append((char)b);
            }
            return line.ToString();
        }

        public void Dispose()
        {
            // Stop makes the blocked AcceptTcpClient throw, which ends Serve through its catch.
            listener.Stop();
        }
    }

    /// <summary>
    /// The port was free and is released again, so a connection to it is refused unless something
    /// else takes it meanwhile.
    /// </summary>
    private static int ClosedPort()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    // Runs the action with the store's proxy choice set to the system proxy, the process proxy set
    // (through the settings' own setter) to 127.0.0.1:port, and the given translator keys; the
    // store file and the process proxy are put back afterwards.
    private static void WithProxy(int port, Action<ConfigModels.AppConfiguration> keys, Action action)
    {
        byte[] saved = File.Exists(UserDataStore.MainDataPath) ? File.ReadAllBytes(UserDataStore.MainDataPath) : null;
        IWebProxy proxy = WebRequest.DefaultWebProxy;
        try
        {
            ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
            config.Set.ProxyNo = false;
            config.Set.ProxyCustom = false;
            config.Set.ProxySystem = true;
            keys(config);
            UserDataStore.SaveMainData(config);
            VelnoVel.HttpClientHelper.ConfigureProxy(ProxyMode.Custom, "127.0.0.1", port.ToString(), string.Empty, string.Empty);
            action();
        }
        finally
        {
            // This runs in finally, so a failing assertion still puts back the proxy and the store
            // file.
            WebRequest.DefaultWebProxy = proxy;
            if (saved == null) File.Delete(UserDataStore.MainDataPath);
            else File.WriteAllBytes(UserDataStore.MainDataPath, saved);
        }
    }

    [Fact]
    public void ReadAloudPlaysLocalWaveAndMp3FilesThroughAudioPlayerAndEndsCleanlyWithoutAnOutputDevice()
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".wav");
        // 8000 Hz, 16-bit mono: 1600 bytes are 800 samples, or 0.1 s.
        using (NAudio.Wave.WaveFileWriter writer = new NAudio.Wave.WaveFileWriter(path, new NAudio.Wave.WaveFormat(8000, 16, 1)))
        {
            writer.Write(new byte[1600], 0, 1600);
        }
        // The voice files are MP3: one silent frame, header only, is enough for the reader.
        string mp3 = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".mp3");
        byte[] frame = new byte[417];
        frame[0] = 0xFF; frame[1] = 0xFB; frame[2] = 0x90; frame[3] = 0x64;
        File.WriteAllBytes(mp3, frame);
        foreach (string file in new[] { path, mp3 })
        {
            AudioPlayer.SetFilePath(file);
            // Played from a thread of its own, as the speaking thread plays it.
            Thread speaker = new Thread(AudioPlayer.Play);
            speaker.Start();
            // Join returns once playback on that thread has ended.
            speaker.Join();
            // No winmm or msacm32 here: nothing is left playing and stopping returns.
            Assert.False(AudioPlayer.IsPlaying());
            AudioPlayer.StopAndWait();
            Assert.False(AudioPlayer.IsPlaying());
            File.Delete(file);
        }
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


    [Fact]
    public void TranslatorsSendTheirSignedRequestsAndParseTheReply()
    {
        // The one reply serves both translators: Baidu reads trans_result and OpenLc reads data.
        string reply = "{\"trans_result\":[{\"src\":\"hello\",\"dst\":\"\u4f60\u597d\"}],\"data\":\"\u4f60\u597d\"}";
        using (LocalServer server = new LocalServer("200 OK", reply))
        {
            WithProxy(server.Port, config =>
            {
                config.CustomKey.Translate.baiduAppid = "app-id";
                config.CustomKey.Translate.baiduKey = "app-key";
                config.CustomKey.Translate.openlclubKey = "club-key";
                config.CustomKey.Translate.openlclubName = "club";
            }, () =>
            {
                // The Baidu result ends each line with CRLF.
                Assert.Equal("\u4f60\u597d\r\n", TranslationService.BaiduTranslate("hello world", "en", "zh"));
                Assert.Equal("\u4f60\u597d", TranslationService.OpenLcTranslate("hello", "en", "zh"));
            });
            // Baidu: a GET whose sign is the MD5 of app id, text, salt and key.
            string[] baidu = server.RequestLines[0].Split(' ');
            Assert.Equal("GET", baidu[0], true);
            Uri address = new Uri(baidu[1]);
            Assert.Equal("api.fanyi.baidu.com", address.Host);
            Dictionary<string, string> query = new Dictionary<string, string>();
            foreach (string pair in address.Query.TrimStart('?').Split('&'))
            {
                // Form-encoded values write spaces as '+', so those become spaces before
                // unescaping.
                query[pair.Split('=')[0]] = Uri.UnescapeDataString(pair.Split('=')[1].Replace('+', ' '));
            }
            Assert.Equal("hello world", query["q"]);
            Assert.Equal("en", query["from"]);
            Assert.Equal("zh", query["to"]);
            Assert.Equal("app-id", query["appid"]);
            // The salt is read back from the request, since the sign depends on it.
            Assert.Equal(TranslationService.Md5Hash("app-id" + "hello world" + query["salt"] + "app-key"), query["sign"]);
            // OpenLc: a form POST carrying the key and the text.
            Assert.StartsWith("POST http://api.openlclub.com/api/open/translate/baidu?client=club", server.RequestLines[1]);
            Assert.Equal("application/x-www-form-urlencoded", server.Headers[1]["Content-Type"]);
            // StartsWith lets further fields follow the ones checked.
            Assert.StartsWith("key=club-key&q=hello&from=en&to=zh", server.Bodies[1]);
        }
    }

    [Fact]
    public void HttpsTranslatorsAskTheProxyForTheirHostAndEndInTheErrorPathWhenRefused()
    {
        using (LocalServer server = new LocalServer("502 Bad Gateway", string.Empty))
        {
            WithProxy(server.Port, config => { }, () =>
            {
                // The first two keep their own catch; Tencent's SDK error goes on to the caller's.
                Assert.Throws<ArgumentNullException>(() => TranslationService.YoudaoTranslate("hello", "en", "zh-CHS"));
                Assert.Throws<ArgumentNullException>(() => TranslationService.GoogleTranslate("hello", "en", "zh-CN"));
                Assert.Throws<WebException>(() => TranslationService.TencentTranslate("hello", "en", "zh"));
            });
            // HTTPS through the proxy starts with CONNECT host:443. The 502 refuses each tunnel,
            // and the protocol version is cut off the line before comparing.
            Assert.Equal(new[] { "CONNECT openapi.youdao.com:443", "CONNECT translate.google.cn:443", "CONNECT tmt.tencentcloudapi.com:443" },
                server.RequestLines.ConvertAll(line => line.Substring(0, line.LastIndexOf(' '))));
        }
    }

    [Fact]
    public void TranslatorsEndInTheirErrorPathWhenNothingAnswersOrTheAddressIsHidden()
    {
        // Nothing listens on the port, so every connection is refused.
        WithProxy(ClosedPort(), config => { }, () =>
        {
            Assert.Throws<ArgumentNullException>(() => TranslationService.BaiduTranslate("hello", "en", "zh"));
            Assert.Throws<WebException>(() => TranslationService.OpenLcTranslate("hello", "en", "zh"));
            // Sogou, Caiyun and DeepL take their address from the string table, and Sogou a header
            // name too: nothing is sent, and RunTranslation's catch takes any of these.
            Assert.Throws<ArgumentException>(() => TranslationService.SogouTranslate("hello", "en", "zh-CHS"));
            Assert.ThrowsAny<Exception>(() => TranslationService.CaiyunTranslate("hello", "en", "zh"));
            Assert.Throws<ArgumentNullException>(() => TranslationService.DeeplTranslateSafe("hello", "EN", "ZH"));
        });
    }

    [Fact]
    public void WebOcrAsksTheProxyForTencentsHostAndEndsInAnExceptionForTheCaptureCatch()
    {
        using (LocalServer server = new LocalServer("502 Bad Gateway", string.Empty))
        using (Bitmap image = new Bitmap(200, 60))
        {
            WithProxy(server.Port, config =>
            {
                config.CustomKey.TxtOCR.TencentCloudAppid = "secret-id";
                config.CustomKey.TxtOCR.TencentCloudKey = "secret-key";
            }, () =>
            {
                List<TextBlock> blocks;
                Assert.Throws<WebException>(() => OcrEngines.RecognizeTencentText(image, "\"LanguageType\":\"auto\"", "json", out blocks));
                // Huawei's gateway host is a hidden string: the signer cannot form its address.
                Assert.Throws<UriFormatException>(() => OcrEngines.RecognizeHuaweiText(image, "json", out blocks));
            });
            Assert.Equal("CONNECT ocr.tencentcloudapi.com:443", server.RequestLines[0].Substring(0, server.RequestLines[0].LastIndexOf(' ')));
        }
    }

    [Fact]
    public void ReadAloudStartsItsThreadWhichAsksForTheVoiceAndStopsWhenNoneComes()
    {
        WithProxy(ClosedPort(), config => { }, () =>
        {
            SpeechService.SetMuted(false);
            SpeechService.StartSpeakingThread("hello", null, true);
            // Join gives false if the thread is still running after 60 s.
            Assert.True(SpeechService.SpeechThread.Join(60000));
            Assert.False(AudioPlayer.IsPlaying());
        });
    }

    [Fact]
    public void OpenLcSendsTextWithPlusAndPercentSignsWhole()
    {
        using (LocalServer server = new LocalServer("200 OK", "{\"data\":\"ok\"}"))
        {
            WithProxy(server.Port, config =>
            {
                config.CustomKey.Translate.openlclubKey = "club-key";
                config.CustomKey.Translate.openlclubName = "club";
            }, () => Assert.Equal("ok", TranslationService.OpenLcTranslate("C++ = 100%", "en", "zh")));
            // If '+' or '%' were sent unescaped, '+' would decode as a space and "%" would break
            // the text.
            string q = Array.Find(server.Bodies[0].Split('&'), pair => pair.StartsWith("q=")).Substring(2);
            Assert.Equal("C++ = 100%", Uri.UnescapeDataString(q.Replace('+', ' ')));
        }
    }

    [Fact]
    public void CustomTranslationScriptGetsTheTextAndBothLanguages()
    {
        // RunTranslation hands a custom template's script the text, the source and the target code.
        Assert.Equal("hello|en|zh", TranslationService.InvokeScriptOrEmpty("hello", "return word + \"|\" + outlang + \"|\" + targetLan;", "en", "zh"));
    }
}
