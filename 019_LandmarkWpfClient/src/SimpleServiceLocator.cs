/*
 * Holds the process-wide ISimpleServiceLocator that SetServiceLocatorProvider installs.
 */
namespace Landmark.Wpf.Client
{
    public class SimpleServiceLocator
    {
        public static void SetServiceLocatorProvider(ISimpleServiceLocator simpleServiceLocator)
        {
            Instance = simpleServiceLocator;
        }

        /// <summary>
        /// Stays null until SetServiceLocatorProvider runs, and a later call replaces the locator
        /// for all callers.
        /// </summary>
        public static ISimpleServiceLocator Instance { get; private set; }
    }
}
