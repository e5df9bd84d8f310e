using Microsoft.FSharp.Core;
using Vallavan.License;
using Vallavan.Semantics;
using Vallavan.Syntax;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace IxdaRio.ViewModel;

/// <summary>
/// View model for a trigger declaration. Formatted to be used in <see cref="TreeView"/>s in the UI.
/// </summary>
// For serialization.
[Serializable]
public partial class TriggerViewModel : DeclarationLinkableViewModel
{
    public TriggerViewModel(ProjectionContextViewModel context, TriggerHeader header, FSharpOption<TypeDefinitionViewModel> returnTypeOpt)
    {
        this.context = context;
        this.header = header;
        this.returnTypeOpt = returnTypeOpt;
        this.annotations = new List<AnnotationViewModel>();
        this.parameters = new List<ParameterViewModel>();
        this.textConsts = new List<TextConstViewModel>();
        this.variables = new List<VariableViewModel>();
        this.codelines = new List<CodeLineViewModel>();
        Rendering.BindDeclaration(this, context, OutlineNodeTypes.Trigger);
    }


    /// <summary>
    /// <see cref="ReturnType"/> if it exists.
    /// </summary>
    internal FSharpOption<TypeDefinitionViewModel> returnTypeOpt;
    /// <summary>
    /// <see cref="TriggerHeader"/>.
    /// </summary>
    internal TriggerHeader header;
    /// <summary>
    /// <see cref="ProjectionContextViewModel"/>.
    /// </summary>
    internal ProjectionContextViewModel context;
    /// <summary>
    /// <see langword="Flag"/> for determining if variables are not cached. <see langword="true"/> if cached, <see langword="false"/> if not.
    /// </summary>
    internal bool cached;
    /// <summary>
    /// <see cref="List{T}"/> of <see cref="AnnotationViewModel"/> annotations.
    /// </summary>
    internal List<AnnotationViewModel> annotations;
    /// <summary>
    /// <see cref="List{T}"/> of <see cref="ParameterViewModel"/> parameters.
    /// </summary>
    internal List<ParameterViewModel> parameters;
    /// <summary>
    /// <see cref="List{T}"/> of <see cref="TextConstViewModel"/> text constants.
    /// </summary>
    internal List<TextConstViewModel> textConsts;
    /// <summary>
    /// <see cref="List{T}"/> of <see cref="VariableViewModel"/> variables.
    /// </summary>
    internal List<VariableViewModel> variables;
    /// <summary>
    /// <see cref="List{T}"/> of <see cref="CodeLineViewModel"/> code lines.
    /// </summary>
    internal List<CodeLineViewModel> codelines;
    /// <summary>
    /// <see cref="Identifier"/> of the return, if it exists.
    /// </summary>
    internal FSharpOption<Identifier> returnIdOpt;

    /// <summary>
    /// Textual representation of the declaration.
    /// </summary>
    public string Name
    {
        get
        {
            return Vallavan.Syntax.Extensions.SyntaxExtensions.GetName(header.Identifier);
        }
    }

    /// <summary>
    /// <see cref="TriggerTypeInfo"/> <see langword="Case"/> of the trigger.
    /// </summary>
    public SemanticAnalysis.TriggerType TriggerType
    {
        get
        {
            // The trigger type is derived from the header's identifier text, so it follows any
            // change to Name.
            return SemanticAnalysis.TriggerType.OfName(this.Name);
        }
    }

    /// <summary>
    /// Textual name of the return name identifier.
    /// </summary>
    public string ReturnNameText
    {
        get
        {
            FSharpOption<ReturnType> idOpt = header.ReturnType;
            // A None FSharpOption is null at runtime, so this is the case where the header has no
            // return.
            if (idOpt == null)
            {
                return ""; // Nothing.
            }
            var id = idOpt;
            var v = id.Value;
            // An unnamed return also yields an empty string, the same as no return at all.
            if (!(v is ReturnType.NamedReturn namedReturn))
            {
                return "";
            }

            var t = namedReturn.Item;
            // For a return named b this yields "b:", ready to sit in front of the type.
            return t.Item1.Name + ":";
        }
    }

    /// <summary>
    /// <see langword="true"/> if the return type is unnamed.
    /// </summary>
    /// <example>
    /// In the return: trigger Foo() { Bar(x : Int) : Boolean; }
    /// <see cref="HasUnnamedReturnType"/> <see langword="= true"/>.
    /// 
    /// In the return: trigger Foo() { Bar(x : Int) : Boolean : b; }
    /// <see cref="HasUnnamedReturnType"/> <see langword="= false"/>.
    /// </example>
    public bool HasUnnamedReturnType
    {
        get
        {
            // If there is no return type at all, the result is false rather than true.
            if (this.returnTypeOpt != null)
                return this.returnIdOpt == null;
            return false;
        }
    }

