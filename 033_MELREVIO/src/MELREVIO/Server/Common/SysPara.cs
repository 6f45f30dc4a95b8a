/*
 * Process-wide static flags; AliAuthOpen stays null until something assigns it.
 */
using System.Collections.Generic;

namespace MELREVIO.Server.Common
{
    public class SysPara
    {
        public static bool CanBack { get; set; }

        public static Dictionary<string, bool> AliAuthOpen { get; set; }
    }
}
