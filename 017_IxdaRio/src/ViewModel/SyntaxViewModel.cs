/*
 * Builds the view models for a procedure declaration and for the overload set it may belong to.
 * ProcedureViewModel keeps the header data passed to its constructor and gathers child
 * declarations through its Add methods, which clear a cached flag. Snapshot then rebuilds the
 * child tree only when that flag is clear. The class exposes return-value and scope information,
 * search commands built from a declaration reference, and commands that copy or open the
 * procedure's source text sliced out by sourceRange. OverloadedProcedureViewModel and
 * ProcedureOverloadSetViewModel link procedures that share a set and move between them by
 * OverloadId.
 */
using static Vallavan.Basis.Text;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

using Vallavan.Basis;
using Vallavan.License;
using Vallavan.Workspace;
using Vallavan.Syntax;
using Vallavan.Index;
using Vallavan.Semantics;

namespace IxdaRio.ViewModel
{
    [Serializable]
    public sealed partial class ProcedureViewModel : DeclarationLinkableViewModel
    {
        /// <summary>
        /// Stores the header values, starts every child list empty so the Add methods can append at
        /// once, and binds the declaration with Procedure combined with the node type derived from
        /// its scope.
        /// </summary>
        public ProcedureViewModel(ProjectionContextViewModel context, string name, FSharpOption<Identifier> returnId, FSharpOption<TypeDefinitionViewModel> returnType, ProcedureScope scope, Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>> header, StringRange sourceRange, ObsoleteState obsoleteState)
        {
            this.context = context;
            this.name = name;
            this.returnId = returnId;
            this.returnType = returnType;
            this.scope = scope;
            this.header = header;
            this.sourceRange = sourceRange;
            this.obsoleteState = obsoleteState;
            this.annotations = new List<AnnotationViewModel>();
            this.parameters = new List<ParameterViewModel>();
            this.textConstants = new List<TextConstViewModel>();
            this.variables = new List<VariableViewModel>();
            this.codelines = new List<CodeLineViewModel>();
            // SyntaxName builds the same flag combination, so changing this expression without
            // that one makes the displayed syntax name disagree with the bound node type.
            Rendering.BindDeclaration(this, context, OutlineNodeTypes.Procedure | OutlineNodeTypes.OfProcedureScope(scope));
        }

        internal StringRange sourceRange;
        internal ProcedureScope scope;
        internal FSharpOption<TypeDefinitionViewModel> returnType;
        internal FSharpOption<Identifier> returnId;
        internal ObsoleteState obsoleteState;
        internal string name;
        /// <summary>
        /// Of this tuple, only Item3, the procedure's identifier, is read in this file, by
        /// DeclarationReference.
        /// </summary>
        internal Tuple<FSharpList<Annotation>, ProcedureScope, Identifier, ParameterDeclaration, FSharpOption<ReturnType>, ImmutableArray<Position>> header;
        internal ProjectionContextViewModel context;

        /// <summary>
        /// Set to true at the end of Update and back to false by every Add method, so Snapshot
        /// knows whether the children are stale.
        /// </summary>
        internal bool cached;
        internal List<AnnotationViewModel> annotations;
        internal List<ParameterViewModel> parameters;
        internal List<TextConstViewModel> textConstants;
        internal List<VariableViewModel> variables;
        internal List<CodeLineViewModel> codelines;
        /// <summary>
        /// Null while the procedure is not in an overload set; OverloadedProcedureViewModel reads
        /// its Value, so it must be set for any procedure wrapped there.
        /// </summary>
        internal int? overloadId;
        internal ProcedureOverloadSetViewModel overloadSet;
        internal LazyCache<UIElement> scopeUI;

        public override ObsoleteState ObsoleteState
        {
            get { return obsoleteState; }
        }

        public string Name
        {
            get { return name; }
        }

