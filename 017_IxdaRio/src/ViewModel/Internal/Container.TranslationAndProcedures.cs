/*
 * Writes a contextualized XLIFF translation unit into a PrettyTextBuilder as nested labeled
 * sections, and supplies small function objects for declaration, procedure, filter and outline
 * view models. PrintContextualizedUnitScope writes the unit's container fields, then hands
 * PrintTranslationFileScope and PrintTranslationUnitScope to sb.Scope. PrintTranslationUnitScope
 * in turn hands on Source, an optional Target and, when notes exist, Notes, whose entries
 * NoteToRow turns into table rows. Every printer carries the same builder, so nested sections
 * append to one output in call order. CreateMouseButtonEventHandler adapts a curried callback into
 * a MouseButtonEventHandler, which the Add and Remove objects attach to or detach from a Run.
 */
using Microsoft.FSharp.Core;
using Vallavan;

namespace IxdaRio.ViewModel.Internal
{
  internal static partial class Container
  {
    /// <summary>
    /// Prints the target of a translation unit. The builder and target are captured at
    /// construction, so the object can be passed to sb.Scope as a no-argument function.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PrintTargetScope : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>
    {
      public global::Vallavan.Basis.PrettyTextBuilder sb;
      
      public global::Vallavan.Syntax.Xliff.XliffTarget target;
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PrintTargetScope(global::Vallavan.Basis.PrettyTextBuilder sb, global::Vallavan.Syntax.Xliff.XliffTarget target) {
        this.sb = sb;
        this.target = target;
      }
      
      /// <summary>
      /// Writes one line, 'Text = ' followed by target.Text, filling the %P() hole from the object
      /// array. Returning null is how F# represents the Unit result.
      /// </summary>
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit unitVar0) {
        sb.AppendLine(global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new global::Microsoft.FSharp.Core.PrintfFormat<string, global::Microsoft.FSharp.Core.Unit, string, string, string>("Text = %P()", new object[] {((object)(target.Text))}, null)));
        return null;
      }
    }

    /// <summary>
    /// Maps one XLIFF note to a five-field cjp row for the Notes table: annotates, from, language,
    /// priority and text, in that order.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NoteToRow : global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Syntax.Xliff.XliffNote, global::cjp<string, string, string, global::Microsoft.FSharp.Core.FSharpValueOption<int>, string>>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal NoteToRow() {
      }
      
      public override global::cjp<string, string, string, global::Microsoft.FSharp.Core.FSharpValueOption<int>, string> Invoke(global::Vallavan.Syntax.Xliff.XliffNote x) {
        // Absent optional attributes become null rather than ValueNone, so a note with no
        // Annotates value gives a null cell. Priority keeps its ValueOption wrapper.
        string annotates = global::Microsoft.FSharp.Core.ValueOption.DefaultValue<string>(null, x.Annotates);
        string from = global::Microsoft.FSharp.Core.ValueOption.DefaultValue<string>(null, x.From);
        global::Microsoft.FSharp.Core.FSharpValueOption<int> priority = x.Priority;
        return new global::cjp<string, string, string, global::Microsoft.FSharp.Core.FSharpValueOption<int>, string>(annotates, from, global::Microsoft.FSharp.Core.ValueOption.DefaultValue<string>(null, x.Language), priority, x.Text);
      }
      
      /// <summary>
      /// Holds no state, so a single shared instance serves every mapping.
      /// </summary>
      internal static readonly NoteToRow Instance = new NoteToRow();
    }

    /// <summary>
    /// Prints all notes of a translation unit as one table, with one row per note.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PrintNotesScope : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>
    {
      public global::Vallavan.Basis.PrettyTextBuilder sb;
      
      /// <summary>
      /// tu is kept whole because Invoke reads its Notes when the table is printed, not when this
      /// object is built.
      /// </summary>
      public global::Vallavan.Syntax.Xliff.XliffTranslationUnit tu;
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PrintNotesScope(global::Vallavan.Basis.PrettyTextBuilder sb, global::Vallavan.Syntax.Xliff.XliffTranslationUnit tu) {
        this.sb = sb;
        this.tu = tu;
      }
      
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit unitVar0) {
        System.Collections.Generic.IEnumerable<global::cjp<string, string, string, global::Microsoft.FSharp.Core.FSharpValueOption<int>, string>> rows;
        System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Xliff.XliffNote> notes = tu.Notes;

        // Seq.map is lazy, so NoteToRow runs only when AppendTable enumerates rows. The
        // ImmutableArray is cast to IEnumerable so that the sequence function accepts it.
        rows = Microsoft.FSharp.Collections.SeqModule.Map<global::Vallavan.Syntax.Xliff.XliffNote, global::cjp<string, string, string, global::Microsoft.FSharp.Core.FSharpValueOption<int>, string>>(global::IxdaRio.ViewModel.Internal.Container.NoteToRow.Instance, (System.Collections.Generic.IEnumerable<global::Vallavan.Syntax.Xliff.XliffNote>)notes);

      
        sb.AppendTable<global::cjp<string, string, string, global::Microsoft.FSharp.Core.FSharpValueOption<int>, string>>(rows, null);
        return null;
      }
    }

    /// <summary>
    /// Prints the body of one translation unit: its Id line, then Source, then Target and Notes
    /// only when they exist.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PrintTranslationUnitScope : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>
    {
      public global::Vallavan.Basis.PrettyTextBuilder sb;
      
      /// <summary>
      /// The contextualized unit; only its TranslationUnit is read here.
      /// </summary>
      public global::Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit ctu;
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PrintTranslationUnitScope(global::Vallavan.Basis.PrettyTextBuilder sb, global::Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit ctu) {
        this.sb = sb;
        this.ctu = ctu;
      }
      
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit unitVar0) {
        global::Vallavan.Syntax.Xliff.XliffTranslationUnit tu = ctu.TranslationUnit;
        // For a unit whose Id is greeting, this writes 'Id = greeting'.
        sb.AppendLine(global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new global::Microsoft.FSharp.Core.PrintfFormat<string, global::Microsoft.FSharp.Core.Unit, string, string, string>("Id = %P()", new object[] {((object)(tu.Id))}, null)));
        sb.Scope("Source", (global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>)new global::IxdaRio.ViewModel.Internal.Container.PrintTranslationSourceScope(sb, tu));
        // An F# option is null when it is None, so the null test selects the Some case. A unit
        // without a target gets no Target section at all.
        global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Xliff.XliffTarget> targetOption = tu.Target;
        if (targetOption != null) {
        global::Vallavan.Syntax.Xliff.XliffTarget target = targetOption.Value;
        sb.Scope("Target", (global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>)new global::IxdaRio.ViewModel.Internal.Container.PrintTargetScope(sb, target));
        }
        
        global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Xliff.XliffNote> notes = tu.Notes;
        // The Notes scope is opened only when there is at least one note. With zero notes, no
        // Notes scope is opened and no table is appended.
        if (notes.Length > 0) {
        sb.Scope("Notes", (global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>)new global::IxdaRio.ViewModel.Internal.Container.PrintNotesScope(sb, tu));
        return null;
        }
        else {
        return null;
        }
      }
    }

    /// <summary>
    /// Prints one contextualized unit: four key = value lines about its container module and file,
    /// followed by the File and TranslationUnit sections, in that fixed order.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PrintContextualizedUnitScope : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>
    {
      public global::Vallavan.Basis.PrettyTextBuilder sb;
      
      public global::Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit ctu;
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal PrintContextualizedUnitScope(global::Vallavan.Basis.PrettyTextBuilder sb, global::Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit ctu) {
        this.sb = sb;
        this.ctu = ctu;
      }
      
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit unitVar0) {
        // The last format type argument differs per line (bool, Guid, string) to match the
        // interpolated value. Each value is boxed into the object array.
        sb.AppendLine(global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new global::Microsoft.FSharp.Core.PrintfFormat<string, global::Microsoft.FSharp.Core.Unit, string, string, bool>("IsExclusiveToContainerModule = %P()", new object[] {((object)(ctu.IsExclusiveToContainerModule))}, null)));
        sb.AppendLine(global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new global::Microsoft.FSharp.Core.PrintfFormat<string, global::Microsoft.FSharp.Core.Unit, string, string, global::System.Guid>("ContainerModuleId = %P()", new object[] {((object)(ctu.ContainerModuleId))}, null)));
        sb.AppendLine(global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new global::Microsoft.FSharp.Core.PrintfFormat<string, global::Microsoft.FSharp.Core.Unit, string, string, string>("ContainerModuleName = %P()", new object[] {((object)(ctu.ContainerModuleName))}, null)));
        // Only the Name property of the FilePath value is written under the FilePath label.
        global::Vallavan.FileSystem.FilePath filePath = ctu.FilePath;
        sb.AppendLine(global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new global::Microsoft.FSharp.Core.PrintfFormat<string, global::Microsoft.FSharp.Core.Unit, string, string, string>("FilePath = %P()", new object[] {((object)(filePath.Name))}, null)));
        // Both nested printers share this sb and ctu. The File section precedes TranslationUnit in
        // the output because the calls are made in this order.
        sb.Scope("File", (global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>)new global::IxdaRio.ViewModel.Internal.Container.PrintTranslationFileScope(sb, ctu));
        sb.Scope("TranslationUnit", (global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>)new global::IxdaRio.ViewModel.Internal.Container.PrintTranslationUnitScope(sb, ctu));
        return null;
      }
    }

    /// <summary>
    /// Wraps a call to gux with the captured builder and unit, so it can be passed where a
    /// no-argument function is expected.
    /// </summary>
    [global::System.Serializable]
    internal sealed class DumpTranslationUnitScope : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Microsoft.FSharp.Core.Unit>
    {
      public global::Vallavan.Basis.PrettyTextBuilder sb;
      
      public global::Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit transUnit;
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal DumpTranslationUnitScope(global::Vallavan.Basis.PrettyTextBuilder sb, global::Vallavan.Index.Xliff.ContextualizedXliffTranslationUnit transUnit) {
        this.sb = sb;
        this.transUnit = transUnit;
      }
      
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::Microsoft.FSharp.Core.Unit unitVar0) {
        global::IxdaRio.ViewModel.Internal.Container.gux(sb, transUnit);
        return null;
      }
    }

    [global::System.Serializable]
    internal sealed class IsCodeGraphReadyPredicate<c> : global::Microsoft.FSharp.Core.FSharpFunc<c, bool>
    {
      public global::IxdaRio.ViewModel.DeclarationViewModel @this;
      
      public override bool Invoke(c _arg32) {
        return this.@this.IsCodeGraphReady;
      }
    }

    [global::System.Serializable]
    internal sealed class ShowGraphNodeAction<c> : global::Microsoft.FSharp.Core.FSharpFunc<c, global::Microsoft.FSharp.Core.Unit>
    {
      public global::IxdaRio.ViewModel.DeclarationViewModel @this;
      
      /// <summary>
      /// Declaration to look up, fixed for each action object.
      /// </summary>
      public global::Vallavan.Semantics.SemanticAnalysis.DeclarationReference globalDeclRef;
      
      public override global::Microsoft.FSharp.Core.Unit Invoke(c _arg33) {
        global::Vallavan.Graph.ICodeGraphService graphService = this.@this.context.fgd.GraphService.Value;
        global::IxdaRio.IDialogService dialogService = this.@this.context.fgd.DialogService;
        // The lookup returns a ValueOption node id for globalDeclRef, using the symbol index.
        // ValueNone leads to the not-found branch.
        global::Microsoft.FSharp.Core.FSharpValueOption<long> nodeIdOption = global::Vallavan.Graph.CodeGraphServiceExtensions.__n4f1d46e1a55f795db232a1b3(graphService, globalDeclRef, this.@this.context.fgd.SymbolIndex);
        if (nodeIdOption.IsNone) {
        // With no node, icb is called with a title and a message, and the action ends there.
        global::IxdaRio.IDialogServiceExtensions.icb(dialogService, "Declaration not found", "Could not locate declaration in the graph");
        return null;
        }
        else {
        long nodeId = nodeIdOption.Value;
        // With a node id of 42, the message passed to ibx reads 'Node ID = 42'.
        global::IxdaRio.IDialogServiceExtensions.ibx(dialogService, "Declaration found", global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>(new global::Microsoft.FSharp.Core.PrintfFormat<string, global::Microsoft.FSharp.Core.Unit, string, string, long>("Node ID = %P()", new object[] {((object)(nodeId))}, null)));
        return null;
        }
      }
    }

    /// <summary>
    /// Builds a fresh menu item bound to the findFlowsFrom command each time it is invoked, so
    /// every menu gets its own MenuItem instance.
    /// </summary>
    [global::System.Serializable]
    internal sealed class FindFlowsFromMenuItemFactory : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::System.Windows.Controls.MenuItem>
    {
      /// <summary>
      /// Option wrapping the command; in F# representation None is null.
      /// </summary>
      public global::Microsoft.FSharp.Core.FSharpOption<global::IxdaRio.FeatureCommand> findFlowsFrom;
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal FindFlowsFromMenuItemFactory(global::Microsoft.FSharp.Core.FSharpOption<global::IxdaRio.FeatureCommand> findFlowsFrom) {
        this.findFlowsFrom = findFlowsFrom;
      }
      
      public override global::System.Windows.Controls.MenuItem Invoke(global::Microsoft.FSharp.Core.Unit unitVar0) {
        global::System.Windows.Controls.MenuItem menuItem = new global::System.Windows.Controls.MenuItem();
        // findFlowsFrom is expected to be Some here, since Value is read for both the header and
        // the command.
        menuItem.Header = findFlowsFrom.Value.Title;
        // The icon is a glyph TextBlock at font size 16 inside a centered Viewbox, which scales
        // the glyph to fit the icon space the menu gives it.
        global::System.Windows.Controls.Viewbox viewbox = new global::System.Windows.Controls.Viewbox();
        viewbox.VerticalAlignment = global::System.Windows.VerticalAlignment.Center;
        viewbox.HorizontalAlignment = global::System.Windows.HorizontalAlignment.Center;
        global::System.Windows.Controls.TextBlock textBlock = new global::System.Windows.Controls.TextBlock();
        textBlock.FontFamily = new global::System.Windows.Media.FontFamily("Segoe Fluent Icons, Segoe MDL2 Assets");
        textBlock.FontSize = 16d;
        textBlock.Text = "\uEF90";
        viewbox.Child = textBlock;
        menuItem.Icon = viewbox;
        // Assigning the command lets WPF query it to enable the item and execute it on click.
        menuItem.Command = findFlowsFrom.Value;
        return menuItem;
      }
    }

    /// <summary>
    /// Attaches a given handler to the captured Run's MouseLeftButtonUp event; it pairs with
    /// RemoveMouseLeftButtonUpHandler for the same Run.
    /// </summary>
    [global::System.Serializable]
    internal sealed class AddMouseLeftButtonUpHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Windows.Input.MouseButtonEventHandler, global::Microsoft.FSharp.Core.Unit>
    {
      public global::System.Windows.Documents.Run run;
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal AddMouseLeftButtonUpHandler(global::System.Windows.Documents.Run run) {
        this.run = run;
      }
      
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Windows.Input.MouseButtonEventHandler eventDelegate) {
        run.MouseLeftButtonUp += eventDelegate;
        return null;
      }
    }

    /// <summary>
    /// Detaches a handler from the captured Run. Removal takes effect only when the delegate passed
    /// equals one that was added, so callers must keep the instance used for subscription.
    /// </summary>
    [global::System.Serializable]
    internal sealed class RemoveMouseLeftButtonUpHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Windows.Input.MouseButtonEventHandler, global::Microsoft.FSharp.Core.Unit>
    {
      public global::System.Windows.Documents.Run run;
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal RemoveMouseLeftButtonUpHandler(global::System.Windows.Documents.Run run) {
        this.run = run;
      }
      
      public override global::Microsoft.FSharp.Core.Unit Invoke(global::System.Windows.Input.MouseButtonEventHandler eventDelegate) {
        run.MouseLeftButtonUp -= eventDelegate;
        return null;
      }
    }

    /// <summary>
    /// Adapts a curried callback, taking the sender and then the event args, into a method with the
    /// two-argument MouseButtonEventHandler shape.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet=global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class MouseButtonCallbackInvoker
    {
      
      [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
      public global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Windows.Input.MouseButtonEventArgs, global::Microsoft.FSharp.Core.Unit>> callback;
      
      public MouseButtonCallbackInvoker(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Windows.Input.MouseButtonEventArgs, global::Microsoft.FSharp.Core.Unit>> callback) {
        this.callback = callback;
      }
      
      internal void Invoke(object delegateArg0, global::System.Windows.Input.MouseButtonEventArgs delegateArg1) {
        // InvokeFast applies both arguments in one step when the callback supports it, and
        // otherwise applies them one at a time.
        global::Microsoft.FSharp.Core.FSharpFunc<object, global::System.Windows.Input.MouseButtonEventArgs>.InvokeFast<global::Microsoft.FSharp.Core.Unit>(this.callback, delegateArg0, delegateArg1);
      }
    }

    /// <summary>
    /// Turns a curried callback into a MouseButtonEventHandler delegate bound to a new invoker.
    /// </summary>
    [global::System.Serializable]
    internal sealed class CreateMouseButtonEventHandler : global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.FSharpFunc<global::System.Object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Windows.Input.MouseButtonEventArgs, global::Microsoft.FSharp.Core.Unit>>, global::System.Windows.Input.MouseButtonEventHandler>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal CreateMouseButtonEventHandler() {
      }
      
      public override global::System.Windows.Input.MouseButtonEventHandler Invoke(global::Microsoft.FSharp.Core.FSharpFunc<object, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Windows.Input.MouseButtonEventArgs, global::Microsoft.FSharp.Core.Unit>> callback) {
        // Each call creates a new invoker, so two handlers made from the same callback are unequal
        // delegates. Removing with a freshly made handler would not detach the first one.
        return new global::System.Windows.Input.MouseButtonEventHandler(new global::IxdaRio.ViewModel.Internal.Container.MouseButtonCallbackInvoker(callback).Invoke);
      }
      
      /// <summary>
      /// Stateless, so one shared instance is reused.
      /// </summary>
      internal static readonly CreateMouseButtonEventHandler Instance = new CreateMouseButtonEventHandler();
    }

    /// <summary>
    /// Holds the find-usages command and forwards each mouse event, with its sender and arguments,
    /// to gvd.
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet=global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::System.Runtime.CompilerServices.SpecialName]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class FindUsagesMouseHandler
    {
      
      public global::IxdaRio.FeatureCommand findUsagesCmd;
      
      public FindUsagesMouseHandler(global::IxdaRio.FeatureCommand findUsagesCmd) {
        this.findUsagesCmd = findUsagesCmd;
      }
      
      internal void Invoke(object delegateArg0, global::System.Windows.Input.MouseButtonEventArgs delegateArg1) {
        global::IxdaRio.ViewModel.Internal.Container.gvd<object, global::System.Windows.Input.MouseButtonEventArgs>(this.findUsagesCmd, delegateArg0, delegateArg1);
      }
    }

    /// <summary>
    /// Predicate over any item type that tests each item with a prepared filter evaluator through
    /// gvh.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ObjectFilterPredicate<c> : global::Microsoft.FSharp.Core.FSharpFunc<c, bool>
    {
      public global::Vallavan.Syntax.ObjectFilterEvaluator filter;
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ObjectFilterPredicate(global::Vallavan.Syntax.ObjectFilterEvaluator filter) {
        this.filter = filter;
      }
      
      public override bool Invoke(c arg00) {
        // The item is cast to object, which boxes value types, before it is handed to gvh.
        return global::IxdaRio.ViewModel.Internal.Container.gvh(this.filter, ((object)(arg00)));
      }
    }

    /// <summary>
    /// Curried filter factory: given filter text, it returns a predicate that reuses one evaluator
    /// for every item it tests.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ParseObjectFilter<c> : global::Microsoft.FSharp.Core.FSharpFunc<string, global::Microsoft.FSharp.Core.FSharpFunc<c, bool>>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ParseObjectFilter() {
      }
      
      public override global::Microsoft.FSharp.Core.FSharpFunc<c, bool> Invoke(string text) {
        // Parsing happens here, once per text, rather than once per item. Filtering 1000 items
        // with the returned predicate still parses the text only once.
        global::Vallavan.Syntax.ObjectFilterEvaluator evaluator = new global::Vallavan.Syntax.ObjectFilterEvaluator(global::Vallavan.Syntax.ObjectFilter.Parse(text));
        return new global::IxdaRio.ViewModel.Internal.Container.ObjectFilterPredicate<c>(evaluator);
      }
      
      /// <summary>
      /// Because it is a static field of a generic class, one shared instance exists for each item
      /// type c.
      /// </summary>
      internal static readonly ParseObjectFilter<c> Instance = new ParseObjectFilter<c>();
    }

    /// <summary>
    /// True when a procedure's OverloadId has no value.
    /// </summary>
    [global::System.Serializable]
    internal sealed class HasNoOverloadId : global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.ProcedureViewModel, bool>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal HasNoOverloadId() {
      }
      
      public override bool Invoke(global::IxdaRio.ViewModel.ProcedureViewModel x) {
        int? overloadId = x.OverloadId;
        return !overloadId.HasValue;
      }
      
      internal static readonly HasNoOverloadId Instance = new HasNoOverloadId();
    }

    [global::System.Serializable]
    internal sealed class AllWithoutOverloadId : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<string, global::System.Collections.Generic.IEnumerable<global::IxdaRio.ViewModel.ProcedureViewModel>>, bool>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal AllWithoutOverloadId() {
      }
      
      /// <summary>
      /// Checks the procedures of a (key, procedures) pair and ignores the key. Seq.forall returns
      /// true for an empty sequence and false as soon as one procedure has an OverloadId; for
      /// example, ids null and 2 give false.
      /// </summary>
      public override bool Invoke(global::System.Tuple<string, global::System.Collections.Generic.IEnumerable<global::IxdaRio.ViewModel.ProcedureViewModel>> tupledArg) {
        return global::Microsoft.FSharp.Collections.SeqModule.ForAll<global::IxdaRio.ViewModel.ProcedureViewModel>(global::IxdaRio.ViewModel.Internal.Container.HasNoOverloadId.Instance, tupledArg.Item2);
      }
      
      internal static readonly AllWithoutOverloadId Instance = new AllWithoutOverloadId();
    }

    [global::System.Serializable]
    internal sealed class HasMultipleProcedures : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<string, global::System.Collections.Generic.IEnumerable<global::IxdaRio.ViewModel.ProcedureViewModel>>, bool>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal HasMultipleProcedures() {
      }
      
      /// <summary>
      /// Counts the procedures of a (key, procedures) pair and ignores the key. Seq.length
      /// enumerates the whole sequence, and the result is true only for two or more, so counts 0
      /// and 1 give false.
      /// </summary>
      public override bool Invoke(global::System.Tuple<string, global::System.Collections.Generic.IEnumerable<global::IxdaRio.ViewModel.ProcedureViewModel>> tupledArg) {
        System.Collections.Generic.IEnumerable<global::IxdaRio.ViewModel.ProcedureViewModel> procedures = tupledArg.Item2;
        return global::Microsoft.FSharp.Collections.SeqModule.Length<global::IxdaRio.ViewModel.ProcedureViewModel>(procedures) > 1;
      }
      
      internal static readonly HasMultipleProcedures Instance = new HasMultipleProcedures();
    }

    [global::System.Serializable]
    internal sealed class LowerCaseProcedureName : global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.ProcedureViewModel, string>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal LowerCaseProcedureName() {
      }
      
      /// <summary>
      /// ToLower with no argument applies the current culture's casing rules; 'Foo' becomes 'foo'.
      /// </summary>
      public override string Invoke(global::IxdaRio.ViewModel.ProcedureViewModel x) {
        return x.Name.ToLower();
      }
      
      internal static readonly LowerCaseProcedureName Instance = new LowerCaseProcedureName();
    }

    /// <summary>
    /// Returns the procedure name unchanged, the case-preserving counterpart of
    /// LowerCaseProcedureName.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ProcedureName : global::Microsoft.FSharp.Core.FSharpFunc<global::IxdaRio.ViewModel.ProcedureViewModel, string>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ProcedureName() {
      }
      
      public override string Invoke(global::IxdaRio.ViewModel.ProcedureViewModel x) {
        return x.Name;
      }
      
      internal static readonly ProcedureName Instance = new ProcedureName();
    }

    /// <summary>
    /// Captures an outline. Given settings, shared outline state and a logger as one tuple, it
    /// returns the result of clonedOutline.Rewrite called with them.
    /// </summary>
    [global::System.Serializable]
    internal sealed class RewriteOutline : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<global::IxdaRio.ViewModel.ObjectViewSettingsViewModel, global::IxdaRio.ViewModel.OutlineSharedStateViewModel, global::Serilog.ILogger>, global::IxdaRio.ViewModel.OutlineResult>
    {
      public global::IxdaRio.ViewModel.OutlineResult clonedOutline;
      
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal RewriteOutline(global::IxdaRio.ViewModel.OutlineResult clonedOutline) {
        this.clonedOutline = clonedOutline;
      }
      
      public override global::IxdaRio.ViewModel.OutlineResult Invoke(global::System.Tuple<global::IxdaRio.ViewModel.ObjectViewSettingsViewModel, global::IxdaRio.ViewModel.OutlineSharedStateViewModel, global::Serilog.ILogger> tupledArg) {
        global::IxdaRio.ViewModel.ObjectViewSettingsViewModel settings = tupledArg.Item1;
        global::IxdaRio.ViewModel.OutlineSharedStateViewModel outlineGlobalState = tupledArg.Item2;
        global::Serilog.ILogger logger = tupledArg.Item3;
        // Every invocation calls Rewrite on the same captured clonedOutline instance.
        return clonedOutline.Rewrite(settings, outlineGlobalState, logger);
      }
    }
  }
}
