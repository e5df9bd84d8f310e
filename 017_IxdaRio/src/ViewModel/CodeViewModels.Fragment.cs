/*
 * Turns analysed source into pieces for the code view. A CodeFragment holds a source text, a range
 * in it and the number of its first line, and Text cuts that range out on each read. A Container's
 * Position gives its source span, and Inline uses that span to cut the text, style it by kind and,
 * for declaration-naming kinds, attach Ctrl+click navigation. ResolveKeyOfTable builds the
 * reference a SETCURRENTKEY token links to. flushBuffer works on a buffer and driving-container
 * cell owned by its caller and resets both, so each call starts a new group.
 */
using System;
using System.Collections.Generic;
using System.Windows.Documents;
using System.Windows.Input;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Workspace;
using static Vallavan.Basis.Text;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel;

public static partial class CodeViewModels
{
    public sealed partial class CodeFragment
    {
        /// <summary>The whole source text the fragment is cut from.</summary>
        internal readonly string htf;
        /// <summary>The range of the fragment in the source.</summary>
        internal readonly StringRange htg;
        /// <summary>The line number of the fragment's first line.</summary>
        internal readonly int hth;

        public CodeFragment(string source, StringRange range, int line)
        {
            htf = source;
            htg = range;
            hth = line;
        }

        internal string source => htf;

        public StringRange Range => htg;

        public int Line => hth;

        /// <summary>The text of the fragment.</summary>
        public string Text => htg.Apply(htf.AsSpan()).ToString();

        /// <summary>
        /// Fragments with the same source string, range and first line hash alike, whichever
        /// instance they come from.
        /// </summary>
        public override int GetHashCode() => HashCode.Combine(htf, htg, hth);
    }

    public abstract partial class Container
    {
        /// <summary>The source span of the container (a mapping pair spans from its first blank to its second).</summary>
        public Position Position
        {
            get
            {
                switch (this)
                {
                    case BlanksContainer b: return b.item;
                    case CommentContainer c: return c.item;
                    case NewlineContainer n: return n.item;
                    // The line comes from the first blank and the span runs from the first blank's
                    // start to the second's stop. Example: blanks 4..6 and 10..12 give 4..12 at
                    // column 0.
                    case MappingBlanksContainer m: return new Position(m.item1.item.Line, 0, m.item1.item.StartIndex, m.item2.item.StopIndex);
                    // Every other kind must carry a token position, because the option is
                    // unwrapped here without a check.
                    default: return TokenPosition(this).Value;
                }
            }
        }

        /// <summary>
        /// The run that shows the container's text in a code line: styled by its kind, and for a
        /// container that names a declaration, navigable to it (Ctrl+click). Comments are left out
        /// unless showComments; a line break gives no inline.
        /// </summary>
        public FSharpOption<Inline> Inline(IAppWorkspace context, Guid moduleId, string source, bool showComments, int tabWidth)
        {
            // The null return is the F# None, so the caller gets no inline for line breaks and
            // hidden comments.
            if (this is NewlineContainer || (this is CommentContainer && !showComments))
                return null;
            var p = Position;
            // Both ends are clamped into the source and stop is never below start, so Substring
            // cannot throw. Example: source length 10 and span 8..15 give text 8..10; span 7..3
            // gives empty text.
            int start = Math.Max(0, Math.Min(p.StartIndex, source.Length));
            int stop = Math.Max(start, Math.Min(p.StopIndex, source.Length));
            string text = source.Substring(start, stop - start);
            // Each tab becomes a fixed run of spaces, at least one. A tabWidth of 0 gives one
            // space, and tabs are not aligned to tab stops.
            if (this is BlanksContainer || this is MappingBlanksContainer)
                text = text.Replace("\t", new string(' ', Math.Max(1, tabWidth)));
            var run = new Run(text);
            var style = CodeStyle.DefaultInstance;
            // Kinds with no case below, such as blanks, keep the run's default look but are still
            // returned.
            switch (this)
            {
                case CommentContainer:
                    Paint(run, style.commentForeground, style.commentFontWeight);
                    break;
                case KeywordContainer:
                    Paint(run, style.keywordForeground, style.keywordFontWeight);
                    break;
                case AssignOperatorContainer:
                    Paint(run, style.assignOperatorForeground, style.assignOperatorFontWeight);
                    break;
                case DotOperatorContainer:
                    Paint(run, style.dotOperatorForeground, style.dotOperatorFontWeight);
                    break;
                case SymbolOperatorContainer:
                    Paint(run, style.symbolOperatorForeground, style.symbolOperatorFontWeight);
                    break;
                case TextOperatorContainer:
                    Paint(run, style.textOperatorForeground, style.textOperatorFontWeight);
                    break;
                case SemicolonContainer:
                    Paint(run, style.semicolonForeground, style.semicolonFontWeight);
                    break;
                case ColonContainer:
                    Paint(run, style.colonForeground, style.colonFontWeight);
                    break;
                case CommaContainer:
                    Paint(run, style.commaForeground, style.commaFontWeight);
                    break;
                case BracketContainer:
                    Paint(run, style.bracketForeground, style.bracketFontWeight);
                    break;
                case NumericLiteralContainer:
                    Paint(run, style.numericLiteralForeground, style.numericLiteralFontWeight);
                    break;
                case DateTimeLiteralContainer:
                    Paint(run, style.dateTimeLiteralForeground, style.dateTimeLiteralFontWeight);
                    break;
                case BooleanLiteralContainer:
                    Paint(run, style.booleanLiteralForeground, style.booleanLiteralFontWeight);
                    break;
                case TextLiteralContainer:
                    Paint(run, style.textLiteralForeground, style.textLiteralFontWeight);
                    break;
                case ObjectReferenceContainer o:
                    Paint(run, style.objectReferenceForeground, style.objectReferenceFontWeight);
                    // The reference is resolved through the workspace symbol index before the run
                    // is made navigable.
                    Navigable(context, run, NodePath.ResolveObjectReference(o.item2, context.SymbolIndex));
                    break;
                case SetCurrentKeyContainer k:
                    Paint(run, style.setCurrentKeyForeground, style.setCurrentKeyFontWeight);
                    Navigable(context, run, k.item4);
                    break;
                case TransferFieldsContainer t:
                    Paint(run, style.transferFieldsForeground, style.transferFieldsFontWeight);
                    // With the table it names (item4), Ctrl+click opens the TransferFields window from that table to the
                    // table of the record whose TRANSFERFIELDS it is; without it the token links to the declaration.
                    if (t.item4 != null && t.item3 is DeclarationReference.SystemFunctionDeclarationReference { Item2: not null } f
                        && f.Item2.Value.TryGetTableObjectReference(context.SymbolIndex) is { } recordTable)
                    {
                        // One handler is made per run and reused for each click.
                        var handler = new TransferFieldsLinkHandler(context, recordTable.Value, t.item4.Value);
                        run.MouseLeftButtonUp += (sender, args) =>
                        {
                            // A click without Ctrl is left unhandled, so it reaches any other
                            // listeners.
                            if (Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
                            {
                                handler.Invoke(sender, args);
                                args.Handled = true;
                            }
                        };
                    }
                    else
                        Navigable(context, run, t.item3);
                    break;
                case ClearRecordContainer c:
                    Paint(run, style.clearRecordForeground, style.clearRecordFontWeight);
                    Navigable(context, run, c.item3);
                    break;
                case TableTriggerContainer t:
                    Paint(run, style.identifierForeground, style.identifierFontWeight);
                    // This runs after Paint, so anything it sets on the run replaces the
                    // identifier defaults. Navigation then goes to item4, not to the item3 used
                    // for styling.
                    ApplyDeclarationStyle(run, style, t.item3, null);
                    Navigable(context, run, t.item4);
                    break;
                case IdentifierContainer i:
                    Paint(run, style.identifierForeground, style.identifierFontWeight);
                    ApplyDeclarationStyle(run, style, i.item3, null);
                    // Unresolvable identifiers are still styled but get no Ctrl+click link.
                    if (!i.item3.IsUnresolvable)
                        Navigable(context, run, i.item3);
                    break;
            }
            // Every kind that is not skipped above yields Some run, styled or not.
            return FSharpOption<Inline>.Some(run);
        }

        static void Paint(Run run, System.Windows.Media.Brush foreground, System.Windows.FontWeight weight)
        {
            run.Foreground = foreground;
            run.FontWeight = weight;
        }

        static void Navigable(IAppWorkspace context, Run run, DeclarationReference declRef) =>
            new DeclarationReferenceViewModel(context, declRef, null).Adorn(run, null, FSharpOption<bool>.Some(false));
    }

