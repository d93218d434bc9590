/*
 * Sets up NLog logging to a rolling log file and to the attached debugger, creates the shared
 * status dictionary, then starts the Windows Forms message loop. The file log's minimum level
 * comes from the client configuration read through Helpers. The main window is built up front and
 * stored in Global, but the message loop runs on the login form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NLog;
using NLog.Config;
using NLog.Targets;
using VxConnect.Config;
using VxConnect.Framework;

namespace VxConnect.Client
{
    /// <SUMMARY>
    /// Contains the entry point for the VxConnect Client applcation.
    /// </SUMMARY>
    internal static class Program
    {
        /// <SUMMARY>
        /// The main entry point for the application.
        /// </SUMMARY>
        [System.STAThread]
        private static void Main()
        {
            var logConfig = new LoggingConfiguration();

            // ArchiveAboveSize is in bytes: 5242880 = 5 × 1024 × 1024, so the log rolls over at 5
            // MB into sequentially numbered archives, keeping at most 10.
            var fileTarget = new FileTarget()
            {
                FileName = @"${specialfolder:folder=CommonApplicationData}/Dranetia/VxConnect/VxConnect_Client.log",
                ArchiveFileName = @"${specialfolder:folder=CommonApplicationData}/Dranetia/VxConnect/VxConnect_Client.{#####}.log",
                ArchiveAboveSize = 5242880,
                ArchiveNumbering = ArchiveNumberingMode.Sequence,
                MaxArchiveFiles = 10,
                Layout = @"${date:format=yyyy-MM-dd_HH\:mm\:ss.fff} <${level:format=Name}> [${logger}] ${message}"
            };

            var debugTarger = new DebuggerTarget()
            {
                Name = "debug",
                Layout = @"${time} <${level:format=Name}> [${logger}] ${message}"
            };

            var levelCfg = Helpers.ReadClientConfig();
            var loggingLevel = Helpers.GetLogLevel(levelCfg.LoggingLevel);
            // Only the file rule uses the configured level; the debugger rule below always logs
            // from Trace upward.
            var fileRule = new LoggingRule("*", loggingLevel, fileTarget);
            var debugRule = new LoggingRule("*", LogLevel.Trace, debugTarger);

            logConfig.AddTarget("file", fileTarget);
            logConfig.AddTarget("debugger", debugTarger);
            logConfig.LoggingRules.Add(fileRule);
            logConfig.LoggingRules.Add(debugRule);
            LogManager.Configuration = logConfig;

            Global.StatusList = new Dictionary<string, StatusCodes>();

            // AppContext switches are usually read once and then cached, so this must run before
            // any code that checks it.
            AppContext.SetSwitch("Switch.System.IdentityModel.DisableMultipleDNSEntriesInSANCertificate", true);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Global.MainForm = new MainWindow();

            // Application.Run(Form) returns when this login form closes, even if MainForm is still
            // open.
            Application.Run(new LoginForm());
        }
    }
}