    /// <summary>
    /// <see cref="ReturnType"/> of the return type wrapped as a <see cref="UIElement"/>.
    /// </summary>
    public UIElement ReturnTypeUI
    {
        get
        {
            FSharpOption<TypeDefinitionViewModel> ddOpt = returnTypeOpt;
            var dd = ddOpt;
            // An empty TextBlock stands in when there is no return type, so the UI always gets an
            // element.
            if (dd != null)
            {
                return dd.Value.UI;
            }
            return new TextBlock();
        }
    }

    /// <summary>
    /// Updates the <see cref="TriggerViewModel"/> by projecting the declaration.
    /// </summary>
    internal void Update()
    {
        // Clearing first keeps a repeated Update from appending a second copy of every child. The
        // order of the calls below sets the child order in the tree: annotations, parameters, text
        // constants, variables, then the code block last.
        this.ClearChildren();
        this.WriteDeclarations(this.annotations);
        this.WriteDeclarations(this.parameters);
        this.WriteDeclarations(this.textConsts);
        this.WriteDeclarations(this.variables);

        // The code block is added only when there is at least one code line. That check also keeps
        // the codelines[0] access below in range.
        if (this.codelines.Count > 0)
        {
            var codeBlock = new CodeBlockViewModel(this.context, this.codelines);

            foreach (var codeline in this.codelines)
            {
                codeBlock.AddChild(codeline);
            }

            this.AddChild(codeBlock);

            // Write only the first code line's properties.
            if (PrismSettings.Instance.GetOrDefault(true, "RememberCodeLineSelections"))
                codelines[0].LevelCalculateCodeLineProperties();
        }
        // The flag is set only after all children are written, so a throw part-way leaves it false
        // and the next Snapshot tries again.
        this.cached = true;
    }

    /// <summary>
    /// Projects the declaration.
    /// </summary>
    public void Snapshot()
    {
        // Update is skipped while the cached children are current. Every Add method clears the
        // flag, so the next Snapshot rebuilds the children once after any number of additions.
        if (this.cached)
        {
            return;
        }

        this.Update();
    }

    /// <summary>
    /// <see cref="UIClone"/> <see langword="override"/> that creates an exact copy the <see cref="TriggerViewModel"/>.
    /// </summary>
    /// <param name="replaceContextOpt">
    /// <see cref="ProjectionContextViewModel"/>.
    /// </param>
    /// <returns>
    /// Cloned <see cref="TriggerViewModel"/>.
    /// </returns>
    public override DeclarationViewModel UIClone(FSharpOption<ProjectionContextViewModel> replaceContextOpt = null)
    {
        var c = this.context;
        // The replacement context, when given, is used for the clone and also passed on to the
        // return type's clone.
        if (replaceContextOpt != null)
        {
            c = replaceContextOpt.Value;
        }

        var returnType =
            this.returnTypeOpt == null
            ? (FSharpOption<TypeDefinitionViewModel>)null
            : FSharpOption<TypeDefinitionViewModel>.Some(this.returnTypeOpt.Value.UIClone(replaceContextOpt));

        var cloned = new TriggerViewModel(c, this.header, returnType);
        // The clone keeps the same Link as the source.
        cloned.Link = this.Link;
        return cloned;
    }

    /// <summary>
    /// Writes the outline for the <see cref="OutlineView"/>.
    /// </summary>
    /// <param name="writer">
    /// <see cref="OutlineWriter"/>.
    /// </param>
    public override void Outline(OutlineWriter writer)
    {
        // Every StartWriteOutline must be paired with the StopWriteOutline below. Code lines are
        // not written to the outline, only the four declaration lists.
        writer.StartWriteOutline(this.context, OutlineNodeType, this);
        this.WriteItemsOutline(writer, this.annotations);
        this.WriteItemsOutline(writer, this.parameters);
        this.WriteItemsOutline(writer, this.textConsts);
        this.WriteItemsOutline(writer, this.variables);
        writer.StopWriteOutline();
    }

    /// <summary>
    /// Adds a <see cref="AnnotationViewModel"/> annotation.
    /// </summary>
    /// <param name="item">
    /// <see cref="AnnotationViewModel"/>.
    /// </param>
    public void AddAnnotation(AnnotationViewModel item)
    {
        annotations.Add(item);
        cached = false;
    }

    /// <summary>
    /// Adds a <see cref="ParameterViewModel"/> parameter.
    /// </summary>
    /// <param name="item">
    /// <see cref="ParameterViewModel"/>.
    /// </param>
    public void AddParameter(ParameterViewModel item)
    {
        parameters.Add(item);
        cached = false;
    }

    /// <summary>
    /// Adds a <see cref="TextConstViewModel"/> text constant.
    /// </summary>
    /// <param name="item">
    /// <see cref="TextConstViewModel"/>.
    /// </param>
    public void AddTextConst(TextConstViewModel item)
    {
        textConsts.Add(item);
        cached = false;
    }

