public sealed partial class FtpClient
{
    /// <summary>
    /// BIN is the first member, so a default TransferMode is BIN.
    /// </summary>
    public enum TransferMode
    {
        BIN,
        ASCII
    }
}
