namespace Landmark.Infrastructure.CrossCutting.IoC
{
    /// <summary>
    /// One way of filling the container: all registrations once, and the extra services of one
    /// connection key when that key is first resolved.
    /// </summary>
    public abstract class ContainerConfigurationStrategy
    {
        public abstract void Configure(IContainer container);

        public abstract void ConfigureExtraServices(IContainer container, string key);
    }
}
