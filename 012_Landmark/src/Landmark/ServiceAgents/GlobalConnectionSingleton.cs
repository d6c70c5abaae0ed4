/*
 * Keeps one shared object for the whole process that loads the saved connection list on first use
 * and tracks which connection is active. It passes user-preference, user and agent lookups on to
 * remote services through ProxyLocator. The first read of Connections builds and loads the list,
 * and LMConnections and ActiveConnection depend on that. Until Logon or the setter replaces it,
 * ActiveConnection falls back to the default connection's stored login user.
 */
using System;
using System.Collections.Generic;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Application.MainModule.RightsManagementService;
using Landmark.Infrastructure.CrossCutting.IoC;



namespace Landmark.ServiceAgents
{
	public class GlobalConnectionSingleton
	{
		/// <summary>
		/// Built once when the class initializes, so every caller of GetInstance gets this same
		/// object.
		/// </summary>
		private static readonly GlobalConnectionSingleton instance = new GlobalConnectionSingleton();

		public static GlobalConnectionSingleton GetInstance()
		{
			return instance;
		}

		LandmarkConnections _landmarkConnections;
		public LandmarkConnections LMConnections
		{
			get
			{
				// Without this read, _landmarkConnections stays null until something touches
				// Connections.
				var temp = Connections; // we need this to get the LMConnections.
				return _landmarkConnections;
			}
		}
		public List<LandmarkConnection> Connections
		{
			get
			{
				// The list loads only on the first read and is reused after that.
				if (_landmarkConnections == null)
				{
					_landmarkConnections = new LandmarkConnections();
					_landmarkConnections.ReLoadConnections();
				}

				return _landmarkConnections.Connections;
			}
		}
		
		public void SaveUserPreference(string key, string value)
		{
			ProxyLocator.RightService.SaveUserPreference(key, value);
		}

		public void SaveUserPreference(string key, string value, string category)
		{
			ProxyLocator.RightService.SaveUserPreference(key, value, category);
		}
		
		public List<UserPreference> GetLoggedInUserPreferences()
		{
			return ProxyLocator.RightService.GetLoggedInUserPreferences();
		}

		public string GetUserPreference(string key)
		{
			// Each call fetches the full preference list again and then looks up the key in it.
			UserPreference.Retriever upr = new UserPreference.Retriever(GetLoggedInUserPreferences());

			return upr.GetPreference(key);
		}

		public User GetLoggedInUser()
		{
			User u = ProxyLocator<User>.GetById(ActiveConnection.UserID);
			return u;
		}

		public Agent GetLoggedInAgent()
		{
			User u = ProxyLocator<User>.GetById(ActiveConnection.UserID);
			Agent a = null;
			// A null user means the ActiveConnection UserID matched no user. An AgentId of 0 or
			// less yields a null agent rather than an error.
			if (u == null)
			{
				throw new System.Exception("Connections <DefaultLoginUserID> is Invalid.");
			}
			else if (u.AgentId > 0)
			{
				a = ProxyLocator<Agent>.GetById((int)u.AgentId);
			}
			return a;
		}
		public string GetLoggedInAgentName()
		{
			Agent a = GetLoggedInAgent();
			if (a == null) return string.Empty;
			return a.AgentName;
		}

		public LandmarkConnection Logon(LandmarkConnection connection, bool isWeb = false)
		{
			
			connection = ((IRightsManagementService)ProxyLocator.LogIntoService(connection)).Logon(connection);
			// Only a successful logon that is not a web logon becomes the shared active
			// connection.
			if (connection.LoginAttempResult && !isWeb) _activeConnection = connection;
			return connection;
		}

		private LandmarkConnection _activeConnection = null;
		public LandmarkConnection ActiveConnection
		{
			get
			{
				if (_activeConnection == null)
				{
					// With no connections loaded, this stays null and is tried again on the next
					// read.
					if (Connections != null && Connections.Count > 0)
					{
						_activeConnection = _landmarkConnections.GetDefaultConnection();
						_activeConnection.UserID = _activeConnection.DefaultLoginUserID;
						_activeConnection.UserName = _activeConnection.DefaultUserName;
						_activeConnection.Password = ""; 
					}
				}

				return _activeConnection;
			}
			set
			{
				_activeConnection = value;
			}
		}

		public void SetActiveConnectionFromXML(string xml)
		{
			ActiveConnection = LandmarkConnection.LoadXML(xml);
		}
	}
}
