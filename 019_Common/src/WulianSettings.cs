/*
 * Reads and writes key-value settings in the file named by Constants.WulianSettingsName through
 * PropertiesUtil, building a new PropertiesUtil on every call. It also exposes the IsEnableWulian
 * setting as a Visibility.
 */
using Common.Utils;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace Common
{
    public class WulianSettings
    {
        public static Visibility IsEnableWulian()
        {
            // The value is lowercased, so "True" or "TRUE" gives Visible. Anything else, including
            // the empty string returned when the file is missing, gives Collapsed.
            return Str2Visibility(GetValue("IsEnableWulian").ToLower());
        }

        private static Common.Utils.PropertiesUtil GetProperties()
        {
            return new PropertiesUtil(Constants.WulianSettingsName);
        }

        public static string GetValue(string key)
        {
            // Only FileNotFoundException becomes an empty string; every other exception is thrown
            // on to the caller.
            try
            {
                return GetProperties()[key].ToString();
            }
            catch (FileNotFoundException)
            {
                return "";
            }
            catch (Exception error)
            {
                throw error;
            }
        }

        public static void SetValue(string key, string value)
        {
            // The file name is passed again to Update, together with the key and the value.
            GetProperties().Update(Constants.WulianSettingsName, key, value);
        }

        static bool Str2Boolean(string ret)
        {
            switch (ret)
            {
                case "true":
                    return true;
                case "false":
                    return false;
                default:
                    return false;
            }

        }
        static Visibility Str2Visibility(string ret)
        {
            switch (ret)
            {
                case "true":
                    return Visibility.Visible;
                case "false":
                    return Visibility.Collapsed;
                default:
                    return Visibility.Collapsed;
            }
        }
    }
}
