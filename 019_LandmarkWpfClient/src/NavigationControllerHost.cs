/*
 * Keeps one shared NavigationControllerHost, created on the first Instance() call and returned
 * again on later calls.
 */
namespace Landmark.Wpf.Client
{
    public class NavigationControllerHost
    {
        private static NavigationControllerHost instance;

        /// <summary>
        /// Protected, so outside code uses Instance(), while subclasses can still call this
        /// constructor.
        /// </summary>
        protected NavigationControllerHost()
        { }

        public static NavigationControllerHost Instance()
        {
            if (instance == null)
            {
                instance = new NavigationControllerHost();
            }

            return instance;
        }
    }
}
