using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Key = System.Windows.Input.Key;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Serilog;
using Vallavan.Basis;
using IxdaRio.Mvvm.Interfaces;
using IxdaRio.Mvvm.ViewModels.Tree;
using Vallavan.Services.WorkspaceQuery;
using Vallavan.Syntax;

namespace IxdaRio.Mvvm.ViewModels.Windows;

/// <summary>
/// The command palette: one search over every name in the workspace, with each row's
/// actions attached. The Kinds menu and the mode picker write the same tokens the box accepts.
/// </summary>
public sealed partial class SearchPaletteViewModel : WindowViewModel, IKeyBindingsProvider
{
  private static readonly TimeSpan PreviewPause = TimeSpan.FromMilliseconds(100);
  private static readonly TimeSpan PreviewSpansPause = TimeSpan.FromMilliseconds(400);
  private static readonly TimeSpan TypingBurst = TimeSpan.FromMilliseconds(50);
  private static readonly TimeSpan WidenPause = TimeSpan.FromMilliseconds(400);
  private readonly Func<SearchPaletteRequest, CancellationToken, SearchPaletteResults> search;
  private readonly Func<SearchPaletteHit, Task> open;
  private readonly ILogger logger;
  private readonly Func<SearchPaletteHit, CancellationToken, Task<IReadOnlyList<SearchPaletteHit>>>? actionsFor;
  private readonly Func<SearchPaletteHit, CancellationToken, Task<string>>? previewFor;
  private readonly Func<SearchPaletteHit, CancellationToken, Task<IReadOnlyList<SnippetStyleSpan>>>? previewSpansFor;
  private readonly bool isPinned;
  private readonly Action<SearchPalettePin>? pin;
  private readonly TimeProvider clock;
  private const string Hint = "Type a name, an id such as 18, or a type and a name such as cu sales; ? lists the rest";
  private readonly List<double> paintMilliseconds = [];
  private List<ObservableTreeNode> resultRows = [];
  private CancellationTokenSource? searchCancellation;
  private SearchPaletteHit? actionTarget;
  private IReadOnlyList<SearchPaletteHit> actions;
  private string queryBeforeActions;
  private int indexBeforeActions;
  private int moreBeforeActions;
  private bool restoringQuery;
  private int more;
  private int selectAfterSearch;
  [ObservableProperty] private string query;
  [ObservableProperty] private ObservableCollection<ObservableTreeNode> rows;
  [ObservableProperty]
  [NotifyPropertyChangedFor(nameof(SelectedHit))]
  private ObservableTreeNode? selectedRow;

  public SearchPaletteViewModel(
    Func<SearchPaletteRequest, CancellationToken, SearchPaletteResults> search,
    Func<SearchPaletteHit, Task> open,
    ILogger logger,
    IEscapeClosesWindow escapeClosesWindow,
    IEnumerable<string>? initialTokens = null,
    string initialQuery = "",
    Func<SearchPaletteHit, CancellationToken, Task<IReadOnlyList<SearchPaletteHit>>>? actionsFor = null,
    Func<SearchPaletteHit, CancellationToken, Task<string>>? previewFor = null,
    Func<SearchPaletteHit, CancellationToken, Task<IReadOnlyList<SnippetStyleSpan>>>? previewSpansFor = null,
    bool isPinned = false,
    Action<SearchPalettePin>? pin = null,
    TimeProvider? timeProvider = null) : base(escapeClosesWindow, "Search") {
    this.search = search;
    this.open = open;
    this.logger = logger;
    this.actionsFor = actionsFor;
    this.previewFor = previewFor;
    this.previewSpansFor = previewSpansFor;
    this.isPinned = isPinned;
    this.pin = pin;
    this.clock = timeProvider ?? TimeProvider.System;
    this.query = initialQuery;
    this.rows = [];
    this.preview = "";
    this.status = Hint;
    this.Tokens = new ObservableCollection<string>(initialTokens ?? []);
    this.Modes = [
      new SearchPaletteMode("All", null),
      new SearchPaletteMode("Objects", "k:object"),
      new SearchPaletteMode("Members", "k:member"),
      new SearchPaletteMode("Fields", "k:field"),
      new SearchPaletteMode("Procedures", "k:procedure"),
      new SearchPaletteMode("Publishers", "is:publisher")];
    this.actions = [];
    this.queryBeforeActions = "";
    this.indexBeforeActions = -1;
    selectAfterSearch = -1;
  }

