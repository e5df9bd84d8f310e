/*
 * Declares cases of the TypeDefinition hierarchy as nested subclasses, plus a field of the partial
 * TypeFilterPageBuilder class. Eighteen classes each pass a fixed number from 11 to 28 to the base
 * constructor. Seventeen of these hold a single ImmutableArray<Position>, while TypeOption pairs
 * an F# list of optional Identifiers with such an array. Each class keeps its constructor
 * arguments in readonly fields and returns them through get-only properties, so an instance does
 * not change after construction. The CompilationMapping attribute on each property repeats the
 * number given to the base constructor and adds the field's index, which lets FSharp.Core metadata
 * readers link each property to its case.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
    public partial class TypeDefinition
    {
        /// <summary>
        /// Case 11. The number passed to base(11) and the first argument of CompilationMapping
        /// below must stay equal, because both identify this case; changing only one would make
        /// metadata readers map Item to a different case.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.TypeDialogDebugView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeDialog : TypeDefinition
        {
            /// <summary>
            /// Hidden from the debugger's field list so that the proxy view named above is what
            /// shows the data; the public Item property exposes the same value.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            /// <summary>
            /// Internal, so only this assembly can create the case. The array is stored as given,
            /// with no copy or check; because ImmutableArray is a struct, a default array
            /// (IsDefault true) is kept as is, and calling Length on the Item of such an instance
            /// throws.
            /// </summary>
            internal TypeDialog(ImmutableArray<Position> item) : base(11)
            {
                this.item = item;
            }

            /// <summary>
            /// Field index 0 marks Item as the first and only value of case 11.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 11, 0)]
            public ImmutableArray<Position> Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// Case 12. It has the same layout as TypeDialog, so code that tells these cases apart has
        /// to go by the runtime type or the case number, not by the shape of the data.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.TypeExecutionModeDebugView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeExecutionMode : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            /// <summary>
            /// The constant 12 here must match the CompilationMapping argument on Item below.
            /// </summary>
            internal TypeExecutionMode(ImmutableArray<Position> item) : base(12)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 12, 0)]
            public ImmutableArray<Position> Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// Case 13, holding only a Position array.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.TypeCharDebugView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeChar : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            /// <summary>
            /// The constant 13 here must match the CompilationMapping argument on Item below.
            /// </summary>
            internal TypeChar(ImmutableArray<Position> item) : base(13)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 13, 0)]
            public ImmutableArray<Position> Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// Case 14, with the same single-array layout as the cases above.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.TypeDateFormulaDebugView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeDateFormula : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            internal TypeDateFormula(ImmutableArray<Position> item) : base(14)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 14, 0)]
            public ImmutableArray<Position> Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// Case 15, and the only class here with two values. Each list element is an FSharpOption,
        /// so an element may be None, which FSharpOption represents as null, where no Identifier is
        /// present.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.TypeOptionDebugView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeOption : TypeDefinition
        {
            /// <summary>
            /// An immutable F# list. The empty list is a real value and differs from a null
            /// reference, which the constructor also stores without a check.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<FSharpOption<Identifier>> item1;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item2;

            /// <summary>
            /// The arguments are stored in the order given, which matches field indices 0 and 1 in
            /// the attributes below.
            /// </summary>
            internal TypeOption(FSharpList<FSharpOption<Identifier>> item1, ImmutableArray<Position> item2) : base(15)
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            /// <summary>
            /// Index 0 of case 15: the list comes first in the case's field order.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 15, 0)]
            public FSharpList<FSharpOption<Identifier>> Item1
            {
                get { return item1; }
            }

            /// <summary>
            /// Index 1 of case 15. Swapping this index with the one on Item1 would change which
            /// value metadata readers treat as first.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 15, 1)]
            public ImmutableArray<Position> Item2
            {
                get { return item2; }
            }
        }

        /// <summary>
        /// Case 16, with the single-array layout.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.TypeTableFilterDebugView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeTableFilter : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            /// <summary>
            /// The constant 16 here must match the CompilationMapping argument on Item below.
            /// </summary>
            internal TypeTableFilter(ImmutableArray<Position> item) : base(16)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 16, 0)]
            public ImmutableArray<Position> Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// Case 17, with the single-array layout.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.TypeTransactionTypeDebugView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeTransactionType : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            /// <summary>
            /// The constant 17 here must match the CompilationMapping argument on Item below.
            /// </summary>
            internal TypeTransactionType(ImmutableArray<Position> item) : base(17)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 17, 0)]
            public ImmutableArray<Position> Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// Case 18, with the single-array layout.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.TypeClientTypeDebugView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeClientType : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            /// <summary>
            /// The constant 18 here must match the CompilationMapping argument on Item below.
            /// </summary>
            internal TypeClientType(ImmutableArray<Position> item) : base(18)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 18, 0)]
            public ImmutableArray<Position> Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// Case 19, with the single-array layout.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.TypeVariantDebugView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeVariant : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            /// <summary>
            /// The constant 19 here must match the CompilationMapping argument on Item below.
            /// </summary>
            internal TypeVariant(ImmutableArray<Position> item) : base(19)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 19, 0)]
            public ImmutableArray<Position> Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// Case 20, with the single-array layout.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.TypeInStreamDebugView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeInStream : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            /// <summary>
            /// The constant 20 here must match the CompilationMapping argument on Item below.
            /// </summary>
            internal TypeInStream(ImmutableArray<Position> item) : base(20)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 20, 0)]
            public ImmutableArray<Position> Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// Case 21, with the single-array layout.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.TypeOutStreamDebugView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeOutStream : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            /// <summary>
            /// The constant 21 here must match the CompilationMapping argument on Item below.
            /// </summary>
            internal TypeOutStream(ImmutableArray<Position> item) : base(21)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 21, 0)]
            public ImmutableArray<Position> Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// Case 22, with the single-array layout.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.TypeFieldRefDebugView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeFieldRef : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            /// <summary>
            /// The constant 22 here must match the CompilationMapping argument on Item below.
            /// </summary>
            internal TypeFieldRef(ImmutableArray<Position> item) : base(22)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 22, 0)]
            public ImmutableArray<Position> Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// Case 23, with the single-array layout.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.TypeKeyRefDebugView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeKeyRef : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            /// <summary>
            /// The constant 23 here must match the CompilationMapping argument on Item below.
            /// </summary>
            internal TypeKeyRef(ImmutableArray<Position> item) : base(23)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 23, 0)]
            public ImmutableArray<Position> Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// Case 24, with the single-array layout.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.TypeFileDebugView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeFile : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            /// <summary>
            /// The constant 24 here must match the CompilationMapping argument on Item below.
            /// </summary>
            internal TypeFile(ImmutableArray<Position> item) : base(24)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 24, 0)]
            public ImmutableArray<Position> Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// Case 25, with the single-array layout.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.TypeRecordIDDebugView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeRecordID : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            /// <summary>
            /// The constant 25 here must match the CompilationMapping argument on Item below.
            /// </summary>
            internal TypeRecordID(ImmutableArray<Position> item) : base(25)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 25, 0)]
            public ImmutableArray<Position> Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// Case 26, with the single-array layout.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.TypeBigIntegerDebugView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeBigInteger : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            /// <summary>
            /// The constant 26 here must match the CompilationMapping argument on Item below.
            /// </summary>
            internal TypeBigInteger(ImmutableArray<Position> item) : base(26)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 26, 0)]
            public ImmutableArray<Position> Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// Case 27, with the single-array layout.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.TypeDurationDebugView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeDuration : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            /// <summary>
            /// The constant 27 here must match the CompilationMapping argument on Item below.
            /// </summary>
            internal TypeDuration(ImmutableArray<Position> item) : base(27)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 27, 0)]
            public ImmutableArray<Position> Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// Case 28, the highest case number among the classes declared here.
        /// </summary>
        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.TypeBigTextDebugView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public class TypeBigText : TypeDefinition
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;

            /// <summary>
            /// The constant 28 here must match the CompilationMapping argument on Item below.
            /// </summary>
            internal TypeBigText(ImmutableArray<Position> item) : base(28)
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 28, 0)]
            public ImmutableArray<Position> Item
            {
                get { return item; }
            }
        }

        [Serializable]
        [DebuggerTypeProxy(typeof(TypeDefinition.TypeFilterPageBuilderDebugView))]
        [DebuggerDisplay("{DebuggerDisplay}")]
        public partial class TypeFilterPageBuilder : TypeDefinition
        {
            /// <summary>
            /// The same readonly, debugger-hidden array field as the other cases. Because it is
            /// readonly, only a constructor of TypeFilterPageBuilder can assign it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ImmutableArray<Position> item;
        }
    }
}
