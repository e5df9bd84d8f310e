/*
 * Defines two immutable result types in the layout F# uses, so F# code can treat them as a record
 * and a union while C# callers use plain members. PropertyInfo pairs a name with a PropertyKind.
 * ParseResult is an abstract base with exactly two nested cases. Success carries a
 * ParsedCompilationUnit and Failure carries an IParseError. Callers build values through
 * NewSuccess or NewFailure, then branch on IsSuccess, IsFailure, Tag or a type test before reading
 * the case's Item. The debug view classes only change how the debugger shows each case.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.ALParser.Common
{
    /// <summary>
    /// NoComparison and NoEquality tell F# code that it may not compare or equate these values with
    /// its structural operators.
    /// </summary>
    [Serializable]
    [NoComparison]
    [NoEquality]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public readonly struct PropertyInfo
    {
        /// <summary>
        /// DynamicDependency keeps the fields and properties from being trimmed, because the "%+A"
        /// formatting in ToString reads them through reflection.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(PropertyInfo))]
        public PropertyInfo(string name, PropertyKind kind)
        {
            // Both fields are set once here and are readonly afterwards, so a PropertyInfo never
            // changes after it is built.
            this.propertyName = name;
            this.propertyKind = kind;
        }

        /// <summary>
        /// The index in CompilationMapping gives this field's position within the F# record: Name
        /// is first and Kind is second.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string Name
        {
            [DebuggerNonUserCode]
            get
            {
                return this.propertyName;
            }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public PropertyKind Kind
        {
            [DebuggerNonUserCode]
            get
            {
                return this.propertyKind;
            }
        }

        /// <summary>
        /// These backing fields are hidden from the debugger so each value appears only once,
        /// through its public property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string propertyName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly PropertyKind propertyKind;

        public override string ToString()
        {
            // The "%+A" format prints the record's structure with its field names, so the text
            // follows whatever Name and Kind hold.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<PropertyInfo, string>, Unit, string, string, PropertyInfo>("%+A")).Invoke(this);
        }
    }

    /// <summary>
    /// RequireQualifiedAccess forces F# code to write ParseResult.Success rather than a bare
    /// Success. CompilationMapping marks the class as a union so F# pattern matching recognises the
    /// cases.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    [CompilationMapping(SourceConstructFlags.SumType)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public abstract class ParseResult
    {
        /// <summary>
        /// The constructor is internal, so callers outside the assembly can only get instances
        /// through NewSuccess and NewFailure.
        /// </summary>
        [DebuggerNonUserCode]
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ParseResult))]
        internal ParseResult()
        {
        }

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // The debugger display uses its own format string, separate from the one in ToString.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ParseResult, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<ParseResult, string>, Unit, string, string, ParseResult>("%+A")).Invoke(this);
        }

        /// <summary>
        /// The union-case index here must match the value Tag reports for the same case: 0 for
        /// Success and 1 for Failure.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        [DebuggerNonUserCode]
        public static ParseResult NewSuccess(ParsedCompilationUnit item)
        {
            return new ParseResult.Success(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsSuccess
        {
            [DebuggerNonUserCode]
            get
            {
                // The type test decides which case this is. For example, a value made by
                // NewFailure is a Failure, so IsSuccess returns false for it.
                return this is ParseResult.Success;
            }
        }

        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        [DebuggerNonUserCode]
        public static ParseResult NewFailure(IParseError item)
        {
            return new ParseResult.Failure(item);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFailure
        {
            [DebuggerNonUserCode]
            get
            {
                return this is ParseResult.Failure;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                int r;
                // Only Failure is tested. Any instance that is not a Failure, including every
                // Success, gets tag 0.
                if (this is ParseResult.Failure)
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
        /// DebuggerTypeProxy makes the debugger show a SuccessDebugView with a single Item instead
        /// of the raw field.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(ParseResult.SuccessDebugView))]
        public class Success : ParseResult
        {
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ParseResult))]
            internal Success(ParsedCompilationUnit item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public ParsedCompilationUnit Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }

            /// <summary>
            /// Success and SuccessDebugView both read this field, and it is set only in the
            /// constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ParsedCompilationUnit item;
        }

        /// <summary>
        /// Failure mirrors Success but holds an IParseError, and its mapping index 1 is the value
        /// Tag returns for it.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(ParseResult.FailureDebugView))]
        public class Failure : ParseResult
        {
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ParseResult))]
            internal Failure(IParseError item)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public IParseError Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly IParseError item;
        }

        /// <summary>
        /// This class is built by the debugger, which passes in the Success being inspected. It
        /// shows the payload under the name Item.
        /// </summary>
        [SpecialName]
        internal class SuccessDebugView
        {
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ParseResult))]
            public SuccessDebugView(ParseResult.Success obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public ParsedCompilationUnit Item
            {
                [DebuggerNonUserCode]
                get
                {
                    // It reads the internal field directly, so it shows the stored payload without
                    // calling the Success property.
                    return this._obj.item;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ParseResult.Success _obj;
        }

        /// <summary>
        /// This class works like SuccessDebugView, but for Failure values. It exposes the error
        /// object as Item.
        /// </summary>
        [SpecialName]
        internal class FailureDebugView
        {
            [DebuggerNonUserCode]
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ParseResult))]
            public FailureDebugView(ParseResult.Failure obj)
            {
                this._obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public IParseError Item
            {
                [DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal ParseResult.Failure _obj;
        }
    }
}