  /// <summary>
  /// The palette's keys: Enter opens the selection, Tab completes it, the arrows move it, and
  /// Ctrl with T, S, P, G or F is a shortcut. New bindings on every read, one set per element.
  /// </summary>
  public ImmutableArray<KeyBinding> KeyBindings => [
    new KeyBinding(OpenCommand, Key.Enter, ModifierKeys.None),
    new KeyBinding(CompleteCommand, Key.Tab, ModifierKeys.None),
    new KeyBinding(MoveSelectionCommand, Key.Up, ModifierKeys.None) { CommandParameter = -1 },
    new KeyBinding(MoveSelectionCommand, Key.Down, ModifierKeys.None) { CommandParameter = 1 },
    .. new[] { Key.T, Key.S, Key.P, Key.G, Key.F }.Select(key => new KeyBinding(ShortcutCommand, key, ModifierKeys.Control) { CommandParameter = key.ToString() })];

  /// <summary>True when the model is the Search tab's; false in the transient palette.</summary>
  public bool IsPinned => isPinned;

  /// <summary>
  /// The transient palette is a popup with a window's height ceiling; a pinned one wears its
  /// tab's height, so its rows stop short only where the window does.
  /// </summary>
  public double ListMaxHeight => isPinned ? double.PositiveInfinity : 420;

  /// <summary>Whether this palette can be detached into a pinned Search tab.</summary>
  public bool CanPin => !isPinned && pin is not null;

  /// <summary>
  /// The query exactly as search sees it: the tokens the box has eaten, then what is typed.
  /// </summary>
  public string FullQuery =>
    Tokens.Count == 0 ? Query : (string.Join(" ", Tokens) + " " + Query).TrimEnd();

  /// <summary>
  /// Detaches the palette into a Search tab: the window closes and the pin callback receives
  /// the query, the tokens, the grouping and the selected row to rebuild it from.
  /// </summary>
  [RelayCommand]
  private void Pin() {
    // The same check as the command's CanPin guard, kept here for callers that run it directly.
    if (!CanPin) return;
    // A hit's position loses meaning across an action list; the query before the Actions rows
    // is what a re-run should find, not those rows.
    var index = actionTarget is not null || SelectedRow is null ? -1 : resultRows.IndexOf(SelectedRow);
    var state = new SearchPalettePin(actionTarget is not null ? queryBeforeActions : Query, Tokens.ToArray(), GroupBy, index);
    CloseWindow();
    pin!(state);
  }

  /// <summary>
  /// Positions a freshly searched model where the pinned one was: the row it had selected,
  /// and the grouping it was read by.
  /// </summary>
  public void Restore(SearchPalettePin state) {
    // The index is applied by the next search only: the group-by change handler runs it when
    // the grouping changes, Refresh when it stays (the setter skips an unchanged value).
    selectAfterSearch = state.SelectedIndex;
    if (GroupBy == state.GroupBy) Refresh(); else GroupBy = state.GroupBy;
    OnPropertyChanged(nameof(GroupByLabel));
  }

  [RelayCommand]
  private void ExpandAll() => SetGroupsExpanded(true);

  [RelayCommand]
  private void CollapseAll() => SetGroupsExpanded(false);

  /// <summary>
  /// Opens or closes every group at once, matching the Properties tab's Expand all and
  /// Collapse all.
  /// </summary>
  private void SetGroupsExpanded(bool expanded) {
    foreach (var group in Rows) group.IsExpanded = expanded;
    // A row in a collapsed group is one no key or string finds any more.
    if (!expanded) SelectedRow = null;
  }

  /// <summary>
  /// The palette's result rows as tab-separated text, rows without a kind left out: what
  /// Copy results puts on the clipboard, for a report that wants them outside the window.
  /// </summary>
  public string ResultsAsText() {
    var lines = new List<string> { "Kind\tName\tObject\tPrism Path" };
    foreach (var hit in resultRows.Select(row => row.Data).OfType<SearchPaletteHit>()) {
      // A hit with neither a PrismPath target nor an object path leaves the last column empty.
      if (hit.Kind is { } kind) lines.Add($"{kind}\t{hit.Name}\t{hit.ObjectName}\t{(hit.Target is PrismPath path ? path.UriString : hit.ObjectPath?.UriString ?? "")}");
    }
    return string.Join(Environment.NewLine, lines);
  }

  [RelayCommand]
  private void CopyResults() => System.Windows.Clipboard.SetText(ResultsAsText());

