/*
 * Collects object-level translation errors of a workspace graph and shows them in a diagnostics
 * window. Each error records a kind, an object reference and the exception. Before the errors are
 * listed, duplicates are removed: two errors match when their kinds match and the symbol index
 * says their object references point to the same symbol. CombinedMessage flattens an exception
 * chain into lines for display and for the clipboard command.
 */
using IxdaRio.Mvvm.ViewModels.Tree;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Data;
using System.Windows.Input;
using Vallavan.Syntax;
using Vallavan.Workspace;
using Vallavan.Index;

namespace IxdaRio.ViewModel {
/// <summary>
/// A two-valued kind: tag 0 is Syntax and tag 1 is NameResolution. Equality, hashing and ordering
/// all use the tag alone.
/// </summary>
public sealed class WorkspaceGraphTranslationErrorKind:
    IEquatable<WorkspaceGraphTranslationErrorKind>, IStructuralEquatable,
    IComparable<WorkspaceGraphTranslationErrorKind>, IComparable, IStructuralComparable
{
    internal readonly int tag;
    internal static readonly WorkspaceGraphTranslationErrorKind syntax = new WorkspaceGraphTranslationErrorKind(0);
    internal static readonly WorkspaceGraphTranslationErrorKind nameResolution = new WorkspaceGraphTranslationErrorKind(1);

    internal WorkspaceGraphTranslationErrorKind(int tag) {
        this.tag = tag;
    }

    public static WorkspaceGraphTranslationErrorKind Syntax => syntax;
    public static WorkspaceGraphTranslationErrorKind NameResolution => nameResolution;
    public bool IsSyntax => Tag == 0;
    public bool IsNameResolution => Tag == 1;
    public int Tag => tag;

    /// <summary>
    /// Any tag other than 0 prints as "NameResolution".
    /// </summary>
    public override string ToString() => IsSyntax ? "Syntax" : "NameResolution";

    public int CompareTo(WorkspaceGraphTranslationErrorKind other) {
        if (other is null) return 1;
        // The result is the tag difference. For example, NameResolution compared to Syntax gives 1
        // - 0 = 1. A null argument returns 1, so null orders before any instance.
        return tag == other.tag ? 0 : tag - other.tag;
    }

    /// <summary>
    /// A null object casts to null and gives 1. An object of any other type throws
    /// InvalidCastException.
    /// </summary>
    public int CompareTo(object obj) => CompareTo((WorkspaceGraphTranslationErrorKind)obj);

    /// <summary>
    /// The supplied comparer is ignored; ordering is by tag only.
    /// </summary>
    public int CompareTo(object obj, IComparer comp) => CompareTo((WorkspaceGraphTranslationErrorKind)obj);

    public int GetHashCode(IEqualityComparer comp) => tag;

    public override int GetHashCode() => tag;

    public bool Equals(object obj, IEqualityComparer comp) =>
        obj is WorkspaceGraphTranslationErrorKind other && tag == other.tag;

    public bool Equals(WorkspaceGraphTranslationErrorKind other) =>
        other is not null && tag == other.tag;

    public override bool Equals(object obj) =>
        obj is WorkspaceGraphTranslationErrorKind other && Equals(other);
}

public sealed class WorkspaceGraphTranslationError
{
    internal readonly IAppWorkspace     workspace;
    internal readonly ObjectReferenceViewModel      oref;
    internal readonly WorkspaceGraphTranslationErrorKind kind;
    internal readonly Exception                        error;

    public WorkspaceGraphTranslationError(IAppWorkspace workspace, ObjectReferenceViewModel oref, WorkspaceGraphTranslationErrorKind kind, Exception error)
    {
        this.workspace = workspace;
        this.oref = oref;
        this.kind = kind;
        this.error = error;
    }

    /// <summary>
    /// The messages of the error and of its inner errors, one per line.
    /// </summary>
    public string DiagnosticText => error.CombinedMessage();
    public System.Windows.Input.ICommand CopyDiagnosticErrorToClipboardCommand {
        // Each read of the property builds a new command. Running it puts the same combined text
        // shown in DiagnosticText onto the clipboard.
        get => FuncCommand.New(_ => {
            var text = error.CombinedMessage();
            System.Windows.Clipboard.SetText(text);
        });
    }    
}

/// <summary>
/// Two errors are equal when their kinds match and their name-biased object references are equal
/// under the symbol index's comparer. The hash combines that reference hash with the kind hash, so
/// equal errors hash alike.
/// </summary>
public sealed class WorkspaceGraphTranslationErrorEqualityComparer: EqualityComparer<WorkspaceGraphTranslationError> {
    internal readonly WorkspaceSymbolIndex   symbols;

    public WorkspaceGraphTranslationErrorEqualityComparer(WorkspaceSymbolIndex symbols) => this.symbols = symbols;

    public override bool Equals (WorkspaceGraphTranslationError err1, WorkspaceGraphTranslationError err2) {
        var kindeq = err1.kind.Equals(err2.kind);
        if (kindeq) {
            // A new reference comparer is built on every call. It is created only when the kinds
            // already match.
            var objrefCmp = symbols.GetObjectReferenceComparer();
            return objrefCmp.Equals(
                err1.oref.GetObjectReference(ReferenceBias.Name),
                err2.oref.GetObjectReference(ReferenceBias.Name)
            );
        }
        return false;
    }

