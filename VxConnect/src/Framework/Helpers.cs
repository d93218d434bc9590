using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Runtime.ConstrainedExecution;
using System.Security.Principal;
using System.Xml.Serialization;
using NLog;
using CPPCli;
using VxConnect.Config;

namespace VxConnect.Framework
{
	/// <summary>
	/// Static helpers for network lookup, log-level mapping, and locked, retried reads and writes
	/// of the local config files.
	/// </summary>
	public class Helpers
	{
		/// <summary>
		/// Protect and Unprotect must pass the same entropy bytes, or Unprotect throws
		/// CryptographicException on data written by Protect.
		/// </summary>
		static readonly byte[] AdditionalEntropy = {0, 0, 0, 0, 0};
		static readonly Logger Log = LogManager.GetLogger("Framework.Helpers");

		/// <summary>
		/// Separate locks, so Config.xml and datastore.dat can be accessed at the same time while
		/// each file has only one reader or writer.
		/// </summary>
		static readonly object ConfigLock = new object();
		static readonly object DataStoreLock = new object();

	    /// <summary>
	    /// Picks the first non-loopback IPv4 address on an interface that is up, in
	    /// GetAllNetworkInterfaces order. Returns null if there is none.
	    /// </summary>
	    public static IPAddress GetFirstIpV4Address()
		{
			foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
			{
				if (ni.OperationalStatus == OperationalStatus.Up)
				{
					foreach (UnicastIPAddressInformation info in ni.GetIPProperties().UnicastAddresses)
					{
						// Filter for IPv4 addresses and not loopback
						if(info.Address.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(info.Address))
							return info.Address;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// macAddress must match PhysicalAddress.ToString(), which is uppercase hex with no
		/// separators. The interface's status is not checked. Returns null when nothing matches.
		/// </summary>
		public static IPAddress GetIpAddress(string macAddress)
		{
			foreach (var iface in NetworkInterface.GetAllNetworkInterfaces().Where(iface => iface.GetPhysicalAddress().ToString() == macAddress))
			{
				foreach (UnicastIPAddressInformation info in iface.GetIPProperties().UnicastAddresses)
				{
					//Filter for only IPv4 Addresses
					if (info.Address.AddressFamily == AddressFamily.InterNetwork)
						return info.Address;
				}
			}

			return null;
		}

		/// <summary>
		/// Matches the exact address text and returns the MAC in PhysicalAddress.ToString() form,
		/// or null.
		/// </summary>
		public static string GetMacAddress(string ipAddress)
		{
			foreach (var iface in NetworkInterface.GetAllNetworkInterfaces())
			{
				if(iface.GetIPProperties().UnicastAddresses.Any(address => address.Address.ToString() == ipAddress))
					return iface.GetPhysicalAddress().ToString();
			}

			return null;
		}

		public static NLog.LogLevel GetLogLevel(LogLevels logLevel)
		{
			switch (logLevel)
			{
				case LogLevels.Debug:
					return NLog.LogLevel.Debug;
				case LogLevels.Error:
					return NLog.LogLevel.Error;
				case LogLevels.Fatal:
					return NLog.LogLevel.Fatal;
				case LogLevels.Off:
					return NLog.LogLevel.Off;
				case LogLevels.Trace:
					return NLog.LogLevel.Trace;
				case LogLevels.Warn:
					return NLog.LogLevel.Warn;
				case LogLevels.Info:
					return NLog.LogLevel.Info;
				// Unmapped values fall back to Info here but to Off in GetSdkLogLevel.
				default:
					return NLog.LogLevel.Info;
			}
		}

		public static CPPCli.LogLevel.Value GetSdkLogLevel(LogLevels logLevel)
		{
			switch (logLevel)
			{
				case LogLevels.Debug:
					return CPPCli.LogLevel.Value.Debug;
				case LogLevels.Error:
					return CPPCli.LogLevel.Value.Error;
				case LogLevels.Fatal:
					return CPPCli.LogLevel.Value.Fatal;
				case LogLevels.Off:
					return CPPCli.LogLevel.Value.Off;
				case LogLevels.Trace:
					return CPPCli.LogLevel.Value.Trace;
				case LogLevels.Warn:
					return CPPCli.LogLevel.Value.Warn;
				case LogLevels.Info:
					return CPPCli.LogLevel.Value.Info;
				default:
					return CPPCli.LogLevel.Value.Off;
			}
		}

		public static bool ValidateIPv4(string ipString)
		{
			byte tempForParsing;
			if (String.IsNullOrWhiteSpace(ipString))
			{
				return false;
			}

			string[] splitValues = ipString.Split('.');
			if (splitValues.Length != 4)
			{
				return false;
			}

			return splitValues.All(r => byte.TryParse(r, out tempForParsing));
		}

		/// <summary>
		/// Creates the folder on first use, so callers can write into it without checking.
		/// </summary>
		public static string GetConfigPath()
		{
			string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
					"Dranetia", "VxConnect");

			if (!Directory.Exists(dir))
				Directory.CreateDirectory(dir);

			return dir;
		}

		public static string GetVersion()
		{
			return FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
		}

		/// <summary>
		/// The config is serialized, then encrypted with machine scope. Any account on this machine
		/// can decrypt it; another machine cannot. Only CryptographicException becomes null;
		/// serialization errors reach the caller.
		/// </summary>
		public static byte[] Protect(ServerConfig config)
		{
		    try
		    {
		        byte[] data;
		        var bf = new BinaryFormatter();
		        using (var ms = new MemoryStream())
		        {
		            bf.Serialize(ms, config);
		            data = ms.ToArray();
		        }

		        return ProtectedData.Protect(data, AdditionalEntropy, DataProtectionScope.LocalMachine);
		    }
		    catch (CryptographicException e)
		    {
		        Log.Error( e, "Data was not encrypted. An error occurred");
		        return null;
		    }
        }

		/// <summary>
		/// Lets BinaryFormatter build only what datastore.dat holds: the config's own types, lists
		/// of them or of strings, and Guid. Any other type in the file fails the read.
		/// </summary>
		sealed class ConfigBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				var type = Type.GetType(typeName + ", " + assemblyName, true);
				var item = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : type;
				if (item == typeof(string) || item == typeof(Guid) ||
				    (item.Assembly == typeof(ServerConfig).Assembly && item.Namespace == typeof(ServerConfig).Namespace))
					return type;
				throw new SerializationException("Type not allowed in the config: " + typeName);
			}
		}

		/// <summary>
		/// Returns null when decryption fails, or when the payload is another config type. A payload
		/// naming a type outside the config throws SerializationException (see ConfigBinder).
		/// </summary>
		public static ServerConfig Unprotect(byte[] data)
		{
		    try
		    {
		        //Decrypt the data using DataProtectionScope.LocalMachine
		        byte[] decryptData = ProtectedData.Unprotect(data, AdditionalEntropy, DataProtectionScope.LocalMachine);

		        using (var ms = new MemoryStream())
		        {
		            var bf = new BinaryFormatter { Binder = new ConfigBinder() };
		            ms.Write(decryptData, 0, decryptData.Length);
		            ms.Seek(0, SeekOrigin.Begin);
		            return bf.Deserialize(ms) as ServerConfig;
		        }
		    }
		    catch (CryptographicException e)
		    {
		        Log.Error(e, "Data was not decrypted. An error occurred");
                return null;
            }
        }

	    public static string UppercaseFirst(string s)
	    {
	        // Check for empty string.
	        if (string.IsNullOrEmpty(s))
	        {
	            return string.Empty;
	        }
	        // Return char and concat substring.
	        return char.ToUpper(s[0]) + s.Substring(1);
	    }


		/// <summary>
		/// Retries while the read raises an IOException. A missing file, or one that cannot be read
		/// or parsed, ends the loop with a default ClientConfig.
		/// </summary>
		public static ClientConfig ReadClientConfig()
		{
			lock (ConfigLock)
			{
				var run = true;
				var config = new ClientConfig();
				while (run)
				{
					try
					{
						string path = GetConfigPath() + "//Config.xml";
						if (!File.Exists(path))
						{
							run = false;
						}
						else
						{
							var reader = new XmlSerializer(typeof (ClientConfig));
							using (var file = new StreamReader(path))
								config = (ClientConfig) reader.Deserialize(file);
							run = false;
						}
					}
					catch (Exception e)
					{
						Log.Error(e);
						// Only an IOException, such as a file held open elsewhere, is tried again.
						run = e is IOException;
					}
				}

				return config;
			}
		}

		/// <summary>
		/// Retries while the write raises an IOException; any other failure is logged and ends it.
		/// Holding ConfigLock makes readers wait for a complete file.
		/// </summary>
		public static void WriteClientConfig(ClientConfig config)
		{
			lock (ConfigLock)
			{
				var run = true;
				while (run)
				{
					try
					{
						var writer = new XmlSerializer(typeof (ClientConfig));
						using (var file = File.Create(GetConfigPath() + "//Config.xml"))
							writer.Serialize(file, config);
						run = false;
					}
					catch (Exception e)
					{
						Log.Error(e);
						run = e is IOException;
					}
				}
			}
		}

		/// <summary>
		/// datastore.dat holds a BinaryFormatter-serialized byte array, which is the protected
		/// ServerConfig, matching WriteServerConfig. A missing file yields a default ServerConfig;
		/// a file that cannot be read, deserialized or decrypted yields null.
		/// </summary>
		public static ServerConfig ReadServerConfig()
		{
			lock (DataStoreLock)
			{
				var run = true;
				var config = new ServerConfig();
				FileStream file = null;
				while (run)
				{
					try
					{
						string path = Path.Combine(GetConfigPath(), "datastore.dat");
						if (!File.Exists(path))
						{
							run = false;
						}
						else
						{
							file = null;

							try
							{
								// An IOException here, such as a file held open elsewhere, leaves
								// file null and the loop tries again.
								file = new FileStream(path, FileMode.Open);
							}
							catch (IOException)
							{
								if (file != null) file.Dispose();
							}

							if (file == null)
							{
								continue;
							}

							var bf = new BinaryFormatter { Binder = new ConfigBinder() };
							config = Unprotect((byte[])bf.Deserialize(file));
							file.Close();
							run = false;
						}
					}
					catch (Exception e)
					{
						if (file != null) file.Dispose();
						Log.Error(e);
						config = null;
						run = false;
					}
				}

				return config;
			}
		}

		public static void WriteServerConfig(ServerConfig config)
		{
			lock (DataStoreLock)
			{
				var run = true;
				// Encryption runs once; only the file write is retried.
				byte[] data = Protect(config);
				// Nothing was encrypted: the saved file is left as it is and the caller gets the failure.
				if (data == null)
					throw new CryptographicException("The server config could not be encrypted.");
				while (run)
				{
					try
					{
						var bf = new BinaryFormatter();
						using (var file = File.Create(Path.Combine(GetConfigPath(), "datastore.dat")))
							bf.Serialize(file, data);
						run = false;
					}
					catch (Exception e)
					{
						Log.Error(e);
						// Only an IOException, such as a file held open elsewhere, is tried again.
						if (!(e is IOException))
							throw;
					}
				}
			}
		}

        public enum ValidationResponses
        {
            Unknown = 0,
            Success = 1,
            Fail = 2,
            NoAccount = 3
        }
        /// <summary>
        /// NoAccount is checked before the inputs, so with no stored credentials any input gets
        /// NoAccount. Comparison is exact and case-sensitive.
        /// </summary>
        public static ValidationResponses Validate(string userName, string password)
        {
            ServerConfig config = ReadServerConfig();

            if ((string.IsNullOrEmpty(config?.Username)) || (string.IsNullOrEmpty(config.Password)))
                return ValidationResponses.NoAccount;

            if ((userName == null) || (password == null))
            {
                Log.Error("Invalid login attempt (username and/or password was empty)");
                return ValidationResponses.Fail;
            }

            if (config != null)
                if ((userName != config.Username) || (password != config.Password))
                {
                    Log.Error(string.Format("Failed login attempt with username: {0}", userName));
                    return ValidationResponses.Fail;
                }

            Log.Info(string.Format("User {0} logged in", userName));
            return ValidationResponses.Success;
        }

	}
}
