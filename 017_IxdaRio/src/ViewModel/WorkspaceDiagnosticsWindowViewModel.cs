/*
 * Holds the state of a window that lists compilation units with errors. It keeps an error count
 * for the title, a collection view of units, a name filter and the selected unit. Setting
 * FilterExpression rebuilds the filter predicate and refreshes the view.
 */
using IxdaRio.Mvvm.ViewModels.Tree;
using System;
using System.ComponentModel;
using System.Linq;
using Vallavan.Workspace;
using Vallavan.Syntax;

namespace IxdaRio.ViewModel {
public sealed class WorkspaceDiagnosticsWindowViewModel: TreeNodeViewModel {
    internal int errorCount;
    internal string filterExpr;
    internal Func<CompilationUnitViewModel,bool> filter;
    internal CompilationUnitViewModel selectedNode;
    internal ICollectionView diagnosticCompilationUnitsView;

    /// <summary>
    /// For example, an errorCount of 3 gives "Compilation unit errors (3)".
    /// </summary>
    public string WindowTitle => $"Compilation unit errors ({errorCount})";
    public ICollectionView DiagnosticCompilationUnitsView => diagnosticCompilationUnitsView;
    public string FilterExpression {
        get => filterExpr;
        set {
            // The string comparison is ordinal. Reassigning the same text skips the rebuild, the
            // refresh and the notification.
            if (!string.Equals(value, filterExpr)) {
                filterExpr = value;
                // The predicate captures the new text and matches unit names containing it in any
                // letter case. For example, "tab" matches "MyTable".
                filter = node => node.Name.Contains(value, StringComparison.OrdinalIgnoreCase);
                diagnosticCompilationUnitsView.Refresh();
                OnPropertyChanged(nameof(FilterExpression));
            }
        }
    }
    public CompilationUnitViewModel? SelectedNode {
        get => selectedNode;
        set => Set(ref selectedNode, value, nameof(SelectedNode));
    }

}
}
