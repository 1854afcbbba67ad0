// Stand-in for the product's licence server client. The licence server is not rebuilt: every
// request is refused with a ToolState whose mode is neither 200 (granted) nor 403 (revoked), and
// whose label says so. No request can sign in, register, activate, unbind or raise the VIP level.
// The device id and machine name are computed from this machine.
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

public static class LicenseClient
{
    /// <summary>
    /// The mode every refused request carries (service unavailable).
    /// </summary>
    public const int RefusedMode = 503;

    /// <summary>
    /// The task is already complete when returned, and no request is sent.
    /// </summary>
    public static Task<ToolState> LoginAsync(Dictionary<string, string> parameters)
    {
        ToolState state = new ToolState();
        state.SetMode(RefusedMode);
        state.SetLabel("授权服务不可用，请求已被拒绝 (licence server unavailable: request refused)");
        return Task.FromResult(state);
    }

    /// <summary>
    /// Digest of this machine's name and the physical addresses of its network adapters, sorted
    /// so the same machine always gives the same id.
    /// </summary>
    public static string GetDeviceId()
    {
        List<string> parts = new List<string>();
        foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
        {
            // Only loopback adapters are left out, so adding or removing any other adapter changes
            // the id.
            if (adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback)
            {
                parts.Add(adapter.GetPhysicalAddress().ToString());
            }
        }
        // The ordinal sort makes the id independent of the order the adapters are listed in.
        parts.Sort(StringComparer.Ordinal);
        // The machine name is inserted after sorting, so it always comes first.
        parts.Insert(0, Environment.MachineName);
        // The parts are joined with a bar, as in NAME|A|B, and the digest is upper-cased so the id
        // has one case.
        return NetUtil.Md5Hex(string.Join("|", parts)).ToUpperInvariant();
    }

    public static string GetMachineName()
    {
        return Environment.MachineName;
    }
}
