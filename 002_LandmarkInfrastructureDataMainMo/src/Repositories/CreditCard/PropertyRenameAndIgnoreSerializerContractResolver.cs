using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Landmark.Infrastructure.Data.MainModule.Repositories.CreditCard
{
    /// <summary>
    /// A JSON contract resolver that leaves out the properties named for a type (and the types
    /// derived from it), for logging objects that carry members JSON cannot write.
    /// </summary>
    public class PropertyRenameAndIgnoreSerializerContractResolver : DefaultContractResolver
    {
        private readonly Dictionary<Type, HashSet<string>> _ignores = new Dictionary<Type, HashSet<string>>();

        public void IgnoreProperty(Type type, params string[] jsonPropertyNames)
        {
            HashSet<string> names;
            if (!_ignores.TryGetValue(type, out names))
                _ignores[type] = names = new HashSet<string>();
            foreach (var name in jsonPropertyNames)
                names.Add(name);
        }

        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            var property = base.CreateProperty(member, memberSerialization);
            foreach (var ignore in _ignores)
                if (ignore.Key.IsAssignableFrom(property.DeclaringType) && ignore.Value.Contains(property.PropertyName))
                {
                    property.ShouldSerialize = _ => false;
                    property.Ignored = true;
                }
            return property;
        }
    }
}
