using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;

namespace Vallavan.Semantics
{
    public static partial class NodePathContextBuilder
    {
        internal sealed partial class SortClauseFolder<r>
        {
            /// <summary>A sort clause: the results of its fields, then of its conditions; the direction adds none.</summary>
            public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx, Folded<FSharpList<Identifier>, IEnumerable<r>> facc, FSharpOption<SortDirection> direction, Folded<FSharpList<Condition>, IEnumerable<r>> cacc) =>
                SeqModule.Append(facc.Result, cacc.Result);
        }

        internal sealed partial class PassInitialSequence<r>
        {
            internal PassInitialSequence(IEnumerable<r> initial)
            {
                this.initial = initial;
            }

            /// <summary>A leaf node: the initial value, whatever the context.</summary>
            public override IEnumerable<r> Invoke(SemanticAnalysis.NodePath ctx) => initial;
        }

        internal sealed partial class ExpressionPropertyBinding<r>
        {
            internal ExpressionPropertyBinding(ExpressionPropertyBinder<r> binder, SemanticAnalysis.NodePath ctx, Identifier id, Folded<Expression, IEnumerable<r>> eacc, Folded<Property, IEnumerable<r>> pacc, Position epos)
            {
                this.Binder = binder;
                this.ctx = ctx;
                this.id = id;
                this.eacc = eacc;
                this.pacc = pacc;
                this.epos = epos;
            }

            /// <summary>An expression property: the results of its expression, then of its own properties.</summary>
            public override IEnumerable<r> Invoke(ImmutableArray<Position> p) => SeqModule.Append(eacc.Result, pacc.Result);
        }

        internal sealed partial class ReportExtensionContextAppender<r>
        {
            /// <summary>
            /// A report extension in source order: properties, dataset changes, request page,
            /// rendering, labels, then code. Absent sections add nothing.
            /// </summary>
            public override IEnumerable<r> Invoke(FSharpOption<Folded<Labels, IEnumerable<r>>> lacc, Folded<Tuple<FSharpList<VariableDeclarations>, ProcedureDeclaration, EventDeclaration, ImmutableArray<Position>>, IEnumerable<r>> cacc)
            {
                IEnumerable<r> result = pacc.Result;
                if (dscacc != null) result = SeqModule.Append(result, dscacc.Value.Result);
                if (rpeacc != null) result = SeqModule.Append(result, rpeacc.Value.Result);
                if (reacc != null) result = SeqModule.Append(result, reacc.Value.Result);
                if (lacc != null) result = SeqModule.Append(result, lacc.Value.Result);
                return SeqModule.Append(result, cacc.Result);
            }
        }
    }
}
