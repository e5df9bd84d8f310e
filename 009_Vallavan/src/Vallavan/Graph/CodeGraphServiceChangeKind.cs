/*
 * Models a code graph service's lifecycle change as a closed two-case union: Stopped carries a
 * service and a boolean flag, and Started carries only a service. Callers build values only
 * through NewStopped and NewStarted, because the case constructors and the base constructor are
 * internal, and they inspect them with IsStopped, IsStarted, Tag or a type test. Equality and
 * hashing are structural: the case is compared first, then each payload field. So two Stopped
 * values for the same service are unequal when only restarting differs. Debugger display and
 * ToString both go through F# structured formatting.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Core.LanguagePrimitives;
using static Microsoft.FSharp.Core.LanguagePrimitives.HashCompare;

namespace Vallavan.Graph;

/// <summary>
/// Tag, Equals and GetHashCode treat any value that is not Started as Stopped and cast it straight
/// to Stopped. A third subclass added without updating all three would make them misreport its case
/// or throw InvalidCastException.
/// </summary>
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
[Serializable]
[CompilationMapping(SourceConstructFlags.SumType)]
[RequireQualifiedAccess]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
public abstract class CodeGraphServiceChangeKind : IEquatable<CodeGraphServiceChangeKind>, IStructuralEquatable
{
    
    [SpecialName]
    [Serializable]
    [DebuggerTypeProxy(typeof(StoppedDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Stopped : CodeGraphServiceChangeKind
    {
        
        /// <summary>
        /// This backing field is hidden from the debugger, so the service property and the debug
        /// view show the value only once.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ICodeGraphService _service;
        
        /// <summary>
        /// This is the second payload field. Equality checks it only after the services compare
        /// equal, and hashing folds it in as 1 or 0 before the service hash.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly bool _restarting;

        /// <summary>
        /// This keeps the union's fields and properties from being removed by trimming, because %A
        /// formatting reads them through reflection.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeGraphServiceChangeKind))]
        [DebuggerNonUserCode]
        internal Stopped(ICodeGraphService _service, bool _restarting)
        {
            this._service = _service;
            this._restarting = _restarting;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public ICodeGraphService service
        {
            [DebuggerNonUserCode]
            get
            {
                return _service;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
        [DebuggerNonUserCode]
        public bool restarting
        {
            [DebuggerNonUserCode]
            get
            {
                return _restarting;
            }
        }
    }

    [SpecialName]
    [Serializable]
    [DebuggerTypeProxy(typeof(StartedDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Started : CodeGraphServiceChangeKind
    {
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ICodeGraphService _service;

        /// <summary>
        /// The constructor is internal, so code outside the assembly gets Started values only from
        /// NewStarted.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeGraphServiceChangeKind))]
        [DebuggerNonUserCode]
        internal Started(ICodeGraphService _service)
        {
            this._service = _service;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public ICodeGraphService service
        {
            [DebuggerNonUserCode]
            get
            {
                return _service;
            }
        }
    }

    /// <summary>
    /// The debugger shows this proxy instead of a Stopped value, because the real backing fields
    /// are marked never browsable. It only reads them back through _obj.
    /// </summary>
    [SpecialName]
    internal class StoppedDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Stopped _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeGraphServiceChangeKind))]
        [DebuggerNonUserCode]
        public StoppedDebugView(Stopped obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public ICodeGraphService service
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj._service;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
        [DebuggerNonUserCode]
        public bool restarting
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj._restarting;
            }
        }
    }

    /// <summary>
    /// This is the Started counterpart of StoppedDebugView and exposes just the service.
    /// </summary>
    [SpecialName]
    internal class StartedDebugView
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Started _obj;

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeGraphServiceChangeKind))]
        [DebuggerNonUserCode]
        public StartedDebugView(Started obj)
        {
            _obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public ICodeGraphService service
        {
            [DebuggerNonUserCode]
            get
            {
                return _obj._service;
            }
        }
    }

    /// <summary>
    /// The constructor is internal so other assemblies cannot add cases; within this file, Stopped
    /// and Started are the only subclasses.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CodeGraphServiceChangeKind))]
    [DebuggerNonUserCode]
    internal CodeGraphServiceChangeKind()
    {
    }

    /// <summary>
    /// The arguments are stored as given, with no null check. UnionCase index 0 matches the value
    /// Tag reports for Stopped.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    [DebuggerNonUserCode]
    public static CodeGraphServiceChangeKind NewStopped(ICodeGraphService _service, bool _restarting)
    {
        return new Stopped(_service, _restarting);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsStopped
    {
        [DebuggerNonUserCode]
        get
        {
            return this is Stopped;
        }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    [DebuggerNonUserCode]
    public static CodeGraphServiceChangeKind NewStarted(ICodeGraphService _service)
    {
        return new Started(_service);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsStarted
    {
        [DebuggerNonUserCode]
        get
        {
            return this is Started;
        }
    }

    /// <summary>
    /// Tag is 1 for Started and 0 for everything else, which here means Stopped. These numbers
    /// match the UnionCase indexes on NewStarted and NewStopped and seed the hash.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        [DebuggerNonUserCode]
        get
        {
            int a;
            if (this is Started)
            {
                a = 1;
            }
            else
            {
                a = 0;
            }
            return a;
        }
    }

    [SpecialName]
    [DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
        // The DebuggerDisplay attributes on the union and both cases name this method, and it uses
        // a different format string from ToString.
        return PrintFormatToString<FSharpFunc<CodeGraphServiceChangeKind, string>>(new PrintfFormat<FSharpFunc<CodeGraphServiceChangeKind, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    public override string ToString()
    {
        return PrintFormatToString<FSharpFunc<CodeGraphServiceChangeKind, string>>(new PrintfFormat<FSharpFunc<CodeGraphServiceChangeKind, string>, Unit, string, string, CodeGraphServiceChangeKind>("%+A")).Invoke(this);
    }

    /// <summary>
    /// The hash starts from the case index and folds in each payload field as a = -1640531527 +
    /// (field + ((a &lt;&lt; 6) + (a &gt;&gt; 2))). For Started with a service hash of h: a =
    /// -1640531527 + (h + 64 + 0) = h - 1640531463.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            int a = 0;
            if (this is Stopped)
            {
                Stopped a2 = (Stopped)this;
                a = 0;
                // For Stopped with restarting true, a goes from 0 to -1640531527 + 1 =
                // -1640531526, and the service hash is folded in on top of that value.
                a = -1640531527 + ((a2._restarting ? 1 : 0) + ((a << 6) + (a >> 2)));
                a = -1640531527 + (GenericHashWithComparerIntrinsic(comp, a2._service) + ((a << 6) + (a >> 2)));
                return a;
            }
            Started a3 = (Started)this;
            a = 1;
            a = -1640531527 + (GenericHashWithComparerIntrinsic(comp, a3._service) + ((a << 6) + (a >> 2)));
            return a;
        }
        return 0;
    }

    public sealed override int GetHashCode()
    {
        // This delegates to the comparer overload, so both hash entry points share one fold.
        return GetHashCode(GenericEqualityComparer);
    }

    /// <summary>
    /// Case indexes are compared first, so the casts below only ever pair values of the same case.
    /// For Stopped, the services are compared before the flag, and the flag is checked only when
    /// the services match.
    /// </summary>
    public bool Equals(CodeGraphServiceChangeKind obj, IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int num;
                CodeGraphServiceChangeKind codeGraphServiceChangeKind = this;
                if (codeGraphServiceChangeKind is Started)
                {
                    num = 1;
                }
                else
                {
                    num = 0;
                }
                int num2;
                CodeGraphServiceChangeKind obj2 = obj;
                if (obj2 is Started)
                {
                    num2 = 1;
                }
                else
                {
                    num2 = 0;
                }
                if (num == num2)
                {
                    if (this is Stopped)
                    {
                        Stopped obj3 = (Stopped)this;
                        // This cast cannot fail here: the tags are equal and this is Stopped, so
                        // obj is Stopped too.
                        Stopped obj4 = (Stopped)(object)obj;
                        if (GenericEqualityWithComparerIntrinsic(comp, obj3._service, obj4._service))
                        {
                            return obj3._restarting == obj4._restarting;
                        }
                        return false;
                    }
                    // Started has no other payload, so service equality alone decides the result.
                    return GenericEqualityWithComparerIntrinsic(comp, ((Started)this)._service, ((Started)(object)obj)._service);
                }
                return false;
            }
            return false;
        }
        return !(obj != null);
    }

    /// <summary>
    /// Objects that are not this union, including null, compare unequal rather than throwing.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp)
    {
        if (obj is CodeGraphServiceChangeKind obj2)
        {
            return Equals(obj2, comp);
        }
        return false;
    }

    /// <summary>
    /// This has the same shape as the comparer overload but compares services with F#'s default
    /// generic equality instead of a caller-supplied comparer. IEquatable&lt;T&gt; callers and
    /// Equals(object) take this path.
    /// </summary>
    public bool Equals(CodeGraphServiceChangeKind obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                int num;
                CodeGraphServiceChangeKind codeGraphServiceChangeKind = this;
                if (codeGraphServiceChangeKind is Started)
                {
                    num = 1;
                }
                else
                {
                    num = 0;
                }
                int num2;
                CodeGraphServiceChangeKind obj2 = obj;
                if (obj2 is Started)
                {
                    num2 = 1;
                }
                else
                {
                    num2 = 0;
                }
                if (num == num2)
                {
                    if (this is Stopped)
                    {
                        Stopped obj3 = (Stopped)this;
                        Stopped obj4 = (Stopped)(object)obj;
                        if (GenericEqualityERIntrinsic(obj3._service, obj4._service))
                        {
                            return obj3._restarting == obj4._restarting;
                        }
                        return false;
                    }
                    return GenericEqualityERIntrinsic(((Started)this)._service, ((Started)(object)obj)._service);
                }
                return false;
            }
            return false;
        }
        return !(obj != null);
    }

    public sealed override bool Equals(object obj)
    {
        // The pattern test rejects null and other types before the typed overload runs.
        if (obj is CodeGraphServiceChangeKind obj2)
        {
            return Equals(obj2);
        }
        return false;
    }
}
