/*
 * Models a procedure declaration in the syntax tree as a closed choice of three cases, laid out
 * the way FSharp.Core expects of an F# union, so FSharp.Core reflection and %A formatting treat it
 * as a union with cases numbered 0 to 2. The abstract base holds the static factories, the Is*
 * tests and Tag. Nested subclasses carry each case's data: a shared empty instance, a pair of
 * declarations, and a full definition. Because the base constructor is internal, only this
 * assembly can add subclasses, so callers build values through ProcedureDeclarationEmpty,
 * NewProcedureDeclarationSequence and NewProcedureDeclaration. The case fields are readonly, and
 * three debug-view classes decide what the debugger shows when a value is expanded.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
/// <summary>
/// A declaration of a procedure.
/// </summary>
[global::System.Serializable]
[global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
[global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
[global::Microsoft.FSharp.Core.NoEqualityAttribute]
[global::Microsoft.FSharp.Core.NoComparisonAttribute]
public abstract class ProcedureDeclaration
{
    /// <summary>
    /// Internal so that only the nested case classes in this assembly can derive from the base.
    /// DynamicDependency asks the trimmer to keep the listed member kinds of ProcedureDeclaration
    /// whenever this constructor is kept, so reflection can still find them by name.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.ProcedureDeclaration))]
    internal ProcedureDeclaration() { }
    /// <summary>
    /// The one instance handed out for the empty case. It carries no data, so every use of
    /// ProcedureDeclarationEmpty shares it and no further allocation happens.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly global::Vallavan.Syntax.ProcedureDeclaration _unique_ProcedureDeclarationEmpty = new global::Vallavan.Syntax.ProcedureDeclaration._ProcedureDeclarationEmpty();
    /// <summary>
    /// New tag: <c>ProcedureDeclarationEmpty</c>
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public static global::Vallavan.Syntax.ProcedureDeclaration ProcedureDeclarationEmpty
    {
        // UnionCase 0 marks this getter as the constructor of the first case for FSharp.Core
        // reflection, which puts it ahead of the sequence (1) and definition (2) factories.
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return _unique_ProcedureDeclarationEmpty;
        }
    }
    /// <summary>
    /// Is this a <c>ProcedureDeclarationEmpty</c>?
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsProcedureDeclarationEmpty
    {
        // Decides by runtime type rather than by comparing with the shared instance, so any
        // _ProcedureDeclarationEmpty object answers true.
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return this is global::Vallavan.Syntax.ProcedureDeclaration._ProcedureDeclarationEmpty;
        }
    }
    /// <summary>
    /// New tag: <c>ProcedureDeclarationSequence</c>
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static global::Vallavan.Syntax.ProcedureDeclaration NewProcedureDeclarationSequence((global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.ProcedureDeclaration) item)
    {
        // The pair is stored as given, without checks, so either half may be null or itself
        // another sequence. For instance, declarations a, b and c can be held as Sequence((a,
        // Sequence((b, c)))), and Empty can fill a side that has nothing.
        return new global::Vallavan.Syntax.ProcedureDeclaration.ProcedureDeclarationSequence(item);
    }
    /// <summary>
    /// Is this a <c>ProcedureDeclarationSequence</c>? Returns a <c>bool</c><br></br>
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsProcedureDeclarationSequence
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            return this is global::Vallavan.Syntax.ProcedureDeclaration.ProcedureDeclarationSequence;
        }
    }
    /// <summary>
    /// New tag: <c>ProcedureDeclaration</c>
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static global::Vallavan.Syntax.ProcedureDeclaration NewProcedureDeclaration((global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Annotation>, global::Vallavan.Syntax.ProcedureScope, global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.ParameterDeclaration, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.ReturnType>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.Statement, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>) item)
    {
        // The case is named ProcedureDeclaration for reflection, but its object is a
        // ProcedureDefinition. The first element holds annotations, scope, name, parameters, an
        // optional return type and positions. The second is an optional tuple of optional variable
        // declarations, a statement and positions, which is None (null at run time) when absent.
        // The third is a further position array.
        return new global::Vallavan.Syntax.ProcedureDeclaration.ProcedureDefinition(item);
    }
    /// <summary>
    /// Is this a <c>ProcedureDeclaration</c>? Returns a <c>bool</c><br></br>
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsProcedureDeclaration
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            // Tests for ProcedureDefinition, the class that carries case ProcedureDeclaration, so
            // the property's name and the class it tests differ.
            return this is global::Vallavan.Syntax.ProcedureDeclaration.ProcedureDefinition;
        }
    }
    /// <summary>
    /// Returns the case index matching the UnionCase numbers: 0 for empty, 1 for a sequence, 2 for
    /// a definition. This lets FSharp.Core and callers switch on an int instead of testing types
    /// one by one.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    public int Tag
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        get
        {
            int
            @__match_res;
            // The case classes are sibling subclasses, so the order of the tests changes only how
            // many checks run. A definition stops at the first test, and a sequence at the second.
            if (this is global::Vallavan.Syntax.ProcedureDeclaration.ProcedureDefinition)
            {
                @__match_res = 2;
            }
            else if (this is global::Vallavan.Syntax.ProcedureDeclaration.ProcedureDeclarationSequence)
            {
                @__match_res = 1;
            }
            else
            {
                // Reached by the empty case and by any subclass that is neither a definition nor a
                // sequence, since there is no separate check for _ProcedureDeclarationEmpty.
                @__match_res = 0;
            }
            return @__match_res;
        }
    }
    /// <summary>
    /// Called through the DebuggerDisplay attribute on the base and on each case class; the nq
    /// specifier there drops the quotes around the returned string.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    internal object __DebugDisplay()
    {
        // Uses F# structured %A formatting with the + and 0 flags and a precision of 8, giving the
        // debugger window the same kind of text as ToString.
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<global::Vallavan.Syntax.ProcedureDeclaration, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<global::Vallavan.Syntax.ProcedureDeclaration, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
    }
    /// <summary>
    /// Formats the whole value with %+A through FSharp.Core's union printing, which reads the
    /// mapping attributes in this file, so nested declarations inside sequences are printed as
    /// well.
    /// </summary>
    public override string ToString()
    {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<global::Vallavan.Syntax.ProcedureDeclaration, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<global::Vallavan.Syntax.ProcedureDeclaration, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.Syntax.ProcedureDeclaration>("%+A")).Invoke(this);
    }
    /// <summary>
    /// Is this a <c>ProcedureDeclarationEmpty</c>? Returns a <c>bool</c><br></br>
    /// </summary>
    public bool IsEmpty
    {
        // Gives the same answer as IsProcedureDeclarationEmpty, by the same runtime type test.
        get
        {
            if (this is global::Vallavan.Syntax.ProcedureDeclaration._ProcedureDeclarationEmpty)
            {
                return true;
            }
            return false;
        }
    }
    /// <summary>
    /// Empty case: it has no fields and its debug view exposes none, so the debugger shows only the
    /// DebuggerDisplay text.
    /// </summary>
    [global::System.Serializable]
    [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::Vallavan.Syntax.ProcedureDeclaration.EmptyDebugView))]
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class _ProcedureDeclarationEmpty : global::Vallavan.Syntax.ProcedureDeclaration
    {
        /// <summary>
        /// Internal so that outside code reaches the empty case only through the shared
        /// ProcedureDeclarationEmpty instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |  global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.ProcedureDeclaration))]
        internal _ProcedureDeclarationEmpty() { }
    }
    /// <summary>
    /// Sequence case: joins two declarations, each of which may be of any case, which lets
    /// declarations nest into a tree of any depth.
    /// </summary>
    [global::System.Serializable]
    [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::Vallavan.Syntax.ProcedureDeclaration.SequenceDebugView))]
    [global::System.Runtime.CompilerServices.SpecialName]
    public class ProcedureDeclarationSequence : global::Vallavan.Syntax.ProcedureDeclaration
    {
        /// <summary>
        /// Set once in the constructor. Hidden from the debugger because Item and SequenceDebugView
        /// already show the same value.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly (global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.ProcedureDeclaration)
        item;
        /// <summary>
        /// Outside the assembly this is reached only through NewProcedureDeclarationSequence. The
        /// value tuple is copied in, so later changes to the caller's tuple variable don't reach
        /// it, though the two declarations are shared references.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |  global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.ProcedureDeclaration))]
        internal ProcedureDeclarationSequence((global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.ProcedureDeclaration)
        item) { this.item = item; }
        /// <summary>
        /// Field(1, 0) marks Item as field 0 of case 1, which is where FSharp.Core reflection reads
        /// the pair from.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public (global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.ProcedureDeclaration)
        Item
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            get
            {
                return this.item;
            }
        }
    }

    // C# cannot name a nested class as its union, so FSharp.Core, finding no class of the case's name,
    // reads the fields of case ProcedureDeclaration from the union type.
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
    internal (global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Annotation>, global::Vallavan.Syntax.ProcedureScope, global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.ParameterDeclaration, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.ReturnType>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.Statement, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>) ProcedureDeclarationItem => ((ProcedureDefinition)this).Item;

    /// <summary>
    /// Definition case, returned by NewProcedureDeclaration. Its class name differs from the case
    /// name, which is why the base type also exposes ProcedureDeclarationItem with the same field
    /// mapping.
    /// </summary>
    [global::System.Serializable]
    [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(global::Vallavan.Syntax.ProcedureDeclaration.DefinitionDebugView))]
    [global::System.Runtime.CompilerServices.SpecialName]
    public class ProcedureDefinition : global::Vallavan.Syntax.ProcedureDeclaration
    {
        /// <summary>
        /// Readonly and set only by the constructor; hidden from the debugger because Item and
        /// DefinitionDebugView present it.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly (global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Annotation>, global::Vallavan.Syntax.ProcedureScope, global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.ParameterDeclaration, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.ReturnType>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.Statement, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>)
        item;
        /// <summary>
        /// Keeps the three-part value tuple as passed. No part is checked, so a null list,
        /// identifier or statement is stored as is and surfaces only when a reader touches it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |  global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.ProcedureDeclaration))]
        internal ProcedureDefinition((global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Annotation>, global::Vallavan.Syntax.ProcedureScope, global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.ParameterDeclaration, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.ReturnType>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.Statement, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>)
        item) { this.item = item; }
        /// <summary>
        /// Field(2, 0) maps this property to field 0 of case 2, the same mapping that
        /// ProcedureDeclarationItem carries on the base type.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public (global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Annotation>, global::Vallavan.Syntax.ProcedureScope, global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.ParameterDeclaration, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.ReturnType>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.Statement, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>)
        Item
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            get
            {
                return this.item;
            }
        }
    }
    /// <summary>
    /// Debugger proxy for the empty case. With no public members, it leaves the expanded view
    /// blank.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class EmptyDebugView
    {
        /// <summary>
        /// Holds the inspected object so the proxy has a constructor of the shape the debugger
        /// calls, even though nothing reads it.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::Vallavan.Syntax.ProcedureDeclaration._ProcedureDeclarationEmpty
        _obj;
        /// <summary>
        /// The debugger passes in the object being shown. DynamicDependency keeps
        /// ProcedureDeclaration's members for the trimmer, as the other constructors do.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |  global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.ProcedureDeclaration))]
        public EmptyDebugView(global::Vallavan.Syntax.ProcedureDeclaration._ProcedureDeclarationEmpty
        obj) { _obj = obj; }
    }
    /// <summary>
    /// Debugger proxy for the sequence case. It exposes just Item, so the expanded view shows the
    /// pair of declarations.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class SequenceDebugView
    {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::Vallavan.Syntax.ProcedureDeclaration.ProcedureDeclarationSequence
        _obj;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |  global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.ProcedureDeclaration))]
        public SequenceDebugView(global::Vallavan.Syntax.ProcedureDeclaration.ProcedureDeclarationSequence
        obj) { _obj = obj; }
        /// <summary>
        /// Carries the same Field(1, 0) mapping as ProcedureDeclarationSequence.Item, so the
        /// debugger and reflection agree on what the case holds.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public (global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.ProcedureDeclaration)
        Item
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            get
            {
                // Reads the internal field directly, which works because both classes are nested
                // in ProcedureDeclaration in the same assembly.
                return _obj.item;
            }
        }
    }
    /// <summary>
    /// Debugger proxy for the definition case, showing the three-part value tuple as Item.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class DefinitionDebugView
    {
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::Vallavan.Syntax.ProcedureDeclaration.ProcedureDefinition
        _obj;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties |  global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.ProcedureDeclaration))]
        public DefinitionDebugView(global::Vallavan.Syntax.ProcedureDeclaration.ProcedureDefinition
        obj) { _obj = obj; }
        /// <summary>
        /// Mirrors ProcedureDefinition.Item, including its Field(2, 0) mapping, so the debugger's
        /// expanded view matches what reflection reports.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public (global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Annotation>, global::Vallavan.Syntax.ProcedureScope, global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.ParameterDeclaration, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.ReturnType>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.Statement, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>)
        Item
        {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            get
            {
                // Returns the same tuple the case object holds; being a value tuple, it is copied
                // out, while the lists, arrays and nodes inside stay shared.
                return _obj.item;
            }
        }
    }
}
}
