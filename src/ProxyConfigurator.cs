/// <summary>
/// Applies the saved proxy choice to a RequestOptions by checking ProxyNo, then ProxySystem, then
/// ProxyCustom; the first true flag wins. ProxyNo calls SetProxy(null), and the other two pass
/// values to SetLanguage, SetContentType and SetOrigin. With no Set section, or no flag true, http
/// is left unchanged.
/// </summary>
public static class ProxyConfigurator
{
    public static void ApplyProxySettings(RequestOptions http)
    {

        ConfigModels.AppConfiguration cfgini = UserDataStore.LoadOrCreateConfig();

        if (cfgini.Set == null)
        {

            return;
        }
        if (cfgini.Set.ProxyNo == true)
        {
            http.SetProxy(null);
        }
        else if (cfgini.Set.ProxySystem == true)
        {
            http.SetLanguage(StringTable.ays(1503835005));
        }
        else if (cfgini.Set.ProxyCustom == true)
        {
            http.SetLanguage(cfgini.Set.ProxyUrl + StringTable.ays(1503835125) + cfgini.Set.ProxyPort);
            http.SetContentType(cfgini.Set.ProxyName);
            http.SetOrigin(cfgini.Set.ProxyPassWord);
        }
    }
}
