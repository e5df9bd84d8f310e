/*
 * Reactive operators over Signal streams: two helpers subscribe and log error or status signals
 * through Serilog, while map, filter, unwrap and failfast transform a stream. The last three use
 * Observable.Defer and the shared ObservableBuilder to turn each signal into zero or one output.
 */
using System;
using System.Reactive.Linq;
using Microsoft.FSharp.Core;
using Vallavan.Process.Signal;

namespace Vallavan.Process {
  public static class ProcessLogExtensions {
    /// <summary>
    /// Only error signals are logged, and other cases fall through the switch. Disposing the
    /// returned subscription stops logging.
    /// </summary>
    public static IDisposable LogErrors<a>(System.IObservable<Signal<a>> data) {
      return data.Subscribe(x => {
        switch (x) {
          case Signal<a>.ErrorSignal error:
            Serilog.Log.Error(error.Item, "Error signal"); break;
        }
      });
    }

    public static IDisposable LogStatus<a>(System.IObservable<Signal<a>> data) {
      return data.Subscribe(x => {
        switch (x) {
          case Signal<a>.StatusSignal status:
            Serilog.Log.Information("Status signal: {Message}", status.Item); break;
        }
      });
    }
  }

  public static class Process {
    public static System.IObservable<Signal<b>> map<a, b>(FSharpFunc<a, b> selector, System.IObservable<Signal<a>> xs) =>
      xs.Select(signal => SignalModule.map(selector, signal));

    /// <summary>
    /// A signal is kept when SignalModule.any returns true for the predicate, and dropped
    /// otherwise.
    /// </summary>
    public static System.IObservable<Signal<a>> filter<a>(FSharpFunc<a, bool> predicate, System.IObservable<Signal<a>> xs) =>
      System.Reactive.Linq.Observable.Defer(() =>
        RxBuilderAuto.rx.For(xs, FuncConvert.FromFunc((Signal<a> signal) => SignalModule.any(predicate, signal) ?
          System.Reactive.Linq.Observable.Return(signal) :
          System.Reactive.Linq.Observable.Empty<Signal<a>>())));

    /// <summary>
    /// Signals whose Item is null emit nothing, and the rest emit the bare carried value.
    /// </summary>
    public static System.IObservable<a> unwrap<a>(System.IObservable<Signal<a>> xs) =>
      System.Reactive.Linq.Observable.Defer(() =>
        RxBuilderAuto.rx.For(xs, FuncConvert.FromFunc((Signal<a> x) => x.Item != null ? System.Reactive.Linq.Observable.Return(x.Item.Value) : System.Reactive.Linq.Observable.Empty<a>())));

    /// <summary>
    /// An error signal throws its exception instead of being emitted, and other signals pass
    /// through unchanged.
    /// </summary>
    public static System.IObservable<Signal<a>> failfast<a>(System.IObservable<Signal<a>> xs) =>
      System.Reactive.Linq.Observable.Defer(() =>
        RxBuilderAuto.rx.For(xs, FuncConvert.FromFunc((Signal<a> x) => x switch {
          Signal<a>.ErrorSignal { Item: var e } => throw e,
          _ => System.Reactive.Linq.Observable.Return(x),
        })));
  }

  public static class RxBuilderAuto {
    public static ObservableBuilder rx => ObservableBuilder.Instance;
  }
}