    /// <summary>
    /// Adds a <see cref="VariableViewModel"/> variable.
    /// </summary>
    /// <param name="item">
    /// <see cref="VariableViewModel"/>.
    /// </param>
    public void AddVariable(VariableViewModel item)
    {
        variables.Add(item);
        cached = false;
    }

    /// <summary>
    /// Adds a <see cref="CodeLineViewModel"/> code line.
    /// </summary>
    /// <param name="item">
    /// <see cref="CodeLineViewModel"/>.
    /// </param>
    public void AddCodeLine(CodeLineViewModel item)
    {
        codelines.Add(item);
        cached = false;
    }

    /// <summary>
    /// <see cref="DeclarationReference"/>.
    /// </summary>
    public override FSharpOption<SemanticAnalysis.DeclarationReference> DeclarationReference
    {
        get
        {
            var c = this;
            // The trigger reference is wrapped in an external reference on the context's
            // DefinedInObject. It is always Some, which lets FindNodeCommand read Value directly.
            var innerRef = SemanticAnalysis.DeclarationReference.NewTriggerDeclarationReference(c.TriggerType, this.header.Identifier);
            return new FSharpOption<SemanticAnalysis.DeclarationReference>(SemanticAnalysis.DeclarationReference.NewExternalReference(this.context.DefinedInObject, innerRef));
        }
    }

    /// <summary>
    /// <see cref="DeclarationReference"/> for the returns.
    /// </summary>
    public FSharpOption<SemanticAnalysis.DeclarationReference> ReturnDeclarationReference
    {
        get
        {
            // With no return identifier the result is None, so an unnamed or absent return has no
            // reference to search on.
            if (returnIdOpt == null)
            {
                return null;
            }

            var id = this.returnIdOpt.Value;
            // This assumes a return identifier never exists without a return type. If returnIdOpt
            // were Some while returnTypeOpt was None, the Value access would throw.
            var tid = new Vallavan.Syntax.TypedIdentifier(id, this.returnTypeOpt.Value.TypeDefinition);
            var innerRef = SemanticAnalysis.DeclarationReference.NewReturnDeclarationReference(tid);

            return new FSharpOption<SemanticAnalysis.DeclarationReference>(
                SemanticAnalysis.DeclarationReference.NewExternalReference(this.context.DefinedInObject, innerRef));
        }
    }

    /// <summary>
    /// Generalized <see cref="FeatureCommand"/> for searching for uses of this declaration.
    /// </summary>
    /// <param name="feature">
    /// <see cref="PrismFeature"/> used for this command.
    /// </param>
    /// <returns>
    /// <see cref="FeatureCommand"/>.
    /// </returns>
    public FeatureCommand CreateSearchCommand(PrismFeature feature)
    {
        return this.DefaultSearchCommand(feature, this.DeclarationReference, null, null);
    }

    /// <summary>
    /// Generalized <see cref="FeatureCommand"/> for searching for uses of the return value of this declaration.
    /// </summary>
    /// <param name="feature">
    /// <see cref="PrismFeature"/> used for this command.
    /// </param>
    public FeatureCommand CreateReturnSearchCommand(PrismFeature feature)
    {
        // For an unnamed or absent return this passes None as the reference.
        return this.DefaultSearchCommand(feature, this.ReturnDeclarationReference, null, null);
    }

    #region Commands

    /// <summary>
    /// Creates <see cref="FeatureCommand"/> for finding the uses of this declaration.
    /// </summary>
    public override FeatureCommand FindUsagesCommand =>
        this.CreateSearchCommand(PrismFeature.FindTriggerUsages);

    /// <summary>
    /// Creates <see cref="FeatureCommand"/> for finding other triggers that have flows to this trigger.
    /// </summary>
    public FeatureCommand FindFlowsToCommand =>
        this.CreateSearchCommand(PrismFeature.FindFlowsToTrigger);

    /// <summary>
    /// Creates <see cref="FeatureCommand"/> for finding what other triggers this trigger has flows to.
    /// </summary>
    public FeatureCommand FindFlowsFromCommand =>
        this.CreateSearchCommand(PrismFeature.FindFlowsFromTrigger);

    /// <summary>
    /// Creates <see cref="FeatureCommand"/> for finding usages for the return value of this declaration.
    /// </summary>
    public FeatureCommand FindReturnUsagesCommand =>
        this.CreateReturnSearchCommand(PrismFeature.FindReturnUsages);

    /// <summary>
    /// Creates <see cref="FeatureCommand"/> for finding all flows to the return value of this declaration.
    /// </summary>
    public FeatureCommand FindReturnFlowsToCommand =>
        this.CreateReturnSearchCommand(PrismFeature.FindFlowsToReturn);

    /// <summary>
    /// Creates <see cref="FeatureCommand"/> for finding the node in the graph, if found.
    /// </summary>
    public ICommand FindNodeCommand =>
        this.CreateFindGraphNodeCommand(this.DeclarationReference.Value);
    #endregion
}
