/*
 * Declares the handler signature for events that carry AdornerEventArgs.
 */
namespace IxdaRio.Mvvm;

public delegate void AdornerEventHandler(object sender, AdornerEventArgs e);
