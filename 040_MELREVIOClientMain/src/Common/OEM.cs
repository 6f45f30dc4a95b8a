// 补写：首次提交缺少 Common.OEM，按调用方（Login、AnimatedSplashScreenWindow、MainViewNew、LS_MainViewNew、PhoneMain 的
// LoadOEMSettings：品牌名、品牌是否有效、登录按钮色、底色、OEM\品牌名\ 下的图片、广告/标语/版权/服务联系方式是否显示）写出。
// 设置取自 Constants.OEMSettingsName（OEMSettings.properties，key=value，与 WulianSettings 同样读法）；键名、默认颜色
// 与原程序是否另有来源都无从得知：键为 OEMName、LoginBtnColor、FloorColor、IsShowADs、IsShowSlogan、IsShowCopyRights、
// IsShowServices；没有设置文件或键时品牌名为空（不是 OEM 版），各项显示为 Collapsed（只在品牌有效时才读），
// 底色为 Login.xaml 默认的 233,243,249，登录按钮色为 #FF2D89EF。
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Common.Utils;

namespace Common
{
    /// <summary>
    /// OEM（贴牌）版本的界面设置
    /// </summary>
    public static class OEM
    {
        /// <summary>
        /// 品牌名；不是 OEM 版时为空
        /// </summary>
        public static string GetOEMName()
        {
            // Returns an empty string when the settings file or the key is missing.
            return GetValue("OEMName");
        }

        /// <summary>
        /// 品牌有效：名称不空，且当前目录下有 OEM\品牌名 文件夹
        /// </summary>
        public static bool Verify(string oemName)
        {
            // A blank name is invalid. The folder is looked up under the current working
            // directory.
            return !string.IsNullOrWhiteSpace(oemName)
                   && Directory.Exists(Path.Combine(Directory.GetCurrentDirectory(), "OEM", oemName));
        }

        public static SolidColorBrush GetLoginBtnSolidColorBrush(string oemName)
        {
            // A missing or empty key falls back to the default color.
            return GetBrush("LoginBtnColor", Color.FromRgb(0x2D, 0x89, 0xEF));
        }

        public static SolidColorBrush GetFloorSolidColorBrush(string oemName)
        {
            return GetBrush("FloorColor", Color.FromRgb(233, 243, 249));
        }

        /// <summary>
        /// 读图片文件；相对路径按当前目录；文件不在时为 null
        /// </summary>
        public static BitmapImage GetBitmapImage(string path, UriKind uriKind)
        {
            // A relative path such as "OEM\\Brand\\logo.png" becomes
            // currentDir\\OEM\\Brand\\logo.png. An absolute path is used as given.
            var file = uriKind == UriKind.Absolute ? path : Path.Combine(Directory.GetCurrentDirectory(), path);
            if (!File.Exists(file))
            {
                return null;
            }
            var image = new BitmapImage();
            image.BeginInit();
            // OnLoad reads the whole file during EndInit, so the file is not held open afterwards.
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.UriSource = new Uri(file, UriKind.Absolute);
            image.EndInit();
            return image;
        }

        public static Visibility GetADsVisibility()
        {
            return GetVisibility("IsShowADs");
        }

        public static Visibility GetSloganVisibility()
        {
            return GetVisibility("IsShowSlogan");
        }

        public static Visibility GetCopyRightsVisibility()
        {
            return GetVisibility("IsShowCopyRights");
        }

        public static Visibility GetServicesVisibility()
        {
            return GetVisibility("IsShowServices");
        }

        /// <summary>
        /// 设置文件或键不在时为空串
        /// </summary>
        private static string GetValue(string key)
        {
            // Checked on every lookup, and a new PropertiesUtil is built for each key read.
            if (!File.Exists(Constants.OEMSettingsName))
            {
                return string.Empty;
            }
            var value = new PropertiesUtil(Constants.OEMSettingsName)[key];
            // Values are trimmed, so " true " reads as "true".
            return value == null ? string.Empty : value.ToString().Trim();
        }

        private static Visibility GetVisibility(string key)
        {
            // Comparison ignores case: "True" or "TRUE" gives Visible. Anything else, such as
            // "yes", or an empty value, gives Collapsed.
            return GetValue(key).ToLower() == "true" ? Visibility.Visible : Visibility.Collapsed;
        }

        private static SolidColorBrush GetBrush(string key, Color defaultColor)
        {
            var value = GetValue(key);
            // ColorConverter accepts names like "Red" or hex like "#FF2D89EF". A value it can't
            // parse throws.
            return new SolidColorBrush(string.IsNullOrEmpty(value) ? defaultColor : (Color)ColorConverter.ConvertFromString(value));
        }
    }
}
