// Stand-in for Telerik UI for WPF, written from this project's callers: Telerik.Windows.Controls.LocalizationManager.
using System.Globalization;
using System.Resources;

namespace Telerik.Windows.Controls
{
    /// <summary>Supplies the UI strings of the controls; callers replace the manager to translate them.</summary>
    public class LocalizationManager
    {
        private static LocalizationManager manager = new LocalizationManager();

        /// <summary>The manager the controls ask for strings.</summary>
        public static LocalizationManager Manager
        {
            get { return manager; }
            set { manager = value ?? new LocalizationManager(); }
        }

        /// <summary>Resources searched for a key that GetStringOverride does not answer.</summary>
        public ResourceManager ResourceManager { get; set; }

        /// <summary>Returns the string for a key: the override first, then the resource manager.</summary>
        public string GetString(string key)
        {
            var text = GetStringOverride(key);
            if (text == null && ResourceManager != null)
                text = ResourceManager.GetString(key, CultureInfo.CurrentUICulture);
            return text;
        }

        /// <summary>Derived managers answer keys here; null means "not handled".</summary>
        public virtual string GetStringOverride(string key) => null;
    }
}
