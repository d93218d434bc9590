/*
 * Holds a client's list of servers, each with name, address, port and credentials, plus a logging
 * level. The constructor starts with an empty server list and Info logging.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;

namespace VxConnect.Config
{
	#region Configuration Data

	[Serializable]
	public class ClientConfig
	{
		public List<ServerInfo> Servers;

		public class ServerInfo
		{
			public string Name;
			public string Ip;
			public int Port;
			public string Username;
			public string Password;
		}

		public LogLevels LoggingLevel { get; set; }

		public ClientConfig()
		{
			Servers = new List<ServerInfo>();
		    LoggingLevel = LogLevels.Info;
		}
	}

	#endregion
}
