/*
 * Implements IBelmeTroValidationProviderRepository with members that each throw
 * NotImplementedException, the Settings getter included. BelmeTroValidationRepository returns one
 * of these, built with the failure text, when creating the named provider by reflection throws.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro;
using Landmark.Domain.MainModule.BelmeTroProvider;
using Landmark.Domain.MainModule.BelmeTroValidation;
using System;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.BelmeTroValidation
{
	public class UnknownBelmeTroValidationProviderRepository : IBelmeTroValidationProviderRepository
	{
		/// <summary>
		/// Holds that failure text when built through the string constructor.
		/// </summary>
		private string _error = "";
		public UnknownBelmeTroValidationProviderRepository() { }

		public UnknownBelmeTroValidationProviderRepository(string error)
		{
			_error = error;
		}

		public BelmeTroValidationSetting Settings
		{
			get { throw new NotImplementedException(); }
		}

		public void Init(BelmeTroValidationSetting settings)
		{
			throw new NotImplementedException();
		}

		public bool ValidateParticipants(IBelmeTroOrder item, GSCCCALogger logger)
		{
			throw new NotImplementedException();
		}

		public bool ValidateParticipants(BelmeTro item, Order order, GSCCCALogger logger)
		{
			throw new NotImplementedException();
		}
	}
}
