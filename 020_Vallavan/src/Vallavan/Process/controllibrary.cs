using System;
using System.Reactive.Linq;
using Microsoft.FSharp.Core;
using Signal;
using Reactive;
using Log = Vallavan.Log.Log;


namespace Vallavan.Process {
  /// <summary>
  /// Static extension helpers for Control Signals
  /// </summary>
  public static class ProcessLog {

    /// <summary>
    /// Subscribes to data and logs only ErrorSignals, at error level; value and status signals are
    /// ignored. Disposing the returned subscription stops the logging.
    /// </summary>
    public static IDisposable log<a>(IObservable<ez<a>> data) =>
      Rx.subscribeValues(
        FSharpFunc<ez<a>, Unit>.FromConverter(
          x => {
            switch (x) {
              case ez<a>.ValueSignal _:
              case ez<a>.StatusSignal _: break;

              case ez<a>.ErrorSignal e: {
                  Log.ff.error("{0}", new object[] { e.item });
                  return null;
                }
            }
            // Null is the F# unit value the converter has to return.
            return null;
          }
        ),
        data
      );

    /// <summary>
    /// Counterpart of log: only StatusSignals are logged, at info level; errors and values are
    /// skipped.
    /// </summary>
    public static IDisposable info<a>(IObservable<ez<a>> data) =>
      Rx.subscribeValues(
        FSharpFunc<ez<a>, Unit>.FromConverter(
          x => {
            switch (x) {
              case ez<a>.ErrorSignal _:
              case ez<a>.ValueSignal _: break;

              case ez<a>.StatusSignal s:
                Log.ff.info("{0}", new object[] { s.item });
                break;
            }
            return null;
          }
        ),
        data
      );

  } // Log




  /// <summary>
  /// Static extension helpers for Controlled Signals
  /// </summary>
  public static class Process {

    // The Control Signal Operators are functions on Control Signals that match
    // similar abstractions to the Rx, Control Signals param is last
    // Most look like arguements from the standard .Net or FSharp libraries
    public static class Operators {

      // Applys a function to the data of each ez<'a> in xs, 
      // does not look at status signals
      public static IObservable<ez<b>> map<a, b>(FSharpFunc<a, b> selector, IObservable<ez<a>> xs) =>
        Rx.map(FSharpFunc<ez<a>, ez<b>>.FromConverter(x => fd.map(selector, x)), xs);



      /// <summary>
      /// Filter ez<'a> elements acording to predicate, discarding non exact matches.
      /// </summary>
      public static IObservable<ez<a>> filter<a>(FSharpFunc<a, Boolean> predicate, IObservable<ez<a>> xs) =>
        Observable.Defer(
          () =>
            rx.For(
              xs,
              FSharpFunc<ez<a>, IObservable<ez<a>>>.FromConverter(
                _arg1 =>
                  fd.any(predicate, _arg1)
                    ? Observable.Return(_arg1)
                    : Observable.Empty<ez<a>>()
              )
            )
        );



      /// <summary>
      /// Unwraps all ez.ValueSignals, dropping all other signals.
      /// </summary>
      public static IObservable<a> unwrap<a>(IObservable<ez<a>> xs) =>
        Observable.Defer(
          () =>
            rx.For(
              xs,
              FSharpFunc<ez<a>, IObservable<a>>.FromConverter(
                _arg2 =>
                  _arg2.Item != null
                    ? Observable.Return(_arg2.Item.Value)
                    : Observable.Empty<a>()
              )
            )
        );



      /// <summary>
      /// Status and value signals pass through unchanged; the first ErrorSignal throws its item out
      /// of the selector instead of being emitted, so errors never reach downstream as signals.
      /// Defer runs this setup separately for each subscriber.
      /// </summary>
      public static IObservable<ez<a>> failfast<a>(IObservable<ez<a>> xs) =>
        Observable.Defer(
          () =>
            rx.For(
              xs,
              FSharpFunc<ez<a>, IObservable<ez<a>>>.FromConverter(
                _arg3 => {
                  // Default covers ValueSignal and any other case, returned unchanged just like a
                  // status signal.
                  switch(_arg3) {
                    case ez<a>.StatusSignal _:
                      return Observable.Return(_arg3);

                    case ez<a>.ErrorSignal e:
                      // Throwing requires the item to be an Exception; nothing is returned for
                      // this element.
                      throw e.item;

                    default:
                      return Observable.Return(_arg3);                      
                  }
                }
              )
            )
        );



    } // Operators

  } // Process


} // Vallavan.Process
