using System.Collections.Generic;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Vallavan.Syntax;
using ExpressionFold = Vallavan.Folder.Folded<Vallavan.Syntax.Expression, System.Collections.Generic.IEnumerable<IxdaRio.ViewModel.CodeViewModels.Container>>;

namespace IxdaRio.ViewModel;

public static partial class CodeViewModels
{
    /// <summary>
    /// The containers of a unary operation: the operator (NOT as a word, + and - as symbols),
    /// then the operand's containers. States: 0 not started, 1 operator yielded, 3 walking the
    /// operand, 6 finished.
    /// </summary>
    internal sealed partial class UnaryOperationContainers
    {
        public UnaryOperator op;
        public ExpressionFold eacc;
        public Position p_UnaryOp;
        public IEnumerator<Container> @enum;
        public int pc;
        public Container current;

        public UnaryOperationContainers(UnaryOperator op, ExpressionFold eacc, Position p_UnaryOp, IEnumerator<Container> @enum, int pc, Container current)
        {
            this.op = op;
            this.eacc = eacc;
            this.p_UnaryOp = p_UnaryOp;
            this.@enum = @enum;
            this.pc = pc;
            this.current = current;
        }

        public override int GenerateNext(ref IEnumerable<Container> next)
        {
            switch (pc)
            {
                case 0:
                    pc = 1;
                    current = op == UnaryOperator.Not ? Container.NewTextOperatorContainer(p_UnaryOp) : Container.NewSymbolOperatorContainer(p_UnaryOp);
                    return 1;
                case 1:
                    @enum = eacc.Result.GetEnumerator();
                    pc = 3;
                    goto case 3;
                case 3:
                    if (@enum.MoveNext())
                    {
                        current = @enum.Current;
                        return 1;
                    }
                    pc = 6;
                    LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                    @enum = null;
                    current = null;
                    return 0;
                default:
                    current = null;
                    return 0;
            }
        }
    }

    /// <summary>IF condition THEN statement ELSE statement.</summary>
    internal sealed partial class IfStatementContainers
    {
        private IEnumerable<Container> Items()
        {
            yield return Container.NewKeywordContainer(p_T_IF);
            foreach (var c in eacc.Result) yield return c;
            yield return Container.NewKeywordContainer(p_T_THEN);
            foreach (var c in s1acc.Result) yield return c;
            yield return Container.NewKeywordContainer(p_T_ELSE);
            foreach (var c in s2acc.Result) yield return c;
        }

        public override int GenerateNext(ref IEnumerable<Container> next)
        {
            if (pc == 0)
            {
                firstEnumerator = Items().GetEnumerator();
                pc = 1;
            }
            if (pc == 1 && firstEnumerator.MoveNext())
            {
                current = firstEnumerator.Current;
                return 1;
            }
            Close();
            return 0;
        }

        public override void Close()
        {
            if (pc == 1)
            {
                LanguagePrimitives.IntrinsicFunctions.Dispose(firstEnumerator);
            }
            pc = 2;
            current = null;
        }

        public override bool CheckClose => pc == 1;

        public override Container LastGenerated => current;

        public override IEnumerator<Container> GetFreshEnumerator() => new IfStatementContainers(eacc, s1acc, s2acc, p_T_IF, p_T_THEN, p_T_ELSE, null, null, 0, null);
    }

    /// <summary>FOR variable := start TO/DOWNTO stop DO statement.</summary>
    internal sealed partial class ForStatementContainers
    {
        private IEnumerable<Container> Items()
        {
            yield return Container.NewKeywordContainer(p_T_FOR);
            foreach (var c in e1acc.Result) yield return c;
            yield return Container.NewAssignOperatorContainer(p_T_ASSIGN);
            foreach (var c in e2acc.Result) yield return c;
            yield return Container.NewKeywordContainer(p_T_ForDirection);
            foreach (var c in e3acc.Result) yield return c;
            yield return Container.NewKeywordContainer(p_T_DO);
            foreach (var c in sacc.Result) yield return c;
        }

        public override int GenerateNext(ref IEnumerable<Container> next)
        {
            if (pc == 0)
            {
                @enum = Items().GetEnumerator();
                pc = 1;
            }
            if (pc == 1 && @enum.MoveNext())
            {
                current = @enum.Current;
                return 1;
            }
            Close();
            return 0;
        }

        public override void Close()
        {
            if (pc == 1)
            {
                LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
            }
            pc = 2;
            current = null;
        }

        public override bool CheckClose => pc == 1;

        public override Container LastGenerated => current;

        public override IEnumerator<Container> GetFreshEnumerator() => new ForStatementContainers(e1acc, e2acc, e3acc, sacc, p_T_FOR, p_T_ASSIGN, p_T_ForDirection, p_T_DO, null, null, null, 0, null);
    }
}
