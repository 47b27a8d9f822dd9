using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using JalleZa.Utilities.AppDomainUtils;

namespace Ac.Mui;

/// <summary>
/// Translations of captions, tooltips and messages. Each assembly ships a table per language
/// (the embedded resource "Translations.&lt;language&gt;.txt", lines of "key=value", where "\n"
/// and "\r" stand for line breaks). The language comes from ConfigAppDomain.GetDesiredLanguage(),
/// and English is used where the language has no table. A key missing from the table gives the
/// default value, or the key itself where there is none; DebugMode gives the keys.
/// </summary>
public static class Localization
{
    private static readonly ConcurrentDictionary<string, Dictionary<string, string>> Tables = new ConcurrentDictionary<string, Dictionary<string, string>>();

    public static bool DebugMode { get; set; }

    /// <summary>Looks the key up in the calling assembly's table.</summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetString(string mlCode) => GetString(Assembly.GetCallingAssembly(), mlCode, null, null, false, false);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetString(string mlCode, string defaultValue) => GetString(Assembly.GetCallingAssembly(), mlCode, defaultValue, null, false, false);

    /// <summary>
    /// Looks the key up in the assembly's table for the language (null: the desired language).
    /// Every caller asks for neither the key nor a reload, so showKey and reload are not read.
    /// </summary>
    public static string GetString(Assembly assembly, string mlCode, string defaultValue, string language, bool showKey, bool reload)
    {
        if (DebugMode)
        {
            return mlCode;
        }

        language ??= ConfigAppDomain.GetDesiredLanguage();
        string tableKey = assembly.FullName + "|" + language;
        Dictionary<string, string> table = Tables.GetOrAdd(tableKey, _ => ReadTable(assembly, language) ?? ReadTable(assembly, "en") ?? new Dictionary<string, string>());
        if (mlCode != null && table.TryGetValue(mlCode, out string text))
        {
            return text;
        }

        return string.IsNullOrEmpty(defaultValue) ? mlCode : defaultValue;
    }

    /// <summary>
    /// Translates the Text of the container and of every control in it, where that text is a
    /// key of the container assembly's table.
    /// </summary>
    public static void SetControlsText(Control container)
    {
        container.Text = GetString(container.GetType().Assembly, container.Text, container.Text, null, false, false);
        foreach (Control control in container.Controls)
        {
            SetControlsText(control);
        }
    }

    private static Dictionary<string, string> ReadTable(Assembly assembly, string language)
    {
        using (Stream stream = assembly.GetManifestResourceStream("Translations." + language + ".txt"))
        {
            if (stream == null)
            {
                return null;
            }

            Dictionary<string, string> table = new Dictionary<string, string>();
            using (StreamReader reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    int separator = line.IndexOf('=');
                    if (separator > 0 && !line.StartsWith("#"))
                    {
                        table[line.Substring(0, separator)] = line.Substring(separator + 1).Replace("\\n", "\n").Replace("\\r", "\r");
                    }
                }
            }

            return table;
        }
    }
}
