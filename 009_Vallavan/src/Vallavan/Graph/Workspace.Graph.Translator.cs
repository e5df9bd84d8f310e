/*
 * Defines the progress messages a workspace code-graph translator reports, as a closed F#-style
 * union of three cases: a phase change carrying a WorkspaceCodeGraphTranslatorPhase, and two
 * counters carrying a Vallavan.Basis.ProgressIndex, one for syntax and one for name resolution.
 * Callers build values only through the static New… factories, since every constructor is
 * internal, and tell the cases apart with the Is… properties, the Tag number or a type test on the
 * nested classes. Equality and hashing first compare the case (the Tag) and then the single
 * payload, so two messages match only when both the case and the payload match. The debug-view
 * classes and __DebugDisplay shape how values appear in a debugger.
 */
namespace Vallavan.Graph;

using System;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.LanguagePrimitives;

/// <summary>
/// The FSharp.Core attributes mark this abstract base as an F# sum type whose cases are the nested
/// subclasses; RequireQualifiedAccess means F# code must name cases through the type. Both
/// IEquatable and IStructuralEquatable are implemented so that plain .NET and F# structural
/// comparers agree.
/// </summary>
[global::System.Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[global::Microsoft.FSharp.Core.RequireQualifiedAccess]
[global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
public abstract class WorkspaceCodeGraphTranslatorProgress : global::System.IEquatable<WorkspaceCodeGraphTranslatorProgress>, global::System.Collections.IStructuralEquatable
{
    /// <summary>
    /// Case with tag 0, raised when the translator moves to another phase; its only field is the
    /// new phase.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [global::System.Diagnostics.DebuggerTypeProxy(typeof(WorkspaceCodeGraphTranslatorProgress.PhaseChangedDebugView))]
    [global::System.Serializable]
    public class PhaseChanged : WorkspaceCodeGraphTranslatorProgress
    {
        /// <summary>
        /// Hidden from the debugger so the public Item property, or the debug view, shows the value
        /// once instead of twice.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly WorkspaceCodeGraphTranslatorPhase item;
        /// <summary>
        /// DynamicDependency asks the .NET trimmer to keep the base type's fields and properties
        /// whenever this constructor survives, so reflection-based formatting such as %A still
        /// finds them.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Graph.WorkspaceCodeGraphTranslatorProgress))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal PhaseChanged(WorkspaceCodeGraphTranslatorPhase item)
        {
            this.item = item;
        }
        /// <summary>
        /// CompilationMapping(Field, 0, 0) tells F# this is field 0 of case 0, which is how F#
        /// pattern matching and printing find the payload.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public WorkspaceCodeGraphTranslatorPhase Item
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return item;
            }
        }
    }

    /// <summary>
    /// Case with tag 1, reporting how far syntax translation has advanced as a ProgressIndex.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [global::System.Diagnostics.DebuggerTypeProxy(typeof(WorkspaceCodeGraphTranslatorProgress.SyntaxTranslatedDebugView))]
    [global::System.Serializable]
    public class SyntaxTranslated : WorkspaceCodeGraphTranslatorProgress
    {
        /// <summary>
        /// Read directly by Equals and GetHashCode in the base class, which is why it is internal
        /// rather than private.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::Vallavan.Basis.ProgressIndex item;
        /// <summary>
        /// Internal so code outside the assembly must go through NewSyntaxTranslated.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Graph.WorkspaceCodeGraphTranslatorProgress))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal SyntaxTranslated(global::Vallavan.Basis.ProgressIndex item)
        {
            this.item = item;
        }
        /// <summary>
        /// Marks field 0 of case 1 for F# tooling; the case index must stay in line with the Tag
        /// value 1 and the index passed to UnionCase on NewSyntaxTranslated.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public global::Vallavan.Basis.ProgressIndex Item
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return item;
            }
        }
    }

    /// <summary>
    /// Case with tag 2, reporting name-resolution progress; it has the same payload type as
    /// SyntaxTranslated, so only the case itself separates the two kinds of counter.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [global::System.Diagnostics.DebuggerTypeProxy(typeof(WorkspaceCodeGraphTranslatorProgress.NameResolutionTranslatedDebugView))]
    [global::System.Serializable]
    public class NameResolutionTranslated : WorkspaceCodeGraphTranslatorProgress
    {
        /// <summary>
        /// Like the other payload fields, it is readonly, so a message cannot change after it is
        /// built and its hash stays stable.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::Vallavan.Basis.ProgressIndex item;
        /// <summary>
        /// Internal, with the same trimming hint as the other case constructors.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Graph.WorkspaceCodeGraphTranslatorProgress))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal NameResolutionTranslated(global::Vallavan.Basis.ProgressIndex item)
        {
            this.item = item;
        }
        /// <summary>
        /// Field 0 of case 2; the index 2 here, the Tag value and the UnionCase index on
        /// NewNameResolutionTranslated must all agree.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public global::Vallavan.Basis.ProgressIndex Item
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return item;
            }
        }
    }

    /// <summary>
    /// Factory for case 0; UnionCase(0) links it to the case so F# code sees it as the PhaseChanged
    /// constructor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static WorkspaceCodeGraphTranslatorProgress NewPhaseChanged(WorkspaceCodeGraphTranslatorPhase item)
    {
        return new WorkspaceCodeGraphTranslatorProgress.PhaseChanged(item);
    }

    /// <summary>
    /// Type test only; it reads no payload and never throws.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool IsPhaseChanged
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this is WorkspaceCodeGraphTranslatorProgress.PhaseChanged;
        }
    }

    /// <summary>
    /// Factory for case 1; the ProgressIndex is stored as given, with no range check.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static WorkspaceCodeGraphTranslatorProgress NewSyntaxTranslated(global::Vallavan.Basis.ProgressIndex item)
    {
        return new WorkspaceCodeGraphTranslatorProgress.SyntaxTranslated(item);
    }

    /// <summary>
    /// True only for SyntaxTranslated instances, including any further subclass of that nested
    /// type.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool IsSyntaxTranslated
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this is WorkspaceCodeGraphTranslatorProgress.SyntaxTranslated;
        }
    }

    /// <summary>
    /// Factory for case 2, the only public way to make a NameResolutionTranslated value.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
    public static WorkspaceCodeGraphTranslatorProgress NewNameResolutionTranslated(global::Vallavan.Basis.ProgressIndex item)
    {
        return new WorkspaceCodeGraphTranslatorProgress.NameResolutionTranslated(item);
    }

    /// <summary>
    /// Same type-test pattern as the other Is… properties.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool IsNameResolutionTranslated
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this is WorkspaceCodeGraphTranslatorProgress.NameResolutionTranslated;
        }
    }

    /// <summary>
    /// Case number used by equality and by F# matching: 0 for PhaseChanged, 1 for SyntaxTranslated,
    /// 2 for NameResolutionTranslated.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public int Tag
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            // Tests case 2, then case 1, and gives 0 to everything else, so any value that is
            // neither of the first two is counted as PhaseChanged.
            return this is WorkspaceCodeGraphTranslatorProgress.NameResolutionTranslated ? 2 : this is WorkspaceCodeGraphTranslatorProgress.SyntaxTranslated ? 1 : 0;
        }
    }

    /// <summary>
    /// Structural equality that passes the caller's comparer down to the payload, so F# structural
    /// comparison also reaches nested values.
    /// </summary>
    public bool Equals(WorkspaceCodeGraphTranslatorProgress obj, global::System.Collections.IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                // Tags are worked out the same way as the Tag property; for example,
                // SyntaxTranslated compared with NameResolutionTranslated gives 1 and 2 and
                // returns false without looking at either payload.
                int num = this is WorkspaceCodeGraphTranslatorProgress.NameResolutionTranslated ? 2 : this is WorkspaceCodeGraphTranslatorProgress.SyntaxTranslated ? 1 : 0;
                int num2 = obj is WorkspaceCodeGraphTranslatorProgress.NameResolutionTranslated ? 2 : obj is WorkspaceCodeGraphTranslatorProgress.SyntaxTranslated ? 1 : 0;
                if (num == num2)
                {
                    // Equal tags make the cast of obj below succeed, since both values belong to
                    // the same nested class.
                    if (this is WorkspaceCodeGraphTranslatorProgress.SyntaxTranslated)
                    {
                        WorkspaceCodeGraphTranslatorProgress.SyntaxTranslated syntaxTranslated = (WorkspaceCodeGraphTranslatorProgress.SyntaxTranslated)this;
                        WorkspaceCodeGraphTranslatorProgress.SyntaxTranslated syntaxTranslated2 = (WorkspaceCodeGraphTranslatorProgress.SyntaxTranslated)obj;
                        // The payload is boxed to reach ProgressIndex's IStructuralEquatable-style
                        // Equals(object, comparer) overload.
                        return syntaxTranslated.item.Equals((object)syntaxTranslated2.item, comp);
                    }
                    if (this is WorkspaceCodeGraphTranslatorProgress.NameResolutionTranslated)
                    {
                        WorkspaceCodeGraphTranslatorProgress.NameResolutionTranslated nameResolutionTranslated = (WorkspaceCodeGraphTranslatorProgress.NameResolutionTranslated)this;
                        WorkspaceCodeGraphTranslatorProgress.NameResolutionTranslated nameResolutionTranslated2 = (WorkspaceCodeGraphTranslatorProgress.NameResolutionTranslated)obj;
                        return nameResolutionTranslated.item.Equals((object)nameResolutionTranslated2.item, comp);
                    }
                    // Reached only when the tag is 0, so both values are taken to be PhaseChanged.
                    WorkspaceCodeGraphTranslatorProgress.PhaseChanged phaseChanged = (WorkspaceCodeGraphTranslatorProgress.PhaseChanged)this;
                    WorkspaceCodeGraphTranslatorProgress.PhaseChanged phaseChanged2 = (WorkspaceCodeGraphTranslatorProgress.PhaseChanged)obj;
                    return phaseChanged.item.Equals(phaseChanged2.item, comp);
                }

                return false;
            }

            // A null argument never equals a real instance.
            return false;
        }

        return obj == null;
    }

    /// <summary>
    /// Non-generic entry point for IStructuralEquatable; any object that is not a
    /// WorkspaceCodeGraphTranslatorProgress, null included, gives false.
    /// </summary>
    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
    {
        return obj is WorkspaceCodeGraphTranslatorProgress && Equals(obj as WorkspaceCodeGraphTranslatorProgress, comp);
    }

    /// <summary>
    /// Typed equality used by IEquatable and by Equals(object); same steps as the comparer overload
    /// but calls each payload's own Equals.
    /// </summary>
    public bool Equals(WorkspaceCodeGraphTranslatorProgress obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int num = this is WorkspaceCodeGraphTranslatorProgress.NameResolutionTranslated ? 2 : this is WorkspaceCodeGraphTranslatorProgress.SyntaxTranslated ? 1 : 0;
                int num2 = obj is WorkspaceCodeGraphTranslatorProgress.NameResolutionTranslated ? 2 : obj is WorkspaceCodeGraphTranslatorProgress.SyntaxTranslated ? 1 : 0;
                if (num == num2)
                {
                    if (this is WorkspaceCodeGraphTranslatorProgress.SyntaxTranslated)
                    {
                        WorkspaceCodeGraphTranslatorProgress.SyntaxTranslated syntaxTranslated = (WorkspaceCodeGraphTranslatorProgress.SyntaxTranslated)this;
                        WorkspaceCodeGraphTranslatorProgress.SyntaxTranslated syntaxTranslated2 = (WorkspaceCodeGraphTranslatorProgress.SyntaxTranslated)obj;
                        // Two SyntaxTranslated values are equal when their ProgressIndex values
                        // are equal.
                        return syntaxTranslated.item.Equals(syntaxTranslated2.item);
                    }
                    if (this is WorkspaceCodeGraphTranslatorProgress.NameResolutionTranslated)
                    {
                        WorkspaceCodeGraphTranslatorProgress.NameResolutionTranslated nameResolutionTranslated = (WorkspaceCodeGraphTranslatorProgress.NameResolutionTranslated)this;
                        WorkspaceCodeGraphTranslatorProgress.NameResolutionTranslated nameResolutionTranslated2 = (WorkspaceCodeGraphTranslatorProgress.NameResolutionTranslated)obj;
                        return nameResolutionTranslated.item.Equals(nameResolutionTranslated2.item);
                    }
                    WorkspaceCodeGraphTranslatorProgress.PhaseChanged phaseChanged = (WorkspaceCodeGraphTranslatorProgress.PhaseChanged)this;
                    WorkspaceCodeGraphTranslatorProgress.PhaseChanged phaseChanged2 = (WorkspaceCodeGraphTranslatorProgress.PhaseChanged)obj;
                    // Phase payloads are compared with their own typed Equals.
                    return phaseChanged.item.Equals(phaseChanged2.item);
                }

                return false;
            }

            return false;
        }

        return obj == null;
    }

    /// <summary>
    /// Sealed so no case can override equality apart from GetHashCode, keeping the two consistent
    /// for dictionaries and sets.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        return obj is WorkspaceCodeGraphTranslatorProgress && Equals(obj as WorkspaceCodeGraphTranslatorProgress);
    }

    /// <summary>
    /// The hash is the constant -1640531527 plus the payload hash plus (tag &lt;&lt; 6) + (tag
    /// &gt;&gt; 2); for tag 1 that adds 64 + 0 = 64, for tag 2 it adds 128 + 0 = 128 and for tag 0
    /// it adds nothing. So a SyntaxTranslated and a NameResolutionTranslated with the same
    /// ProgressIndex hash 64 apart.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
        if (this != null)
        {
            if (this is WorkspaceCodeGraphTranslatorProgress.SyntaxTranslated syntaxTranslated)
            {
                // Int arithmetic here is unchecked by default, so a large payload hash wraps
                // around instead of throwing.
                return -1640531527 + (syntaxTranslated.item.GetHashCode(comp) + ((1 << 6) + (1 >> 2)));
            }
            if (this is WorkspaceCodeGraphTranslatorProgress.NameResolutionTranslated nameResolutionTranslated)
            {
                return -1640531527 + (nameResolutionTranslated.item.GetHashCode(comp) + ((2 << 6) + (2 >> 2)));
            }

            WorkspaceCodeGraphTranslatorProgress.PhaseChanged phaseChanged = (WorkspaceCodeGraphTranslatorProgress.PhaseChanged)this;
            // The tag 0 term is 0, so a PhaseChanged hash is just the constant plus the phase's
            // hash.
            return -1640531527 + (phaseChanged.item.GetHashCode(comp) + ((0 << 6) + (0 >> 2)));
        }

        // Matches the null handling in Equals.
        return 0;
    }

    /// <summary>
    /// Uses F#'s generic equality comparer so plain .NET hashing gives the same result as
    /// structural hashing under that comparer, matching Equals.
    /// </summary>
    public sealed override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Formats with the F# printf %+A pattern, the structured form F# uses for union values.
    /// </summary>
    public override global::System.String ToString()
    {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<WorkspaceCodeGraphTranslatorProgress, global::System.String>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<WorkspaceCodeGraphTranslatorProgress, global::System.String>, global::Microsoft.FSharp.Core.Unit, global::System.String, global::System.String, WorkspaceCodeGraphTranslatorProgress>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Called by the DebuggerDisplay attributes on the base and on each case, with the format
    /// string %+0.8A instead of the one ToString uses.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal global::System.Object __DebugDisplay()
    {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<WorkspaceCodeGraphTranslatorProgress, global::System.String>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<WorkspaceCodeGraphTranslatorProgress, global::System.String>, global::Microsoft.FSharp.Core.Unit, global::System.String, global::System.String, global::System.String>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// The internal constructor stops types outside the assembly from adding cases; the trimming
    /// hint also keeps the nested case types.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes, typeof(WorkspaceCodeGraphTranslatorProgress))]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal WorkspaceCodeGraphTranslatorProgress()
    {
    }

    /// <summary>
    /// Debugger proxy that DebuggerTypeProxy on PhaseChanged points to; it shows the hidden payload
    /// as Item.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class PhaseChangedDebugView
    {
        /// <summary>
        /// Holds the instance under inspection; hidden so only Item appears in the debugger view.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal WorkspaceCodeGraphTranslatorProgress.PhaseChanged _obj;

        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceCodeGraphTranslatorProgress))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public PhaseChangedDebugView(WorkspaceCodeGraphTranslatorProgress.PhaseChanged obj)
        {
            _obj = obj;
        }

        /// <summary>
        /// Carries the same field mapping as PhaseChanged.Item so tools see a consistent shape.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public WorkspaceCodeGraphTranslatorPhase Item
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return _obj.item;
            }
        }
    }

    /// <summary>
    /// Debugger proxy for SyntaxTranslated, showing its ProgressIndex.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class SyntaxTranslatedDebugView
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal WorkspaceCodeGraphTranslatorProgress.SyntaxTranslated _obj;

        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceCodeGraphTranslatorProgress))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public SyntaxTranslatedDebugView(WorkspaceCodeGraphTranslatorProgress.SyntaxTranslated obj)
        {
            // Holds the inspected case value; it reads nothing until the debugger asks for Item.
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public global::Vallavan.Basis.ProgressIndex Item
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return _obj.item;
            }
        }
    }

    /// <summary>
    /// Debugger proxy for NameResolutionTranslated, built the same way as the other two.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class NameResolutionTranslatedDebugView
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal WorkspaceCodeGraphTranslatorProgress.NameResolutionTranslated _obj;

        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(WorkspaceCodeGraphTranslatorProgress))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public NameResolutionTranslatedDebugView(WorkspaceCodeGraphTranslatorProgress.NameResolutionTranslated obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public global::Vallavan.Basis.ProgressIndex Item
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                // Reads the internal field directly, which the nesting allows.
                return _obj.item;
            }
        }
    }
}
