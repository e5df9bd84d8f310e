/*
 * Defines the int-valued combine functions for a fold over Vallavan syntax that computes a depth.
 * Each node kind gets an F# function object whose Invoke receives the already folded int results
 * of the node's children and returns the largest of them. Leaf kinds such as raw identifiers,
 * names, strings, integers and bare positions return 0. The two factories, ForDepthFactory and
 * AnnotationScopeFactory, take the first group of arguments and return a new object that captures
 * them and waits for the statement or position argument still to come. Nothing here adds to a
 * value, so every result is either the largest child value passed in or 0. The unit context and
 * the position arrays never influence a result.
 */
namespace Vallavan.Folder;

using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

/// <summary>
/// Depth combiners: each takes the maximum of the folded results of its parts.
/// </summary>
public static partial class SuperCombiner
{
    internal sealed partial class ForDepthFactory : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
        global::Microsoft.FSharp.Core.Unit, 
        global::Vallavan.Folder.Folded<
            global::Vallavan.Syntax.Expression, 
            int>, 
        global::Vallavan.Folder.Folded<
            global::Vallavan.Syntax.Expression, 
            int>, 
        global::Vallavan.Syntax.ForDirection, 
        global::Vallavan.Folder.Folded<
            global::Vallavan.Syntax.Expression, 
            int>, 
        global::Microsoft.FSharp.Core.FSharpFunc<
            global::Vallavan.Folder.Folded<
                global::Vallavan.Syntax.Statement, 
                int>, 
            global::Microsoft.FSharp.Core.FSharpFunc<
                global::System.Collections.Immutable.ImmutableArray<
                    global::Vallavan.Syntax.Position>, 
                int>>>
    {
        /// <summary>
        /// Takes the five header arguments in one call, as OptimizedClosures.FSharpFunc allows, and
        /// returns a ForDepthCombiner holding them until the body's folded result and the positions
        /// arrive. No depth is computed at this stage; the three expression results are read only
        /// when the returned function is invoked.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::Microsoft.FSharp.Core.FSharpFunc<
            global::Vallavan.Folder.Folded<
                global::Vallavan.Syntax.Statement, 
                int>, 
            global::Microsoft.FSharp.Core.FSharpFunc<
                global::System.Collections.Immutable.ImmutableArray<
                    global::Vallavan.Syntax.Position>, 
                int>> Invoke(global::Microsoft.FSharp.Core.Unit ctx, 
            global::Vallavan.Folder.Folded<
                global::Vallavan.Syntax.Expression, 
                int> e1acc, 
            global::Vallavan.Folder.Folded<
                global::Vallavan.Syntax.Expression, 
                int> e2acc, 
            global::Vallavan.Syntax.ForDirection d, 
            global::Vallavan.Folder.Folded<
                global::Vallavan.Syntax.Expression, 
                int> e3acc) => new global::Vallavan.Folder.SuperCombiner.ForDepthCombiner(this, ctx, e1acc, e2acc, d, e3acc);

        /// <summary>
        /// Shared factory object; it has no fields of its own, so one instance can build combiners
        /// for any number of for nodes.
        /// </summary>
        internal static readonly global::Vallavan.Folder.SuperCombiner.ForDepthFactory Instance = new global::Vallavan.Folder.SuperCombiner.ForDepthFactory();
    }

    /// <summary>
    /// Second stage of the for-loop depth, built only by ForDepthFactory.Invoke. As a two-argument
    /// OptimizedClosures.FSharpFunc it lets a caller pass the body result and the positions in a
    /// single Invoke rather than one at a time.
    /// </summary>
    [Serializable]
    internal sealed class ForDepthCombiner : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
        global::Vallavan.Folder.Folded<
            global::Vallavan.Syntax.Statement, 
            int>, 
        global::System.Collections.Immutable.ImmutableArray<
            global::Vallavan.Syntax.Position>, 
        int>
    {
        /// <summary>
        /// Factory that created this object; the attribute hides it from debugger views, and Invoke
        /// does not read it.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Vallavan.Folder.SuperCombiner.ForDepthFactory Owner;
        /// <summary>
        /// Unit context captured from the first call; a unit value carries no data.
        /// </summary>
        public global::Microsoft.FSharp.Core.Unit ctx;
        /// <summary>
        /// Folded result of the first header expression; Invoke reads its ResultValue as the start
        /// depth.
        /// </summary>
        public global::Vallavan.Folder.Folded<
            global::Vallavan.Syntax.Expression, 
            int> Expression1Acc;
        /// <summary>
        /// Folded result of the second header expression; Invoke reads it as the limit depth.
        /// </summary>
        public global::Vallavan.Folder.Folded<
            global::Vallavan.Syntax.Expression, 
            int> Expression2Acc;
        /// <summary>
        /// Loop direction captured from the first call; Invoke never reads it, so the depth is the
        /// same for either direction.
        /// </summary>
        public global::Vallavan.Syntax.ForDirection d;
        /// <summary>
        /// Folded result of the third header expression; Invoke reads it as the step depth.
        /// </summary>
        public global::Vallavan.Folder.Folded<
            global::Vallavan.Syntax.Expression, 
            int> Expression3Acc;

        /// <summary>
        /// Each call from ForDepthFactory creates a fresh object, so two for nodes never share
        /// captured fields.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ForDepthCombiner(
            global::Vallavan.Folder.SuperCombiner.ForDepthFactory owner, 
            global::Microsoft.FSharp.Core.Unit ctx, 
            global::Vallavan.Folder.Folded<
                global::Vallavan.Syntax.Expression, 
                int> e1acc, 
            global::Vallavan.Folder.Folded<
                global::Vallavan.Syntax.Expression, 
                int> e2acc, 
            global::Vallavan.Syntax.ForDirection d, 
            global::Vallavan.Folder.Folded<
                global::Vallavan.Syntax.Expression, 
                int> e3acc)
        {
            // Stores each argument unchanged; no ResultValue is read until Invoke runs.
            Owner = owner;
            this.ctx = ctx;
            this.Expression1Acc = e1acc;
            this.Expression2Acc = e2acc;
            this.d = d;
            this.Expression3Acc = e3acc;
        }

