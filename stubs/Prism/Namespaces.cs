// Stand-in for the other Prism 4/5 namespaces that the desk client names in using lines only
// (Microsoft.Practices.Prism, .Logging, .Regions, .Mvvm, .Interactivity.InteractionRequest);
// nothing in them is called, so each holds one empty interface that lets the namespace exist.
namespace Microsoft.Practices.Prism { public interface IActiveAware { } }
namespace Microsoft.Practices.Prism.Logging { public interface ILoggerFacade { } }
namespace Microsoft.Practices.Prism.Regions { public interface IRegionManager { } }
namespace Microsoft.Practices.Prism.Mvvm { public interface IView { } }
namespace Microsoft.Practices.Prism.Interactivity.InteractionRequest { public interface IInteractionRequest { } }
