/*
 * Tests the settings helpers: values kept in AppDomain data, XML settings saved and loaded under
 * the user's application-data folder, naming when a file already exists, edition checks from the
 * sub-product key, the desired language, and HSL to RGB conversion. The constructor records the
 * current values of the keys it changes and sets a unique product name, so every path lands in a
 * throwaway folder. Dispose deletes that folder and restores the recorded values.
 */
using System.Drawing;
using System.IO;
using JalleZa.Utilities.AppDomainUtils;
using JalleZa.Utilities.ColorUtilities;
using static JalleZa.Utilities.AppDomainUtils.ApplicationData;

namespace Program.Tests
{
    /// <summary>
    /// Settings in AppDomain data, application-data paths, XML save and load, colours.
    /// Each test works under its own product folder and puts the AppDomain keys back afterwards.
    /// </summary>
    public class UtilitiesTests : IDisposable
    {
        /// <summary>
        /// The product and sub-product values together give the folder under application data.
        /// </summary>
        private const string ProductKey = "ApplicationData_ProductG26";
        private const string SubKey = "ApplicationData_SubProductG26";
        private readonly string[] _keys = { ProductKey, SubKey, ConfigAppDomain.DesiredLanguageDomainKey };
        private readonly object[] _old;
        private readonly string _product = "ProgramTests-" + Guid.NewGuid().ToString("N");

        public UtilitiesTests()
        {
            // Old values, null when unset, are kept so Dispose can put each back exactly.
            _old = _keys.Select(AppDomain.CurrentDomain.GetData).ToArray();
            ConfigAppDomain.SetValue(ProductKey, _product);
            ConfigAppDomain.SetValue(SubKey, "Tool");
        }

        public void Dispose()
        {
            string folder = AppData(_product);
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }

            for (int i = 0; i < _keys.Length; i++)
            {
                // Restoring a saved null clears a key the test set.
                AppDomain.CurrentDomain.SetData(_keys[i], _old[i]);
            }
        }

        /// <summary>
        /// Name has a non-default value, so a round trip shows both properties were written and
        /// read.
        /// </summary>
        public class SampleSettings
        {
            public string Name { get; set; } = "default";

            public int Count { get; set; }
        }

        private static string AppData(params string[] parts)
            => Path.Combine(new[] { Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) }.Concat(parts).ToArray());

        // The CLT/OAK editions keep their files in the static folder (by default "CLT").
        [Theory]
        [InlineData("Tool", "Tool")]
        [InlineData("OAK", "CLT")]
        public void SettingsRoundTripThroughSubFolders(string subProduct, string folder)
        {
            ConfigAppDomain.SetValue(SubKey, subProduct);
            // The name carries a Rules subfolder, created under the sub-product's folder.
            SerializeXml(new SampleSettings { Name = "saved", Count = 3 }, "Rules\\settings.xml");

            SampleSettings read = (SampleSettings)DeserializeXml(typeof(SampleSettings), "Rules\\settings.xml");

            Assert.Equal(("saved", 3), (read.Name, read.Count));
            Assert.True(File.Exists(AppData(_product, folder, "Rules", "settings.xml")));
        }

        [Fact]
        public void SettingsRoundTripInNamedFolders()
        {
            // The extra arguments choose the product and a folder path; the backslash makes
            // Edition and Tool nested folders.
            SerializeXml(new SampleSettings { Count = 7 }, "named.xml", _product, "Edition\\Tool");

            SampleSettings read = (SampleSettings)DeserializeXml(typeof(SampleSettings), "named.xml", _product, "Edition\\Tool");

            Assert.Equal(7, read.Count);
            Assert.True(File.Exists(AppData(_product, "Edition", "Tool", "named.xml")));
            // A missing file gives null rather than an exception.
            Assert.Null(DeserializeXml(typeof(SampleSettings), "missing.xml", _product, "Edition\\Tool"));
        }

        [Theory]
        [InlineData(FileExistsAction.None, "a.xml", true)]
        [InlineData(FileExistsAction.Delete, "a.xml", false)]
        [InlineData(FileExistsAction.AddIndex, "a1.xml", true)]
        public void ExistingFileFollowsTheAction(FileExistsAction action, string expectedName, bool oldFileKept)
        {
            // With None the path is returned unchanged, so this writes old into a.xml first.
            File.WriteAllText(GetFileName("a.xml", FileExistsAction.None), "old");

            string path = GetFileName("a.xml", action);
            // Appending shows the action: None appends to the old file, Delete removes it first,
            // AddIndex gives a1.xml beside it.
            File.AppendAllText(path, "new");

            Assert.Equal(oldFileKept, File.ReadAllText(AppData(_product, "Tool", "a.xml")).StartsWith("old"));
            Assert.True(File.Exists(AppData(_product, "Tool", expectedName)));
        }

        [Theory]
        [InlineData("CLT", true, true)]
        [InlineData("OAK", true, true)]
        [InlineData("clt", false, false)]
        [InlineData("DOCUMENTATION", false, true)]
        public void EditionComesFromTheSubProduct(string subProduct, bool clt, bool cltOrDocumentation)
        {
            ConfigAppDomain.SetValue(SubKey, subProduct);

            // Matching is case-sensitive: clt counts as neither, OAK counts as CLT, and
            // DOCUMENTATION passes only the wider check.
            Assert.Equal(clt, ConfigAppDomain.IsWoodFramingClt());
            Assert.Equal(cltOrDocumentation, ConfigAppDomain.IsWoodFramingCltOrSmartDocumentation());
        }

        [Theory]
        [InlineData(" ", "en")]
        [InlineData("de", "de")]
        public void DesiredLanguageIsNeverBlank(string language, string expected)
        {
            // A whitespace-only language falls back to en.
            ConfigAppDomain.SetDesiredLanguage(language);

            Assert.Equal(expected, ConfigAppDomain.GetDesiredLanguage());
        }

        [Fact]
        public void UnsetKeysGiveDefaults()
        {
            // With the product key cleared, the path falls back to a fixed default folder.
            AppDomain.CurrentDomain.SetData(ProductKey, null);

            Assert.Equal("en", ConfigAppDomain.GetDesiredLanguage());
            Assert.Equal(AppData("JalleZa"), GetApplicationData());
        }

        [Theory]
        [InlineData(0.0, 1.0, 0.5, 255, 0, 0)]
        [InlineData(1 / 3.0, 1.0, 0.5, 0, 255, 0)]
        [InlineData(2 / 3.0, 1.0, 0.5, 0, 0, 255)]
        [InlineData(0.5, 0.5, 0.25, 32, 96, 96)]
        [InlineData(0.0, 0.0, 0.5, 128, 128, 128)]
        public void HslConvertsBothWays(double h, double s, double l, int r, int g, int b)
        {
            // Worked example: h 0.5, s 0.5, l 0.25 gives chroma (1 − |2·0.25 − 1|)·0.5 = 0.25 and
            // minimum 0.25 − 0.125 = 0.125, so R = 0.125·255 ≈ 32 and G = B = 0.375·255 ≈ 96.
            ColorRGB color = ColorRGB.FromHSL(h, s, l);

            Assert.Equal(Color.FromArgb(255, r, g, b), (Color)color);
            // H, S and L must read back within two decimal places, since the RGB bytes are
            // rounded.
            Assert.Equal(h, color.H, 2);
            Assert.Equal(s, color.S, 2);
            Assert.Equal(l, color.L, 2);
        }
    }
}
