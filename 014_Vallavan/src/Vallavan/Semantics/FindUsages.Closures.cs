using System;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Folder;
using Vallavan.Syntax;
using PageTrigger = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.ProcedureDeclaration, Vallavan.Syntax.EventDeclaration, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;
using ProcedureHeader = System.Tuple<Microsoft.FSharp.Collections.FSharpList<Vallavan.Syntax.Annotation>, Vallavan.Syntax.ProcedureScope, Vallavan.Syntax.Identifier, Vallavan.Syntax.ParameterDeclaration, Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.ReturnType>, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;
using ProcedureBody = System.Tuple<Microsoft.FSharp.Core.FSharpOption<Vallavan.Syntax.VariableDeclarations>, Vallavan.Syntax.Statement, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>>;

namespace Vallavan.Semantics
{
    public static partial class FindUsages
    {
        /// <summary>
        /// Whether a trigger declared at ctx is the searched trigger: same name, and on the searched
        /// field when one is given (an object-level trigger is searched otherwise).
        /// </summary>
        static bool isSearchedTrigger(SemanticAnalysis.NodePath ctx, Identifier id, string targetTriggerName, FSharpOption<Identifier> targetTriggerFieldOpt)
        {
            if (!string.Equals(id.Name, targetTriggerName, StringComparison.OrdinalIgnoreCase)) return false;
            Identifier? field =
                ctx is SemanticAnalysis.NodePath.FieldStep fieldStep ? fieldStep.Item.Node.Item3
                : ctx is SemanticAnalysis.NodePath.FieldModificationStep modificationStep ? modificationStep.Item.Node
                : null;
            if (targetTriggerFieldOpt == null) return field == null;
            return field != null && string.Equals(field.Value.Name, targetTriggerFieldOpt.Value.Name, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Whether the object at ctx extends the searched base object (always true when no base is given).</summary>
        static bool extendsSearchedBase(FindUsageOptions options, SemanticAnalysis.NodePath ctx, FSharpValueOption<int> baseSymbolOpt)
        {
            if (baseSymbolOpt.IsValueNone) return true;
            ObjectReference extended = ctx.Object switch
            {
                AlObject.TableExtension t => t.Item3,
                AlObject.PageExtension p => p.Item3,
                _ => null,
            };
            if (extended == null) return false;
            var symbol = options.Index.TryObjectSymbol(ctx.ObjectSymbol, extended);
            return symbol.IsValueSome && symbol.Value == baseSymbolOpt.Value;
        }

        static void addTriggerLink(FindUsageOptions options, System.Collections.Generic.List<SemanticAnalysis.Link> results, Vallavan.Workspace.QualifiedObjectReference sourceObjectRef, SemanticAnalysis.NodePath ctx, Identifier id, FSharpOption<Identifier> fieldOpt)
        {
            var link = SemanticAnalysis.Link.NewTriggerLink(id, fieldOpt != null ? FSharpValueOption<Identifier>.NewValueSome(fieldOpt.Value) : FSharpValueOption<Identifier>.ValueNone);
            var info = SemanticAnalysis.LinkInfo.Create(sourceObjectRef, link, null, null);
            results.Add(SemanticAnalysis.Link.NewExternalReferenceLink(new SemanticAnalysis.LinkInfo(info.eux, info.euy, ctx.DeclarationReferences(options.Index), info.eva, info.evb, info.evc, info.evd, info.eve)));
        }

        internal sealed partial class TableTriggerSearch
        {
            /// <summary>Records a trigger of a table extension that redeclares the searched table trigger.</summary>
            public override Unit Invoke(SemanticAnalysis.NodePath ctx, ProcedureDeclaration pd, Folded<ProcedureHeader, Unit> hacc, FSharpOption<Folded<ProcedureBody, Unit>> bacc, ImmutableArray<Position> p)
            {
                var id = hacc.Source.Item3;
                if (isSearchedTrigger(ctx, id, targetTriggerName, targetTriggerFieldOpt) && extendsSearchedBase(options, ctx, targetBaseTableSymbolOpt))
                {
                    addTriggerLink(options, results, sourceObjectRef, ctx, id, targetTriggerFieldOpt);
                }
                return null;
            }
        }

        internal sealed partial class PageTriggerSearch
        {
            /// <summary>Records a trigger of a page extension that redeclares the searched page trigger.</summary>
            public override Unit Invoke(SemanticAnalysis.NodePath ctx, ProcedureDeclaration pd, Folded<ProcedureHeader, Unit> hacc, FSharpOption<Folded<ProcedureBody, Unit>> bacc, ImmutableArray<Position> p)
            {
                var id = hacc.Source.Item3;
                if (isSearchedTrigger(ctx, id, targetTriggerName, targetTriggerFieldOpt) && extendsSearchedBase(options, ctx, targetBasePageSymbolOpt))
                {
                    addTriggerLink(options, results, sourceObjectRef, ctx, id, targetTriggerFieldOpt);
                }
                return null;
            }
        }

        internal sealed partial class StatementPositionsFold
        {
            /// <summary>Usages inside the statement were recorded while it was folded; nothing to add here.</summary>
            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Folded<Statement, Unit> sacc, ImmutableArray<Position> p) => null;
        }

        internal sealed partial class PropertyKeyValueCallback
        {
            /// <summary>A key/value property carries no reference of its own; nothing to add.</summary>
            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Property property, Identifier key, string value, ImmutableArray<Position> p) => null;
        }

        internal sealed partial class ObjectReferencePropertyFold
        {
            /// <summary>Usages inside the property were recorded while it was folded; nothing to add here.</summary>
            public override Unit Invoke(SemanticAnalysis.NodePath ctx, Identifier id, ObjectReference reference, Folded<Property, Unit> pacc) => null;
        }

        internal sealed partial class PageDeclarationBodyFold
        {
            /// <summary>Usages inside the page were recorded while its sections were folded; nothing to add here.</summary>
            public override Unit Invoke(Identifier keywordId, ImmutableArray<Position> p) => null;
        }
    }
}
