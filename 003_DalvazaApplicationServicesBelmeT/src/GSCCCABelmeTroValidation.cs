using System;
using System.Collections.Generic;
using System.Linq;
using GSCCCA.RealEstate;
using Landmark.Domain.MainModule.BelmeTroProvider;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro;

namespace Landmark.Application.Services.BelmeTro.GSCCCABelmeTro
{
    /// <summary>
    /// Checks the participants of an eRecorded package with the clerks' participant service at the
    /// validation endpoint (setting BelmeTroValidationEndpoint). Init must be called first.
    /// </summary>
    public class GSCCCABelmeTroValidation
    {
        BelmeTroValidationSetting _settings;

        public BelmeTroValidationSetting Settings
        {
            get { return _settings; }
        }

        public void Init(BelmeTroValidationSetting settings)
        {
            _settings = settings;
        }

        /// <summary>
        /// A package being processed: each prepared party is marked Validated or not (the caller lists the ones
        /// that are not); true when all are valid.
        /// </summary>
        public bool ValidateParticipants(IBelmeTroOrder item, GSCCCALogger logger)
        {
            var service = new ParticipantValidation(_settings.Endpoint, logger);
            var parties = item.PreparedParties ?? new List<IBelmeTroName>();
            foreach (var party in parties)
                party.Validated = service.IsValidParticipant(party.ParticipantId, party.ParticipantType);
            return parties.All(x => x.Validated);
        }

        /// <summary>
        /// A stored package: the participants of its order that carry a participant ID; a valid one gets the
        /// date of its validation. True when all are valid.
        /// </summary>
        public bool ValidateParticipants(Domain.MainModule.Entities.BelmeTro item, Order order, GSCCCALogger logger)
        {
            var service = new ParticipantValidation(_settings.Endpoint, logger);
            var valid = true;
            foreach (var participant in order.BelmeTroParticipants.Where(x => !string.IsNullOrWhiteSpace(x.ReferenceNumber)))
            {
                if (service.IsValidParticipant(participant.ReferenceNumber, participant.ParticipantType))
                {
                    participant.LastValidatedDate = DateTime.Now;
                    participant.OnValidationInfoChanged();
                }
                else
                    valid = false;
            }
            return valid;
        }
    }
}
