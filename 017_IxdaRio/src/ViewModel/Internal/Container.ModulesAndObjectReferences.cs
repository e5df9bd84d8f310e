/*
 * Function objects and text sequences that module, compilation unit and object reference view
 * models give to F# code as command actions, predicates, comparers and deferred computations. Most
 * of them hold a view model in a public @this field and read its context, workspace or symbol
 * index each time Invoke runs, so the result follows the view model's current state. The Git
 * change predicates and parse error mappers have no state and are shared through their Instance
 * fields. The StringFunc classes wrap curried string functions one argument at a time. The
 * GeneratedSequenceBase subclasses build inline TextContent for an object reference, using pc as
 * the point to resume from, and FormattableTextSequence inserts the sequence returned by quoted
 * into its own output.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Documents;
using LibGit2Sharp;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Vallavan.ALParser.Common;
using Vallavan.FileSystem;
using Vallavan.Index;
using Vallavan.Syntax;
using IxdaRio.ViewModel;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel.Internal
{
    internal static partial class Container
    {
        /// <summary>
        /// Command action that ignores its parameter and opens the module dependency graph for the
        /// captured module's id, wrapped in Some. It returns null, which is how F# represents unit.
        /// </summary>
        [Serializable]
        internal sealed class ShowModuleDependencyGraph : FSharpFunc<object, Unit>
        {
            public WorkspaceModuleAgentViewModel @this;

            public override Unit Invoke(object parameter)
            {
                this.@this.context.ModuleDependencyGraph(FSharpOption<Guid>.Some(this.@this.moduleDef.Id));
                return null;
            }
        }

        /// <summary>
        /// Command action that selects the captured agent's module in the application workspace by
        /// its id. The command parameter plays no part.
        /// </summary>
        [Serializable]
        internal sealed class SelectAgentModule : FSharpFunc<object, Unit>
        {
            public WorkspaceModuleAgentViewModel @this;

            public override Unit Invoke(object parameter)
            {
                this.@this.appWorkspace.SelectModule(this.@this.moduleDef.Id);
                return null;
            }
        }

        [Serializable]
        [StructLayout(
            LayoutKind.Auto,
            CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal static class CompareByTargetLanguage
        {
            /// <summary>
            /// Orders translation files by target language tag name, using the invariant culture
            /// and ignoring case. For example "de-DE" and "DE-de" compare as 0, and "de" sorts
            /// before "fr". Neither TargetLanguage value is checked for null.
            /// </summary>
            internal static int Invoke(
                ApplicableTranslationFileViewModel a,
                ApplicableTranslationFileViewModel b)
            {
                TranslationLanguageViewModel targetLanguage = a.TargetLanguage;
                TranslationLanguageViewModel targetLanguage2 = b.TargetLanguage;
                return StringComparer.InvariantCultureIgnoreCase.Compare(
                    targetLanguage.TagName,
                    targetLanguage2.TagName);
            }
        }

        /// <summary>
        /// Same pattern as SelectAgentModule, but the module id comes directly from the common
        /// dependency view model.
        /// </summary>
        [Serializable]
        internal sealed class SelectCommonModule : FSharpFunc<object, Unit>
        {
            public CommonModuleDependencyViewModel @this;
            public override Unit Invoke(object parameter)
            {
                this.@this.appWorkspace.SelectModule(this.@this.id);
                return null;
            }
        }

        [Serializable]
        internal sealed class IsTargetDependency : FSharpFunc<ModuleDependency, bool>
        {
            public UsedByDependencyViewModel @this;

            /// <summary>
            /// True when the dependency's Id equals the captured targetId. F# generic equality is
            /// value equality for Guid, so two separately built Guids with the same bytes match.
            /// </summary>
            public override bool Invoke(ModuleDependency @using)
            {
                return LanguagePrimitives.HashCompare.GenericEqualityIntrinsic<Guid>(
                    @using.Id,
                    this.@this.targetId);
            }
        }

        /// <summary>
        /// Generic over the parameter type because the parameter is never read; it shows the
        /// dependency graph focused on the unresolved module's id.
        /// </summary>
        [Serializable]
        internal sealed class ShowUnresolvedDependencyGraph<T> : FSharpFunc<T, Unit>
        {
            public UnresolvedModuleDependencyViewModel @this;

            public override Unit Invoke(T parameter)
            {
                this.@this.context.ModuleDependencyGraph(FSharpOption<Guid>.Some(this.@this.id));
                return null;
            }
        }

        /// <summary>
        /// Stateless predicate over LibGit2Sharp tree entry changes that matches only
        /// ChangeKind.Ignored. Use the shared Instance instead of constructing new objects.
        /// </summary>
        [Serializable]
        internal sealed class IsIgnoredChange : FSharpFunc<TreeEntryChanges, bool>
        {
            [DebuggerNonUserCode]
            internal IsIgnoredChange()
            {
            }
            public override bool Invoke(TreeEntryChanges c)
            {
                return c.Status == ChangeKind.Ignored;
            }
            internal static readonly Container.IsIgnoredChange Instance = new Container.IsIgnoredChange();
        }

        /// <summary>
        /// Same shape as IsIgnoredChange, but it matches only entries whose status is
        /// ChangeKind.Unreadable.
        /// </summary>
        [Serializable]
        internal sealed class IsUnreadableChange : FSharpFunc<TreeEntryChanges, bool>
        {
            [DebuggerNonUserCode]
            internal IsUnreadableChange()
            {
            }
            public override bool Invoke(TreeEntryChanges c)
            {
                return c.Status == ChangeKind.Unreadable;
            }
            internal static readonly Container.IsUnreadableChange Instance = new Container.IsUnreadableChange();
        }

        /// <summary>
        /// Same shape again, but it matches only ChangeKind.Untracked entries.
        /// </summary>
        [Serializable]
        internal sealed class IsUntrackedChange : FSharpFunc<TreeEntryChanges, bool>
        {
            [DebuggerNonUserCode]
            internal IsUntrackedChange()
            {
            }
            public override bool Invoke(TreeEntryChanges c)
            {
                return c.Status == ChangeKind.Untracked;
            }
            internal static readonly Container.IsUntrackedChange Instance = new Container.IsUntrackedChange();
        }

        /// <summary>
        /// Innermost link of the StringFunc chain. It passes the last argument to the wrapped
        /// function and returns the resulting string.
        /// </summary>
        [Serializable]
        internal sealed class StringFunc1 : FSharpFunc<string, string>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, string> inner;
            [DebuggerNonUserCode]
            internal StringFunc1(FSharpFunc<string, string> inner)
            {
                this.inner = inner;
            }
            public override string Invoke(string arg)
            {
                return this.inner.Invoke(arg);
            }
        }

        [Serializable]
        internal sealed class StringFunc2 : FSharpFunc<string, FSharpFunc<string, string>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<string, string>> inner;
            [DebuggerNonUserCode]
            internal StringFunc2(FSharpFunc<string, FSharpFunc<string, string>> inner)
            {
                this.inner = inner;
            }
            /// <summary>
            /// Applies one argument and wraps the partly applied result in StringFunc1, so callers
            /// still see a curried function of the same shape.
            /// </summary>
            public override FSharpFunc<string, string> Invoke(string arg)
            {
                FSharpFunc<string, string> func = this.inner.Invoke(arg);
                return new Container.StringFunc1(func);
            }
        }

        [Serializable]
        internal sealed class StringFunc3 : FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> inner;
            [DebuggerNonUserCode]
            internal StringFunc3(FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> inner)
            {
                this.inner = inner;
            }
            public override FSharpFunc<string, FSharpFunc<string, string>> Invoke(string arg)
            {
                FSharpFunc<string, FSharpFunc<string, string>> func = this.inner.Invoke(arg);
                return new Container.StringFunc2(func);
            }
        }

        [Serializable]
        internal sealed class StringFunc4 : FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>> inner;
            [DebuggerNonUserCode]
            internal StringFunc4(FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>> inner)
            {
                this.inner = inner;
            }
            public override FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> Invoke(string arg)
            {
                FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> func = this.inner.Invoke(arg);
                return new Container.StringFunc3(func);
            }
        }

        /// <summary>
        /// Wraps a five-argument curried string function. Each Invoke supplies one argument and
        /// moves one level down: StringFunc5(f).Invoke("a") gives StringFunc4(f "a"), then
        /// .Invoke("b") gives StringFunc3, and so on until StringFunc1 returns the string after the
        /// fifth argument. inner is called once at each step.
        /// </summary>
        [Serializable]
        internal sealed class StringFunc5 : FSharpFunc<
            string,
            FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public
            FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>>>
            inner;

            [DebuggerNonUserCode]
            internal StringFunc5(
                FSharpFunc<
                    string,
                    FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>>>
                    inner)
            {
                this.inner = inner;
            }

            public override FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>> Invoke(string arg)
            {
                FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>> func =
                    this.inner.Invoke(arg);
                return new Container.StringFunc4(func);
            }
        }

        [Serializable]
        internal sealed class ReadCompilationUnitText : FSharpFunc<Unit, string>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public CompilationUnitViewModel @this;

            /// <summary>
            /// Deferred on each call: it passes the workspace's file provider and the compilation
            /// unit's filestamp path to __n55d4cb35d637a5d9ecde8b22 and returns that string. The
            /// explicit cast throws InvalidCastException if the workspace does not implement
            /// IWorkspaceFileScope.
            /// </summary>
            public override string Invoke(Unit unitVar)
            {
                return Vallavan.FileSystem.IFileProviderExtensions.__n55d4cb35d637a5d9ecde8b22((
                    (IWorkspaceFileScope)this.@this.context.Workspace).FileProvider, this.@this.cuf.Filestamp.Path);
            }
        }

        /// <summary>
        /// Stateless mapping from a parse error to its ShortMessage, shared through Instance.
        /// </summary>
        [Serializable]
        internal sealed class ParseErrorShortMessage : FSharpFunc<IParseError, string>
        {
            [DebuggerNonUserCode]
            internal ParseErrorShortMessage()
            {
            }
            public override string Invoke(IParseError pe)
            {
                return pe.ShortMessage();
            }
            internal static readonly Container.ParseErrorShortMessage Instance = new Container.ParseErrorShortMessage();
        }

        /// <summary>
        /// Behaves the same as ParseErrorShortMessage but has its own Instance.
        /// </summary>
        [Serializable]
        internal sealed class ParseErrorShortMessageAlt : FSharpFunc<IParseError, string>
        {
            [DebuggerNonUserCode]
            internal ParseErrorShortMessageAlt()
            {
            }
            public override string Invoke(IParseError pe)
            {
                return pe.ShortMessage();
            }
            internal static readonly Container.ParseErrorShortMessageAlt Instance = new Container.ParseErrorShortMessageAlt();
        }

        [Serializable]
        internal sealed class HasCompilationException : FSharpFunc<object, bool>
        {
            public CompilationUnitViewModel @this;
            /// <summary>
            /// Ignores the parameter and reads HasException each time it is called, so the answer
            /// follows the compilation unit's current state.
            /// </summary>
            public override bool Invoke(object parameter)
            {
                return this.@this.HasException;
            }
        }

        /// <summary>
        /// Copy 
        /// </summary>
        [Serializable]
        internal sealed class CopyDiagnosticError : FSharpFunc<object, Unit>
        {
            public CompilationUnitViewModel @this;

            public override Unit Invoke(object parameter)
            {
                // Writes a two-line report to the clipboard: "Compilation unit ", the file's URI
                // and a colon, then CRLF, then the DiagnosticError text. For example, an error
                // "E1" gives "Compilation unit <uri>:\r\nE1". The file is named in URI form, taken
                // from FileUri, not as a plain path. WPF's Clipboard needs an STA thread, such as
                // the UI thread.
                string arg;
                FilePath path = this.@this.cuf.Filestamp.Path;
                arg = path.FileUri.ToString();
                string diagnosticError = this.@this.DiagnosticError;
                Clipboard.SetText("Compilation unit " + arg + ":\r\n" + diagnosticError);
                return null;
            }
        }

        [Serializable]
        internal sealed class ConvertObjectReference : FSharpFunc<Unit, QualifiableObjectReference>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ObjectReferenceViewModel @this;

            /// <summary>
            /// Deferred conversion done entirely by the symbol index, with ReferenceBias.Id as the
            /// bias argument. It runs again on every Invoke.
            /// </summary>
            public override QualifiableObjectReference Invoke(Unit unitVar)
            {
                return this.@this.context.SymbolIndex.ConvertExactlyOneOrInput(
                    this.@this.qualifiableObjectRef,
                    ReferenceBias.Id);
            }
        }

        [Serializable]
        internal sealed class FindDeclarationReference : FSharpFunc<Unit, FSharpOption<DeclarationReference>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ObjectReferenceViewModel @this;

            public override FSharpOption<DeclarationReference> Invoke(Unit unitVar)
            {
                // Seq.TryExactlyOne returns None both when nothing matches and when two or more
                // references match, so an ambiguous reference gives no declaration instead of the
                // first hit.
                FSharpOption<QualifiedObjectReference> fSharpOption =
                    SeqModule.TryExactlyOne<QualifiedObjectReference>(this.@this.context.SymbolIndex.FindQualified(
                        this.@this.qualifiableObjectRef));
                // In F#, None is represented as null, so this check is how an option is tested for
                // absence.
                if (fSharpOption == null)
                {
                    return null;
                }
                return FSharpOption<DeclarationReference>.Some(DeclarationReference.NewObjectReference(
                    fSharpOption.Value));
            }
        }

        [Serializable]
        internal sealed class QualifyObjectReference : FSharpFunc<Unit, QualifiedObjectReference>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ObjectReferenceViewModel @this;

            public override QualifiedObjectReference Invoke(Unit unitVar)
            {
                // Only the Object part of the captured reference is kept. Any qualifier it already
                // had is replaced by the owning module definition's id.
                ObjectReference @object = this.@this.qualifiableObjectRef.Object;
                return new QualifiedObjectReference(this.@this.moduleDefinition.Id, @object);
            }
        }

        [Serializable]
        internal sealed class FindObjectNode : FSharpFunc<Unit, FSharpOption<ObjectSymbolIndexNode>>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ObjectReferenceViewModel @this;

            /// <summary>
            /// The node is found only when the index resolves the reference to exactly one object
            /// node; otherwise the result is None.
            /// </summary>
            public override FSharpOption<ObjectSymbolIndexNode> Invoke(Unit unitVar)
            {
                return this.@this.context.SymbolIndex.TryExactlyOneObjectNode(this.@this.qualifiableObjectRef);
            }
        }

        [Serializable]
        internal sealed class HasParseError : FSharpFunc<Unit, bool>
        {
            public Lazy<FSharpOption<ObjectSymbolIndexNode>> lazyNode;
            [DebuggerNonUserCode]
            internal HasParseError(Lazy<FSharpOption<ObjectSymbolIndexNode>> lazyNode)
            {
                this.lazyNode = lazyNode;
            }
            /// <summary>
            /// The first call forces the shared Lazy, and later calls reuse its value. A missing
            /// node counts as no parse error, so false can mean either that the node has no parse
            /// error or that no node was found.
            /// </summary>
            public override bool Invoke(Unit unitVar)
            {
                FSharpOption<ObjectSymbolIndexNode> fSharpOption = this.lazyNode.Value;
                if (fSharpOption == null)
                {
                    return false;
                }
                return fSharpOption.Value.ParseError;
            }
        }

        [Serializable]
        internal sealed class TopologicalSortOrder : FSharpFunc<Unit, int>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ObjectReferenceViewModel @this;

            public override int Invoke(Unit unitVar)
            {
                // Asks the symbol index for the reference's position in topological order.
                FSharpOption<int> fSharpOption =
                    this.@this.context.SymbolIndex.TryTopologicalSortOrder(this.@this.qualifiableObjectRef);
                if (fSharpOption == null)
                {
                    // -1 is returned when the index has no order for the reference, so callers
                    // must treat -1 as "no order" and not as a position.
                    return -1;
                }
                return fSharpOption.Value;
            }
        }

        [Serializable]
        internal sealed class DeclarationToolTip : FSharpFunc<Unit, object>
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public ObjectReferenceViewModel @this;

            public override object Invoke(Unit unitVar)
            {
                // When no declaration reference is known the result is null, meaning no tooltip
                // content. Otherwise the context builds the tooltip, with null passed as its
                // second argument.
                FSharpOption<DeclarationReference> fSharpOption = this.@this.declarationReference.Value;
                if (fSharpOption != null)
                {
                    DeclarationReference value = fSharpOption.Value;
                    return this.@this.context.GetToolTip(value, null);
                }
                return null;
            }
        }

        [Serializable]
        [StructLayout(
            LayoutKind.Auto,
            CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed partial class FormattableTextSequence :
            GeneratedSequenceBase<TextContent>
        {
            /// <summary>
            /// Supplies quoted, which is called for the name part of the output.
            /// </summary>
            public ObjectReferenceViewModel @this;
            /// <summary>
            /// Source of the Type, Name and Id that the sequence prints.
            /// </summary>
            public IFormattableObjectReference formattable;

            /// <summary>
            /// Resume point of the state machine. The meaning of each value is given on
            /// GenerateNext.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int pc;

            /// <summary>
            /// Item exposed through LastGenerated after GenerateNext returns 1; it is null once the
            /// sequence ends.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public TextContent current;

            public FormattableTextSequence(ObjectReferenceViewModel @this, IFormattableObjectReference formattable, int pc, TextContent current)
            {
                this.@this = @this;
                this.formattable = formattable;
                this.pc = pc;
                this.current = current;
            }

            /// <summary>
            /// Jumps straight to the finished state. Nothing here needs cleanup.
            /// </summary>
            public override void Close()
            {
                this.pc = 3;
            }

            /// <summary>
            /// Yields the object type, then the quoted name (or the id when the reference has no
            /// name). pc 0 is the start, 1 after the type, 2 after the name or id, 3 finished.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<TextContent> next)
            {
                // Return codes follow GeneratedSequenceBase: 1 yields current, 2 hands over the
                // sequence in next to be enumerated in place before GenerateNext runs again, and 0
                // ends the sequence.
                switch (this.pc)
                {
                    case 0:
                        this.pc = 1;
                        // The trailing space separates type from name. For example, a type
                        // printing as Table with the name Customer yields "Table " and then the
                        // quoted Customer runs.
                        this.current = TextContent.NewInline(new Run(this.formattable.Type.ToString() + " "));
                        return 1;
                    case 1:
                        this.pc = 2;
                        FSharpValueOption<string> name = this.formattable.Name;
                        // Tag 1 is ValueSome. A name takes priority over the id, so the id is
                        // shown only for references without a name.
                        if (name.Tag == 1)
                        {
                            // pc is already 2, so once the quoted sequence has been enumerated,
                            // the next call goes to the end.
                            next = this.@this.quoted(name.Item);
                            return 2;
                        }
                        FSharpValueOption<int> id = this.formattable.Id;
                        if (id.Tag == 1)
                        {
                            // The id is yielded as plain text without quoting. Because pc is 2,
                            // the following call finishes the sequence.
                            this.current = TextContent.NewInline(new Run(id.Item.ToString()));
                            return 1;
                        }
                        // Neither a name nor an id is present, so only the type run is produced.
                        break;
                }
                // Reached from state 2, from the no-name, no-id case, and from any later call
                // after the sequence has finished.
                this.pc = 3;
                this.current = null;
                return 0;
            }

            /// <summary>
            /// False because there is no cleanup that Close must perform when enumeration stops
            /// early.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    return false;
                }
            }

            [DebuggerNonUserCode]
            public override TextContent LastGenerated
            {
                get
                {
                    return this.current;
                }
            }

            [DebuggerNonUserCode]
            public override IEnumerator<TextContent> GetFreshEnumerator()
            {
                // Each enumeration gets a new instance starting at pc 0, so enumerating again
                // starts over and does not share this instance's progress.
                return new Container.FormattableTextSequence(this.@this, this.formattable, 0, null);
            }
        }

        [Serializable]
        [StructLayout(
            LayoutKind.Auto,
            CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed partial class QuotedNameSequence :
            GeneratedSequenceBase<TextContent>
        {
            /// <summary>
            /// Supplies quoted, which produces the runs inserted for the name.
            /// </summary>
            public ObjectReferenceViewModel @this;

            /// <summary>
            /// Only its Name is read here.
            /// </summary>
            public IFormattableObjectReference formattable;

            /// <summary>
            /// Resume point of this sequence: 0 to start, 1 after the quoted name was handed over,
            /// 2 finished. This numbering differs from FormattableTextSequence, which finishes at
            /// 3.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int pc;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public TextContent current;

            /// <summary>
            /// Yields the quoted name when the reference has one and nothing otherwise; an unnamed
            /// reference gives an empty sequence.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<TextContent> next)
            {
                switch (this.pc)
                {
                    case 1:
                    case 2:
                        break;
                    default:
                        FSharpValueOption<string> name = this.formattable.Name;
                        if (name.Tag == 1)
                        {
                            this.pc = 1;
                            // Setting pc to 1 before handing over the quoted sequence makes the
                            // next call go straight to the finished state.
                            next = this.@this.quoted(name.Item);
                            return 2;
                        }
                        break;
                }
                // Reached after the quoted name was handed over, when there is no name, or after
                // the sequence finished.
                this.pc = 2;
                this.current = null;
                return 0;
            }

            /// <summary>
            /// Marks the sequence finished; there is nothing to release.
            /// </summary>
            public override void Close()
            {
                this.pc = 2;
            }

            public override bool CheckClose
            {
                get
                {
                    return false;
                }
            }

            [DebuggerNonUserCode]
            public override TextContent LastGenerated
            {
                get
                {
                    return this.current;
                }
            }

            [DebuggerNonUserCode]
            public override IEnumerator<TextContent> GetFreshEnumerator()
            {
                // A fresh instance at pc 0 lets the same sequence be enumerated any number of
                // times.
                return new Container.QuotedNameSequence(this.@this, this.formattable, 0, null);
            }
            internal QuotedNameSequence(ObjectReferenceViewModel @this, IFormattableObjectReference formattable, int pc, TextContent current)
            {
                this.@this = @this;
                this.formattable = formattable;
                this.pc = pc;
                this.current = current;
            }
        }

        [Serializable]
        [StructLayout(
            LayoutKind.Auto,
            CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [SpecialName]
        [CompilationMapping(SourceConstructFlags.Closure)]
        internal sealed partial class DiscreteBracketSequence :
            GeneratedSequenceBase<TextContent>
        {
            /// <summary>
            /// Supplies the context whose code style colours the bracket run.
            /// </summary>
            public ObjectReferenceViewModel @this;

            /// <summary>
            /// Text of the single run this sequence yields.
            /// </summary>
            public string str;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int pc;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public TextContent current;

            public DiscreteBracketSequence(ObjectReferenceViewModel @this, string str, int pc, TextContent current)
            {
                this.@this = @this;
                this.str = str;
                this.pc = pc;
                this.current = current;
            }

            [DebuggerNonUserCode]
            public override IEnumerator<TextContent> GetFreshEnumerator()
            {
                // Restarts from pc 0, so each enumeration builds a new Run and does not reuse the
                // earlier one.
                return new Container.DiscreteBracketSequence(this.@this, this.str, 0, null);
            }

            /// <summary>
            /// Yields exactly one run with str and then ends: pc 0 yields, and pc 1 or 2 finishes.
            /// </summary>
            public override int GenerateNext(ref IEnumerable<TextContent> next)
            {
                switch (this.pc)
                {
                    case 1:
                    case 2:
                        break;
                    default:
                        Run run = new Run(this.str);
                        // Foreground and font weight are read from the application's code style
                        // when GenerateNext runs, so each enumeration uses the current style
                        // values.
                        run.Foreground = this.@this.context.Application.CodeStyle.discreteBracketForeground;
                        run.FontWeight = this.@this.context.Application.CodeStyle.discreteBracketFontWeight;
                        this.pc = 1;
                        this.current = TextContent.NewInline(run);
                        return 1;
                }
                // Reached on the call after the run was yielded, or again after the sequence has
                // finished.
                this.pc = 2;
                this.current = null;
                return 0;
            }

            public override void Close()
            {
                // Marks the sequence finished; there is nothing to clean up.
                this.pc = 2;
            }

            public override bool CheckClose
            {
                get
                {
                    return false;
                }
            }

            [DebuggerNonUserCode]
            public override TextContent LastGenerated
            {
                get
                {
                    return this.current;
                }
            }
        }
    }
}
