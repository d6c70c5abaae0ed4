namespace Landmark.Infrastructure.CrossCutting.IoC
{
    /// <summary>
    /// Responsible for creating the Unity container and resolving dependencies 
    /// with abstractions, classes that implement interfaces
    /// </summary>
    public sealed class IoCFactory
    {
        /// <summary>
        /// Current instance of the IoCFactory
        /// </summary>
        private static volatile IoCFactory instance;

        /// <summary>
        /// SyncRoot object.
        /// </summary>
        private static readonly object syncRoot = new object();

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseIoCFactory" /> class.
        /// Private constructor according to singleton.
        /// </summary>
        private IoCFactory()
        {
            // This runs only once, so every caller of CurrentContainer shares this one container
            // and its registrations.
            _CurrentContainer = new IoCUnityContainer();
        }

        /// <summary>
        /// Gets the current instance of the Singleton.
        /// </summary>
        public static IoCFactory Instance
        {
            get
            {
                // Double-checked locking.
                if (instance == null)
                {
                    // The second null check inside the lock stops a thread that was waiting here
                    // from creating another instance after an earlier thread already did.
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new IoCFactory();
                        }
                    }
                }

                // Because the field is volatile, a thread that skips the lock sees the factory
                // only after its construction has finished.
                return instance;
            }
        }

        /// <summary>
        /// field Container
        /// </summary>
        private readonly IContainer _CurrentContainer;

        /// <summary>
        /// Gets the iCurrentContainer
        /// </summary>
        public IContainer CurrentContainer
        {
            get
            {
                return _CurrentContainer;
            }
        }
    }
}