  /// <summary>
  /// What the user types. The box holds what is typed after the finished tokens: the full
  /// query is still what <see cref="SearchAsync"/> runs, with the tokens read back in.
  /// </summary>
  partial void OnQueryChanged(string value) {
    OnPropertyChanged(nameof(FullQuery));
    selectedByKeys = false;
    more = 0;
    // Escape's own rewrite of the query is not something to act on.
    if (restoringQuery) return;
    if (actionTarget is not null) {
      // While an action list is on display the box filters it as long as something matches;
      // when nothing does, the text becomes a search again.
      var fuzzyFilter = FuzzyQuery.Parse(value);
      if (actions.Any(action => FuzzyScore.score(fuzzyFilter, action.Name).IsValueSome)) {
        ShowActionRows(value);
        return;
      }
      actionTarget = null;
      OnPropertyChanged(nameof(IsShowingActions));
    }
    var (finished, rest) = PaletteFilterModule.takeFinishedTokens(value);
    if (finished.Length > 0) {
      // Finished tokens move out of the box into the token list; the rest stays typed.
      foreach (var token in finished) Tokens.Add(token);
      // Setting Query re-enters this handler with just the rest, and that pass does the search
      // with the new tokens in place.
      Query = rest;
      return;
    }
    // Keystrokes that come in a quick burst search once, after the burst has paused.
    var keystroke = clock.GetTimestamp();
    // A lastKeystroke of 0 means no keystroke yet, so the first one always searches at once. Only
    // a keystroke under 50 ms after the previous one is deferred.
    var burst = lastKeystroke != 0 && clock.GetElapsedTime(lastKeystroke, keystroke) < TypingBurst;
    lastKeystroke = keystroke;
    if (!burst) SearchAsync(value, keystroke);
    else        SearchAfterPauseAsync(keystroke);
  }

  public string KindsLabel {
    get {
      var count = AllKinds.Count(kind => kind.IsChecked);
      return count > 0 ? $"Kinds · {count}" : "Kinds";
    }
  }

  /// <summary>
  /// Replaces every kind token with a single k: token naming the checked kinds, then
  /// searches again.
  /// </summary>
  private void WriteKinds() {
    // ToList copies the matches first, because removing from Tokens while enumerating it would
    // throw.
    foreach (var token in Tokens.Where(IsKindToken).ToList()) Tokens.Remove(token);
    var words = AllKinds.Where(kind => kind.IsChecked).Select(kind => kind.Word).ToList();
    if (words.Count > 0) Tokens.Add("k:" + string.Join(",", words));
    OnPropertyChanged(nameof(KindsLabel));
    Refresh();
  }

  /// <summary>
  /// Ticks the checkboxes in step with the kind words the tokens name.
  /// </summary>
  private void ReadKinds() {
    // token[2..] drops the k: prefix and the quotes around a quoted list, so k:"a,b" and k:a,b
    // tick the same boxes.
    var words = Tokens.Where(IsKindToken).SelectMany(token => PaletteFilterModule.kindWordsOf(token[2..].Trim('"'))).ToHashSet();
    foreach (var kind in AllKinds) {
      kind.IsUpdating = true;
      kind.IsChecked = words.Contains(kind.Word);
      kind.IsUpdating = false;
    }
    OnPropertyChanged(nameof(KindsLabel));
  }

  [RelayCommand]
  private void ClearKinds() {
    foreach (var kind in AllKinds) {
      kind.IsUpdating = true;
      kind.IsChecked = false;
      kind.IsUpdating = false;
    }
    WriteKinds();
  }

  /// <summary>How the results are grouped.</summary>
  [ObservableProperty]
  private SearchPaletteGroupBy groupBy;

  [ObservableProperty] private bool showsPreview;
  public string GroupByLabel => $"Group: {GroupBy}";

  [RelayCommand]
  private void CycleGroupBy() {
    // This wraps past the last value back to the first, which relies on the enum's values being
    // numbered 0 to n-1.
    GroupBy = (SearchPaletteGroupBy)(((int)GroupBy + 1) % Enum.GetValues<SearchPaletteGroupBy>().Length);
    OnPropertyChanged(nameof(GroupByLabel));
  }

