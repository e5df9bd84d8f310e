/*
 * Defines nineteen cases of the TypeDefinition hierarchy as classes nested in the partial
 * TypeDefinition class, covering XML, JSON, HTTP and module dependency kinds. Every case carries
 * the same payload, one ImmutableArray<Position>, which an internal constructor stores and a
 * read-only Item property returns. Each constructor passes its own integer to the TypeDefinition
 * base constructor, 73 through 91 in declaration order. The same integer appears as the case
 * number in the CompilationMapping attribute on that case's Item, so the two must always be
 * changed together. Most cases also tell the debugger to show them through a matching view type.
 */
using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Core;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Vallavan.Syntax
{
    public partial class TypeDefinition
    {
        public partial class TypeXmlNode : TypeDefinition
        {
            /// <summary>
            /// Builds case 73. DynamicDependency tells the trimmer to keep the public and
            /// non-public fields and properties of TypeDefinition whenever this constructor is
            /// kept. The constructor is internal, so only code in this assembly can create the
            /// case.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
            [DebuggerNonUserCode]
            internal TypeXmlNode(ImmutableArray<Position> item) : base(73)
            {
                // Stored without any check, so callers must pass an initialized array. A default
                // ImmutableArray, whose IsDefault is true, is kept as is, and reading Length
                // through Item would then throw.
                this.item = item;
            }

            /// <summary>
            /// CompilationMapping with Field, 73, 0 marks this property as field 0 of case 73,
            /// matching the number given to the base constructor, for anything that reads
            /// FSharp.Core mapping attributes.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 73, 0)]
            public ImmutableArray<Position> Item
            {
                // Returns the stored array itself. ImmutableArray is a struct over one backing
                // array, so no elements are copied and callers cannot change them.
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        /// <summary>
        /// Case 74, holding only positions. DebuggerTypeProxy makes the debugger show
        /// XmlNodeListView in place of this object, and DebuggerDisplay uses the value of a member
        /// named DebuggerDisplay as the summary line.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.XmlNodeListView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeXmlNodeList : TypeDefinition
        {
            /// <summary>
            /// Hidden from debugger windows so the positions appear once, through Item or the view
            /// type. Readonly: it is assigned only in the constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            /// <summary>
            /// Constructs case 74 with the same trimming hint and assembly-only access as every
            /// other case here.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
            [DebuggerNonUserCode]
            internal TypeXmlNodeList(ImmutableArray<Position> item) : base(74)
            {
                // No validation; an empty array is accepted and simply gives an Item of length 0.
                this.item = item;
            }

            /// <summary>
            /// Case number 74 here must equal the base(74) argument above; a mismatch would map
            /// this field to a different case.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 74, 0)]
            public ImmutableArray<Position> Item
            {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        /// <summary>
        /// Case 75. Serializable lets serializers that honor the attribute include the readonly
        /// item field.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.XmlProcessingInstructionView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeXmlProcessingInstruction : TypeDefinition
        {
            /// <summary>
            /// Set once by the constructor and never reassigned, so an instance's positions are
            /// fixed for its lifetime.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            /// <summary>
            /// Passes 75 to the base constructor; the tag and the payload are the only state this
            /// case sets.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
            [DebuggerNonUserCode]
            internal TypeXmlProcessingInstruction(ImmutableArray<Position> item) : base(75)
            {
                this.item = item;
            }

            /// <summary>
            /// Field index 0 is the only index used, since each case in this file has exactly one
            /// field.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 75, 0)]
            public ImmutableArray<Position> Item
            {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        /// <summary>
        /// Case 76; like the other cases, it carries positions only and no option values.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.XmlReadOptionsView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeXmlReadOptions : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            /// <summary>
            /// Constructs case 76; the base constructor runs before item is assigned.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
            [DebuggerNonUserCode]
            internal TypeXmlReadOptions(ImmutableArray<Position> item) : base(76)
            {
                this.item = item;
            }

            /// <summary>
            /// Mapping number 76 mirrors base(76).
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 76, 0)]
            public ImmutableArray<Position> Item
            {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        /// <summary>
        /// Case 77, shown in the debugger through XmlTextView.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.XmlTextView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeXmlText : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            /// <summary>
            /// Constructs case 77 from a caller-supplied array, keeping the array rather than
            /// copying it.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
            [DebuggerNonUserCode]
            internal TypeXmlText(ImmutableArray<Position> item) : base(77)
            {
                this.item = item;
            }

            /// <summary>
            /// Mapping number 77 mirrors base(77).
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 77, 0)]
            public ImmutableArray<Position> Item
            {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        /// <summary>
        /// Case 78, the last of the XML cases in this run of tags.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.XmlWriteOptionsView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeXmlWriteOptions : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            /// <summary>
            /// Constructs case 78.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
            [DebuggerNonUserCode]
            internal TypeXmlWriteOptions(ImmutableArray<Position> item) : base(78)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 78, 0)]
            public ImmutableArray<Position> Item
            {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        /// <summary>
        /// Case 79, the first JSON case. For example, new TypeJsonArray(arr) with arr holding two
        /// positions gives an object whose base received 79 and whose Item.Length is 2.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.JsonArrayView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeJsonArray : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            /// <summary>
            /// Constructs case 79; the trimming hint names TypeDefinition, not this class, so the
            /// base type's members are the ones preserved.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
            [DebuggerNonUserCode]
            internal TypeJsonArray(ImmutableArray<Position> item) : base(79)
            {
                this.item = item;
            }

            /// <summary>
            /// Mapping number 79 mirrors base(79).
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 79, 0)]
            public ImmutableArray<Position> Item
            {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        /// <summary>
        /// Case 80, shown in the debugger through JsonObjectView.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.JsonObjectView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeJsonObject : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            /// <summary>
            /// Constructs case 80.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
            [DebuggerNonUserCode]
            internal TypeJsonObject(ImmutableArray<Position> item) : base(80)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 80, 0)]
            public ImmutableArray<Position> Item
            {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        /// <summary>
        /// Case 81; it has the same shape as its neighbours and differs only in tag and view type.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.JsonTokenView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeJsonToken : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            /// <summary>
            /// Constructs case 81.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
            [DebuggerNonUserCode]
            internal TypeJsonToken(ImmutableArray<Position> item) : base(81)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 81, 0)]
            public ImmutableArray<Position> Item
            {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        /// <summary>
        /// Case 82, the last JSON case.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.JsonValueView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeJsonValue : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            /// <summary>
            /// Constructs case 82.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
            [DebuggerNonUserCode]
            internal TypeJsonValue(ImmutableArray<Position> item) : base(82)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 82, 0)]
            public ImmutableArray<Position> Item
            {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        /// <summary>
        /// Case 83, the first HTTP case; tags continue to increase by one per class in declaration
        /// order.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.HttpHeadersView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeHttpHeaders : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            /// <summary>
            /// Constructs case 83.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
            [DebuggerNonUserCode]
            internal TypeHttpHeaders(ImmutableArray<Position> item) : base(83)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 83, 0)]
            public ImmutableArray<Position> Item
            {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        /// <summary>
        /// Case 84, separate from case 85 below even though both store the same payload type; only
        /// the tag tells them apart.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.HttpRequestTypeView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeHttpRequestType : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            /// <summary>
            /// Constructs case 84.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
            [DebuggerNonUserCode]
            internal TypeHttpRequestType(ImmutableArray<Position> item) : base(84)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 84, 0)]
            public ImmutableArray<Position> Item
            {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        /// <summary>
        /// Case 85.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.HttpRequestMessageView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeHttpRequestMessage : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            /// <summary>
            /// Constructs case 85.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
            [DebuggerNonUserCode]
            internal TypeHttpRequestMessage(ImmutableArray<Position> item) : base(85)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 85, 0)]
            public ImmutableArray<Position> Item
            {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        /// <summary>
        /// Case 86.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.HttpResponseMessageView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeHttpResponseMessage : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            /// <summary>
            /// Constructs case 86.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
            [DebuggerNonUserCode]
            internal TypeHttpResponseMessage(ImmutableArray<Position> item) : base(86)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 86, 0)]
            public ImmutableArray<Position> Item
            {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        /// <summary>
        /// Case 87, with its own view type and tag distinct from case 85.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.TestHttpRequestMessageView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeTestHttpRequestMessage : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            /// <summary>
            /// Constructs case 87.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
            [DebuggerNonUserCode]
            internal TypeTestHttpRequestMessage(ImmutableArray<Position> item) : base(87)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 87, 0)]
            public ImmutableArray<Position> Item
            {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        /// <summary>
        /// Case 88, paired in the same way with case 86.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.TestHttpResponseMessageView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeTestHttpResponseMessage : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            /// <summary>
            /// Constructs case 88.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
            [DebuggerNonUserCode]
            internal TypeTestHttpResponseMessage(ImmutableArray<Position> item) : base(88)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 88, 0)]
            public ImmutableArray<Position> Item
            {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        /// <summary>
        /// Case 89.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.HttpClientView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeHttpClient : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            /// <summary>
            /// Constructs case 89.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
            [DebuggerNonUserCode]
            internal TypeHttpClient(ImmutableArray<Position> item) : base(89)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 89, 0)]
            public ImmutableArray<Position> Item
            {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        /// <summary>
        /// Case 90.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.HttpContentView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeHttpContent : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            /// <summary>
            /// Constructs case 90.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
            [DebuggerNonUserCode]
            internal TypeHttpContent(ImmutableArray<Position> item) : base(90)
            {
                this.item = item;
            }

            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 90, 0)]
            public ImmutableArray<Position> Item
            {
                [DebuggerNonUserCode]
                get { return item; }
            }
        }

        /// モジュールの依存情報
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.ModuleDependencyInfoView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeModuleDependencyInfo : TypeDefinition
        {
            /// <summary>
            /// Case 91, the highest tag in this file; tags here run from 73 to 91 without gaps. A
            /// new case needs a number no other case uses, in both its base call and its
            /// CompilationMapping.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            /// <summary>
            /// Constructs case 91, with the same internal access and trimming hint as the others.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TypeDefinition))]
            [DebuggerNonUserCode]
            internal TypeModuleDependencyInfo(ImmutableArray<Position> item) : base(91)
            {
                // Keeps the caller's array, and as elsewhere does not reject a default
                // ImmutableArray.
                this.item = item;
            }

            /// <summary>
            /// Mapping number 91 mirrors base(91) and marks Item as the case's single field, index
            /// 0.
            /// </summary>
            [DebuggerNonUserCode]
            [CompilationMapping(SourceConstructFlags.Field, 91, 0)]
            public ImmutableArray<Position> Item
            {
                // Returns the stored positions unchanged; the struct copy shares the same backing
                // array.
                [DebuggerNonUserCode]
                get { return item; }
            }
        }
    }
}
