/*
 * Adapts the SharpSnmpLib pipeline's ILogger interface to an NLog logger, so each level method
 * passes its message or exception straight through to the matching NLog call. Log writes one Info
 * line for each SNMP request context. GetLogEntry builds that line, and GetStem supplies its list
 * of variable ids.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Messaging;
using Lextm.SharpSnmpLib.Pipeline;
using NLog;

namespace Ntcip
{
    public class Logger : Lextm.SharpSnmpLib.Pipeline.ILogger
    {
        public void Debug(string message)
        {
            _logger.Debug(message);
        }

        public void Error(Exception ex)
        {
            _logger.Error(ex);
        }

        public void Error(string message)
        {
            _logger.Error(message);
        }

        public void Fatal(string message)
        {
            _logger.Fatal(message);
        }

        public void Info(string message)
        {
            _logger.Info(message);
        }

        public void Trace(string message)
        {
            _logger.Trace(message);
        }

        public void Warn(string message)
        {
            _logger.Warn(message);
        }

        public void Log(ISnmpContext context)
        {
            // Checking IsInfoEnabled first avoids formatting the whole entry when Info output is
            // off.
            if (_logger.IsInfoEnabled)
            {
                _logger.Info(GetLogEntry(context));
            }
        }

        private static string GetLogEntry(ISnmpContext context)
        {
            // Ten space-separated fields, in order: UTC time, bound address, request type or "-"
            // when Unknown, variable ids, bound port, user name, sender address, response error
            // code or "-" when there is no response, version, and milliseconds since the context
            // was created; InvariantCulture keeps dates and numbers in one format whatever the
            // machine locale.
            return string.Format(CultureInfo.InvariantCulture,
                                     "{0} {1} {2} {3} {4} {5} {6} {7} {8} {9}",
                                     DateTime.UtcNow,
                                     context.Binding.Endpoint.Address,
                                     context.Request.TypeCode() == SnmpType.Unknown ? "-" : context.Request.TypeCode().ToString(),
                                     GetStem(context.Request.Pdu().Variables),
                                     context.Binding.Endpoint.Port,
                                     context.Request.Parameters.UserName,
                                     context.Sender.Address,
                                     context.Response?.Pdu().ErrorStatus.ToErrorCode().ToString() ?? "-",
                                     context.Request.Version,
                                     DateTime.Now.Subtract(context.CreatedTime).TotalMilliseconds);
        }

        private static string GetStem(ICollection<Variable> variables)
        {
            // An empty variable list yields "-" so the field is never blank and the line keeps its
            // field positions.
            if (variables.Count == 0)
            {
                return "-";
            }

            var result = new StringBuilder();
            foreach (var v in variables)
            {
                result.AppendFormat("{0};", v.Id);
            }

            if (result.Length > 0)
            {
                result.Length--;
            }

            return result.ToString();
        }

        /// <summary>
        /// One NLog logger per instance, named the same as Plugin.LogName.
        /// </summary>
        readonly NLog.Logger _logger = LogManager.GetLogger("Plugin.Ntcip");
    }
}
