/*
 * Configures AutoMapper's static mapper with maps from the GA entity variants to their Document
 * counterparts. A lock and a flag make the configuration run once per process, and later calls do
 * nothing. Initialize must run before Mapper maps any of these types.
 */
using AutoMapper;

namespace Landmark.Application.MainModule.SearchManagementService
{
    public static class AutoMapperConfig
    {
        private static object _thisLock = new object();
        /// <summary>
        /// Read and written only inside the lock, so concurrent callers see a consistent value.
        /// </summary>
        private static bool _initialized;

        public static void Initialize()
        {
            lock (_thisLock)
            {
                // A second caller, or one that waited on the lock, finds the flag true and skips
                // configuration.
                if (!_initialized)
                {
                    Mapper.Initialize(x =>
                    {
                        // Id and ChangeTracker are ignored on each map, so the map never sets the
                        // target's key or tracking state.
                        x.CreateMap<Landmark.Domain.MainModule.Entities.DocumentLegalGA, Landmark.Domain.MainModule.Entities.DocumentLegal>()
                           .ForMember(y => y.Id, y => y.Ignore())
                           .ForMember(y => y.ChangeTracker, y => y.Ignore());

                        x.CreateMap<Landmark.Domain.MainModule.Entities.DocumentNameGA, Landmark.Domain.MainModule.Entities.DocumentName>()
                           .ForMember(y => y.Id, y => y.Ignore())
                           .ForMember(y => y.ChangeTracker, y => y.Ignore());

                        x.CreateMap<Landmark.Domain.MainModule.Entities.DocumentReferenceGA, Landmark.Domain.MainModule.Entities.DocumentReference>()
                           .ForMember(y => y.Id, y => y.Ignore())
                           .ForMember(y => y.ChangeTracker, y => y.Ignore());

                        // The Document map also ignores SingleLegals and MultiLegals, and it fills
                        // DocumentLegals, DocumentNames and DocumentReferences from the GA
                        // collections, using the three element maps above.
                        x.CreateMap<Landmark.Domain.MainModule.Entities.DocumentGA, Landmark.Domain.MainModule.Entities.Document>()
                           .ForMember(y => y.Id, y => y.Ignore())
                           .ForMember(y => y.ChangeTracker, y => y.Ignore())
                           .ForMember(y => y.SingleLegals, y => y.Ignore())
                           .ForMember(y => y.MultiLegals, y => y.Ignore())
                           .ForMember(y => y.DocumentLegals, y => y.MapFrom(z => z.DocumentLegalGAs))
                           .ForMember(y => y.DocumentNames, y => y.MapFrom(z => z.DocumentNameGAs))
                           .ForMember(y => y.DocumentReferences, y => y.MapFrom(z => z.DocumentReferenceGAs));
                    });
                    // Set only after Mapper.Initialize returns, so if configuration throws, the
                    // flag stays false and the next call tries again.
                    _initialized = true;
                }
            }
        }
    }
}