        /// <summary>
        /// Returns the largest of the start, limit, step and body depths, built as a chain of
        /// pairwise maxima. Example: start 2, limit 5, step 1 and body 3 give boundsDepth 5,
        /// headerDepth 5, and 5 is returned; with body 7 instead, 7 is returned. The positions p
        /// are not consulted.
        /// </summary>
        public override int Invoke(global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, int> sacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
        {
            int startDepth = this.Expression1Acc.ResultValue;
            int limitDepth = this.Expression2Acc.ResultValue;
            // Pairwise maximum of the two bounds; on a tie the ternary picks limitDepth, which
            // holds the same number.
            int boundsDepth = startDepth > limitDepth ? startDepth : limitDepth;
            int stepDepth = this.Expression3Acc.ResultValue;
            // Folds the step in, so headerDepth is the largest of the three header expressions.
            // Example: bounds 5 and step 8 give 8.
            int headerDepth = boundsDepth > stepDepth ? boundsDepth : stepDepth;
            int bodyDepth = sacc.ResultValue;
            // Strict comparison: when header and body depths are equal the body value is returned,
            // which is the same number.
            if (headerDepth > bodyDepth)
            {
                return headerDepth;
            }
            return bodyDepth;
        }
    }

    /// <summary>
    /// Combines two expressions and one statement into the largest of their three folded depths. It
    /// holds no fields, so the single static Instance serves every use.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionPairStatementDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
        global::Microsoft.FSharp.Core.Unit, 
        global::Vallavan.Folder.Folded<
            global::Vallavan.Syntax.Expression, 
            int>, 
        global::Vallavan.Folder.Folded<
            global::Vallavan.Syntax.Expression, 
            int>, 
        global::Vallavan.Folder.Folded<
            global::Vallavan.Syntax.Statement, 
            int>, 
        global::System.Collections.Immutable.ImmutableArray<
            global::Vallavan.Syntax.Position>, 
        int>
    {
        /// <summary>
        /// Parameterless constructor; with no fields to set, the static Instance is the only object
        /// this class needs.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ExpressionPairStatementDepth()
            : base()
        {
        }

        /// <summary>
        /// Takes the maximum of the two expressions first, then compares it with the statement.
        /// Example: e1 3, e2 1, statement 2 give expressionDepth 3 and return 3; e1 0, e2 0,
        /// statement 4 return 4. The positions p are ignored.
        /// </summary>
        public override int Invoke(
            global::Microsoft.FSharp.Core.Unit ctx, 
            Folded<
                global::Vallavan.Syntax.Expression, 
                int> e1acc, 
            Folded<
                global::Vallavan.Syntax.Expression, 
                int> e2acc, 
            Folded<
                global::Vallavan.Syntax.Statement, 
                int> sacc, 
            global::System.Collections.Immutable.ImmutableArray<
                global::Vallavan.Syntax.Position> p)
        {
            int left = e1acc.ResultValue;
            int right = e2acc.ResultValue;
            // On a tie the ternary keeps right, equal in value to left.
            int expressionDepth = left > right ? left : right;
            int statementDepth = sacc.ResultValue;
            // Equal expression and statement depths fall through to return statementDepth, the
            // same value.
            if (expressionDepth > statementDepth)
            {
                return expressionDepth;
            }
            return statementDepth;
        }

        /// <summary>
        /// Single shared instance; Invoke reads only its arguments, so reusing it across nodes
        /// gives results that do not affect one another.
        /// </summary>
        internal static readonly global::Vallavan.Folder.SuperCombiner.ExpressionPairStatementDepth Instance = new global::Vallavan.Folder.SuperCombiner.ExpressionPairStatementDepth();
    }

    /// <summary>
    /// Combines one expression with one statement into the larger of their two folded depths.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionStatementDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
        global::Microsoft.FSharp.Core.Unit, 
        global::Vallavan.Folder.Folded<
            global::Vallavan.Syntax.Expression, 
            int>, 
        global::Vallavan.Folder.Folded<
            global::Vallavan.Syntax.Statement, 
            int>, 
        global::System.Collections.Immutable.ImmutableArray<
            global::Vallavan.Syntax.Position>, 
        int>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ExpressionStatementDepth()
            : base()
        {
        }

        /// <summary>
        /// Example: expression 2 with statement 5 returns 5; expression 6 with statement 0 returns
        /// 6. Neither the unit context nor the positions affect the result.
        /// </summary>
        public override int Invoke(
            global::Microsoft.FSharp.Core.Unit ctx, 
            global::Vallavan.Folder.Folded<
                global::Vallavan.Syntax.Expression, 
                int> eacc, 
            global::Vallavan.Folder.Folded<
                global::Vallavan.Syntax.Statement, 
                int> sacc, 
            global::System.Collections.Immutable.ImmutableArray<
                global::Vallavan.Syntax.Position> p)
        {
            int expressionDepth = eacc.ResultValue;
            int statementDepth = sacc.ResultValue;
            // Ties return statementDepth, equal to expressionDepth.
            if (expressionDepth > statementDepth)
            {
                return expressionDepth;
            }
            return statementDepth;
        }

