/*
 * Builds a sequence of Container values for each kind of Vallavan syntax node, working from
 * results already gathered for that node's children. Each class is an F# function value. Its
 * Invoke receives a NodePath, the node's own fields and Folded child values, and each child's
 * Result is already an IEnumerable<Container>. Branch cases join child Results with Seq.append in
 * argument order, so containers come out in the order the children are passed. Leaf cases return
 * the `initial` sequence given to their constructor. Classes without fields are shared through a
 * static Instance, while classes that hold `initial` must be constructed by the caller with that
 * starting sequence.
 */
using FParsec;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Linq.RuntimeHelpers;
using Microsoft.FSharp.Reflection;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Windows;

namespace IxdaRio.ViewModel
{
    public static partial class CodeViewModels
    {
        internal sealed partial class ProcedureContainers : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Annotation>, global::Vallavan.Syntax.ProcedureScope, global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.ParameterDeclaration, FSharpOption<global::Vallavan.Syntax.ReturnType>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<Container>>, FSharpOption<global::Vallavan.Folder.Folded<global::System.Tuple<FSharpOption<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.Statement, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<Container>>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<Container>>
        {
            /// <summary>
            /// Returns the header's containers followed by the body's, or only the header's when
            /// the procedure has no body. The node, the context and the positions take no part in
            /// the result. Example: a header Result of [h1] and a body Result of [b1, b2] enumerate
            /// as h1, b1, b2, while a missing body gives just h1.
            /// </summary>
            public override global::System.Collections.Generic.IEnumerable<Container> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.ProcedureDeclaration node, global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Annotation>, global::Vallavan.Syntax.ProcedureScope, global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.ParameterDeclaration, FSharpOption<global::Vallavan.Syntax.ReturnType>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<Container>> phacc, FSharpOption<global::Vallavan.Folder.Folded<global::System.Tuple<FSharpOption<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.Statement, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<Container>>> pbacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                // phacc folds the whole header tuple (annotation list, scope, identifier,
                // parameters, optional return type, positions), and its Result always forms the
                // front of the output.
                var headerContainers = phacc.Result;
                // pbacc is an F# option, and None is represented as null at runtime. This null
                // test is therefore the check for "no body", and it must come before any use of
                // pbacc.Value.
                if (pbacc != null)
                {
                    // Value is read only inside the non-null branch; on None there is no object to
                    // read it from.
                    var body = pbacc.Value;
                    // Seq.append is lazy. Neither Result is enumerated here, so header and body
                    // containers are produced only when the caller walks the returned sequence,
                    // and header items always precede body items.
                    return global::Microsoft.FSharp.Collections.SeqModule.Append<Container>(headerContainers, body.Result);
                }
                else
                    return headerContainers;
            }
            /// <summary>
            /// This class has no fields, so one shared instance gives the same result as a new one
            /// for every call.
            /// </summary>
            internal static readonly ProcedureContainers Instance = new ProcedureContainers();
        }
        /// <summary>
        /// Combines an event header: annotation containers first, then parameter-declaration
        /// containers, with the identifier adding nothing. Deriving from
        /// OptimizedClosures.FSharpFunc lets F# code use this as a curried five-argument function,
        /// while a full application reaches Invoke in one call.
        /// </summary>
        [global::System.Serializable]
        internal sealed class EventHeaderContainers : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Annotation>, global::System.Collections.Generic.IEnumerable<Container>>, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ParameterDeclaration, global::System.Collections.Generic.IEnumerable<Container>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<Container>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal EventHeaderContainers()
            {
            }

