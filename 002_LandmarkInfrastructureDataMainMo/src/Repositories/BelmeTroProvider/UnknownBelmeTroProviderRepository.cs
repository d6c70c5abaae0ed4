/*
 * Implements IBelmeTroProviderRepository with members that all throw NotImplementedException, Init
 * included, so any call on an instance fails at once instead of returning data.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro;
using Landmark.Domain.MainModule.BelmeTroProvider;
using System;
using System.Collections.Generic;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.BelmeTroProvider
{
	public class UnknownBelmeTroProviderRepository : IBelmeTroProviderRepository
	{
		/// <summary>
		/// Holds the text passed to the string constructor; with the parameterless constructor it
		/// stays an empty string.
		/// </summary>
		private string _error = "";
		public UnknownBelmeTroProviderRepository() { }

		public UnknownBelmeTroProviderRepository(string error)
		{
			_error = error;
		}

		public void Init(BelmeTroProviderRepositorySetting settings, GSCCCALogger logger)
		{
			// Init throws as well, so a caller cannot set this instance up before calling the
			// other members.
			throw new NotImplementedException();
		}

		public IEnumerable<string> GetPendingPackageIDs()
		{
			throw new NotImplementedException();
		}

		public string GetPendingPackage(string id, out long logID)
		{
			throw new NotImplementedException();
		}

		public bool AcceptPendingPackage(BelmeTroResponse belmeTroResponse, out GSCCCAReturn gSCCCAReturn)
		{
			throw new NotImplementedException();
		}

		public bool RejectPendingPackage(string id, IEnumerable<string> rejectionReasons, BelmeTro belmeTro, out GSCCCAReturn gSCCCAReturn)
		{
			throw new NotImplementedException();
		}

		public PT61Validation GetPT61Status(string number, BelmeTro belmeTro)
		{
			throw new NotImplementedException();
		}
	}
}
