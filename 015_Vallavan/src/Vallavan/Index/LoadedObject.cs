/*
 * Represents the outcome of loading one object as a closed three-case union. Source carries a
 * descriptor with its loaded text, Unsupported carries only a descriptor, and Failed carries a
 * LoadError. Callers build values through NewSource, NewUnsupported and NewFailed, then branch on
 * the Is properties or on Tag, whose numbers 0, 1 and 2 also drive the equality and hashing code.
 * Equality and hashing are structural: two values match only when they are the same case and their
 * payloads match field by field, with nested comparison handed to ObjectDescriptor and LoadError.
 * Nested proxy classes expose each case's hidden fields in the debugger.
 */
using System;
using System.Collections;
using System.Collections.Immutable;
using Vallavan.Syntax;

namespace Vallavan.Index;

/// <summary>
/// Abstract base of the union; values cannot change once built because every field on every case is
/// readonly.
/// </summary>
[Serializable]
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
[Microsoft.FSharp.Core.RequireQualifiedAccess]
[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
public abstract class LoadedObject : IEquatable<LoadedObject>, IStructuralEquatable
{
    /// <summary>
    /// The constructor is internal so code outside this assembly cannot add cases. Tag, GetHashCode
    /// and both typed Equals overloads assume the only subclasses are Source, Unsupported and
    /// Failed. Tag would report any other subclass as 0, and hashing or equality on it would throw
    /// InvalidCastException in the default branch.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LoadedObject))]
    [System.Diagnostics.DebuggerNonUserCode]
    internal LoadedObject()
    {
    }

    /// <summary>
    /// Factory for case 0; both arguments are stored as given with no null check, so a null text is
    /// accepted, hashes as 0 and equals only another null text.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
    [System.Diagnostics.DebuggerNonUserCode]
    public static LoadedObject NewSource(Vallavan.Syntax.ObjectDescriptor _descriptor, string _source)
    {
        return new LoadedObject.Source(_descriptor, _source);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsSource
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this is LoadedObject.Source;
        }
    }

    /// <summary>
    /// Factory for case 1; an Unsupported value's equality and hash depend on its descriptor alone.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    [System.Diagnostics.DebuggerNonUserCode]
    public static LoadedObject NewUnsupported(Vallavan.Syntax.ObjectDescriptor _descriptor)
    {
        return new LoadedObject.Unsupported(_descriptor);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsUnsupported
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this is LoadedObject.Unsupported;
        }
    }

    /// <summary>
    /// Factory for case 2; the LoadError is the whole payload, so two Failed values are equal
    /// exactly when their errors are equal.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
    [System.Diagnostics.DebuggerNonUserCode]
    public static LoadedObject NewFailed(LoadError item)
    {
        return new LoadedObject.Failed(item);
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public bool IsFailed
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this is LoadedObject.Failed;
        }
    }

    /// <summary>
    /// Case number used to tell cases apart: Failed is tested first, then Unsupported, and anything
    /// else falls through to 0, so Source is identified by elimination rather than by its own type
    /// test.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    public int Tag
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            int r;
            if (this is LoadedObject.Failed)
            {
                r = 2;
            }
            else
                if (this is LoadedObject.Unsupported)
            {
                r = 1;
            }
            else
            {
                r = 0;
            }

            return r;
        }
    }

    /// <summary>
    /// Debugger display text, formatted through the F# printf machinery with the %+0.8A specifier;
    /// the DebuggerDisplay attributes on the base class and on every case call it by name.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    [System.Diagnostics.DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<LoadedObject, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<LoadedObject, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// Formats with %+A, which prints the case name together with its fields in structured form.
    /// </summary>
    public override string ToString()
    {
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<LoadedObject, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<LoadedObject, string>, Microsoft.FSharp.Core.Unit, string, string, LoadedObject>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Mixes a per-case seed equal to the Tag value with each field's hash, one step at a time, as
    /// hash = C + (field + (hash &lt;&lt; 6) + (hash &gt;&gt; 2)), where C is the fixed constant
    /// shown. The seed makes it likely that, for example, Source and Unsupported values with the
    /// same descriptor hash differently.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            int hash = 0;
            switch (this)
            {
                case LoadedObject.Source sourceCase:
                    hash = 0;
                    // Source hashes its text first and its descriptor second, so the text hash is
                    // shifted into the descriptor step; a null text contributes 0 instead of
                    // throwing.
                    hash = (-1640531527) + ((sourceCase._source == null ? 0 : sourceCase._source.GetHashCode()) + ((hash << 6) + (hash >> 2)));
                    // The comparer-taking overload is used so the same comparer reaches nested
                    // structures inside the descriptor.
                    hash = (-1640531527) + (sourceCase._descriptor.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    return hash;

                case LoadedObject.Unsupported unsupportedCase:
                    hash = 1;
                    // Worked value: seed 1 gives (1 << 6) + (1 >> 2) = 64 + 0, so an Unsupported
                    // value hashes to C + descriptorHash + 64.
                    hash = (-1640531527) + (unsupportedCase._descriptor.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    return hash;

                default:
                    {
                        LoadedObject.Failed failedCase = (LoadedObject.Failed) this;
                        // Seed 2 gives (2 << 6) + (2 >> 2) = 128 + 0, so a Failed value hashes to
                        // C + errorHash + 128.
                        hash = 2;
                        hash = (-1640531527) + (failedCase.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                        return hash;
                    }
            }
        }
        else
            return 0;
    }

    /// <summary>
    /// The parameterless hash routes through the comparer overload with the F# generic equality
    /// comparer, so both hashing paths share one formula.
    /// </summary>
    public sealed override int GetHashCode()
    {
        return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Comparer-aware equality: both tags are computed inline and compared first, which is what
    /// makes the later casts of obj to this value's case valid. Values of different cases return
    /// false without any field being read.
    /// </summary>
    public bool Equals(LoadedObject obj, IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if ((this is LoadedObject.Failed ? 2 : this is LoadedObject.Unsupported ? 1 : 0) == (obj is LoadedObject.Failed ? 2 : obj is LoadedObject.Unsupported ? 1 : 0))
                {
                    switch (this)
                    {
                        case LoadedObject.Source _:
                            LoadedObject.Source thisSource = (LoadedObject.Source) this;
                            LoadedObject.Source otherSource = (LoadedObject.Source) obj;
                            Vallavan.Syntax.ObjectDescriptor descriptor = thisSource._descriptor;
                            // Descriptors are compared before the text. string.Equals is ordinal
                            // and treats two null texts as equal.
                            return descriptor.Equals(otherSource._descriptor, comp) ? string.Equals(thisSource._source, otherSource._source) : false;

                        case LoadedObject.Unsupported _:
                            LoadedObject.Unsupported thisUnsupported = (LoadedObject.Unsupported) this;
                            LoadedObject.Unsupported otherUnsupported = (LoadedObject.Unsupported) obj;
                            return thisUnsupported._descriptor.Equals(otherUnsupported._descriptor, comp);

                        default:
                            {
                                LoadedObject.Failed thisFailed = (LoadedObject.Failed) this;
                                LoadedObject.Failed otherFailed = (LoadedObject.Failed) obj;
                                LoadError item = thisFailed.item;
                                return item.Equals(otherFailed.item, comp);
                            }
                    }
                }
                else
                    return false;
            }
            else
                return false;
        }
        else
            return obj == null;
    }

    /// <summary>
    /// Returns false for null or for any object that is not a LoadedObject, and otherwise defers to
    /// the comparer-free typed overload.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        LoadedObject other = obj as LoadedObject;
        if (other != null)
            return this.Equals(other);
        else
            return false;
    }

    /// <summary>
    /// Same as Equals(object), except that the supplied comparer is kept for the nested fields.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        LoadedObject other = obj as LoadedObject;
        if (other != null)
            return this.Equals(other, comp);
        else
            return false;
    }

    /// <summary>
    /// Comparer-free counterpart of the overload above, with the same tag check and field order;
    /// nested fields use their own Equals(T) instead of a comparer.
    /// </summary>
    public bool Equals(LoadedObject obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if ((this is LoadedObject.Failed ? 2 : this is LoadedObject.Unsupported ? 1 : 0) == (obj is LoadedObject.Failed ? 2 : obj is LoadedObject.Unsupported ? 1 : 0))
                {
                    switch (this)
                    {
                        case LoadedObject.Source _:
                            LoadedObject.Source thisSource = (LoadedObject.Source) this;
                            LoadedObject.Source otherSource = (LoadedObject.Source) obj;
                            return thisSource._descriptor.Equals(otherSource._descriptor) ? string.Equals(thisSource._source, otherSource._source) : false;

                        case LoadedObject.Unsupported _:
                            LoadedObject.Unsupported thisUnsupported = (LoadedObject.Unsupported) this;
                            LoadedObject.Unsupported otherUnsupported = (LoadedObject.Unsupported) obj;
                            return thisUnsupported._descriptor.Equals(otherUnsupported._descriptor);

                        default:
                            {
                                LoadedObject.Failed thisFailed = (LoadedObject.Failed) this;
                                LoadedObject.Failed otherFailed = (LoadedObject.Failed) obj;
                                LoadError item = thisFailed.item;
                                return item.Equals(otherFailed.item);
                            }
                    }
                }
                else
                    return false;
            }
            else
                return false;
        }
        else
            return obj == null;
    }

    /// <summary>
    /// Case 0: a described object together with its loaded text. Its backing fields are hidden from
    /// the debugger and are shown through SourceDebugTypeProxy instead.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [System.Diagnostics.DebuggerTypeProxy(typeof(LoadedObject.SourceDebugTypeProxy))]
    [System.Runtime.CompilerServices.SpecialName]
    public class Source : LoadedObject
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly Vallavan.Syntax.ObjectDescriptor _descriptor;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly string _source;

        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LoadedObject))]
        [System.Diagnostics.DebuggerNonUserCode]
        internal Source(Vallavan.Syntax.ObjectDescriptor _descriptor, string _source) : base()
        {
            this._descriptor = _descriptor;
            this._source = _source;
        }

        /// <summary>
        /// The accessors return the stored references directly; the fields are readonly, so a
        /// Source value never changes after construction.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public Vallavan.Syntax.ObjectDescriptor descriptor
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._descriptor;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 1)]
        [System.Diagnostics.DebuggerNonUserCode]
        public string source
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._source;
            }
        }
    }

    /// <summary>
    /// Case 1: an object known only by its descriptor, holding no text and no error.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [System.Diagnostics.DebuggerTypeProxy(typeof(LoadedObject.UnsupportedDebugTypeProxy))]
    [System.Runtime.CompilerServices.SpecialName]
    public class Unsupported : LoadedObject
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly Vallavan.Syntax.ObjectDescriptor _descriptor;

        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LoadedObject))]
        [System.Diagnostics.DebuggerNonUserCode]
        internal Unsupported(Vallavan.Syntax.ObjectDescriptor _descriptor) : base()
        {
            this._descriptor = _descriptor;
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public Vallavan.Syntax.ObjectDescriptor descriptor
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._descriptor;
            }
        }
    }

    /// <summary>
    /// Case 2: wraps the LoadError for an object that could not be loaded, and exposes that single
    /// field as Item.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [System.Diagnostics.DebuggerTypeProxy(typeof(LoadedObject.FailedDebugTypeProxy))]
    [System.Runtime.CompilerServices.SpecialName]
    public class Failed : LoadedObject
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly LoadError item;

        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LoadedObject))]
        [System.Diagnostics.DebuggerNonUserCode]
        internal Failed(LoadError item) : base()
        {
            this.item = item;
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public LoadError Item
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.item;
            }
        }
    }

    /// <summary>
    /// Debugger view for Source, registered through DebuggerTypeProxy; it keeps the instance it was
    /// built for and reads that case's internal fields directly.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class SourceDebugTypeProxy
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal LoadedObject.Source _obj;

        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LoadedObject))]
        [System.Diagnostics.DebuggerNonUserCode]
        public SourceDebugTypeProxy(LoadedObject.Source obj)
        {
            _obj = obj;
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public Vallavan.Syntax.ObjectDescriptor descriptor
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._obj._descriptor;
            }
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 1)]
        [System.Diagnostics.DebuggerNonUserCode]
        public string source
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._obj._source;
            }
        }
    }

    /// <summary>
    /// Debugger view for Unsupported, which shows only the descriptor.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class UnsupportedDebugTypeProxy
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal LoadedObject.Unsupported _obj;

        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LoadedObject))]
        [System.Diagnostics.DebuggerNonUserCode]
        public UnsupportedDebugTypeProxy(LoadedObject.Unsupported obj)
        {
            _obj = obj;
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public Vallavan.Syntax.ObjectDescriptor descriptor
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._obj._descriptor;
            }
        }
    }

    /// <summary>
    /// Debugger view for Failed, which shows the wrapped LoadError as Item.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal class FailedDebugTypeProxy
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal LoadedObject.Failed _obj;

        [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(LoadedObject))]
        [System.Diagnostics.DebuggerNonUserCode]
        public FailedDebugTypeProxy(LoadedObject.Failed obj)
        {
            _obj = obj;
        }

        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
        [System.Diagnostics.DebuggerNonUserCode]
        public LoadError Item
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._obj.item;
            }
        }
    }
}