            /// <summary>
            /// Example: annotations folding to [a1] and parameters folding to [x, y] give a1, x, y.
            /// If either Result is empty, the output is simply the other one.
            /// </summary>
            public override global::System.Collections.Generic.IEnumerable<Container> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Annotation>, global::System.Collections.Generic.IEnumerable<Container>> annosacc, global::Vallavan.Syntax.Identifier id, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ParameterDeclaration, global::System.Collections.Generic.IEnumerable<Container>> pdacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                return global::Microsoft.FSharp.Collections.SeqModule.Append<Container>(annosacc.Result, pdacc.Result);
            }

            /// <summary>
            /// Shared instance; the result depends only on the arguments, so reusing it across
            /// calls and threads carries no per-call state.
            /// </summary>
            internal static readonly EventHeaderContainers Instance = new EventHeaderContainers();
        }
        /// <summary>
        /// Case for an event list with no entries. Its single-argument Invoke ignores the NodePath
        /// and returns whatever sequence the constructor received.
        /// </summary>
        [global::System.Serializable]
        internal sealed class EmptyEventListContainers : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::System.Collections.Generic.IEnumerable<Container>>
        {
            /// <summary>
            /// Stored once by the constructor and returned as the same reference on every call. If
            /// consumers enumerate the result more than once, this sequence must support repeated
            /// enumeration.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::System.Collections.Generic.IEnumerable<Container> initial;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal EmptyEventListContainers(global::System.Collections.Generic.IEnumerable<Container> initial)
            {
                // Whatever the caller passes, including an empty sequence, becomes the answer for
                // every empty event list this object handles.
                this.initial = initial;
            }
            /// <summary>
            /// The context argument is accepted only to match the function shape that the
            /// event-list fold expects.
            /// </summary>
            public override global::System.Collections.Generic.IEnumerable<Container> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx)
            {
                return initial;
            }

        }
        /// <summary>
        /// Joins the folded results of two event declarations into one sequence, the first
        /// declaration's containers before the second's.
        /// </summary>
        [global::System.Serializable]
        internal sealed class EventListContainers : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Generic.IEnumerable<Container>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Generic.IEnumerable<Container>>, global::System.Collections.Generic.IEnumerable<Container>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal EventListContainers()
            {
            }

            /// <summary>
            /// Example: ed1acc.Result = [e1] and ed2acc.Result = [e2, e3] yield e1, e2, e3.
            /// Swapping the two arguments would reverse the order in which consumers see the
            /// events.
            /// </summary>
            public override global::System.Collections.Generic.IEnumerable<Container> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Generic.IEnumerable<Container>> ed1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Generic.IEnumerable<Container>> ed2acc)
            {
                return global::Microsoft.FSharp.Collections.SeqModule.Append<Container>(ed1acc.Result, ed2acc.Result);
            }

            /// <summary>
            /// Single shared instance; the class carries no data of its own.
            /// </summary>
            internal static readonly EventListContainers Instance = new EventListContainers();
        }
        /// <summary>
        /// An event declaration contributes exactly the containers folded from its header tuple
        /// (annotations, identifier, parameters, positions), with nothing added or removed.
        /// </summary>
        [global::System.Serializable]
        internal sealed class EventDeclarationContainers : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Annotation>, global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.ParameterDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<Container>>, global::System.Collections.Generic.IEnumerable<Container>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal EventDeclarationContainers()
            {
            }

            public override global::System.Collections.Generic.IEnumerable<Container> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Annotation>, global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.ParameterDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::System.Collections.Generic.IEnumerable<Container>> ehacc)
            {
                // This passes the header Result through unchanged, so an event's containers are
                // whatever its header fold produced.
                return ehacc.Result;
            }

            internal static readonly EventDeclarationContainers Instance = new EventDeclarationContainers();
        }
        /// <summary>
        /// Assembles an object body's containers in a fixed order: the constructor's initial
        /// sequence, then variable declarations, procedures and finally events.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ObjectBodyContainers : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::System.Collections.Generic.IEnumerable<Container>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ProcedureDeclaration, global::System.Collections.Generic.IEnumerable<Container>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Generic.IEnumerable<Container>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<Container>>
        {
            /// <summary>
            /// Prefix placed before every child container in the result. When it is empty, the
            /// output is just the three child Results in order.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::System.Collections.Generic.IEnumerable<Container> initial;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ObjectBodyContainers(global::System.Collections.Generic.IEnumerable<Container> initial)
            {
                // Kept by reference and reused for every object body this instance combines.
                this.initial = initial;
            }

            /// <summary>
            /// Example: initial [i], variable declarations [v], procedures [p1, p2] and events []
            /// enumerate as i, v, p1, p2. The context and positions do not change the output.
            /// </summary>
            public override global::System.Collections.Generic.IEnumerable<Container> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::System.Collections.Generic.IEnumerable<Container>> vdsacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ProcedureDeclaration, global::System.Collections.Generic.IEnumerable<Container>> pdacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Generic.IEnumerable<Container>> edacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                // The appends nest from the inside out, so initial comes first and edacc last.
                // Reordering the arguments changes the order in which consumers receive
                // containers, while the lazy appends still defer all enumeration to the caller.
                return global::Microsoft.FSharp.Collections.SeqModule.Append<Container>(global::Microsoft.FSharp.Collections.SeqModule.Append<Container>(global::Microsoft.FSharp.Collections.SeqModule.Append<Container>(initial, vdsacc.Result), pdacc.Result), edacc.Result);
            }

        }
        /// <summary>
        /// A named type yields only the containers folded from its identifier.
        /// </summary>
        [global::System.Serializable]
        internal sealed class NamedTypeContainers : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.TypeDefinition, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<Container>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<Container>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal NamedTypeContainers()
            {
            }

            /// <summary>
            /// td and p arrive with the call but are not read. The output is idacc.Result as is.
            /// </summary>
            public override global::System.Collections.Generic.IEnumerable<Container> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.TypeDefinition td, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Identifier, global::System.Collections.Generic.IEnumerable<Container>> idacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                return idacc.Result;
            }

            /// <summary>
            /// Shared, field-free instance used for every named type.
            /// </summary>
            internal static readonly NamedTypeContainers Instance = new NamedTypeContainers();
        }
        /// <summary>
        /// An array type yields its element type's containers. The dimension list, for example [2;
        /// 3], has no effect on the output.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ArrayTypeContainers : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.TypeDefinition, global::Microsoft.FSharp.Collections.FSharpList<int>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.TypeDefinition, global::System.Collections.Generic.IEnumerable<Container>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<Container>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ArrayTypeContainers()
            {
            }

            /// <summary>
            /// tdacc is the folded element type, so nested arrays pass containers up level by level
            /// until a type that returns its own sequence is reached.
            /// </summary>
            public override global::System.Collections.Generic.IEnumerable<Container> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.TypeDefinition td, global::Microsoft.FSharp.Collections.FSharpList<int> dimensions, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.TypeDefinition, global::System.Collections.Generic.IEnumerable<Container>> tdacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                return tdacc.Result;
            }

            /// <summary>
            /// Shared instance; no per-array data is kept.
            /// </summary>
            internal static readonly ArrayTypeContainers Instance = new ArrayTypeContainers();
        }
        /// <summary>
        /// A dictionary type yields its key type's containers followed by its value type's.
        /// </summary>
        [global::System.Serializable]
        internal sealed class DictionaryTypeContainers : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.TypeDefinition, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.TypeDefinition, global::System.Collections.Generic.IEnumerable<Container>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.TypeDefinition, global::System.Collections.Generic.IEnumerable<Container>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<Container>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal DictionaryTypeContainers()
            {
            }

            /// <summary>
            /// Example: a key Result of [k] and a value Result of [v1, v2] give k, v1, v2. An empty
            /// key Result leaves only the value's containers.
            /// </summary>
            public override global::System.Collections.Generic.IEnumerable<Container> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.TypeDefinition td, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.TypeDefinition, global::System.Collections.Generic.IEnumerable<Container>> keyacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.TypeDefinition, global::System.Collections.Generic.IEnumerable<Container>> valueacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                return global::Microsoft.FSharp.Collections.SeqModule.Append<Container>(keyacc.Result, valueacc.Result);
            }

            /// <summary>
            /// Shared instance for all dictionary types.
            /// </summary>
            internal static readonly DictionaryTypeContainers Instance = new DictionaryTypeContainers();
        }
        /// <summary>
        /// A type with a single inner type definition passes that inner type's folded containers
        /// through unchanged.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ElementTypeContainers : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.TypeDefinition, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.TypeDefinition, global::System.Collections.Generic.IEnumerable<Container>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<Container>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ElementTypeContainers()
            {
            }

            public override global::System.Collections.Generic.IEnumerable<Container> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.TypeDefinition td, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.TypeDefinition, global::System.Collections.Generic.IEnumerable<Container>> eacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                // Only eacc is read; td and p do not alter the result.
                return eacc.Result;
            }

            /// <summary>
            /// Shared instance for this pass-through case.
            /// </summary>
            internal static readonly ElementTypeContainers Instance = new ElementTypeContainers();
        }
        /// <summary>
        /// Type case with no folded children. It returns the constructor's initial sequence
        /// whatever the type definition holds.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SimpleTypeContainers : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.TypeDefinition, global::System.Collections.Generic.IEnumerable<Container>>
        {
            /// <summary>
            /// Same reference returned for every type this instance is applied to.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::System.Collections.Generic.IEnumerable<Container> initial;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal SimpleTypeContainers(global::System.Collections.Generic.IEnumerable<Container> initial)
            {
                // Captured at construction; the caller decides what every such type contributes.
                this.initial = initial;
            }

            public override global::System.Collections.Generic.IEnumerable<Container> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.TypeDefinition td)
            {
                return initial;
            }

        }
        /// <summary>
        /// An identifier expression yields the containers of its folded inner expression; the
        /// identifier itself adds none.
        /// </summary>
        [global::System.Serializable]
        internal sealed class IdentifierExpressionContainers : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<Container>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<Container>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierExpressionContainers()
            {
            }

            public override global::System.Collections.Generic.IEnumerable<Container> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Identifier id, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<Container>> eacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                // The inner expression's containers pass through unchanged, so what this node
                // yields depends entirely on how that expression was folded.
                return eacc.Result;
            }

            /// <summary>
            /// Shared instance; all the data needed comes in as arguments.
            /// </summary>
            internal static readonly IdentifierExpressionContainers Instance = new IdentifierExpressionContainers();
        }
        /// <summary>
        /// Step for a non-empty annotation list: the head annotation's containers, then the
        /// containers of the remaining list.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AnnotationListContainers : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Annotation, global::System.Collections.Generic.IEnumerable<Container>>, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Annotation>, global::System.Collections.Generic.IEnumerable<Container>>, global::System.Collections.Generic.IEnumerable<Container>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal AnnotationListContainers()
            {
            }

            /// <summary>
            /// If the tail is folded by this same class down to EmptyAnnotationListContainers, a
            /// list [a1; a2] yields a1's containers, then a2's, then that empty case's initial
            /// sequence.
            /// </summary>
            public override global::System.Collections.Generic.IEnumerable<Container> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Annotation, global::System.Collections.Generic.IEnumerable<Container>> aacc, global::Vallavan.Folder.Folded<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Annotation>, global::System.Collections.Generic.IEnumerable<Container>> asacc)
            {
                return global::Microsoft.FSharp.Collections.SeqModule.Append<Container>(aacc.Result, asacc.Result);
            }

            /// <summary>
            /// Shared instance used at every step of an annotation list.
            /// </summary>
            internal static readonly AnnotationListContainers Instance = new AnnotationListContainers();
        }
        /// <summary>
        /// End-of-list case for annotations. It returns initial, which therefore becomes the last
        /// part of any annotation list's sequence.
        /// </summary>
        [global::System.Serializable]
        internal sealed class EmptyAnnotationListContainers : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::System.Collections.Generic.IEnumerable<Container>>
        {
            /// <summary>
            /// Returned as is each time the end of an annotation list is reached.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::System.Collections.Generic.IEnumerable<Container> initial;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal EmptyAnnotationListContainers(global::System.Collections.Generic.IEnumerable<Container> initial)
            {
                // Stored by reference; if this sequence is non-empty, its items appear after the
                // containers of every annotation list this instance ends.
                this.initial = initial;
            }
            public override global::System.Collections.Generic.IEnumerable<Container> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx)
            {
                return initial;
            }

        }
        /// <summary>
        /// Joins two folded permissions, the first permission's containers before the second's.
        /// </summary>
        [global::System.Serializable]
        internal sealed class PermissionListContainers : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Permission, global::System.Collections.Generic.IEnumerable<Container>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Permission, global::System.Collections.Generic.IEnumerable<Container>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<Container>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PermissionListContainers()
            {
            }

            public override global::System.Collections.Generic.IEnumerable<Container> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Permission, global::System.Collections.Generic.IEnumerable<Container>> p1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Permission, global::System.Collections.Generic.IEnumerable<Container>> p2acc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                // Example: [r] and [w] give r, w. The positions argument is not used in building
                // the result.
                return global::Microsoft.FSharp.Collections.SeqModule.Append<Container>(p1acc.Result, p2acc.Result);
            }

            /// <summary>
            /// Shared instance for permission lists.
            /// </summary>
            internal static readonly PermissionListContainers Instance = new PermissionListContainers();
        }
        /// <summary>
        /// A permission property contributes only the constructor's initial sequence; neither the
        /// Property node nor its PermissionInfo is read.
        /// </summary>
        [global::System.Serializable]
        internal sealed class PermissionPropertyContainers : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.PermissionInfo, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<Container>>
        {
            /// <summary>
            /// The sequence handed back for every permission property this instance handles.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::System.Collections.Generic.IEnumerable<Container> initial;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PermissionPropertyContainers(global::System.Collections.Generic.IEnumerable<Container> initial)
            {
                this.initial = initial;
            }

            public override global::System.Collections.Generic.IEnumerable<Container> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.PermissionInfo pi, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                // The same reference comes back for every permission property, so any items in
                // initial repeat once per such property in the combined output.
                return initial;
            }
        }
        /// <summary>
        /// Case for a property list with no entries; it returns the constructor's sequence for any
        /// context.
        /// </summary>
        [global::System.Serializable]
        internal sealed class EmptyPropertyListContainers : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::System.Collections.Generic.IEnumerable<Container>>
        {
            /// <summary>
            /// Returned unchanged for every empty property list.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::System.Collections.Generic.IEnumerable<Container> initial;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal EmptyPropertyListContainers(global::System.Collections.Generic.IEnumerable<Container> initial)
            {
                this.initial = initial;
            }
            public override global::System.Collections.Generic.IEnumerable<Container> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx)
            {
                // Because the NodePath is ignored, every empty property list folded with this
                // instance yields the same sequence.
                return initial;
            }

        }
        /// <summary>
        /// Joins two folded properties, the first property's containers before the second's.
        /// </summary>
        [global::System.Serializable]
        internal sealed class PropertyListContainers : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<Container>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<Container>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<Container>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PropertyListContainers()
            {
            }

            public override global::System.Collections.Generic.IEnumerable<Container> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<Container>> p1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<Container>> p2acc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                // Example: p1acc gives [] and p2acc gives [c] produce just c. The order of the two
                // arguments fixes the output order.
                return global::Microsoft.FSharp.Collections.SeqModule.Append<Container>(p1acc.Result, p2acc.Result);
            }

            /// <summary>
            /// Shared instance for property lists.
            /// </summary>
            internal static readonly PropertyListContainers Instance = new PropertyListContainers();
        }
        /// <summary>
        /// A property made of only an identifier contributes the constructor's initial sequence;
        /// the identifier k is not inspected.
        /// </summary>
        [global::System.Serializable]
        internal sealed class IdentifierPropertyContainers : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Identifier, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<Container>>
        {
            /// <summary>
            /// The sequence returned for every identifier-only property.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::System.Collections.Generic.IEnumerable<Container> initial;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal IdentifierPropertyContainers(global::System.Collections.Generic.IEnumerable<Container> initial)
            {
                this.initial = initial;
            }

            public override global::System.Collections.Generic.IEnumerable<Container> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier k, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                // Node, key and positions leave the result unchanged.
                return initial;
            }
        }
        /// <summary>
        /// A key/value property also returns only initial; neither the key k nor the string value v
        /// adds containers.
        /// </summary>
        [global::System.Serializable]
        internal sealed class KeyValuePropertyContainers : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Identifier, string, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<Container>>
        {
            /// <summary>
            /// The sequence returned for every key/value property this instance handles.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::System.Collections.Generic.IEnumerable<Container> initial;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal KeyValuePropertyContainers(global::System.Collections.Generic.IEnumerable<Container> initial)
            {
                this.initial = initial;
            }

            public override global::System.Collections.Generic.IEnumerable<Container> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier k, string v, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                // Example: properties with values "a" and "b" both yield the same initial
                // reference, so their outputs are identical.
                return initial;
            }
        }
        [global::System.Serializable]
        internal sealed partial class LabelPropertyContainers : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Identifier, string, FSharpOption<global::Vallavan.Syntax.LabelAttributes>, FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<Container>>>
        {
            /// <summary>
            /// Sequence held for the label-property case. Its function shape takes node, key,
            /// string and an optional LabelAttributes, and returns a further function that still
            /// needs the positions before it yields containers.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::System.Collections.Generic.IEnumerable<Container> initial;
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal LabelPropertyContainers(global::System.Collections.Generic.IEnumerable<Container> initial)
            {
                // Captured by reference at construction, like the other cases that hold an initial
                // sequence.
                this.initial = initial;
            }
        }
    }
}
