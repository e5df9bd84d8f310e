using Vallavan.Basis;
using IxdaRio.ViewModel;

namespace IxdaRio.Mvvm.Messaging.Messages;

/// <summary>   Message asking the Objects page to open the object viewer for a specific object, without any
/// 			navigation history changes.
/// 
/// 			This is useful when navigating from the HomePage or SolutionPage to the ObjectsPage; the current
/// 			object may be stored by session, it can be better to preserve the navigation history. </summary>
public sealed record OpenObjectFromSolutionMessage(ObjectReferenceViewModel Object) : IPrismMessage;
