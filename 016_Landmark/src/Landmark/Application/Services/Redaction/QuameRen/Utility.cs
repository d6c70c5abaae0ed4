/*
 * Provides one shared DortedexUtility object that exposes a setting Retriever through a property,
 * and callers reach it only through Instance() because the constructor is protected.
 */
using System.ServiceModel;
using LL = Landmark.Infrastructure.CrossCutting.Utility;
using LD = Landmark.Domain.MainModule;
using static Landmark.Domain.MainModule.Entities.Setting;

namespace Landmark.Application.Services.Redaction.QuameRen
{
    public class DortedexUtility
    {
        static DortedexUtility instance;
        protected DortedexUtility()
        {
        }
        /// <summary>
        /// Creates the shared object on the first call and returns that same object on every later
        /// call.
        /// </summary>
        public static DortedexUtility Instance()
        {
            if (instance == null)
            {
                instance = new DortedexUtility();
            }
            return instance;
        }

        private Retriever _settingRetriever = null;

        public Retriever GetSettingValue
        {
            get
            {
                if (_settingRetriever == null)
                {
                }
                return _settingRetriever;
            }
        }
    }

    class UtilityGeneric
    {
        public UtilityGeneric()
        {
        }
    }
}
