/*
 * Supplies the node callbacks that combine name-resolution results while a syntax tree is folded.
 * The tree covers declarations, type definitions, annotations, permissions and properties. Each
 * nested type is an F# closure object: its Invoke receives the node path, the node's parts and its
 * position array, and returns a sequence of NameResolutionResult. Three patterns recur: pass one
 * child's Result through, append several children's Results in a fixed order, or return a captured
 * initial sequence for shapes that add nothing. Stateless closures share a single Default
 * instance, while those holding initial are built per use. PropertyLabelClosure works in two
 * stages, capturing its arguments into a PropertyLabelResult that receives the positions later.
 */
namespace IxdaRio.Reporting;

using Vallavan.Semantics;
using Vallavan.Syntax;
using System.Collections.Generic;

public static partial class NameResolutionReport
{
        internal sealed partial class EventSignatureFolder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Folder.Folded<System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>, Vallavan.Syntax.Identifier, Vallavan.Syntax.ParameterDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, System.Collections.Generic.IEnumerable<NameResolutionResult>>, System.Collections.Generic.IEnumerable<NameResolutionResult>>
        {
            /// <summary>
            /// Ignores the annotations, identifier and parameter declaration inside the folded
            /// tuple, as well as the node path, and returns only the Result already carried by the
            /// folded child. An event signature therefore adds nothing beyond what its parts
            /// produced.
            /// </summary>
            public override System.Collections.Generic.IEnumerable<NameResolutionResult> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>, Vallavan.Syntax.Identifier, Vallavan.Syntax.ParameterDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>, System.Collections.Generic.IEnumerable<NameResolutionResult>> ehacc)
            {
                return ehacc.Result;
            }

