/*
 * Loads the app configuration from the main JSON file in the Tiling folder under local application
 * data. It runs the file text through HexDesCipher.Decrypt with DesKey, deserializes it and fills
 * in missing Set and OCRPlus sections. SaveConfig writes plain serialized JSON to the secondary
 * path, which UserDataStore.LoadRecordConfig reads back.
 */
using System;
using Newtonsoft.Json;
using System.IO;

/// <summary>
/// 快捷配置文件设置
/// </summary>
public static class ConfigFile
{
    private const string DesKey = "DES_KEY_PLACEHOLDER";

    /// <summary>
    /// These paths match UserDataStore.MainDataPath and RecordPath, so both classes read and write
    /// the same files.
    /// </summary>
    public static string BaseFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Tiling";
    public static string MainConfigPath = BaseFolder + @"\iTOOL_JSON.json";
    public static string SecondaryConfigPath = BaseFolder + @"\iTOOL_JSON_UPDATE.json";

    public static ConfigModels.AppConfiguration LoadConfig()
    {
        var json = File.ReadAllText(MainConfigPath);
        var jsons = HexDesCipher.Decrypt(json, DesKey);
        var deserbe = JsonConvert.DeserializeObject<ConfigModels.AppConfiguration>(jsons);
        var result = ConvertJson(deserbe);
        return result;
    }

    /// <summary>
    /// 写入快捷配置文件
    /// </summary>
    public static void SaveConfig(ConfigModels.AppConfiguration profileData)
    {
        var value = JsonConvert.SerializeObject(profileData);
        TextFileIO.WriteAllText(SecondaryConfigPath,value);
    }


    /// <summary>
    /// Only Set and OCRPlus are created when absent. JSON text "null" deserializes to null and then
    /// throws NullReferenceException here.
    /// </summary>
    private static ConfigModels.AppConfiguration ConvertJson(ConfigModels.AppConfiguration jsons)
    {
        //操作设置
        if (jsons.Set == null)
            jsons.Set = new ConfigModels.ApplicationSettings();

        if (jsons.OCRPlus == null)
            jsons.OCRPlus=new ConfigModels.ImageAdjustSettings();

        return jsons;
    }
}
