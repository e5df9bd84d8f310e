/*
 * Handler signature for an operation-start event, receiving the sender and its
 * OperationStartedEventArgs.
 */
namespace IxdaRio.Mvvm.ViewModels.Operation;

public delegate void OperationStarted(object sender, OperationStartedEventArgs args);