            /// <summary>
            /// The closure holds no fields, so one shared instance serves every caller and no new
            /// closure is allocated per use.
            /// </summary>
            internal static readonly NameResolutionReport.EventSignatureFolder Default = new NameResolutionReport.EventSignatureFolder();
        }

        /// <summary>
        /// Places the results of a declaration group's three child kinds after a starting sequence.
        /// It has no Default because each instance carries its own initial sequence, supplied by
        /// whoever builds the fold.
        /// </summary>
        internal sealed class DeclarationResultAccumulator : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, System.Collections.Generic.IEnumerable<NameResolutionResult>>, Vallavan.Folder.Folded<Vallavan.Syntax.ProcedureDeclaration, System.Collections.Generic.IEnumerable<NameResolutionResult>>, Vallavan.Folder.Folded<Vallavan.Syntax.EventDeclaration, System.Collections.Generic.IEnumerable<NameResolutionResult>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<NameResolutionResult>>
        {
            /// <summary>
            /// The sequence that always comes first in the combined result. The constructor stores
            /// the reference and Invoke reads it without changing it.
            /// </summary>
            public System.Collections.Generic.IEnumerable<NameResolutionResult> initial;

            /// <summary>
            /// Any sequence may be passed, including an empty one, in which case the output is just
            /// the three children's results in order.
            /// </summary>
            internal DeclarationResultAccumulator(System.Collections.Generic.IEnumerable<NameResolutionResult> initial)
            {
                this.initial = initial;
            }

            /// <summary>
            /// Because it derives from the optimized multi-argument closure base, all five
            /// arguments arrive in one call instead of through a chain of curried single-argument
            /// calls. The node path and the position array are not read.
            /// </summary>
            public override System.Collections.Generic.IEnumerable<NameResolutionResult> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, System.Collections.Generic.IEnumerable<NameResolutionResult>> vdsacc, Vallavan.Folder.Folded<Vallavan.Syntax.ProcedureDeclaration, System.Collections.Generic.IEnumerable<NameResolutionResult>> pdacc, Vallavan.Folder.Folded<Vallavan.Syntax.EventDeclaration, System.Collections.Generic.IEnumerable<NameResolutionResult>> edacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                // The order is initial, then variable declarations, then the procedure, then the
                // event, built by nesting Seq.append calls, which are lazy, so no child sequence
                // is enumerated here. For example, if initial yields a, variables yield b and c,
                // the procedure yields nothing and the event yields d, the result enumerates a, b,
                // c, d.
                return Microsoft.FSharp.Collections.SeqModule.Append(Microsoft.FSharp.Collections.SeqModule.Append(Microsoft.FSharp.Collections.SeqModule.Append(this.initial, vdsacc.Result), pdacc.Result), edacc.Result);
            }
        }

        /// <summary>
        /// For a type definition that names a qualified name, the result is exactly the qualified
        /// name's folded Result; the TypeDefinition itself adds nothing.
        /// </summary>
        internal sealed class QualifiedNameResultSelector : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.TypeDefinition, Vallavan.Folder.Folded<Vallavan.Syntax.QualifiedName, System.Collections.Generic.IEnumerable<NameResolutionResult>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<NameResolutionResult>>
        {
            /// <summary>
            /// Construction is limited to this assembly; callers normally use the shared Default,
            /// since the closure has no state.
            /// </summary>
            internal QualifiedNameResultSelector()
            {
            }

            /// <summary>
            /// td, the node path and the position array are accepted to match the callback shape
            /// but are not read.
            /// </summary>
            public override System.Collections.Generic.IEnumerable<NameResolutionResult> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.TypeDefinition td, Vallavan.Folder.Folded<Vallavan.Syntax.QualifiedName, System.Collections.Generic.IEnumerable<NameResolutionResult>> qnacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return qnacc.Result;
            }

            internal static readonly NameResolutionReport.QualifiedNameResultSelector Default = new NameResolutionReport.QualifiedNameResultSelector();
        }

        /// <summary>
        /// Handles a type definition that carries an element type definition and a list of integers
        /// named dimensions; only the element's folded Result is kept.
        /// </summary>
        internal sealed class TypeArgumentFolder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.TypeDefinition, Microsoft.FSharp.Collections.FSharpList<int>, Vallavan.Folder.Folded<Vallavan.Syntax.TypeDefinition, System.Collections.Generic.IEnumerable<NameResolutionResult>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<NameResolutionResult>>
        {
            internal TypeArgumentFolder()
            {
            }

            /// <summary>
            /// The dimensions list is never inspected, so an empty list and a list such as [3; 4]
            /// give the same output: whatever the inner type definition resolved to.
            /// </summary>
            public override System.Collections.Generic.IEnumerable<NameResolutionResult> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.TypeDefinition td, Microsoft.FSharp.Collections.FSharpList<int> dimensions, Vallavan.Folder.Folded<Vallavan.Syntax.TypeDefinition, System.Collections.Generic.IEnumerable<NameResolutionResult>> tdacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return tdacc.Result;
            }

            internal static readonly NameResolutionReport.TypeArgumentFolder Default = new NameResolutionReport.TypeArgumentFolder();
        }

        /// <summary>
        /// Combines two folded type definitions, named key and value, into one sequence, with the
        /// key's results first.
        /// </summary>
        internal sealed class KeyValueResultAppender : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.TypeDefinition, Vallavan.Folder.Folded<Vallavan.Syntax.TypeDefinition, System.Collections.Generic.IEnumerable<NameResolutionResult>>, Vallavan.Folder.Folded<Vallavan.Syntax.TypeDefinition, System.Collections.Generic.IEnumerable<NameResolutionResult>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<NameResolutionResult>>
        {
            internal KeyValueResultAppender()
            {
            }

            public override System.Collections.Generic.IEnumerable<NameResolutionResult> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.TypeDefinition td, Vallavan.Folder.Folded<Vallavan.Syntax.TypeDefinition, System.Collections.Generic.IEnumerable<NameResolutionResult>> keyacc, Vallavan.Folder.Folded<Vallavan.Syntax.TypeDefinition, System.Collections.Generic.IEnumerable<NameResolutionResult>> valueacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                // Seq.append defers enumeration, so the key sequence is consumed fully before the
                // value sequence is started. If the key yields x and the value yields y and z, the
                // caller sees x, y, z.
                return Microsoft.FSharp.Collections.SeqModule.Append(keyacc.Result, valueacc.Result);
            }

            internal static readonly NameResolutionReport.KeyValueResultAppender Default = new NameResolutionReport.KeyValueResultAppender();
        }

        /// <summary>
        /// Passes through the Result of a single nested type definition. The outer td, the node
        /// path and the positions contribute nothing.
        /// </summary>
        internal sealed class TypeDefinitionFolder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.TypeDefinition, Vallavan.Folder.Folded<Vallavan.Syntax.TypeDefinition, System.Collections.Generic.IEnumerable<NameResolutionResult>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<NameResolutionResult>>
        {
            internal TypeDefinitionFolder()
            {
            }

            public override System.Collections.Generic.IEnumerable<NameResolutionResult> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.TypeDefinition td, Vallavan.Folder.Folded<Vallavan.Syntax.TypeDefinition, System.Collections.Generic.IEnumerable<NameResolutionResult>> eacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return eacc.Result;
            }

            internal static readonly NameResolutionReport.TypeDefinitionFolder Default = new NameResolutionReport.TypeDefinitionFolder();
        }

        /// <summary>
        /// Used for a type definition with no folded children, returning a fixed sequence whatever
        /// the type definition is.
        /// </summary>
        internal sealed class ConstantTypeResult : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.TypeDefinition, System.Collections.Generic.IEnumerable<NameResolutionResult>>
        {
            /// <summary>
            /// The sequence returned for every type definition this closure sees. It is set once by
            /// the constructor.
            /// </summary>
            public System.Collections.Generic.IEnumerable<NameResolutionResult> initial;

            internal ConstantTypeResult(System.Collections.Generic.IEnumerable<NameResolutionResult> initial)
            {
                this.initial = initial;
            }

            /// <summary>
            /// td and the node path are ignored, so two different type definitions handled by the
            /// same instance yield the very same sequence reference.
            /// </summary>
            public override System.Collections.Generic.IEnumerable<NameResolutionResult> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.TypeDefinition td)
            {
                return this.initial;
            }
        }

        /// <summary>
        /// For a node made of an identifier and an expression, only the expression's folded Result
        /// is returned. The identifier itself adds no entry at this point.
        /// </summary>
        internal sealed class IdentifierExpressionFolder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<NameResolutionResult>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<NameResolutionResult>>
        {
            internal IdentifierExpressionFolder()
            {
            }

            /// <summary>
            /// id and p are not read. Any results for the identifier have to come from elsewhere in
            /// the fold, as nothing here produces one.
            /// </summary>
            public override System.Collections.Generic.IEnumerable<NameResolutionResult> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Identifier id, Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<NameResolutionResult>> eacc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return eacc.Result;
            }

            internal static readonly NameResolutionReport.IdentifierExpressionFolder Default = new NameResolutionReport.IdentifierExpressionFolder();
        }

        /// <summary>
        /// Joins the folded result of one annotation with that of an annotation list, keeping the
        /// single annotation's results first.
        /// </summary>
        internal sealed class AnnotationFolder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.Annotation, System.Collections.Generic.IEnumerable<NameResolutionResult>>, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>, System.Collections.Generic.IEnumerable<NameResolutionResult>>, System.Collections.Generic.IEnumerable<NameResolutionResult>>
        {
            internal AnnotationFolder()
            {
            }

            public override System.Collections.Generic.IEnumerable<NameResolutionResult> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Annotation, System.Collections.Generic.IEnumerable<NameResolutionResult>> aacc, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>, System.Collections.Generic.IEnumerable<NameResolutionResult>> asacc)
            {
                // Seq.append is lazy, so neither sequence is enumerated until the caller does so.
                // When both are empty, the result is an empty sequence.
                return Microsoft.FSharp.Collections.SeqModule.Append(aacc.Result, asacc.Result);
            }

            internal static readonly NameResolutionReport.AnnotationFolder Default = new NameResolutionReport.AnnotationFolder();
        }

        /// <summary>
        /// A single-argument closure taking only the node path; it returns the captured sequence
        /// for a property case that has no parts to fold.
        /// </summary>
        internal sealed class EmptyPropertyResult : Microsoft.FSharp.Core.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, System.Collections.Generic.IEnumerable<NameResolutionResult>>
        {
            /// <summary>
            /// Returned unchanged on every call; set once by the constructor.
            /// </summary>
            public System.Collections.Generic.IEnumerable<NameResolutionResult> initial;

            internal EmptyPropertyResult(System.Collections.Generic.IEnumerable<NameResolutionResult> initial)
            {
                this.initial = initial;
            }

            /// <summary>
            /// The node path is not read, so every call on one instance returns the same reference.
            /// </summary>
            public override System.Collections.Generic.IEnumerable<NameResolutionResult> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx)
            {
                return this.initial;
            }
        }

        /// <summary>
        /// Combines two folded permissions, the first one's results before the second's.
        /// </summary>
        internal sealed class PermissionFolder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.Permission, System.Collections.Generic.IEnumerable<NameResolutionResult>>, Vallavan.Folder.Folded<Vallavan.Syntax.Permission, System.Collections.Generic.IEnumerable<NameResolutionResult>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<NameResolutionResult>>
        {
            internal PermissionFolder()
            {
            }

            /// <summary>
            /// Only the two Results are used; the node path and positions are ignored. Enumeration
            /// of p1acc's sequence completes before p2acc's begins, because Seq.append is
            /// sequential and lazy.
            /// </summary>
            public override System.Collections.Generic.IEnumerable<NameResolutionResult> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Permission, System.Collections.Generic.IEnumerable<NameResolutionResult>> p1acc, Vallavan.Folder.Folded<Vallavan.Syntax.Permission, System.Collections.Generic.IEnumerable<NameResolutionResult>> p2acc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return Microsoft.FSharp.Collections.SeqModule.Append(p1acc.Result, p2acc.Result);
            }

            internal static readonly NameResolutionReport.PermissionFolder Default = new NameResolutionReport.PermissionFolder();
        }

        /// <summary>
        /// For a property carrying permission info, returns the captured sequence and ignores the
        /// property node, the PermissionInfo and the positions.
        /// </summary>
        internal sealed class PermissionInfoFolder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.PermissionInfo, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<NameResolutionResult>>
        {
            /// <summary>
            /// The fixed sequence returned by Invoke; assigned only by the constructor.
            /// </summary>
            public System.Collections.Generic.IEnumerable<NameResolutionResult> initial;

            internal PermissionInfoFolder(System.Collections.Generic.IEnumerable<NameResolutionResult> initial)
            {
                this.initial = initial;
            }

            public override System.Collections.Generic.IEnumerable<NameResolutionResult> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.PermissionInfo pi, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return this.initial;
            }
        }

        /// <summary>
        /// Same single-argument shape and body as EmptyPropertyResult: given a node path, it hands
        /// back the captured sequence.
        /// </summary>
        internal sealed class InitialPathResult : Microsoft.FSharp.Core.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, System.Collections.Generic.IEnumerable<NameResolutionResult>>
        {
            /// <summary>
            /// Stored by the constructor and returned as the same reference on each call.
            /// </summary>
            public System.Collections.Generic.IEnumerable<NameResolutionResult> initial;

            internal InitialPathResult(System.Collections.Generic.IEnumerable<NameResolutionResult> initial)
            {
                this.initial = initial;
            }

            public override System.Collections.Generic.IEnumerable<NameResolutionResult> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx)
            {
                return this.initial;
            }
        }

        /// <summary>
        /// Appends the folded results of two properties in argument order, so a pair of properties
        /// produces the first one's entries followed by the second's.
        /// </summary>
        internal sealed class PropertyPairFolder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<NameResolutionResult>>, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<NameResolutionResult>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<NameResolutionResult>>
        {
            internal PropertyPairFolder()
            {
            }

            /// <summary>
            /// The node path and positions are not consulted; only the two Results reach the
            /// output.
            /// </summary>
            public override System.Collections.Generic.IEnumerable<NameResolutionResult> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<NameResolutionResult>> p1acc, Vallavan.Folder.Folded<Vallavan.Syntax.Property, System.Collections.Generic.IEnumerable<NameResolutionResult>> p2acc, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return Microsoft.FSharp.Collections.SeqModule.Append(p1acc.Result, p2acc.Result);
            }

            internal static readonly NameResolutionReport.PropertyPairFolder Default = new NameResolutionReport.PropertyPairFolder();
        }

        /// <summary>
        /// For a property made of a key identifier alone, returns the captured sequence. The
        /// identifier k is not resolved or looked at here.
        /// </summary>
        internal sealed class PropertyIdentifierConstant : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<NameResolutionResult>>
        {
            public System.Collections.Generic.IEnumerable<NameResolutionResult> initial;

            internal PropertyIdentifierConstant(System.Collections.Generic.IEnumerable<NameResolutionResult> initial)
            {
                this.initial = initial;
            }

            /// <summary>
            /// All four arguments are ignored, so every key-only property handled by this instance
            /// yields the same sequence.
            /// </summary>
            public override System.Collections.Generic.IEnumerable<NameResolutionResult> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return this.initial;
            }
        }

        /// <summary>
        /// Handles a property with a key identifier and a string value, returning the captured
        /// sequence regardless of either.
        /// </summary>
        internal sealed class PropertyStringConstant : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, string, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<NameResolutionResult>>
        {
            public System.Collections.Generic.IEnumerable<NameResolutionResult> initial;

            internal PropertyStringConstant(System.Collections.Generic.IEnumerable<NameResolutionResult> initial)
            {
                this.initial = initial;
            }

            /// <summary>
            /// Neither k nor the string v is examined, so an empty string, a null string or any
            /// other value leads to the same output.
            /// </summary>
            public override System.Collections.Generic.IEnumerable<NameResolutionResult> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, string v, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return this.initial;
            }
        }

        /// <summary>
        /// Same argument shape and body as PropertyStringConstant: key, string and positions are
        /// ignored and the captured sequence is returned.
        /// </summary>
        internal sealed class PropertyStringTextFolder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, string, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<NameResolutionResult>>
        {
            public System.Collections.Generic.IEnumerable<NameResolutionResult> initial;

            internal PropertyStringTextFolder(System.Collections.Generic.IEnumerable<NameResolutionResult> initial)
            {
                this.initial = initial;
            }

            /// <summary>
            /// The string v is not parsed or checked, so the text has no effect on the result.
            /// </summary>
            public override System.Collections.Generic.IEnumerable<NameResolutionResult> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, string v, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return this.initial;
            }
        }

        /// <summary>
        /// Handles a property with a key identifier and a list of strings, returning the captured
        /// sequence.
        /// </summary>
        internal sealed class PropertyStringListConstant : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Microsoft.FSharp.Collections.FSharpList<string>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<NameResolutionResult>>
        {
            public System.Collections.Generic.IEnumerable<NameResolutionResult> initial;

            internal PropertyStringListConstant(System.Collections.Generic.IEnumerable<NameResolutionResult> initial)
            {
                this.initial = initial;
            }

            /// <summary>
            /// The list v is never walked, so an empty list and a long one give the same result.
            /// </summary>
            public override System.Collections.Generic.IEnumerable<NameResolutionResult> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, Microsoft.FSharp.Collections.FSharpList<string> v, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return this.initial;
            }
        }

        /// <summary>
        /// A two-stage callback for label properties. The first call takes the path, property, key,
        /// string value and optional attributes; it returns a further function that still needs the
        /// position array.
        /// </summary>
        internal sealed class PropertyLabelClosure : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, string, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.LabelAttributes>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<NameResolutionResult>>>
        {
            /// <summary>
            /// The sequence the second stage ultimately returns; it is passed on to each
            /// PropertyLabelResult this closure creates.
            /// </summary>
            public System.Collections.Generic.IEnumerable<NameResolutionResult> initial;

            internal PropertyLabelClosure(System.Collections.Generic.IEnumerable<NameResolutionResult> initial)
            {
                this.initial = initial;
            }

            /// <summary>
            /// Builds a new PropertyLabelResult on each call, capturing the five arguments plus
            /// this closure as its owner. Nothing is computed until that returned function is
            /// invoked with positions.
            /// </summary>
            public override Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<NameResolutionResult>> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, string v, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.LabelAttributes> attributes)
            {
                // Passing this lets the second stage read initial through its Owner at call time
                // rather than only from its own copy.
                return new NameResolutionReport.PropertyLabelResult(this.initial, this, ctx, node, k, v, attributes);
            }
        }

        /// <summary>
        /// The second stage of PropertyLabelClosure: a one-argument closure that receives the
        /// position array and produces the label property's results.
        /// </summary>
        internal sealed class PropertyLabelResult : Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<NameResolutionResult>>
        {
            /// <summary>
            /// Copied from the owner at construction; Invoke reads Owner.initial instead of this
            /// field.
            /// </summary>
            public System.Collections.Generic.IEnumerable<NameResolutionResult> initial;
            /// <summary>
            /// The PropertyLabelClosure that created this instance; Invoke reads its initial field
            /// when called.
            /// </summary>
            public NameResolutionReport.PropertyLabelClosure Owner;
            /// <summary>
            /// These captured fields hold the first-stage arguments so they travel with the
            /// returned function; Invoke reads none of them.
            /// </summary>
            public Vallavan.Semantics.SemanticAnalysis.NodePath ctx;
            public Vallavan.Syntax.Property node;
            public Vallavan.Syntax.Identifier Key;
            public string Value;
            /// <summary>
            /// Holds the optional label attributes exactly as received, which may be None.
            /// </summary>
            public Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.LabelAttributes> attributes;

            internal PropertyLabelResult(System.Collections.Generic.IEnumerable<NameResolutionResult> initial, NameResolutionReport.PropertyLabelClosure owner, Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, string v, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.LabelAttributes> attributes)
            {
                this.initial = initial;
                this.Owner = owner;
                this.ctx = ctx;
                this.node = node;
                this.Key = k;
                this.Value = v;
                this.attributes = attributes;
            }

            /// <summary>
            /// Returns the owner's current initial. At construction this is the same reference as
            /// the local initial field, because the owner passes its own initial alongside itself.
            /// </summary>
            public override System.Collections.Generic.IEnumerable<NameResolutionResult> Invoke(System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return this.Owner.initial;
            }
        }

        /// <summary>
        /// For a property with a key and a folded list of optional identifiers, puts the captured
        /// sequence before the list's folded Result.
        /// </summary>
        internal sealed class IdentifierEqualsFolder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Identifier>>, System.Collections.Generic.IEnumerable<NameResolutionResult>>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<NameResolutionResult>>
        {
            /// <summary>
            /// The prefix placed ahead of the list's results on every call.
            /// </summary>
            public System.Collections.Generic.IEnumerable<NameResolutionResult> initial;

            internal IdentifierEqualsFolder(System.Collections.Generic.IEnumerable<NameResolutionResult> initial)
            {
                this.initial = initial;
            }

            /// <summary>
            /// The property node, key k and positions are not read; only initial and vs.Result
            /// reach the output.
            /// </summary>
            public override System.Collections.Generic.IEnumerable<NameResolutionResult> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, Vallavan.Folder.Folded<Microsoft.FSharp.Collections.FSharpList<Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.Identifier>>, System.Collections.Generic.IEnumerable<NameResolutionResult>> vs, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                // Enumerable.Concat is deferred, so neither input is enumerated here. If initial
                // yields a and the list's Result yields b and c, callers see a, b, c, and if the
                // list produced nothing, only a.
                return System.Linq.Enumerable.Concat(this.initial, vs.Result);
            }
        }

        /// <summary>
        /// For a property with a key and a list of identifier-equals-string entries, returns the
        /// captured sequence without looking at the entries.
        /// </summary>
        internal sealed class PropertyIdentifierEqualsConstant : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Vallavan.Semantics.SemanticAnalysis.NodePath, Vallavan.Syntax.Property, Vallavan.Syntax.Identifier, Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.IdentifierEqualsString>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>, System.Collections.Generic.IEnumerable<NameResolutionResult>>
        {
            public System.Collections.Generic.IEnumerable<NameResolutionResult> initial;

            internal PropertyIdentifierEqualsConstant(System.Collections.Generic.IEnumerable<NameResolutionResult> initial)
            {
                this.initial = initial;
            }

            /// <summary>
            /// iess is never iterated, so the number and content of the entries, including an empty
            /// list, do not change the result.
            /// </summary>
            public override System.Collections.Generic.IEnumerable<NameResolutionResult> Invoke(Vallavan.Semantics.SemanticAnalysis.NodePath ctx, Vallavan.Syntax.Property node, Vallavan.Syntax.Identifier k, Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.IdentifierEqualsString> iess, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position> p)
            {
                return this.initial;
            }
        }
}
