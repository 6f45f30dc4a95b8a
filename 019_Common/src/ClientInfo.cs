/*
 * Holds the application version and directory as static fields, copied from Utils on first use.
 */
using System;
using Common.Utils;

namespace Common
{
    public class ClientInfo
    {
        public ClientInfo()
        {
        }
        public static Version CURRENTVERSION = Utils.Utils.CurrentVersion;
        public static string APPLICATIONDIRECTORY = Utils.Utils.CurrentApplicationDirectory;
    }
}
