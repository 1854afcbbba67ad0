/*
 * Plays one audio file at a time through NAudio's WaveOut. The output, the reader, the path and a
 * playing flag are static fields that every caller shares. Callers set the path and then call
 * Play. The end of playback is either polled with WaitForStop or StopAndWait, or reported through
 * OnPlaybackStopped. Only when disposeOnStop is set does that handler release the reader, clear
 * the flag and raise the handlers added through AddPlaybackStopped.
 */
using System;
using System.Threading;
using NAudio.Wave;

public static class AudioPlayer
{
    public delegate void PlaybackStoppedHandler(object sender, EventArgs e);

    private static IWavePlayer player;

    private static AudioFileReader audioReader;

    private static PlaybackStoppedHandler playbackStopped;

    private static string filePath = string.Empty;

    private static bool playing = false;

    public static bool disposeOnStop = false;

    public static void SetFilePath(string path)
    {
        filePath = path;
    }

    public static string GetFilePath()
    {
        return filePath;
    }

    public static void SetPlaying(bool value)
    {
        playing = value;
    }

    public static bool IsPlaying()
    {
        return playing;
    }

    public static void Play()
    {
        if (!string.IsNullOrEmpty(GetFilePath()))
        {
            // The flag, not the output's state, gates replay. If disposeOnStop is false, nothing
            // clears it when a track ends, so Play keeps returning here until SetPlaying(false),
            // WaitForStop or StopAndWait runs.
            if (IsPlaying())
            {
                return;
            }
            try
            {
                if (player != null)
                {
                    // The handler is unhooked before the old output is disposed, so a stop event
                    // from that output cannot reach OnPlaybackStopped and dispose the reader
                    // created below.
                    player.PlaybackStopped -= OnPlaybackStopped;
                    player.Dispose();
                }
                if (audioReader != null)
                {
                    audioReader.Dispose();
                }
                // The reader is made first: an output made for a file that cannot be read would be
                // left to its finalizer, which calls winmm.
                audioReader = new AudioFileReader(GetFilePath());
                player = new WaveOut();
                player.Init(audioReader);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                // No winmm (or msacm32 for MP3) on this host: nothing plays and the flag stays
                // clear. The output is kept from its finalizer, which would call winmm again.
                if (player != null)
                {
                    GC.SuppressFinalize(player);
                }
                if (audioReader != null)
                {
                    audioReader.Dispose();
                    audioReader = null;
                }
                return;
            }
            // The handler is subscribed only after Init succeeds; the failure path above returns
            // before this point, so no handler is attached to an output that was not set up.
            player.PlaybackStopped += OnPlaybackStopped;
            player.Play();
            SetPlaying(true);
        }
    }

    public static void AddPlaybackStopped(PlaybackStoppedHandler handler)
    {
        PlaybackStoppedHandler obj = playbackStopped;
        PlaybackStoppedHandler result;
        do
        {
            result = obj;
            PlaybackStoppedHandler value = (PlaybackStoppedHandler)Delegate.Combine(result, (Delegate)handler);
            // CompareExchange stores the combined list only if the field still holds the list it
            // was built from. Otherwise it returns the newer list and the loop rebuilds from that,
            // so two threads adding at once both keep their handler.
            obj = Interlocked.CompareExchange(ref playbackStopped, value, result);
        }
        while (obj != result);
    }

    public static void RemovePlaybackStopped(PlaybackStoppedHandler handler)
    {
        PlaybackStoppedHandler obj = playbackStopped;
        PlaybackStoppedHandler result;
        do
        {
            result = obj;
            // Uses the same retry loop as AddPlaybackStopped; removing a handler that was never
            // added leaves the list as it was.
            PlaybackStoppedHandler value = (PlaybackStoppedHandler)Delegate.Remove(result, (Delegate)handler);
            obj = Interlocked.CompareExchange(ref playbackStopped, value, result);
        }
        while (obj != result);
    }

    public static void RaisePlaybackStopped()
    {
        if (playbackStopped != null)
        {
            // Handlers always receive a null sender and empty arguments.
            playbackStopped(null, EventArgs.Empty);
        }
    }

    public static void WaitForStop()
    {
        while (true)
        {
            Thread.Sleep(10);
            // Polls every 10 ms. A null output counts as stopped, so the wait ends at once if Play
            // has never built one.
            if (player == null || player.PlaybackState == PlaybackState.Stopped)
            {
                break;
            }
        }
        if (player != null)
        {
            player.Stop();
        }
        SetPlaying(false);
    }

    public static void StopAndWait()
    {
        try
        {
            if (player != null)
            {
                player.Stop();
            }
            // If player is null, this access throws. The empty catch swallows it, and
            // SetPlaying(false) is then skipped, so the flag keeps its old value.
            while (player.PlaybackState != PlaybackState.Stopped)
            {
                Thread.Sleep(10);
            }
            SetPlaying(false);
        }
        catch
        {
        }
    }

    private static void OnPlaybackStopped(object sender, StoppedEventArgs e)
    {
        // When disposeOnStop is false, this handler does nothing: the reader stays open and the
        // flag stays set.
        if (disposeOnStop)
        {
            if (audioReader != null)
            {
                audioReader.Dispose();
                audioReader = null;
            }
            SetPlaying(false);
            RaisePlaybackStopped();
        }
    }
}
