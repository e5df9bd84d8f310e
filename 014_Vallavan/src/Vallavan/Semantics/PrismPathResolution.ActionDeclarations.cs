/*
 * Produces an action's declarations lazily, as a state machine kept in pc. The first step yields
 * the entry that rn builds from ctx, s and p. rn makes that entry from a position reference on the
 * first position of p.
 */
using System.Collections.Generic;
using Microsoft.FSharp.Collections;

namespace Vallavan.Semantics
{
    public static partial class PrismPathResolution
    {
        /// <summary>
        /// The declarations of an action: the entry for the action's key s first, then the
        /// folded results of the action spliced in.
        /// </summary>
        internal sealed partial class ActionDeclarationSequence
        {
            public ActionDeclarationSequence(SemanticAnalysis.NodePath ctx, string s, Vallavan.Folder.Folded<Vallavan.Syntax.PageAction, IEnumerable<DeclarationInObject>> aacc, FSharpList<Vallavan.Syntax.Position> p, int pc, DeclarationInObject current)
            {
                this.ctx = ctx;
                this.s = s;
                this.aacc = aacc;
                this.p = p;
                this.pc = pc;
                this.current = current;
            }

            /// <summary>
            /// Return codes follow GeneratedSequenceBase: 1 means current holds an item, 2 means
            /// next holds a sequence to splice in, and 0 means done. Traced from pc 0, calls return
            /// 1 (pc 1), then 2 (pc 2), then 0 (pc 3), and every later call returns 0. Close jumps
            /// straight to pc 3.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<DeclarationInObject> next)
            {
                switch (this.pc)
                {
                    case 1:
                        this.pc = 2;
                        next = aacc.Result;
                        return 2;
                    case 2:
                        this.pc = 3;
                        break;
                    case 3:
                        break;
                    default:
                        this.pc = 1;
                        this.current = rn(ctx, s, p);
                        return 1;
                }

                this.current = null;
                return 0;
            }

            public override void Close() => this.pc = 3;

            public override bool CheckClose => false;

            public override DeclarationInObject LastGenerated => this.current;

            /// <summary>
            /// A fresh enumerator restarts at pc 0 with no current value, so each enumeration calls
            /// rn again.
            /// </summary>
            public override IEnumerator<DeclarationInObject> GetFreshEnumerator() => new ActionDeclarationSequence(ctx, s, aacc, p, 0, null);
        }
    }
}