        /// <summary>
        /// Shared instance; the class has no fields, so one object is enough.
        /// </summary>
        internal static readonly global::Vallavan.Folder.SuperCombiner.ExpressionStatementDepth Instance = new global::Vallavan.Folder.SuperCombiner.ExpressionStatementDepth();
    }

    /// <summary>
    /// Leaf combiner taking only positions: it yields depth 0 whatever positions it receives.
    /// </summary>
    [Serializable]
    internal sealed class EmptyPositionDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
        global::Microsoft.FSharp.Core.Unit, 
        global::System.Collections.Immutable.ImmutableArray<
            global::Vallavan.Syntax.Position>, 
        int>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal EmptyPositionDepth()
            : base()
        {
        }

        /// <summary>
        /// Constant 0. Because p is never read, an empty or default ImmutableArray gives 0 without
        /// any access to its elements.
        /// </summary>
        public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) => 0;

        /// <summary>
        /// Shared instance for the constant-zero positions case.
        /// </summary>
        internal static readonly global::Vallavan.Folder.SuperCombiner.EmptyPositionDepth Instance = new global::Vallavan.Folder.SuperCombiner.EmptyPositionDepth();
    }

    /// <summary>
    /// Passes a single expression's folded depth through unchanged. Invoke returns the int itself
    /// rather than building another function object.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionDepthFactory : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
        global::Microsoft.FSharp.Core.Unit, 
        global::Vallavan.Folder.Folded<
            global::Vallavan.Syntax.Expression, 
            int>, 
        global::System.Collections.Immutable.ImmutableArray<
            global::Vallavan.Syntax.Position>, 
        int>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ExpressionDepthFactory()
            : base()
        {
        }

        /// <summary>
        /// Example: an expression folded to 3 yields 3; no level is added for the enclosing node.
        /// </summary>
        public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx, Folded<global::Vallavan.Syntax.Expression, int> eacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) => eacc.ResultValue;

        /// <summary>
        /// Shared instance; the class keeps no state between calls.
        /// </summary>
        internal static readonly global::Vallavan.Folder.SuperCombiner.ExpressionDepthFactory Instance = new global::Vallavan.Folder.SuperCombiner.ExpressionDepthFactory();
    }

    /// <summary>
    /// Positions-only leaf with the same result as EmptyPositionDepth: always 0.
    /// </summary>
    [Serializable]
    internal sealed class EmptyPositionZero : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
        global::Microsoft.FSharp.Core.Unit, 
        global::System.Collections.Immutable.ImmutableArray<
            global::Vallavan.Syntax.Position>, 
        int>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal EmptyPositionZero()
            : base()
        {
        }

        /// <summary>
        /// Returns 0 without reading p.
        /// </summary>
        public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) => 0;

        /// <summary>
        /// Shared instance for this constant-zero case.
        /// </summary>
        internal static readonly global::Vallavan.Folder.SuperCombiner.EmptyPositionZero Instance = new global::Vallavan.Folder.SuperCombiner.EmptyPositionZero();
    }

    /// <summary>
    /// Passes a single statement's folded depth through unchanged.
    /// </summary>
    [Serializable]
    internal sealed class StatementDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
        global::Microsoft.FSharp.Core.Unit, 
        global::Vallavan.Folder.Folded<
            global::Vallavan.Syntax.Statement, 
            int>, 
        global::System.Collections.Immutable.ImmutableArray<
            global::Vallavan.Syntax.Position>, 
        int>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal StatementDepth()
            : base()
        {
        }

        /// <summary>
        /// Returns sacc.ResultValue as is; for example, a statement folded to 4 gives 4. The
        /// positions play no part.
        /// </summary>
        public override int Invoke(
            global::Microsoft.FSharp.Core.Unit ctx, 
            global::Vallavan.Folder.Folded<
                global::Vallavan.Syntax.Statement, 
                int> sacc, 
            global::System.Collections.Immutable.ImmutableArray<
                global::Vallavan.Syntax.Position> p) => sacc.ResultValue;

        /// <summary>
        /// Shared instance; no fields, so one object serves every call.
        /// </summary>
        internal static readonly global::Vallavan.Folder.SuperCombiner.StatementDepth Instance = new global::Vallavan.Folder.SuperCombiner.StatementDepth();
    }

    /// <summary>
    /// Plain FSharpFunc from unit to int that always yields depth 0. It takes no positions and no
    /// children, only the unit value.
    /// </summary>
    [Serializable]
    internal sealed class ZeroDepthThunk : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ZeroDepthThunk()
            : base()
        {
        }

        /// <summary>
        /// Constant 0 for any call.
        /// </summary>
        public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx) => 0;

        /// <summary>
        /// Shared instance of the zero thunk.
        /// </summary>
        internal static readonly global::Vallavan.Folder.SuperCombiner.ZeroDepthThunk Instance = new global::Vallavan.Folder.SuperCombiner.ZeroDepthThunk();
    }

    /// <summary>
    /// Joins a single identifier's folded depth with the folded depth of an identifier list. It
    /// takes no position array, so Invoke receives just the unit and the two folded results.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierListDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
        global::Microsoft.FSharp.Core.Unit, 
        global::Vallavan.Folder.Folded<
            global::Vallavan.Syntax.Identifier, 
            int>, 
        global::Vallavan.Folder.Folded<
            global::Microsoft.FSharp.Collections.FSharpList<
                global::Vallavan.Syntax.Identifier>, 
            int>, 
        int>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal IdentifierListDepth()
            : base()
        {
        }

        /// <summary>
        /// Example: identifier 0 and list 2 return 2; identifier 3 and list 1 return 3.
        /// </summary>
        public override int Invoke(
            global::Microsoft.FSharp.Core.Unit ctx, 
            global::Vallavan.Folder.Folded<
                global::Vallavan.Syntax.Identifier, 
                int> id1acc, 
            global::Vallavan.Folder.Folded<
                global::Microsoft.FSharp.Collections.FSharpList<
                    global::Vallavan.Syntax.Identifier>, 
                int> id2acc)
        {
            int left = id1acc.ResultValue;
            int right = id2acc.ResultValue;
            // Strict comparison: a tie returns right, equal in value to left.
            if (left > right)
            {
                return left;
            }
            return right;
        }

        /// <summary>
        /// Shared instance; the combiner holds no state.
        /// </summary>
        internal static readonly global::Vallavan.Folder.SuperCombiner.IdentifierListDepth Instance = new global::Vallavan.Folder.SuperCombiner.IdentifierListDepth();
    }

    /// <summary>
    /// Combines two expressions into the larger of their folded depths; the operand order does not
    /// change the result.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionPairDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
        global::Microsoft.FSharp.Core.Unit, 
        global::Vallavan.Folder.Folded<
            global::Vallavan.Syntax.Expression, 
            int>, 
        global::Vallavan.Folder.Folded<
            global::Vallavan.Syntax.Expression, 
            int>, 
        global::System.Collections.Immutable.ImmutableArray<
            global::Vallavan.Syntax.Position>, 
        int>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ExpressionPairDepth()
            : base()
        {
        }

        /// <summary>
        /// Example: e1 4 and e2 6 return 6; e1 5 and e2 5 take the fall-through branch and return
        /// 5. Positions are ignored.
        /// </summary>
        public override int Invoke(
            global::Microsoft.FSharp.Core.Unit ctx, 
            Folded<
                global::Vallavan.Syntax.Expression, 
                int> e1acc, 
            Folded<
                global::Vallavan.Syntax.Expression, 
                int> e2acc, 
            global::System.Collections.Immutable.ImmutableArray<
                global::Vallavan.Syntax.Position> p)
        {
            int left = e1acc.ResultValue;
            int right = e2acc.ResultValue;
            // A tie falls through to return right, the same value as left.
            if (left > right)
            {
                return left;
            }
            return right;
        }

        /// <summary>
        /// Shared instance of this pairwise maximum.
        /// </summary>
        internal static readonly global::Vallavan.Folder.SuperCombiner.ExpressionPairDepth Instance = new global::Vallavan.Folder.SuperCombiner.ExpressionPairDepth();
    }

    /// <summary>
    /// Leaf for a raw Identifier rather than a folded result, so there is no child depth to pass on
    /// and the result is 0.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierZeroDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
        global::Microsoft.FSharp.Core.Unit, 
        global::Vallavan.Syntax.Identifier, 
        int>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal IdentifierZeroDepth()
            : base()
        {
        }

        /// <summary>
        /// Returns 0 without examining id, so any identifier value gives the same depth.
        /// </summary>
        public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx, global::Vallavan.Syntax.Identifier id) => 0;

        /// <summary>
        /// Shared instance; no fields.
        /// </summary>
        internal static readonly global::Vallavan.Folder.SuperCombiner.IdentifierZeroDepth Instance = new global::Vallavan.Folder.SuperCombiner.IdentifierZeroDepth();
    }

    /// <summary>
    /// Joins an identifier's folded depth with a qualified name's folded depth into the larger of
    /// the two. Like IdentifierListDepth, it takes no position array.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierQualifiedNameDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
        global::Microsoft.FSharp.Core.Unit, 
        global::Vallavan.Folder.Folded<
            global::Vallavan.Syntax.Identifier, 
            int>, 
        global::Vallavan.Folder.Folded<
            global::Vallavan.Syntax.QualifiedName, 
            int>, 
        int>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal IdentifierQualifiedNameDepth()
            : base()
        {
        }

        /// <summary>
        /// Example: identifier 0 and qualified name 2 return 2.
        /// </summary>
        public override int Invoke(
            global::Microsoft.FSharp.Core.Unit ctx, 
            global::Vallavan.Folder.Folded<
                global::Vallavan.Syntax.Identifier, 
                int> id1acc, 
            global::Vallavan.Folder.Folded<
                global::Vallavan.Syntax.QualifiedName, 
                int> id2acc)
        {
            int left = id1acc.ResultValue;
            int right = id2acc.ResultValue;
            // On equal depths the qualified name's value is returned, which is the same number.
            if (left > right)
            {
                return left;
            }
            return right;
        }

        /// <summary>
        /// Shared instance of this pairwise maximum.
        /// </summary>
        internal static readonly global::Vallavan.Folder.SuperCombiner.IdentifierQualifiedNameDepth Instance = new global::Vallavan.Folder.SuperCombiner.IdentifierQualifiedNameDepth();
    }

    /// <summary>
    /// Leaf taking a string and positions: contributes depth 0.
    /// </summary>
    [Serializable]
    internal sealed class NameZeroDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
        global::Microsoft.FSharp.Core.Unit, 
        string, 
        global::System.Collections.Immutable.ImmutableArray<
            global::Vallavan.Syntax.Position>, 
        int>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal NameZeroDepth()
            : base()
        {
        }

        /// <summary>
        /// Neither n nor p is read, so a null or empty string gives 0 just as any other string
        /// does.
        /// </summary>
        public override int Invoke(
            global::Microsoft.FSharp.Core.Unit ctx, 
            string n, 
            global::System.Collections.Immutable.ImmutableArray<
                global::Vallavan.Syntax.Position> p) => 0;

        /// <summary>
        /// Shared instance; no fields.
        /// </summary>
        internal static readonly global::Vallavan.Folder.SuperCombiner.NameZeroDepth Instance = new global::Vallavan.Folder.SuperCombiner.NameZeroDepth();
    }

    /// <summary>
    /// Passes a single expression's folded depth through unchanged, with the positions ignored.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionOnlyDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
        global::Microsoft.FSharp.Core.Unit, 
        global::Vallavan.Folder.Folded<
            global::Vallavan.Syntax.Expression, 
            int>, 
        global::System.Collections.Immutable.ImmutableArray<
            global::Vallavan.Syntax.Position>, 
        int>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ExpressionOnlyDepth()
            : base()
        {
        }

        /// <summary>
        /// Example: an expression folded to 2 yields 2.
        /// </summary>
        public override int Invoke(
            global::Microsoft.FSharp.Core.Unit ctx, 
            Folded<
                global::Vallavan.Syntax.Expression, 
                int> eacc, 
            global::System.Collections.Immutable.ImmutableArray<
                global::Vallavan.Syntax.Position> p) => eacc.ResultValue;

        /// <summary>
        /// Shared instance; the class holds no state.
        /// </summary>
        internal static readonly global::Vallavan.Folder.SuperCombiner.ExpressionOnlyDepth Instance = new global::Vallavan.Folder.SuperCombiner.ExpressionOnlyDepth();
    }

    /// <summary>
    /// Takes a raw Identifier and one folded expression. The identifier arrives unfolded and adds
    /// nothing, so the result is the expression's depth alone.
    /// </summary>
    [Serializable]
    internal sealed class IdentifierExpressionDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
        global::Microsoft.FSharp.Core.Unit, 
        global::Vallavan.Syntax.Identifier, 
        global::Vallavan.Folder.Folded<
            global::Vallavan.Syntax.Expression, 
            int>, 
        global::System.Collections.Immutable.ImmutableArray<
            global::Vallavan.Syntax.Position>, 
        int>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal IdentifierExpressionDepth()
            : base()
        {
        }

        /// <summary>
        /// Example: any identifier with an expression folded to 3 returns 3.
        /// </summary>
        public override int Invoke(
            global::Microsoft.FSharp.Core.Unit ctx, 
            global::Vallavan.Syntax.Identifier id, 
            Folded<
                global::Vallavan.Syntax.Expression, 
                int> eacc, 
            global::System.Collections.Immutable.ImmutableArray<
                global::Vallavan.Syntax.Position> p) => eacc.ResultValue;

        /// <summary>
        /// Shared instance of this pass-through.
        /// </summary>
        internal static readonly global::Vallavan.Folder.SuperCombiner.IdentifierExpressionDepth Instance = new global::Vallavan.Folder.SuperCombiner.IdentifierExpressionDepth();
    }

    /// <summary>
    /// String-and-positions leaf yielding 0.
    /// </summary>
    [Serializable]
    internal sealed class NameZeroDepthA : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
        global::Microsoft.FSharp.Core.Unit, 
        string, 
        global::System.Collections.Immutable.ImmutableArray<
            global::Vallavan.Syntax.Position>, 
        int>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal NameZeroDepthA()
            : base()
        {
        }

        /// <summary>
        /// Neither d nor p is read; the result is always 0.
        /// </summary>
        public override int Invoke(
            global::Microsoft.FSharp.Core.Unit ctx, 
            string d, 
            global::System.Collections.Immutable.ImmutableArray<
                global::Vallavan.Syntax.Position> p) => 0;

        /// <summary>
        /// Shared instance; no fields.
        /// </summary>
        internal static readonly global::Vallavan.Folder.SuperCombiner.NameZeroDepthA Instance = new global::Vallavan.Folder.SuperCombiner.NameZeroDepthA();
    }

    /// <summary>
    /// Another string-and-positions leaf yielding 0, matching NameZeroDepthA.
    /// </summary>
    [Serializable]
    internal sealed class NameZeroDepthB : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
        global::Microsoft.FSharp.Core.Unit, 
        string, 
        global::System.Collections.Immutable.ImmutableArray<
            global::Vallavan.Syntax.Position>, 
        int>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal NameZeroDepthB()
            : base()
        {
        }

        /// <summary>
        /// Constant 0 whatever string or positions are passed.
        /// </summary>
        public override int Invoke(
            global::Microsoft.FSharp.Core.Unit ctx, 
            string d, 
            global::System.Collections.Immutable.ImmutableArray<
                global::Vallavan.Syntax.Position> p) => 0;

        /// <summary>
        /// Shared instance; no fields.
        /// </summary>
        internal static readonly global::Vallavan.Folder.SuperCombiner.NameZeroDepthB Instance = new global::Vallavan.Folder.SuperCombiner.NameZeroDepthB();
    }

    /// <summary>
    /// Positions-only leaf yielding 0.
    /// </summary>
    [Serializable]
    internal sealed class PositionZeroDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
        global::Microsoft.FSharp.Core.Unit, 
        global::System.Collections.Immutable.ImmutableArray<
            global::Vallavan.Syntax.Position>, 
        int>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal PositionZeroDepth()
            : base()
        {
        }

        /// <summary>
        /// Constant 0; p is never read.
        /// </summary>
        public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) => 0;

        /// <summary>
        /// Shared instance for this zero case.
        /// </summary>
        internal static readonly global::Vallavan.Folder.SuperCombiner.PositionZeroDepth Instance = new global::Vallavan.Folder.SuperCombiner.PositionZeroDepth();
    }

    /// <summary>
    /// Leaf taking an int and positions: contributes depth 0.
    /// </summary>
    [Serializable]
    internal sealed class IntPositionZeroDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
        global::Microsoft.FSharp.Core.Unit, 
        int, 
        global::System.Collections.Immutable.ImmutableArray<
            global::Vallavan.Syntax.Position>, 
        int>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal IntPositionZeroDepth()
            : base()
        {
        }

        /// <summary>
        /// The int argument n does not reach the result, so zero, negative or very large values all
        /// give depth 0.
        /// </summary>
        public override int Invoke(
            global::Microsoft.FSharp.Core.Unit ctx, 
            int n, 
            global::System.Collections.Immutable.ImmutableArray<
                global::Vallavan.Syntax.Position> p) => 0;

        /// <summary>
        /// Shared instance; no fields.
        /// </summary>
        internal static readonly global::Vallavan.Folder.SuperCombiner.IntPositionZeroDepth Instance = new global::Vallavan.Folder.SuperCombiner.IntPositionZeroDepth();
    }

    /// <summary>
    /// Combines a unary operator with its operand's folded depth. The operator plays no part, so
    /// the result is the operand's depth.
    /// </summary>
    [Serializable]
    internal sealed class UnaryExpressionDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
        global::Microsoft.FSharp.Core.Unit, 
        global::Vallavan.Syntax.UnaryOperator, 
        global::Vallavan.Folder.Folded<
            global::Vallavan.Syntax.Expression, 
            int>, 
        global::System.Collections.Immutable.ImmutableArray<
            global::Vallavan.Syntax.Position>, 
        int>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal UnaryExpressionDepth()
            : base()
        {
        }

        /// <summary>
        /// Example: an operand folded to 4 gives 4 for any operator op.
        /// </summary>
        public override int Invoke(
            global::Microsoft.FSharp.Core.Unit ctx, 
            global::Vallavan.Syntax.UnaryOperator op, 
            Folded<
                global::Vallavan.Syntax.Expression, 
                int> eacc, 
            global::System.Collections.Immutable.ImmutableArray<
                global::Vallavan.Syntax.Position> p) => eacc.ResultValue;

        /// <summary>
        /// Shared instance of the unary pass-through.
        /// </summary>
        internal static readonly global::Vallavan.Folder.SuperCombiner.UnaryExpressionDepth Instance = new global::Vallavan.Folder.SuperCombiner.UnaryExpressionDepth();
    }

    /// <summary>
    /// Combines a binary operator's two operands into the larger of their folded depths. The
    /// operator itself is not read, and neither are the positions.
    /// </summary>
    [Serializable]
    internal sealed class BinaryExpressionDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
        global::Microsoft.FSharp.Core.Unit, 
        global::Vallavan.Folder.Folded<
            global::Vallavan.Syntax.Expression, 
            int>, 
        global::Vallavan.Syntax.BinaryOperator, 
        global::Vallavan.Folder.Folded<
            global::Vallavan.Syntax.Expression, 
            int>, 
        global::System.Collections.Immutable.ImmutableArray<
            global::Vallavan.Syntax.Position>, 
        int>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal BinaryExpressionDepth()
            : base()
        {
        }

        /// <summary>
        /// Example: left operand 1 and right operand 3 give 3; left 6 and right 2 give 6.
        /// </summary>
        public override int Invoke(
            global::Microsoft.FSharp.Core.Unit ctx, 
            Folded<
                global::Vallavan.Syntax.Expression, 
                int> e1acc, 
            global::Vallavan.Syntax.BinaryOperator op, 
            Folded<
                global::Vallavan.Syntax.Expression, 
                int> e2acc, 
            global::System.Collections.Immutable.ImmutableArray<
                global::Vallavan.Syntax.Position> p)
        {
            int left = e1acc.ResultValue;
            int right = e2acc.ResultValue;
            // Strict comparison: equal operand depths return right, the same value.
            if (left > right)
            {
                return left;
            }
            return right;
        }

        /// <summary>
        /// Shared instance for binary expressions.
        /// </summary>
        internal static readonly global::Vallavan.Folder.SuperCombiner.BinaryExpressionDepth Instance = new global::Vallavan.Folder.SuperCombiner.BinaryExpressionDepth();
    }

    /// <summary>
    /// Combines a condition with its two branch expressions into the largest of the three folded
    /// depths.
    /// </summary>
    [Serializable]
    internal sealed class ConditionalExpressionDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
        global::Microsoft.FSharp.Core.Unit, 
        global::Vallavan.Folder.Folded<
            global::Vallavan.Syntax.Expression, 
            int>, 
        global::Vallavan.Folder.Folded<
            global::Vallavan.Syntax.Expression, 
            int>, 
        global::Vallavan.Folder.Folded<
            global::Vallavan.Syntax.Expression, 
            int>, 
        global::System.Collections.Immutable.ImmutableArray<
            global::Vallavan.Syntax.Position>, 
        int>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ConditionalExpressionDepth()
            : base()
        {
        }

        /// <summary>
        /// Compares condition with the true branch first, then compares that with the false branch.
        /// Example: condition 1, true 4, false 2 give leadingDepth 4 and return 4; condition 0,
        /// true 0, false 5 return 5.
        /// </summary>
        public override int Invoke(
            global::Microsoft.FSharp.Core.Unit ctx, 
            global::Vallavan.Folder.Folded<
                global::Vallavan.Syntax.Expression, 
                int> condition, 
            global::Vallavan.Folder.Folded<
                global::Vallavan.Syntax.Expression, 
                int> ifTrue, 
            global::Vallavan.Folder.Folded<
                global::Vallavan.Syntax.Expression, 
                int> ifFalse, 
            global::System.Collections.Immutable.ImmutableArray<
                global::Vallavan.Syntax.Position> p)
        {
            int conditionDepth = condition.ResultValue;
            int trueDepth = ifTrue.ResultValue;
            // On a tie between condition and true branch the ternary picks trueDepth, equal in
            // value.
            int leadingDepth = conditionDepth > trueDepth ? conditionDepth : trueDepth;
            int falseDepth = ifFalse.ResultValue;
            // Equal leading and false-branch depths fall through to return falseDepth, the same
            // number.
            if (leadingDepth > falseDepth)
            {
                return leadingDepth;
            }
            return falseDepth;
        }

        /// <summary>
        /// Shared instance for conditional expressions.
        /// </summary>
        internal static readonly global::Vallavan.Folder.SuperCombiner.ConditionalExpressionDepth Instance = new global::Vallavan.Folder.SuperCombiner.ConditionalExpressionDepth();
    }

    /// <summary>
    /// Another pairwise maximum over two folded expressions, with the same result as
    /// ExpressionPairDepth.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionPairDepthA : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
        global::Microsoft.FSharp.Core.Unit, 
        global::Vallavan.Folder.Folded<
            global::Vallavan.Syntax.Expression, 
            int>, 
        global::Vallavan.Folder.Folded<
            global::Vallavan.Syntax.Expression, 
            int>, 
        global::System.Collections.Immutable.ImmutableArray<
            global::Vallavan.Syntax.Position>, 
        int>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ExpressionPairDepthA()
            : base()
        {
        }

        /// <summary>
        /// Example: e1 2 and e2 7 return 7. Positions are ignored.
        /// </summary>
        public override int Invoke(
            global::Microsoft.FSharp.Core.Unit ctx, 
            Folded<
                global::Vallavan.Syntax.Expression, 
                int> e1acc, 
            Folded<
                global::Vallavan.Syntax.Expression, 
                int> e2acc, 
            global::System.Collections.Immutable.ImmutableArray<
                global::Vallavan.Syntax.Position> p)
        {
            int left = e1acc.ResultValue;
            int right = e2acc.ResultValue;
            // Ties fall through to return right, equal in value to left.
            if (left > right)
            {
                return left;
            }
            return right;
        }

        /// <summary>
        /// Shared instance; no fields.
        /// </summary>
        internal static readonly global::Vallavan.Folder.SuperCombiner.ExpressionPairDepthA Instance = new global::Vallavan.Folder.SuperCombiner.ExpressionPairDepthA();
    }

    /// <summary>
    /// Pairwise maximum over two folded expressions, giving the same result as
    /// ExpressionPairDepthA.
    /// </summary>
    [Serializable]
    internal sealed class ExpressionPairDepthB : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
        global::Microsoft.FSharp.Core.Unit, 
        global::Vallavan.Folder.Folded<
            global::Vallavan.Syntax.Expression, 
            int>, 
        global::Vallavan.Folder.Folded<
            global::Vallavan.Syntax.Expression, 
            int>, 
        global::System.Collections.Immutable.ImmutableArray<
            global::Vallavan.Syntax.Position>, 
        int>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ExpressionPairDepthB()
            : base()
        {
        }

        /// <summary>
        /// Example: e1 9 and e2 4 return 9.
        /// </summary>
        public override int Invoke(
            global::Microsoft.FSharp.Core.Unit ctx, 
            Folded<
                global::Vallavan.Syntax.Expression, 
                int> e1acc, 
            Folded<
                global::Vallavan.Syntax.Expression, 
                int> e2acc, 
            global::System.Collections.Immutable.ImmutableArray<
                global::Vallavan.Syntax.Position> p)
        {
            int left = e1acc.ResultValue;
            int right = e2acc.ResultValue;
            // Ties fall through to return right, which holds the same number.
            if (left > right)
            {
                return left;
            }
            return right;
        }

        /// <summary>
        /// Shared instance; no fields.
        /// </summary>
        internal static readonly global::Vallavan.Folder.SuperCombiner.ExpressionPairDepthB Instance = new global::Vallavan.Folder.SuperCombiner.ExpressionPairDepthB();
    }

    /// <summary>
    /// String-and-positions leaf yielding 0.
    /// </summary>
    [Serializable]
    internal sealed class StringZeroDepthA : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
        global::Microsoft.FSharp.Core.Unit, 
        string, 
        global::System.Collections.Immutable.ImmutableArray<
            global::Vallavan.Syntax.Position>, 
        int>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal StringZeroDepthA()
            : base()
        {
        }

        /// <summary>
        /// Neither s nor p is read, so a null, empty or long string gives 0.
        /// </summary>
        public override int Invoke(
            global::Microsoft.FSharp.Core.Unit ctx, 
            string s, 
            global::System.Collections.Immutable.ImmutableArray<
                global::Vallavan.Syntax.Position> p) => 0;

        /// <summary>
        /// Shared instance; no fields.
        /// </summary>
        internal static readonly global::Vallavan.Folder.SuperCombiner.StringZeroDepthA Instance = new global::Vallavan.Folder.SuperCombiner.StringZeroDepthA();
    }

    /// <summary>
    /// String-and-positions leaf yielding 0, matching StringZeroDepthA.
    /// </summary>
    [Serializable]
    internal sealed class StringZeroDepthB : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
        global::Microsoft.FSharp.Core.Unit, 
        string, 
        global::System.Collections.Immutable.ImmutableArray<
            global::Vallavan.Syntax.Position>, 
        int>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal StringZeroDepthB()
            : base()
        {
        }

        /// <summary>
        /// Constant 0 whatever string or positions are passed.
        /// </summary>
        public override int Invoke(
            global::Microsoft.FSharp.Core.Unit ctx, 
            string s, 
            global::System.Collections.Immutable.ImmutableArray<
                global::Vallavan.Syntax.Position> p) => 0;

        /// <summary>
        /// Shared instance; no fields.
        /// </summary>
        internal static readonly global::Vallavan.Folder.SuperCombiner.StringZeroDepthB Instance = new global::Vallavan.Folder.SuperCombiner.StringZeroDepthB();
    }

    /// <summary>
    /// String-and-positions leaf yielding 0, matching StringZeroDepthA and StringZeroDepthB.
    /// </summary>
    [Serializable]
    internal sealed class StringZeroDepthC : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
        global::Microsoft.FSharp.Core.Unit, 
        string, 
        global::System.Collections.Immutable.ImmutableArray<
            global::Vallavan.Syntax.Position>, 
        int>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal StringZeroDepthC()
            : base()
        {
        }

        /// <summary>
        /// Constant 0; neither argument is read.
        /// </summary>
        public override int Invoke(
            global::Microsoft.FSharp.Core.Unit ctx, 
            string s, 
            global::System.Collections.Immutable.ImmutableArray<
                global::Vallavan.Syntax.Position> p) => 0;

        /// <summary>
        /// Shared instance; no fields.
        /// </summary>
        internal static readonly global::Vallavan.Folder.SuperCombiner.StringZeroDepthC Instance = new global::Vallavan.Folder.SuperCombiner.StringZeroDepthC();
    }

    /// <summary>
    /// Positions-only leaf yielding 0, with the same result as PositionZeroDepth and
    /// EmptyPositionDepth.
    /// </summary>
    [Serializable]
    internal sealed class PositionOnlyZeroDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
        global::Microsoft.FSharp.Core.Unit, 
        global::System.Collections.Immutable.ImmutableArray<
            global::Vallavan.Syntax.Position>, 
        int>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal PositionOnlyZeroDepth()
            : base()
        {
        }

        /// <summary>
        /// Constant 0; p is never read.
        /// </summary>
        public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) => 0;

        /// <summary>
        /// Shared instance for this zero case.
        /// </summary>
        internal static readonly global::Vallavan.Folder.SuperCombiner.PositionOnlyZeroDepth Instance = new global::Vallavan.Folder.SuperCombiner.PositionOnlyZeroDepth();
    }

    /// <summary>
    /// Second unit-to-int thunk returning depth 0, with the same result as ZeroDepthThunk.
    /// </summary>
    [Serializable]
    internal sealed class ZeroDepthThunkB : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, int>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal ZeroDepthThunkB()
            : base()
        {
        }

        /// <summary>
        /// Constant 0 for any call.
        /// </summary>
        public override int Invoke(global::Microsoft.FSharp.Core.Unit ctx) => 0;

        /// <summary>
        /// Shared instance of this thunk.
        /// </summary>
        internal static readonly global::Vallavan.Folder.SuperCombiner.ZeroDepthThunkB Instance = new global::Vallavan.Folder.SuperCombiner.ZeroDepthThunkB();
    }

    /// <summary>
    /// Joins two folded declaration-and-scope pairs into the larger of their depths. Like the
    /// identifier combiners, it takes no position array.
    /// </summary>
    [Serializable]
    internal sealed class VariableDeclarationDepth : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
        global::Microsoft.FSharp.Core.Unit, 
        global::Vallavan.Folder.Folded<
            global::System.Tuple<
                global::Vallavan.Syntax.VariableDeclaration, 
                global::Vallavan.Syntax.VariableScope>, 
            int>, 
        global::Vallavan.Folder.Folded<
            global::System.Tuple<
                global::Vallavan.Syntax.VariableDeclaration, 
                global::Vallavan.Syntax.VariableScope>, 
            int>, 
        int>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal VariableDeclarationDepth()
            : base()
        {
        }

        /// <summary>
        /// Example: first pair folded to 1 and second to 3 returns 3; first 5 and second 5 returns
        /// 5 through the fall-through branch.
        /// </summary>
        public override int Invoke(
            global::Microsoft.FSharp.Core.Unit ctx, 
            global::Vallavan.Folder.Folded<
                global::System.Tuple<
                    global::Vallavan.Syntax.VariableDeclaration, 
                    global::Vallavan.Syntax.VariableScope>, 
                int> d1acc, 
            global::Vallavan.Folder.Folded<
                global::System.Tuple<
                    global::Vallavan.Syntax.VariableDeclaration, 
                    global::Vallavan.Syntax.VariableScope>, 
                int> d2acc)
        {
            int left = d1acc.ResultValue;
            int right = d2acc.ResultValue;
            // Strict comparison: a tie returns right, equal in value to left.
            if (left > right)
            {
                return left;
            }
            return right;
        }

        /// <summary>
        /// Shared instance; no fields.
        /// </summary>
        internal static readonly global::Vallavan.Folder.SuperCombiner.VariableDeclarationDepth Instance = new global::Vallavan.Folder.SuperCombiner.VariableDeclarationDepth();
    }

    /// <summary>
    /// First stage of the annotated-declaration depth: receives the annotations, identifier, type
    /// and scope, and returns a function that still needs the positions.
    /// </summary>
    [Serializable]
    internal sealed class AnnotationScopeFactory : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<
        global::Microsoft.FSharp.Core.Unit, 
        global::Vallavan.Folder.Folded<
            global::Microsoft.FSharp.Collections.FSharpList<
                global::Vallavan.Syntax.Annotation>, 
            int>, 
        global::Vallavan.Syntax.Identifier, 
        global::Vallavan.Folder.Folded<
            global::Vallavan.Syntax.TypeDefinition, 
            int>, 
        global::Vallavan.Syntax.VariableScope, 
        global::Microsoft.FSharp.Core.FSharpFunc<
            global::System.Collections.Immutable.ImmutableArray<
                global::Vallavan.Syntax.Position>, 
            int>>
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal AnnotationScopeFactory()
            : base()
        {
        }

        /// <summary>
        /// Only captures its arguments in a new AnnotationScopeDepth; the annotation and type
        /// depths are read later, when the returned function is invoked with positions.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::Microsoft.FSharp.Core.FSharpFunc<
            global::System.Collections.Immutable.ImmutableArray<
                global::Vallavan.Syntax.Position>, 
            int> Invoke(
            global::Microsoft.FSharp.Core.Unit ctx, 
            global::Vallavan.Folder.Folded<
                global::Microsoft.FSharp.Collections.FSharpList<
                    global::Vallavan.Syntax.Annotation>, 
                int> annosacc, 
            global::Vallavan.Syntax.Identifier id, 
            global::Vallavan.Folder.Folded<
                global::Vallavan.Syntax.TypeDefinition, 
                int> tacc, 
            global::Vallavan.Syntax.VariableScope scope) => new global::Vallavan.Folder.SuperCombiner.AnnotationScopeDepth(this, ctx, annosacc, id, tacc, scope);

        /// <summary>
        /// Shared factory; it holds no fields, so one instance can build combiners for every
        /// annotated declaration.
        /// </summary>
        internal static readonly global::Vallavan.Folder.SuperCombiner.AnnotationScopeFactory Instance = new global::Vallavan.Folder.SuperCombiner.AnnotationScopeFactory();
    }

    /// <summary>
    /// Second stage created by AnnotationScopeFactory. It is a one-argument FSharpFunc, so the
    /// caller supplies only the positions to obtain the depth.
    /// </summary>
    [Serializable]
    internal sealed class AnnotationScopeDepth : global::Microsoft.FSharp.Core.FSharpFunc<
        global::System.Collections.Immutable.ImmutableArray<
            global::Vallavan.Syntax.Position>, 
        int>
    {
        /// <summary>
        /// Factory that created this object, hidden from debugger views; Invoke does not read it.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public global::Vallavan.Folder.SuperCombiner.AnnotationScopeFactory Owner;
        /// <summary>
        /// Unit context captured from the first call; it carries no data.
        /// </summary>
        public global::Microsoft.FSharp.Core.Unit ctx;
        /// <summary>
        /// Folded result for the annotation list; Invoke reads it as one of the two compared
        /// depths.
        /// </summary>
        public global::Vallavan.Folder.Folded<
            global::Microsoft.FSharp.Collections.FSharpList<
                global::Vallavan.Syntax.Annotation>, 
            int> annosacc;
        /// <summary>
        /// Raw identifier captured unfolded; it contributes no depth.
        /// </summary>
        public global::Vallavan.Syntax.Identifier id;
        /// <summary>
        /// Folded result for the type definition; Invoke compares it with the annotations' depth.
        /// </summary>
        public global::Vallavan.Folder.Folded<
            global::Vallavan.Syntax.TypeDefinition, 
            int> tacc;
        /// <summary>
        /// Declared scope captured from the first call; Invoke does not read it, so the depth is
        /// the same for every scope.
        /// </summary>
        public global::Vallavan.Syntax.VariableScope scope;

        /// <summary>
        /// Each factory call creates a fresh object, so different declarations never share captured
        /// fields.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal AnnotationScopeDepth(
            global::Vallavan.Folder.SuperCombiner.AnnotationScopeFactory owner, 
            global::Microsoft.FSharp.Core.Unit ctx, 
            global::Vallavan.Folder.Folded<
                global::Microsoft.FSharp.Collections.FSharpList<
                    global::Vallavan.Syntax.Annotation>, 
                int> annosacc, 
            global::Vallavan.Syntax.Identifier id, 
            global::Vallavan.Folder.Folded<
                global::Vallavan.Syntax.TypeDefinition, 
                int> tacc, 
            global::Vallavan.Syntax.VariableScope scope)
        {
            // Stores every argument unchanged; the ResultValue reads wait until Invoke.
            Owner = owner;
            this.ctx = ctx;
            this.annosacc = annosacc;
            this.id = id;
            this.tacc = tacc;
            this.scope = scope;
        }

        /// <summary>
        /// Returns the larger of the annotation and type depths, with the identifier, scope and
        /// positions left out. Example: annotations 1 and type 4 give 4; annotations 3 and type 0
        /// give 3.
        /// </summary>
        public override int Invoke(global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
        {
            int annotationsDepth = this.annosacc.ResultValue;
            int typeDepth = this.tacc.ResultValue;
            // Strict comparison: equal depths return typeDepth, which is the same number.
            if (annotationsDepth > typeDepth)
            {
                return annotationsDepth;
            }
            return typeDepth;
        }
    }
}
