/*
 * Keeps process-wide string settings as named data slots on the current AppDomain, so code loaded
 * into that domain shares them without passing objects around. Every read goes through GetValue,
 * which returns the stored value's text or a caller default, and every write through SetValue;
 * both swallow errors, so a failed read looks like the default. InitAppDomain stores the product
 * and sub-product names that ApplicationData builds its folders from; until it runs, those lookups
 * fall back to resource strings. The other members are accessors for single keys and checks on the
 * sub-product value.
 */
using System;

namespace JalleZa.Utilities.AppDomainUtils
{
    /// <summary>
    /// Every member is static; the state lives in the AppDomain, not in instances.
    /// </summary>
    public class ConfigAppDomain
    {
        /// <summary>
        /// The key names are public mutable statics: reassigning one redirects every later read and
        /// write of that setting.
        /// </summary>
        public static string DesiredLanguageDomainKey = "SmartDockDesiredLanguage";

        public static string SmartDockVendorPanelNameDomainKey = "SmartDockVendorPanelName";

        public static string SmartDockVendorDomainKey = "SmartDockVendorDomainValue";

        /// <summary>
        /// Reads the LibraryPathFull key, a different key from the LibraryPath key that
        /// SetComponentLibaryPath writes; returns an empty string when unset.
        /// </summary>
        public static string GetComponentLibaryPathToMetricOrImperial()
        {
            return GetValue("PelreLiaRevitBidExtentionsG26.LibraryPathFull", "");
        }

        public static void SetComponentLibaryPath(string path)
        {
            try
            {
                SetValue("PelreLiaRevitBidExtentionsG26.LibraryPath", path);
            }
            catch
            {
            }
        }

        public static string GetComponentLibaryPath()
        {
            return GetValue("PelreLiaRevitBidExtentionsG26.LibraryPath", "");
        }

        public static void SetComponentLibaryPathDomain(string path)
        {
            try
            {
                SetValue("JalleZa.Domain.LibraryPath", path);
            }
            catch
            {
            }
        }

        public static string GetComponentLibaryPathDomain()
        {
            try
            {
                return GetValue("JalleZa.Domain.LibraryPath", "");
            }
            catch
            {
            }

            return "";
        }

        public static string GetComponentDataFolderPathDomain()
        {
            try
            {
                return GetValue("Ac.Domain.DataFolderPath", "");
            }
            catch
            {
            }

            return "";
        }

