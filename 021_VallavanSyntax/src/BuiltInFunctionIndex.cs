namespace Vallavan.Syntax;

using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

/// <summary>
/// Build-time index for O(1) for built-in function definition lookup.
/// </summary>
/// <remarks>
/// The index is built lazily on first access and cached in a frozen dictionary.
/// </remarks>
public sealed class BuiltInFunctionIndex
{
    internal FrozenDictionary<string, ImmutableArray<BuiltInFunctionDefinition>> unqualifiedStaticMethods;
    internal FrozenDictionary<TypeId, FrozenDictionary<string, ImmutableArray<BuiltInFunctionDefinition>>> instanceMethods;
    internal FrozenDictionary<string, DataType> dataTypes;
    internal FrozenDictionary<string, FrozenDictionary<string, ImmutableArray<BuiltInFunctionDefinition>>> dataTypeStaticMethods;

    /// <summary>
    /// ⏳ <c>O(1)</c> Gets static methods for a specific named type.
    /// </summary>
    public ImmutableArray<BuiltInFunctionDefinition> DataTypeStaticMethods(DataType dt, Identifier id)
    {
        FSharpValueOption<FrozenDictionary<string, ImmutableArray<BuiltInFunctionDefinition>>> dtSomeMethods;
        // Static methods are keyed by the data type's name, not by a TypeId, so two data types
        // with the same name share one entry.
        if (dataTypeStaticMethods.TryGetValue(dt.name, out var dtMethods))
            dtSomeMethods = FSharpValueOption<FrozenDictionary<string, ImmutableArray<BuiltInFunctionDefinition>>>.NewValueSome(dtMethods);
        else
            dtSomeMethods = FSharpValueOption<FrozenDictionary<string, ImmutableArray<BuiltInFunctionDefinition>>>.ValueNone;

        // An unknown data type name gives an empty array, the same result as a known type without
        // the requested method.
        if (dtSomeMethods.Tag != FSharpValueOption<FrozenDictionary<string, ImmutableArray<BuiltInFunctionDefinition>>>.Tags.ValueSome)
            return ImmutableArray<BuiltInFunctionDefinition>.Empty;
            
        dtMethods = dtSomeMethods.Item;
        var name = id.spelling;

        FSharpValueOption<ImmutableArray<BuiltInFunctionDefinition>> methodsSome;
        ImmutableArray<BuiltInFunctionDefinition> methods = [];
        // The cast selects the IReadOnlyDictionary lookup on the inner frozen dictionary; a miss
        // gives an empty result.
        if (((IReadOnlyDictionary<string, ImmutableArray<BuiltInFunctionDefinition>>)dtMethods).TryGetValue(name, out methods))
            methodsSome = FSharpValueOption<ImmutableArray<BuiltInFunctionDefinition>>.NewValueSome(methods);
        else
            methodsSome = FSharpValueOption<ImmutableArray<BuiltInFunctionDefinition>>.ValueNone;

        // The failed TryGetValue leaves the out value default, and a default ImmutableArray is not
        // empty, so it is reset before it can be returned.
        methods = [];
        if (methodsSome.Tag != FSharpValueOption<ImmutableArray<BuiltInFunctionDefinition>>.Tags.ValueSome)
            return methods;
        return methodsSome.Item;
    }

    /// <summary>
    /// ⏳ <c>O(1)</c> Look up unqualified static methods by name.
    /// </summary>
    /// <param name="id">Method name.</param>
    /// <returns>Matching definitions, or empty array if not found.</returns>
    public ImmutableArray<BuiltInFunctionDefinition> UnqualifiedStaticMethods(Identifier id)
    {
        FSharpValueOption<ImmutableArray<BuiltInFunctionDefinition>> methodsSome;
        var name = (id).spelling;
        ImmutableArray<BuiltInFunctionDefinition> methods = [];
        // Lookup uses the identifier's spelling exactly as written, so matching follows the
        // dictionary's key comparer.
        if (unqualifiedStaticMethods.TryGetValue(name, out methods))
            methodsSome = FSharpValueOption<ImmutableArray<BuiltInFunctionDefinition>>.NewValueSome(methods);
        else
            methodsSome = FSharpValueOption<ImmutableArray<BuiltInFunctionDefinition>>.ValueNone;

        // Reset for the same reason: a default ImmutableArray from a miss would throw on use,
        // while callers expect an empty array.
        methods = [];
        if (methodsSome.Tag != FSharpValueOption<ImmutableArray<BuiltInFunctionDefinition>>.Tags.ValueSome)
            return methods;
        return methodsSome.Item;
    }

    /// <summary>
    /// ⏳ <c>O(1)</c> Look up instance methods by type and method name.
    /// </summary>
    /// <param name="typeId">Resolved type identifier.</param>
    /// <param name="id">Method name identifier.</param>
    /// <returns>Matching definitions, or empty array if type or method not found.</returns>
    public ImmutableArray<BuiltInFunctionDefinition> InstanceMethods(TypeId typeId, Identifier id)
    {
        FSharpValueOption<FrozenDictionary<string, ImmutableArray<BuiltInFunctionDefinition>>> methodsSome;
        if (instanceMethods.TryGetValue(typeId, out var methods))
            methodsSome = FSharpValueOption<FrozenDictionary<string, ImmutableArray<BuiltInFunctionDefinition>>>.NewValueSome(methods);
        else
            methodsSome = FSharpValueOption<FrozenDictionary<string, ImmutableArray<BuiltInFunctionDefinition>>>.ValueNone;

        // A type absent from the index has no instance methods at all, which is also what
        // HasInstanceMethods reports.
        if (methodsSome.Tag != FSharpValueOption<FrozenDictionary<string, ImmutableArray<BuiltInFunctionDefinition>>>.Tags.ValueSome)
            return ImmutableArray<BuiltInFunctionDefinition>.Empty;
            
        methods = methodsSome.Item;
        var methodsSome2 = default(FSharpValueOption<ImmutableArray<BuiltInFunctionDefinition>>);
        var name = (id).spelling;

        ImmutableArray<BuiltInFunctionDefinition> definitions = [];
        if (((IReadOnlyDictionary<string, ImmutableArray<BuiltInFunctionDefinition>>)methods).TryGetValue(name, out definitions))
            methodsSome2 = FSharpValueOption<ImmutableArray<BuiltInFunctionDefinition>>.NewValueSome(definitions);
        else
            methodsSome2 = FSharpValueOption<ImmutableArray<BuiltInFunctionDefinition>>.ValueNone;

        // Reset for the same reason, so a missing method name gives an empty array, never a
        // default one.
        definitions = [];
        if (methodsSome2.Tag != FSharpValueOption<ImmutableArray<BuiltInFunctionDefinition>>.Tags.ValueSome)
            return definitions;

        return methodsSome2.Item;
    }

