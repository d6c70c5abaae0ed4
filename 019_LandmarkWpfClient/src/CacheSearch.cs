/*
 * Loads the GLNumber and Fee lists on first use and keeps them in static fields for the life of
 * the process. It also builds Id-keyed dictionaries over them, so the two lookup methods answer
 * from memory after the first load.
 */
using Landmark.Domain.MainModule.Entities;
using System.Collections.Generic;
using System.Linq;

namespace Landmark.Wpf.Client
{
    public static class CacheSearch
    {
        private static List<GLNumber> _gLNumbers;
        private static Dictionary<long, GLNumber> _gLNumbersDictionary;
        private static Dictionary<long, Fee> _feeDictionary;

        public static  List<GLNumber> GLNumbers
        {
            get
            {
                // The list is fetched only while the field is null, so records added later are not
                // seen until the process restarts.
                if (_gLNumbers == null)
                    _gLNumbers = Main<GLNumber>.GetAll();

                return _gLNumbers;
            }
        }

        public static Dictionary<long, GLNumber> GLNumbersDictionary
        {
            get
            {
                if (_gLNumbersDictionary == null)
                    _gLNumbersDictionary = GLNumbers.ToDictionary(x => x.Id, x => x);

                return _gLNumbersDictionary;
            }
        }

        public static Fee GetFeeByID(long? feeId)
        {
            // GetValueOrDefault turns null into 0, so null, 0, negative ids and ids missing from
            // the cache all return null; for example, null becomes 0 and returns null.
            if (feeId.GetValueOrDefault() <= 0 || !FeeDictionary.ContainsKey(feeId.Value))
                return null;

            return FeeDictionary[feeId.Value];
        }

        public static Dictionary<long, Fee> FeeDictionary
        {
            get
            {
                if (_feeDictionary == null)
                    _feeDictionary = Main.Fees.ToDictionary(x => x.Id, x => x);

                return _feeDictionary;
            }
        }

        public static GLNumber GetGLNumberByID(long? glNumberId)
        {
            // Same rule as GetFeeByID: for example, -3 returns null, and 42 returns null unless a
            // GLNumber with Id 42 was loaded.
            if (glNumberId.GetValueOrDefault() <= 0 || !GLNumbersDictionary.ContainsKey(glNumberId.Value))
                return null;

            return GLNumbersDictionary[glNumberId.Value];
        }
    }
}
