// Stand-in for Telerik UI for WPF, written from this project's callers: Telerik.Windows.Controls.LocalizationManager.
// Callers set a manager with a ResourceManager, and 053 derives one answering GetStringOverride; this stand-in's
// controls ask it for no strings, so both are kept as set.
using System.Resources;

namespace Telerik.Windows.Controls
{
    /// <summary>Supplies the UI strings of the controls (kept as set: no control of this stand-in asks it).</summary>
    public class LocalizationManager
    {
        /// <summary>The manager the controls would ask for strings.</summary>
        public static LocalizationManager Manager { get; set; }

        /// <summary>Resources the manager would search for a key.</summary>
        public ResourceManager ResourceManager { get; set; }

        /// <summary>Derived managers answer keys here; null means "not handled".</summary>
        public virtual string GetStringOverride(string key) => null;
    }
}