  [ObservableProperty] private string preview;
  [ObservableProperty] private IReadOnlyList<SnippetStyleSpan>? previewSpans;
  [ObservableProperty] private string status;
  [ObservableProperty] private SearchPaletteMode selectedMode;
  public ObservableCollection<string> Tokens { get; }
  public IReadOnlyList<SearchPaletteMode> Modes { get; }
  private ReadOnlyObservableCollection<SearchPaletteKindGroup>? kindGroups;

  /// <summary>
  /// The kind grammar's own names, one per box word, grouped as written: the menu talks
  /// to the same grammar the box speaks.
  /// </summary>
  public ReadOnlyObservableCollection<SearchPaletteKindGroup> KindGroups =>
    kindGroups ??= ObservableList.Of(PaletteFilterModule.kindChoices
      .GroupBy(choice => choice.Group)
      .Select(group => new SearchPaletteKindGroup(group.Key,
        ObservableList.Of(group.Select(choice => new SearchPaletteKindViewModel(choice.Token, choice.Description, WriteKinds))))));

  private IEnumerable<SearchPaletteKindViewModel> AllKinds => KindGroups.SelectMany(group => group.Kinds);

  /// <summary>Whether a token is a kind filter (k:...).</summary>
  private static bool IsKindToken(string token) =>
    token.StartsWith("k:", StringComparison.OrdinalIgnoreCase);

  public SearchPaletteHit? SelectedHit => SelectedRow?.Data as SearchPaletteHit;
  /// <summary>True while the list shows a row's actions rather than search results.</summary>
  public bool IsShowingActions => actionTarget is not null;
  /// <summary>The pending preview load, cancelled when the selection moves on.</summary>
  private CancellationTokenSource? previewPause;

  /// <summary>Loads the newly selected row's preview after a pause.</summary>
  partial void OnSelectedRowChanged(ObservableTreeNode? value) {
    previewPause?.Cancel();
    previewPause = new CancellationTokenSource();
    LoadPreviewAfterPauseAsync(value, previewPause.Token);
  }

  /// <summary>
  /// A row's source after a pause, so moving quickly through the rows does not fetch the
  /// source of every one.
  /// </summary>
  private async Task LoadPreviewAfterPauseAsync(ObservableTreeNode? row, CancellationToken ct) {
    try { await Task.Delay(PreviewPause, ct); }
    catch (OperationCanceledException) { return; }
    await LoadPreviewAsync(row, ct);
  }

  private async Task LoadPreviewAsync(ObservableTreeNode? row, CancellationToken ct) {
    var hit = row?.Data as SearchPaletteHit;
    if (hit is null || previewFor is null) {
      PreviewSpans = null;
      Preview = "";
      return;
    }
    string text;
    try { text = await previewFor(hit, ct); }
    catch (OperationCanceledException) { return; }
    catch (Exception error) {
      logger.Debug(error, "Search palette preview for {Name} failed", hit.Name);
      text = "";
    }
    // The pause only hides runs shorter than itself; without this a slow answer could write
    // its source over the definition of a row the selection has long left.
    if (!ReferenceEquals(row, SelectedRow)) return;
    // The styled spans are shed before the text turns, so a row that yields none cannot
    // inherit the previous row's colours.
    PreviewSpans = null;
    Preview = text;
    if (previewSpansFor is null || text.Length == 0) return;
    IReadOnlyList<SnippetStyleSpan> spans;
    try {
      // Colouring waits a further 400 ms on top of the 100 ms preview pause, so the plain text
      // appears first and spans arrive only for a row the user stays on.
      await Task.Delay(PreviewSpansPause, ct);
      spans = await previewSpansFor(hit, ct);
    }
    catch (OperationCanceledException) { return; }
    catch (Exception error) {
      logger.Debug(error, "Search palette preview colouring for {Name} failed", hit.Name);
      return;
    }
    // Spans are applied only if the same row is still selected and its text was not replaced
    // meanwhile.
    if (ReferenceEquals(row, SelectedRow) && Preview == text) PreviewSpans = spans;
  }

  /// <summary>The mode the box carries now; choosing one rewrites the mode token.</summary>
  partial void OnSelectedModeChanged(SearchPaletteMode value) {
    if (!isUpdatingMode && value is not null) SelectMode(value);
  }

  /// <summary>
  /// Re-runs the search once grouping changes.
  /// </summary>
  partial void OnGroupByChanged(SearchPaletteGroupBy value) => Refresh();

