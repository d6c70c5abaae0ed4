using Landmark.Application.Services.BelmeTro.GSCCCABelmeTro;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro;
using Landmark.Domain.MainModule.BelmeTroProvider;
using Landmark.Domain.MainModule.BelmeTroValidation;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.BelmeTroValidation
{
	/// <summary>
	/// Passes calls through to one GSCCCABelmeTroValidation instance owned by this repository. It is
	/// built by reflection from BelmeTroValidationRepository, so it keeps its parameterless
	/// constructor.
	/// </summary>
	public class GSCCCABelmeTroValidationProviderRepository : IBelmeTroValidationProviderRepository
	{
		private GSCCCABelmeTroValidation _belmeTroValidator = new GSCCCABelmeTroValidation();

		public BelmeTroValidationSetting Settings
		{
			get { return _belmeTroValidator.Settings; }
		}

		public void Init(BelmeTroValidationSetting settings)
		{
			_belmeTroValidator.Init(settings);
		}

		/// <summary>
		/// Both overloads return the validator's result without change.
		/// </summary>
		public bool ValidateParticipants(IBelmeTroOrder item, GSCCCALogger logger)
		{
			return _belmeTroValidator.ValidateParticipants(item, logger);
		}

		public bool ValidateParticipants(BelmeTro item, Order order, GSCCCALogger logger)
		{
			return _belmeTroValidator.ValidateParticipants(item, order, logger);
		}
	}
}
