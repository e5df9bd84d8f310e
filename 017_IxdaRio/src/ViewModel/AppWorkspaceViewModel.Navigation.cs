using IxdaRio.Mvvm.ViewModels.Tree;
using Microsoft.FSharp.Core;
using Vallavan.Workspace;
using System;
using System.Linq;
using System.Windows;

namespace IxdaRio.ViewModel
{
    using Vallavan.Syntax;

    public sealed partial class AppWorkspaceViewModel
        : TreeNodeViewModel, IDisposable
    {
        /// <summary>
        /// Gets the object reference selected in the last navigation operation, if any.
        /// </summary>
        public ObjectReferenceViewModel CurrentObjectReference
        {
            get => currentObjectReference;
            set
            {
                // Dependent labels and commands are notified only when the reference actually
                // changed.
                if (!SetAndThen(ref currentObjectReference, value, nameof(CurrentObjectReference)))
                    return;

                OnPropertiesChanged(
                   nameof(BaseObjectRelationVisibility),
                   nameof(BaseObjectRelationText),
                    nameof(CurrentObjectPlaceholderLabel),
                   nameof(GoToPositionDialogCommand), nameof(CurrentModule), nameof(CurrentModuleAgent), nameof(IsCurrentModuleSymbolSource),
                    nameof(ShowCurrentModuleTooltip), nameof(ShowCurrentModuleCommand), nameof(CurrentObjectBaseObjectReference),
                        nameof(CurrentObjectBaseObjectReferenceLinkCommand));
            }
        }

        /// <summary>
        /// Gets the the object that the current object customizes,
        /// or <see langword="null"/> if there is no such object.
        /// </summary>
        public ObjectReferenceViewModel CurrentObjectBaseObjectReference
        {
            get
            {
                // This reads the context's current reference, not the currentObjectReference
                // field.
                var current = context.CurrentObjectReference;
                if (current is null)
                    return null;

                // The base object is looked up with the current object's module as qualifier.
                var node = context.SymbolIndex.TryExactlyOneObjectNode(new QualifiableObjectReference(
                    FSharpValueOption<Guid>.NewValueSome(current.Value.Module), current.Value.Object));
                var baseObject = node?.Value.BaseObjectReference;
                if (baseObject is null)
                    return null;

                // The base object is named without its module; it is qualified when exactly one
                // object of the workspace has that name.
                var qualified = TryQualify(new QualifiableObjectReference(FSharpValueOption<Guid>.ValueNone, baseObject.Value));
                var qoref = qualified is null
                    ? new QualifiableObjectReference(FSharpValueOption<Guid>.ValueNone, baseObject.Value)
                    : new QualifiableObjectReference(FSharpValueOption<Guid>.NewValueSome(qualified.Value.Module), qualified.Value.Object);
                // A base object with a known module is returned only if it is already in the
                // workspace map, and otherwise null. A base without a module is found or created
                // by its object reference.
                if (qoref.Module.IsValueSome)
                {
                    return objectReferenceMap.TryGetValue(
                        new QualifiedObjectReference(qoref.Module.Value, qoref.Object), out var value) ? value : null;
                }

                return FindOrCreateObjectReference(qoref);
            }
        }

        /// <summary>
        /// Gets the visibility of the "extends" or "customizes" label, which is shown if the
        /// object being navigated refers to an extension or a page customization object.
        /// </summary>
        public Visibility BaseObjectRelationVisibility => context.CurrentObjectReference is { } current &&
            (ObjectTypeExtensions.IsExtension(current.Value.Object.Type) || current.Value.Object.Type == ObjectType.PageCustomization) ?
                Visibility.Visible : Visibility.Collapsed;

        /// <summary>
        /// Gets an "extends" or a "customizes" label if the object being navigated refers to an
        /// extension or a page customization object.
        /// </summary>
        public string BaseObjectRelationText => context.CurrentObjectReference is { } current ?
            current.Value.Object.Type switch
            {
                { } x when ObjectTypeExtensions.IsExtension(x) => "extends",
                ObjectType.PageCustomization => "customizes",
                _ => "",
            } : "";

        /// <summary>
        /// Gets or sets the object currently selected in main code view.
        /// </summary>
        public ObjectViewModel CurrentObject
        {
            get => currentObjectView;
            set
            {
                // Any assignment, including null, hides the solution overview.
                IsSolutionOverviewVisible = false;

                // The setter owns the outgoing view, so it is disposed before the new value is
                // stored.
                (currentObjectView as IDisposable)?.Dispose();
                this.currentObjectView = value;

                if (value == null)
                {
                    // With no object, the lines become an empty view. The reference field is
                    // cleared directly, without raising the CurrentObjectReference notifications.
                    CurrentObjectLines = new System.Windows.Data.ListCollectionView(
                        new System.Collections.Generic.List<TreeNodeViewModel>());
                    currentObjectReference = null;
                }
                else
                {
                    // Assigning through the property raises the dependent notifications for the
                    // new reference.
                    CurrentObjectReference = value.Reference;
                    // Levels are applied before Flatten, so the flattened lines carry them.
                    value.ApplyLevels();

                    var lines = value.Flatten();

                    CurrentObjectLines = new System.Windows.Data.ListCollectionView(lines);

                    // A scroll failure is only logged. A missing ListView or ScrollViewer must not
                    // abort switching the object.
                    try
                    {
                        var listView = (System.Windows.Controls.ListView)context.Window.FindName("ObjectListView");
                        Vallavan.Controls.ScrollingHelper.ScrollToTopLeft(System.Linq.Enumerable.FirstOrDefault(
                            IxdaRio.Mvvm.TreeHelper.FindVisualChildren<System.Windows.Controls.ScrollViewer>(listView)));
                    }
                    catch (Exception e)
                    {
                        logger.Warning<Exception>("WPF failure in ObjectListView {Error}", e);
                    }

                    // Tag 0 switches to the extended object view, and Tag 3 resets the new
                    // object's dependency groupings and sortings. All other tags keep the current
                    // view as it is.
                    switch (prismViewChoice)
                    {
                        case { Tag: 0 }:
                            SetViewChoice(PrismViewChoice.ExtendedObject);
                            break;

                        case { Tag: 3 }:
                            currentObjectView.ResetDependencyGroupingsAndSortings();
                            break;

                        case { Tag: 1 }:
                        case { Tag: 2 }:
                        case { Tag: 4 }:
                        default: break;
                    }

                    // Translation languages are refreshed for the new object. The notifications
                    // below cover the properties that depend on them.
                    UpdateTranslationLanguages();
                }

                // These notifications are raised for both null and non-null values.
                OnPropertyChanged(nameof(CurrentObject));
                OnPropertyChanged(nameof(CurrentObjectPlaceholderLabel));
                OnPropertyChanged(nameof(HasCurrentObject));
                OnPropertyChanged(nameof(GoToPositionDialogCommand));
                OnPropertyChanged(nameof(ExploreOutlineCommand));
                OnPropertyChanged(nameof(HasAvailableTranslationTargetLanguages));
                OnPropertyChanged(nameof(AvailableTranslationTargetLanguages));
                OnPropertyChanged(nameof(AvailableTranslationTargetLanguagesCount));
                OnPropertyChanged(nameof(IsAvailableLanguageTranslationMappingIdentity));
                OnPropertyChanged(nameof(TotalTranslationTargetLanguagesCount));
                OnPropertyChanged(nameof(SelectedTranslationLanguage));
                OnPropertyChanged(nameof(ShowTranslationMetadataCommand));
                OnPropertyChanged(nameof(DumpSymbolIndexCommand));
            }
        }

        /// <summary>
        /// Gets or sets a tree node which serves as primary selection.
        /// </summary>
        public Vallavan.Controls.ITreeNode SelectedNode
        {
            get => selectedNode;
            set => Set(ref selectedNode, value);
        }

        /// <summary>
        /// Gets or sets a tree node that indicates the result of a navigation operation
        /// in the index.
        /// </summary>
        public Vallavan.Controls.ITreeNode SelectedIndexNode
        {
            get => selectedIndexNode;
            set => Set(ref selectedIndexNode, value);
        }

        /// <summary>
        /// Selects the object corresponding to the given <see cref="ObjectReference"/> value.
        /// </summary>
        /// <param name="objectRef">An <see cref="ObjectReference"/> value that represents an
        /// application object.
        /// </param>
        public void Select(Vallavan.Syntax.ObjectReference objectRef)
        {
            // An unqualified reference is resolved only when exactly one name reference matches.
            // Ambiguous or unknown references select nothing.
            var oref = TryQualify(new QualifiableObjectReference(
                FSharpValueOption<Guid>.ValueNone, objectRef));
            if (oref is not null)
                Select(oref.Value);
        }

        /// <summary>
        /// Selects the object corresponding to the given <see cref="QualifiedObjectReference"/>
        /// value.
        /// </summary>
        /// <param name="objectRef">A <see cref="QualifiedObjectReference"/> value that represents
        /// an application object.
        /// </param>
        public void Select(QualifiedObjectReference objectRef)
        {
            // Only objects held in objectReferenceMap can be selected. Ad hoc references are
            // ignored.
            if (objectReferenceMap.TryGetValue(objectRef, out var value))
                value.IsSelected = true;
        }

        /// <summary>
        /// Reports the currently selected index node.
        /// </summary>
        internal void DoSelect()
        {
            // This only shows a diagnostic toast naming the selected index node.
            context.DialogService.Toast("Internal", $"DoSelect() => {selectedIndexNode}", MessageBoxImage.Information);
        }

        /// <summary>
        /// Gets or sets an <see cref="System.Windows.Data.ListCollectionView"/> value that represents line
        /// data of the object currently selected in main code view.
        /// </summary>
        public System.Windows.Data.ListCollectionView CurrentObjectLines
        {
            get => currentObjectLines;
            set => Set(ref currentObjectLines, value);
        }

        /// <summary>
        /// Gets a collection of line numbers that have been marked by the user for the specified
        /// object reference.
        /// </summary>
        /// <param name="oref">An <see cref="QualifiedObjectReference"/> value that represents
        /// a specific object.
        /// </param>
        /// <returns>An <see cref="Microsoft.FSharp.Collections.FSharpList{T}"/> value that represents a collection of
        /// line numbers.
        /// </returns>
        public Microsoft.FSharp.Collections.FSharpList<int> GetMarkedCodeLines(
            QualifiedObjectReference oref)
        {
            // The result is a new list, so later marks do not alter it. Its order follows HashSet
            // enumeration, not line order. An object with no entry gives an empty list.
            return markedCodeLines.ContainsKey(oref) ? Microsoft.FSharp.Collections.SeqModule.ToList(markedCodeLines[oref]) :
                Microsoft.FSharp.Collections.FSharpList<int>.Empty;
        }

        /// <summary>
        /// Marks and unmarks a code line.
        /// </summary>
        /// <param name="oref">An <see cref="QualifiedObjectReference"/> value that represents
        /// a specific object.
        /// </param>
        /// <param name="absoluteStartIndex">An <see cref="Int32"/> value that represents the
        /// start index of the line.
        /// </param>
        /// <param name="mark">A <see cref="Boolean"/> value that determines whether to mark
        /// the line, if <see langword="true"/>, or unmark it, if
        /// <see langword="false"/>.
        /// </param>
        public void MarkCodeLine(QualifiedObjectReference oref, int absoluteStartIndex, bool mark)
        {
            System.Collections.Generic.HashSet<int> hashSet;

            // A set is created on first use. As a result, unmarking a line of an unseen object
            // still leaves an empty entry. Marking a line twice has no further effect.
            if (this.markedCodeLines.ContainsKey(oref))
            {
                hashSet = this.markedCodeLines[oref];
            }
            else
            {
                hashSet = new System.Collections.Generic.HashSet<int>();
                markedCodeLines[oref] = hashSet;
            }

            var markedObjectsByLine = hashSet;

            if (mark)
            {
                markedObjectsByLine.Add(absoluteStartIndex);
            }
            else
            {
                markedObjectsByLine.Remove(absoluteStartIndex);
            }

            // UpdateMarkedCodeLines runs on every call, even when the set did not change.
            UpdateMarkedCodeLines(oref, markedObjectsByLine);
        }

        /// <summary>
        /// Gets a value that indicates whether a specific line is marked as important by the
        /// user.
        /// </summary>
        /// <param name="oref">An <see cref="QualifiedObjectReference"/> value that represents
        /// a specific object.
        /// </param>
        /// <param name="absoluteStartIndex">An <see cref="Int32"/> value that represents the
        /// start index of the line.
        /// </param>
        /// <returns>Return <see langword="true"/> if the line has been marked, return
        /// <see langword="false"/> if not.
        /// </returns>
        public bool IsCodeLineMarked(QualifiedObjectReference oref, int absoluteStartIndex)
        {
            // This returns false for unknown objects and never creates an entry.
            return markedCodeLines.TryGetValue(oref, out var value) && value.Contains(absoluteStartIndex);
        }

        /// <summary>
        /// Clears all code line markings.
        /// </summary>
        /// <param name="oref">The object whose markings are cleared, or <see langword="null"/>
        /// to clear the markings of all objects.</param>
        public void ClearCodeLineMarkings(FSharpOption<QualifiedObjectReference> oref)
        {
            // A null option (F# None) clears the markings of every object at once.
            if (oref == null)
            {
                markedCodeLines.Clear();
                return;
            }

            var newOref = oref.Value;

            // GetMarkedCodeLines returns a separate list, so MarkCodeLine may remove from the
            // underlying set while this loop walks it. Each removal triggers
            // UpdateMarkedCodeLines.
            var templ = GetMarkedCodeLines(newOref);
            for (var lines = templ; lines.TailOrNull != null; lines = lines.TailOrNull)
            {
                var markElement = lines.HeadOrDefault;
                MarkCodeLine(newOref, markElement, false);
            }
        }

        /// <summary>
        /// Gets a value that indicates whether this instance has <see cref="CurrentObject"/>.
        /// </summary>
        public bool HasCurrentObject => currentObjectView is not null;

        /// <summary>
        /// Gets a value that indicates whether placeholder label should be shown in view.
        /// </summary>
        public string CurrentObjectPlaceholderLabel => currentObjectReference is null ? "Object" : "";

        #region Code Translation

        /// <summary>
        /// Gets a <see cref="TranslationLanguagePickerViewModel"/> that holds available and
        /// suggested language translations.
        /// </summary>
        public TranslationLanguagePickerViewModel TranslationLanguagePicker => languagePicker;

        /// <summary>
        /// Gets a value that indicates whether translations are ready.
        /// </summary>
        public bool HasTranslationsReady
        {
            get
            {
                var current = context.CurrentObjectReference;
                var languages = context.TryTranslationLanguages();

                // The result also depends on whether the extended object view is shown.
                return current is not null && languages is not null && context.LanguageTranslationIndex is not null &&
                    context.LanguageTranslationIndex.HasObjectTranslationsReady(ObjectSymbol(current.Value), languages.Value,
                        IsExtendedObjectViewShown);
            }
        }

        public FSharpValueOption<Vallavan.Basis.LanguageTag> SelectedTranslationLanguageTag
        {
            get
            {
                return (SelectedTranslationLanguage is TranslationLanguageViewModel x)
                    ? FSharpValueOption<Vallavan.Basis.LanguageTag>.NewValueSome(x.LanguageTag)
                    : FSharpValueOption<Vallavan.Basis.LanguageTag>.ValueNone;
            }
        }

        /// <summary>
        /// Gets or sets an object that represents the chosen translation language, or alternatively
        /// a blank translation language if <see langword="null"/> was provided.
        /// </summary>
        public SelectableTranslationLanguageViewModel SelectedTranslationLanguage
        {
            get => selectedTranslationLanguage;
            set
            {
                SelectableTranslationLanguageViewModel presettedValue;

                // Null is normalised to the blank language, and the previous selection is kept in
                // oldSelectedTranslationLanguage. Choosing a real language records the blank one
                // there instead.
                if (value is null)
                {
                    oldSelectedTranslationLanguage = selectedTranslationLanguage;

                    presettedValue = blankTranslationLanguage;
                }
                else
                {
                    oldSelectedTranslationLanguage = blankTranslationLanguage;

                    presettedValue = value;
                }

                // Nothing further happens when the normalised value equals the current selection.
                if (!SetAndThen(ref selectedTranslationLanguage, presettedValue, nameof(SelectedTranslationLanguage)))
                    return;

                // The cases are tested in order. Blank reloads the untranslated object, and no
                // current object does nothing. Ready translations reload the object. Otherwise, a
                // licensed feature prepares translations in the background, and an unlicensed one
                // only informs the user.
                switch (presettedValue)
                {
                    case BlankTranslationLanguageViewModel:
                        context.Navigator.GoToCurrent(ReloadPolicy.Reload);
                        return;

                    case TranslationLanguageViewModel when !HasCurrentObject:
                        return;

                    case TranslationLanguageViewModel when HasTranslationsReady:
                        context.Navigator.GoToCurrent(ReloadPolicy.Reload);
                        return;

                    case TranslationLanguageViewModel
                    when Vallavan.License.LicenseManager.Instance.IsEnabled(Vallavan.License.PrismFeature.InlineTranslations):
                    {
                        var current = context.CurrentObjectReference;
                        var languages = context.TryTranslationLanguages();

                        if (current is not null && languages is not null)
                        {
                            // Preparation runs as a monitored background operation. Developer mode
                            // is passed through as a flag.
                            operations.StartAndMonitor(
                                FSharpFunc<IxdaRio.Mvvm.ViewModels.Operation.OperationViewModel, Microsoft.FSharp.Control.FSharpAsync<Unit>>.FromConverter(
                                    operation => PrepareObjectTranslations(operation, current.Value, languages.Value)),
                                null, null, FSharpOption<bool>.Some(IsDeveloperMode));
                        }

                        return;
                    }

                    case TranslationLanguageViewModel:
                        context.DialogService.Toast("Please subscribe",
                            "Your current license does not have this feature. Sign up to a subscription at vendor.example/Shop/Subscribe to enable this feature!", MessageBoxImage.Information);
                        return;

                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// Gets the collection of target languages in the target application.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<
            SelectableTranslationLanguageViewModel> TranslationTargetLanguages => translationTargetLanguages;

        /// <summary>
        /// Gets the collection of target languages in the target application that are
        /// considered available for translation.
        /// </summary>
        public System.Collections.Generic.IEnumerable<SelectableTranslationLanguageViewModel>
            AvailableTranslationTargetLanguages => translationTargetLanguages.Where(x => x.
            IsAvailableForTranslation);

        /// <summary>
        /// Gets the number of target languages in the target application.
        /// </summary>
        public int TotalTranslationTargetLanguagesCount => this.translationTargetLanguages.Count - 1;

        /// <summary>
        /// Gets the number of target languages in the target application that are
        /// considered available for translation.
        /// </summary>
        public int AvailableTranslationTargetLanguagesCount =>
            AvailableTranslationTargetLanguages.Count();
        
        /// <summary>
        /// Gets a value that indicates whether this instance has available translation
        /// languages.
        /// </summary>
        public bool HasAvailableTranslationTargetLanguages =>
            AvailableTranslationTargetLanguagesCount > 0;

        /// <summary>
        /// Gets a value that indicates whether all available translations map a language
        /// onto itself.
        /// </summary>
        public bool IsAvailableLanguageTranslationMappingIdentity =>
            AvailableTranslationTargetLanguages.All(
                x => x.CanTranslate switch
                    {
                        { } target => 0 == target.CompareTo(context.TranslationSourceLanguage),
                        _ => false,
                    });

        public bool HasDiagnosticIssues
        {
            get
            {
                // Compilation unit errors short-circuit the runtime package check.
                if (CompilationUnitErrorCount > 0) return true;

                return HasPossibleRuntimePackageIssues;
            }
        }

        public int CompilationUnitErrorCount => context.SymbolIndex.CompilationUnitErrorCount;

        public string CompilationUnitErrorText => (CompilationUnitErrorCount - 1) switch
        {
            0 => "error",
            _ => "errors",
        };

        /// <summary>
        /// Gets a value that indicates whether there could be issues that are at least
        /// tangentially related to the effect of runtime packages not being considered.
        /// </summary>
        public bool HasPossibleRuntimePackageIssues
        {
            get
            {
                // Runtime package issues are reported only when at least one required module is
                // unresolved and at least one runtime package discovery exists.
                if (UnresolvedModuleCount <= 0)
                    return false;

                return RuntimePackageDiscoveryCount > 0;
            }
        }

        /// <summary>
        /// Gets the number of runtime package discoveries in the current workspace, if any.
        /// </summary>
        /// A runtime package is discovered as a package module that failed with the runtime format error.
        public int RuntimePackageDiscoveryCount => discoveries.Count(x => x.discovery is
            WorkspaceDiscovery.PackageModule { Item7: { IsError: true, ErrorValue: RuntimePackageFormatNotSupportedException } });

        #endregion
    }
}
