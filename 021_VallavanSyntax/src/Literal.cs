/*
 * Defines two immutable syntax records for a trigger declaration: Trigger carries annotations, an
 * optional publisher, an identifier, parameters, an optional return type, a body and source
 * positions, while TriggerHeader holds the same items without the body. The two types share no
 * state and never reference each other. TriggerHeader's fields line up one-to-one with Trigger's
 * fields other than the body. Both are marked as F# records without equality or comparison, so
 * they compare by reference, and both render through F# structured formatting in ToString.
 */
namespace Vallavan.Syntax;

using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Core.LanguagePrimitives;

/// <summary>
/// Serializable plus the RecordType mapping lets F# reflection treat Trigger as a record. Because
/// NoEquality and NoComparison are set and Equals is not overridden, two Triggers with identical
/// contents are still unequal under Equals.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
[NoEquality][NoComparison]
public sealed class Trigger
{
    /// <summary>
    /// The backing fields are internal and not readonly, while the public properties have no
    /// setters, so outside this assembly a Trigger cannot change once built.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]internal Microsoft.FSharp.Collections.FSharpList<Annotation> annotations;
    /// <summary>
    /// An absent publisher is FSharpOption None, which is null at runtime, so C# callers must check
    /// for it before dereferencing, for example with FSharpOption&lt;Identifier&gt;.get_IsNone.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]internal Microsoft.FSharp.Core.FSharpOption<Identifier> publisher;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]internal Identifier identifier;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]internal ParameterDeclaration parameters;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]internal Microsoft.FSharp.Core.FSharpOption<ReturnType> returnType;
    /// <summary>
    /// The body bundles optional local variable declarations, the statement and a position array of
    /// its own, kept apart from the trigger-wide positions field.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]internal System.Tuple<Microsoft.FSharp.Core.FSharpOption<VariableDeclarations>, Statement, System.Collections.Immutable.ImmutableArray<Position>> body;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]internal System.Collections.Immutable.ImmutableArray<Position> positions;

    /// <summary>
    /// The CompilationMapping field indices 0 to 6 give the record's field order for F# reflection
    /// and must stay in step with the constructor's parameter order.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Microsoft.FSharp.Collections.FSharpList<Annotation> Annotations { [DebuggerNonUserCode]get => this.annotations; }
    
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public Microsoft.FSharp.Core.FSharpOption<Identifier> Publisher { [DebuggerNonUserCode]get => this.publisher; }
    
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public Identifier Identifier { [DebuggerNonUserCode]get => this.identifier; }
    
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public ParameterDeclaration Parameters { [DebuggerNonUserCode]get => this.parameters; }
    
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public Microsoft.FSharp.Core.FSharpOption<ReturnType> ReturnType { [DebuggerNonUserCode]get => this.returnType; }
    
    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public System.Tuple<Microsoft.FSharp.Core.FSharpOption<VariableDeclarations>, Statement, System.Collections.Immutable.ImmutableArray<Position>> Body { [DebuggerNonUserCode]get => this.body; }

    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public System.Collections.Immutable.ImmutableArray<Position> Positions { [DebuggerNonUserCode]get => this.positions; }
    
    /// <summary>
    /// DynamicDependency keeps this type's fields and properties from being trimmed away, since %A
    /// formatting reads them by reflection.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Trigger))] 
    public Trigger(Microsoft.FSharp.Collections.FSharpList<Annotation> annotations, Microsoft.FSharp.Core.FSharpOption<Identifier> publisher, Identifier identifier, ParameterDeclaration parameters, Microsoft.FSharp.Core.FSharpOption<ReturnType> returnType, System.Tuple<Microsoft.FSharp.Core.FSharpOption<VariableDeclarations>, Statement, System.Collections.Immutable.ImmutableArray<Position>> body, System.Collections.Immutable.ImmutableArray<Position> positions)
    {
        // Arguments are stored exactly as passed, with no null checks and no check on a default
        // ImmutableArray.
        this.annotations = annotations;
        this.publisher = publisher;
        this.identifier = identifier;
        this.parameters = parameters;
        this.returnType = returnType;
        this.body = body;
        this.positions = positions;
    }

    /// <summary>
    /// Builds a new PrintfFormat on each call and applies it to this record, producing F#'s
    /// structured text of every field, including nested values.
    /// </summary>
    public override string ToString() => PrintFormatToString(new PrintfFormat<FSharpFunc<Trigger, string>, Unit, string, string, Trigger>("%+A")).Invoke(this);
}

/// <summary>
/// TriggerHeader mirrors Trigger minus the body: the fields at indices 0 to 4 match Trigger, and
/// positions takes index 5 here instead of 6.
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
[NoEquality][NoComparison]
public sealed class TriggerHeader
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]internal Microsoft.FSharp.Collections.FSharpList<Annotation> annotations;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]internal Microsoft.FSharp.Core.FSharpOption<Identifier> publisher;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]internal Identifier identifier;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]internal ParameterDeclaration parameters;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]internal Microsoft.FSharp.Core.FSharpOption<ReturnType> returnType;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]internal System.Collections.Immutable.ImmutableArray<Position> positions;

    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public Microsoft.FSharp.Collections.FSharpList<Annotation> Annotations { [DebuggerNonUserCode]get => this.annotations; }
    
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public Microsoft.FSharp.Core.FSharpOption<Identifier> Publisher { [DebuggerNonUserCode]get => this.publisher; }
    
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public Identifier Identifier { [DebuggerNonUserCode]get => this.identifier; }
    
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public ParameterDeclaration Parameters { [DebuggerNonUserCode]get => this.parameters; }
    
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public Microsoft.FSharp.Core.FSharpOption<ReturnType> ReturnType { [DebuggerNonUserCode]get => this.returnType; }

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public System.Collections.Immutable.ImmutableArray<Position> Positions { [DebuggerNonUserCode]get => this.positions; }
    
    /// <summary>
    /// Applies the same trimming guard as Trigger's constructor, here for TriggerHeader.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TriggerHeader))] 
    public TriggerHeader(Microsoft.FSharp.Collections.FSharpList<Annotation> annotations, Microsoft.FSharp.Core.FSharpOption<Identifier> publisher, Identifier identifier, ParameterDeclaration parameters, Microsoft.FSharp.Core.FSharpOption<ReturnType> returnType, System.Collections.Immutable.ImmutableArray<Position> positions)
    {
        // Each argument is stored unchanged; nothing links a header to a Trigger, so building one
        // from a Trigger means copying the six shared values.
        this.annotations = annotations;
        this.publisher = publisher;
        this.identifier = identifier;
        this.parameters = parameters;
        this.returnType = returnType;
        this.positions = positions;
    }

    /// <summary>
    /// Formats the header through the same %+A path as Trigger.ToString.
    /// </summary>
    public override string ToString() => PrintFormatToString(new PrintfFormat<FSharpFunc<TriggerHeader, string>, Unit, string, string, TriggerHeader>("%+A")).Invoke(this);
}
