using System;

public sealed partial class ShadowForm
{
    /// <summary>
    /// Fades the form in after it is shown: Opacity starts at 0 and rises on each tick until it is
    /// 1, then the ticker stops.
    /// </summary>
    private sealed partial class ShadowContext
    {
        public void OnShown(object sender, EventArgs e)
        {
            Ticker.Start();
        }

        public void OnTick(object sender, EventArgs e)
        {
            Host.Opacity = Math.Min(1.0, Host.Opacity + 0.1);
            if (Host.Opacity >= 1.0)
            {
                Ticker.Stop();
            }
        }
    }
}
