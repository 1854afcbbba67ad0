using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class AccountTests
{
    [Fact]
    public void DigestAppliedTwiceIsTheDigestOfTheDigestAndNeverTheText()
    {
        string once = CryptoHelper.计算摘要("secret-密码");
        string twice = CryptoHelper.计算摘要(once);
        Assert.Matches("^[0-9a-f]{32}$", once);
        Assert.Matches("^[0-9a-f]{32}$", twice);
        Assert.NotEqual(once, twice);
        Assert.Equal(twice, CryptoHelper.计算摘要(CryptoHelper.计算摘要("secret-密码")));
        Assert.DoesNotContain("secret", twice);
    }

    [Fact]
    public void DeviceIdIsStableAcrossCalls()
    {
        string id = LicenseClient.GetDeviceId();
        Assert.Matches("^[0-9A-F]{32}$", id);
        Assert.Equal(id, LicenseClient.GetDeviceId());
    }
}
