/*
 * Builds position-lookup handlers, one per kind of syntax property, as F# function objects. Each
 * handler's Invoke takes a node path and an array of Position values and returns a sequence of
 * PositionalNode by calling PositionalNodeFolders.cvy, with a freshly created empty sequence as
 * the third argument. Handlers with up to five arguments take them all in one Invoke. The label
 * and expression handlers take five arguments and return a second object that stores them and
 * later receives the position array. Most handler classes keep a single static Instance that
 * callers share. The annotated declaration handler first wraps its annotations and positions in an
 * AnnotatedParameterPositions value.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Semantics.PositionalTree;

internal static partial class PositionalNodeFolders
{
    /// <summary>
    /// Five-argument optimized F# closure that takes a node path, the folded annotation list, an
    /// identifier, the folded parameter declaration and a position array, and yields PositionalNode
    /// values. The result is built from the path, the folded annotations and the position array.
    /// The two null slots, the index and the seed position are fixed inside Invoke.
    /// </summary>
    [global::System.Serializable]
    internal sealed class AnnotatedDeclarationPositions : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<FSharpList<global::Vallavan.Syntax.Annotation>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ParameterDeclaration, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
        /// <summary>
        /// Holds no state, so one object can serve every call; callers reach it through the static
        /// Instance below.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal AnnotatedDeclarationPositions()
        {
        }



        /// <summary>
        /// Builds an AnnotatedParameterPositions from the folded annotations and the position
        /// array, then calls cvy with the path and a new empty sequence. With an empty position
        /// array the same wrapper is still built and passed on; what cvy then returns is decided
        /// there.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<FSharpList<global::Vallavan.Syntax.Annotation>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> annos, global::Vallavan.Syntax.Identifier id, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.ParameterDeclaration, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> pdacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
        {
            // Copied to locals before building the AnnotatedParameterPositions so the call below takes the path,
            // annotations and positions exactly as passed in.
            global::Vallavan.Semantics.SemanticAnalysis.NodePath path = ctx;
            global::Vallavan.Folder.Folded<FSharpList<global::Vallavan.Syntax.Annotation>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> annotations = annos;
            global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> positions = p;
            // Start index for the walk that cvy performs over the AnnotatedParameterPositions state; zero means the first
            // recorded position.
            int index = 0;
            global::Vallavan.Syntax.Position position;
            position = default(global::Vallavan.Syntax.Position);

            // Every other handler passes the raw position array to cvy; this one alone wraps the
            // annotations and positions in an AnnotatedParameterPositions, with two null slots, a start index of 0 and a
            // default position. The walk over the annotation positions therefore starts at the
            // first element, and changing the index or position seeds changes which positions are
            // reported first.
            return PositionalNodeFolders.cvy(path, new PositionalNodeFolders.AnnotatedParameterPositions(annotations, positions, null, null, index, position), SeqModule.Empty<global::Vallavan.Semantics.PositionalNode>());
        }


        /// <summary>
        /// Shared singleton. The class has no mutable fields, so all callers can reuse this one
        /// object, including callers on different threads.
        /// </summary>
        internal static readonly PositionalNodeFolders.AnnotatedDeclarationPositions Instance = new PositionalNodeFolders.AnnotatedDeclarationPositions();


    }

    /// <summary>
    /// Four-argument optimized closure for a plain property: node path, the Property node, its
    /// identifier and the position array. It takes all four in a single Invoke call, so no
    /// intermediate closure object is created.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PropertyPositions : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Identifier, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
        /// <summary>
        /// No fields to set. Callers use the Instance singleton instead of constructing new
        /// objects.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal PropertyPositions()
        {
        }



        /// <summary>
        /// The sequence comes from cvy applied to the path and the position array. The Property
        /// node and the identifier play no part in the result, so two properties with equal path
        /// and positions give equal output.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier k, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
        {
            // SeqModule.Empty is F#'s Seq.empty, so a new empty PositionalNode sequence goes to
            // cvy on each call.
            global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> empty = SeqModule.Empty<global::Vallavan.Semantics.PositionalNode>();
            // The value from cvy is returned as it is, without being enumerated or copied here.
            // Any laziness in that sequence reaches the caller.
            return PositionalNodeFolders.cvy(ctx, p, empty);
        }


        /// <summary>
        /// Singleton used wherever a PropertyPositions handler is needed.
        /// </summary>
        internal static readonly PositionalNodeFolders.PropertyPositions Instance = new PositionalNodeFolders.PropertyPositions();


    }

    /// <summary>
    /// Five-argument closure for a string-valued property: path, Property, identifier, the string
    /// value and the position array. Its type and body match TextPropertyPositions exactly, so the
    /// two produce the same output for the same path and positions.
    /// </summary>
    [global::System.Serializable]
    internal sealed class StringPropertyPositions : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Identifier, string, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
        /// <summary>
        /// Stateless. Callers reach it through Instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal StringPropertyPositions()
        {
        }



        /// <summary>
        /// The string value v has no effect on the result. Only ctx and p go to cvy, so a null or
        /// empty v gives the same output as any other string.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier k, string v, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
        {
            // A fresh empty sequence is created on each call and passed to cvy as its third
            // argument.
            global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> empty = SeqModule.Empty<global::Vallavan.Semantics.PositionalNode>();
            // Returns cvy's result for the path and positions.
            return PositionalNodeFolders.cvy(ctx, p, empty);
        }


        /// <summary>
        /// Shared singleton for string properties.
        /// </summary>
        internal static readonly PositionalNodeFolders.StringPropertyPositions Instance = new PositionalNodeFolders.StringPropertyPositions();


    }

    /// <summary>
    /// Handler for text properties. It has the same five parameters as the string handler (path,
    /// Property, identifier, string, positions) and the same body.
    /// </summary>
    [global::System.Serializable]
    internal sealed class TextPropertyPositions : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Identifier, string, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
        /// <summary>
        /// Stateless. Callers use the Instance field.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal TextPropertyPositions()
        {
        }



        /// <summary>
        /// As in the string handler, the result is built from ctx and p alone. Changing v, node or
        /// k does not change what cvy receives.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier k, string v, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
        {
            // A new empty PositionalNode sequence for cvy's third argument.
            global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> empty = SeqModule.Empty<global::Vallavan.Semantics.PositionalNode>();
            // Delegates to cvy with the path and the raw position array.
            return PositionalNodeFolders.cvy(ctx, p, empty);
        }


        /// <summary>
        /// Singleton for text properties.
        /// </summary>
        internal static readonly PositionalNodeFolders.TextPropertyPositions Instance = new PositionalNodeFolders.TextPropertyPositions();


    }

    /// <summary>
    /// Handler for properties whose value is an F# list of strings. It takes path, Property,
    /// identifier, the list and positions in one five-argument Invoke.
    /// </summary>
    [global::System.Serializable]
    internal sealed class StringListPropertyPositions : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Identifier, FSharpList<string>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
        /// <summary>
        /// Stateless. Callers use Instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal StringListPropertyPositions()
        {
        }



        /// <summary>
        /// The string list v is not walked here. The output is cvy's result for ctx and p, so an
        /// empty list and a long list with the same positions give the same sequence.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier k, FSharpList<string> v, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
        {
            // An empty sequence for the third argument of cvy.
            global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> empty = SeqModule.Empty<global::Vallavan.Semantics.PositionalNode>();
            // Returns whatever cvy yields for the path and positions.
            return PositionalNodeFolders.cvy(ctx, p, empty);
        }


        /// <summary>
        /// Singleton for string-list properties.
        /// </summary>
        internal static readonly PositionalNodeFolders.StringListPropertyPositions Instance = new PositionalNodeFolders.StringListPropertyPositions();


    }

    /// <summary>
    /// Handler for label properties. It takes six logical arguments: path, Property, identifier,
    /// label text, optional LabelAttributes and positions. OptimizedClosures.FSharpFunc takes at
    /// most five arguments in one Invoke, so this class takes the first five and returns a
    /// one-argument function that receives the positions.
    /// </summary>
    [global::System.Serializable]
    internal sealed class LabelPropertyPositions : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Identifier, string, FSharpOption<global::Vallavan.Syntax.LabelAttributes>, FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>>
    {
        /// <summary>
        /// Stateless. The per-call data lives in the LabelPropertyPositionsApplied object that
        /// Invoke returns.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal LabelPropertyPositions()
        {
        }


        /// <summary>
        /// Partial application: a new LabelPropertyPositionsApplied is created on every call and
        /// holds the five arguments. Nothing is computed until that object is invoked with a
        /// position array.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier k, string v, FSharpOption<global::Vallavan.Syntax.LabelAttributes> attributes)
        {
            // Passes this handler as the owner together with the captured arguments. An attributes
            // value of None is passed along unchanged.
            return new PositionalNodeFolders.LabelPropertyPositionsApplied(this, ctx, node, k, v, attributes);
        }


        /// <summary>
        /// Singleton for label properties. The Applied objects it returns are new on each call and
        /// are not shared.
        /// </summary>
        internal static readonly PositionalNodeFolders.LabelPropertyPositions Instance = new PositionalNodeFolders.LabelPropertyPositions();


    }

    /// <summary>
    /// Closure over the first five label arguments. Its Invoke takes the position array and
    /// completes the six-argument label handler.
    /// </summary>
    [global::System.Serializable]
    internal sealed class LabelPropertyPositionsApplied : FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
        /// <summary>
        /// The LabelPropertyPositions handler that created this closure. It is hidden from the
        /// debugger's variable view.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public PositionalNodeFolders.LabelPropertyPositions owner;

        /// <summary>
        /// Node path captured at the first application. Of the captured values, only this one
        /// reaches cvy in Invoke.
        /// </summary>
        public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

        /// <summary>
        /// The Property node captured at the first application.
        /// </summary>
        public global::Vallavan.Syntax.Property node;

        /// <summary>
        /// Identifier of the label property, captured as given.
        /// </summary>
        public global::Vallavan.Syntax.Identifier k;

        /// <summary>
        /// Label text captured from the first application. It may be null if the caller passed
        /// null.
        /// </summary>
        public string v;

        /// <summary>
        /// Optional label attributes. F# represents None as null at run time, so this field holds
        /// null when no attributes were given.
        /// </summary>
        public FSharpOption<global::Vallavan.Syntax.LabelAttributes> attributes;
        /// <summary>
        /// Copies the six arguments into public fields in the same order. There is no validation
        /// and no copying of the referenced objects.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal LabelPropertyPositionsApplied(PositionalNodeFolders.LabelPropertyPositions owner, global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier k, string v, FSharpOption<global::Vallavan.Syntax.LabelAttributes> attributes)
        {
            this.owner = owner;
            this.ctx = ctx;
            this.node = node;
            this.k = k;
            this.v = v;
            this.attributes = attributes;
        }


        /// <summary>
        /// Second stage of the label handler. It passes the captured path, the position array given
        /// now and a new empty sequence to cvy. The other captured fields are not read.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
        {
            global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> empty;
            // Copies the captured path into a local before the call. The field is public and could
            // be reassigned between calls.
            global::Vallavan.Semantics.SemanticAnalysis.NodePath path = ctx;
            // A fresh empty sequence on each invocation.
            empty = SeqModule.Empty<global::Vallavan.Semantics.PositionalNode>();

            // Returns cvy's sequence for the captured path and the supplied positions.
            return PositionalNodeFolders.cvy(path, p, empty);
        }
    }

    /// <summary>
    /// Handler for properties whose value is a list of optional identifiers, taking path, Property,
    /// identifier, the list and positions in one call.
    /// </summary>
    [global::System.Serializable]
    internal sealed class OptionalIdentifierListPropertyPositions : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Identifier, FSharpList<FSharpOption<global::Vallavan.Syntax.Identifier>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
        /// <summary>
        /// Stateless. Callers use Instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal OptionalIdentifierListPropertyPositions()
        {
        }



        /// <summary>
        /// The list vs may contain None entries or be empty. Neither matters here, because only ctx
        /// and p are passed to cvy.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier k, FSharpList<FSharpOption<global::Vallavan.Syntax.Identifier>> vs, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
        {
            // An empty PositionalNode sequence for cvy.
            global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> empty = SeqModule.Empty<global::Vallavan.Semantics.PositionalNode>();
            // Result from cvy for the path and the position array.
            return PositionalNodeFolders.cvy(ctx, p, empty);
        }


        /// <summary>
        /// Singleton for optional-identifier-list properties.
        /// </summary>
        internal static readonly PositionalNodeFolders.OptionalIdentifierListPropertyPositions Instance = new PositionalNodeFolders.OptionalIdentifierListPropertyPositions();


    }

    /// <summary>
    /// Handler for properties holding a list of IdentifierEqualsString pairs. It is a five-argument
    /// closure ending in the position array.
    /// </summary>
    [global::System.Serializable]
    internal sealed class IdentifierEqualsStringListPropertyPositions : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Identifier, Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.IdentifierEqualsString>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
        /// <summary>
        /// Stateless. Callers use Instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal IdentifierEqualsStringListPropertyPositions()
        {
        }



        /// <summary>
        /// The pair list iess is not inspected. The sequence is produced by cvy from ctx and p, so
        /// the number of pairs does not change the output.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier k, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.IdentifierEqualsString> iess, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
        {
            // A new empty sequence for the third argument of cvy.
            global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> empty = SeqModule.Empty<global::Vallavan.Semantics.PositionalNode>();
            // Returns cvy's output directly.
            return PositionalNodeFolders.cvy(ctx, p, empty);
        }


        /// <summary>
        /// Singleton for identifier-equals-string list properties.
        /// </summary>
        internal static readonly PositionalNodeFolders.IdentifierEqualsStringListPropertyPositions Instance = new PositionalNodeFolders.IdentifierEqualsStringListPropertyPositions();


    }

    /// <summary>
    /// Handler for properties holding a list of QualifiedNameEqualsQualifiedName mappings. It takes
    /// path, Property, identifier, the mapping list and positions together.
    /// </summary>
    [global::System.Serializable]
    internal sealed class QualifiedNameMappingListPropertyPositions : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Identifier, Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.QualifiedNameEqualsQualifiedName>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
        /// <summary>
        /// Stateless. Callers use Instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal QualifiedNameMappingListPropertyPositions()
        {
        }



        /// <summary>
        /// The mapping list v does not feed into the result. Only ctx and p reach cvy.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier k, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.QualifiedNameEqualsQualifiedName> v, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
        {
            // An empty PositionalNode sequence for cvy.
            global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> empty = SeqModule.Empty<global::Vallavan.Semantics.PositionalNode>();
            // Delegates to cvy with the path and positions.
            return PositionalNodeFolders.cvy(ctx, p, empty);
        }


        /// <summary>
        /// Singleton for qualified-name mapping list properties.
        /// </summary>
        internal static readonly PositionalNodeFolders.QualifiedNameMappingListPropertyPositions Instance = new PositionalNodeFolders.QualifiedNameMappingListPropertyPositions();


    }

    /// <summary>
    /// Handler for integer-valued properties. Its value parameter is an int, and the position array
    /// is the last argument.
    /// </summary>
    [global::System.Serializable]
    internal sealed class IntegerPropertyPositions : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Identifier, int, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
        /// <summary>
        /// Stateless. Callers use Instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal IntegerPropertyPositions()
        {
        }



        /// <summary>
        /// The integer v is ignored when building the result, so values such as 0, negative numbers
        /// or int.MaxValue all give the same cvy call for a given ctx and p.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier k, int v, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
        {
            // A new empty sequence, passed as cvy's third argument.
            global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> empty = SeqModule.Empty<global::Vallavan.Semantics.PositionalNode>();
            // Returns the cvy result.
            return PositionalNodeFolders.cvy(ctx, p, empty);
        }


        /// <summary>
        /// Singleton for integer properties.
        /// </summary>
        internal static readonly PositionalNodeFolders.IntegerPropertyPositions Instance = new PositionalNodeFolders.IntegerPropertyPositions();


    }

    /// <summary>
    /// Handler for boolean-valued properties. It takes path, Property, identifier, the bool and
    /// positions in one Invoke.
    /// </summary>
    [global::System.Serializable]
    internal sealed class BooleanPropertyPositions : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Identifier, bool, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
        /// <summary>
        /// Stateless. Callers use Instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal BooleanPropertyPositions()
        {
        }



        /// <summary>
        /// true and false produce the same output. The result depends only on ctx and p through
        /// cvy.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier k, bool v, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
        {
            // An empty sequence for cvy.
            global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> empty = SeqModule.Empty<global::Vallavan.Semantics.PositionalNode>();
            // Delegates to cvy.
            return PositionalNodeFolders.cvy(ctx, p, empty);
        }


        /// <summary>
        /// Singleton for boolean properties.
        /// </summary>
        internal static readonly PositionalNodeFolders.BooleanPropertyPositions Instance = new PositionalNodeFolders.BooleanPropertyPositions();


    }

    /// <summary>
    /// Handler for properties whose value is a single ObjectReference. It is a five-argument
    /// closure ending in the position array.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ObjectReferencePropertyPositions : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Identifier, global::Vallavan.Syntax.ObjectReference, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
        /// <summary>
        /// Stateless. Callers use Instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ObjectReferencePropertyPositions()
        {
        }



        /// <summary>
        /// The ObjectReference v is not resolved or examined here. Only ctx and p are handed to
        /// cvy.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier k, global::Vallavan.Syntax.ObjectReference v, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
        {
            // A fresh empty PositionalNode sequence.
            global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> empty = SeqModule.Empty<global::Vallavan.Semantics.PositionalNode>();
            // Returns cvy's result for the path and positions.
            return PositionalNodeFolders.cvy(ctx, p, empty);
        }


        /// <summary>
        /// Singleton for object-reference properties.
        /// </summary>
        internal static readonly PositionalNodeFolders.ObjectReferencePropertyPositions Instance = new PositionalNodeFolders.ObjectReferencePropertyPositions();


    }

    /// <summary>
    /// Handler for properties holding an F# list of ObjectReference values.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ObjectReferenceListPropertyPositions : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Identifier, Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.ObjectReference>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
        /// <summary>
        /// Stateless. Callers use Instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ObjectReferenceListPropertyPositions()
        {
        }



        /// <summary>
        /// The reference list v has no effect on the output, so an empty list and a populated one
        /// with equal ctx and p give the same sequence.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier k, Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.ObjectReference> v, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
        {
            // An empty sequence for the third argument.
            global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> empty = SeqModule.Empty<global::Vallavan.Semantics.PositionalNode>();
            // Returns what cvy yields.
            return PositionalNodeFolders.cvy(ctx, p, empty);
        }


        /// <summary>
        /// Singleton for object-reference list properties.
        /// </summary>
        internal static readonly PositionalNodeFolders.ObjectReferenceListPropertyPositions Instance = new PositionalNodeFolders.ObjectReferenceListPropertyPositions();


    }

    /// <summary>
    /// Handler for permission properties. Its fourth argument is a Folded Permission value that
    /// carries a PositionalNode sequence type, and the position array comes last.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PermissionPropertyPositions : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Permission, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
        /// <summary>
        /// Stateless. Callers use Instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal PermissionPropertyPositions()
        {
        }



        /// <summary>
        /// The folded permission value permacc is taken in but not passed to cvy. The result comes
        /// from ctx, p and a new empty sequence.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier k, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Permission, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> permacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
        {
            // A new empty sequence for cvy.
            global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> empty = SeqModule.Empty<global::Vallavan.Semantics.PositionalNode>();
            // Returns cvy's output.
            return PositionalNodeFolders.cvy(ctx, p, empty);
        }


        /// <summary>
        /// Singleton for permission properties.
        /// </summary>
        internal static readonly PositionalNodeFolders.PermissionPropertyPositions Instance = new PositionalNodeFolders.PermissionPropertyPositions();


    }

    /// <summary>
    /// Handler for expression properties. It takes six logical arguments: path, Property,
    /// identifier, folded expression, expression Position and the position array. The first five
    /// come in one Invoke, which returns a closure that receives the array.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ExpressionPropertyPositions : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Syntax.Position, FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>>
    {
        /// <summary>
        /// Stateless. Per-call data is held by the ExpressionPropertyPositionsApplied objects.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ExpressionPropertyPositions()
        {
        }


        /// <summary>
        /// Partial application: a new ExpressionPropertyPositionsApplied is allocated on each call
        /// and stores the five arguments. Work is deferred until a position array is supplied.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier k, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> eacc, global::Vallavan.Syntax.Position epos)
        {
            // Passes this handler as the owner so the returned closure keeps a reference back to
            // it.
            return new PositionalNodeFolders.ExpressionPropertyPositionsApplied(this, ctx, node, k, eacc, epos);
        }


        /// <summary>
        /// Singleton for expression properties. The closures it returns are created per call.
        /// </summary>
        internal static readonly PositionalNodeFolders.ExpressionPropertyPositions Instance = new PositionalNodeFolders.ExpressionPropertyPositions();


    }

    /// <summary>
    /// Closure holding the first five expression-property arguments. Its Invoke takes the position
    /// array and finishes the handler.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ExpressionPropertyPositionsApplied : FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
        /// <summary>
        /// The ExpressionPropertyPositions handler that created this closure. It is hidden from the
        /// debugger's variable view.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public PositionalNodeFolders.ExpressionPropertyPositions owner;

        /// <summary>
        /// Captured node path. It is the only stored value that Invoke passes on to cvy.
        /// </summary>
        public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

        /// <summary>
        /// The Property node captured at the first application.
        /// </summary>
        public global::Vallavan.Syntax.Property node;

        /// <summary>
        /// Identifier captured at the first application.
        /// </summary>
        public global::Vallavan.Syntax.Identifier k;

        /// <summary>
        /// The folded expression value captured from the first application.
        /// </summary>
        public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> eacc;

        /// <summary>
        /// The single expression Position captured from the first application. It is separate from
        /// the array that Invoke receives later.
        /// </summary>
        public global::Vallavan.Syntax.Position epos;
        /// <summary>
        /// Stores the six constructor arguments in fields of the same names, without checks.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ExpressionPropertyPositionsApplied(PositionalNodeFolders.ExpressionPropertyPositions owner, global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier k, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> eacc, global::Vallavan.Syntax.Position epos)
        {
            this.owner = owner;
            this.ctx = ctx;
            this.node = node;
            this.k = k;
            this.eacc = eacc;
            this.epos = epos;
        }


        /// <summary>
        /// Completes the expression handler. It calls cvy with the captured path, the array p
        /// supplied now and a new empty sequence. eacc and epos do not change the result.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
        {
            global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> empty;
            // Reads the public ctx field once into a local before calling cvy.
            global::Vallavan.Semantics.SemanticAnalysis.NodePath path = ctx;
            // An empty sequence created for this call.
            empty = SeqModule.Empty<global::Vallavan.Semantics.PositionalNode>();

            // Returns cvy's sequence.
            return PositionalNodeFolders.cvy(path, p, empty);
        }
    }

    /// <summary>
    /// Handler for alternate expression properties. Its type has the same six-argument shape as
    /// ExpressionPropertyPositions: path, Property, identifier, folded expression, expression
    /// Position, then positions.
    /// </summary>
    [global::System.Serializable]
    internal sealed class AlternateExpressionPropertyPositions : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Vallavan.Syntax.Position, FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>>
    {
        /// <summary>
        /// Stateless. Per-call data lives in the Applied objects.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal AlternateExpressionPropertyPositions()
        {
        }


        /// <summary>
        /// Returns a new AlternateExpressionPropertyPositionsApplied holding the five arguments.
        /// Nothing is computed until the position array is applied.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier k, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> eacc, global::Vallavan.Syntax.Position epos)
        {
            // The owner argument links the returned closure back to this handler.
            return new PositionalNodeFolders.AlternateExpressionPropertyPositionsApplied(this, ctx, node, k, eacc, epos);
        }


        /// <summary>
        /// Singleton for alternate expression properties.
        /// </summary>
        internal static readonly PositionalNodeFolders.AlternateExpressionPropertyPositions Instance = new PositionalNodeFolders.AlternateExpressionPropertyPositions();


    }

    /// <summary>
    /// Second-stage closure for alternate expression properties. It mirrors
    /// ExpressionPropertyPositionsApplied field for field.
    /// </summary>
    [global::System.Serializable]
    internal sealed class AlternateExpressionPropertyPositionsApplied : FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
        /// <summary>
        /// The creating AlternateExpressionPropertyPositions handler. It is hidden from the
        /// debugger's variable view.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public PositionalNodeFolders.AlternateExpressionPropertyPositions owner;

        /// <summary>
        /// Captured path, passed to cvy when Invoke runs.
        /// </summary>
        public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

        /// <summary>
        /// Captured Property node.
        /// </summary>
        public global::Vallavan.Syntax.Property node;

        /// <summary>
        /// Captured identifier.
        /// </summary>
        public global::Vallavan.Syntax.Identifier k;

        /// <summary>
        /// Captured folded expression.
        /// </summary>
        public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> eacc;

        /// <summary>
        /// Captured expression Position from the first stage.
        /// </summary>
        public global::Vallavan.Syntax.Position epos;
        /// <summary>
        /// Copies the six arguments into the public fields as given.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal AlternateExpressionPropertyPositionsApplied(PositionalNodeFolders.AlternateExpressionPropertyPositions owner, global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Syntax.Property node, global::Vallavan.Syntax.Identifier k, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> eacc, global::Vallavan.Syntax.Position epos)
        {
            this.owner = owner;
            this.ctx = ctx;
            this.node = node;
            this.k = k;
            this.eacc = eacc;
            this.epos = epos;
        }


        /// <summary>
        /// Calls cvy with the captured path, the array p supplied now and a new empty sequence,
        /// which gives the same result as the non-alternate expression closure for equal path and
        /// positions.
        /// </summary>
        public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
        {
            global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> empty;
            // Reads the captured path into a local.
            global::Vallavan.Semantics.SemanticAnalysis.NodePath path = ctx;
            // A fresh empty sequence for cvy.
            empty = SeqModule.Empty<global::Vallavan.Semantics.PositionalNode>();

            // Returns cvy's result.
            return PositionalNodeFolders.cvy(path, p, empty);
        }
    }

    [global::System.Serializable]
    internal sealed partial class TableRelationsPropertyPositions : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Identifier, global::Vallavan.Folder.Folded<FSharpList<global::Vallavan.Syntax.TableRelation>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>
    {
        /// <summary>
        /// Table relations handler, typed as a five-argument closure over path, Property,
        /// identifier, folded TableRelation list and positions. The constructor takes no arguments
        /// and sets no state.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal TableRelationsPropertyPositions()
        {
        }
    }
}
