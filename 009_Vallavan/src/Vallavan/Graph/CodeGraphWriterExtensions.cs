/*
 * Writes the nodes and edges of a code graph through an ICodeGraphWriter, which works as a stream:
 * each element is opened with StartWriteNode or StartWriteEdge, given properties with
 * WriteProperty, and closed with StopWriteNode or StopWriteEdge. The node helpers each write one
 * node and return the id from StopWriteNode, which callers pass back in as sourceId, targetId or
 * owner when writing edges. Edges are written by WriteIndexedEdge, which resolves its target
 * through a lookup table, by WriteTypeEdge, which attaches type details, and by SequenceWriter,
 * which numbers a run of edges from one source. Dispatch nodes are written and then linked from
 * their owner. No helper opens a second element before closing the first, so properties always
 * land on the element the helper opened.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Syntax;

namespace Vallavan.Graph;

[global::Microsoft.FSharp.Core.AutoOpen]
public static partial class CodeGraphWriterExtensions
{
  /// <summary>
  /// Resolves the target through objectIndex, which maps an int key to a node id. With objectIndex
  /// {7 → 42} and target 7, one edge sourceId → 42 is written. With target 8 nothing is written and
  /// no exception is raised, so callers get no signal that the target was absent.
  /// </summary>
  public static void WriteIndexedEdge(ICodeGraphWriter @this, long sourceId, EdgeLabel label, int target, IReadOnlyDictionary<int, long> objectIndex)
  {
    long targetId = default(long);
    long found = targetId;
    // TryGetValue overwrites found, so the default values above matter only on the path that
    // writes nothing.
    if (objectIndex.TryGetValue(target, out found))
    {
      targetId = found;
      @this.StartWriteEdge(sourceId, label, targetId);
      @this.StopWriteEdge();
    }
  }

  /// <summary>
  /// Accepts only the five Declares* labels. Any other label throws before StartWriteEdge, so the
  /// writer is left with no open edge. The properties on the edge depend on the shape of td.
  /// </summary>
  public static void WriteTypeEdge(ICodeGraphWriter @this, long sourceId, EdgeLabel label, TypeDefinition td, long targetId)
  {
    switch (label)
    {
      case EdgeLabel.DeclaresType:
      case EdgeLabel.DeclaresException:
      case EdgeLabel.DeclaresInterface:
      case EdgeLabel.DeclaresEnumType:
      case EdgeLabel.DeclaresApparatus:
        break;
      default:
        throw new Exception($"Unexpected label for type edge: {label}");
    }

    // The edge stays open through both switches below so that Dimensions and MaxLength or
    // Temporary all attach to this one edge.
    @this.StartWriteEdge(sourceId, label, targetId);
    TypeDefinition elementType;
    // An array is unwrapped one level: Item1 is written as Dimensions and Item2 is the element
    // type whose details follow. For example, an array whose element is TypeText(Some 30) gives an
    // edge with Dimensions and MaxLength = 30. The element type is not unwrapped again, so an
    // array element that is itself an array matches no case below.
    if (td is TypeDefinition.TypeArray typeArray)
    {
      @this.WriteProperty(EdgePropertyName.Dimensions, typeArray.Item1);
      elementType = typeArray.Item2;
    }
    else
    {
      elementType = td;
    }

    // Tags with no case here add no properties, so the edge carries only its label and any
    // Dimensions.
    switch (elementType.Tag)
    {
      case TypeDefinition.Tags.TypeText:
        {
          FSharpOption<int> maxLength = ((TypeDefinition.TypeText)elementType).Item1;
          // In F# interop an FSharpOption that is None is null, so a Text type without a length
          // gets no MaxLength property.
          if (maxLength != null)
          {
            @this.WriteProperty(EdgePropertyName.MaxLength, maxLength.Value);
          }

          break;
        }

      case TypeDefinition.Tags.TypeSecretText:
        {
          // Same rule as Text: SecretText writes MaxLength only when a length was given.
          FSharpOption<int> maxLength = ((TypeDefinition.TypeSecretText)elementType).Item1;
          if (maxLength != null)
          {
            @this.WriteProperty(EdgePropertyName.MaxLength, maxLength.Value);
          }

          break;
        }

      case TypeDefinition.Tags.TypeCode:
        {
          // The length of a Code type is a plain int rather than an option, so a Code edge carries
          // MaxLength in every case.
          int maxLength = ((TypeDefinition.TypeCode)elementType).Item1;
          @this.WriteProperty(EdgePropertyName.MaxLength, maxLength);
          break;
        }

      case TypeDefinition.Tags.TypeTemporaryRecord:
        // Only temporary records are marked. Other record kinds get no Temporary property at all,
        // rather than false.
        @this.WriteProperty(EdgePropertyName.Temporary, true);
        break;
    }

    @this.StopWriteEdge();
  }

  public static long WriteProcedureNode(ICodeGraphWriter @this, Identifier id, ProcedureScope ps)
  {
    @this.StartWriteNode(NodeLabel.Procedure);
    @this.WriteProperty(NodePropertyName.Name, id.Name);
    // The access modifier is written only for scopes that name one. A global procedure has no
    // AccessModifier property at all, rather than a "global" value.
    if (!ps.IsGlobal)
    {
      @this.WriteProperty(NodePropertyName.AccessModifier, NodePropertyValues.ProcedureAccessModifier.ToSemanticString(ps));
    }

    // LocalKey repeats the start index used for Position. Procedure and trigger nodes write
    // LocalKey; the other node helpers here do not.
    @this.WriteProperty(NodePropertyName.Position, id.Position.StartIndex);
    @this.WriteProperty(NodePropertyName.LocalKey, id.Position.StartIndex);
    return @this.StopWriteNode();
  }

  public static long WriteEventNode(ICodeGraphWriter @this, Identifier id)
  {
    @this.StartWriteNode(NodeLabel.Event);
    @this.WriteProperty(NodePropertyName.Name, id.Name);
    @this.WriteProperty(NodePropertyName.Position, id.Position.StartIndex);
    return @this.StopWriteNode();
  }

  public static long WriteTriggerNode(ICodeGraphWriter @this, Identifier id)
  {
    @this.StartWriteNode(NodeLabel.Trigger);
    @this.WriteProperty(NodePropertyName.Name, id.Name);
    @this.WriteProperty(NodePropertyName.Position, id.Position.StartIndex);
    @this.WriteProperty(NodePropertyName.LocalKey, id.Position.StartIndex);
    return @this.StopWriteNode();
  }

  public static long WriteAnnotationNode(ICodeGraphWriter @this, Identifier id)
  {
    @this.StartWriteNode(NodeLabel.Annotation);
    @this.WriteProperty(NodePropertyName.Name, id.Name);
    @this.WriteProperty(NodePropertyName.Position, id.Position.StartIndex);
    return @this.StopWriteNode();
  }

  /// <summary>
  /// The node label is derived from objectType by ToNodeLabel. no is a struct FSharpValueOption, so
  /// it is tested with IsSome rather than compared with null.
  /// </summary>
  public static long WriteObjectNode(ICodeGraphWriter @this, ObjectType objectType, string name, FSharpValueOption<int> no)
  {
    @this.StartWriteNode(ALSyntaxExtensions.ToNodeLabel(objectType));
    @this.WriteProperty(NodePropertyName.Name, name);
    if (no.IsSome)
    {
      @this.WriteProperty(NodePropertyName.No, no.Value);
    }

    return @this.StopWriteNode();
  }

  public static long WriteVariableNode(ICodeGraphWriter @this, Identifier id, VariableScope scope)
  {
    @this.StartWriteNode(NodeLabel.Variable);
    @this.WriteProperty(NodePropertyName.Name, id.Name);
    // The && short-circuits, so the cast to Global is reached only when IsLocal is false. A global
    // variable with a non-null Item gets "protected". Local variables, and global ones whose Item
    // is null, get no AccessModifier property.
    if (!scope.IsLocal && ((VariableScope.Global)scope).Item != null)
    {
      @this.WriteProperty(NodePropertyName.AccessModifier, "protected");
    }

    @this.WriteProperty(NodePropertyName.Position, id.Position.StartIndex);
    return @this.StopWriteNode();
  }

  public static long WriteReturnVariableNode(ICodeGraphWriter @this, Identifier id)
  {
    @this.StartWriteNode(NodeLabel.ReturnVariable);
    @this.WriteProperty(NodePropertyName.Name, id.Name);
    @this.WriteProperty(NodePropertyName.Position, id.Position.StartIndex);
    return @this.StopWriteNode();
  }

  public static long WriteParameterNode(ICodeGraphWriter @this, Identifier id, ParameterEvaluation pe)
  {
    @this.StartWriteNode(NodeLabel.Parameter);
    @this.WriteProperty(NodePropertyName.Name, id.Name);
    // Only parameters that are not by-value get IsVar = true. By-value parameters carry no IsVar
    // property.
    if (!pe.IsByValue)
    {
      @this.WriteProperty(NodePropertyName.IsVar, true);
    }

    @this.WriteProperty(NodePropertyName.Position, id.Position.StartIndex);
    return @this.StopWriteNode();
  }

  /// <summary>
  /// Unlike WriteFieldGroupNode, the field number here is required and is written every time.
  /// </summary>
  public static long WriteFieldNode(ICodeGraphWriter @this, Identifier id, int no)
  {
    @this.StartWriteNode(NodeLabel.Field);
    @this.WriteProperty(NodePropertyName.Name, id.Name);
    @this.WriteProperty(NodePropertyName.Position, id.Position.StartIndex);
    @this.WriteProperty(NodePropertyName.No, no);
    return @this.StopWriteNode();
  }

  /// <summary>
  /// Enabled is written for both true and false, so every key node carries it.
  /// </summary>
  public static long WriteKeyNode(ICodeGraphWriter @this, Identifier id, bool enabled)
  {
    @this.StartWriteNode(NodeLabel.Key);
    @this.WriteProperty(NodePropertyName.Name, id.Name);
    @this.WriteProperty(NodePropertyName.Position, id.Position.StartIndex);
    @this.WriteProperty(NodePropertyName.Enabled, enabled);
    return @this.StopWriteNode();
  }

  public static long WriteFieldGroupNode(ICodeGraphWriter @this, Identifier id, FSharpOption<int> no)
  {
    @this.StartWriteNode(NodeLabel.FieldGroup);
    @this.WriteProperty(NodePropertyName.Name, id.Name);
    @this.WriteProperty(NodePropertyName.Position, id.Position.StartIndex);
    // The group number is optional, so a field group without one has no No property.
    if (no != null)
    {
      @this.WriteProperty(NodePropertyName.No, no.Value);
    }

    return @this.StopWriteNode();
  }

  /// <summary>
  /// Type holds the name of the typ identifier, not a node reference. The system part control
  /// variant below is identical apart from its label.
  /// </summary>
  public static long WriteChartPartControlNode(ICodeGraphWriter @this, Identifier id, Identifier typ)
  {
    @this.StartWriteNode(NodeLabel.ChartPartControl);
    @this.WriteProperty(NodePropertyName.Name, id.Name);
    @this.WriteProperty(NodePropertyName.Position, id.Position.StartIndex);
    @this.WriteProperty(NodePropertyName.Type, typ.Name);
    return @this.StopWriteNode();
  }

  public static long WriteSystemPartControlNode(ICodeGraphWriter @this, Identifier id, Identifier typ)
  {
    @this.StartWriteNode(NodeLabel.SystemPartControl);
    @this.WriteProperty(NodePropertyName.Name, id.Name);
    @this.WriteProperty(NodePropertyName.Position, id.Position.StartIndex);
    @this.WriteProperty(NodePropertyName.Type, typ.Name);
    return @this.StopWriteNode();
  }

  /// <summary>
  /// The move, modify and add nodes for controls and actions carry no Name, only the Position of
  /// id. The Move and Add variants also store the placement as text from
  /// Positioning.ToSemanticString.
  /// </summary>
  public static long WriteMoveControlNode(ICodeGraphWriter @this, Positioning psng, Identifier id)
  {
    @this.StartWriteNode(NodeLabel.MoveControl);
    @this.WriteProperty(NodePropertyName.Positioning, NodePropertyValues.Positioning.ToSemanticString(psng));
    @this.WriteProperty(NodePropertyName.Position, id.Position.StartIndex);
    return @this.StopWriteNode();
  }

  public static long WriteModifyControlNode(ICodeGraphWriter @this, Identifier id)
  {
    @this.StartWriteNode(NodeLabel.ModifyControl);
    @this.WriteProperty(NodePropertyName.Position, id.Position.StartIndex);
    return @this.StopWriteNode();
  }

  public static long WriteAddControlsNode(ICodeGraphWriter @this, Identifier id)
  {
    @this.StartWriteNode(NodeLabel.AddControls);
    @this.WriteProperty(NodePropertyName.Position, id.Position.StartIndex);
    return @this.StopWriteNode();
  }

  public static long WriteMoveActionNode(ICodeGraphWriter @this, Positioning psng, Identifier id)
  {
    @this.StartWriteNode(NodeLabel.MoveAction);
    @this.WriteProperty(NodePropertyName.Positioning, NodePropertyValues.Positioning.ToSemanticString(psng));
    @this.WriteProperty(NodePropertyName.Position, id.Position.StartIndex);
    return @this.StopWriteNode();
  }

  public static long WriteAddActionsNode(ICodeGraphWriter @this, Positioning psng, Identifier id)
  {
    @this.StartWriteNode(NodeLabel.AddActions);
    @this.WriteProperty(NodePropertyName.Positioning, NodePropertyValues.Positioning.ToSemanticString(psng));
    @this.WriteProperty(NodePropertyName.Position, id.Position.StartIndex);
    return @this.StopWriteNode();
  }

  public static long WriteModifyActionNode(ICodeGraphWriter @this, Identifier id)
  {
    @this.StartWriteNode(NodeLabel.ModifyAction);
    @this.WriteProperty(NodePropertyName.Position, id.Position.StartIndex);
    return @this.StopWriteNode();
  }

  /// <summary>
  /// A named view takes its Name and Position from idOpt. An unnamed one falls back to the position
  /// of keywordId, so the node always has a Position. WriteMoveViewNode follows the same pattern.
  /// </summary>
  public static long WriteAddViewsNode(ICodeGraphWriter @this, Positioning psng, FSharpOption<Identifier> idOpt, Identifier keywordId)
  {
    @this.StartWriteNode(NodeLabel.AddViews);
    if (idOpt != null)
    {
      @this.WriteProperty(NodePropertyName.Name, idOpt.Value.Name);
      @this.WriteProperty(NodePropertyName.Position, idOpt.Value.Position.StartIndex);
    }
    else
    {
      @this.WriteProperty(NodePropertyName.Position, keywordId.Position.StartIndex);
    }

    @this.WriteProperty(NodePropertyName.Positioning, NodePropertyValues.Positioning.ToSemanticString(psng));
    return @this.StopWriteNode();
  }

  public static long WriteMoveViewNode(ICodeGraphWriter @this, Positioning psng, FSharpOption<Identifier> idOpt, Identifier keywordId)
  {
    @this.StartWriteNode(NodeLabel.MoveView);
    if (idOpt != null)
    {
      @this.WriteProperty(NodePropertyName.Name, idOpt.Value.Name);
      @this.WriteProperty(NodePropertyName.Position, idOpt.Value.Position.StartIndex);
    }
    else
    {
      @this.WriteProperty(NodePropertyName.Position, keywordId.Position.StartIndex);
    }

    @this.WriteProperty(NodePropertyName.Positioning, NodePropertyValues.Positioning.ToSemanticString(psng));
    return @this.StopWriteNode();
  }

  public static long WriteModifyViewNode(ICodeGraphWriter @this, Identifier id)
  {
    @this.StartWriteNode(NodeLabel.ModifyView);
    @this.WriteProperty(NodePropertyName.Position, id.Position.StartIndex);
    return @this.StopWriteNode();
  }

  public static long WriteReportRenderingNode(ICodeGraphWriter @this, Identifier id, FSharpValueOption<string> str, FSharpOption<LabelAttributes> attrsOpt)
  {
    @this.StartWriteNode(NodeLabel.ReportRendering);
    @this.WriteProperty(NodePropertyName.Name, id.Name);
    @this.WriteProperty(NodePropertyName.Position, id.Position.StartIndex);
    // str is a struct value option, so StringValue is written only when IsSome is true.
    if (str.IsSome)
    {
      @this.WriteProperty(NodePropertyName.StringValue, str.Value);
    }

    // Label attributes must be written while the node is still open, so this call has to come
    // before StopWriteNode.
    WriteLabelAttributes(@this, attrsOpt);
    return @this.StopWriteNode();
  }

  public static long WriteEnumValueNode(ICodeGraphWriter @this, Identifier id, int value)
  {
    @this.StartWriteNode(NodeLabel.EnumValue);
    @this.WriteProperty(NodePropertyName.Name, id.Name);
    @this.WriteProperty(NodePropertyName.Position, id.Position.StartIndex);
    @this.WriteProperty(NodePropertyName.IntegerValue, value);
    return @this.StopWriteNode();
  }

  public static long WriteDotNetTypeNode(ICodeGraphWriter @this, Identifier id, FSharpOption<Identifier> alias)
  {
    @this.StartWriteNode(NodeLabel.DotNetType);
    @this.WriteProperty(NodePropertyName.Name, id.Name);
    @this.WriteProperty(NodePropertyName.Position, id.Position.StartIndex);
    // Only the alias name is stored, not its position.
    if (alias != null)
    {
      @this.WriteProperty(NodePropertyName.Alias, alias.Value.Name);
    }

    return @this.StopWriteNode();
  }

  /// <summary>
  /// Writes a node with just Name and Position under a label chosen by the caller.
  /// </summary>
  internal static long WriteLabeledIdentifierNode(ICodeGraphWriter @this, Identifier id, NodeLabel label)
  {
    @this.StartWriteNode(label);
    @this.WriteProperty(NodePropertyName.Name, id.Name);
    @this.WriteProperty(NodePropertyName.Position, id.Position.StartIndex);
    return @this.StopWriteNode();
  }

  public static long WriteOptionIdentifierNode(ICodeGraphWriter @this, FSharpOption<Identifier> idOpt)
  {
    // None still produces a node, labelled OptionEmpty and with no properties, so the caller
    // receives a node id in both cases.
    if (idOpt != null)
    {
      Identifier id = idOpt.Value;
      @this.StartWriteNode(NodeLabel.OptionIdentifier);
      @this.WriteProperty(NodePropertyName.Name, id.Name);
      @this.WriteProperty(NodePropertyName.Position, id.Position.StartIndex);
      return @this.StopWriteNode();
    }

    @this.StartWriteNode(NodeLabel.OptionEmpty);
    return @this.StopWriteNode();
  }

  /// <summary>
  /// Takes its label from DispatchNodeLabel for any manipulation passed in, not only Rename, and
  /// links the new node from owner.
  /// </summary>
  public static long WriteRenameDispatchNode(ICodeGraphWriter @this, TableManipulation manipulation, ThreeValuedLogic runTrigger, long owner) =>
    WriteDispatcherNode(@this, DispatchNodeLabel(manipulation, runTrigger), owner);

  /// <summary>The label of the dispatch node of a table manipulation that runs the table's trigger, skips it, or may do either.</summary>
  public static NodeLabel DispatchNodeLabel(TableManipulation manipulation, ThreeValuedLogic runTrigger)
  {
    NodeLabel label;
    switch (manipulation)
    {
      case TableManipulation.Insert:
        // Insert, Modify and Delete each map True to the True label and False to the False label.
        // Any other tag maps to the Maybe label, so Insert with False gives InsertFalseDispatch.
        label = runTrigger.Tag switch
        {
          ThreeValuedLogic.Tags.True => NodeLabel.InsertTrueDispatch,
          ThreeValuedLogic.Tags.False => NodeLabel.InsertFalseDispatch,
          _ => NodeLabel.InsertMaybeDispatch,
        };
        break;
      case TableManipulation.Modify:
        label = runTrigger.Tag switch
        {
          ThreeValuedLogic.Tags.True => NodeLabel.ModifyTrueDispatch,
          ThreeValuedLogic.Tags.False => NodeLabel.ModifyFalseDispatch,
          _ => NodeLabel.ModifyMaybeDispatch,
        };
        break;
      case TableManipulation.Delete:
        label = runTrigger.Tag switch
        {
          ThreeValuedLogic.Tags.True => NodeLabel.DeleteTrueDispatch,
          ThreeValuedLogic.Tags.False => NodeLabel.DeleteFalseDispatch,
          _ => NodeLabel.DeleteMaybeDispatch,
        };
        break;
      // Rename has only one label. Any runTrigger that is not True throws here, so no False or
      // Maybe rename dispatch exists.
      case TableManipulation.Rename:
        if (!runTrigger.IsTrue)
        {
          throw new Exception("Rename dispatch not intended for this method");
        }

        label = NodeLabel.RenameDispatch;
        break;
      default:
        // Any manipulation outside the four handled cases throws instead of picking a label.
        throw new Exception($"Unexpected discriminator: {manipulation}");
    }
    return label;
  }

  /// <summary>
  /// A dispatch node has no properties; after it is closed it is linked from its owner by a
  /// Dispatcher edge.
  /// </summary>
  internal static long WriteDispatcherNode(ICodeGraphWriter @this, NodeLabel label, long owner)
  {
    @this.StartWriteNode(label);
    // The node has to be closed before the edge is opened, because the edge needs the id that only
    // StopWriteNode returns.
    long nodeId = @this.StopWriteNode();
    @this.StartWriteEdge(owner, EdgeLabel.Dispatcher, nodeId);
    @this.StopWriteEdge();
    return nodeId;
  }

  /// <summary>
  /// Writes the label attributes that are present on the open node.
  /// </summary>
  internal static void WriteLabelAttributes(ICodeGraphWriter @this, FSharpOption<LabelAttributes> attributesOpt)
  {
    // When the option is None nothing is written. Otherwise Locked, Comment and MaxLength are each
    // written only if that attribute is set, in this fixed order.
    if (attributesOpt == null)
      return;
    LabelAttributes attributes = attributesOpt.Value;
    if (attributes.Locked != null)
      @this.WriteProperty(NodePropertyName.Locked, attributes.Locked.Value);
    if (attributes.Comment != null)
      @this.WriteProperty(NodePropertyName.Comment, attributes.Comment.Value);
    if (attributes.MaxLength != null)
      @this.WriteProperty(NodePropertyName.MaxLength, attributes.MaxLength.Value);
  }

  public static long WriteEventDispatchNode(ICodeGraphWriter @this, TableManipulation manipulation, EventPublisherTiming timing, long owner)
  {
    NodeLabel nodeLabel;
    switch (manipulation)
    {
      case TableManipulation.Insert:
        // Only timing.IsAfter is tested, so any timing that is not After selects the Before label.
        // Unlike DispatchNodeLabel, Rename is accepted here with either timing.
        nodeLabel = timing.IsAfter ? NodeLabel.OnAfterInsertEventDispatch : NodeLabel.OnBeforeInsertEventDispatch;
        break;
      case TableManipulation.Modify:
        nodeLabel = timing.IsAfter ? NodeLabel.OnAfterModifyEventDispatch : NodeLabel.OnBeforeModifyEventDispatch;
        break;
      case TableManipulation.Delete:
        nodeLabel = timing.IsAfter ? NodeLabel.OnAfterDeleteEventDispatch : NodeLabel.OnBeforeDeleteEventDispatch;
        break;
      case TableManipulation.Rename:
        nodeLabel = timing.IsAfter ? NodeLabel.OnAfterRenameEventDispatch : NodeLabel.OnBeforeRenameEventDispatch;
        break;
      default:
        // The message includes both inputs, but only an unknown manipulation reaches this line.
        throw new Exception($"Unexpected input: {manipulation} {timing}");
    }

    return WriteDispatcherNode(@this, nodeLabel, owner);
  }

  public static long WritePropertyNode(ICodeGraphWriter @this, Identifier id)
  {
    @this.StartWriteNode(NodeLabel.Property);
    @this.WriteProperty(NodePropertyName.Name, id.Name);
    @this.WriteProperty(NodePropertyName.Position, id.Position.StartIndex);
    return @this.StopWriteNode();
  }

  public static long WriteTrimmedStringPropertyNode(ICodeGraphWriter @this, Identifier id, string value)
  {
    @this.StartWriteNode(NodeLabel.Property);
    @this.WriteProperty(NodePropertyName.Name, id.Name);
    // Trim('\'') removes every leading and trailing single quote, not just one pair. For example,
    // "'It''s'" becomes "It''s" and "''" becomes an empty string. Quotes inside the text are kept.
    @this.WriteProperty(NodePropertyName.StringValue, value.Trim('\''));
    @this.WriteProperty(NodePropertyName.Position, id.Position.StartIndex);
    return @this.StopWriteNode();
  }

  public static long WriteQuotedStringPropertyNode(ICodeGraphWriter @this, Identifier id, string value)
  {
    @this.StartWriteNode(NodeLabel.Property);
    @this.WriteProperty(NodePropertyName.Name, id.Name);
    // Writes exactly what WriteTrimmedStringPropertyNode writes: Name, then the quote-trimmed
    // StringValue, then Position.
    @this.WriteProperty(NodePropertyName.StringValue, value.Trim('\''));
    @this.WriteProperty(NodePropertyName.Position, id.Position.StartIndex);
    return @this.StopWriteNode();
  }

  public static long WriteListPropertyNode(ICodeGraphWriter @this, Identifier id, FSharpList<string> value)
  {
    @this.StartWriteNode(NodeLabel.Property);
    @this.WriteProperty(NodePropertyName.Name, id.Name);
    @this.WriteProperty(NodePropertyName.StringValue, "...");
    @this.WriteProperty(NodePropertyName.Position, id.Position.StartIndex);
    return @this.StopWriteNode();
  }

  /// <summary>
  /// Combines the quote-trimmed string property with optional label attributes, which are written
  /// while the node is open.
  /// </summary>
  public static long WriteAttributedPropertyNode(ICodeGraphWriter @this, Identifier id, string value, FSharpOption<LabelAttributes> attributesOpt)
  {
    @this.StartWriteNode(NodeLabel.Property);
    @this.WriteProperty(NodePropertyName.Name, id.Name);
    @this.WriteProperty(NodePropertyName.StringValue, value.Trim('\''));
    @this.WriteProperty(NodePropertyName.Position, id.Position.StartIndex);
    WriteLabelAttributes(@this, attributesOpt);
    return @this.StopWriteNode();
  }

  /// <summary>
  /// Integer and boolean property nodes differ from the string ones only in storing the value under
  /// IntegerValue or BooleanValue.
  /// </summary>
  public static long WriteIntegerPropertyNode(ICodeGraphWriter @this, Identifier id, int value)
  {
    @this.StartWriteNode(NodeLabel.Property);
    @this.WriteProperty(NodePropertyName.Name, id.Name);
    @this.WriteProperty(NodePropertyName.IntegerValue, value);
    @this.WriteProperty(NodePropertyName.Position, id.Position.StartIndex);
    return @this.StopWriteNode();
  }

  public static long WriteBooleanPropertyNode(ICodeGraphWriter @this, Identifier id, bool value)
  {
    @this.StartWriteNode(NodeLabel.Property);
    @this.WriteProperty(NodePropertyName.Name, id.Name);
    @this.WriteProperty(NodePropertyName.BooleanValue, value);
    @this.WriteProperty(NodePropertyName.Position, id.Position.StartIndex);
    return @this.StopWriteNode();
  }

  public static long WriteLanguageTextNode(ICodeGraphWriter @this, IdentifierEqualsString ies)
  {
    @this.StartWriteNode(NodeLabel.LanguageText);
    FSharpOption<Identifier> identifier = ies.Identifier;
    // The identifier is optional, so a language text may have no Name or Position. Its String is
    // written in every case.
    if (identifier != null)
    {
      Identifier id = identifier.Value;
      @this.WriteProperty(NodePropertyName.Name, id.Name);
      @this.WriteProperty(NodePropertyName.Position, id.Position.StartIndex);
    }

    @this.WriteProperty(NodePropertyName.StringValue, ies.String);
    return @this.StopWriteNode();
  }

  public static long WriteConditionFieldNode(ICodeGraphWriter @this, FSharpOption<FieldFilterExpressionExtra> extraOpt)
  {
    @this.StartWriteNode(NodeLabel.ConditionExpressionField);
    if (extraOpt != null)
    {
      bool upperLimit = extraOpt.Value.UpperLimit;
      bool filter = extraOpt.Value.Filter;
      // Each flag is written only when true. A false flag, or a missing extraOpt, leaves the
      // property absent.
      if (upperLimit)
      {
        @this.WriteProperty(NodePropertyName.UpperLimit, true);
      }

      if (filter)
      {
        @this.WriteProperty(NodePropertyName.Filter, true);
      }
    }

    return @this.StopWriteNode();
  }

  public static long WriteViewExpressionNode(ICodeGraphWriter @this, FSharpOption<SortDirection> sd)
  {
    @this.StartWriteNode(NodeLabel.ViewExpression);
    if (sd != null)
    {
      // IsDescending gives "descending". Any other direction is written as "ascending". The view
      // expression's direction is optional, while WriteOrderByExpressionNode below requires one.
      @this.WriteProperty(NodePropertyName.SortDirection, sd.Value.IsDescending ? "descending" : "ascending");
    }

    return @this.StopWriteNode();
  }

  public static long WriteOrderByExpressionNode(ICodeGraphWriter @this, SortDirection sd)
  {
    @this.StartWriteNode(NodeLabel.OrderByExpression);
    @this.WriteProperty(NodePropertyName.SortDirection, sd.IsDescending ? "descending" : "ascending");
    return @this.StopWriteNode();
  }

  public static long WritePermissionNode(ICodeGraphWriter @this, PermissionInfo pi)
  {
    @this.StartWriteNode(NodeLabel.Permission);
    // Stores the object name under ObjectName, and Permissions exactly as given in pi.
    @this.WriteProperty(NodePropertyName.ObjectName, pi.Identifier.Name);
    @this.WriteProperty(NodePropertyName.Permissions, pi.Permissions);
    return @this.StopWriteNode();
  }

  /// <summary>
  /// Numbers a run of edges that share one source and one label. SeqNo starts at 1 and goes up
  /// after each edge, so three WriteEdgeTo calls give edges with SeqNo 1, 2 and 3. Because this is
  /// a mutable struct, each copy has its own SeqNo. Callers must keep calling through the same
  /// variable; calling through a copy restarts from the copied number.
  /// </summary>
  [global::System.Serializable]
  public struct SequenceWriter : IEquatable<SequenceWriter>, global::System.Collections.IStructuralEquatable
  {
    internal readonly long sourceId;

    internal readonly EdgeLabel label;

    internal readonly ICodeGraphWriter graphWriter;

    /// <summary>
    /// The number the next WriteEdgeTo will write. It is public and writable, so a caller can reset
    /// or skip numbers.
    /// </summary>
    public int SeqNo;

    public readonly long SourceId
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return sourceId;
      }
    }

    public readonly EdgeLabel Label
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return label;
      }
    }

    public readonly ICodeGraphWriter GraphWriter
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return graphWriter;
      }
    }

    /// <summary>
    /// Folds SeqNo, the writer, the label and sourceId into the hash one at a time, mixing in the
    /// previous hash with shifts at each step. The long sourceId is reduced to an int by XOR of its
    /// upper and lower halves. SeqNo is part of the hash, so the hash changes after every
    /// WriteEdgeTo.
    /// </summary>
    public int GetHashCode(global::System.Collections.IEqualityComparer comp)
    {
      int hash = 0;
      hash = -1640531527 + (SeqNo + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<ICodeGraphWriter>(comp, graphWriter) + ((hash << 6) + (hash >> 2)));
      hash = -1640531527 + ((int)label + ((hash << 6) + (hash >> 2)));
      return -1640531527 + (((int)sourceId ^ (int)(sourceId >> 32)) + ((hash << 6) + (hash >> 2)));
    }

    public override int GetHashCode()
    {
      return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(SequenceWriter obj, global::System.Collections.IEqualityComparer comp)
    {
      // Two writers are equal only when source, label and writer match and they are at the same
      // SeqNo. A writer is therefore no longer equal to its earlier copy once it has written an
      // edge.
      if (sourceId == obj.sourceId && label == obj.label && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<ICodeGraphWriter>(comp, graphWriter, obj.graphWriter))
      {
        return SeqNo == obj.SeqNo;
      }

      return false;
    }

    public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
    {
      // Any object that is not a SequenceWriter, including null, compares unequal.
      if (obj is SequenceWriter other)
      {
        return Equals(other, comp);
      }

      return false;
    }

    public SequenceWriter(long sourceId, EdgeLabel label, ICodeGraphWriter graphWriter)
    {
      this.sourceId = sourceId;
      this.label = label;
      this.graphWriter = graphWriter;
      // Numbering starts at 1, so the first edge written carries SeqNo 1.
      SeqNo = 1;
    }

    public void WriteEdgeTo(long targetId)
    {
      graphWriter.StartWriteEdge(sourceId, label, targetId);
      // The current number is written on the edge before it is closed, and incremented only after
      // StopWriteEdge.
      graphWriter.WriteProperty(EdgePropertyName.SeqNo, SeqNo);
      graphWriter.StopWriteEdge();
      SeqNo++;
    }

    public bool Equals(SequenceWriter obj)
    {
      // This overload is the same as the comparer version above, except that the two writers are
      // compared with F#'s default ER equality instead of a supplied comparer.
      if (sourceId == obj.sourceId && label == obj.label && global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<ICodeGraphWriter>(graphWriter, obj.graphWriter))
      {
        return SeqNo == obj.SeqNo;
      }

      return false;
    }

    public override bool Equals(object obj)
    {
      if (obj is SequenceWriter other)
      {
        return Equals(other);
      }

      return false;
    }
  }
}
