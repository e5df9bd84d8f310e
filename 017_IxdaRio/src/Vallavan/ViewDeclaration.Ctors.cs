/*
 * Constructors of the outline's declaration view models, plus a search predicate over view names.
 * Each constructor stores its declaration data and binds the view model to its outline node type
 * through Rendering.BindDeclaration. It also keeps the projection context and creates empty lists
 * for whatever children the type has. Most also set a header text block that a LazyCache builds
 * only when it is first asked for. The two Snapshot methods run their filling step only while
 * cached is false.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;

namespace IxdaRio.ViewModel
{
    public sealed partial class ModifyViewChangeViewModel
    {
        public ModifyViewChangeViewModel(ProjectionContextViewModel context, Identifier viewId)
        {
            this.viewId = viewId;
            Rendering.BindDeclaration(this, context, OutlineNodeTypes.ModifyView);
            this.context = context;
            this.properties = new List<PropertyViewModel>();
            // The header reads "modify(" plus the view's name plus ")": a view named Card gives
            // "modify(Card)".
            this.headerUI = new LazyCache<TextBlock>(FuncConvert.FromFunc<TextBlock>(() => Rendering.createTextBlock("modify(" + viewId.Name + ")")));
        }
    }

    public sealed partial class MoveViewChangeViewModel
    {
        public MoveViewChangeViewModel(ProjectionContextViewModel context, FSharpOption<Identifier> anchorViewIdOpt, Positioning positioning, FSharpList<Identifier> viewsToMoveIds)
        {
            this.anchorViewIdOpt = anchorViewIdOpt;
            this.positioning = positioning;
            this.viewsToMoveIds = viewsToMoveIds;
            // The outline node type itself depends on the positioning, so moves with different
            // positionings bind to different node types.
            Rendering.BindDeclaration(this, context, OutlineNodeTypes.MoveViewsTo(positioning));
            this.context = context;
            // An F# option None arrives as null, and the header then shows an empty anchor.
            var anchor = anchorViewIdOpt == null ? "" : anchorViewIdOpt.Value.Name;
            // The word after "move" is positioning's ToString in lower case. With a positioning
            // whose ToString is After, anchor Main and views A and B, the header is
            // "moveafter(Main; A, B)"; with no anchor it is "moveafter(; A, B)".
            this.headerUI = new LazyCache<TextBlock>(FuncConvert.FromFunc<TextBlock>(() =>
                Rendering.createTextBlock("move" + positioning.ToString().ToLowerInvariant() + "(" + anchor + "; " + string.Join(", ", viewsToMoveIds.Select(id => id.Name)) + ")")));
        }
    }

    public sealed partial class EnumValueViewModel
    {
        /// <summary>
        /// Unlike most declarations here, an enum value gets no header cache in this constructor.
        /// </summary>
        public EnumValueViewModel(ProjectionContextViewModel context, Identifier identifier, int number, bool enabled, ObsoleteState obsoleteState)
        {
            this.identifier = identifier;
            this.number = number;
            this.enabled = enabled;
            this.obsoleteState = obsoleteState;
            Rendering.BindDeclaration(this, context, OutlineNodeTypes.EnumValue);
            this.context = context;
            this.properties = new List<PropertyViewModel>();
        }

        /// <summary>
        /// Fills the children once: it clears them, writes the property declarations and sets
        /// cached, so later calls return at once while the flag stays true.
        /// </summary>
        public void Snapshot()
        {
            if (!this.cached)
            {
                this.ClearChildren();
                this.WriteDeclarations<PropertyViewModel>(this.properties);
                this.cached = true;
            }
        }
    }

    public sealed partial class DotNetTypeViewModel
    {
        public DotNetTypeViewModel(ProjectionContextViewModel context, DeclarationReference globalDeclRef, Identifier identifier, FSharpOption<Identifier> @alias)
        {
            this.globalDeclRef = globalDeclRef;
            this.identifier = identifier;
            this.@alias = @alias;
            Rendering.BindDeclaration(this, context, OutlineNodeTypes.DotNetType);
            this.context = context;
            this.properties = new List<PropertyViewModel>();
            // The text is fixed here; only the block is built lazily. With an alias the header is
            // "Name (Alias)", so identifier Json with alias J gives "Json (J)". Without one (None
            // is null) the header is just the name.
            var text = @alias == null ? identifier.Name : identifier.Name + " (" + @alias.Value.Name + ")";
            this.headerUI = new LazyCache<TextBlock>(FuncConvert.FromFunc<TextBlock>(() => Rendering.createTextBlock(text)));
        }
    }

    public sealed partial class DotNetAssemblyViewModel
    {
        public DotNetAssemblyViewModel(ProjectionContextViewModel context, Identifier identifier)
        {
            this.identifier = identifier;
            Rendering.BindDeclaration(this, context, OutlineNodeTypes.DotNetAssembly);
            this.context = context;
            this.properties = new List<PropertyViewModel>();
            this.dotNetTypes = new List<DotNetTypeViewModel>();
        }

        /// <summary>
        /// Calls Update only while cached is false.
        /// </summary>
        public void Snapshot()
        {
            if (!this.cached)
            {
                this.Update();
            }
        }
    }

    public sealed partial class ReportDataItemViewModel
    {
        public ReportDataItemViewModel(ProjectionContextViewModel context, DeclarationReference globalDeclRef, Identifier identifier, ObjectReference oref, bool enabled, ObsoleteState obsoleteState)
        {
            this.globalDeclRef = globalDeclRef;
            this.identifier = identifier;
            this.oref = oref;
            this.enabled = enabled;
            this.obsoleteState = obsoleteState;
            Rendering.BindDeclaration(this, context, OutlineNodeTypes.ReportDataItem);
            this.context = context;
            this.properties = new List<PropertyViewModel>();
            this.columns = new List<ReportColumnViewModel>();
            this.subitems = new List<ReportDataItemViewModel>();
            this.triggers = new List<TriggerViewModel>();
            // The header shows Name as it reads when the header is first built, not as it was at
            // construction.
            this.headerUI = new LazyCache<TextBlock>(FuncConvert.FromFunc<TextBlock>(() => Rendering.createTextBlock(Name)));
        }
    }

    public sealed partial class ReportColumnViewModel
    {
        public ReportColumnViewModel(ProjectionContextViewModel context, DeclarationReference globalDeclRef, Identifier identifier, Position expressionPosition, bool enabled, ObsoleteState obsoleteState)
        {
            this.globalDeclRef = globalDeclRef;
            this.identifier = identifier;
            this.expressionPosition = expressionPosition;
            this.enabled = enabled;
            this.obsoleteState = obsoleteState;
            Rendering.BindDeclaration(this, context, OutlineNodeTypes.ReportColumn);
            this.context = context;
            this.properties = new List<PropertyViewModel>();
            this.expCodeLines = new List<CodeLineViewModel>();
            this.headerUI = new LazyCache<TextBlock>(FuncConvert.FromFunc<TextBlock>(() => Rendering.createTextBlock(Name)));
        }
    }

    public sealed partial class ReportLayoutViewModel
    {
        public ReportLayoutViewModel(ProjectionContextViewModel context, Identifier identifier)
        {
            this.identifier = identifier;
            Rendering.BindDeclaration(this, context, OutlineNodeTypes.ReportLayout);
            this.context = context;
            this.properties = new List<PropertyViewModel>();
            this.headerUI = new LazyCache<TextBlock>(FuncConvert.FromFunc<TextBlock>(() => Rendering.createTextBlock(Name)));
        }
    }

    /// <summary>
    /// Tells whether the search matches the name of a moved view.
    /// </summary>
    [System.Serializable]
    internal sealed class ViewIdSearchPredicate : FSharpFunc<Identifier, bool>
    {
        public OutlineSearchExpressionEvaluator searchExpression;

        internal ViewIdSearchPredicate(OutlineSearchExpressionEvaluator searchExpression) => this.searchExpression = searchExpression;

        /// <summary>
        /// Usable wherever an F# function from Identifier to bool is expected; it matches on the
        /// identifier's name only.
        /// </summary>
        public override bool Invoke(Identifier id) => searchExpression.Matches(id.Name);
    }
}