        public override string SyntaxName
        {
            get { return (OutlineNodeTypes.Procedure | OutlineNodeTypes.OfProcedureScope(scope)).ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false)); }
        }

        public int? OverloadId
        {
            get { return overloadId; }
            set { overloadId = value; }
        }

        public ProcedureOverloadSetViewModel OverloadSet
        {
            get { return overloadSet; }
            set { overloadSet = value; }
        }

        public OverloadedProcedureViewModel OverloadMember
        {
            get 
            {
                // Null when the procedure has no overload set.
                return overloadSet == null ? null : overloadSet.CurrentMember;
            }
        }
        
        public string ReturnNameText
        {
            get 
            { 
                // An F# option's None is represented as null, so comparing with default tests for
                // None; the local then shadows the field of the same name.
                var oReturnId = returnId;
                if (oReturnId != default)
                {
                    var returnId = oReturnId.Value;
                    return returnId.Name;
                }
                // An empty string, not null, when the return value has no name.
                return "";
            }
        }

        public UIElement ReturnTypeUI
        {
            get
            {
                var oReturnType = returnType;
                if (oReturnType != default)
                {
                    var returnType = oReturnType.Value;
                    return returnType.UI;
                }
                // With no return type, a new empty TextBlock is created on every read.
                return new TextBlock();
            }
        }

        public bool HasReturnType
        {
            get 
            { 
                return returnType != default;
            }
        }

        public bool HasUnnamedReturnType
        {
            get
            {
                // True only for a typed but unnamed return: returnType Some and returnId None
                // gives true; both Some gives false; returnType None gives false whatever returnId
                // is.
                return returnType != default && returnId == default;
            }
        }

        [Obsolete]
        public bool Local
        {
            get { return this.IsLocal; }
        }
        public bool IsLocal
        {
            get { return scope.IsLocal; }
        }
        public bool IsInternal
        {
            get { return scope.IsInternal; }
        }
        public bool IsProtected
        {
            get { return scope.IsProtected; }
        }
        public bool IsGlobal
        {
            get { return scope.IsGlobal; }
        }
        public Brush ExplorerForeground
        {
            // Local procedures are drawn in gray, all other scopes in black.
            get { return this.IsLocal ? Brushes.Gray : Brushes.Black; }
        }


        public UIElement ScopeUI
        {
            get
            {
                return scopeUI.Value;
            }
        }

        /// <summary>
        /// Rebuilds the children from scratch, in the order annotations, parameters, text
        /// constants, variables, and finally one code block holding every code line; this order is
        /// the order shown in the tree.
        /// </summary>
        internal void Update()
        {
            this.ClearChildren();
            this.WriteDeclarations(annotations);
            this.WriteDeclarations(parameters);
            this.WriteDeclarations(textConstants);
            this.WriteDeclarations(variables);
            // With no code lines, no code block is added at all.
            if (codelines.Count > 0)
            {
                var codeblock = new CodeBlockViewModel(context, codelines);
                foreach (var codeline in codelines)
                {
                    codeblock.AddChild(codeline);
                }
                this.AddChild(codeblock);
                // The setting counts as true when it is absent; when it is on, the first code line
                // is asked to calculate its line properties once the block is attached.
                if (PrismSettings.Instance.GetOrDefault(true, "RememberCodeLineSelections"))
                {
                    codelines[0].LevelCalculateCodeLineProperties();
                }
            }
            cached = true;
        }

        /// <summary>
        /// Repeated calls are cheap: Update runs only if something was added since the last
        /// rebuild, or if none has happened yet.
        /// </summary>
        public void Snapshot()
        {
            if (cached)
            {
                return;
            }

            this.Update();
        }

        /// <summary>
        /// A procedure is an event publisher or subscriber as soon as any one of its annotations
        /// says so.
        /// </summary>
        public bool IsEventPublisher => annotations.Exists(a => a.IsEventPublisher);

        public bool IsEventSubscriber => annotations.Exists(a => a.IsEventSubscriber);

        public override OutlineNodeTypes OutlineNodeType
        {
            get
            {
                // Publisher is tested first, so a procedure that is both publisher and subscriber
                // gets only the EventPublisher flag.
                if (this.IsEventPublisher)
                    return base.OutlineNodeType | OutlineNodeTypes.EventPublisher;

                if (this.IsEventSubscriber)
                    return base.OutlineNodeType | OutlineNodeTypes.EventSubscriber;
                
                return base.OutlineNodeType;
            }
        }

        /// <summary>
        /// Makes a new view model with the given context, or the current one when none is given.
        /// The return type is cloned with the same option, and only annotations are carried over.
        /// Parameters, text constants, variables and code lines of the clone stay empty.
        /// OverloadSet and Link are the same references as the source's.
        /// </summary>
        public override DeclarationViewModel UIClone(FSharpOption<ProjectionContextViewModel> replaceContextOpt = default)
        {
            var replacementContext = replaceContextOpt == default ? context : replaceContextOpt.Value;

            var clone = new ProcedureViewModel(replacementContext, this.name, returnId, returnType == default ? default : Microsoft.FSharp.Core.FSharpOption<TypeDefinitionViewModel>.Some(returnType.Value.UIClone(replaceContextOpt)), this.scope, this.header, this.sourceRange, this.obsoleteState);
            foreach (var annotation in annotations)
            {
                // Annotations always get the resolved context explicitly, while the return type
                // receives the option exactly as passed in.
                var annotationclone = annotation.UIClone(FSharpOption<ProjectionContextViewModel>.Some(replacementContext));
                // AddAnnotation leaves the clone uncached, so its first Snapshot builds its tree.
                clone.AddAnnotation((AnnotationViewModel)annotationclone);
            }
            clone.OverloadId = this.overloadId;
            clone.OverloadSet = this.overloadSet;
            clone.Link = this.Link;
            return clone;
        }

        /// <summary>
        /// Writes the node, then its children; unlike Update, variables come before text constants,
        /// and code lines are not written.
        /// </summary>
        public override void Outline(OutlineWriter writer)
        {
            var _this = this;
            writer.StartWriteOutline(context, this.OutlineNodeType, this);
            _this.WriteItemsOutline<AnnotationViewModel>(writer, annotations);
            _this.WriteItemsOutline<ParameterViewModel>(writer, parameters);
            _this.WriteItemsOutline<VariableViewModel>(writer, variables);
            _this.WriteItemsOutline<TextConstViewModel>(writer, textConstants);
            writer.StopWriteOutline();
        }

        public FeatureCommand CreateSearchCommand(PrismFeature feature)
        {
            // Searches are keyed by the procedure's declaration reference, with both remaining
            // arguments left null.
            return this.DefaultSearchCommand(feature, DeclarationReference, null, null);
        }

        public override FSharpOption<SemanticAnalysis.DeclarationReference> DeclarationReference
        {
            get
            {
                // Always Some, which FindNodeCommand relies on when it reads Value; it pairs the
                // object the context is defined in with the procedure identifier from the header.
                return FSharpOption<SemanticAnalysis.DeclarationReference>.Some(SemanticAnalysis.DeclarationReference.NewExternalReference(context.DefinedInObject, SemanticAnalysis.DeclarationReference.NewProcedureDeclarationReference(header.Item3)));
            }
        }

        public FeatureCommand CreateReturnSearchCommand(PrismFeature feature)
        {
            // Without a named return this passes None. Otherwise it refers to the return value
            // typed by the return type's definition. A Some returnId therefore requires a Some
            // returnType, whose Value is read.
            var dr = this.returnId == default ? default : Microsoft.FSharp.Core.FSharpOption<SemanticAnalysis.DeclarationReference>.Some(SemanticAnalysis.DeclarationReference.NewExternalReference(context.DefinedInObject, SemanticAnalysis.DeclarationReference.NewReturnDeclarationReference(new TypedIdentifier(this.returnId.Value, returnType.Value.TypeDefinition))));
            return this.DefaultSearchCommand(feature, dr, null, null);
        }

        public override FeatureCommand FindUsagesCommand
        {
            get
            {
                return this.CreateSearchCommand(PrismFeature.FindProcedureUsages);
            }
        }

        public FeatureCommand FindFlowsToCommand
        {
            get
            {
                return this.CreateSearchCommand(PrismFeature.FindFlowsToProcedure);
            }
        }

        public FeatureCommand FindFlowsFromCommand
        {
            get
            {
                return this.CreateSearchCommand(PrismFeature.FindFlowsFromProcedure);
            }
        }

        public ICommand FindNodeCommand
        {
            get
            {
                return this.CreateFindGraphNodeCommand(this.DeclarationReference.Value);
            }
        }

        public FeatureCommand FindReturnUsagesCommand
        {
            get
            {
                return this.CreateReturnSearchCommand(PrismFeature.FindReturnUsages);
            }
        }

        public FeatureCommand FindReturnFlowsToCommand
        {
            get
            {
                return this.CreateReturnSearchCommand(PrismFeature.FindFlowsToReturn);
            }
        }
        

        /// <summary>
        /// The work is delayed, so the slice is taken when the async runs, not when this method is
        /// called. The result is null for an empty range. For example, StartIndex 10 and Length 5
        /// against a source of length 12 give 15 &gt; 12, so the result is null.
        /// </summary>
        public Microsoft.FSharp.Control.FSharpAsync<string> GetSourceAsync(bool addTrailingSemicolon)
        {
            return ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, Microsoft.FSharp.Control.FSharpAsync<string>>(unit => {
                if (sourceRange.Length == 0)
                {
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Return<string>(null);
                }

                // The range indexes the source text of the object the workspace shows.
                var source = context.fgd.Source;
                var content = source != null && sourceRange.StartIndex >= 0 && sourceRange.StartIndex + sourceRange.Length <= source.Length
                    ? source.Substring(sourceRange.StartIndex, sourceRange.Length)
                    : null;
                // No source, or a range outside it, yields no content; a null result is passed on
                // rather than an empty string, so callers must handle null.
                if (content == null)
                {
                    return ExtraTopLevelOperators.DefaultAsyncBuilder.Return<string>(null);
                }

                // The semicolon is appended only on request; the commands in this class all pass
                // false.
                return ExtraTopLevelOperators.DefaultAsyncBuilder.Return<string>(addTrailingSemicolon ? content + ";" : content);
            }));
        }

        /// <summary>
        /// Checks only that the range is non-empty; GetSourceAsync can still yield null when the
        /// text is missing or shorter than the range.
        /// </summary>
        public bool HasSource
        {
            get 
            {
                return sourceRange.Length != 0;
            }
        }

        public ICommand CopyToClipboardCommand
        {
            get 
            { 
                // CanExecute follows HasSource; executing fetches the source without a semicolon
                // and puts it on the clipboard.
                return FuncCommand.New(FuncConvert.FromFunc<object, bool>(arg => this.HasSource), FuncConvert.FromFunc<object, Microsoft.FSharp.Control.FSharpAsync<Unit>>(arg => 
                    ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(this.GetSourceAsync(false), FuncConvert.FromFunc<string, Microsoft.FSharp.Control.FSharpAsync<Unit>>(sourceContents =>
                    {
                        Clipboard.SetText(sourceContents);
                        return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
                    }))));
            }
        }
        public ICommand OpenInTextEditorCommand
        {
            get 
            { 
                // Enabled under the same HasSource condition as copying the source.
                return FuncCommand.New(FuncConvert.FromFunc<object, bool>(arg => this.HasSource), FuncConvert.FromFunc<object, Microsoft.FSharp.Control.FSharpAsync<Unit>>(arg => 
                    ExtraTopLevelOperators.DefaultAsyncBuilder.Bind(this.GetSourceAsync(false), FuncConvert.FromFunc<string, Microsoft.FSharp.Control.FSharpAsync<Unit>>(sourceContents =>
                    {
                        // The source goes to a new temporary text file, opened in the associated editor.
                        return Vallavan.Basis.Shell.OpenTemporaryTextFileAsync(sourceContents);
                    }))));
            }
        }
        public ICommand CopyNameToClipboardCommand
        {
            get 
            { 
                // Built from an action alone, unlike the two source commands above that test
                // HasSource.
                return FuncCommand.New(FuncConvert.FromAction<object>(arg =>
                {
                    Clipboard.SetText(name);
                }));
            }
        }
        /// <summary>
        /// Each Add method only appends and marks the cache stale; the visible children change on
        /// the next Snapshot, not here.
        /// </summary>
        public void AddAnnotation(AnnotationViewModel item)
        {
            annotations.Add(item);
            cached = false;
        }

        public void AddParameter(ParameterViewModel item)
        {
            parameters.Add(item);
            cached = false;
        }

        public void AddTextConst(TextConstViewModel item)
        {
            textConstants.Add(item);
            cached = false;
        }

        public void AddVariable(VariableViewModel item)
        {
            variables.Add(item);
            cached = false;
        }

        public void AddCodeLine(CodeLineViewModel item)
        {
            codelines.Add(item);
            cached = false;
        }
    }

    /// <summary>
    /// Wraps one procedure of an overload set, together with the id of the member currently shown.
    /// </summary>
    [Serializable]
    [AllowNullLiteralAttribute]
    public class OverloadedProcedureViewModel : ViewModel
    {
        internal ProcedureViewModel procedure;
        /// <summary>
        /// Each member holds its own copy; the set's CurrentMember finds the member whose own id
        /// equals this value.
        /// </summary>
        internal int currentOverloadId;

        public int CurrentOverloadId => currentOverloadId;

        /// <summary>
        /// True for the member that is the procedure currently shown.
        /// </summary>
        public bool IsCurrentMember => OverloadId == currentOverloadId;

        public int OverloadId
        {
            get
            {
                // Throws InvalidOperationException if the wrapped procedure has no overload id.
                return procedure.OverloadId.Value;
            }
        }

        public OverloadedProcedureViewModel Previous
        {
            get
            {
                // Picks the nearest lower id: with members 1, 3 and 4, member 4 gets 3 and member
                // 1 gets null.
                var oPrev = procedure.OverloadSet.Members.Where(o => o.OverloadId < OverloadId).OrderByDescending(o => o.OverloadId).FirstOrDefault();
                if (oPrev == default)
                {
                    return null;
                }
                return oPrev;
            }
        }

        public OverloadedProcedureViewModel Next
        {
            get
            {
                // Picks the nearest higher id: with members 1, 3 and 4, member 1 gets 3 and member
                // 4 gets null.
                var oNext = procedure.OverloadSet.Members.Where(o => o.OverloadId > OverloadId).OrderBy(o => o.OverloadId).FirstOrDefault();
                if (oNext == default)
                {
                    return null;
                }
                return oNext;
            }
        }
    }

    [Serializable]
    [AllowNullLiteralAttribute]
    public sealed class ProcedureOverloadSetViewModel : ViewModel
    {
        internal string normalizedName;
        internal List<OverloadedProcedureViewModel> members;

        public OverloadedProcedureViewModel CurrentMember
        {
            get
            {
                // Throws InvalidOperationException when no member's id equals its
                // currentOverloadId; if several match, the first in list order wins.
                return members.First(m => m.OverloadId == m.currentOverloadId);
            }
        }

        /// <summary>
        /// Returns the same list instance behind a read-only interface, so later changes to members
        /// show through.
        /// </summary>
        public IReadOnlyList<OverloadedProcedureViewModel> Members => members;
    }
}
