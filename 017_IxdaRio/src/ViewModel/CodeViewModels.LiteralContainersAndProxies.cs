/*
 * Defines seven Container cases, tagged 15 through 21, each holding a single Position, along with
 * debugger proxy classes that show the fields of other Container cases. Each case keeps its
 * Position in a readonly internal field hidden from the debugger and exposes it through a
 * read-only Item property. Each case also passes its integer tag to the Container base
 * constructor. The proxies wrap one container and read its internal fields directly, so the
 * debugger shows Item or Item1 through Item4 instead of raw fields.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Linq;
using Vallavan.Semantics;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel;

public static partial class CodeViewModels {
    public abstract partial class Container {
        /// <summary>
        /// Case tagged 15. DebuggerDisplay calls __DebugDisplay, and the nq specifier drops the
        /// surrounding quotes. The expanded view is taken from the named proxy type instead of this
        /// class.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(NumericLiteralContainerProxy))]
        public class NumericLiteralContainer : Container {
            /// <summary>
            /// DebuggerBrowsableState.Never keeps the raw field from appearing next to Item in the
            /// debugger. Being internal lets code in the same assembly read it without going
            /// through the property.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly Position item;

            /// <summary>
            /// CompilationMapping marks Item as field 0 of case 15, the same number passed to the
            /// base constructor. FSharp.Core reflection locates case fields through these numbers,
            /// so keep the attribute and the tag matching when renumbering.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 15, 0)]
            [DebuggerNonUserCode]
            public Position Item {
                [DebuggerNonUserCode]
                get => item;
            }

            /// <summary>
            /// Internal, so only code in this assembly can create the case. The Position is stored
            /// as given.
            /// </summary>
            [DebuggerNonUserCode]
            internal NumericLiteralContainer(Position item) : base(15) {
                this.item = item;
            }
        }

        /// <summary>
        /// Case tagged 16, built exactly like the numeric case with its own display proxy.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(DateTimeLiteralContainerProxy))]
        public class DateTimeLiteralContainer : Container {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly Position item;

            /// <summary>
            /// Field 0 of case 16, matching the tag handed to Container below.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 16, 0)]
            [DebuggerNonUserCode]
            public Position Item {
                [DebuggerNonUserCode]
                get => item;
            }

            /// <summary>
            /// Passes tag 16; the Position is kept in the readonly field and never replaced.
            /// </summary>
            [DebuggerNonUserCode]
            internal DateTimeLiteralContainer(Position item) : base(16) {
                this.item = item;
            }
        }

        /// <summary>
        /// Case tagged 17, holding only the Position of the literal.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(BooleanLiteralContainerProxy))]
        public class BooleanLiteralContainer : Container {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly Position item;

            /// <summary>
            /// Field 0 of case 17; renumbering the case means changing both this attribute and the
            /// base call.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 17, 0)]
            [DebuggerNonUserCode]
            public Position Item {
                [DebuggerNonUserCode]
                get => item;
            }

            /// <summary>
            /// Passes tag 17 to Container.
            /// </summary>
            [DebuggerNonUserCode]
            internal BooleanLiteralContainer(Position item) : base(17) {
                this.item = item;
            }
        }

        /// <summary>
        /// Case tagged 18, same shape as the other single-Position cases.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(TextLiteralContainerProxy))]
        public class TextLiteralContainer : Container {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly Position item;

            /// <summary>
            /// Field 0 of case 18.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 18, 0)]
            [DebuggerNonUserCode]
            public Position Item {
                [DebuggerNonUserCode]
                get => item;
            }

            /// <summary>
            /// Passes tag 18 to Container.
            /// </summary>
            [DebuggerNonUserCode]
            internal TextLiteralContainer(Position item) : base(18) {
                this.item = item;
            }
        }

        /// <summary>
        /// Case tagged 19, carrying one Position.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(BlanksContainerProxy))]
        public class BlanksContainer : Container {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly Position item;

            /// <summary>
            /// Field 0 of case 19.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 19, 0)]
            [DebuggerNonUserCode]
            public Position Item {
                [DebuggerNonUserCode]
                get => item;
            }

            /// <summary>
            /// Passes tag 19 to Container.
            /// </summary>
            [DebuggerNonUserCode]
            internal BlanksContainer(Position item) : base(19) {
                this.item = item;
            }
        }

        /// <summary>
        /// Case tagged 20, carrying one Position.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(CommentContainerProxy))]
        public class CommentContainer : Container {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly Position item;

            /// <summary>
            /// Field 0 of case 20.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 20, 0)]
            [DebuggerNonUserCode]
            public Position Item {
                [DebuggerNonUserCode]
                get => item;
            }

            /// <summary>
            /// Passes tag 20 to Container.
            /// </summary>
            [DebuggerNonUserCode]
            internal CommentContainer(Position item) : base(20) {
                this.item = item;
            }
        }

        /// <summary>
        /// Case tagged 21, the highest tag defined here.
        /// </summary>
        [Serializable]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [DebuggerTypeProxy(typeof(NewlineContainerProxy))]
        public class NewlineContainer : Container {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly Position item;

            /// <summary>
            /// Field 0 of case 21.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 21, 0)]
            [DebuggerNonUserCode]
            public Position Item {
                [DebuggerNonUserCode]
                get => item;
            }

            /// <summary>
            /// Passes tag 21 to Container.
            /// </summary>
            [DebuggerNonUserCode]
            internal NewlineContainer(Position item) : base(21) {
                this.item = item;
            }
        }

        /// <summary>
        /// Debugger view for KeywordContainer. The debugger constructs it around the inspected
        /// instance and lists its public properties in place of the container's own members.
        /// </summary>
        internal class KeywordContainerProxy {
            /// <summary>
            /// Hidden so the debugger view shows only the mapped Item, not the wrapper reference.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal KeywordContainer _obj;

            /// <summary>
            /// Stores the instance without a null check, so a proxy built around null throws
            /// NullReferenceException from its getter.
            /// </summary>
            [DebuggerNonUserCode]
            public KeywordContainerProxy(KeywordContainer obj) {
                _obj = obj;
            }

            /// <summary>
            /// Mapped as field 0 of case 0. It reads the internal field directly rather than a
            /// property on the container.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public Position Item {
                [DebuggerNonUserCode]
                get => _obj.item;
            }
        }

        /// <summary>
        /// Debugger view for IdentifierContainer, case 1, exposing its three fields in order.
        /// </summary>
        internal class IdentifierContainerProxy {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal IdentifierContainer _obj;

            [DebuggerNonUserCode]
            public IdentifierContainerProxy(IdentifierContainer obj) {
                _obj = obj;
            }

            /// <summary>
            /// Item1 to Item3 carry field indexes 0, 1 and 2 of case 1, matching the container's
            /// item1 to item3.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [DebuggerNonUserCode]
            public Position Item1 {
                [DebuggerNonUserCode]
                get => _obj.item1;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
            [DebuggerNonUserCode]
            public Identifier Item2 {
                [DebuggerNonUserCode]
                get => _obj.item2;
            }

            /// <summary>
            /// The third field is the semantic DeclarationReference the identifier points to.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1, 2)]
            [DebuggerNonUserCode]
            public SemanticAnalysis.DeclarationReference Item3 {
                [DebuggerNonUserCode]
                get => _obj.item3;
            }
        }

        /// <summary>
        /// Debugger view for SetCurrentKeyContainer, case 2, which has four fields.
        /// </summary>
        internal class SetCurrentKeyContainerProxy {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal SetCurrentKeyContainer _obj;

            [DebuggerNonUserCode]
            public SetCurrentKeyContainerProxy(SetCurrentKeyContainer obj) {
                _obj = obj;
            }

            /// <summary>
            /// Fields 0 and 1 are the Position and Identifier, as in the identifier case.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [DebuggerNonUserCode]
            public Position Item1 {
                [DebuggerNonUserCode]
                get => _obj.item1;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
            [DebuggerNonUserCode]
            public Identifier Item2 {
                [DebuggerNonUserCode]
                get => _obj.item2;
            }

            /// <summary>
            /// Case 2 holds two DeclarationReference values, at indexes 2 and 3.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
            [DebuggerNonUserCode]
            public SemanticAnalysis.DeclarationReference Item3 {
                [DebuggerNonUserCode]
                get => _obj.item3;
            }

            [CompilationMapping(SourceConstructFlags.Field, 2, 3)]
            [DebuggerNonUserCode]
            public SemanticAnalysis.DeclarationReference Item4 {
                [DebuggerNonUserCode]
                get => _obj.item4;
            }
        }

        /// <summary>
        /// Debugger view for TransferFieldsContainer, case 3.
        /// </summary>
        internal class TransferFieldsContainerProxy {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal TransferFieldsContainer _obj;

            [DebuggerNonUserCode]
            public TransferFieldsContainerProxy(TransferFieldsContainer obj) {
                _obj = obj;
            }

            /// <summary>
            /// Field 0 of case 3; Item2 and Item3 follow at indexes 1 and 2.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public Position Item1 {
                [DebuggerNonUserCode]
                get => _obj.item1;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
            [DebuggerNonUserCode]
            public Identifier Item2 {
                [DebuggerNonUserCode]
                get => _obj.item2;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 2)]
            [DebuggerNonUserCode]
            public SemanticAnalysis.DeclarationReference Item3 {
                [DebuggerNonUserCode]
                get => _obj.item3;
            }

            /// <summary>
            /// Field 3 is an F# option; FSharpOption represents None as null, so the debugger shows
            /// null when no QualifiedObjectReference is present.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 3, 3)]
            [DebuggerNonUserCode]
            public FSharpOption<QualifiedObjectReference> Item4 {
                [DebuggerNonUserCode]
                get => _obj.item4;
            }
        }

        /// <summary>
        /// Debugger view for ClearRecordContainer, case 4, with the same three field types as the
        /// identifier case.
        /// </summary>
        internal class ClearRecordContainerProxy {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal ClearRecordContainer _obj;

            [DebuggerNonUserCode]
            public ClearRecordContainerProxy(ClearRecordContainer obj) {
                _obj = obj;
            }

            /// <summary>
            /// Fields 0 to 2 of case 4 map to item1 to item3.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 4, 0)]
            [DebuggerNonUserCode]
            public Position Item1 {
                [DebuggerNonUserCode]
                get => _obj.item1;
            }

            [CompilationMapping(SourceConstructFlags.Field, 4, 1)]
            [DebuggerNonUserCode]
            public Identifier Item2 {
                [DebuggerNonUserCode]
                get => _obj.item2;
            }

            [CompilationMapping(SourceConstructFlags.Field, 4, 2)]
            [DebuggerNonUserCode]
            public SemanticAnalysis.DeclarationReference Item3 {
                [DebuggerNonUserCode]
                get => _obj.item3;
            }
        }

        /// <summary>
        /// Debugger view for TableTriggerContainer, case 5, with four fields.
        /// </summary>
        internal class TableTriggerContainerProxy {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal TableTriggerContainer _obj;

            [DebuggerNonUserCode]
            public TableTriggerContainerProxy(TableTriggerContainer obj) {
                _obj = obj;
            }

            /// <summary>
            /// Fields 0 and 1 are the Position and Identifier.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 5, 0)]
            [DebuggerNonUserCode]
            public Position Item1 {
                [DebuggerNonUserCode]
                get => _obj.item1;
            }

            [CompilationMapping(SourceConstructFlags.Field, 5, 1)]
            [DebuggerNonUserCode]
            public Identifier Item2 {
                [DebuggerNonUserCode]
                get => _obj.item2;
            }

            /// <summary>
            /// Like case 2, case 5 carries two DeclarationReference values, at indexes 2 and 3.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 5, 2)]
            [DebuggerNonUserCode]
            public SemanticAnalysis.DeclarationReference Item3 {
                [DebuggerNonUserCode]
                get => _obj.item3;
            }

            [CompilationMapping(SourceConstructFlags.Field, 5, 3)]
            [DebuggerNonUserCode]
            public SemanticAnalysis.DeclarationReference Item4 {
                [DebuggerNonUserCode]
                get => _obj.item4;
            }
        }

        /// <summary>
        /// Debugger view for ObjectReferenceContainer, case 6, with two fields.
        /// </summary>
        internal class ObjectReferenceContainerProxy {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal ObjectReferenceContainer _obj;

            [DebuggerNonUserCode]
            public ObjectReferenceContainerProxy(ObjectReferenceContainer obj) {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 6, 0)]
            [DebuggerNonUserCode]
            public Position Item1 {
                [DebuggerNonUserCode]
                get => _obj.item1;
            }

            /// <summary>
            /// Field 1 of case 6 holds an ObjectReference rather than an Identifier.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 6, 1)]
            [DebuggerNonUserCode]
            public ObjectReference Item2 {
                [DebuggerNonUserCode]
                get => _obj.item2;
            }
        }

        /// <summary>
        /// Debugger view for AssignOperatorContainer, case 7, which holds only a Position.
        /// </summary>
        internal class AssignOperatorContainerProxy {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal AssignOperatorContainer _obj;

            [DebuggerNonUserCode]
            public AssignOperatorContainerProxy(AssignOperatorContainer obj) {
                _obj = obj;
            }

            /// <summary>
            /// Field 0 of case 7, read straight from the container's item field.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 7, 0)]
            [DebuggerNonUserCode]
            public Position Item {
                [DebuggerNonUserCode]
                get => _obj.item;
            }
        }

        internal partial class DotOperatorContainerProxy {
            /// <summary>
            /// Holds the DotOperatorContainer being shown and is hidden from the debugger view;
            /// this part of the partial class has only this field and the constructor.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal DotOperatorContainer _obj;

            /// <summary>
            /// Stores the instance unchecked; any getter reading through _obj would fail if it were
            /// null.
            /// </summary>
            [DebuggerNonUserCode]
            public DotOperatorContainerProxy(DotOperatorContainer obj) {
                _obj = obj;
            }
        }
    }
}
