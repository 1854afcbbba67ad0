/*
 * Loads referenced libraries from resources embedded in the executing assembly when the runtime
 * cannot find them. RegisterResolver attaches ResolveAssembly to the AppDomain's AssemblyResolve
 * event. Each request is answered from an assembly already loaded if one matches. Otherwise the
 * requested name is mapped through embedLibPaths to a resource name, and that resource is read,
 * inflated first when its name ends in .deflate, and loaded from bytes. Names that yield no
 * resource are kept in resolvingDepends under lockObj, so later requests for them return null at
 * once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Reflection;
using System.IO;
using System.Globalization;

internal static class AssemblyResolver
{
    // 正在解决依赖
    static object lockObj = new object();
    /// <summary>
    /// Holds the full requested names that had no embedded resource; only the key matters and every
    /// stored value is true. Both the lookup and the insert in ResolveAssembly hold lockObj,
    /// because the event can be raised from several threads.
    /// </summary>
    static Dictionary<string, bool> resolvingDepends = new Dictionary<string, bool> { };
    // 嵌入 dll 的路径
    static Dictionary<string, string> embedLibPaths = new Dictionary<string, string>
    {
        { "interop.sqlite_interop_100.dll", "VelnoVel.lib.Finance.dll.sqlite_interop_100.dll" },
        { "interop.sqlite_interop_150.dll", "VelnoVel.lib.Finance.dll.sqlite_interop_150.dll" },
        { "interop.sqlite_interop_160.dll", "VelnoVel.lib.Finance.dll.sqlite_interop_160.dll" },
        { "interop.sqlite_interop_170.dll", "VelnoVel.lib.Finance.dll.sqlite_interop_170.dll" },

        { "interop.sqlite_interop_100.dll.deflate", "VelnoVel.lib.Finance.dll.sqlite_interop_100.dll.deflate" },
        { "interop.sqlite_interop_150.dll.deflate", "VelnoVel.lib.Finance.dll.sqlite_interop_150.dll.deflate" },
        { "interop.sqlite_interop_160.dll.deflate", "VelnoVel.lib.Finance.dll.sqlite_interop_160.dll.deflate" },
        { "interop.sqlite_interop_170.dll.deflate", "VelnoVel.lib.Finance.dll.sqlite_interop_170.dll.deflate" },


        { "mysql.data.dll", "VelnoVel.lib.mysql.data.dll" },
        { "interop.comexcel.dll", "VelnoVel.lib.interop.comexcel.dll" },
        { "zxing.dll", "VelnoVel.lib.zxing.dll" },
        { "tencentcloud.dll", "VelnoVel.lib.tencentcloud.dll" },
        { "qrcoder.net4.dll", "VelnoVel.lib.QRCoder.net4.dll" },
        { "qrcoder.dll", "VelnoVel.lib.QRCoder.dll" },
        { "newtonsoft.json.dll", "VelnoVel.lib.Newtonsoft.Json.dll" },
        { "msdn5httpcode.dll", "VelnoVel.lib.Msdn5HttpCode.dll" },
        { "apigateway-signature.dll", "VelnoVel.lib.apigateway-signature.dll" },
        { "nhotkey.wpf.dll", "VelnoVel.lib.NHotkey.Wpf.dll" },
        { "nhotkey.dll", "VelnoVel.lib.NHotkey.dll" },
        { "msofficexml.dll", "VelnoVel.lib.MsOfficeXml.dll" },
        { "microsoft.windowsapicodepack.shell.dll", "VelnoVel.lib.Microsoft.WindowsAPICodePack.Shell.dll" },
        { "microsoft.windowsapicodepack.dll", "VelnoVel.lib.Microsoft.WindowsAPICodePack.dll" },
        { "dotspatial.netframework.dll", "VelnoVel.lib.DotSpatial.NetFramework.dll" },
        { "dotspatial.netframework.algorithms.dll", "VelnoVel.lib.DotSpatial.NetFramework.Algorithms.dll" },
        { "aforge.math.dll", "VelnoVel.lib.AForge.Math.dll" },
        { "aforge.imaging.dll", "VelnoVel.lib.AForge.Imaging.dll" },
        { "autoupdater.dll", "VelnoVel.lib.AutoUpdater.NET.dll" },
        { "avalonedit.dll", "VelnoVel.lib.AvalonEdit.dll" },
        { "uiautomationclient.dll", "VelnoVel.lib.UIAutomationClient.dll" },
        { "uiautomationtypes.dll", "VelnoVel.lib.UIAutomationTypes.dll" },
        { "xceed.words.net.dll", "VelnoVel.lib.Xceed.Words.NET.dll" },
        { "xceed.document.net.dll", "VelnoVel.lib.Xceed.Document.NET.dll" },
        { "webcam.core.dll", "VelnoVel.lib.WebCam.Core.dll" },
        { "tencent.qcloud.cos.sdk.dll", "VelnoVel.lib.tencent.qcloud.cos.sdk.dll" },
    };
    // 嵌入 pdb 的路径
    static Dictionary<string, string> symbolLibPaths = new Dictionary<string, string>();

    /// <summary>
    /// Maps a null culture to the empty string, which is also the Name of the invariant culture, so
    /// a neutral name compares equal whether its culture is unset or invariant.
    /// </summary>
    static string GetCultureName(CultureInfo ci)
    {
        if(ci == null)
        {
            return string.Empty;
        }
        return ci.Name;
    }

    // 已加载目标 dll 直接返回
    static Assembly GetLoadedLibrary(AssemblyName asmName)
    {
        // Matches on simple name and culture only, ignoring case, version and public key token, so
        // a loaded copy with the same name is returned even when another version was asked for.
        foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
        {
            var an = asm.GetName();

            if (string.Equals(an.Name, asmName.Name, StringComparison.InvariantCultureIgnoreCase)
                && string.Equals(GetCultureName(an.CultureInfo), GetCultureName(asmName.CultureInfo), StringComparison.InvariantCultureIgnoreCase))
            {
                return asm;
            }
        }

        return null;
    }

    // 复制流
    static void CopyStream(Stream s, Stream s2)
    {
        // The 80 KB buffer is reused on each pass, and the loop stops only when Read returns 0,
        // because one Read may deliver fewer bytes than requested.
        var buf = new byte[1024 * 80];
        int len;
        while ((len = s.Read(buf, 0, buf.Length)) != 0)
        {
            s2.Write(buf, 0, len);
        }
    }

    // 嵌入 dll 可以人工调整体积, 可获取 deflate 压缩过的流
    static Stream GetStream(string fullFilename)
    {
        // A .deflate resource is inflated completely into a MemoryStream, so the resource stream
        // can be disposed before returning. Any other name returns the raw resource stream, which
        // is null when no such resource exists.
        Assembly thisAssemly = Assembly.GetExecutingAssembly();

        // 从嵌入资源中查找
        // 压缩过的 dll 在末尾加入 .deflate
        if (fullFilename.EndsWith(".deflate"))
        {
            using (var s = thisAssemly.GetManifestResourceStream(fullFilename))
            {
                using (var ds = new System.IO.Compression.DeflateStream(s, System.IO.Compression.CompressionMode.Decompress))
                {
                    var ms = new MemoryStream();
                    CopyStream(ds, ms);
                    // Seek需要设置为0, 否则 Assembly.Load 会提示加载了一个空字节集
                    ms.Position = 0;
                    return ms;
                }
            }
        }
        return thisAssemly.GetManifestResourceStream(fullFilename);
    }

    // 从字典中查找资源名并获取流
    static Stream GetStream(Dictionary<string, string> dict, string searchKey)
    {
        string fullFilename;
        if (dict.TryGetValue(searchKey, out fullFilename))
        {
            return GetStream(fullFilename);
        }
        return null;
    }

    // 将流转换成 byte[]
    static byte[] GetRawAssembly(Stream s)
    {
        // Sizes the array from Length, so the stream passed in must report its length; both the
        // MemoryStream from GetStream and manifest resource streams do.
        var ret = new byte[s.Length];
        s.Read(ret, 0, ret.Length);
        return ret;
    }

   
    /// <summary>
    /// Builds the lookup key from the lower-cased simple name, so "Newtonsoft.Json" becomes
    /// "newtonsoft.json.dll"; the embedLibPaths keys must therefore be lower case. Returns null
    /// when no resource matches. Otherwise it loads the dll bytes, together with the symbol bytes
    /// when symbolLibPaths also holds the key.
    /// </summary>
    static Assembly ResolveDependLibrary(Dictionary<string, string> embedLibPaths, Dictionary<string, string> symbolLibPaths, AssemblyName assemblyName)
    {
        // 以小写文件名为索引
        string key = assemblyName.Name.ToLowerInvariant() + ".dll";
        // Satellite assemblies get the culture name prefixed, e.g. "fr-FR.mylib.dll"; the culture
        // part keeps its original case.
        if (assemblyName.CultureInfo != null && !string.IsNullOrEmpty(assemblyName.CultureInfo.Name))
        {
            key = assemblyName.CultureInfo.Name + "." + key;
        }

        // 以流形式从嵌入资源中加载 dll
        byte[] dllContent;
        using (var stream = GetStream(embedLibPaths, key))
        {
            if (stream == null)
            {
                return null;
            }
            dllContent = GetRawAssembly(stream);
        }

        // 尝试加载同名 pdb
        Stream symbolStream = GetStream(symbolLibPaths, key);
        try
        {
            if (symbolStream != null)
            {
                // 有 dll 和 pdb, 从字节集加载
                var symbolContent = GetRawAssembly(symbolStream);
                return Assembly.Load(dllContent, symbolContent);
            }
        }
        finally
        {
            // Disposes the symbol stream whether Load succeeds, throws or is skipped.
            if (symbolStream != null)
            {
                symbolStream.Dispose();
            }
        }

        // 只有 dll, 从字节集加载
        return Assembly.Load(dllContent);
    }

    public static Assembly ResolveAssembly(object sender, ResolveEventArgs e)
    {
        // A name already recorded as unresolvable is rejected at once, skipping both the scan of
        // loaded assemblies and the resource lookup.
        lock (lockObj)
        {
            // 已搜索过的项目不再尝试搜索
            if (resolvingDepends.ContainsKey(e.Name))
            {
                return null;
            }
        }

        // 尝试从程序集名称创建 AssemblyName 并查找依赖
        var asmName = new AssemblyName(e.Name);

        Assembly asm;

        // 已加载目标 dll 直接返回
        asm = GetLoadedLibrary(asmName);
        // A library loaded earlier from its embedded bytes is found here and reused instead of
        // being loaded again.
        if (asm != null)
        {
            return asm;
        }


        // 尝试从嵌入资源加载
        asm = ResolveDependLibrary(embedLibPaths, symbolLibPaths, asmName);
        // The name is recorded before the retargetable load. If Assembly.Load raises
        // AssemblyResolve again for that name, the nested call returns null at once instead of
        // recursing.
        if (asm == null)
        {
            lock (lockObj)
            {
                // 未找到的项目缓存到 resolvingDepends 集合中
                resolvingDepends[e.Name] = true;
            }

            // retargetable 程序集需要直接加载
            if ((asmName.Flags & AssemblyNameFlags.Retargetable) != 0)
            {
                asm = Assembly.Load(asmName);
            }
        }

        return asm;
    }




    static int inited = 0;
    /// <summary>
    /// Interlocked.Exchange stores 1 and returns the previous value, so only the first caller on
    /// any thread sees 0 and attaches the handler. It must run before code first needs an embedded
    /// library, since only failed loads after it reach ResolveAssembly.
    /// </summary>
    public static void RegisterResolver()
    {
        // 避免反复初始化
        if (Interlocked.Exchange(ref inited, 1) == 1)
        {
            return;
        }

        // 手动解决找不到的依赖
        AppDomain.CurrentDomain.AssemblyResolve += AssemblyResolver.ResolveAssembly;
    }
}

/// <summary>
/// Mutable holder for two PointF values exposed through get and set methods; both start as (0, 0).
/// </summary>
public sealed class PointPair
{
    private PointF firstPoint;
    private PointF secondPoint;

    public PointF GetFirstPoint()
    {
        return firstPoint;
    }

    public void SetFirstPoint(PointF point)
    {
        firstPoint = point;
    }

    public PointF GetSecondPoint()
    {
        return secondPoint;
    }

    public void SetSecondPoint(PointF point)
    {
        secondPoint = point;
    }
}