  private void SelectMode(SearchPaletteMode mode) {
    // Every mode's token is removed first, so the box ends up carrying at most the one just
    // chosen.
    foreach (var other in Modes.Select(m => m.Token))
      if (other is not null) Tokens.Remove(other);
    if (mode.Token is { } token) Tokens.Add(token);
    Refresh();
  }

  /// <summary>
  /// Deferred to the dispatcher: the mode picker follows the tokens without its own change
  /// rewriting them.
  /// </summary>
  private void UpdateModes() =>
    System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(() => {
      isUpdatingMode = true;
      // When several mode tokens are present the later one in Modes wins; with none, the picker
      // falls back to All.
      SelectedMode = Modes.LastOrDefault(mode => mode.Token is { } token && Tokens.Contains(token)) ?? Modes[0];
      isUpdatingMode = false;
    }, System.Windows.Threading.DispatcherPriority.Input);

  [RelayCommand]
  private void MoveSelection(int delta) {
    if (resultRows.Count == 0) return;
    // Rows inside a collapsed group are skipped, so the arrow keys never land on a hidden row.
    var visible = resultRows.Where(row => row.Parent is null || row.Parent.IsExpanded).ToList();
    if (visible.Count == 0) return;
    var index = SelectedRow is null ? -1 : visible.IndexOf(SelectedRow);
    // The index is clamped, so moving up at the first row stays there. With nothing selected, the
    // index of -1 plus a delta of 1 gives the first visible row.
    SelectedRow = visible[Math.Clamp(index + delta, 0, visible.Count - 1)];
    selectedByKeys = true;
  }

  /// <summary>
  /// Opens the selected row's actions when a key is what moved the selection.
  /// </summary>
  public bool ShowActionsOfKeyboardSelection() {
    if (!selectedByKeys || actionTarget is not null || SelectedRow?.Data is not SearchPaletteHit { HasActions: true } hit) return false;
    ShowActionsAsync(hit);
    return true;
  }

  /// <summary>
  /// A search once the keystrokes pause, cancelling whatever is in flight so a slow search
  /// cannot land after the query that superseded it.
  /// </summary>
  private async Task SearchAfterPauseAsync(long keystroke) {
    searchCancellation?.Cancel();
    typingPause?.Cancel();
    typingPause = new CancellationTokenSource();
    // Each keystroke in a burst cancels the previous pause, so only the last one in the burst
    // reaches the search. That search reads Query as it stands then, not the value that started
    // the pause.
    try { await Task.Delay(TypingBurst, clock, typingPause.Token); }
    catch (OperationCanceledException) { return; }
    await SearchAsync(Query, keystroke);
  }

  /// <summary>
  /// Searches the same query again, widened, once typing has paused.
  /// </summary>
  private async Task WidenAfterPauseAsync(CancellationToken ct) {
    try { await Task.Delay(WidenPause, clock, ct); }
    catch (OperationCanceledException) { return; }
    await SearchAsync(Query, widening: true);
  }

  /// <summary>
  /// Runs the search again for the same query. Wipes the show more offset, since a re-run
  /// from the top is what changing any filter is: keeping the offset would search past the
  /// corpus and read as nothing matching.
  /// </summary>
  public void Refresh() {
    more = 0;
    SearchAsync(Query);
  }

  [RelayCommand]
  private void RemoveToken(string token) {
    Tokens.Remove(token);
    Refresh();
  }

  /// <summary>
  /// Removes the last token and searches again.
  /// </summary>
  public void RemoveLastToken() {
    if (Tokens.Count == 0) return;
    Tokens.RemoveAt(Tokens.Count - 1);
    Refresh();
  }

  private long lastKeystroke;
  private CancellationTokenSource? typingPause;
  private CancellationTokenSource? widenPause;
  private bool isUpdatingMode;
  /// <summary>
  /// Whether the arrow keys moved the selection last.
  /// </summary>
  private bool selectedByKeys;

