/*
 * Reads text aloud by cutting it into sentences and downloading audio for each one from a URL.
 * BuildVoiceUrl assembles the request from the user's voice, speed and tone settings plus an
 * access token. ApplyPair downloads it to a file, and the nested SpeakContext runs the loop on a
 * background thread and plays each file through AudioPlayer. ReplaceSpecialSymbols and ReplaceMany
 * insert a split marker after symbols from a fixed table. State shared by every reading thread
 * includes the muted flag and the last fetched sentence with its file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using VelnoVel;

public static class SpeechService
{
    /// <summary>
    /// Holds only the most recently started thread. Earlier threads keep running until they finish
    /// or muting stops them.
    /// </summary>
    public static Thread SpeechThread;

    /// <summary>
    /// Hidden from the debugger's variable windows.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private static bool muted;

    /// <summary>
    /// Downloaded audio files are written here.
    /// </summary>
    public static string TempFolder = Path.GetTempPath();

    /// <summary>
    /// cachedKey and cachedFile hold the last fetched sentence and its file, so a repeat of that
    /// sentence skips the download.
    /// </summary>
    private static string cachedKey = string.Empty;

    private static string cachedFile = string.Empty;

    private static string lastText = string.Empty;

    public static string BuildVoiceUrl(string text)
    {
        ConfigModels.AppConfiguration config = UserDataStore.LoadOrCreateConfig();
        string voice = StringTable.Get(1503794150);
        string token;
        // The first set flag among the four actor settings, in the order checked, picks the voice.
        // When none is set, the default is the same entry the last flag picks.
        if (config.Set.actorBaiduBoy)
        {
            voice = StringTable.Get(1503805736);
        }
        else
        {
            if (config.Set.actorBaiduGirl)
            {
                voice = StringTable.Get(1503879429);
            }
            else
            {
                if (config.Set.actorBoy)
                {
                    voice = StringTable.Get(1503816737);
                }
                else
                {
                    if (config.Set.actorGirl)
                    {
                        voice = StringTable.Get(1503794150);
                    }
                }
            }
        }

        string speed = config.Set.VoiceSpeed.ToString();
        string tone = config.Set.VoiceTone.ToString();
        string client = StringTable.Get(1503789370);
        // A token already held in OcrEngines.LastRawResponse is reused; only a blank one triggers
        // a new request.
        token = OcrEngines.LastRawResponse;
        if (ShellExtensions.IsNullOrBlank(token))
        {
            token = OcrEngines.RequestAccessToken(StringTable.Get(1503793878), StringTable.Get(1503793973));
        }

        // Only the text is URL-encoded; speed, tone, voice and token go in as they stand.
        string url = StringTable.Get(1503876142) + client + StringTable.Get(1503876121) + token + StringTable.Get(1503876216) + HttpUtility.UrlEncode(text) + StringTable.Get(1503876212) + voice + StringTable.Get(1503876166) + speed + StringTable.Get(1503876178) + tone;
        string result = url;
        return result;
    }

    /// <summary>
    /// Reads text aloud on a background thread, sentence by sentence, until the text ends, a
    /// sentence fails or SetMuted(true) stops it. box and isTop tell where the text came from; the
    /// toggle that started the reading also ends it, so the thread needs only the text.
    /// </summary>
    public static void StartSpeakingThread(string text, System.Windows.Forms.Control box, bool isTop)
    {
        SpeakContext context = new SpeakContext();
        context.text = text;
        // Each thread checks the same static muted flag, so SetMuted(true) stops all of them.
        SpeechThread = new Thread(context.Speak);
        // A background thread does not keep the application alive when it exits.
        SpeechThread.IsBackground = true;
        SpeechThread.Start();
    }

    public static bool GetMuted()
    {
        return muted;
    }

    public static void SetMuted(bool value)
    {
        muted = value;
    }

    public static void ApplyPair(string url, string path)
    {
        HttpClientHelper.DownloadFile(url, path);
    }

    public static bool IsMatchPattern(string text)
    {
        // Unlike IsValidPattern, exceptions from the match reach the caller, for example the
        // ArgumentNullException from null text.
        bool matched = Regex.IsMatch(text, StringTable.Get(1503803647));
        return matched;
    }

    public static bool IsValidPattern(string text)
    {
        bool matched;
        try
        {
            matched = Regex.IsMatch(text, StringTable.Get(1503876270));
        }
        catch (Exception)
        {
            // Any failure, including null text, counts as no match.
            matched = false;
        }

        bool result = matched;
        return result;
    }

    public static string ReplaceSpecialSymbols(string text)
    {
        string[] symbols = new string[] {StringTable.Get(1503817065), StringTable.Get(1503800415), StringTable.Get(1503818432), StringTable.Get(1503803915), StringTable.Get(1503817911), StringTable.Get(1503876244), StringTable.Get(1503876333), StringTable.Get(1503881006), StringTable.Get(1503876326), StringTable.Get(1503803404), StringTable.Get(1503876351), StringTable.Get(1503836594)};
        text = ReplaceMany(text, symbols);
        string result = text;
        return result;
    }

    /// <summary>
    /// Accepts only ASCII 0 to 9. An empty string passes because the loop never runs.
    /// </summary>
    public static bool IsDigitsOnly(string text)
    {
        for (int i = 0; i < text.Length; i++)
        {
            if (text[i] < '0' || text[i] > '9')
            {
                return false;
            }
        }

        return true;
    }

    public static string ReplaceMany(this string text, string[] symbols)
    {
        int p;
        for (int r = 0; r < symbols.Length; r++)
        {
            // This one symbol gets a character-by-character pass instead of Replace. With X
            // standing for it, "1X5" stays whole, while "aX5" gets the marker after X.
            if (symbols[r] == StringTable.Get(1503817911))
            {
                string built = string.Empty;
                for (p = 0; p < text.Length; p++)
                {
                    built = built + text[p].ToString();
                    // The first and last characters never get a marker. Comparing one character at
                    // a time means only a single-character symbol can match here.
                    if (p > 0 && p < text.Length - 1)
                    {
                        if (text[p].ToString() == StringTable.Get(1503817911))
                        {
                            if (IsDigitsOnly(text[p - 1].ToString()) && IsDigitsOnly(text[p + 1].ToString()))
                            {
                                continue;
                            }

                            built += StringTable.Get(1503876296);
                        }
                    }
                }

                text = built;
            }
            else
            {
                // Each occurrence keeps its symbol and gains the marker after it, so splitting on
                // the marker leaves the symbol at the end of its sentence.
                text = text.Replace(symbols[r] ?? string.Empty, symbols[r] + StringTable.Get(1503876296));
            }
        }

        string result = text;
        return result;
    }

    private sealed class SpeakContext
    {
        public string text;

        internal void Speak()
        {
            // ReplaceSpecialSymbols puts a marker after each stop; the text is split there.
            string[] sentences = ReplaceSpecialSymbols(text).Split(new string[] { StringTable.Get(1503876296) }, StringSplitOptions.RemoveEmptyEntries);
            // Mute is checked only before each sentence, so the sentence already playing finishes
            // first.
            foreach (string sentence in sentences)
            {
                if (GetMuted())
                {
                    break;
                }
                if (ShellExtensions.IsNullOrBlank(sentence))
                {
                    continue;
                }
                try
                {
                    // The sentence fetched last is played again from its file.
                    if (sentence != cachedKey || !File.Exists(cachedFile))
                    {
                        // The GUID in N format gives 32 hex digits with no hyphens, so each fetch
                        // writes a new file.
                        string path = Path.Combine(TempFolder, Guid.NewGuid().ToString("N") + ".mp3");
                        ApplyPair(BuildVoiceUrl(sentence), path);
                        cachedFile = path;
                        cachedKey = sentence;
                    }
                    AudioPlayer.SetFilePath(cachedFile);
                    AudioPlayer.Play();
                    if (AudioPlayer.IsPlaying())
                    {
                        AudioPlayer.WaitForStop();
                    }
                }
                catch (Exception ex)
                {
                    // No voice (no network, no token, nothing to play it on): the reading ends.
                    LogWriter.WriteLog("speech_Information", ex.Message);
                    // Sentences after the failing one are not read.
                    break;
                }
            }
        }
    }
}
