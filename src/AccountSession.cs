using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

public static partial class AccountSession
{
    private static Account _currentUser;

    private static Timer _refreshTimer;

    private static DateTime _lastNotifyTime = DateTime.MinValue;

    private static readonly Random _random = new Random();

    public static Account GetCurrentUser()
    {
        return _currentUser;
    }

    private static void SetCurrentUser(Account user)
    {
        _currentUser = user;
    }

    public static bool HasVipAccess()
    {
        return GetCurrentUser() != null && (GetCurrentUser().Vip == StringTable.ays(1503793421) || GetCurrentUser().Vip == StringTable.ays(1503807514));
    }

    public static void SignIn(Account user)
    {
        if (GetCurrentUser() != null && user != null && string.IsNullOrEmpty(user.Password))
        {
            user.Password = GetCurrentUser().Password;
        }
        SetCurrentUser(user);
        if (GetCurrentUser() != null)
        {
            try
            {
                UserDataStore.SaveStateRecord(GetCurrentUser());
            }
            catch
            {
            }
        }
        if (HasVipAccess())
        {
            StartRefreshTimer();
        }
        else
        {
            StopRefreshTimer();
        }
        NotifyUserChanged();
    }

    public static void SignOut()
    {
        SetCurrentUser(null);
        try
        {
            UserDataStore.SaveStateRecord(new Account());
        }
        catch
        {
        }
        StopRefreshTimer();
        NotifyUserChanged();
    }

    private static void NotifyUserChanged()
    {
        if ((DateTime.Now - _lastNotifyTime).TotalMilliseconds < 500d)
        {
            return;
        }
        _lastNotifyTime = DateTime.Now;
        try
        {
            if (SharedState.GetMainForm() != null && !SharedState.GetMainForm().IsDisposed && SharedState.GetMainForm().IsHandleCreated)
            {
                SharedState.GetMainForm().BeginInvoke(new Action(RefreshUserView));
            }
        }
        catch
        {
        }
    }

    public static async Task<bool> RefreshUserAsync()
    {
        if (GetCurrentUser() == null)
        {
            return false;
        }
        ToolState response = await LicenseClient.LoginAsync(new Dictionary<string, string>
        {
            { StringTable.ays(1503845975), StringTable.ays(1503882283) },
            { StringTable.ays(1503846024), GetCurrentUser().Email }
        });
        if (response.GetMode() == 200 && response.GetStyle() != null)
        {
            SignIn(response.GetStyle());
            return true;
        }
        return false;
    }

    public static async Task<AuthResult> LoginAsync()
    {
        if (GetCurrentUser() == null)
        {
            AuthResult noUser = new AuthResult();
            noUser.dqm(false);
            noUser.dqm(StringTable.ays(1503882301));
            return noUser;
        }
        if (string.IsNullOrEmpty(GetCurrentUser().Password))
        {
            AuthResult noPassword = new AuthResult();
            noPassword.dqm(false);
            noPassword.dqm(StringTable.ays(1503839515));
            return noPassword;
        }
        try
        {
            bool verified = await VerifyCredentialsAsync(GetCurrentUser().Email, GetCurrentUser().Password);
            if (verified)
            {
                AuthResult success = new AuthResult();
                success.dqm(true);
                success.dqm(StringTable.ays(1503882254));
                return success;
            }
            AuthResult failure = new AuthResult();
            failure.dqm(false);
            failure.dqm(StringTable.ays(1503839581));
            return failure;
        }
        catch (Exception ex)
        {
            AuthResult error = new AuthResult();
            error.dqm(false);
            error.dqm(StringTable.ays(1503882339) + ex.Message);
            return error;
        }
    }

    private static int NextRefreshInterval()
    {
        return _random.Next(3600000, 10800001);
    }

    private static void StartRefreshTimer()
    {
        if (_refreshTimer == null)
        {
            _refreshTimer = new Timer { Interval = NextRefreshInterval() };
            _refreshTimer.Tick += async (sender, e) => await CheckSessionAsync();
        }
        if (!_refreshTimer.Enabled)
        {
            _refreshTimer.Start();
        }
    }

    public static void StopRefreshTimer()
    {
        if (_refreshTimer != null && _refreshTimer.Enabled)
        {
            _refreshTimer.Stop();
        }
    }

    private static async Task CheckSessionAsync()
    {
        if (GetCurrentUser() == null || !HasVipAccess())
        {
            return;
        }
        _refreshTimer.Stop();
        try
        {
            ToolState response = await LicenseClient.LoginAsync(new Dictionary<string, string>
            {
                { StringTable.ays(1503845975), StringTable.ays(1503882203) },
                { StringTable.ays(1503846024), GetCurrentUser().Email },
                { StringTable.ays(1503838383), LicenseClient.GetDeviceId() }
            });
            if (response.GetMode() == 403)
            {
                SignOut();
                if (SharedState.GetMainForm() != null && !SharedState.GetMainForm().IsDisposed)
                {
                    SharedState.GetMainForm().BeginInvoke(new Action(() => NotifySessionRevoked(response)));
                }
                return;
            }
        }
        catch
        {
        }
        finally
        {
            if (_refreshTimer != null && GetCurrentUser() != null && HasVipAccess())
            {
                _refreshTimer.Interval = NextRefreshInterval();
                _refreshTimer.Start();
            }
        }
    }

    public static async Task<bool> VerifyCredentialsAsync(string email, string password)
    {
        try
        {
            string passwordHash = CryptoHelper.计算摘要(CryptoHelper.计算摘要(password));
            ToolState response = await LicenseClient.LoginAsync(new Dictionary<string, string>
            {
                { StringTable.ays(1503845975), StringTable.ays(1503838291) },
                { StringTable.ays(1503846024), email },
                { StringTable.ays(1503846293), passwordHash },
                { StringTable.ays(1503838383), LicenseClient.GetDeviceId() },
                { StringTable.ays(1503838384), LicenseClient.GetMachineName() }
            });
            if (response.GetMode() == 200)
            {
                response.GetStyle().Password = password;
                SignIn(response.GetStyle());
                return true;
            }
            return false;
        }
        catch (Exception)
        {
            return false;
        }
    }
}
