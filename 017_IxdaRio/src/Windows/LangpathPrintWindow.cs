using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.FSharp.Core;
using IxdaRio.Mvvm.ViewModels.Tree;
using IxdaRio.ViewModel;

namespace IxdaRio.Views.MachineLearning
{
    /// <summary>
    /// The translation metadata of the shown object: for each loaded element of its tree, the
    /// element and its translation path key, plain and hashed.
    /// </summary>
    public sealed class LangpathPrintWindow : Window
    {
        public sealed record Row(string Element, string PathKey, string HashedKey);

        private LangpathPrintWindow(string title, IReadOnlyList<Row> rows)
        {
            Title = title;
            Width = 1000;
            Height = 700;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            var grid = new System.Windows.Controls.GridView();
            foreach (var (path, header) in new[] { (nameof(Row.Element), "Element"), (nameof(Row.PathKey), "Path key"), (nameof(Row.HashedKey), "Hashed key") })
                grid.Columns.Add(new System.Windows.Controls.GridViewColumn { Header = header, DisplayMemberBinding = new System.Windows.Data.Binding(path) });
            Content = new System.Windows.Controls.ListView { View = grid, ItemsSource = rows };
        }

        /// <summary>The window over the shown object; none (after a toast) when no object is shown.</summary>
        public static FSharpOption<LangpathPrintWindow> New(IAppWorkspace context)
        {
            if (context.Window.DataContext is not AppWorkspaceViewModel { CurrentObject: { } current })
            {
                context.DialogService.Toast("Translation metadata", "No object is shown.", MessageBoxImage.Information);
                return null;
            }
            var rows = Descendants(current).OfType<ObjectElementViewModel>()
                .Select(e => new Row(e.ExplorerName, e.CreatePathKey(false, true), e.CreatePathKey(true, true)))
                .ToList();
            var title = context.CurrentObjectReference == null ? "Translation metadata" : $"Translation metadata of {context.CurrentObjectReference.Value.FormatQuoted}";
            return FSharpOption<LangpathPrintWindow>.Some(new LangpathPrintWindow(title, rows) { Owner = context.Window });
        }

        private static IEnumerable<TreeNodeViewModel> Descendants(TreeNodeViewModel node) =>
            new[] { node }.Concat(node.Children.SelectMany(Descendants));
    }
}

namespace IxdaRio
{
    public static class OptionExtensions
    {
        /// <summary>Runs the action on the value of the option, if it has one (Option.iter).</summary>
        public static void Do<T>(this FSharpOption<T> option, Action<T> action)
        {
            if (option != null) action(option.Value);
        }
    }
}
