/*
 * Exercises RegistrySettings against the real current-user hive and uses StoredValue to read what
 * was actually written under SUB_KEY_PATH. Parallel test runs are turned off for the assembly.
 * Otherwise one test's deletion of the whole settings key could race with the others that read and
 * write it.
 */
using Launcher.Common.Utilities;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Launcher.Tests
{
    public class RegistrySettingsTests
    {
        private const string SUB_KEY_PATH = @"Software\VB and VBA Program Settings\Cyrarel Order Form\Settings\";

        /// <summary>
        /// Returns null when either the subkey or the value is absent.
        /// </summary>
        private static object StoredValue(string key) => Registry.CurrentUser.OpenSubKey(SUB_KEY_PATH)?.GetValue(key);

        [Fact]
        public void SettingsWrittenReadBack()
        {
            RegistrySettings.SetSetting(RegistrySettings.Keys.SERVER_KEY, "server.example");
            RegistrySettings.SetList(RegistrySettings.Keys.SAVE_INVOICES_PATH_KEY, new[] { "a", "b" });

            Assert.Equal("server.example", RegistrySettings.GetSetting(RegistrySettings.Keys.SERVER_KEY));
            Assert.Equal(new[] { "a", "b" }, RegistrySettings.GetList(RegistrySettings.Keys.SAVE_INVOICES_PATH_KEY));
        }

        [Fact]
        public void MissingSubkeyIsCreatedWithDefaultButMissingValueIsNotStored()
        {
            // Passing false keeps DeleteSubKeyTree from throwing when the key is already gone.
            Registry.CurrentUser.DeleteSubKeyTree(SUB_KEY_PATH, false);

            // A missing subkey makes GetSetting create it and store the default. Once the subkey
            // exists, a missing value only returns the default.
            Assert.Equal("first", RegistrySettings.GetSetting("Test Missing Subkey", "first"));
            Assert.Equal("first", StoredValue("Test Missing Subkey"));

            Assert.Equal("second", RegistrySettings.GetSetting("Test Missing Value", "second"));
            Assert.Null(StoredValue("Test Missing Value"));
        }

        [Fact]
        public void FlagIntAndListRules()
        {
            RegistrySettings.SetSetting("Test Flag", "TRUE");
            Assert.True(RegistrySettings.GetFlag("Test Flag"));
            RegistrySettings.SetSetting("Test Flag", "yes");
            // Any text other than a true value reads as false, not as the default: "yes" gives
            // false even with a default of true.
            Assert.False(RegistrySettings.GetFlag("Test Flag", true));

            RegistrySettings.SetSetting("Test Int", "twelve");
            Assert.Equal(7, RegistrySettings.GetInt("Test Int", 7));

            RegistrySettings.SetSetting("Test List", "a||b");
            // Empty entries between separators are kept. An empty stored string reads back as no
            // items rather than as one empty item.
            Assert.Equal(new[] { "a", "", "b" }, RegistrySettings.GetList("Test List"));
            RegistrySettings.SetList("Test List", new string[0]);
            Assert.Equal("", StoredValue("Test List"));
            Assert.Empty(RegistrySettings.GetList("Test List"));
        }
    }
}
