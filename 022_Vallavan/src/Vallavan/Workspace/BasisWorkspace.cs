/*
 * Scans one object store into a set of references and exposes a deferred combined scan, and wraps
 * another store so its failures name the reference involved. The union scan first runs store2's
 * scan to the end on the calling thread, handing every descriptor to a collector that shares the
 * seen set. It then returns a deferred sequence that receives this store and the same set. The
 * context store forwards each operation to its wrapped store.
 */
using System;
using System.Collections.Generic;
using System.IO;
using FSharp.Control;
using MirrorSupport;
using Vallavan.Basis;
using Vallavan.Syntax;

namespace Vallavan.Workspace;

using Microsoft.FSharp.Control;

using Microsoft.FSharp.Core;

[Serializable]
public sealed partial class PrioritizedUnionObjectStore : BasisObjectStore
{
  internal ObjectStore store2;
  internal ObjectStore store1;

  public override FSharp.Control.IAsyncEnumerable<Vallavan.Syntax.ObjectDescriptor> Scan()
  {
    // Shared by both closures below and created fresh on each call to Scan.
    HashSet<ObjectReference> seen = new HashSet<ObjectReference>();

    // Blocks until store2's scan is fully consumed, so seen is filled before the returned sequence
    // is built; the two nulls pass no timeout and no cancellation token.
    FSharpAsync.RunSynchronously(
      AsyncSeq.iter<Vallavan.Syntax.ObjectDescriptor>(
        new ScanPipelineClosures.IntrinsicReferenceCollector(seen),
        store2.Scan()
      ),
      null,
      null
    );

    // Delay defers the union scan until a consumer enumerates it.
    return AsyncSeqExtensions.asyncSeq.Delay<Vallavan.Syntax.ObjectDescriptor>(
      new ScanPipelineClosures.UnionScanner(this, seen)
    );
  }
}

[Serializable]
public sealed partial class ContextObjectStore : BasisObjectStore
{
  internal ObjectStore representation;

  public override bool Lookup(ObjectReference reference)
  {
    try
    {
      return
        representation.Lookup(reference)
      ;
    }
    catch (Exception e)
    {
      // Rethrows what AddContext returns, attaching the reference's Format to the failure; the
      // other members repeat this pattern.
      throw e.AddContext(reference.Format);
    }
  }

  public override NavObject Load(ObjectReference reference)
  {
    try
    {
      return
        representation.Load(reference)
      ;
    }
    catch (Exception e)
    {
      throw e.AddContext(reference.Format);
    }
  }

  public override FSharpOption<Stream> Read(ObjectReference reference)
  {
    try
    {
      return
        representation.Read(reference)
      ;
    }
    catch (Exception e)
    {
      throw e.AddContext(reference.Format);
    }
  }

  public override void Delete(ObjectReference reference)
  {
    try
    {
      representation.Delete(reference)
      ;
    }
    catch (Exception e)
    {
      throw e.AddContext(reference.Format);
    }
  }

  public override string Get(ObjectReference reference)
  {
    try
    {
      return
        representation.Get(reference)
      ;
    }
    catch (Exception e)
    {
      throw e.AddContext(reference.Format);
    }
  }
}
