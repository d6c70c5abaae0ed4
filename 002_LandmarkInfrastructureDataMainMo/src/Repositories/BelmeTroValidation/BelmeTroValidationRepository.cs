using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Domain.MainModule.BelmeTroValidation;
using System;
using System.Reflection;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.BelmeTroValidation
{
	public class BelmeTroValidationRepository : IBelmeTroValidationRepository
	{
		LandmarkConnection _connection;
		public void InitConnection(LandmarkConnection connection)
		{
			_connection = connection;
		}

		/// <summary>
		/// The provider name is placed between the namespace and the suffix, so "GSCCCA" creates
		/// GSCCCABelmeTroValidationProviderRepository from this assembly. The name must match the
		/// class prefix exactly, and that class needs a public parameterless constructor.
		/// </summary>
		public IBelmeTroValidationProviderRepository GetBelmeTroValidationProvider(string provider)
		{
			try
			{
				var assemblyName = Assembly.GetExecutingAssembly().ToString();
				var repositoryInstance = Activator.CreateInstance(assemblyName, "Landmark.Infrastructure.Data.MainModule.Repositories.BelmeTroValidation." + provider + "BelmeTroValidationProviderRepository").Unwrap();
				return (IBelmeTroValidationProviderRepository)repositoryInstance;
			}
			catch (Exception err)
			{
				// Logging has its own try block so a logging failure cannot stop the fallback
				// being returned.
				try
				{
					Domain.MainModule.Entities.TraceLogging.LogInfo("%%%Failed To Create BelmeTro Validation Provider:" + provider + " - " + err.ToString());
				}
				catch { }
				// A bad name or a failed cast never throws here and returns the Unknown provider
				// instead.
				return new UnknownBelmeTroValidationProviderRepository("Failed To Create BelmeTro Validation Provider:" + provider + " - " + err.ToString());
			}
		}
	}
}
