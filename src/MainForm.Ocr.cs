using ZXing;

/// <summary>
/// The main window's recognition parts: the daily quotas of the unlicensed text and table
/// recognition (Recognize and RecognizeText check them before the local engine runs and count a
/// use after it) and the QR code reader behind DecodeBitmap.
/// </summary>
public sealed partial class MainForm
{
    private readonly BarcodeReader barcodeReader = new BarcodeReader();

    /// <summary>
    /// Text recognition gets a limit of 20 uses and table recognition 5, each kept under its own
    /// key path.
    /// </summary>
    private readonly UsageLimiter ocrQuota = new UsageLimiter(@"Software\VelnoVel\OcrQuota", 20);

    private readonly UsageLimiter tableQuota = new UsageLimiter(@"Software\VelnoVel\TableQuota", 5);

    public UsageLimiter OcrQuota
    {
        get { return ocrQuota; }
    }

    public UsageLimiter TableQuota
    {
        get { return tableQuota; }
    }
}