        /// <summary>
        /// Stores the value in the current AppDomain under code, replacing any earlier value.
        /// </summary>
        public static void SetValue(string code, string value)
        {
            try
            {
                AppDomain.CurrentDomain.SetData(code, value);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Unset slots, and slots set to null, return defaulValue. Anything else comes back through
        /// ToString, so a non-string object stored under the same key is read as its text.
        /// </summary>
        public static string GetValue(string code, string defaulValue)
        {
            try
            {
                object data = AppDomain.CurrentDomain.GetData(code);
                if (data != null)
                {
                    return data.ToString();
                }

                return defaulValue;
            }
            catch
            {
            }

            return defaulValue;
        }

        /// <summary>
        /// Exact, case-sensitive comparison: "DOCUMENTATION" under either the main or the CLT
        /// sub-product key counts, "Documentation" does not.
        /// </summary>
        public static bool IsSmartDocumentation()
        {
            if (GetValue("ApplicationData_SubProductG26", "") == "DOCUMENTATION")
            {
                return true;
            }

            if (GetValue("ApplicationData_SubProductG26CLT", "") == "DOCUMENTATION")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True only when the sub-product value is exactly "CLT" or "OAK".
        /// </summary>
        public static bool IsWoodFramingClt()
        {
            if (GetValue("ApplicationData_SubProductG26", "") == "CLT" || GetValue("ApplicationData_SubProductG26", "") == "OAK")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// ApplicationData.GetFileName uses this to switch to the static sub-product folder.
        /// </summary>
        public static bool IsWoodFramingCltOrSmartDocumentation()
        {
            if (IsWoodFramingClt())
            {
                return true;
            }

            if (IsSmartDocumentation())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The values are set one after another, so an exception part-way leaves the earlier ones
        /// stored and skips the rest, including the ActiveFunction reset. Hiding the progress bar's
        /// cancel button is part of this setup.
        /// </summary>
        public static void InitAppDomain(string LocalizationLanguage, string ApplicationData_ProductG26, string ApplicationData_SubProductG26, string HelpURL)
        {
            try
            {
                SetValue("PelreLiaRevitBidExtentionsG26.LocalizationLanguage", LocalizationLanguage);
                SetValue("PelreLiaRevitBidExtentionsG26.HelpURL", HelpURL);
                SetValue("ApplicationData_ProductG26", ApplicationData_ProductG26);
                SetValue("ApplicationData_SubProductG26", ApplicationData_SubProductG26);
                JalleZa.ProgressBar.Progress.HideCancelButton();
                SetValue("PelreLiaRevitBidExtentionsG26.ActiveFunction", "");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The display name is set even if base initialization failed, because that overload
        /// swallows its errors.
        /// </summary>
        public static void InitAppDomain(string LocalizationLanguage, string ApplicationData_ProductG26, string ApplicationData_SubProductG26, string HelpURL, string ComponentDisplayName)
        {
            InitAppDomain(LocalizationLanguage, ApplicationData_ProductG26, ApplicationData_SubProductG26, HelpURL);
            SetComponentDisplayName(ComponentDisplayName);
        }

        public static void SetComponentDisplayName(string ComponentDisplayName)
        {
            SetValue("PelreLiaRevitBidExtentionsG26.ComponentDisplayName", ComponentDisplayName);
        }

        public static void SetComponentName(string componentName)
        {
            SetValue("PelreLiaRevitBidExtentionsG26.ComponentName", componentName);
        }

        public static string GetComponentDisplayName()
        {
            return GetValue("PelreLiaRevitBidExtentionsG26.ComponentDisplayName", "").ToString();
        }

        public static void SetActiveFunction(string value)
        {
            SetValue("PelreLiaRevitBidExtentionsG26.ActiveFunction", value);
        }

        public static string GetActiveFunction()
        {
            return GetValue("PelreLiaRevitBidExtentionsG26.ActiveFunction", "");
        }

        /// <summary>
        /// Falls back to "tools4revit" when no component name has been stored.
        /// </summary>
        public static string GetComponentName()
        {
            return GetValue("PelreLiaRevitBidExtentionsG26.ComponentName", "tools4revit").ToString();
        }

        public static void SetDisplayVersion(string displayVersion)
        {
            SetValue("PelreLiaRevitBidExtentionsG26.DisplayVersion", displayVersion);
        }

        public static string GetDisplayVersion()
        {
            return GetValue("PelreLiaRevitBidExtentionsG26.DisplayVersion", "");
        }

        public static void SetComponentProgramDataForlder(string programDataForlder)
        {
            SetValue("PelreLiaRevitBidExtentionsG26.ProgramDataForlder", programDataForlder);
        }

        public static string GetComponentProgramDataForlder()
        {
            return GetValue("PelreLiaRevitBidExtentionsG26.ProgramDataForlder", "");
        }

        /// <summary>
        /// Any error from reading the URL or opening it is swallowed, so a bad link gives no
        /// feedback.
        /// </summary>
        public static void ShowHelp()
        {
            try
            {
                string helpUrl = GetHelpUrl();
                if (helpUrl != null)
                {
                    Ac.Gui.Controls.HttpLinkLauncher.OpenLink(helpUrl);
                }
            }
            catch (Exception)
            {
            }
        }

        public static string GetHelpUrl(string defaultValue = "")
        {
            return GetValue("PelreLiaRevitBidExtentionsG26.HelpURL", defaultValue);
        }

        public static void SetComponentLibraryUnitType(string unitType)
        {
            try
            {
                SetValue("Ac.RevitTRME.Extentions.LibraryUnitType", unitType);
            }
            catch
            {
            }
        }

        public static string GetComponentLibraryUnitType()
        {
            try
            {
                return GetValue("Ac.RevitTRME.Extentions.LibraryUnitType", "");
            }
            catch
            {
            }

            return "";
        }

        /// <summary>
        /// The component's AppGuid parameter value becomes a key by appending HelpUrl, e.g. value X
        /// reads slot XHelpUrl. A missing parameter, a blank value or an empty slot gives an empty
        /// string, as does any exception, such as one from a null component.
        /// </summary>
        public static string GetHelpAdress(Ac.Products.Component component)
        {
            try
            {
                Ac.Products.Parameter parameter = component.Parameters.Find((Ac.Products.Parameter x) => x.Key == "AppGuid");
                if (parameter != null && !string.IsNullOrWhiteSpace(parameter.Value))
                {
                    string value = GetValue(parameter.Value + "HelpUrl", "");
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        return value;
                    }
                }
            }
            catch
            {
            }

            return string.Empty;
        }

        /// <summary>
        /// Blank or null input is stored as "en", so this setter never leaves the slot empty.
        /// </summary>
        public static void SetDesiredLanguage(string twoLetterIsoLanguage)
        {
            if (string.IsNullOrWhiteSpace(twoLetterIsoLanguage))
            {
                twoLetterIsoLanguage = "en";
            }

            SetValue(DesiredLanguageDomainKey, twoLetterIsoLanguage);
        }

        public static string GetDesiredLanguage(string defaultValue = "en")
        {
            return GetValue(DesiredLanguageDomainKey, defaultValue);
        }

        public static string GetDockVendorDomainValue(string defaultValue)
        {
            return GetValue(SmartDockVendorDomainKey, defaultValue);
        }

        /// <summary>
        /// Returns "TOOLS 4 BIM" when no vendor panel name is set.
        /// </summary>
        public static string GetPanelNameBySmartDock()
        {
            return GetValue(SmartDockVendorPanelNameDomainKey, "TOOLS 4 BIM");
        }

    }
}