  private async Task SearchAsync(string text, long? keystroke = null, bool widening = false) {
    typingPause?.Cancel();
    widenPause?.Cancel();
    UpdateModes();
    ReadKinds();
    // The tokens come first, then what is typed.
    var query = Tokens.Count == 0 ? text : string.Join(" ", Tokens) + " " + text;
    // The last flag is set only for a pinned palette whose search was not started by a keystroke.
    var request = new SearchPaletteRequest(query, GroupBy, more, isPinned && keystroke is null);
    OnPropertyChanged(nameof(FullQuery));
    searchCancellation?.Cancel();
    searchCancellation = new CancellationTokenSource();
    var ct = searchCancellation.Token;
    // Timed from the keystroke when there is one.
    var keystrokeBegan = keystroke ?? clock.GetTimestamp();
    SearchPaletteResults found;
    try { found = await Task.Run(() => search(request, ct), ct); }
    catch (OperationCanceledException) { return; }
    catch (Exception error) {
      logger.Error(error, "Search palette search for {Query} failed", query);
      if (!ct.IsCancellationRequested) {
        // A fault looks identical to a query with no answers without this, so the box carries
        // the exception rather than an empty headline.
        resultRows = [];
        Rows = [];
        ShowsPreview = false;
        SelectedRow = null;
        Status = "Search failed: " + error.Message;
      }
      return;
    }
    // The search can finish without throwing after a newer one has started; its results are
    // dropped here so they cannot replace the newer list.
    if (ct.IsCancellationRequested) return;
    var groups = found.Groups;
    var headers = new ObservableCollection<ObservableTreeNode>();
    var results = new List<ObservableTreeNode>();
    foreach (var group in groups.Where(group => group.Hits.Count > 0)) {
      var header = new ObservableTreeNode { Data = group };
      foreach (var hit in group.Hits) {
        var row = new ObservableTreeNode { Data = hit };
        header.AddChild(row);
        results.Add(row);
      }
      headers.Add(header);
    }
    // A widening re-run keeps the row the user is looking at selected.
    ObservableTreeNode? selected = null;
    if (widening && SelectedRow?.Data is SearchPaletteHit previous)
      selected = results.FirstOrDefault(row => row.Data is SearchPaletteHit h && Equals(h.Target, previous.Target) && h.Name == previous.Name);
    resultRows = results;
    Rows = headers;
    // The preview panel shows only when some result has source to preview.
    ShowsPreview = results.Any(row => row.Data is SearchPaletteHit { HasSource: true });
    // A remembered index outside the new results, such as a page that came back shorter, falls
    // back to the first row. The index is consumed once and reset to -1 just below.
    SelectedRow = selected ?? (selectAfterSearch >= 0 && selectAfterSearch < results.Count
      ? results[selectAfterSearch] : results.FirstOrDefault());
    selectAfterSearch = -1;
    // A lone result gets its actions listed under it straight away, leaving out the first action.
    // The rows join resultRows too, so the arrow keys and Copy results reach them.
    if (results.Count == 1 && results[0].Data is SearchPaletteHit single && actionsFor is { }) {
      IReadOnlyList<SearchPaletteHit> singleActions;
      try { singleActions = await actionsFor(single, ct); }
      catch (OperationCanceledException) { return; }
      catch (Exception error) {
        logger.Error(error, "Search palette actions for {Name} failed", single.Name);
        singleActions = [];
      }
      // Unless the search moved on, or an action list is on display already.
      if (!ct.IsCancellationRequested && actionTarget is null) {
        foreach (var action in singleActions.Skip(1)) {
          var row = new ObservableTreeNode { Data = action };
          results[0].AddChild(row);
          results.Add(row);
        }
        // The collection is replaced rather than patched so the view rebuilds the grown group.
        Rows = new ObservableCollection<ObservableTreeNode>(headers);
        SelectedRow = results[0];
      }
    }
    // The engine's own notice wins. An empty query shows the hint. Results show per-group counts,
    // and the Search further and Help groups are never counted. A search whose only hits are
    // Search further reads as Nothing matches.
    Status = found.Notice ?? (string.IsNullOrWhiteSpace(query) ? Hint : groups.Any(group => group.Hits.Count > 0 && group.Title != "Search further")
      ? string.Join(" · ", groups.Where(group => group.Shown > 0 && group.Title is not ("Search further" or "Help")).Select(group => group.Count + " " + CountNoun(group)))
      : "Nothing matches");
    // Only a pinned palette widens, and only after a typed search; a widening run passes no
    // keystroke, so it never schedules another one.
    if (isPinned && keystroke is not null) {
      widenPause = new CancellationTokenSource();
      WidenAfterPauseAsync(widenPause.Token);
    }
    if (widening) return;
    // Loaded priority runs after the layout pass, so the time taken runs from keystroke to painted
    // rows. Widening runs are left out because no keystroke started them.
    System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(() =>
      paintMilliseconds.Add(clock.GetElapsedTime(keystrokeBegan).TotalMilliseconds),
      System.Windows.Threading.DispatcherPriority.Loaded);
  }

