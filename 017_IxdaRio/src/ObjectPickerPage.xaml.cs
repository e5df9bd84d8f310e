/*
 * Code-behind for a picker page that takes an ObjectPickerViewModel from its parent on load and
 * copies tree selection into that model's forest. The index filter popup takes a snapshot of the
 * view descriptors when it opens and compares it with the current descriptors when it closes. Ok
 * and Cancel close the hosting window by setting its DialogResult.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.FSharp.Collections;
using IxdaRio.Helpers;
using IxdaRio.Mvvm;
using IxdaRio.Mvvm.Interfaces;
using IxdaRio.Mvvm.ViewModels.Pages;
using IxdaRio.Mvvm.ViewModels.Tree;
using IxdaRio.Services;
using IxdaRio.ViewModel;

namespace IxdaRio;

[PrismPage(PrismPageKind.ObjectPickerPage)]
public partial class ObjectPickerPage {
    public ObjectPickerPage() {
        InitializeComponent();
    }

    /// <summary>
    /// Null when DataContext is not an ObjectPickerViewModel, for example before Page_Loaded
    /// assigns it.
    /// </summary>
    public ObjectPickerViewModel ViewModel {
        get {
            return DataContext as ObjectPickerViewModel;
        }
    }

    void Page_Loaded(object sender, RoutedEventArgs e) {
        this.AssignParentDataContext<ObjectPickerViewModel>();
    }

    void ToggleObjectsSearchBox_OnClick(object sender, RoutedEventArgs e) {
        // SetCurrentValue flips Visibility without replacing any binding or style setter on the
        // property.
        ObjectsSearchTextBox.SetCurrentValue(UIElement.VisibilityProperty, ObjectsSearchTextBox.Visibility == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible);
    }

    /// <summary>
    /// Set when the filter popup opens and read when it closes; null until the popup first opens.
    /// </summary>
    FSharpList<ObjectIndexLevelDescriptor> objectIndexDescriptorSnapshot;
    readonly bool updateObjectIndexOnClose = false;

    void IndexViewFilterPopup_OnClosed(object sender, EventArgs e) {
        var indexDescriptors = ViewModel.ObjectIndex.ViewSettings.CalculateDescriptors();
        if (updateObjectIndexOnClose) {
            // A null snapshot counts as changed, because the null-conditional call yields null and
            // null != true.
            if (objectIndexDescriptorSnapshot?.Equals(indexDescriptors) != true) {
                ViewModel.ObjectIndex.ApplyViewSettings();
            }
        }
    }

    void IndexViewFilterPopup_OnOpened(object sender, EventArgs e) {
        objectIndexDescriptorSnapshot = ListModule.OfSeq(ViewModel.ObjectIndex.ViewSettings.CalculateDescriptors());
    }

    void TreeView_OnMouseDoubleClick(object sender, MouseButtonEventArgs e) {
    }

    void TreeView_OnSelectionChanged(object sender, SelectionChangedEventArgs e) {
        // Allow the data model to track the selected node..
        if (ViewModel is { } viewModel) {
            // Only a FlatTreeView sender whose selected item is an ObservableTreeNode updates the
            // model; a null or other item leaves SelectedNode as it was.
            if (sender is FlatTreeView { SelectedItem: ObservableTreeNode selectedNode }) {
                viewModel.ObjectIndex.Forest.SelectedNode = selectedNode;
            }
        }
    }

    void Ok_OnClick(object sender, RoutedEventArgs e) {
        // GetWindow returns null when the page is not hosted in a window, and then nothing
        // happens.
        var window = Window.GetWindow(this);
        if (window != null) {
            window.DialogResult = true;
        }
    }

    void Cancel_OnClick(object sender, RoutedEventArgs e) {
        var window = Window.GetWindow(this);
        if (window != null) {
            window.DialogResult = false;
        }
    }
}
