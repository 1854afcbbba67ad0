public sealed partial class HtmlEditorControl
{
    private sealed partial class ExportContext
    {
        /// <summary>
        /// Reads the exported selection aloud; runs on a thread-pool thread.
        /// </summary>
        public void ReadAloud(object state)
        {
            SpeechService.SetMuted(false);
            // Muting is cleared before speaking starts, and punctuation is stripped from the HTML
            // text first.
            SpeechService.StartSpeakingThread(MainForm.StripPunctuation(exportedHtml), null, false);
        }
    }
}
