/*
 * Default object store members that all go through Read, which yields an optional stream, and
 * decode text with the parser's encoding. Lookup, Load, Get and Descriptor each open the stream
 * and release it before returning. The update and design members report that nothing is supported.
 */
using System;
using System.IO;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Workspace;

/// <summary>
/// Defaults shared by the object stores: everything is derived from Read and the parser; no
/// updating, no design objects, parallelism left to the caller.
/// </summary>
public abstract partial class BasisObjectStore
{
    public override bool Lookup(ObjectReference oref)
    {
        FSharpOption<Stream> stream = Read(oref);
        // An F# None option is null at runtime, so this null check is the absent case.
        if (stream == null)
            return false;
        // The stream was opened only to test existence. No reader takes it, so it is disposed
        // here.
        stream.Value.Dispose();
        return true;
    }

    public override NavObject Load(ObjectReference oref)
    {
        FSharpOption<Stream> stream = Read(oref);
        // Unlike Lookup, a missing object is an error here.
        if (stream == null)
            throw new FileNotFoundException($"Object {oref} not found in {Address}");
        using StreamReader reader = new StreamReader(stream.Value, Parser.Encoding);
        // The reader is disposed when the method ends, which also disposes the stream it wraps.
        return Vallavan.ObjectParser.Parser.ParseObjectSource(reader.ReadToEnd());
    }

    public override string Get(ObjectReference oref)
    {
        FSharpOption<Stream> stream = Read(oref);
        if (stream == null)
            throw new FileNotFoundException($"Object {oref} not found in {Address}");
        using StreamReader reader = new StreamReader(stream.Value, Parser.Encoding);
        return reader.ReadToEnd();
    }

    /// <summary>The descriptor comes from the object's header line; the rest of the text is not read.</summary>
    public override FSharpOption<Vallavan.Syntax.ObjectDescriptor> Descriptor(ObjectReference oref)
    {
        FSharpOption<Stream> stream = Read(oref);
        if (stream == null)
            return FSharpOption<Vallavan.Syntax.ObjectDescriptor>.None;
        using StreamReader reader = new StreamReader(stream.Value, Parser.Encoding);
        // An empty stream gives a null first line, which is reported as no descriptor.
        string header = reader.ReadLine();
        return header == null ? FSharpOption<Vallavan.Syntax.ObjectDescriptor>.None : Vallavan.ObjectParser.Parser.ParseObjectHeaderLine(header);
    }

    public override bool SupportsUpdating => false;

    public override bool UpdatesAvailable => false;

    /// <summary>
    /// Does nothing, in line with SupportsUpdating being false.
    /// </summary>
    public override void ApplyUpdates()
    {
    }

    public override string UpdateMonitor => "";

    public override FSharpOption<int> MaxDegreeOfParallelism => FSharpOption<int>.None;

    public override bool SupportsDesignObject => false;

    public override void DesignObject(ObjectReference oref)
    {
        // Always throws; SupportsDesignObject is false for these stores.
        throw new NotSupportedException("operation not supported");
    }
}
