/*
 * Represents the two formats a module definition file can take, Json and Xml, as a sealed
 * union-style class whose only state is an integer tag. Static properties hand out one cached
 * instance per format, and IsJson, IsXml and Tag let callers branch on it. Equality, hashing and
 * ordering use only the tag, so Json always sorts before Xml and equal tags mean equal values.
 * Debugger display and ToString go through F# structured printf formatting.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Vallavan.Workspace
{
    [CompilationMapping(SourceConstructFlags.SumType)]
    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    public sealed class ModuleDefinitionFileType : IEquatable<ModuleDefinitionFileType>, IStructuralEquatable, IComparable<ModuleDefinitionFileType>, IComparable, IStructuralComparable
    {
        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ModuleDefinitionFileType _unique_Json = new ModuleDefinitionFileType(0);
        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ModuleDefinitionFileType _unique_Xml = new ModuleDefinitionFileType(1);

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ModuleDefinitionFileType))]
        [DebuggerNonUserCode]
        internal ModuleDefinitionFileType(int _tag)
        {
            this._tag = _tag;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ModuleDefinitionFileType Json
        {
            // CompilationMapping index 0 marks this getter as the first union case, in line with
            // its tag.
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get => _unique_Json;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsJson => Tag == 0;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static ModuleDefinitionFileType Xml
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get => _unique_Xml;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsXml => Tag == 1;

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag => _tag;

        [DebuggerNonUserCode]
        [SpecialName]
        internal object __DebugDisplay() => PrintFormatToString<FSharpFunc<ModuleDefinitionFileType, string>>(new PrintfFormat<FSharpFunc<ModuleDefinitionFileType, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

        /// <summary>
        /// %+A structured printing renders a case without fields by its name, for example Xml.
        /// </summary>
        public override string ToString() => PrintFormatToString<FSharpFunc<ModuleDefinitionFileType, string>>(new PrintfFormat<FSharpFunc<ModuleDefinitionFileType, string>, Unit, string, string, ModuleDefinitionFileType>("%+A")).Invoke(this);

        /// <summary>
        /// Returns the tag difference: Json against Xml gives 0 - 1 = -1 and Xml against Json gives
        /// 1. A null argument makes this instance sort after it, so the result is 1.
        /// </summary>
        public int CompareTo(ModuleDefinitionFileType obj)
        {
            if (this == null)
            {
                return obj == null ? 0 : -1;
            }
            else if (obj == null)
            {
                return 1;
            }
            else
            {
                int num = _tag;
                int num2 = obj._tag;
                return (num != num2) ? (num - num2) : 0;
            }
        }

        public int CompareTo(object obj)
        {
            // The explicit cast throws InvalidCastException for a non-ModuleDefinitionFileType
            // object; null passes through and yields 1.
            return CompareTo((ModuleDefinitionFileType)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            if (this == null)
            {
                return obj == null ? 0 : -1;
            }
            else if (((ModuleDefinitionFileType)obj) == null)
            {
                return 1;
            }
            else
            {
                int num = _tag;
                int num2 = ((ModuleDefinitionFileType)obj)._tag;
                return (num != num2) ? (num - num2) : 0;
            }
        }

        /// <summary>
        /// The hash equals the tag (Json 0, Xml 1), which keeps it consistent with tag equality.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this == null)
            {
                return 0;
            }
            else
            {
                int tag = _tag;
                return tag;
            }
        }

        public sealed override int GetHashCode()
        {
            // Routes through the structural overload with the F# generic equality comparer so both
            // hash entry points agree.
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Matching tags mean equal; null equals only null.
        /// </summary>
        public bool Equals(ModuleDefinitionFileType obj, IEqualityComparer comp)
        {
            if (this == null)
            {
                return obj == null;
            }
            else if (obj == null)
            {
                return false;
            }
            else
            {
                int tag = _tag;
                int tag2 = obj._tag;
                return tag == tag2;
            }
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            var obj2 = this;
            // The as-cast turns a null or foreign-typed argument into null, so the result is false
            // without reaching the tag check.
            var obj3 = obj as ModuleDefinitionFileType;
            return obj3 != null && obj2.Equals(obj3, comp);
        }

        /// <summary>
        /// Same tag comparison as the structural overload, shared by IEquatable and the object
        /// override.
        /// </summary>
        public bool Equals(ModuleDefinitionFileType obj)
        {
            if (this == null)
            {
                return obj == null;
            }
            else if (obj == null)
            {
                return false;
            }
            else
            {
                int tag = _tag;
                int tag2 = obj._tag;
                return tag == tag2;
            }
        }

        public sealed override bool Equals(object obj)
        {
            // Returns false for null or any object that is not a ModuleDefinitionFileType.
            var obj2 = obj as ModuleDefinitionFileType;
            return obj2 != null && Equals(obj2);
        }
    }
}
