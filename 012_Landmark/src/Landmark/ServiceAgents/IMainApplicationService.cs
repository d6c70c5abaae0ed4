namespace Landmark.ServiceAgents
{
    /// <summary>
    /// The main application contract both service agents carry beside the application services'
    /// own contracts. Every call the clients make through the agents is declared by one of those
    /// contracts (joined in ILandmarkPresentationServices), so it adds no member of its own.
    /// </summary>
    public interface IMainApplicationService
    {
    }
}
