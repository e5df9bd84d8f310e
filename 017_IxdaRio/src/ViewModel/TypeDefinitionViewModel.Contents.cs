/*
 * Builds the display text of a type definition from its index node. Sized types show their name
 * and length, labels and text constants an elided literal, arrays their dimensions and element
 * type, object types a signature, and any other type its debugger display.
 */
namespace IxdaRio.ViewModel
{
  using System.Collections.Generic;
  using System.Linq;
  using Vallavan.Index;
  using Vallavan.Syntax;
  using static Vallavan.Semantics.SemanticAnalysis;
  using TypeContents = IxdaRio.ViewModel.Internal.Container;

  public sealed partial class TypeDefinitionViewModel
  {
    /// <summary>
    /// The text of a type: a length in brackets, the literal of a label or text constant, the
    /// object of an object type with its signature, else the type's name.
    /// </summary>
    internal IEnumerable<TextContent> generateTextContents(TypeDefinitionIndexNode<NodePath> tydefNode)
    {
      var tydef = tydefNode.TypeDefinition;
      switch (tydef)
      {
        case TypeDefinition.TypeCode code:
          return TypeContents.DimensionedTypeContents(this, "Code", code.Item1);
        // Text or SecretText without a length falls through: the switch below gives null for it,
        // and it ends at the debugger display.
        case TypeDefinition.TypeText { Item1: not null } text:
          return TypeContents.DimensionedTypeContents(this, "Text", text.Item1.Value);
        case TypeDefinition.TypeSecretText { Item1: not null } secret:
          return TypeContents.DimensionedTypeContents(this, "SecretText", secret.Item1.Value);
        case TypeDefinition.TypeBinary binary:
          return TypeContents.DimensionedTypeContents(this, "Binary", binary.Item1);
        case TypeDefinition.TypeLabel label:
          return TypeContents.ElidedLiteralContents(this, "Label", label.Item1);
        case TypeDefinition.TypeTextConst textConst:
          // The parts of the text constant are folded into one string, starting from "", by
          // JoinDisplayText.
          return TypeContents.ElidedLiteralContents(this, "TextConst", textConst.Item1.Aggregate("", TypeContents.JoinDisplayText));
        case TypeDefinition.TypeArray array:
          // Example: dimensions 10 and 5 give "Array[10, 5] of " followed by the element type's
          // debugger display.
          return TypeContents.gxv(this, $"Array[{string.Join(", ", array.Item1)}] of {array.Item2.DebuggerDisplay}", false);
      }

      // Record and TemporaryRecord both show as "Record".
      string objectTypeName = tydef switch
      {
        TypeDefinition.TypeRecord or TypeDefinition.TypeTemporaryRecord => "Record",
        TypeDefinition.TypeCodeunit => "Codeunit",
        TypeDefinition.TypeInterface => "Interface",
        TypeDefinition.TypeControlAddIn => "ControlAddIn",
        TypeDefinition.TypePage => "Page",
        TypeDefinition.TypeTestPage => "TestPage",
        TypeDefinition.TypeTestRequestPage => "TestRequestPage",
        TypeDefinition.TypeReport => "Report",
        TypeDefinition.TypeXMLport => "XmlPort",
        TypeDefinition.TypeQuery => "Query",
        TypeDefinition.TypeEnum => "Enum",
        TypeDefinition.TypeForm => "Form",
        TypeDefinition.TypeDataport => "Dataport",
        _ => null,
      };
      if (objectTypeName != null)
      {
        // The last argument is true when inferred module metadata is not to be shown.
        return TypeContents.SignatureContents(this, objectTypeName, TypeContents.gxv(this, objectTypeName, false), tydef, !this.objectViewSettings.ShowInferredModuleMetadata);
      }
      // Reached by every type that matched no case above.
      return TypeContents.gxv(this, tydef.DebuggerDisplay, false);
    }
  }
}