    /// <summary>
    /// ⏳ <c>O(1)</c> Checks whether a type has any built-in instance methods.
    /// </summary>
    /// <param name="typeId">Type identifier.</param>
    /// <returns><c>true</c> if the type has at least one registered instance method.</returns>
    public bool HasInstanceMethods(TypeId typeId) => instanceMethods.ContainsKey(typeId);

    /// <summary>
    /// Exposes the shared frozen map directly; it is read-only, so callers cannot change the index
    /// through it.
    /// </summary>
    public FrozenDictionary<TypeId, FrozenDictionary<string, ImmutableArray<BuiltInFunctionDefinition>>> AllInstanceMethods => instanceMethods;

    public FrozenDictionary<string, FrozenDictionary<string, ImmutableArray<BuiltInFunctionDefinition>>> AllStaticMethods => dataTypeStaticMethods;

    /// <summary>
    /// ⏳ <c>O(1)</c> Retrieves built-in instance methods for a value type (deduplicated).
    /// </summary>
    /// <param name="objectType">Value type.</param>
    /// <param name="includeAllOverloads">Whether to include all registered overloads.</param>
    /// <returns>Deduplicated built-in function definitions, or empty array if type has no registered methods.</returns>
    public ImmutableArray<BuiltInFunctionDefinition> ObjectInstanceMethods(ObjectType objectType, bool includeAllOverloads)
    {
        // An object type without a resolved type id has no registered methods, so an unresolved
        // type yields an empty array rather than an error.
        FSharpValueOption<TypeId> idOpt = Extensions.SyntaxExtensions.ResolvedTypeId(objectType);
        if (idOpt.Tag != FSharpValueOption<TypeId>.Tags.ValueSome)
            return [];
        TypeId id = idOpt.Item;

        FSharpValueOption<FrozenDictionary<string, ImmutableArray<BuiltInFunctionDefinition>>> methodsOpt;
        if (instanceMethods.TryGetValue(id, out var methods))
            methodsOpt = FSharpValueOption<FrozenDictionary<string, ImmutableArray<BuiltInFunctionDefinition>>>.NewValueSome(methods);
        else
            methodsOpt = FSharpValueOption<FrozenDictionary<string, ImmutableArray<BuiltInFunctionDefinition>>>.ValueNone;

        if (methodsOpt.Tag != FSharpValueOption<FrozenDictionary<string, ImmutableArray<BuiltInFunctionDefinition>>>.Tags.ValueSome)
            return [];
            
        methods = methodsOpt.Item;

        // Flattens every name bucket of the type into one sequence of definitions; the names
        // themselves are dropped.
        var results = from kvPair in methods
                      from def in kvPair.Value
                      select def;
        // With overloads included, a definition reachable under several names appears once per
        // name, in the frozen dictionary's enumeration order, which is not a stable ordering.
        if (includeAllOverloads)
            return ImmutableArray.CreateRange(results);
        // Without overloads, definitions sharing the same index collapse to the first one met in
        // enumeration order, so an index that is registered under several names shows up once.
        return ImmutableArray.CreateRange(results.DistinctBy(d => d.index));
    }

    /// <summary>
    /// ⏳ <c>O(1)</c> Try to find a data type by identifier.
    /// </summary>
    public FSharpOption<DataType> TryFindDataType(Identifier id)
    {
        if (this.dataTypes.TryGetValue(id.spelling, out var dataType))
            return FSharpOption<DataType>.Some(dataType);
        // Returning null is how FSharpOption represents None, so F# callers see an unknown data
        // type name as None.
        return null;
    }

    /// <summary>
    /// Must be assigned before Instance or EnsureInitialized is first called, or accessing Value
    /// throws a NullReferenceException.
    /// </summary>
    static internal Lazy<BuiltInFunctionIndex> instance;

    internal static int InitializationLevel;
    public static BuiltInFunctionIndex Instance => instance.Value;

    /// <summary>
    /// The data types the index is built from: the catalog BuiltInFunctionCatalog.json, embedded in this assembly.
    /// </summary>
    internal static FSharpList<ALDataType> catalog = BuiltInFunctionParser.Parse(typeof(BuiltInFunctionIndex).Assembly.GetManifestResourceStream("Vallavan.Syntax.BuiltInFunctionCatalog.json"));

    // The registry's static constructor assigns instance.
    static BuiltInFunctionIndex() =>
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Vallavan.Syntax.StartupCode.BuiltInFunctionRegistry).TypeHandle);

    public static void EnsureInitialized()
    {
        // Forces the lazy build now, so its cost is paid here and not on the first lookup.
        var _ = instance.Value;
    }
}
