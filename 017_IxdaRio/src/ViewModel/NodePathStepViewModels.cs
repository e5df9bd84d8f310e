using IxdaRio.Mvvm.ViewModels.Tree;
using System;
using System.Windows;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Semantics;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace IxdaRio.ViewModel
{
    /// <summary>
    /// Base for one breadcrumb step; SyntaxName gives the kind label shown for the step.
    /// </summary>
    public abstract class NodePathStepViewModel : TreeNodeViewModel
    {
        internal string translationKey;

        public abstract string SyntaxName { get; }

        public string TranslationKey
        {
            // Write-only; raises change notification under the name "TranslationKey" so bindings
            // refresh.
            set => Set<string>(ref translationKey, value, "TranslationKey");
        }
    }

    public class ModuleStepViewModel : NodePathStepViewModel
    {
        internal FSharpOption<string> version;
        internal FSharpOption<string> publisher;
        internal FSharpOption<string> name;
        internal Guid moduleId;

        /// <summary>
        /// Most steps pass false as the second ToPrettyString flag; the declarations step passes
        /// true, so its label takes a different form from the single-item steps.
        /// </summary>
        public override string SyntaxName =>
            OutlineNodeTypes.Module.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));
    }

    public partial class ObjectStepViewModel : NodePathStepViewModel
    {
        internal QualifiedObjectReference step;

        public ObjectType Type => step.Object.Type;

        /// <summary>
        /// Yields null when the reference has no name, so bindings must accept a missing name.
        /// </summary>
        public string Name =>
            ValueOption.DefaultValue<string>(null, ReferenceExtensions.TryGetName(step.Object.Reference));
    }

    public partial class CompilationUnitStepViewModel : NodePathStepViewModel
    {
        internal CompilationUnitInfo compilationUnit;

        public FileSystemPathViewModel PhysicalPath
        {
            get
            {
                // A compilation unit may have no physical path; the step then exposes null rather
                // than a path view model.
                var physicalPath = compilationUnit.Filestamp.PhysicalPath;
                if (physicalPath == null)
                    return null;
                return FileSystemPathViewModel.OfFilePath(physicalPath.Value);
            }
        }
    }

    public class VariableStepViewModel : NodePathStepViewModel
    {
        internal IAppWorkspace workspace;
        internal TypedIdentifier typedId;
        internal VariableScope scope;
        internal SemanticAnalysis.NodePath nodePath;

        public override string SyntaxName
        {
            get
            {
                // Text constants are told apart by the type id of their declared type, not by a
                // separate flag.
                if (IsTextConstant)
                    return OutlineNodeTypes.TextConstant.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));
                return OutlineNodeTypes.Variable.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));
            }
        }

        public string Name => typedId.Identifier.Name;

        public bool IsTextConstant =>
            Vallavan.Syntax.Extensions.GetTypeId(typedId.Type).Equals(Vallavan.Syntax.Extensions.TypeId.TextConst);

        /// <summary>
        /// Only a global scope carrying a non-null item counts as protected; local variables are
        /// never protected.
        /// </summary>
        public bool IsProtected =>
            scope is VariableScope.Global global && global.Item != null;

        /// <summary>
        /// The type UI is resolved against nodePath, so it depends on the step's position in the
        /// tree.
        /// </summary>
        public UIElement TypeUI => workspace.GetTypeDefinitionUI(nodePath, typedId.Type);
    }

    public class VariableDeclarationsStepViewModel : NodePathStepViewModel
    {
        internal FSharpOption<VariableAccessModifier> accessModifier;

        public override string SyntaxName
        {
            get
            {
                // A declaration group holding exactly one text constant is labelled as a text
                // constant; any other count or kind falls back to the variable label, even if
                // every child is a constant.
                if (Children.Count == 1 && Children[0] is VariableStepViewModel variable && variable.IsTextConstant)
                    return OutlineNodeTypes.TextConstant.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(true));
                return OutlineNodeTypes.Variable.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(true));
            }
        }
    }

    public class ParameterStepViewModel : NodePathStepViewModel
    {
        internal IAppWorkspace workspace;
        internal TypedIdentifier typedId;
        internal SemanticAnalysis.NodePath nodePath;
        internal ParameterEvaluation eval;

        public override string SyntaxName =>
            OutlineNodeTypes.Parameter.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        public string Name => typedId.Identifier.Name;

        public UIElement TypeUI => workspace.GetTypeDefinitionUI(nodePath, typedId.Type);

        public bool IsByReference => eval.IsByReference;
    }

    public class ProcedureStepViewModel : NodePathStepViewModel
    {
        internal IAppWorkspace workspace;
        internal ProcedureScope scope;
        internal FSharpOption<ReturnType> returnType;
        internal SemanticAnalysis.NodePath nodePath;
        internal Identifier id;

        /// <summary>
        /// The procedure label is combined with flags from its scope, so one label reflects both
        /// the procedure kind and its scope.
        /// </summary>
        public override string SyntaxName =>
            (OutlineNodeTypes.Procedure | OutlineNodeTypes.OfProcedureScope(scope))
                .ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        public string Name => id.Name;

        public string ReturnName
        {
            get
            {
                // Only named return values give a name; an absent or unnamed return type yields
                // null.
                if (returnType != null && returnType.Value is ReturnType.NamedReturn namedReturn)
                    return namedReturn.Item.Item1.Name;
                return null;
            }
        }
    }

    public class EventStepViewModel : NodePathStepViewModel
    {
        internal Identifier id;

        public override string SyntaxName =>
            OutlineNodeTypes.Event.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        public string Name => id.Name;
    }

    public class TypeDefinitionStepViewModel : NodePathStepViewModel
    {
        internal IAppWorkspace workspace;
        internal TypeDefinition typeDef;
        internal SemanticAnalysis.NodePath nodePath;

        public override string SyntaxName =>
            OutlineNodeTypes.Type.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));
    }

    public partial class DotStepViewModel : NodePathStepViewModel
    {
        internal IAppWorkspace workspace;
        internal SemanticAnalysis.NodePath nodePath;
        internal SemanticAnalysis.DotExpression expr;

        public string RhsName => expr.Rhs.Name;
    }

    public class TriggerStepViewModel : NodePathStepViewModel
    {
        internal Identifier id;

        public override string SyntaxName =>
            OutlineNodeTypes.Trigger.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        public string Name => id.Name;
    }

    public partial class CallStepViewModel : NodePathStepViewModel
    {
        internal SemanticAnalysis.CallExpression expr;

        public string FunctionName => expr.Function.Name;
    }

    public class FieldStepViewModel : NodePathStepViewModel
    {
        internal IAppWorkspace workspace;
        internal TypeDefinition typeDef;
        internal SemanticAnalysis.NodePath nodePath;
        internal bool isEnabled;
        internal Identifier id;
        internal int fieldNumber;

        public override string SyntaxName =>
            OutlineNodeTypes.TableField.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        public string Name => id.Name;
    }

    public class FieldModificationStepViewModel : NodePathStepViewModel
    {
        internal Identifier id;

        public override string SyntaxName =>
            OutlineNodeTypes.TableFieldModification.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        public string Name => id.Name;
    }

    public class KeyStepViewModel : NodePathStepViewModel
    {
        internal Identifier id;
        internal FSharpList<Identifier> fields;

        public override string SyntaxName =>
            OutlineNodeTypes.TableKey.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        public string Name => id.Name;

        /// <summary>
        /// Field names keep the order of the key's fields.
        /// </summary>
        public FSharpList<string> FieldNames =>
            ListModule.Map(FuncConvert.FromFunc<Identifier, string>(field => field.Name), fields);
    }

    public class FieldGroupStepViewModel : NodePathStepViewModel
    {
        internal Identifier id;
        internal FSharpList<Identifier> fields;

        public override string SyntaxName =>
            OutlineNodeTypes.TableFieldGroup.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        public string Name => id.Name;

        /// <summary>
        /// Field names keep the order of the group's fields.
        /// </summary>
        public FSharpList<string> FieldNames =>
            ListModule.Map(FuncConvert.FromFunc<Identifier, string>(field => field.Name), fields);
    }

    public class FieldGroupModificationStepViewModel : NodePathStepViewModel
    {
        internal Identifier id;
        internal FSharpList<Identifier> fields;

        public override string SyntaxName =>
            OutlineNodeTypes.TableFieldGroupModification.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        public string Name => id.Name;

        /// <summary>
        /// Field names keep the order of the modified group's fields.
        /// </summary>
        public FSharpList<string> FieldNames =>
            ListModule.Map(FuncConvert.FromFunc<Identifier, string>(field => field.Name), fields);
    }

    public abstract class PropertyStepViewModelBase : NodePathStepViewModel
    {
        internal Property property;

        public string Name
        {
            get
            {
                // A name is shown only when the property holds exactly one item; zero or several
                // give null.
                var single = SeqModule.TryExactlyOne(Vallavan.Syntax.Extensions.GetProperties(property));
                if (single == null)
                    return null;
                var identifier = Vallavan.Syntax.Extensions.TryGetIdentifier(single.Value);
                // An item without an identifier also gives null.
                return identifier.IsSome ? identifier.Value.Name : null;
            }
        }
    }

    public class RootPropertyStepViewModel : PropertyStepViewModelBase
    {
        internal IAppWorkspace workspace;

        /// <summary>
        /// The "Root" prefix is added through Developer.Append with the workspace, so the result
        /// depends on that call.
        /// </summary>
        public override string SyntaxName =>
            Developer.Append("Root", workspace, OutlineNodeTypes.Property.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false)));
    }

    public class PropertyStepViewModel : PropertyStepViewModelBase
    {
        public override string SyntaxName =>
            OutlineNodeTypes.Property.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));
    }

    public class LinkPropertyStepViewModel : PropertyStepViewModelBase
    {
        internal IAppWorkspace workspace;

        /// <summary>
        /// Same as the root step, but with the "Link" prefix.
        /// </summary>
        public override string SyntaxName =>
            Developer.Append("Link", workspace, OutlineNodeTypes.Property.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false)));
    }
}
