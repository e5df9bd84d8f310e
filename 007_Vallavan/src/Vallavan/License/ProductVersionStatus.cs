/*
 * Represents the outcome of a product version check as one of four cases, identified by an integer
 * tag. Tag 0 (Unchecked) has no payload and is served from one shared static instance. Tags 1
 * (UpToDate) and 2 (OutOfDate) each carry a ProductStatus, and tag 3 (CheckError) carries the
 * Exception that stopped the check. Callers build values through the New* factories or the
 * Unchecked property, test the case with the Is* properties or Tag, and read a ProductStatus from
 * either version case through TryGetProductStatus. Nested debug-view classes show each payload in
 * the debugger.
 */
namespace Vallavan.License;

using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;

/// <summary>
/// Equality and comparison are turned off for F# callers, and Equals is not overridden, so two
/// values built from the same ProductStatus are not equal under Equals unless they are the same
/// object.
/// </summary>
[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
[global::System.Serializable]
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
[global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
[global::Microsoft.FSharp.Core.RequireQualifiedAccess]
[global::Microsoft.FSharp.Core.NoComparison]
[global::Microsoft.FSharp.Core.NoEquality]
public class ProductVersionStatus
{
    /// <summary>
    /// Tag number that identifies the case: 0 = Unchecked, 1 = UpToDate, 2 = OutOfDate, 3 =
    /// CheckError. Each Is* property and the subclass constructors rely on these exact numbers.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly int _tag;

    /// <summary>
    /// Unchecked has no data, so one instance is built once when the type is initialised and
    /// returned on every access instead of allocating a new one.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static readonly ProductVersionStatus _unique_Unchecked = new ProductVersionStatus(0);

    /// <summary>
    /// Internal, so outside code cannot create a base instance with an arbitrary tag. The nested
    /// case classes pass their fixed tag to it.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.License.ProductVersionStatus))]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal ProductVersionStatus(int _tag)
    {
        this._tag = _tag;
    }

    /// <summary>
    /// Returns the shared singleton. Because this property gives out only that one instance,
    /// reference comparison matches Unchecked values obtained from it.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public static global::Vallavan.License.ProductVersionStatus Unchecked
    {
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        [global::System.Diagnostics.DebuggerNonUserCode]
        get { return global::Vallavan.License.ProductVersionStatus._unique_Unchecked; }
    }

    /// <summary>
    /// Tests the tag, not the runtime type. It relies on the singleton having been built with tag
    /// 0.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool IsUnchecked
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.Tag == 0;
        }
    }

    /// <summary>
    /// Wraps the status without checking it, so a null ProductStatus is accepted and later returned
    /// as the payload.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
    public static global::Vallavan.License.ProductVersionStatus NewUpToDate(global::Vallavan.License.ProductStatus item)
    {
        return new global::Vallavan.License.ProductVersionStatus.UpToDate(item);
    }

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool IsUpToDate
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.Tag == 1;
        }
    }

    /// <summary>
    /// Builds the OutOfDate case with tag 2. Its payload has the same type as UpToDate's, so only
    /// the tag tells the two cases apart.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
    public static global::Vallavan.License.ProductVersionStatus NewOutOfDate(global::Vallavan.License.ProductStatus item)
    {
        return new global::Vallavan.License.ProductVersionStatus.OutOfDate(item);
    }

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool IsOutOfDate
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.Tag == 2;
        }
    }

    /// <summary>
    /// The exception is stored, not thrown. Callers receive a failed check as an ordinary value and
    /// must test IsCheckError to find it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
    public static global::Vallavan.License.ProductVersionStatus NewCheckError(global::System.Exception item)
    {
        return new global::Vallavan.License.ProductVersionStatus.CheckError(item);
    }

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public bool IsCheckError
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.Tag == 3;
        }
    }

    /// <summary>
    /// Lets a caller switch on the case number directly. The values follow the same 0 to 3 mapping
    /// as the _tag field.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    [global::System.Diagnostics.DebuggerNonUserCode]
    public int Tag
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this._tag;
        }
    }

    /// <summary>
    /// Supplies the text shown by the DebuggerDisplay attributes on the base type and on each case
    /// class. It uses a different format string ("%+0.8A") from ToString.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal object __DebugDisplay()
    {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.License.ProductVersionStatus, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    /// <summary>
    /// Prints the case name together with its payload in F# structured form.
    /// </summary>
    public override string ToString()
    {
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.License.ProductVersionStatus, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.License.ProductVersionStatus>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Gives one way to read the ProductStatus without casting to a specific case. For example, a
    /// value made by NewOutOfDate(s) returns Some(s), while Unchecked and CheckError return None.
    /// </summary>
    public FSharpOption<global::Vallavan.License.ProductStatus> TryGetProductStatus
    {
        get
        {
            // The casts below are valid only because tags 1 and 2 are given solely by the UpToDate
            // and OutOfDate constructors, so the tag check guarantees the runtime type.
            if (this.IsUpToDate)
            {
                return FSharpOption<global::Vallavan.License.ProductStatus>.Some(((global::Vallavan.License.ProductVersionStatus.UpToDate)this).item);
            }
            else
            {
                if (this.IsOutOfDate)
                {
                    return FSharpOption<global::Vallavan.License.ProductStatus>.Some(((global::Vallavan.License.ProductVersionStatus.OutOfDate)this).item);
                }
                else
                {
                    // In F#, null represents None for FSharpOption, so this is the no-status
                    // result for Unchecked and CheckError.
                    return null;
                }
            }
        }
    }

    /// <summary>
    /// Case class for tag 1. Its constructor is internal, so NewUpToDate is the only way to create
    /// it.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.License.ProductVersionStatus.UpToDateDebugView))]
    public class UpToDate : global::Vallavan.License.ProductVersionStatus
    {
        /// <summary>
        /// Readonly payload, set once in the constructor. The Item property and the debug view both
        /// read it.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::Vallavan.License.ProductStatus item;

        /// <summary>
        /// Passing 1 to the base constructor ties this class to IsUpToDate and to the first cast in
        /// TryGetProductStatus.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.License.ProductVersionStatus))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal UpToDate(global::Vallavan.License.ProductStatus item) : base(1)
        {
            this.item = item;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        public global::Vallavan.License.ProductStatus Item
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.item;
            }
        }
    }

    /// <summary>
    /// Case class for tag 2. Its layout matches UpToDate, and it differs only in the tag passed to
    /// the base constructor.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.License.ProductVersionStatus.OutOfDateDebugView))]
    public class OutOfDate : global::Vallavan.License.ProductVersionStatus
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::Vallavan.License.ProductStatus item;

        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.License.ProductVersionStatus))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal OutOfDate(global::Vallavan.License.ProductStatus item) : base(2)
        {
            this.item = item;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
        public global::Vallavan.License.ProductStatus Item
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.item;
            }
        }
    }

    /// <summary>
    /// Case class for tag 3. It holds the exception from a failed check instead of a ProductStatus,
    /// which is why TryGetProductStatus returns None for it.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [global::System.Diagnostics.DebuggerTypeProxy(typeof(global::Vallavan.License.ProductVersionStatus.CheckErrorDebugView))]
    public class CheckError : global::Vallavan.License.ProductVersionStatus
    {
        /// <summary>
        /// Kept as the base Exception type, so any failure can be stored. Callers must inspect the
        /// runtime type themselves to tell failures apart.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly global::System.Exception item;

        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.License.ProductVersionStatus))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal CheckError(global::System.Exception item) : base(3)
        {
            this.item = item;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
        public global::System.Exception Item
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this.item;
            }
        }
    }

    /// <summary>
    /// Debugger proxy named by UpToDate's DebuggerTypeProxy attribute. The debugger passes in the
    /// instance being inspected and shows only its Item.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class UpToDateDebugView
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::Vallavan.License.ProductVersionStatus.UpToDate _obj;

        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.License.ProductVersionStatus))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public UpToDateDebugView(global::Vallavan.License.ProductVersionStatus.UpToDate obj)
        {
            this._obj = obj;
        }

        /// <summary>
        /// Reads the internal field directly, so the debugger displays the payload without calling
        /// the case's own property.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
        public global::Vallavan.License.ProductStatus Item
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._obj.item;
            }
        }
    }

    /// <summary>
    /// Debugger proxy for OutOfDate. It shows the wrapped ProductStatus the same way as the
    /// UpToDate view.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class OutOfDateDebugView
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::Vallavan.License.ProductVersionStatus.OutOfDate _obj;

        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.License.ProductVersionStatus))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public OutOfDateDebugView(global::Vallavan.License.ProductVersionStatus.OutOfDate obj)
        {
            this._obj = obj;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
        public global::Vallavan.License.ProductStatus Item
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._obj.item;
            }
        }
    }

    /// <summary>
    /// Debugger proxy for CheckError. It shows the stored Exception as the only member in the
    /// debugger.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal class CheckErrorDebugView
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::Vallavan.License.ProductVersionStatus.CheckError _obj;

        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.License.ProductVersionStatus))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        public CheckErrorDebugView(global::Vallavan.License.ProductVersionStatus.CheckError obj)
        {
            this._obj = obj;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3, 0)]
        public global::System.Exception Item
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this._obj.item;
            }
        }
    }
}
