/*
 * Tests that check the source files against each other by reading them from disk. One test checks
 * that every resource key looked up in code exists in each language dictionary. One checks that
 * the language combo box of the settings dialog lists the enum in order. One checks that bindings
 * in the mask controls and the settings dialog name existing properties. Each test finds the
 * sources through SourceFolder, which walks up from the build output.
 */
namespace iPressNG2016.Desktop.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Xml.Linq;
    using iPressNG2016.Desktop.Properties;
    using iPressNG2016.Desktop.SettingOptions;
    using Xunit;

    public class ResourceAndSettingsTests
    {
        /// <summary>
        /// XAML language namespace, used to read the x:Key attribute of each dictionary entry.
        /// </summary>
        private static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";

        /// <summary>
        /// Climbs parent folders from the test's base directory until one holds src/Desktop.csproj,
        /// so the tests must run from an output folder somewhere below that repository root.
        /// </summary>
        private static string SourceFolder()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "src", "Desktop.csproj")))
            {
                dir = dir.Parent;
            }
            return Path.Combine(dir.FullName, "src");
        }

        [Fact]
        public void Every_resource_key_the_code_looks_up_is_in_each_language_dictionary()
        {
            var src = SourceFolder();
            // Scans every .cs file outside obj folders and captures only literal keys written
            // exactly as FindResource("Key"), then removes duplicates; keys passed in variables
            // are not found.
            var keys = Directory.GetFiles(src, "*.cs", SearchOption.AllDirectories)
                .Where(f => !f.Contains(Path.DirectorySeparatorChar + "obj" + Path.DirectorySeparatorChar))
                .SelectMany(f => Regex.Matches(File.ReadAllText(f), "FindResource\\(\"([^\"]+)\"\\)").Cast<Match>())
                .Select(m => m.Groups[1].Value)
                .Distinct()
                .ToList();
            // Proves the scan matched at all, since an empty key list would let the per-language
            // check pass without testing anything.
            Assert.Contains("MsgErrorTitle", keys);

            // SwitchLanguage loads Languages/<name>.xaml for each value of the enum.
            foreach (Languages language in Enum.GetValues(typeof(Languages)))
            {
                var dictionary = XDocument.Load(Path.Combine(src, "Languages", language + ".xaml"));
                // An entry whose text is empty or whitespace is left out, so such a key counts as
                // missing.
                var defined = dictionary.Root.Elements()
                    .Where(e => !string.IsNullOrWhiteSpace(e.Value))
                    .Select(e => (string)e.Attribute(Xaml + "Key"))
                    .ToList();
                // Prefixes each missing key with the language, so a failure reads like
                // "<language>: MsgErrorTitle".
                Assert.Empty(keys.Except(defined).Select(k => language + ": " + k));
            }
        }

        [Fact]
        public void The_language_list_of_the_settings_dialog_is_in_the_order_of_the_enum()
        {
            XNamespace wpf = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
            var dialog = XDocument.Load(Path.Combine(SourceFolder(), "SettingsDialog.xaml"));
            // Single throws unless exactly one ComboBox uses that handler.
            var list = dialog.Descendants(wpf + "ComboBox")
                .Single(c => (string)c.Attribute("SelectionChanged") == "combo_settings_language_SelectionChanged");

            // The handler casts SelectedIndex to Languages, so item i must name the value i.
            var tags = list.Elements(wpf + "ComboBoxItem").Select(i => (string)i.Attribute("Tag")).ToArray();
            // Enum names sorted by numeric value, compared item by item with the Tag attributes,
            // so count and order must both match.
            var names = Enum.GetValues(typeof(Languages)).Cast<Languages>().OrderBy(l => (int)l).Select(l => l.ToString()).ToArray();
            Assert.Equal(names, tags);
            // Also requires the values to be exactly 0..n-1; values {0, 1, 3} would fail here even
            // if the tags matched the names.
            Assert.Equal(Enumerable.Range(0, names.Length), Enum.GetValues(typeof(Languages)).Cast<int>().OrderBy(i => i));
        }

        [Fact]
        public void Every_binding_of_a_database_mask_and_of_a_setting_names_an_existing_property()
        {
            var src = SourceFolder();
            // Failures are collected so one run reports every bad binding at once.
            var missing = new System.Collections.Generic.List<string>();
            var files = Directory.GetFiles(Path.Combine(src, "View", "UserControls"), "*.xaml")
                .Concat(new[] { Path.Combine(src, "SettingsDialog.xaml") });
            foreach (var file in files)
            {
                var doc = XDocument.Load(file);
                // A mask says its DataContext in its first comment, e.g. (ZenmebexDBModel.ZenmebexDBBatteryData).
                var comment = doc.DescendantNodes().OfType<XComment>().Select(c => Regex.Match(c.Value, @"\(ZenmebexDBModel\.(\w+)\)")).FirstOrDefault(m => m.Success);
                // Null when a file has no such comment or names no nested type of ZenmebexDBModel;
                // plain bindings in that file are then skipped.
                var context = comment == null ? null : typeof(iPressNG2016.Desktop.Database.Models.ZenmebexDBModel).GetNestedType(comment.Groups[1].Value);
                // Elements inside any element whose name ends in Template are skipped, because WPF
                // resolves their bindings against the templated item, not the mask's DataContext.
                foreach (var attribute in doc.Descendants().Where(e => !e.Ancestors().Any(a => a.Name.LocalName.EndsWith("Template"))).Attributes())
                {
                    // Matches a whole settings binding, with optional trailing options; group 1 is
                    // the class, group 2 the property.
                    var setting = Regex.Match(attribute.Value, @"^\{Binding Source=\{x:Static p:(\w+)\.Default\}, Path=(\w+)(,.*)?\}$");
                    if (setting.Success)
                    {
                        // Any class name other than Settings is checked against GlobalSettings.
                        var type = setting.Groups[1].Value == "Settings" ? typeof(Settings) : typeof(GlobalSettings);
                        if (type.GetProperty(setting.Groups[2].Value) == null) missing.Add(Path.GetFileName(file) + ": " + attribute.Value);
                        // A settings binding is never also checked as a mask binding.
                        continue;
                    }
                    // Only a dotted path written directly after Binding matches; forms such as
                    // Path= or RelativeSource are not checked.
                    var binding = Regex.Match(attribute.Value, @"^\{Binding ([\w.]+)(,.*)?\}$");
                    if (context == null || !binding.Success) continue;
                    var current = context;
                    foreach (var name in binding.Groups[1].Value.Split('.'))
                    {
                        // Follows the path one property type at a time; for "A.B" it finds A on
                        // the context, then B on A's type, and stays null once any segment is
                        // missing.
                        current = current?.GetProperty(name)?.PropertyType;
                    }
                    if (current == null) missing.Add(Path.GetFileName(file) + ": " + attribute.Value);
                }
            }
            Assert.Empty(missing);
        }
    }
}
