/*
 * Defines the tree-node view models for the steps of a path through code: modules, objects, files,
 * declarations, members, table parts, properties, and member-access or call expressions. Each step
 * keeps the syntax or semantic data it was built from and exposes a SyntaxName label plus
 * name-like properties for display. Steps are linked into a chain with AddLastInChain, each under
 * the previous one. Expression steps mark themselves as developer-centric. Some constructors keep
 * the workspace they receive, to build type UI or to append extra text to a label; the others
 * ignore it.
 */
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
    /// Children come from TreeNodeViewModel. AddLastInChain casts the first child to this type
    /// without a check, so a chain must hold only step view models.
    /// </summary>
    public abstract class NodePathStepViewModel : TreeNodeViewModel
    {
        /// <summary>
        /// Backing field for TranslationKey, written through the base Set helper.
        /// </summary>
        internal string translationKey;

        /// <summary>
        /// Label for the kind of step. Most subclasses derive it from an OutlineNodeTypes flag
        /// through ToPrettyString, and a few return a fixed string.
        /// </summary>
        public abstract string SyntaxName { get; }

        /// <summary>
        /// The name an expression step shows: the identifier, or the called function's name.
        /// </summary>
        internal static string ExpressionName(Vallavan.Syntax.Expression expression) => expression switch
        {
            Vallavan.Syntax.Expression.Identifier identifier => identifier.Item.Name,
            Vallavan.Syntax.Expression.Call call => call.Item.Item1.Name,
            null => null,
            _ => expression.ToString(),
        };

        /// <summary>
        /// The single properties of a property list, in order.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<Property> PropertyItems(Property property)
        {
            // A null or empty property yields nothing, so Name later finds no single item.
            if (property == null || property.IsPropertyEmpty)
                yield break;
            // A sequence node has two halves, and recursing into each flattens nested lists left
            // to right: ((a, b), c) yields a, b, c. The third tuple element is ignored.
            if (property is Property.PropertySequence sequence)
            {
                var (left, right, _) = sequence.Item;
                foreach (var item in PropertyItems(left))
                    yield return item;
                foreach (var item in PropertyItems(right))
                    yield return item;
                yield break;
            }
            // Any other property is a leaf and is yielded as itself.
            yield return property;
        }

        /// <summary>
        /// Steps inside code (expressions) are left out of the shown path unless developer mode is on.
        /// </summary>
        public virtual bool IsDeveloperCentric => false;

        /// <summary>
        /// Appends the step at the end of a single-child chain; a node with several children takes nothing.
        /// </summary>
        public void AddLastInChain(NodePathStepViewModel step)
        {
            // Example: for a chain A→B→C, calling this on A recurses to B and then C, which has no
            // children and adopts the step. A node with two or more children matches no case and
            // the step is silently dropped.
            switch (Children.Count)
            {
                case 0: AddChild(step); break;
                case 1: ((NodePathStepViewModel)Children[0]).AddLastInChain(step); break;
            }
        }

        /// <summary>
        /// This property is write-only. Set receives the name as a string literal, so renaming the
        /// property also means changing that literal.
        /// </summary>
        public string TranslationKey
        {
            set => Set<string>(ref translationKey, value, "TranslationKey");
        }
    }

    /// <summary>
    /// The module is identified by its Guid; publisher, name and version are F# options, where null
    /// stands for None.
    /// </summary>
    public class ModuleStepViewModel : NodePathStepViewModel
    {
        internal FSharpOption<string> version;
        internal FSharpOption<string> publisher;
        internal FSharpOption<string> name;
        internal Guid moduleId;
        public ModuleStepViewModel(IAppWorkspace workspace, Guid moduleId, FSharpOption<string> publisher, FSharpOption<string> name, FSharpOption<string> version)
        {
            this.moduleId = moduleId;
            this.publisher = publisher;
            this.name = name;
            this.version = version;
        }


        /// <summary>
        /// Most step labels pass Some(true) and Some(false) to ToPrettyString. The
        /// variable-declarations group passes Some(true) twice.
        /// </summary>
        public override string SyntaxName =>
            OutlineNodeTypes.Module.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));
    }

    public partial class ObjectStepViewModel : NodePathStepViewModel
    {
        /// <summary>
        /// Type and Name both read the Object inside this qualified reference.
        /// </summary>
        internal QualifiedObjectReference step;

        public ObjectStepViewModel(IAppWorkspace workspace, QualifiedObjectReference step)
        {
            this.step = step;
        }

        public override string SyntaxName =>
            OutlineNodeTypes.OfObjectType(step.Object.Type).ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        public ObjectType Type => step.Object.Type;

        /// <summary>
        /// TryGetName returns a value option, and DefaultValue turns a missing name into null
        /// instead of throwing.
        /// </summary>
        public string Name =>
            ValueOption.DefaultValue<string>(null, ReferenceExtensions.TryGetName(step.Object.Reference));
    }

    public partial class CompilationUnitStepViewModel : NodePathStepViewModel
    {
        internal CompilationUnitInfo compilationUnit;

        public CompilationUnitStepViewModel(IAppWorkspace workspace, CompilationUnitInfo compilationUnit)
        {
            this.compilationUnit = compilationUnit;
        }

        public override string SyntaxName => "File";

        public FileSystemPathViewModel PhysicalPath
        {
            get
            {
                // A file with no physical path (a null option) gives null instead of a path view
                // model.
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
        public VariableStepViewModel(IAppWorkspace workspace, SemanticAnalysis.NodePath nodePath, VariableScope scope, TypedIdentifier typedId)
        {
            this.workspace = workspace;
            this.nodePath = nodePath;
            this.scope = scope;
            this.typedId = typedId;
        }


        /// <summary>
        /// Variables and text constants share this class, and IsTextConstant, taken from the
        /// declared type, picks the label.
        /// </summary>
        public override string SyntaxName
        {
            get
            {
                if (IsTextConstant)
                    return OutlineNodeTypes.TextConstant.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));
                return OutlineNodeTypes.Variable.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));
            }
        }

        public string Name => typedId.Identifier.Name;

        public bool IsTextConstant =>
            typedId.Type is TypeDefinition.TypeTextConst;

        /// <summary>
        /// This is true only for a global scope whose payload is non-null. A local scope, or a
        /// global scope whose item is None (null), gives false.
        /// </summary>
        public bool IsProtected =>
            scope is VariableScope.Global global && global.Item != null;

        /// <summary>
        /// The workspace builds the element on each read from the node path and the declared type,
        /// so nothing is cached here.
        /// </summary>
        public UIElement TypeUI => workspace.GetTypeDefinitionUI(nodePath, typedId.Type);
    }

    public class VariableDeclarationsStepViewModel : NodePathStepViewModel
    {
        internal FSharpOption<VariableAccessModifier> accessModifier;
        public VariableDeclarationsStepViewModel(IAppWorkspace workspace, FSharpOption<VariableAccessModifier> accessModifier)
        {
            this.accessModifier = accessModifier;
        }


        public override string SyntaxName
        {
            get
            {
                // The group takes the text-constant label only when it has exactly one child and
                // that child is a text constant. Zero children, several children, or one
                // non-constant child give the variable label.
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
        public ParameterStepViewModel(IAppWorkspace workspace, SemanticAnalysis.NodePath nodePath, TypedIdentifier typedId, ParameterEvaluation eval)
        {
            this.workspace = workspace;
            this.nodePath = nodePath;
            this.typedId = typedId;
            this.eval = eval;
        }


        public override string SyntaxName =>
            OutlineNodeTypes.Parameter.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        public string Name => typedId.Identifier.Name;

        public UIElement TypeUI => workspace.GetTypeDefinitionUI(nodePath, typedId.Type);

        /// <summary>
        /// Comes from the parameter's evaluation, not from its declared type.
        /// </summary>
        public bool IsByReference => eval.IsByReference;
    }

    public class ProcedureStepViewModel : NodePathStepViewModel
    {
        internal IAppWorkspace workspace;
        internal ProcedureScope scope;
        internal FSharpOption<ReturnType> returnType;
        internal SemanticAnalysis.NodePath nodePath;
        internal Identifier id;
        public ProcedureStepViewModel(IAppWorkspace workspace, SemanticAnalysis.NodePath nodePath, Identifier id, ProcedureScope scope, FSharpOption<ReturnType> returnType)
        {
            this.workspace = workspace;
            this.nodePath = nodePath;
            this.id = id;
            this.scope = scope;
            this.returnType = returnType;
        }


        /// <summary>
        /// The Procedure flag is combined with the scope's flags, so one value labels both the kind
        /// of procedure and its scope.
        /// </summary>
        public override string SyntaxName =>
            (OutlineNodeTypes.Procedure | OutlineNodeTypes.OfProcedureScope(scope))
                .ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        public string Name => id.Name;

        public string ReturnName
        {
            get
            {
                // Only a named return yields a name, taken from the first tuple element. No return
                // type (None, which is null) or an unnamed return gives null.
                if (returnType != null && returnType.Value is ReturnType.NamedReturn namedReturn)
                    return namedReturn.Item.Item1.Name;
                return null;
            }
        }
    }

    public class EventStepViewModel : NodePathStepViewModel
    {
        internal Identifier id;
        public EventStepViewModel(IAppWorkspace workspace, Identifier id)
        {
            this.id = id;
        }


        public override string SyntaxName =>
            OutlineNodeTypes.Event.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        public string Name => id.Name;
    }

    public class TypeDefinitionStepViewModel : NodePathStepViewModel
    {
        internal IAppWorkspace workspace;
        internal TypeDefinition typeDef;
        internal SemanticAnalysis.NodePath nodePath;
        public TypeDefinitionStepViewModel(IAppWorkspace workspace, SemanticAnalysis.NodePath nodePath, TypeDefinition typeDef)
        {
            this.workspace = workspace;
            this.nodePath = nodePath;
            this.typeDef = typeDef;
        }


        public override string SyntaxName =>
            OutlineNodeTypes.Type.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));
    }

    public partial class DotStepViewModel : NodePathStepViewModel
    {
        internal IAppWorkspace workspace;
        internal SemanticAnalysis.NodePath nodePath;
        internal SemanticAnalysis.DotExpression expr;

        public DotStepViewModel(IAppWorkspace workspace, SemanticAnalysis.NodePath nodePath, SemanticAnalysis.DotExpression expr)
        {
            this.workspace = workspace;
            this.nodePath = nodePath;
            this.expr = expr;
        }

        /// <summary>
        /// Member access inside code is an expression step, shown only in developer mode.
        /// </summary>
        public override bool IsDeveloperCentric => true;

        public override string SyntaxName => "Member Access";

        /// <summary>
        /// Names only the right side of the member access: an identifier gives its name, and a call
        /// gives the called function's name.
        /// </summary>
        public string RhsName => NodePathStepViewModel.ExpressionName(expr.Rhs);
    }

    public class TriggerStepViewModel : NodePathStepViewModel
    {
        internal Identifier id;
        public TriggerStepViewModel(IAppWorkspace workspace, Identifier id)
        {
            this.id = id;
        }


        public override string SyntaxName =>
            OutlineNodeTypes.Trigger.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        public string Name => id.Name;
    }

    public partial class CallStepViewModel : NodePathStepViewModel
    {
        internal SemanticAnalysis.CallExpression expr;

        public CallStepViewModel(IAppWorkspace workspace, SemanticAnalysis.CallExpression expr)
        {
            this.expr = expr;
        }

        /// <summary>
        /// A call inside code is likewise an expression step.
        /// </summary>
        public override bool IsDeveloperCentric => true;

        public override string SyntaxName => "Call";

        /// <summary>
        /// A function expression that is neither an identifier nor a call falls back to its
        /// ToString text, and null gives null.
        /// </summary>
        public string FunctionName => NodePathStepViewModel.ExpressionName(expr.Function);
    }

    public class FieldStepViewModel : NodePathStepViewModel
    {
        internal IAppWorkspace workspace;
        internal TypeDefinition typeDef;
        internal SemanticAnalysis.NodePath nodePath;
        internal bool isEnabled;
        internal Identifier id;
        internal int fieldNumber;
        public FieldStepViewModel(IAppWorkspace workspace, SemanticAnalysis.NodePath nodePath, int fieldNumber, bool isEnabled, Identifier id, TypeDefinition typeDef)
        {
            this.workspace = workspace;
            this.nodePath = nodePath;
            this.fieldNumber = fieldNumber;
            this.isEnabled = isEnabled;
            this.id = id;
            this.typeDef = typeDef;
        }


        public override string SyntaxName =>
            OutlineNodeTypes.TableField.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        public string Name => id.Name;
    }

    public class FieldModificationStepViewModel : NodePathStepViewModel
    {
        internal Identifier id;
        public FieldModificationStepViewModel(IAppWorkspace workspace, Identifier id)
        {
            this.id = id;
        }


        public override string SyntaxName =>
            OutlineNodeTypes.TableFieldModification.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        public string Name => id.Name;
    }

    public class KeyStepViewModel : NodePathStepViewModel
    {
        internal Identifier id;
        internal FSharpList<Identifier> fields;
        public KeyStepViewModel(IAppWorkspace workspace, Identifier id, FSharpList<Identifier> fields)
        {
            this.id = id;
            this.fields = fields;
        }


        public override string SyntaxName =>
            OutlineNodeTypes.TableKey.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        public string Name => id.Name;

        /// <summary>
        /// Maps the key's field identifiers to their names in list order, building a new F# list on
        /// each read.
        /// </summary>
        public FSharpList<string> FieldNames =>
            ListModule.Map(FuncConvert.FromFunc<Identifier, string>(f => f.Name), fields);
    }

    public class FieldGroupStepViewModel : NodePathStepViewModel
    {
        internal Identifier id;
        internal FSharpList<Identifier> fields;
        public FieldGroupStepViewModel(IAppWorkspace workspace, Identifier id, FSharpList<Identifier> fields)
        {
            this.id = id;
            this.fields = fields;
        }


        public override string SyntaxName =>
            OutlineNodeTypes.TableFieldGroup.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        public string Name => id.Name;

        /// <summary>
        /// Works the same way as the key step: a fresh list of names, in list order, on every read.
        /// </summary>
        public FSharpList<string> FieldNames =>
            ListModule.Map(FuncConvert.FromFunc<Identifier, string>(f => f.Name), fields);
    }

    public class FieldGroupModificationStepViewModel : NodePathStepViewModel
    {
        internal Identifier id;
        internal FSharpList<Identifier> fields;
        public FieldGroupModificationStepViewModel(IAppWorkspace workspace, Identifier id, FSharpList<Identifier> fields)
        {
            this.id = id;
            this.fields = fields;
        }


        public override string SyntaxName =>
            OutlineNodeTypes.TableFieldGroupModification.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));

        public string Name => id.Name;

        public FSharpList<string> FieldNames =>
            ListModule.Map(FuncConvert.FromFunc<Identifier, string>(f => f.Name), fields);
    }

    /// <summary>
    /// Base for the root, link and plain property steps. Each subclass sets property in its
    /// constructor, and Name depends on it.
    /// </summary>
    public abstract class PropertyStepViewModelBase : NodePathStepViewModel
    {
        internal Property property;

        public string Name
        {
            get
            {
                // TryExactlyOne gives None (null) for zero items or for more than one. A sequence
                // of a and b flattens to two items, so Name is null.
                var single = SeqModule.TryExactlyOne(NodePathStepViewModel.PropertyItems(property));
                if (single == null)
                    return null;
                // A single property that carries no identifier also gives null.
                var identifier = Vallavan.Syntax.Extensions.SyntaxExtensions.TryGetIdentifier(single.Value);
                return identifier.IsSome ? identifier.Value.Name : null;
            }
        }
    }

    public class RootPropertyStepViewModel : PropertyStepViewModelBase
    {
        internal IAppWorkspace workspace;
        public RootPropertyStepViewModel(IAppWorkspace workspace, Property property)
        {
            this.workspace = workspace;
            this.property = property;
        }


        /// <summary>
        /// Developer.Append receives the workspace with the "Root" marker and the base property
        /// label. That is why this step keeps the workspace while the plain property step does not.
        /// </summary>
        public override string SyntaxName =>
            Developer.Append("Root", workspace, OutlineNodeTypes.Property.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false)));
    }

    public class PropertyStepViewModel : PropertyStepViewModelBase
    {

        public PropertyStepViewModel(IAppWorkspace workspace, Property property)
        {
            this.property = property;
        }
        public override string SyntaxName =>
            OutlineNodeTypes.Property.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));
    }

    public class LinkPropertyStepViewModel : PropertyStepViewModelBase
    {
        internal IAppWorkspace workspace;
        public LinkPropertyStepViewModel(IAppWorkspace workspace, Property property)
        {
            this.workspace = workspace;
            this.property = property;
        }


        /// <summary>
        /// Follows the same scheme as the root step with a "Link" marker, so all three property
        /// steps share one base label.
        /// </summary>
        public override string SyntaxName =>
            Developer.Append("Link", workspace, OutlineNodeTypes.Property.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false)));
    }
}