    public override int GetHashCode (WorkspaceGraphTranslationError err) {
        var objrefCmp = symbols.GetObjectReferenceComparer();
        return HashCode.Combine(
            objrefCmp.GetHashCode(err.oref.GetObjectReference(ReferenceBias.Name)),
            err.kind.GetHashCode()
        );
    }
}

public sealed class WorkspaceGraphDiagnosticsWindowViewModel: TreeNodeViewModel {
    internal readonly IAppWorkspace         workspace;
    internal readonly ObservableCollection<WorkspaceGraphTranslationError> errors;
    internal readonly ListCollectionView    errorsView;
    internal WorkspaceGraphTranslationError selectedItem;

    /// <summary>The errors, each object and kind once (the first error of each is kept).</summary>
    public WorkspaceGraphDiagnosticsWindowViewModel(IAppWorkspace workspace, IEnumerable<WorkspaceGraphTranslationError> errors)
    {
        this.workspace = workspace;
        this.errors = new ObservableCollection<WorkspaceGraphTranslationError>(
            System.Linq.Enumerable.Distinct(errors, new WorkspaceGraphTranslationErrorEqualityComparer(workspace.SymbolIndex)));
        // The view wraps the same deduplicated collection, so it sees the same items the Errors
        // property exposes.
        this.errorsView = new ListCollectionView(this.errors);
    }

    public ObservableCollection<WorkspaceGraphTranslationError> Errors => errors;
    public ListCollectionView ErrorsView => errorsView;
    public WorkspaceGraphTranslationError? SelectedItem {
        get => selectedItem;
        set => Set(ref selectedItem, value, nameof(SelectedItem));
    }
    /// <summary>
    /// Running the command only asks the workspace application to enter its busy state.
    /// </summary>
    public ICommand BusyCycleCommand => FuncCommand.New(_ => {
        workspace.Application.SetBusy();
    });

    /// <summary>
    /// The suffix is singular only for exactly one error. For example, 1 gives "(1 error)", while 0
    /// gives "(0 errors)" and 3 gives "(3 errors)".
    /// </summary>
    public string WindowTitle => $"Graph diagnostics ({errors.Count} error{(errors.Count == 1 ? "" : "s")})";
}

internal static class ExceptionMessages
{
    /// <summary>
    /// The message of the exception followed by the messages of its inner exceptions, one per line;
    /// an aggregate lists each of its inner exceptions.
    /// </summary>
    internal static string CombinedMessage(this Exception error)
    {
        var sb = new System.Text.StringBuilder();
        // Recursive helper that appends messages in depth-first order. For example, an exception
        // "A" with inner exception "B" gives "A", a newline, then "B".
        void add(Exception e)
        {
            // An aggregate contributes only its inner exceptions, never its own message. For
            // example, inners X and Y give "X" and "Y" on two lines. This also applies to an
            // aggregate found as the inner exception of another exception.
            if (e is AggregateException aggregate)
            {
                foreach (var inner in aggregate.InnerExceptions)
                {
                    add(inner);
                }
                return;
            }
            // The line break goes before every message except the first, so the text has no
            // leading or trailing blank line.
            if (sb.Length > 0)
            {
                sb.AppendLine();
            }
            sb.Append(e.Message);
            if (e.InnerException != null)
            {
                add(e.InnerException);
            }
        }
        add(error);
        return sb.ToString();
    }
}

internal static class SymbolIndexComparers
{
    /// <summary>
    /// Object references are equal when they are the same reference or resolve to one and the same
    /// symbol of the index (so a reference by name equals one by id).
    /// </summary>
    internal static IEqualityComparer<QualifiableObjectReference> GetObjectReferenceComparer(this WorkspaceSymbolIndex symbols) =>
        new SymbolObjectReferenceComparer(symbols);

    private sealed class SymbolObjectReferenceComparer : EqualityComparer<QualifiableObjectReference>
    {
        private readonly WorkspaceSymbolIndex symbols;
        internal SymbolObjectReferenceComparer(WorkspaceSymbolIndex symbols) { this.symbols = symbols; }

        /// <summary>
        /// Identical references match without a lookup; otherwise the index decides whether the two
        /// references are equivalent.
        /// </summary>
        public override bool Equals(QualifiableObjectReference a, QualifiableObjectReference b) =>
            EqualityComparer<QualifiableObjectReference>.Default.Equals(a, b) || symbols.AreEquivalent(a, b);

        public override int GetHashCode(QualifiableObjectReference r)
        {
            // When the index resolves the reference without context, the symbol's value is the
            // hash, so a reference by name and one by id to the same symbol collide as Equals
            // needs. When it cannot resolve the reference, the reference's own hash is used.
            var symbol = symbols.TryContextFreeObjectSymbol(r);
            return symbol.IsSome ? symbol.Item : r.GetHashCode();
        }
    }
}
}