    public partial class CodeLine
    {
        /// <summary>
        /// The arguments are stored without checks. absoluteStartIndex is where the line starts in
        /// the whole source, as the code-line splitter passes it.
        /// </summary>
        public CodeLine(IAppWorkspace context, IEnumerable<Container> containers, Guid moduleId, string source, int absoluteStartIndex, bool showComments)
        {
            this.context = context;
            this.containers = containers;
            this.moduleId = moduleId;
            this.source = source;
            this.absoluteStartIndex = absoluteStartIndex;
            this.showComments = showComments;
        }
    }

    /// <summary>
    /// The key of a table that SETCURRENTKEY names by its first field: the table as the index knows
    /// it (else in the given module) with the key named by that field; unresolvable without a field.
    /// </summary>
    internal static DeclarationReference ResolveKeyOfTable(Guid moduleId, ObjectReference table, Microsoft.FSharp.Collections.FSharpList<Identifier> keyName, Vallavan.Index.WorkspaceSymbolIndex index)
    {
        // An empty key list gives an unresolvable reference named after the statement instead of
        // failing on Head.
        if (keyName.IsEmpty)
            return DeclarationReference.NewUnresolvableReference(new Identifier("SETCURRENTKEY"), null);
        // The table is looked up without a module qualifier. If the index knows it, the index's
        // qualified form is used; otherwise the table is assumed to be in moduleId.
        var symbol = index.TryContextFreeObjectSymbol(new QualifiableObjectReference(FSharpValueOption<Guid>.ValueNone, table));
        var qualified = symbol.IsSome ? index.QualifiedObjectReference(symbol.Item) : new QualifiedObjectReference(moduleId, table);
        // Only the first field names the key, and the rest of the list is ignored. Example: fields
        // [A; B] give a key reference for A.
        return DeclarationReference.NewExternalReference(qualified, DeclarationReference.NewKeyDeclarationReference(keyName.Head));
    }

    /// <summary>
    /// Hands out a group of buffered blanks with the driving container among them, in source order,
    /// and starts the next group empty.
    /// </summary>
    private static IEnumerable<Container> flushBuffer(List<Container> buffer, FSharpRef<FSharpOption<Container>> drivingContainer, Unit unitVar)
    {
        // The group is copied before clearing, because the caller keeps filling the same buffer
        // while it yields this group.
        var group = buffer.ToArray();
        buffer.Clear();
        // Resetting to None means the next ranged container does not flush again and simply starts
        // the next group.
        drivingContainer.contents = null;
        return group;
    }
}
