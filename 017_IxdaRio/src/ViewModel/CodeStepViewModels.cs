using System;
using Vallavan.Semantics;

namespace IxdaRio.ViewModel
{
    /// <summary>
    /// Step of a WITH ... DO statement met in code; shown only in developer mode.
    /// </summary>
    [Serializable]
    public class WithDoStepViewModel : NodePathStepViewModel
    {
        internal IAppWorkspace workspace;
        internal SemanticAnalysis.NodePath nodePath;
        internal Vallavan.Syntax.Expression expression;

        public WithDoStepViewModel(IAppWorkspace workspace, SemanticAnalysis.NodePath nodePath, Vallavan.Syntax.Expression expression)
        {
            this.workspace = workspace;
            this.nodePath = nodePath;
            this.expression = expression;
        }

        public override bool IsDeveloperCentric => true;

        public override string SyntaxName => "With";

        public string Name => ExpressionName(expression);
    }

    /// <summary>
    /// Step of an assignment met in code, named by its target; shown only in developer mode.
    /// </summary>
    [Serializable]
    public class AssignStepViewModel : NodePathStepViewModel
    {
        internal IAppWorkspace workspace;
        internal SemanticAnalysis.NodePath nodePath;
        internal Vallavan.Syntax.Expression expression;

        public AssignStepViewModel(IAppWorkspace workspace, SemanticAnalysis.NodePath nodePath, Vallavan.Syntax.Expression expression)
        {
            this.workspace = workspace;
            this.nodePath = nodePath;
            this.expression = expression;
        }

        public override bool IsDeveloperCentric => true;

        public override string SyntaxName => "Assignment";

        public string Name => ExpressionName(expression);
    }

    /// <summary>
    /// Step of a scope access Lhs::Rhs met in code; shown only in developer mode.
    /// </summary>
    [Serializable]
    public class ScopeStepViewModel : NodePathStepViewModel
    {
        internal IAppWorkspace workspace;
        internal SemanticAnalysis.ScopeExpression expr;

        public ScopeStepViewModel(IAppWorkspace workspace, SemanticAnalysis.ScopeExpression expr)
        {
            this.workspace = workspace;
            this.expr = expr;
        }

        public override bool IsDeveloperCentric => true;

        public override string SyntaxName => "Scope Access";

        public string LhsName => ExpressionName(expr.Lhs);

        public string RhsName => ExpressionName(expr.Rhs);
    }
}
