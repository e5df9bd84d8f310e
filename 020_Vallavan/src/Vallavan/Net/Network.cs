/*
 * Reports on the machine's network: it lists usable interfaces and MAC addresses, derives a
 * hash-based machine ID, finds a free port, and decides how the internet can be reached. The
 * nested classes are the function objects that make up the F# async workflows. Each one either
 * binds one step to the next, or returns a fixed value. CheckConnectionAsync drives the main path.
 * It tries the caller's requests one at a time through HasInternetConnectionAsync, records the
 * first success in a shared ref cell, and falls back to a ping and then to an interface check. The
 * final step reads that ref cell.
 */
#nullable disable
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Vallavan;

namespace Vallavan.Net {
  [RequireQualifiedAccess]
  public static partial class Network {
    /// <summary>
    /// Binds the Windows shlwapi export, so calling it works only where that DLL exists. It returns
    /// the native result as a bool for the given path string.
    /// </summary>
    [DllImport("shlwapi.dll", EntryPoint = "PathIsNetworkPath")]
    public static extern bool PathIsNetworkPath(string _arg1);
    /// <summary>
    /// Lazy iterator: nothing is queried until the caller enumerates. If the OS reports no network
    /// available, it yields nothing at all without listing interfaces.
    /// </summary>
    public static IEnumerable<NetworkInterface> InternetCandidateNetworkInterfaces() {
      if (NetworkInterface.GetIsNetworkAvailable()) {
        foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces()) {
          // The && short-circuits, so HasNetworkTraffic is only consulted for interfaces that
          // IsNetworkInterfaceUp has already accepted.
          if (Network.IsNetworkInterfaceUp(networkInterface) && Network.HasNetworkTraffic(networkInterface)) {
            yield return networkInterface;
          }
        }
      }
    }
    /// <summary>
    /// Lazy iterator yielding the physical address of every interface whose OperationalStatus is
    /// Up, in the order GetAllNetworkInterfaces returns them. No other filtering is applied.
    /// </summary>
    public static IEnumerable<PhysicalAddress> GetActiveMacAddresses() {
      foreach (NetworkInterface item in NetworkInterface.GetAllNetworkInterfaces()) {
        if (item.OperationalStatus == OperationalStatus.Up) {
          yield return item.GetPhysicalAddress();
        }
      }
    }
    /// <summary>
    /// Returns the first address from GetActiveMacAddresses, or null when there is none or when
    /// enumerating the interfaces throws.
    /// </summary>
    public static PhysicalAddress GetFirstActiveMacAddress() {
      PhysicalAddress result;
      try {
        // Truncate(1) stops enumeration after the first Up interface, so later interfaces are
        // never asked for their address.
        FSharpList<PhysicalAddress> list = SeqModule.ToList<PhysicalAddress>(SeqModule.Truncate<PhysicalAddress>(1, Network.GetActiveMacAddresses()));
        // An empty F# list has a null tail, so this test means "no Up interface was found". Any
        // non-empty list has a non-null tail and its Head is the wanted address.
        if (list.TailOrNull == null) {
          result = null;
        }
        else {
          result = list.Head;
        }
      }
      catch (Exception) {
        result = null;
      }

      return result;
    }
    /// <summary>
    /// Builds an ID by hashing the first active MAC address with SHA-1 and writing the digest as
    /// uppercase hex. It returns null when no address is available or hashing fails, so callers
    /// must handle null.
    /// </summary>
    public static string GetMachineID() {
      PhysicalAddress firstActiveMacAddress = Network.GetFirstActiveMacAddress();
      if (firstActiveMacAddress == null) {
        return null;
      }

      string machineID2;
      try {
        // PhysicalAddress.ToString gives the bytes as hex digits with no separators, e.g.
        // "001122334455". Those 12 ASCII characters are the hash input, so the ID changes if the
        // first Up interface changes.
        byte[] bytes = Encoding.ASCII.GetBytes(firstActiveMacAddress.ToString());
        SHA1 sha = SHA1.Create();
        byte[] buffer = sha.ComputeHash(bytes);
        StringBuilder sb = new StringBuilder();
        // A SHA-1 digest is 20 bytes, so the result is always 40 characters. "X2" pads each byte
        // to two digits: 0x0F becomes "0F", keeping every byte at a fixed position.
        for (int i = 0; i < buffer.Length; i++) {
          sb.Append(buffer[i].ToString("X2"));
        }

        machineID2 = sb.ToString();
      }
      catch (Exception) {
        machineID2 = null;
      }

      return machineID2;
    }
    /// <summary>
    /// Passes through Helpers.IndexTable.Indices unchanged; this property does no filtering or
    /// copying of its own.
    /// </summary>
    public static FSharpList<int> FullPortRange {
      get {
        return Helpers.IndexTable.Indices;
      }
    }
    /// <summary>
    /// Takes a snapshot of every port that has a TCP or UDP listener at this moment. Being a set, a
    /// port listening on both protocols or on several addresses appears once, e.g. 53 on TCP and
    /// UDP gives {53}.
    /// </summary>
    public static FSharpSet<int> GetPortsWithListeners() {
      return new FSharpSet<int>(ListeningPortSequence());
    }
    /// <summary>
    /// Lazy: TCP listener ports are yielded first, then UDP ones. Duplicates are left for the
    /// caller's set to remove.
    /// </summary>
    private static IEnumerable<int> ListeningPortSequence() {
      IPGlobalProperties props = IPGlobalProperties.GetIPGlobalProperties();
      foreach (IPEndPoint ipEndpoint in props.GetActiveTcpListeners()) {
        yield return ipEndpoint.Port;
      }
      foreach (IPEndPoint ipEndpoint in props.GetActiveUdpListeners()) {
        yield return ipEndpoint.Port;
      }
    }
    /// <summary>
    /// Returns Some of the first port in range that has no listener, or None when range is empty or
    /// every port is taken. Example: range [8000; 8001; 8002] with a listener on 8000 and no random
    /// gives Some 8001.
    /// </summary>
    public static FSharpOption<int> TryFindFreePortInRange(IEnumerable<int> range, FSharpOption<Random> random) {
      // The listener set is read once, before the range is walked, so ports that start listening
      // during the search are not seen.
      FSharpSet<int> ports = Network.GetPortsWithListeners();
      // An F# None option is null, so a null random keeps the caller's order. Otherwise each port
      // gets a random sort key, which shuffles the range before the first free port is picked.
      return SeqModule.TryFind<int>(new Network.PortInUseFilter(ports), random == null
        ? range
        : SeqModule.SortBy<int, int>(new Network.RandomSortKey(random.Value), range));
    }
    /// <summary>
    /// Builds, but does not start, a workflow. When run, it fetches its cancellation token, sends
    /// one request with the given method to the resource, and fails if the response status is not a
    /// success code. It completes with unit.
    /// </summary>
    internal static FSharpAsync<Unit> SendHttpRequestAsync(Uri resource, HttpMethod httpMetod) {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new Network.SendHttpRequestStep(resource, httpMetod));
    }
    /// <summary>
    /// Delayed workflow that, when run, pings the resource's text form with a new Ping object and
    /// returns the raw reply without checking its status.
    /// </summary>
    internal static FSharpAsync<PingReply> PingAsync(Uri resource) {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<PingReply>(new Network.PingResourceAsync(resource));
    }
    /// <summary>
    /// Runs PingAsync and then turns any reply status other than Success into an exception, so a
    /// completed result means the ping succeeded.
    /// </summary>
    internal static FSharpAsync<Unit> PingResourceAndValidateAsync(Uri resource) {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new Network.PingAndValidate(resource));
    }

    /// <summary>
    /// The exception argument is ignored; every caught exception maps to the same async false.
    /// </summary>
    internal static FSharpAsync<bool> FalseOnExceptionAsync(Exception exception) {
      return AsyncPrimitives.MakeAsync<bool>(Network.ReturnFalseActivation.ReturnFalseActivationInstance);
    }
    /// <summary>
    /// Runs one request and returns true if it completes without error. Any exception, including a
    /// non-success HTTP status or a failed ping, is caught and turned into false.
    /// </summary>
    public static FSharpAsync<bool> HasInternetConnectionAsync(InternetRequest target) {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<bool>(new Network.HasInternetConnectionCheck(target));
    }
    public static FSharpAsync<ConnectionKind> CheckConnectionAsync(FSharpList<InternetRequest> requests) {
      return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<ConnectionKind>(new Network.ConnectionRequestsChecker(requests));
    }

    internal sealed partial class PortInUseFilter : FSharpFunc<int, bool> {
      /// <summary>
      /// Listener-port snapshot taken by TryFindFreePortInRange; it is only read afterwards.
      /// </summary>
      public FSharpSet<int> ports;
      internal PortInUseFilter(FSharpSet<int> ports) {
        this.ports = ports;
      }
      /// <summary>
      /// Passes a port that no listener holds.
      /// </summary>
      public override bool Invoke(int port) {
        return !this.ports.Contains(port);
      }
    }

    /// <summary>
    /// Sort-key function for shuffling: the port number is ignored and a fresh random integer is
    /// drawn as its key.
    /// </summary>
    internal sealed class RandomSortKey : FSharpFunc<int, int> {
      public Random rnd;
      internal RandomSortKey(Random rnd) {
        this.rnd = rnd;
      }
      /// <summary>
      /// Draws from the caller's Random, so a seeded Random gives a repeatable port order.
      /// </summary>
      public override int Invoke(int _arg1) {
        return this.rnd.Next();
      }
    }

    /// <summary>
    /// Bind continuation for the HTTP response: it checks the status and then finishes with unit.
    /// </summary>
    internal sealed class EnsureSuccessHandler : FSharpFunc<HttpResponseMessage, FSharpAsync<Unit>> {
      internal EnsureSuccessHandler() {
      }

      public override FSharpAsync<Unit> Invoke(HttpResponseMessage response) {
        // Throws HttpRequestException for any non-2xx status. The exception travels up to the
        // try-with in HasInternetConnectionAsync and becomes false there.
        response.EnsureSuccessStatusCode();
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }

      /// <summary>
      /// Holds no state, so one shared instance serves every request.
      /// </summary>
      internal static readonly Network.EnsureSuccessHandler EnsureSuccessInstance = new Network.EnsureSuccessHandler();
    }

    /// <summary>
    /// Async step that awaits the send and then hands the response to binder, here
    /// EnsureSuccessHandler.
    /// </summary>
    internal sealed class SendRequestBinding : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
      public FSharpAsync<HttpResponseMessage> computation;
      public FSharpFunc<HttpResponseMessage, FSharpAsync<Unit>> binder;
      internal SendRequestBinding(FSharpAsync<HttpResponseMessage> computation, FSharpFunc<HttpResponseMessage, FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, HttpResponseMessage>(ctxt, this.computation, this.binder);
      }
    }

    /// <summary>
    /// Body of the using block. It receives the live HttpClient and builds the send-then-check step
    /// for it.
    /// </summary>
    internal sealed class SendRequestContinuation : FSharpFunc<HttpClient, FSharpAsync<Unit>> {
      public Uri resource;
      public HttpMethod httpMetod;
      public CancellationToken cancellationToken;
      internal SendRequestContinuation(Uri resource, HttpMethod httpMetod, CancellationToken cancellationToken) {
        this.resource = resource;
        this.httpMetod = httpMetod;
        this.cancellationToken = cancellationToken;
      }
      public override FSharpAsync<Unit> Invoke(HttpClient httpClient) {
        // A new request message is built for each send, pairing the stored method with the
        // resource URI.
        HttpRequestMessage httpRequestMessage = new HttpRequestMessage(httpMetod, resource);
        // Passing the workflow's token means that cancelling the surrounding async also cancels
        // the pending HTTP send.
        FSharpAsync<HttpResponseMessage> computation = FSharpAsync.AwaitTask<HttpResponseMessage>(httpClient.SendAsync(httpRequestMessage, cancellationToken));
        FSharpFunc<HttpResponseMessage, FSharpAsync<Unit>> binder = Network.EnsureSuccessHandler.EnsureSuccessInstance;
        return AsyncPrimitives.MakeAsync<Unit>(new Network.SendRequestBinding(computation, binder));
      }
    }

    /// <summary>
    /// Wraps a fresh HttpClient in an async using. The client exists only for this one request.
    /// </summary>
    internal sealed class HttpClientUsing : FSharpFunc<CancellationToken, FSharpAsync<Unit>> {
      public Uri resource;
      public HttpMethod httpMetod;
      internal HttpClientUsing(Uri resource, HttpMethod httpMetod) {
        this.resource = resource;
        this.httpMetod = httpMetod;
      }

      public override FSharpAsync<Unit> Invoke(CancellationToken cancellationToken) {
        // Using disposes the HttpClient when the inner workflow finishes, whether it succeeds or
        // throws.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<HttpClient, Unit>(new HttpClient(), new Network.SendRequestContinuation(resource, httpMetod, cancellationToken));
      }
    }

    /// <summary>
    /// First bind of the HTTP workflow: it obtains the current cancellation token and then runs
    /// HttpClientUsing with it.
    /// </summary>
    internal sealed class CancellationTokenBinding : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
      public FSharpAsync<CancellationToken> computation;
      public FSharpFunc<CancellationToken, FSharpAsync<Unit>> binder;
      internal CancellationTokenBinding(FSharpAsync<CancellationToken> computation, FSharpFunc<CancellationToken, FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, CancellationToken>(ctxt, this.computation, this.binder);
      }
    }

    /// <summary>
    /// Body delayed by SendHttpRequestAsync, so nothing is created until the workflow is started.
    /// </summary>
    internal sealed class SendHttpRequestStep : FSharpFunc<Unit, FSharpAsync<Unit>> {
      public Uri resource;
      public HttpMethod httpMetod;
      internal SendHttpRequestStep(Uri resource, HttpMethod httpMetod) {
        this.resource = resource;
        this.httpMetod = httpMetod;
      }

      public override FSharpAsync<Unit> Invoke(Unit unitVar) {
        // FSharpAsync.CancellationToken yields the token of whichever async run executes this
        // step, not a token fixed when the workflow was built.
        FSharpAsync<CancellationToken> computation = FSharpAsync.CancellationToken;
        FSharpFunc<CancellationToken, FSharpAsync<Unit>> binder = new Network.HttpClientUsing(resource, httpMetod);
        return AsyncPrimitives.MakeAsync<Unit>(new Network.CancellationTokenBinding(computation, binder));
      }
    }

    /// <summary>
    /// Sends a single ping to addr with the supplied Ping and awaits the reply task.
    /// </summary>
    internal sealed class PingAddressInvoker : FSharpFunc<Ping, FSharpAsync<PingReply>> {
      public string addr;
      internal PingAddressInvoker(string addr) {
        this.addr = addr;
      }
      public override FSharpAsync<PingReply> Invoke(Ping ping) {
        return FSharpAsync.AwaitTask<PingReply>(ping.SendPingAsync(addr));
      }
    }

    /// <summary>
    /// Body delayed by PingAsync. It creates a Ping per run and disposes it through Using once the
    /// reply arrives or the send fails.
    /// </summary>
    internal sealed class PingResourceAsync : FSharpFunc<Unit, FSharpAsync<PingReply>> {
      public Uri resource;
      internal PingResourceAsync(Uri resource) {
        this.resource = resource;
      }

      public override FSharpAsync<PingReply> Invoke(Unit unitVar) {
        string addr = this.resource.ToString();
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Ping, PingReply>(new Ping(), new Network.PingAddressInvoker(addr));
      }
    }

    /// <summary>
    /// Accepts only IPStatus.Success. Every other status throws, so ping failures take the same
    /// exception path as HTTP failures.
    /// </summary>
    internal sealed class PingReplyValidator : FSharpFunc<PingReply, FSharpAsync<Unit>> {
      internal PingReplyValidator() {
      }

      public override FSharpAsync<Unit> Invoke(PingReply reply) {
        switch (reply.Status) {
          case IPStatus.Success:
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
          default: {
            // The message is "Ping failure " followed by the status formatted as text, e.g. "Ping
            // failure TimedOut".
            string message = PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, IPStatus>("Ping failure %P()", new object[] { reply.Status }, null));
            throw new Exception(message);
          }
        }
      }

      internal static readonly Network.PingReplyValidator ValidatePingReplyInstance = new Network.PingReplyValidator();
    }

    /// <summary>
    /// Async step that awaits the ping reply and then passes it to the validator.
    /// </summary>
    internal sealed class PingReplyBinding : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
      public FSharpAsync<PingReply> computation;
      public FSharpFunc<PingReply, FSharpAsync<Unit>> binder;
      internal PingReplyBinding(FSharpAsync<PingReply> computation, FSharpFunc<PingReply, FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, PingReply>(ctxt, this.computation, this.binder);
      }
    }

    /// <summary>
    /// Body delayed by PingResourceAndValidateAsync: it chains PingAsync into PingReplyValidator.
    /// </summary>
    internal sealed class PingAndValidate : FSharpFunc<Unit, FSharpAsync<Unit>> {
      public Uri resource;
      internal PingAndValidate(Uri resource) {
        this.resource = resource;
      }

      public override FSharpAsync<Unit> Invoke(Unit unitVar) {
        FSharpAsync<PingReply> computation = Network.PingAsync(this.resource);
        FSharpFunc<PingReply, FSharpAsync<Unit>> binder = Network.PingReplyValidator.ValidatePingReplyInstance;
        return AsyncPrimitives.MakeAsync<Unit>(new Network.PingReplyBinding(computation, binder));
      }
    }

    /// <summary>
    /// Completes the waiting continuation straight away with unit (null).
    /// </summary>
    internal sealed class ReturnUnitActivation : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
      internal ReturnUnitActivation() {
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncActivation<Unit>.Success(ctxt, null);
      }

      internal static readonly Network.ReturnUnitActivation ReturnUnitActivationInstance = new Network.ReturnUnitActivation();
    }

    /// <summary>
    /// Continuation used after a validated ping. It ignores its input and returns the
    /// unit-completing step.
    /// </summary>
    internal sealed class ReturnUnitFactory : FSharpFunc<Unit, FSharpAsync<Unit>> {
      internal ReturnUnitFactory() {
      }
      public override FSharpAsync<Unit> Invoke(Unit _arg6) {
        return AsyncPrimitives.MakeAsync<Unit>(Network.ReturnUnitActivation.ReturnUnitActivationInstance);
      }
      internal static readonly Network.ReturnUnitFactory ReturnUnitFactoryInstance = new Network.ReturnUnitFactory();
    }

    /// <summary>
    /// Runs the validated ping and then ReturnUnitFactory, so the ping branch ends in unit.
    /// </summary>
    internal sealed class UnitBinding : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
      public FSharpAsync<Unit> computation;
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
      internal UnitBinding(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation, this.binder);
      }
    }

    /// <summary>
    /// Completes with unit; it is the HTTP branch's counterpart of ReturnUnitActivation.
    /// </summary>
    internal sealed class ReturnUnitBody : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
      internal ReturnUnitBody() {
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncActivation<Unit>.Success(ctxt, null);
      }
      internal static readonly Network.ReturnUnitBody ReturnUnitBodyInstance = new Network.ReturnUnitBody();
    }

    /// <summary>
    /// Continuation used after a checked HTTP request. It ignores its input and returns the
    /// unit-completing step.
    /// </summary>
    internal sealed class ReturnUnitBodyFactory : FSharpFunc<Unit, FSharpAsync<Unit>> {
      internal ReturnUnitBodyFactory() {
      }

      public override FSharpAsync<Unit> Invoke(Unit _arg7) {
        return AsyncPrimitives.MakeAsync<Unit>(Network.ReturnUnitBody.ReturnUnitBodyInstance);
      }
      internal static readonly Network.ReturnUnitBodyFactory ReturnUnitBodyFactoryInstance = new Network.ReturnUnitBodyFactory();
    }

    /// <summary>
    /// Runs the HTTP send-and-check and then ReturnUnitBodyFactory, so the HTTP branch ends in
    /// unit.
    /// </summary>
    internal sealed class UnitSequenceBinding : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
      public FSharpAsync<Unit> computation;
      public FSharpFunc<Unit, FSharpAsync<Unit>> binder;
      internal UnitSequenceBinding(FSharpAsync<Unit> computation, FSharpFunc<Unit, FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, Unit>(ctxt, this.computation, this.binder);
      }
    }

    /// <summary>
    /// Completes the continuation with true. It is reached only after the request step finished
    /// without throwing.
    /// </summary>
    internal sealed class ReturnTrueActivation : FSharpFunc<AsyncActivation<bool>, AsyncReturn> {
      internal ReturnTrueActivation() {
      }

      public override AsyncReturn Invoke(AsyncActivation<bool> ctxt) {
        return AsyncActivation<bool>.Success(ctxt, true);
      }

      internal static readonly Network.ReturnTrueActivation ReturnTrueActivationInstance = new Network.ReturnTrueActivation();
    }

    /// <summary>
    /// Body for the delayed true result.
    /// </summary>
    internal sealed class ReturnTrueFactory : FSharpFunc<Unit, FSharpAsync<bool>> {
      internal ReturnTrueFactory() {
      }

      public override FSharpAsync<bool> Invoke(Unit unitVar) {
        return AsyncPrimitives.MakeAsync<bool>(Network.ReturnTrueActivation.ReturnTrueActivationInstance);
      }

      internal static readonly Network.ReturnTrueFactory ReturnTrueFactoryInstance = new Network.ReturnTrueFactory();
    }

    /// <summary>
    /// Ignores the unit it is given and returns the prebuilt computation2, letting an already-built
    /// async follow a unit step.
    /// </summary>
    internal sealed class DelayedBoolComputation : FSharpFunc<Unit, FSharpAsync<bool>> {
      public FSharpAsync<bool> computation2;
      internal DelayedBoolComputation(FSharpAsync<bool> computation2) {
        this.computation2 = computation2;
      }

      public override FSharpAsync<bool> Invoke(Unit unitVar0) {
        return this.computation2;
      }
    }

    /// <summary>
    /// Runs the unit request step first and then part2, which yields the bool. An exception in the
    /// first step skips part2, so true is never produced.
    /// </summary>
    internal sealed class BoolThenUnitBinding : FSharpFunc<AsyncActivation<bool>, AsyncReturn> {
      public FSharpAsync<Unit> computation1;
      public FSharpFunc<Unit, FSharpAsync<bool>> part2;

      internal BoolThenUnitBinding(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<bool>> part2) {
        this.computation1 = computation1;
        this.part2 = part2;
      }
      public override AsyncReturn Invoke(AsyncActivation<bool> ctxt) {
        return AsyncPrimitives.Bind<bool, Unit>(ctxt, this.computation1, this.part2);
      }
    }

    /// <summary>
    /// Core of the connectivity test: performs the request described by target and then returns
    /// true.
    /// </summary>
    internal sealed class InternetRequestCheck : FSharpFunc<Unit, FSharpAsync<bool>> {
      public InternetRequest target;
      internal InternetRequestCheck(InternetRequest target) {
        this.target = target;
      }

      public override FSharpAsync<bool> Invoke(Unit unitVar) {
        FSharpAsync<Unit> fSharpAsync;
        // Http case: the Uri and HttpMethod are taken from the union fields and the request is
        // sent.
        if (this.target is InternetRequest.Http http) {
          Uri item = http.item2;
          HttpMethod item2 = http.item1;
          FSharpAsync<Unit> computation = Network.SendHttpRequestAsync(item, item2);
          FSharpFunc<Unit, FSharpAsync<Unit>> binder = Network.ReturnUnitBodyFactory.ReturnUnitBodyFactoryInstance;
          fSharpAsync = AsyncPrimitives.MakeAsync<Unit>(new Network.UnitSequenceBinding(computation, binder));
        }
        else {
          // Anything that isn't the Http case is handled as the Ping case.
          Uri item = ((InternetRequest.Ping) this.target).item;
          FSharpAsync<Unit> computation = Network.PingResourceAndValidateAsync(item);
          FSharpFunc<Unit, FSharpAsync<Unit>> binder = Network.ReturnUnitFactory.ReturnUnitFactoryInstance;
          fSharpAsync = AsyncPrimitives.MakeAsync<Unit>(new Network.UnitBinding(computation, binder));
        }

        FSharpAsync<Unit> computation2 = fSharpAsync;
        // Delayed, so true is only produced when this point runs, after the request step has
        // finished.
        FSharpAsync<bool> computation3 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<bool>(Network.ReturnTrueFactory.ReturnTrueFactoryInstance);
        FSharpFunc<Unit, FSharpAsync<bool>> part2 = new Network.DelayedBoolComputation(computation3);
        return AsyncPrimitives.MakeAsync<bool>(new Network.BoolThenUnitBinding(computation2, part2));
      }
    }

    /// <summary>
    /// Completes with false; it is the value every caught exception maps to.
    /// </summary>
    internal sealed class ReturnFalseActivation : FSharpFunc<AsyncActivation<bool>, AsyncReturn> {
      internal ReturnFalseActivation() {
      }

      public override AsyncReturn Invoke(AsyncActivation<bool> ctxt) {
        return AsyncActivation<bool>.Success(ctxt, false);
      }

      internal static readonly Network.ReturnFalseActivation ReturnFalseActivationInstance = new Network.ReturnFalseActivation();
    }

    /// <summary>
    /// Exception filter for TryWith. Returning Some means every exception is handled, and none
    /// propagates to the caller.
    /// </summary>
    internal sealed class ExceptionToFalseHandler : FSharpFunc<Exception, FSharpOption<FSharpAsync<bool>>> {
      internal ExceptionToFalseHandler() {
      }

      public override FSharpOption<FSharpAsync<bool>> Invoke(Exception x) {
        // Some carries the replacement computation, which yields false.
        return FSharpOption<FSharpAsync<bool>>.Some(Network.FalseOnExceptionAsync(x));
      }

      internal static readonly Network.ExceptionToFalseHandler ExceptionToFalseHandlerInstance = new Network.ExceptionToFalseHandler();
    }

    /// <summary>
    /// Wraps the request check in try-with, so the bool workflow either returns the check's true or
    /// the handler's false.
    /// </summary>
    internal sealed class TryWithBoolComputation : FSharpFunc<AsyncActivation<bool>, AsyncReturn> {
      public FSharpAsync<bool> computation;
      internal TryWithBoolComputation(FSharpAsync<bool> computation) {
        this.computation = computation;
      }
      public override AsyncReturn Invoke(AsyncActivation<bool> ctxt) {
        return AsyncPrimitives.TryWith<bool>(ctxt, this.computation, Network.ExceptionToFalseHandler.ExceptionToFalseHandlerInstance);
      }
    }

    /// <summary>
    /// Body delayed by HasInternetConnectionAsync.
    /// </summary>
    internal sealed class HasInternetConnectionCheck : FSharpFunc<Unit, FSharpAsync<bool>> {
      public InternetRequest target;
      internal HasInternetConnectionCheck(InternetRequest target) {
        this.target = target;
      }

      public override FSharpAsync<bool> Invoke(Unit unitVar) {
        // The check is itself delayed, so the request is only built when the try block runs it and
        // errors during that build are caught too.
        FSharpAsync<bool> computation = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<bool>(new Network.InternetRequestCheck(target));
        return AsyncPrimitives.MakeAsync<bool>(new Network.TryWithBoolComputation(computation));
      }
    }

    /// <summary>
    /// Continuation after one caller-supplied request. On true it records HttpRequest in the shared
    /// ref; on false it leaves the ref unchanged.
    /// </summary>
    internal sealed class SetHttpRequestResult : FSharpFunc<bool, FSharpAsync<Unit>> {
      public FSharpRef<ConnectionKind> result;
      internal SetHttpRequestResult(FSharpRef<ConnectionKind> result) {
        this.result = result;
      }

      public override FSharpAsync<Unit> Invoke(bool hasHttpRequestSuccess) {
        if (hasHttpRequestSuccess) {
          // Set whatever case the request was, so a successful Ping entry in the caller's list
          // also yields HttpRequest.
          this.result.contents = ConnectionKind.HttpRequest;
          return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    /// <summary>
    /// Awaits one connectivity check and passes its bool to SetHttpRequestResult.
    /// </summary>
    internal sealed class BoolResultBinding : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
      public FSharpAsync<bool> computation;
      public FSharpFunc<bool, FSharpAsync<Unit>> binder;
      internal BoolResultBinding(FSharpAsync<bool> computation, FSharpFunc<bool, FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }

      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, bool>(ctxt, this.computation, this.binder);
      }
    }

    /// <summary>
    /// Loop body run once per request, in list order and one at a time.
    /// </summary>
    internal sealed class ConnectionRequestLoop : FSharpFunc<InternetRequest, FSharpAsync<Unit>> {
      public FSharpRef<ConnectionKind> result;

      internal ConnectionRequestLoop(FSharpRef<ConnectionKind> result) {
        this.result = result;
      }
      public override FSharpAsync<Unit> Invoke(InternetRequest request) {
        // The ref is read when each iteration starts. Once an earlier request has succeeded, later
        // requests are not sent at all.
        ConnectionKind contents = this.result.contents;
        ConnectionKind unconnected = ConnectionKind.Unconnected;
        if (contents.Equals(unconnected, LanguagePrimitives.GenericEqualityComparer)) {
          FSharpAsync<bool> computation = Network.HasInternetConnectionAsync(request);
          FSharpFunc<bool, FSharpAsync<Unit>> binder = new Network.SetHttpRequestResult(this.result);
          return AsyncPrimitives.MakeAsync<Unit>(new Network.BoolResultBinding(computation, binder));
        }
        // The result is already decided, so this iteration does nothing.
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    /// <summary>
    /// Fallback continuation after the built-in ping. Success gives PingRequest. Failure falls
    /// through to the interface check, and NetworkInterface is set only if that check passes.
    /// </summary>
    internal sealed class SetPingOrInterfaceResult : FSharpFunc<bool, FSharpAsync<Unit>> {
      public FSharpRef<ConnectionKind> result;
      internal SetPingOrInterfaceResult(FSharpRef<ConnectionKind> result) {
        this.result = result;
      }

      public override FSharpAsync<Unit> Invoke(bool hasPingSuccess) {
        if (hasPingSuccess) {
          this.result.contents = ConnectionKind.PingRequest;
          return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        // Reached only on ping failure. If this check is false too, the ref stays Unconnected.
        if (Network.HasInternetCandidateNetworkInterfaces()) {
          this.result.contents = ConnectionKind.NetworkInterface;
          return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }
        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
    }

    /// <summary>
    /// Awaits the fallback ping check and passes its bool to SetPingOrInterfaceResult.
    /// </summary>
    internal sealed class PingCheckBinding : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
      public FSharpAsync<bool> computation;
      public FSharpFunc<bool, FSharpAsync<Unit>> binder;
      internal PingCheckBinding(FSharpAsync<bool> computation, FSharpFunc<bool, FSharpAsync<Unit>> binder) {
        this.computation = computation;
        this.binder = binder;
      }
      public override AsyncReturn Invoke(AsyncActivation<Unit> ctxt) {
        return AsyncPrimitives.Bind<Unit, bool>(ctxt, this.computation, this.binder);
      }
    }

    /// <summary>
    /// Completes with a ConnectionKind value captured when this step was built.
    /// </summary>
    internal sealed class ConnectionKindActivation : FSharpFunc<AsyncActivation<ConnectionKind>, AsyncReturn> {
      public ConnectionKind value;
      internal ConnectionKindActivation(ConnectionKind value) {
        this.value = value;
      }
      public override AsyncReturn Invoke(AsyncActivation<ConnectionKind> ctxt) {
        return AsyncActivation<ConnectionKind>.Success(ctxt, this.value);
      }
    }

    /// <summary>
    /// Produces the final answer from the shared ref.
    /// </summary>
    internal sealed class ConnectionKindThunk : FSharpFunc<Unit, FSharpAsync<ConnectionKind>> {
      public FSharpRef<ConnectionKind> result;
      internal ConnectionKindThunk(FSharpRef<ConnectionKind> result) {
        this.result = result;
      }

      public override FSharpAsync<ConnectionKind> Invoke(Unit unitVar) {
        // Reads the ref only when the delayed step runs, after the loop and fallback. Reading it
        // earlier would always give Unconnected.
        ConnectionKind value = this.result.contents;
        return AsyncPrimitives.MakeAsync<ConnectionKind>(new Network.ConnectionKindActivation(value));
      }
    }

    /// <summary>
    /// Ignores its unit input and returns the delayed final-result computation.
    /// </summary>
    internal sealed class ConnectionKindDelayed : FSharpFunc<Unit, FSharpAsync<ConnectionKind>> {
      public FSharpAsync<ConnectionKind> computation2;
      internal ConnectionKindDelayed(FSharpAsync<ConnectionKind> computation2) {
        this.computation2 = computation2;
      }

      public override FSharpAsync<ConnectionKind> Invoke(Unit unitVar0) {
        return this.computation2;
      }
    }

    /// <summary>
    /// Runs the fallback step first and then part2, which reads the result.
    /// </summary>
    internal sealed class UnitThenConnectionKindBinding : FSharpFunc<AsyncActivation<ConnectionKind>, AsyncReturn> {
      public FSharpAsync<Unit> computation1;
      public FSharpFunc<Unit, FSharpAsync<ConnectionKind>> part2;

      internal UnitThenConnectionKindBinding(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<ConnectionKind>> part2) {
        this.computation1 = computation1;
        this.part2 = part2;
      }

      public override AsyncReturn Invoke(AsyncActivation<ConnectionKind> ctxt) {
        return AsyncPrimitives.Bind<ConnectionKind, Unit>(ctxt, this.computation1, this.part2);
      }
    }

    /// <summary>
    /// Runs after the request loop. If nothing has succeeded yet, it tries the built-in ping;
    /// either way it ends by returning the ref's contents.
    /// </summary>
    internal sealed class ConnectionKindResolver : FSharpFunc<Unit, FSharpAsync<ConnectionKind>> {
      public FSharpRef<ConnectionKind> result;
      internal ConnectionKindResolver(FSharpRef<ConnectionKind> result) {
        this.result = result;
      }

      public override FSharpAsync<ConnectionKind> Invoke(Unit unitVar) {
        FSharpAsync<Unit> fSharpAsync;
        ConnectionKind contents = this.result.contents;
        ConnectionKind unconnected = ConnectionKind.Unconnected;
        if (contents.Equals(unconnected, LanguagePrimitives.GenericEqualityComparer)) {
          // Example: requests [Http a; Http b] where both fail leads here. If this ping succeeds
          // the result is PingRequest. If it fails but candidate interfaces exist, the result is
          // NetworkInterface.
          FSharpAsync<bool> computation = Network.HasInternetConnectionAsync(InternetRequest.NewPing(new Uri("www.google.com", UriKind.Relative)));
          FSharpFunc<bool, FSharpAsync<Unit>> binder = new Network.SetPingOrInterfaceResult(this.result);
          fSharpAsync = AsyncPrimitives.MakeAsync<Unit>(new Network.PingCheckBinding(computation, binder));
        }
        else {
          // An earlier request already succeeded, so the fallback is skipped entirely.
          fSharpAsync = ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
        }

        FSharpAsync<Unit> computation2 = fSharpAsync;
        // Delayed so the ref is read only after the fallback step above has finished.
        FSharpAsync<ConnectionKind> computation3 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<ConnectionKind>(new Network.ConnectionKindThunk(this.result));
        FSharpFunc<Unit, FSharpAsync<ConnectionKind>> part2 = new Network.ConnectionKindDelayed(computation3);
        return AsyncPrimitives.MakeAsync<ConnectionKind>(new Network.UnitThenConnectionKindBinding(computation2, part2));
      }
    }

    /// <summary>
    /// Ignores its unit input and returns the resolver computation that follows the loop.
    /// </summary>
    internal sealed class ConnectionKindPassThrough : FSharpFunc<Unit, FSharpAsync<ConnectionKind>> {
      public FSharpAsync<ConnectionKind> computation2;
      internal ConnectionKindPassThrough(FSharpAsync<ConnectionKind> computation2) {
        this.computation2 = computation2;
      }
      public override FSharpAsync<ConnectionKind> Invoke(Unit unitVar0) {
        return this.computation2;
      }
    }

    /// <summary>
    /// Runs the request loop to completion and then the resolver.
    /// </summary>
    internal sealed class ConnectionKindThenUnitBinding : FSharpFunc<AsyncActivation<ConnectionKind>, AsyncReturn> {
      public FSharpAsync<Unit> computation1;
      public FSharpFunc<Unit, FSharpAsync<ConnectionKind>> part2;
      internal ConnectionKindThenUnitBinding(FSharpAsync<Unit> computation1, FSharpFunc<Unit, FSharpAsync<ConnectionKind>> part2) {
        this.computation1 = computation1;
        this.part2 = part2;
      }
      public override AsyncReturn Invoke(AsyncActivation<ConnectionKind> ctxt) {
        return AsyncPrimitives.Bind<ConnectionKind, Unit>(ctxt, this.computation1, this.part2);
      }
    }

    /// <summary>
    /// Body delayed by CheckConnectionAsync.
    /// </summary>
    internal sealed class ConnectionRequestsChecker : FSharpFunc<Unit, FSharpAsync<ConnectionKind>> {
      public FSharpList<InternetRequest> requests;

      internal ConnectionRequestsChecker(FSharpList<InternetRequest> requests) {
        this.requests = requests;
      }
      public override FSharpAsync<ConnectionKind> Invoke(Unit unitVar) {
        // The ref cell is created here, inside the delayed body, so each run of the returned async
        // starts again from Unconnected.
        FSharpRef<ConnectionKind> result = new FSharpRef<ConnectionKind>(ConnectionKind.Unconnected);
        // Async For awaits each iteration before starting the next. An empty list skips the loop
        // and goes straight to the fallback ping.
        FSharpAsync<Unit> computation = ExtraTopLevelOperators.DefaultAsyncBuilder.For<InternetRequest>(this.requests, new Network.ConnectionRequestLoop(result));
        FSharpAsync<ConnectionKind> computation2 = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<ConnectionKind>(new Network.ConnectionKindResolver(result));
        FSharpFunc<Unit, FSharpAsync<ConnectionKind>> part2 = new Network.ConnectionKindPassThrough(computation2);
        return AsyncPrimitives.MakeAsync<ConnectionKind>(new Network.ConnectionKindThenUnitBinding(computation, part2));
      }
    }
  }
}
