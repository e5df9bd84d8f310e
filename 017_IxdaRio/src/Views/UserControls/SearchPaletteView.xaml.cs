/*
 * Code-behind for the search palette: it routes key, paste and list events from the query box and
 * result list to the SearchPaletteViewModel in its DataContext. Backspace on an empty box drops
 * the last token, and a typed ">" may open actions for the keyboard selection. A "prism:" paste
 * over a bare prefix replaces the text, and selection changes scroll the chosen result fully into
 * view.
 */
using System;
using System.Linq;
using System.Transactions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Serilog;
using IxdaRio.Mvvm;
using IxdaRio.Mvvm.Interfaces;
using IxdaRio.Mvvm.ViewModels.Tree;
using IxdaRio.Mvvm.ViewModels.Windows;
using Binding = System.Windows.Data.Binding;
using IxdaRio.ViewModel;
using IxdaRio.Helpers;
using DataObject = System.Windows.DataObject;

namespace IxdaRio.Views.UserControls;

/// <summary>
/// UI for <see cref="SearchPaletteViewModel"/>,
/// the keyboard code searching and selecting from a whole workspace.
/// </summary>
public partial class SearchPaletteView
{
  public SearchPaletteView()
  {
    InitializeComponent();
    DataObject.AddPastingHandler(QueryTextBox, QueryTextBox_Pasting);
    // The palette's keys go on the box, ahead of its own arrow and Tab handling.
    DataContextChanged += (_, e) =>
    {
      // Clearing first keeps bindings from a previous DataContext from piling up next to the new
      // ones.
      QueryTextBox.InputBindings.Clear();
      QueryTextBox.UseInputBindingsFromDataContext(e.NewValue);
    };
  }
  
  //相対値は無効のため、明示的にMaxHeightを参照することで、高さを与える
  public double ListMaxHeight
  {
    get =>ResultsList.MaxHeight;
    // Caps the results list and the preview card together, so both share one limit; the getter
    // reads only the list.
    set
    {
      ResultsList.MaxHeight = value;
      PreviewCard.MaxHeight = value;
    }
  }

  public double ListHeight =>  ResultsList.ActualHeight;

  private void UserControl_Loaded(object sender, RoutedEventArgs e)
  {
    Keyboard.Focus(QueryTextBox);
  }

  private void QueryTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
  {
    // Acts only when the box is empty and at least one token exists; otherwise Backspace edits the
    // text as usual.
    if (e.Key == Key.Back && QueryTextBox.Text.Length == 0 &&
        DataContext is SearchPaletteViewModel vm &&
        vm.Tokens is { Count: > 0 } tokens)
    {
      // バックスペース削除は100%意図的なので、Handledして、追加操作を打ち消す。
      vm.RemoveLastToken();
      e.Handled = true;
    }
  }

  private void QueryTextBox_TargetUpdated(object sender, System.Windows.Data.DataTransferEventArgs e)
  {
    // ToString代入でも、End+EnterによるTrim実行でも、Caretが0に戻るので。
    // 入力を打ち込んでいるように見せる。
    QueryTextBox.CaretIndex = QueryTextBox.Text.Length;    
  }

  private void QueryTextBox_Pasting(object sender, DataObjectPastingEventArgs e)
  {
    // Only pastes whose trimmed text starts with "prism:", in any case, are examined; any other
    // paste goes through untouched.
    if (e.DataObject.GetData(DataFormats.UnicodeText) is not string pasteData
        || !pasteData.Trim().StartsWith("prism:", StringComparison.OrdinalIgnoreCase))
      return;

    // 検索窓がプレフィックスのみのときは、重複しないよう貼り付け内容で置き換える。
    if (QueryTextBox.Text.Trim().Equals("prism:", StringComparison.OrdinalIgnoreCase))
    {
      e.CancelCommand();

      var t = pasteData.Trim();
      QueryTextBox.Text = t;
      QueryTextBox.CaretIndex = t.Length;
    }
  }

  private void QueryTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
  {
    // 画面に>を入力することは、制限が強制になるので、
    // ">"を検索窓に入力しても、単純に入力したかったのではないからここでは追加できない
    // 画面遷移で、検索窓フォーカスを外す代わりに、">"入力で、オペレーションに画面遷移する

    // https://stackoverflow.com/questions/2281831/how-can-i-capture-the-return-key-from-a-wpf-textbox
    // から、Preview を使ってキーボードフックすることが必要そう。
    if (e.Text != ">") return;
    if (DataContext is not SearchPaletteViewModel vm) return;
    // When the view model reports that it showed nothing, the ">" stays unhandled and is typed
    // into the box.
    if (vm.ShowActionsOfKeyboardSelection())
      e.Handled = true;
  }

  private void ResultsList_SelectionChanged(object sender, SelectionChangedEventArgs e)
  {
    var item = ResultsList.SelectedItem;                                                                            
    if (item != null && !IsInView(item))  // ← コンテナ生成済みならスキップ、早い                               
      ResultsList.ScrollIntoView(item);   // ← 未生成ならスクロール →                                          
  }

  /// <summary>
  /// True only when the item's container exists, is visible and lies fully inside the list's
  /// height. An item cut off at the top, say with its top at -5, gives false and is scrolled into
  /// view.
  /// </summary>
  private bool IsInView(object item)
  {
    // コンテナ未生成なら false を返し、ScrollIntoViewで生成させる
    if (ResultsList.ItemContainerGenerator.ContainerFromItem(item) is not FrameworkElement container)
      return false;

// ビューポート外なら false を返し、ScrollIntoViewでスクロールさせる
    if (!container.IsVisible)
      return false;

    // Maps the container's bounds into the list's own coordinates so they can be compared with 0
    // and ActualHeight.
    var bounds = container.TransformToAncestor(ResultsList).TransformBounds(new Rect(container.RenderSize));
                                                                                                                  
    return bounds.Top >= 0 && bounds.Bottom <= ResultsList.ActualHeight;                                          
  }
}
