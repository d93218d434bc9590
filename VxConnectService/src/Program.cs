/*
 * Main configures NLog in code with a colored console target and a size-archived log file, then
 * hosts Runner. Under the Service Control Manager it runs Runner as a Windows service. When the
 * process is interactive, it starts Runner directly and stops it once console input arrives.
 */
namespace VxConnect.Service
{
    using System;
    using System.Diagnostics;
    using System.ServiceProcess;

    using NLog;
    using NLog.Config;
    using NLog.Targets;

    /// <summary>
    /// Class Program.
    /// </summary>
    internal static class Program
    {
        #region Static Fields

        /// <summary>
        /// The true if debugging initiated
        /// </summary>
        public static readonly bool Debugging = Debugger.IsAttached;

        #endregion

        #region Methods

        /// <summary>
        /// Main service routine.
        /// </summary>
        private static void Main()
        {
            // Configure logger
            var config = new LoggingConfiguration();

            var console = new ColoredConsoleTarget();
            config.AddTarget("console", console);

            // When the log passes 10485760 bytes (10 MiB), it is moved to a sequentially numbered
            // archive, and at most 10 archives are kept.
            var file = new FileTarget
                           {
                               ArchiveAboveSize = 10485760L, // 10mb
                               ArchiveNumbering = ArchiveNumberingMode.Sequence,
                               ArchiveFileName =
                                   "${specialfolder:folder=CommonApplicationData}/Dranetia/VxConnect/VxConnect_Service.{#####}.log",
                               MaxArchiveFiles = 10
                           };

            config.AddTarget("file", file);

            console.Layout = "${date:format=HH\\:mm\\:ss.fff} [${logger}] ${message}";
            console.Name = "debug";

            file.FileName = "${specialfolder:folder=CommonApplicationData}/Dranetia/VxConnect/VxConnect_Service.log";
            file.Layout = "${date:format=yyyy-MM-dd_HH\\:mm\\:ss.fff} <${level:format=Name}> [${logger}] ${message}";
            file.Name = "file";

            // default level for all loggers
            var debugRule = new LoggingRule("*.*", LogLevel.Trace, console);
            // The pattern "*.*" matches only logger names containing a dot, so "StreamServer"
            // needs its own rule to be included.
            var debugRule2 = new LoggingRule("StreamServer", LogLevel.Trace, console);

            // With a minimum level of Off, these rules send no messages to the file.
            var fileRule = new LoggingRule("*.*", LogLevel.Off, file);
            var fileRule2 = new LoggingRule("StreamServer", LogLevel.Off, file);

            config.LoggingRules.Add(debugRule);
            config.LoggingRules.Add(debugRule2);
            config.LoggingRules.Add(fileRule);
            config.LoggingRules.Add(fileRule2);

            // This is assigned before any Runner is created, so startup logging goes through these
            // targets.
            LogManager.Configuration = config;

            // start service
            var servicesToRun = new ServiceBase[] { new Runner() };

            // OnDebugStart runs OnStart on a background task, so this thread reaches Console.Read
            // and blocks there until input arrives.
            if (Environment.UserInteractive)
            {
                var runner = new Runner();
                runner.OnDebugStart();
                Console.Read();
                runner.OnDebugStop();
            }
            else
            {
                ServiceBase.Run(servicesToRun);
            }
        }

        #endregion
    }
}
