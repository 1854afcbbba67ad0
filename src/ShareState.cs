using System;

/// <summary>
/// The preview or pinned window a toolbar click opens, kept with its Shown handler so that the
/// window outlives the annotation form that opened it.
/// </summary>
public sealed class ShareState
{
    public CapturePreviewForm PreviewForm;

    public CapturePreviewForm PinnedForm;

    public void OnPreviewShown(object sender, EventArgs e)
    {
        PreviewForm.Activate();
    }

    public void OnPinnedShown(object sender, EventArgs e)
    {
        PinnedForm.TopMost = true;
        PinnedForm.Activate();
    }
}
