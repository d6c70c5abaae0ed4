// Stands in for the EFInteractiveViews package (namespace InteractivePreGeneratedViews), which is not served:
// hands EF6 a view cache factory for a context's mapping, so mapping views are read from a cache instead of
// being generated on every start.
using System.Data.Entity;
using System.Data.Entity.Core.Mapping;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Infrastructure.MappingViews;

namespace InteractivePreGeneratedViews
{
    public static class InteractiveViews
    {
        public static void SetViewCacheFactory(DbContext context, DbMappingViewCacheFactory factory)
        {
            var mappings = (StorageMappingItemCollection)((IObjectContextAdapter)context).ObjectContext
                .MetadataWorkspace.GetItemCollection(DataSpace.CSSpace);
            var fileFactory = factory as FileViewCacheFactory;
            if (fileFactory != null)
                fileFactory.Mappings = mappings;
            mappings.MappingViewCacheFactory = factory;
        }
    }
}