  /// <summary>The status segment for an engine group, named the way its header is.</summary>
  private static string CountNoun(SearchPaletteGroup group) {
    if (group.Keyed) return "in " + group.Title;
    var noun = group.Title.ToLowerInvariant();
    // A plain group drops a final s only when it holds exactly one hit. For example, Objects with
    // Total 1 and Shown 1 reads 1 object, and a keyed group reads 3 in its title.
    return group.Total <= 1 && group.Shown == 1 && noun.EndsWith('s') ? noun[..^1] : noun;
  }

  /// <summary>
  /// Acts on the selection with the keyboard: a token row joins the tokens (or, ending in a
  /// colon, is typed as a starter), a prefix row is typed into the box, the show-more row
  /// fetches more, and any other result with a target opens as the click does.
  /// </summary>
  [RelayCommand]
  private async Task Open() {
    switch (SelectedRow?.Data) {
      case SearchPaletteHit { Target: SearchPaletteToken token }:
        // A token ending in a colon is only a starter with no value yet, so it is typed for the
        // user to finish rather than committed.
        if (token.Text.EndsWith(':')) Query = token.Text;
        else {
          var committed = token;
          Tokens.Add(committed.Text);
          // The partly typed word that led to the token row is removed, so it does not stay beside
          // the committed token.
          Query = PaletteFilterModule.dropUnfinishedToken(Query);
          Refresh();
        }
        break;
      case SearchPaletteHit { Target: SearchPalettePrefix prefix }: Query = prefix.Text; break;
      case SearchPaletteHit { Target: SearchPaletteShowMore }:
        // Show more fetches the next page and keeps the selection where it was.
        more++;
        // The page grows but the selected row keeps its index, so the next search reselects it.
        selectAfterSearch = SelectedRow is null ? -1 : resultRows.IndexOf(SelectedRow);
        SearchAsync(Query);
        break;
      case SearchPaletteHit { Target: null }:
        break;
      case SearchPaletteHit row:
        // A pinned palette is a tab and stays open; the transient one closes before the target
        // opens.
        if (!isPinned) CloseWindow();
        await open(row);
        break;
    }
  }

  /// <summary>
  /// Tab: a token row is taken as Enter would take it, a navigation path is typed into the
  /// box to continue from, and anything else lists its actions.
  /// </summary>
  [RelayCommand]
  private async Task Complete() {
    if (SelectedRow?.Data is not SearchPaletteHit row) return;
    if (row.Target is SearchPaletteToken) {
      await Open();
      return;
    }
    // A navigation path is put back into the box to be extended, instead of opening its actions.
    if (row.Name.StartsWith("prism:", StringComparison.OrdinalIgnoreCase)) {
      Query = row.Name;
      return;
    }
    if (actionTarget is null && actionsFor is { } actionsForRow) await ShowActionsAsync(row);
  }

  /// <summary>
  /// The double-click, which goes to the row it came from rather than the selection the
  /// drag has since moved.
  /// </summary>
  [RelayCommand]
  private async Task ShowRowActions(ObservableTreeNode? row) {
    if (row?.Data is SearchPaletteHit hit && actionTarget is null && actionsFor is { }) await ShowActionsAsync(hit);
  }

  /// <summary>
  /// Lists the target's actions as rows and keeps the box for filtering them; Escape
  /// walks back out.
  /// </summary>
  private async Task ShowActionsAsync(SearchPaletteHit hit) {
    if (!hit.HasActions) return;
    // No cancellation token is passed, so a later search does not cancel this fetch. An empty
    // answer leaves the result list as it was.
    var found = await actionsFor!(hit, CancellationToken.None);
    if (found.Count == 0) return;
    // The pending search is cancelled so its results cannot land over the action rows.
    searchCancellation?.Cancel();
    actionTarget = hit;
    OnPropertyChanged(nameof(IsShowingActions));
    actions = found;
    queryBeforeActions = Query;
    // FindIndex compares by reference and gives -1 if the hit is no longer listed; the later
    // restore then selects the first row.
    indexBeforeActions = resultRows.FindIndex(row => row.Data == hit);
    moreBeforeActions = more;
    // actionTarget is already set, so clearing the box is read as filtering the actions, not as a
    // new search.
    Query = "";
    ShowActionRows("");
  }

