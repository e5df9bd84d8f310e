using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace Vallavan.Index;

/// <summary>
/// Lookup services an object symbolizer needs, keyed by the integer object symbol returned from
/// CandidateSymbols.
/// </summary>
public interface IObjectSymbolizerContext
{
    /// Get a list of candidate objects for a given reference to an object.
    IEnumerable<int> CandidateSymbols(Vallavan.Syntax.ObjectReference syntactic);
    /// True iff an object is in scope because it's in the same package as the module referred, or a package listed as a dependency of the package in which the module referred resides.
    bool IsObjectInKnownScope(Guid referrerModuleId, int candidateObject);
    /// Resolve a module id for a given object symbol.
    Guid ModuleId(int symbol);
    /// Resolve a namespace for an object symbol, if any.
    FSharpOption<QualifiedName> Namespace(int symbol);
    /// Get a list of imported namespaces for an object symbol.
    FSharpList<QualifiedName> Usings(int symbol);
    /// Get tags which may indicate that an object is obsolete.
    FSharpOption<ObsoleteState> TryObsoleteState(int symbol);
    /// Get codeunit sub type if the object is a codeunit.
    FSharpOption<CodeunitSubtype> TryCodeunitSubtype(int symbol);
    /// Resolve a qualified object reference for an object symbol. Used for diagnostics.
    QualifiedObjectReference ObjectReference(int symbol);
}
