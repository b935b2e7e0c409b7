/*
 * Reads and writes string values under one fixed per-user registry subkey, with typed helpers
 * built on the GetSetting and SetSetting pair. Flags, integers and lists are stored as text and
 * converted on each read; lists are joined with a pipe character and split on it again. A read
 * when the subkey is absent creates the subkey and stores that key's default, while a read of a
 * missing value in an existing subkey returns the default without writing it.
 */
using System;
using System.Collections.Generic;

namespace Launcher.Common.Utilities
{
    public static class RegistrySettings
    {
        /// <summary>
        /// Registry value names passed as the key argument to the getters and setters below.
        /// </summary>
        public static class Keys
        {
            public const string SERVER_KEY = "D3 Server";
            public const string PORT_KEY = "D3 Port";
            public const string USER_NAME_KEY = "D3 User Name";
            public const string USER_PASSWORD_KEY = "D3 User Password";
            public const string ACCOUNT_NAME_KEY = "D3 Account Name";
            public const string ACCOUNT_PASSWORD_KEY = "D3 Account Password";
            public const string SAVE_INVOICES_KEY = "Save Invoices";
            public const string SAVE_INVOICES_PATH_KEY = "Save Invoices Path";
            public const string PRINT_INVOICES_KEY = "Print Invoices";
            public const string USE_NEW_INVOICE_REPORT_KEY = "Use New Invoice Report"; 
            public const string LINKGREEN_API_KEY = "LinkGreen API Key";
            public const string LINKGREEN_UPDATE_AVAILABILITIES = "LinkGreen Update Availabilities";
            public const string AMAZON_UPDATE_AVAILABILITIES = "Amazon Update Availabilities";
            public const string INCLUDE_AVAILABILITY_ATTACHMENTS = "Include Availability Attachments";
            public const string INCLUDE_AVAILABILITY_IMAGES = "Include Availability Images";
            public const string INCLUDE_AVAILABILITY_LINKS = "Include Availability Links";
            public const string CURRENT_INSTALL_LOCATION = "Current Install Location";
            /*
             * Unattended Update Settings
             */
            public const string UNATTENDED_UPDATE_WEBSITE = "Unattended: Update Website";
            public const string UNATTENDED_UPDATE_ONLINE_AVAILABILITIES = "Unattended: Update Online Availabilities";
            public const string UNATTENDED_UPDATE_LINKGREEN = "Unattended: Update LinkGreen";
        }

        private const string SUB_KEY_PATH = @"Software\VB and VBA Program Settings\Cyrarel Order Form\Settings\";
        private const char SPLIT_CHAR = '|';
        private const string SPLIT_STR = "|";

        /// <summary>
        /// Non-string registry values come back through ToString. Only the branch for a missing
        /// subkey writes anything, and it writes just this one key's default.
        /// </summary>
        public static string GetSetting(string key, string defaultValue = "")
        {
            var result = "";
            var rk = Microsoft.Win32.Registry.CurrentUser;
            var subKey = rk.OpenSubKey(SUB_KEY_PATH);
            if (subKey != null)
                result = (subKey.GetValue(key) ?? defaultValue).ToString();
            else
            {
                result = defaultValue;
                var created = rk.CreateSubKey(SUB_KEY_PATH);
                // CreateSubKey can return null; the null-conditional calls then skip the write,
                // and the default is still returned.
                created?.SetValue(key, defaultValue);
                created?.Dispose();
            }
            subKey?.Dispose();
            return result;
        }

        /// <summary>
        /// The default is stored as "True" or "False", and the comparison ignores case, so both
        /// read back correctly; any other text, such as "1" or "yes", reads as false.
        /// </summary>
        public static bool GetFlag(string key, bool defaultValue = false)
        {
            var result = GetSetting(key, defaultValue.ToString());
            return "true".Equals(result, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Stored text "42" yields 42, while text that does not parse, such as "abc", yields the
        /// default.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0)
        {
            if (int.TryParse(GetSetting(key, defaultValue.ToString()), out var result))
                return result;
            else
                return defaultValue;
        }

        /// <summary>
        /// A missing, empty or whitespace value yields an empty list rather than a single empty
        /// item; "a|b|c" yields three items and "a||b" yields three with an empty middle one.
        /// </summary>
        public static List<string> GetList(string key)
        {
            var result = new List<string>();
            var value = GetSetting(key);
            if (!string.IsNullOrWhiteSpace(value))
            {
                result.AddRange(value.Split(SPLIT_CHAR));
            }
            return result;
        }

        /// <summary>
        /// CreateSubKey opens the subkey if it exists and creates it otherwise, so this works on
        /// first run.
        /// </summary>
        public static void SetSetting(string key, string value)
        {
            var rk = Microsoft.Win32.Registry.CurrentUser;
            var subKey = rk.CreateSubKey(SUB_KEY_PATH);
            subKey?.SetValue(key, value);
            subKey?.Dispose();
        }

        /// <summary>
        /// An empty sequence is stored as "" and GetList reads that back as an empty list; an item
        /// that itself contains '|' comes back as several items.
        /// </summary>
        public static void SetList(string key, IEnumerable<string> values)
        {
            SetSetting(key, string.Join(SPLIT_STR, values));
        }
    }
}