  /// <summary>
  /// Lays the current action set over the list, narrowed by the same fuzzy filter the
  /// corpus is searched with; the first match is selected.
  /// </summary>
  private void ShowActionRows(string filter) {
    var fuzzy = FuzzyQuery.Parse(filter);
    // The header reuses the target's name, so the list reads as that row's actions.
    var header = new ObservableTreeNode { Data = new SearchPaletteGroup(actionTarget!.Name, actions, false, 0) };
    var shown = new List<ObservableTreeNode>();
    foreach (var action in actions.Where(action => FuzzyScore.score(fuzzy, action.Name).IsValueSome)) {
      var row = new ObservableTreeNode { Data = action };
      header.AddChild(row);
      shown.Add(row);
    }
    resultRows = shown;
    Rows = [header];
    SelectedRow = shown.FirstOrDefault();
    Status = "Actions of " + actionTarget.Name + " · Escape returns to the results";
  }

  /// <summary>
  /// The palette's shortcut keys: T starts afresh, S narrows to members, P starts a command,
  /// G starts a navigation path, and F opens the typed text as a code search.
  /// </summary>
  [RelayCommand]
  private async Task Shortcut(string key) {
    // Any shortcut leaves the action list first, so what it types is read as a search.
    if (actionTarget is not null) {
      actionTarget = null;
      OnPropertyChanged(nameof(IsShowingActions));
    }
    switch (key) {
      case "T": Tokens.Clear(); Query = ""; break;
      case "S":
        if (Query.StartsWith('>') || Query.StartsWith("prism:", StringComparison.OrdinalIgnoreCase)) Query = "";
        SelectMode(Modes.First(mode => mode.Token == "k:member"));
        return;
      case "P": Tokens.Clear(); Query = ">"; break;
      case "G": Tokens.Clear(); Query = "prism:"; break;
      case "F":
        if (!isPinned) CloseWindow();
        // The typed text goes out as a code search; the window closes first unless pinned.
        await open(new SearchPaletteHit(Query, "", "Properties", [], new SearchPaletteCodeSearch(Query), null));
        return;
    }
    Refresh();
  }

  /// <summary>Activates the row the mouse pressed on, whose own region may be off the selection.</summary>
  [RelayCommand]
  private async Task OpenRow(ObservableTreeNode? row) {
    if (row?.Data is SearchPaletteHit) {
      SelectedRow = row;
      await Open();
    }
  }

  /// <summary>
  /// Puts the result list back for the hit whose actions these were.
  /// </summary>
  private void RestoreResults(bool clearQuery) {
    if (actionTarget is null) return;
    actionTarget = null;
    OnPropertyChanged(nameof(IsShowingActions));
    // Restoring the query is not typing, so it must not search on its own.
    restoringQuery = true;
    Query = queryBeforeActions;
    restoringQuery = false;
    // The page count and row index saved when the actions opened come back, so the same rows
    // return with the same one selected.
    more = moreBeforeActions;
    selectAfterSearch = indexBeforeActions;
    SearchAsync(Query);
  }

  /// <summary>
  /// Cancels pending work and logs the keystroke-to-paint times of this palette's searches.
  /// </summary>
  public void LogPaintTimes() {
    typingPause?.Cancel();
    widenPause?.Cancel();
    searchCancellation?.Cancel();
    if (paintMilliseconds.Count == 0) return;
    var sorted = paintMilliseconds.Order().ToArray();
    // Nearest-rank percentile over the sorted times. With ten samples, p 0.5 takes index ceil(5) -
    // 1 = 4, the fifth smallest, and p 0.95 takes index ceil(9.5) - 1 = 9, the largest. The
    // Math.Min keeps p near 1 from running past the end.
    double Percentile(double p) => sorted[Math.Min(sorted.Length - 1, (int)Math.Ceiling(p * sorted.Length) - 1)];
    logger.Information(
      "Search palette keystroke-to-paint over {Searches} searches: p50 {P50:F1} ms, p95 {P95:F1} ms, max {Max:F1} ms",
      sorted.Length, Percentile(0.5), Percentile(0.95), sorted[^1]);
  }
  [RelayCommand]
  private void Back() {
    if (actionTarget is null) return;
    RestoreResults(clearQuery: true);
  }

  [RelayCommand]
  private void Close() {
    // Escape steps out of an action list first. A pinned palette then only clears its box, since
    // closing would drop the tab's window; only the transient palette closes.
    if (actionTarget is not null) RestoreResults(clearQuery: true);
    else if (isPinned) Query = "";
    else CloseWindow();
  }
}
