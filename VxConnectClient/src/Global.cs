using System.Collections.Generic;
using VxConnect.Config;

namespace VxConnect.Client
{
    /// <SUMMARY>
    /// A static class that contains global types, methods, and variables.
    /// </SUMMARY>
    public static class Global
    {
        /// <summary>
        /// These hold shared form and control references, and each one is null until assigned.
        /// </summary>
        public static LoginForm LoginWindow { get; set; }

        public static MainWindow MainForm { get; set; }

        public static AccountControl AccountCtrl { get; set; }

        public static StreamControl StreamCtrl { get; set; }

        public static StreamSettingsControl SettingsCtrl { get; set; }

        /// <summary>
        /// StatusList starts empty at startup, and a repeated key throws on Add.
        /// </summary>
        public static Dictionary<string, StatusCodes> StatusList { get; set; }
    }
}
