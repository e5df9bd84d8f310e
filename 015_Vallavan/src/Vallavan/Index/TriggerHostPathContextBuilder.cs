/*
 * Builds a syntax folder that carries a TriggerHostPath down the tree as it walks a parsed object,
 * so that actions, controls, table fields, sections, data items and XML port elements each get a
 * path showing where they sit. create allocates shared mutable state: level maps, an id map for
 * form controls, two container refs and per-parent name counters. It hands that state to step
 * closures placed in chosen slots of the SyntaxFolder, and every other slot takes the identity
 * builder's callback. Level-based steps pick a parent by looking up the nearest shallower entry
 * recorded so far, then record themselves at their own level. Reset steps tied to page, report,
 * request page, form controls and XML port nodes empty that state. Small helpers trim names,
 * choose subtype properties, give section types a fixed casing and map XML port node and source
 * types to step kinds.
 */
namespace Vallavan.Index
{
    [global::Microsoft.FSharp.Core.RequireQualifiedAccess]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static partial class TriggerHostPathContextBuilder
    {
    /// <summary>
    /// Returns the trimmed text of the Name property that __nf4fa50e693c63775a186101f finds in
    /// props, but only when that property is the string case (tag 3) and holds non-blank text. A
    /// missing property, any other property case, or text such as "   " gives None. Example: a Name
    /// of "  Post Invoice " yields Some "Post Invoice". ActionStep, FormControlStep,
    /// PageControlStep and SectionControlStep pass this result to ahe as the optional name.
    /// </summary>
    internal static global::Microsoft.FSharp.Core.FSharpOption<string> tryDeclaredName(global::Vallavan.Syntax.Property props)
    {
      global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Property> source = global::Vallavan.Syntax.Extensions.SyntaxExtensions.__nf4fa50e693c63775a186101f(props, "Name");
      if (source != null)
      {
        global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Property> value = source;
        if (value.Value.Tag == 3)
        {
          global::Vallavan.Syntax.Property.StringProperty stringProperty = ((global::Vallavan.Syntax.Property.StringProperty) value.Value);
          string v = stringProperty.Item2;
          // IsNullOrWhiteSpace rejects null, empty and all-space values together, so none of them
          // reaches Trim.
          if (!string.IsNullOrWhiteSpace(v))
          {
            v = stringProperty.Item2;
            return global::Microsoft.FSharp.Core.FSharpOption<string>.Some(v.Trim());
          }
        }
      }
      // Reached for no property, a non-string property or blank text alike, so callers cannot tell
      // these cases apart.
      return null;
    }

    /// <summary>
    /// Chooses the more specific type text. A string subtype property (tag 3) with non-blank text
    /// wins and is returned trimmed; otherwise typeName is returned trimmed. Example: typeName
    /// "Group" with subtype "Repeater " gives "Repeater", while no subtype or a whitespace-only
    /// subtype gives "Group". typeName must not be null, because Trim is called on it in the
    /// fallback.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] { 1, 1 })]
    internal static string typeOrSubtype(string typeName, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Property> subtype)
    {
      if (subtype != null)
      {
        global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Property> value = subtype;
        if (value.Value.Tag == 3)
        {
          global::Vallavan.Syntax.Property.StringProperty stringProperty = ((global::Vallavan.Syntax.Property.StringProperty) value.Value);
          string v = stringProperty.Item2;
          if (!string.IsNullOrWhiteSpace(v))
          {
            v = stringProperty.Item2;
            return v.Trim();
          }
        }
      }
      // The fallback trims here, so callers may pass the type name untrimmed.
      return typeName.Trim();
    }

    /// <summary>
    /// Matches the control types Container and Group after trimming and ignoring case. For these
    /// two, the ContainerType or GroupType property replaces the type when it holds non-blank text.
    /// Every other type is returned trimmed. Example: " container " with ContainerType
    /// "ContentArea" gives "ContentArea", and "Field" gives "Field". The untrimmed name goes to
    /// typeOrSubtype, which trims it in its own fallback.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] { 1, 1 })]
    internal static string pageControlType(string controlTypeName, global::Vallavan.Syntax.Property props)
    {
      // Invariant lower-casing keeps the match independent of the current culture. The
      // string.Equals calls below are then exact ordinal compares against lower-case literals.
      string typeInvariant = controlTypeName.Trim().ToLowerInvariant();
      if (string.Equals(typeInvariant, "container"))
      {
        return global::Vallavan.Index.TriggerHostPathContextBuilder.typeOrSubtype(controlTypeName, global::Vallavan.Syntax.Extensions.SyntaxExtensions.__nf4fa50e693c63775a186101f(props, "ContainerType"));
      }
      if (string.Equals(typeInvariant, "group"))
      {
        return global::Vallavan.Index.TriggerHostPathContextBuilder.typeOrSubtype(controlTypeName, global::Vallavan.Syntax.Extensions.SyntaxExtensions.__nf4fa50e693c63775a186101f(props, "GroupType"));
      }
      else
      {
        // Types other than the two with subtypes keep their own casing; only outer spaces are
        // removed.
        return controlTypeName.Trim();
      }
    }

    /// <summary>
    /// Works like pageControlType, but for action kinds. ActionContainer and ActionGroup, matched
    /// after trimming and ignoring case, take their ActionContainerType or ActionGroupType property
    /// when it holds non-blank text. Any other kind is returned trimmed. Example: "ActionGroup"
    /// with no ActionGroupType gives "ActionGroup", and " Action" gives "Action". ActionStep uses
    /// the result as the type of each action step.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] { 1, 1 })]
    internal static string actionType(string actionKind, global::Vallavan.Syntax.Property props)
    {
      string actionKindInvariant = actionKind.Trim().ToLowerInvariant();
      if (string.Equals(actionKindInvariant, "actioncontainer"))
      {
        return global::Vallavan.Index.TriggerHostPathContextBuilder.typeOrSubtype(actionKind, global::Vallavan.Syntax.Extensions.SyntaxExtensions.__nf4fa50e693c63775a186101f(props, "ActionContainerType"));
      }
      else if (string.Equals(actionKindInvariant, "actiongroup"))
      {
        return global::Vallavan.Index.TriggerHostPathContextBuilder.typeOrSubtype(actionKind, global::Vallavan.Syntax.Extensions.SyntaxExtensions.__nf4fa50e693c63775a186101f(props, "ActionGroupType"));
      }
      else
      {
        return actionKind.Trim();
      }
    }

    /// <summary>
    /// Gives section types a fixed casing, so "GROUPHEADER" and " groupheader" both become
    /// "GroupHeader". The eight known names are matched after trimming and lower-casing. Any other
    /// text is returned trimmed with its own casing kept. SectionStep passes the result as the name
    /// of a ReportOrXmlPortSection step, so known types written in different casings reach it as
    /// the same name.
    /// </summary>
    internal static string sectionTypeName(string sectionType)
    {
      string sectionTypeInvariant = sectionType.Trim().ToLowerInvariant();
      if (string.Equals(sectionTypeInvariant, "header"))
      {
        return "Header";
      }
      else if (string.Equals(sectionTypeInvariant, "body"))
      {
        return "Body";
      }
      else if (string.Equals(sectionTypeInvariant, "footer"))
      {
        return "Footer";
      }
      else if (string.Equals(sectionTypeInvariant, "groupheader"))
      {
        return "GroupHeader";
      }
      else if (string.Equals(sectionTypeInvariant, "groupfooter"))
      {
        return "GroupFooter";
      }
      else if (string.Equals(sectionTypeInvariant, "addinsection"))
      {
        return "AddInSection";
      }
      else if (string.Equals(sectionTypeInvariant, "transheader"))
      {
        return "TransHeader";
      }
      else if (string.Equals(sectionTypeInvariant, "transfooter"))
      {
        return "TransFooter";
      }
      else
      {
        // Unknown types keep their casing, so "Custom" and "custom" stay distinct here.
        return sectionType.Trim();
      }
    }

    /// <summary>
    /// Chooses an XML port step kind from the node type and the source type, both trimmed and
    /// compared without case. Element with table, text or field gives XmlElement, XmlElementText or
    /// XmlElementField. Attribute with text or field gives XmlElementAttribute or
    /// XmlElementAttributeField. Every other pair, such as attribute with table or an unknown node
    /// type, gives None, and XmlPortElementStep turns that into an Unaddressable step.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[] { 1, 1 })]
    internal static global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PrismPathStepKind> tryXmlPortStepKind(string nodeType, string sourceType)
    {
      // Both inputs must be non-null, since Trim is called on each before any comparison.
      string nodeTypeInvariant = nodeType.Trim().ToLowerInvariant();
      string sourceTypeInvariant = sourceType.Trim().ToLowerInvariant();
      if (string.Equals(nodeTypeInvariant, "element"))
      {
        if (string.Equals(sourceTypeInvariant, "table"))
        {
          return global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PrismPathStepKind> .Some(global::Vallavan.Syntax.PrismPathStepKind.XmlElement);
        }
        else if (string.Equals(sourceTypeInvariant, "text"))
        {
          return global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PrismPathStepKind> .Some(global::Vallavan.Syntax.PrismPathStepKind.XmlElementText);
        }
        else if (string.Equals(sourceTypeInvariant, "field"))
        {
          return global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PrismPathStepKind> .Some(global::Vallavan.Syntax.PrismPathStepKind.XmlElementField);
        }
      }
      else if (string.Equals(nodeTypeInvariant, "attribute"))
      {
        if (string.Equals(sourceTypeInvariant, "text"))
        {
          return global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PrismPathStepKind> .Some(global::Vallavan.Syntax.PrismPathStepKind.XmlElementAttribute);
        }
        else if (string.Equals(sourceTypeInvariant, "field"))
        {
          return global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PrismPathStepKind> .Some(global::Vallavan.Syntax.PrismPathStepKind.XmlElementAttributeField);
        }
      }
      // Reached for an element or attribute whose source type matched none of its branches, and
      // for any other node type.
      return null;
    }

    /// <summary>
    /// Reads an optional property as an integer. The int case (tag 5) is returned as is. The string
    /// case (tag 3) is parsed with NumberStyles.Integer under the invariant culture, which accepts
    /// surrounding whitespace and a leading sign. Example: " -3 " gives Some -3, while "1,000",
    /// "abc" or a value beyond the Int32 range gives None. A missing property or any other case
    /// also gives None. FormControlStep uses it for ParentControl and DataItemStep for
    /// DataItemIndent.
    /// </summary>
    internal static global::Microsoft.FSharp.Core.FSharpOption<int> tryInt(global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Property> property)
    {
      if (property != null)
      {
        global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Property> value = property;
        {
          // The int case is checked first; both checks read the same tag, so at most one branch
          // can match.
          bool isValueInt = value.Value.Tag == 5;
          if (isValueInt)
          {
            int value2 = ((global::Vallavan.Syntax.Property.IntProperty) value.Value).Item2;
            return global::Microsoft.FSharp.Core.FSharpOption<int> .Some(value2);
          }
        }
        {
          bool isValueString = value.Value.Tag == 3;
          if (isValueString)
          {
            string value3 = ((global::Vallavan.Syntax.Property.StringProperty) value.Value).Item2;
            var tmp = default(int);
            // TryParse returns false for bad text or overflow instead of throwing, so both end as
            // None.
            if (int.TryParse(value3, global::System.Globalization.NumberStyles.Integer, global::System.Globalization.CultureInfo.InvariantCulture, out tmp))
            {
              return global::Microsoft.FSharp.Core.FSharpOption<int> .Some(tmp);
            }
            else
            {
              return null;
            }
          }
        }
      }
      // Reached when there is no property or it is neither the int nor the string case.
      return null;
    }

    /// <summary>
    /// Follows the same rule as tryDeclaredName, but takes a property that has already been looked
    /// up. A non-blank string value is returned trimmed, and anything else gives None. DataItemStep
    /// and DataportDataItemStep use it for the DataItemVarName property.
    /// </summary>
    internal static global::Microsoft.FSharp.Core.FSharpOption<string> dataItemVarName(global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Property> property)
    {
      if (property != null)
      {
        global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Property> value = property;
        if (value.Value.Tag == 3)
        {
          global::Vallavan.Syntax.Property.StringProperty stringProperty = ((global::Vallavan.Syntax.Property.StringProperty) value.Value);
          string v = stringProperty.Item2;
          if (!string.IsNullOrWhiteSpace(v))
          {
            v = stringProperty.Item2;
            return global::Microsoft.FSharp.Core.FSharpOption<string>.Some(v.Trim());
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Builds a SyntaxFolder over TriggerHostPath in which most slots hold the identity builder's
    /// callbacks. Custom steps fill the slots for actions, the actions property, form and page
    /// controls, table fields, request forms and pages, sections and section controls, data items,
    /// data set items, XML port elements and data port data items. Reset steps fill the slots of
    /// enclosing nodes. Each call creates fresh state, so two folders never share level maps or
    /// name counters.
    /// </summary>
    public static global::Vallavan.Folder.ContextBuilder.SyntaxFolder<global::Vallavan.Index.TriggerHostPath> create()
    {
      // Each level map holds the latest path created at each nesting level. Level steps read
      // parents from it and then overwrite their own level.
      var actionsByLevel = new global::System.Collections.Generic.Dictionary<int, global::Vallavan.Index.TriggerHostPath>();
      var controlsByLevel = new global::System.Collections.Generic.Dictionary<int, global::Vallavan.Index.TriggerHostPath>();
      var dataItemsByLevel = new global::System.Collections.Generic.Dictionary<int, global::Vallavan.Index.TriggerHostPath>();
      var xmlElementsByLevel = new global::System.Collections.Generic.Dictionary<int, global::Vallavan.Index.TriggerHostPath>();
      // Form controls nest by an explicit ParentControl id rather than by level, so this map is
      // keyed by each control's order index.
      var formControlsById = new global::System.Collections.Generic.Dictionary<int, global::Vallavan.Index.TriggerHostPath>();
      // Two mutable refs shared by several closures. One holds the node made for the latest
      // actions property, the other the path at which page controls began. Both start as None, and
      // PageReset and RequestPageStep set them back to None.
      var currentActionsContainer = new global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Index.TriggerHostPath>>((global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Index.TriggerHostPath>) null);
      var pageControlRoot = new global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Index.TriggerHostPath>>((global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Index.TriggerHostPath>) null);
      // Per-parent name counters, passed to the steps that call ahe and ahf. Keys use reference
      // identity, so two parent paths equal in value but distinct as objects keep separate
      // counters. No reset step clears this map, so it grows for the life of the returned folder.
      var namesSeenByParent = new global::System.Collections.Generic.Dictionary<global::Vallavan.Index.TriggerHostPath, global::System.Collections.Generic.Dictionary<string, int>>(global::Microsoft.FSharp.Collections.HashIdentity.Reference<global::Vallavan.Index.TriggerHostPath>());

      // The constructor arguments are positional, so each step must stay in the slot of the node
      // type it accepts. The same state objects go to every step that reads or clears them: for
      // example, controlsByLevel goes to PageControlStep, PageReset and RequestPageStep.
      return new global::Vallavan.Folder.ContextBuilder.SyntaxFolder<global::Vallavan.Index.TriggerHostPath>(global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fObjectProperties, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fProperties, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fExpression, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fStatement, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fCase, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fCaseElse, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fVariableDeclaration, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fVariableDeclarations, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fParameterDeclaration, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fProcedureBody, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fProcedureHeader, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fProcedureDeclaration, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fEventHeader, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fEventDeclaration, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fCode, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fPermission, new global::Vallavan.Index.TriggerHostPathContextBuilder.ActionsPropertyStep(currentActionsContainer), new global::Vallavan.Index.TriggerHostPathContextBuilder.ActionStep(actionsByLevel, currentActionsContainer, namesSeenByParent), global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fMenuItem, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fCodeunitBody, new global::Vallavan.Index.TriggerHostPathContextBuilder.FormControlStep(formControlsById, namesSeenByParent), new global::Vallavan.Index.TriggerHostPathContextBuilder.FormControlsReset(formControlsById), global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fFormBody, new global::Vallavan.Index.TriggerHostPathContextBuilder.PageControlStep(controlsByLevel, pageControlRoot, namesSeenByParent), new global::Vallavan.Index.TriggerHostPathContextBuilder.PageControlsRoot(pageControlRoot), new global::Vallavan.Index.TriggerHostPathContextBuilder.PageReset(controlsByLevel, actionsByLevel, currentActionsContainer, pageControlRoot), global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fKey, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fKeys, global::Vallavan.Index.TriggerHostPathContextBuilder.TableFieldStep.Instance, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fFields, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fFieldGroup, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fFieldGroups, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fTableBody, global::Vallavan.Index.TriggerHostPathContextBuilder.RequestFormStep.Instance, new global::Vallavan.Index.TriggerHostPathContextBuilder.RequestPageStep(controlsByLevel, actionsByLevel, currentActionsContainer, pageControlRoot), new global::Vallavan.Index.TriggerHostPathContextBuilder.SectionControlStep(namesSeenByParent), global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fSectionControls, new global::Vallavan.Index.TriggerHostPathContextBuilder.SectionStep(namesSeenByParent), global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fSections, new global::Vallavan.Index.TriggerHostPathContextBuilder.DataItemStep(dataItemsByLevel), global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fDataItems, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fDataSet, global::Vallavan.Index.TriggerHostPathContextBuilder.DataSetItemStep.Instance, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fLabels, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fLabelItem, new global::Vallavan.Index.TriggerHostPathContextBuilder.ReportReset(dataItemsByLevel), global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fMenuNode, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fMenuNodes, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fMenuSuiteBody, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fElements, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fElement, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fXmlPortElements, new global::Vallavan.Index.TriggerHostPathContextBuilder.XmlPortElementStep(xmlElementsByLevel, namesSeenByParent), global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fXmlPortEvents, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fXmlPortEvent, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fDataportDataItems, global::Vallavan.Index.TriggerHostPathContextBuilder.DataportDataItemStep.Instance, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fDataportFields, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fDataportField, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fQueryBody, new global::Vallavan.Index.TriggerHostPathContextBuilder.XmlPortReset(xmlElementsByLevel), global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fDataportBody, global::Vallavan.Folder.ContextBuilder.IdentityContextBuilder<global::Vallavan.Index.TriggerHostPath>().fNavObject);
    }

    /// <summary>
    /// Counts how often a kind and name pair has been seen under one parent and returns the new
    /// count, starting at 1. The parent's counter table is created on first use with a
    /// case-insensitive comparer. Example: under one parent, Control "Amount", then Control
    /// "AMOUNT", then Action "Amount" give 1, 2 and 1, because the key includes the kind.
    /// </summary>
    internal static int nextOrdinal(global::System.Collections.Generic.Dictionary<global::Vallavan.Index.TriggerHostPath, global::System.Collections.Generic.Dictionary<string, int>> namesSeenByParent, global::Vallavan.Index.TriggerHostPath parent, global::Vallavan.Syntax.PrismPathStepKind kind, string name)
    {
      global::System.Collections.Generic.Dictionary<string, int> namesSeen;
      global::System.Collections.Generic.Dictionary<string, int> existing;
      if (namesSeenByParent.TryGetValue(parent, out existing))
      {
        namesSeen = existing;
      }
      else
      {
        var fresh = new global::System.Collections.Generic.Dictionary<string, int>(global::System.StringComparer.OrdinalIgnoreCase);
        // Registering the new table before counting means the first name under a new parent is
        // stored as well, not just reported.
        namesSeenByParent[parent] = fresh;
        namesSeen = fresh;
      }
      // The key is the kind's integer value, a colon, then the name: for example, "3:Amount" if
      // the kind's value were 3. Including the kind stops an action and a control with the same
      // name from sharing a counter.
      string key = global::Microsoft.FSharp.Core.PrintfModule.PrintFormatToStringThen<string>((global::Microsoft.FSharp.Core.PrintfFormat<string, global::Microsoft.FSharp.Core.Unit, string, string, global::System.Tuple<int, string>>) (new global::Microsoft.FSharp.Core.PrintfFormat<string, global::Microsoft.FSharp.Core.Unit, string, string, global::System.Tuple<int, string>>("%i%P():%s%P()", new object[]{((int) kind), name}, null)));
      int ordinal;
      int seen;
      if (namesSeen.TryGetValue(key, out seen))
      {
        // The OrdinalIgnoreCase comparer makes "amount" match an earlier "Amount" here.
        ordinal = seen + 1;
      }
      else
      {
        ordinal = 1;
      }
      // Stores the new count so that the next sibling with the same name gets one more.
      namesSeen[key] = ordinal;
      return ordinal;
    }

    /// <summary>
    /// Finds the nearest recorded path at level or any shallower level, scanning down one level at
    /// a time. It falls back to root when nothing is found down to 0, or when level starts below 0.
    /// Example: with byLevel holding only {0: A}, a request for level 2 checks 2, then 1, then 0
    /// and returns A; with an empty map it returns root. Callers pass the child's level minus one,
    /// so a level-1 item attaches to the latest level-0 item.
    /// </summary>
    internal static global::Vallavan.Index.TriggerHostPath parentAtLevel(global::System.Collections.Generic.Dictionary<int, global::Vallavan.Index.TriggerHostPath> byLevel, global::Vallavan.Index.TriggerHostPath root, int level)
    {
      while (true)
      {
        if (level < 0)
        {
          // A negative level, or a scan that passes 0 without a hit, ends at the caller's
          // container or current path.
          return root;
        }
        else
        {
          global::Vallavan.Index.TriggerHostPath candidate = null;
          if (byLevel.TryGetValue(level, out candidate))
          {
            return candidate;
          }
          else
          {
            // Stepping down instead of stopping lets an item whose direct parent level was skipped
            // still attach to the closest shallower item.
            level = level - 1;
          }
        }
      }
    }

    /// <summary>
    /// Climbs from path toward the root through its parent link (us) while the node's ur holds a
    /// value and that level, with None counted as 0, is at or above newLevel. It returns the first
    /// node that fails the test. A node whose ur is empty, or whose parent link is None, also ends
    /// the climb. Example: from a level-2 node whose parent is at level 1 and grandparent at level
    /// 0, newLevel 1 climbs past levels 2 and 1 and returns the level-0 node.
    /// </summary>
    internal static global::Vallavan.Index.TriggerHostPath parentForLevel(int newLevel, global::Vallavan.Index.TriggerHostPath path)
    {
      while (true)
      {
        global::Microsoft.FSharp.Core.FSharpValueOption<global::Microsoft.FSharp.Core.FSharpOption<int>> currentLevel = path.ur;
        global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Index.TriggerHostPath> parent = path.us;
        // Tag 1 is the ValueSome case. A ValueNone level stops the climb at the current node.
        if (currentLevel.Tag == 1)
        {
          if (parent != null)
          {
            global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Index.TriggerHostPath> value = parent;
            global::Microsoft.FSharp.Core.FSharpOption<int> opt = currentLevel.Item;
            int level;
            if (opt != null)
            {
              level = opt.Value;
            }
            else
            {
              level = 0;
            }
            // A level equal to newLevel also climbs, so a new item never becomes the child of a
            // sibling at its own level.
            if ((int) level >= newLevel)
            {
              path = value.Value;
            }
            else
            {
              break;
            }
          }
          else
          {
            break;
          }
        }
        else
        {
          break;
        }
      }
      return path;
    }


    /// <summary>
    /// When the folder passes a property of case 17 or 18, this step inserts a new node directly
    /// below the current path. It remembers that node in currentActionsContainer, so ActionStep
    /// hangs its top-level actions under it rather than under whatever path it is given. Any other
    /// property leaves both the path and the ref untouched.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ActionsPropertyStep : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Syntax.Property, global::Vallavan.Index.TriggerHostPath, global::Vallavan.Index.TriggerHostPath>
    {
      /// <summary>
      /// Shared with ActionStep, which reads it, and with PageReset and RequestPageStep, which
      /// clear it.
      /// </summary>
      public global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Index.TriggerHostPath>> currentActionsContainer;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ActionsPropertyStep(global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Index.TriggerHostPath>> currentActionsContainer)
      {
        this.currentActionsContainer = currentActionsContainer;
      }

      public override global::Vallavan.Index.TriggerHostPath Invoke(global::Vallavan.Syntax.Property property, global::Vallavan.Index.TriggerHostPath path)
      {
        switch (property.Tag)
        {
          case 17:
          case 18:
          {
            // The new node reuses path's uq and ur values and links back to path as its parent.
            // Names later counted under it are keyed on this exact object.
            global::Vallavan.Index.TriggerHostPath actionsNode = new global::Vallavan.Index.TriggerHostPath(path.uq, path.ur, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Index.TriggerHostPath>.Some(path));
            // Each new actions property replaces the previous container, so only the latest one is
            // used.
            currentActionsContainer.contents = global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Index.TriggerHostPath>.Some(actionsNode);
            return actionsNode;
          }
          default:
          {
            return path;
          }
        }
      }
    }


    /// <summary>
    /// Places each action by its level. Level 0 or no level attaches to the container: the latest
    /// actions node, or else the given path. Level n &gt; 0 attaches to the nearest action recorded
    /// at level n-1 or shallower. The child comes from ahe with kind Action, the declared Name,
    /// actionType's result and the action's order, and then becomes the latest action at its level.
    /// Example: levels 0, 1, 1, 2 put A under the container, B and C under A, and D under C.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ActionStep : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Syntax.Action, global::Vallavan.Index.TriggerHostPath, global::Vallavan.Index.TriggerHostPath>
    {
      /// <summary>
      /// Latest action path per level, cleared by PageReset and RequestPageStep.
      /// </summary>
      public global::System.Collections.Generic.Dictionary<int, global::Vallavan.Index.TriggerHostPath> actionsByLevel;
      /// <summary>
      /// Only read here; ActionsPropertyStep sets it.
      /// </summary>
      public global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Index.TriggerHostPath>> currentActionsContainer;
      /// <summary>
      /// Shared name counters, passed through to ahe.
      /// </summary>
      public global::System.Collections.Generic.Dictionary<global::Vallavan.Index.TriggerHostPath, global::System.Collections.Generic.Dictionary<string, int>> namesSeenByParent;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ActionStep(global::System.Collections.Generic.Dictionary<int, global::Vallavan.Index.TriggerHostPath> actionsByLevel, global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Index.TriggerHostPath>> currentActionsContainer, global::System.Collections.Generic.Dictionary<global::Vallavan.Index.TriggerHostPath, global::System.Collections.Generic.Dictionary<string, int>> namesSeenByParent)
      {
        this.actionsByLevel = actionsByLevel;
        this.currentActionsContainer = currentActionsContainer;
        this.namesSeenByParent = namesSeenByParent;
      }

      public override global::Vallavan.Index.TriggerHostPath Invoke(global::Vallavan.Syntax.Action action, global::Vallavan.Index.TriggerHostPath path)
      {
        // Only the Action case is placed. Any other case keeps the path unchanged and records
        // nothing.
        if (action is global::Vallavan.Syntax.Action.Action)
        {
          global::Vallavan.Syntax.Action.Action occurrence = ((global::Vallavan.Syntax.Action.Action) action);
          global::Vallavan.Syntax.Property props = occurrence.Item4;
          global::Microsoft.FSharp.Core.FSharpOption<int> level = occurrence.Item2;
          int actionOrder = occurrence.Item1;
          string actionKind = occurrence.Item3;
          global::Vallavan.Index.TriggerHostPath container;
          global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Index.TriggerHostPath> currentActionsContainer = this.currentActionsContainer.contents;
          global::Vallavan.Index.TriggerHostPath tmp;
          // If no actions node has been seen since the last reset, the given path serves as the
          // container.
          if (currentActionsContainer != null)
          {
            tmp = currentActionsContainer.Value;
          }
          else
          {
            tmp = path;
          }
          container = tmp;
          global::Vallavan.Index.TriggerHostPath parentPath;
          if (level != null)
          {
            global::Microsoft.FSharp.Core.FSharpOption<int> opt = level;
            if (opt.Value > 0)
            {
              int levelValue = opt.Value;
              // The container is the fallback root, so a level-2 action with no shallower action
              // recorded still lands under the container.
              parentPath = global::Vallavan.Index.TriggerHostPathContextBuilder.parentAtLevel(this.actionsByLevel, container, levelValue - 1);
            }
            else
            {
              parentPath = container;
            }
          }
          else
          {
            parentPath = container;
          }
          global::Vallavan.Index.TriggerHostPath childPath = global::Vallavan.Index.TriggerHostPathContextBuilder.ahe(this.namesSeenByParent, parentPath, global::Vallavan.Syntax.PrismPathStepKind.Action, global::Vallavan.Index.TriggerHostPathContextBuilder.tryDeclaredName(props), global::Vallavan.Index.TriggerHostPathContextBuilder.actionType(actionKind, props), actionOrder);
          // A missing level is recorded as level 0, matching how the action was placed. The next
          // action at the same level overwrites this entry.
          this.actionsByLevel[level != null ? level.Value : 0] = childPath;
          return childPath;
        }
        else
        {
          return path;
        }
      }
    }


    /// <summary>
    /// Places form controls by their ParentControl property rather than by level. When that
    /// property reads as an integer naming a control already in formControlsById, that control's
    /// path is the parent; otherwise the given path is. The child comes from ahe with kind Control,
    /// the declared Name, the trimmed type and the order index. It is then recorded under that
    /// order index, so later controls can name it as their parent. Example: a control with order 5
    /// lets a later control with ParentControl 5 attach below it.
    /// </summary>
    [global::System.Serializable]
    internal sealed class FormControlStep : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Syntax.FormControl, global::Vallavan.Index.TriggerHostPath, global::Vallavan.Index.TriggerHostPath>
    {
      /// <summary>
      /// Keyed by order index, not by level, and emptied by FormControlsReset.
      /// </summary>
      public global::System.Collections.Generic.Dictionary<int, global::Vallavan.Index.TriggerHostPath> formControlsById;
      /// <summary>
      /// Shared name counters, passed through to ahe.
      /// </summary>
      public global::System.Collections.Generic.Dictionary<global::Vallavan.Index.TriggerHostPath, global::System.Collections.Generic.Dictionary<string, int>> namesSeenByParent;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal FormControlStep(global::System.Collections.Generic.Dictionary<int, global::Vallavan.Index.TriggerHostPath> formControlsById, global::System.Collections.Generic.Dictionary<global::Vallavan.Index.TriggerHostPath, global::System.Collections.Generic.Dictionary<string, int>> namesSeenByParent)
      {
        this.formControlsById = formControlsById;
        this.namesSeenByParent = namesSeenByParent;
      }

      public override global::Vallavan.Index.TriggerHostPath Invoke(global::Vallavan.Syntax.FormControl control, global::Vallavan.Index.TriggerHostPath path)
      {
        if (control is global::Vallavan.Syntax.FormControl.FormControl)
        {
          global::Vallavan.Syntax.FormControl.FormControl occurrence = ((global::Vallavan.Syntax.FormControl.FormControl) control);
          global::Vallavan.Syntax.Property props = occurrence.Item2;
          int orderIndex = occurrence.Item1.Item1;
          string typeName = occurrence.Item1.Item2;
          global::Vallavan.Index.TriggerHostPath parentPath;
          // tryInt accepts both an int property and digits held in a string property.
          global::Microsoft.FSharp.Core.FSharpOption<int> parentControl = global::Vallavan.Index.TriggerHostPathContextBuilder.tryInt(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__nf4fa50e693c63775a186101f(props, "ParentControl"));
          if (parentControl != null)
          {
            global::Microsoft.FSharp.Core.FSharpOption<int> opt = parentControl;
            int key = opt.Value;
            global::Vallavan.Index.TriggerHostPath candidateParent;
            if (this.formControlsById.TryGetValue(key, out candidateParent))
            {
              parentPath = candidateParent;
            }
            else
            {
              // A ParentControl that names no control recorded so far, such as one listed later,
              // falls back to the given path.
              parentPath = path;
            }
          }
          else
          {
            parentPath = path;
          }
          global::Vallavan.Index.TriggerHostPath finalPath = global::Vallavan.Index.TriggerHostPathContextBuilder.ahe(this.namesSeenByParent, parentPath, global::Vallavan.Syntax.PrismPathStepKind.Control, global::Vallavan.Index.TriggerHostPathContextBuilder.tryDeclaredName(props), typeName.Trim(), orderIndex);
          // A later control with the same order index replaces this entry.
          this.formControlsById[orderIndex] = finalPath;
          return finalPath;
        }
        else
        {
          return path;
        }
      }
    }


    /// <summary>
    /// Empties the form control id map each time the folder passes a FormControls node, and returns
    /// the path unchanged. After it runs, ParentControl lookups only find controls recorded from
    /// then on.
    /// </summary>
    [global::System.Serializable]
    internal sealed class FormControlsReset : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Syntax.FormControls, global::Vallavan.Index.TriggerHostPath, global::Vallavan.Index.TriggerHostPath>
    {
      /// <summary>
      /// The same dictionary instance that FormControlStep fills.
      /// </summary>
      public global::System.Collections.Generic.Dictionary<int, global::Vallavan.Index.TriggerHostPath> formControlsById;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal FormControlsReset(global::System.Collections.Generic.Dictionary<int, global::Vallavan.Index.TriggerHostPath> formControlsById)
      {
        this.formControlsById = formControlsById;
      }

      public override global::Vallavan.Index.TriggerHostPath Invoke(global::Vallavan.Syntax.FormControls _arg2, global::Vallavan.Index.TriggerHostPath path)
      {
        this.formControlsById.Clear();
        return path;
      }
    }


    /// <summary>
    /// Places page controls by level, as ActionStep does for actions. Level 0 or no level attaches
    /// to the page control root recorded by PageControlsRoot, or to the given path if there is
    /// none. Level n &gt; 0 attaches to the nearest control recorded at level n-1 or shallower. The
    /// child comes from ahe with kind Control, the declared Name and pageControlType's result, so
    /// Container and Group controls carry their subtype. It then becomes the latest control at its
    /// level.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PageControlStep : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Syntax.PageControl, global::Vallavan.Index.TriggerHostPath, global::Vallavan.Index.TriggerHostPath>
    {
      /// <summary>
      /// Latest control path per level, cleared by PageReset and RequestPageStep.
      /// </summary>
      public global::System.Collections.Generic.Dictionary<int, global::Vallavan.Index.TriggerHostPath> controlsByLevel;
      /// <summary>
      /// Read here. PageControlsRoot sets it and the reset steps clear it.
      /// </summary>
      public global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Index.TriggerHostPath>> pageControlRoot;
      /// <summary>
      /// Shared name counters, passed through to ahe.
      /// </summary>
      public global::System.Collections.Generic.Dictionary<global::Vallavan.Index.TriggerHostPath, global::System.Collections.Generic.Dictionary<string, int>> namesSeenByParent;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal PageControlStep(global::System.Collections.Generic.Dictionary<int, global::Vallavan.Index.TriggerHostPath> controlsByLevel, global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Index.TriggerHostPath>> pageControlRoot, global::System.Collections.Generic.Dictionary<global::Vallavan.Index.TriggerHostPath, global::System.Collections.Generic.Dictionary<string, int>> namesSeenByParent)
      {
        this.controlsByLevel = controlsByLevel;
        this.pageControlRoot = pageControlRoot;
        this.namesSeenByParent = namesSeenByParent;
      }

      public override global::Vallavan.Index.TriggerHostPath Invoke(global::Vallavan.Syntax.PageControl control, global::Vallavan.Index.TriggerHostPath path)
      {
        if (control is global::Vallavan.Syntax.PageControl.PageControl)
        {
          global::Vallavan.Syntax.PageControl.PageControl occurrence = ((global::Vallavan.Syntax.PageControl.PageControl) control);
          global::Vallavan.Syntax.Property props = occurrence.Item2;
          global::Microsoft.FSharp.Core.FSharpOption<int> level = occurrence.Item1.Item2;
          int orderIndex = occurrence.Item1.Item1;
          string typeName = occurrence.Item1.Item3;
          global::Vallavan.Index.TriggerHostPath container;
          global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Index.TriggerHostPath> pageControlContainer = this.pageControlRoot.contents;
          global::Vallavan.Index.TriggerHostPath tmp;
          // Without a recorded root, a level-0 control attaches to whatever path the folder passes
          // in.
          if (pageControlContainer != null)
          {
            tmp = pageControlContainer.Value;
          }
          else
          {
            tmp = path;
          }
          container = tmp;
          global::Vallavan.Index.TriggerHostPath parentPath;
          if (level != null)
          {
            global::Microsoft.FSharp.Core.FSharpOption<int> opt = level;
            if (opt.Value > 0)
            {
              int levelValue = opt.Value;
              // Example: controls at levels 0, 1, 2, 1 put A under the root, B under A, C under B,
              // and D under A again, since slot 0 still holds A.
              parentPath = global::Vallavan.Index.TriggerHostPathContextBuilder.parentAtLevel(this.controlsByLevel, container, levelValue - 1);
            }
            else
            {
              parentPath = container;
            }
          }
          else
          {
            parentPath = container;
          }
          global::Vallavan.Index.TriggerHostPath childPath = global::Vallavan.Index.TriggerHostPathContextBuilder.ahe(this.namesSeenByParent, parentPath, global::Vallavan.Syntax.PrismPathStepKind.Control, global::Vallavan.Index.TriggerHostPathContextBuilder.tryDeclaredName(props), global::Vallavan.Index.TriggerHostPathContextBuilder.pageControlType(typeName, props), orderIndex);
          // A missing level counts as 0 here, matching the placement above.
          this.controlsByLevel[level != null ? level.Value : 0] = childPath;
          return childPath;
        }
        else
        {
          return path;
        }
      }
    }


    /// <summary>
    /// Records the path at the first PageControls node seen while the ref is empty, and ignores
    /// later ones until PageReset or RequestPageStep sets it back to None. It returns the path
    /// unchanged, so its only effect is on where PageControlStep attaches level-0 controls.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PageControlsRoot : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Syntax.PageControls, global::Vallavan.Index.TriggerHostPath, global::Vallavan.Index.TriggerHostPath>
    {
      public global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Index.TriggerHostPath>> pageControlRoot;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal PageControlsRoot(global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Index.TriggerHostPath>> pageControlRoot)
      {
        this.pageControlRoot = pageControlRoot;
      }

      public override global::Vallavan.Index.TriggerHostPath Invoke(global::Vallavan.Syntax.PageControls _arg3, global::Vallavan.Index.TriggerHostPath path)
      {
        // The check keeps the first recorded root, so a nested PageControls node cannot replace
        // it.
        if (this.pageControlRoot.contents == null)
        {
          this.pageControlRoot.contents = global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Index.TriggerHostPath>.Some(path);
        }
        return path;
      }
    }


    /// <summary>
    /// On a page node, empties the control and action level maps, sets both the page control root
    /// and the actions container back to None, and returns the path unchanged. After it runs,
    /// ActionStep and PageControlStep fall back to the path they are given until new entries are
    /// recorded.
    /// </summary>
    [global::System.Serializable]
    internal sealed class PageReset : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::System.Tuple<global::Vallavan.Syntax.ObjectProperties, global::Vallavan.Syntax.Properties, global::Vallavan.Syntax.PageControls, global::System.Tuple<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>>>, global::Vallavan.Index.TriggerHostPath, global::Vallavan.Index.TriggerHostPath>
    {
      /// <summary>
      /// These are the four state objects created in create, shared with PageControlStep,
      /// ActionStep, ActionsPropertyStep and PageControlsRoot. RequestPageStep holds the same four.
      /// </summary>
      public global::System.Collections.Generic.Dictionary<int, global::Vallavan.Index.TriggerHostPath> controlsByLevel;
      public global::System.Collections.Generic.Dictionary<int, global::Vallavan.Index.TriggerHostPath> actionsByLevel;
      public global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Index.TriggerHostPath>> currentActionsContainer;
      public global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Index.TriggerHostPath>> pageControlRoot;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal PageReset(global::System.Collections.Generic.Dictionary<int, global::Vallavan.Index.TriggerHostPath> controlsByLevel, global::System.Collections.Generic.Dictionary<int, global::Vallavan.Index.TriggerHostPath> actionsByLevel, global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Index.TriggerHostPath>> currentActionsContainer, global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Index.TriggerHostPath>> pageControlRoot)
      {
        this.controlsByLevel = controlsByLevel;
        this.actionsByLevel = actionsByLevel;
        this.currentActionsContainer = currentActionsContainer;
        this.pageControlRoot = pageControlRoot;
      }

      public override global::Vallavan.Index.TriggerHostPath Invoke(global::System.Tuple<global::Vallavan.Syntax.ObjectProperties, global::Vallavan.Syntax.Properties, global::Vallavan.Syntax.PageControls, global::System.Tuple<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>>> _arg1, global::Vallavan.Index.TriggerHostPath path)
      {
        // None of these four writes reads another, so their order among themselves does not
        // matter.
        this.controlsByLevel.Clear();
        this.pageControlRoot.contents = (global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Index.TriggerHostPath>) null;
        this.actionsByLevel.Clear();
        this.currentActionsContainer.contents = (global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Index.TriggerHostPath>) null;
        return path;
      }
    }


    /// <summary>
    /// Appends a TableField step named from the field's identifier through named. It keeps no
    /// state, so one shared Instance serves every folder. Other Field cases keep the path
    /// unchanged.
    /// </summary>
    [global::System.Serializable]
    internal sealed class TableFieldStep : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Syntax.Field, global::Vallavan.Index.TriggerHostPath, global::Vallavan.Index.TriggerHostPath>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal TableFieldStep()
      {
      }

      public override global::Vallavan.Index.TriggerHostPath Invoke(global::Vallavan.Syntax.Field field, global::Vallavan.Index.TriggerHostPath path)
      {
        if (field is global::Vallavan.Syntax.Field.Field)
        {
          global::Vallavan.Syntax.Field.Field column = ((global::Vallavan.Syntax.Field.Field) field);
          // Item1.Item3 holds the identifier, which __n9d3aebed79002da700a06ee0 turns into the
          // step's name text.
          global::Vallavan.Syntax.Identifier identifier = column.Item1.Item3;
          return global::Vallavan.Index.TriggerHostPathContextBuilder.named(path, global::Vallavan.Syntax.PrismPathStepKind.TableField, global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n9d3aebed79002da700a06ee0(identifier));
        }
        else
        {
          return path;
        }
      }

      /// <summary>
      /// Stateless, so create passes this single static instance.
      /// </summary>
      internal static readonly global::Vallavan.Index.TriggerHostPathContextBuilder.TableFieldStep Instance = new global::Vallavan.Index.TriggerHostPathContextBuilder.TableFieldStep();
    }


    /// <summary>
    /// Appends a RequestForm step with the fixed name "RequestForm" for every request form node. It
    /// reads none of the node's contents and holds no state.
    /// </summary>
    [global::System.Serializable]
    internal sealed class RequestFormStep : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::System.Tuple<global::Vallavan.Syntax.Properties, global::Vallavan.Syntax.FormControls, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>>, global::Vallavan.Index.TriggerHostPath, global::Vallavan.Index.TriggerHostPath>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal RequestFormStep()
      {
      }

      public override global::Vallavan.Index.TriggerHostPath Invoke(global::System.Tuple<global::Vallavan.Syntax.Properties, global::Vallavan.Syntax.FormControls, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>> _arg5, global::Vallavan.Index.TriggerHostPath path)
      {
        return global::Vallavan.Index.TriggerHostPathContextBuilder.named(path, global::Vallavan.Syntax.PrismPathStepKind.RequestForm, "RequestForm");
      }

      /// <summary>
      /// Stateless, so one static instance is enough.
      /// </summary>
      internal static readonly global::Vallavan.Index.TriggerHostPathContextBuilder.RequestFormStep Instance = new global::Vallavan.Index.TriggerHostPathContextBuilder.RequestFormStep();
    }


    /// <summary>
    /// Clears the same page state as PageReset, then appends a RequestPage step with the fixed name
    /// "RequestPage". Because the root and the actions container are emptied first,
    /// PageControlsRoot can record a fresh root afterwards. Level lookups made afterwards cannot
    /// return entries recorded before this node.
    /// </summary>
    [global::System.Serializable]
    internal sealed class RequestPageStep : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::System.Tuple<global::Vallavan.Syntax.Properties, global::Vallavan.Syntax.PageControls, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>>, global::Vallavan.Index.TriggerHostPath, global::Vallavan.Index.TriggerHostPath>
    {
      /// <summary>
      /// The same four shared state objects that PageReset holds.
      /// </summary>
      public global::System.Collections.Generic.Dictionary<int, global::Vallavan.Index.TriggerHostPath> controlsByLevel;
      public global::System.Collections.Generic.Dictionary<int, global::Vallavan.Index.TriggerHostPath> actionsByLevel;
      public global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Index.TriggerHostPath>> currentActionsContainer;
      public global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Index.TriggerHostPath>> pageControlRoot;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal RequestPageStep(global::System.Collections.Generic.Dictionary<int, global::Vallavan.Index.TriggerHostPath> controlsByLevel, global::System.Collections.Generic.Dictionary<int, global::Vallavan.Index.TriggerHostPath> actionsByLevel, global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Index.TriggerHostPath>> currentActionsContainer, global::Microsoft.FSharp.Core.FSharpRef<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Index.TriggerHostPath>> pageControlRoot)
      {
        this.controlsByLevel = controlsByLevel;
        this.actionsByLevel = actionsByLevel;
        this.currentActionsContainer = currentActionsContainer;
        this.pageControlRoot = pageControlRoot;
      }

      public override global::Vallavan.Index.TriggerHostPath Invoke(global::System.Tuple<global::Vallavan.Syntax.Properties, global::Vallavan.Syntax.PageControls, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>> _arg4, global::Vallavan.Index.TriggerHostPath path)
      {
        this.controlsByLevel.Clear();
        this.pageControlRoot.contents = (global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Index.TriggerHostPath>) null;
        this.actionsByLevel.Clear();
        this.currentActionsContainer.contents = (global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Index.TriggerHostPath>) null;
        // Unlike PageReset, this step returns a new path rather than the one it was given.
        return global::Vallavan.Index.TriggerHostPathContextBuilder.named(path, global::Vallavan.Syntax.PrismPathStepKind.RequestPage, "RequestPage");
      }
    }


    /// <summary>
    /// Appends a Control step for each section control directly under the given path, with no level
    /// or parent-id lookup. ahe gets the shared name counters, the declared Name, the trimmed type
    /// and the order index.
    /// </summary>
    [global::System.Serializable]
    internal sealed class SectionControlStep : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Syntax.SectionControl, global::Vallavan.Index.TriggerHostPath, global::Vallavan.Index.TriggerHostPath>
    {
      /// <summary>
      /// Shared name counters, passed through to ahe.
      /// </summary>
      public global::System.Collections.Generic.Dictionary<global::Vallavan.Index.TriggerHostPath, global::System.Collections.Generic.Dictionary<string, int>> namesSeenByParent;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal SectionControlStep(global::System.Collections.Generic.Dictionary<global::Vallavan.Index.TriggerHostPath, global::System.Collections.Generic.Dictionary<string, int>> namesSeenByParent)
      {
        this.namesSeenByParent = namesSeenByParent;
      }

      public override global::Vallavan.Index.TriggerHostPath Invoke(global::Vallavan.Syntax.SectionControl control, global::Vallavan.Index.TriggerHostPath path)
      {
        // Any other SectionControl case keeps the path unchanged.
        if (control is global::Vallavan.Syntax.SectionControl.SectionControl)
        {
          global::Vallavan.Syntax.SectionControl.SectionControl occurrence = ((global::Vallavan.Syntax.SectionControl.SectionControl) control);
          global::Vallavan.Syntax.Property props = occurrence.Item2;
          int orderIndex = occurrence.Item1.Item1;
          string typeName = occurrence.Item1.Item2;
          return global::Vallavan.Index.TriggerHostPathContextBuilder.ahe(this.namesSeenByParent, path, global::Vallavan.Syntax.PrismPathStepKind.Control, global::Vallavan.Index.TriggerHostPathContextBuilder.tryDeclaredName(props), typeName.Trim(), orderIndex);
        }
        else
        {
          return path;
        }
      }
    }


    /// <summary>
    /// Names a report or XML port section after its SectionType. A string value is given a fixed
    /// casing by sectionTypeName and passed to ahf together with the shared name counters. A
    /// SectionType that is missing or not text produces a ReportOrXmlPortSection step with an empty
    /// name through named, which does not receive the counters.
    /// </summary>
    [global::System.Serializable]
    internal sealed class SectionStep : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Syntax.Section, global::Vallavan.Index.TriggerHostPath, global::Vallavan.Index.TriggerHostPath>
    {
      /// <summary>
      /// Shared name counters, passed through to ahf.
      /// </summary>
      public global::System.Collections.Generic.Dictionary<global::Vallavan.Index.TriggerHostPath, global::System.Collections.Generic.Dictionary<string, int>> namesSeenByParent;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal SectionStep(global::System.Collections.Generic.Dictionary<global::Vallavan.Index.TriggerHostPath, global::System.Collections.Generic.Dictionary<string, int>> namesSeenByParent)
      {
        this.namesSeenByParent = namesSeenByParent;
      }

      public override global::Vallavan.Index.TriggerHostPath Invoke(global::Vallavan.Syntax.Section section, global::Vallavan.Index.TriggerHostPath path)
      {
        if (section is global::Vallavan.Syntax.Section.Section)
        {
          global::Vallavan.Syntax.Section.Section occurrence = ((global::Vallavan.Syntax.Section.Section) section);
          global::Vallavan.Syntax.Properties props = occurrence.Item1;
          // __n4c8a5794a868c59e66fc2aa7 takes the properties and returns a function, which is then
          // applied to the key "SectionType".
          global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Property> sectionTypeProperty = global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n4c8a5794a868c59e66fc2aa7(props).Invoke("SectionType");
          if (sectionTypeProperty != null)
          {
            global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Property> value = sectionTypeProperty;
            // Only the string case (tag 3) carries a usable section type; other cases take the
            // empty-name branch below.
            if (value.Value.Tag == 3)
            {
              string sectionType = ((global::Vallavan.Syntax.Property.StringProperty) value.Value).Item2;
              return global::Vallavan.Index.TriggerHostPathContextBuilder.ahf(this.namesSeenByParent, path, global::Vallavan.Syntax.PrismPathStepKind.ReportOrXmlPortSection, global::Vallavan.Index.TriggerHostPathContextBuilder.sectionTypeName(sectionType));
            }
            else
            return global::Vallavan.Index.TriggerHostPathContextBuilder.named(path, global::Vallavan.Syntax.PrismPathStepKind.ReportOrXmlPortSection, "");
          }
          else
          return global::Vallavan.Index.TriggerHostPathContextBuilder.named(path, global::Vallavan.Syntax.PrismPathStepKind.ReportOrXmlPortSection, "");
        }
        else
        {
          return path;
        }
      }
    }


    /// <summary>
    /// Places report data items by their DataItemIndent. Indent n &gt; 0 attaches to the nearest
    /// data item recorded at indent n-1 or shallower. Indent 0, or a missing or non-integer indent,
    /// attaches to the given path. A data item without a DataItemTable object reference (tag 12)
    /// keeps the path unchanged and records nothing. Otherwise ahh builds the child from the
    /// parent, the optional DataItemVarName, the table reference and the indent, and the child
    /// becomes the latest item at its indent.
    /// </summary>
    [global::System.Serializable]
    internal sealed class DataItemStep : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Syntax.DataItem, global::Vallavan.Index.TriggerHostPath, global::Vallavan.Index.TriggerHostPath>
    {
      /// <summary>
      /// Latest data item path per indent, cleared by ReportReset.
      /// </summary>
      public global::System.Collections.Generic.Dictionary<int, global::Vallavan.Index.TriggerHostPath> dataItemsByLevel;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal DataItemStep(global::System.Collections.Generic.Dictionary<int, global::Vallavan.Index.TriggerHostPath> dataItemsByLevel)
      {
        this.dataItemsByLevel = dataItemsByLevel;
      }

      public override global::Vallavan.Index.TriggerHostPath Invoke(global::Vallavan.Syntax.DataItem dataItem, global::Vallavan.Index.TriggerHostPath path)
      {
        if (dataItem is global::Vallavan.Syntax.DataItem.DataItem)
        {
          global::Vallavan.Syntax.DataItem.DataItem occurrence = ((global::Vallavan.Syntax.DataItem.DataItem) dataItem);
          global::Vallavan.Syntax.Properties props = occurrence.Item1;
          global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Property> dataItemTableProperty = global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n4c8a5794a868c59e66fc2aa7(props).Invoke("DataItemTable");
          if (dataItemTableProperty != null)
          {
            global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Property> value = dataItemTableProperty;
            // Tag 12 is the object reference case. Any other value for DataItemTable is treated
            // like a missing one.
            if (value.Value.Tag == 12)
            {
              global::Vallavan.Syntax.ObjectReference dataItemTable = ((global::Vallavan.Syntax.Property.ObjectReferenceProperty) value.Value).Item2;
              // tryInt lets the indent be written either as an integer or as digits in text.
              global::Microsoft.FSharp.Core.FSharpOption<int> parentIndent = global::Vallavan.Index.TriggerHostPathContextBuilder.tryInt(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n4c8a5794a868c59e66fc2aa7(props).Invoke("DataItemIndent"));
              global::Vallavan.Index.TriggerHostPath parentPath;
              if (parentIndent != null)
              {
                global::Microsoft.FSharp.Core.FSharpOption<int> opt = parentIndent;
                if (opt.Value > 0)
                {
                  int levelValue = opt.Value;
                  parentPath = global::Vallavan.Index.TriggerHostPathContextBuilder.parentAtLevel(this.dataItemsByLevel, path, levelValue - 1);
                }
                else
                {
                  parentPath = path;
                }
              }
              else
              {
                parentPath = path;
              }
              // ahh receives the item's own indent option, not its parent's level.
              global::Vallavan.Index.TriggerHostPath childPath = global::Vallavan.Index.TriggerHostPathContextBuilder.ahh(parentPath, global::Vallavan.Index.TriggerHostPathContextBuilder.dataItemVarName(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n4c8a5794a868c59e66fc2aa7(props).Invoke("DataItemVarName")), dataItemTable, parentIndent);
              // Example: indents 0, 1, 1 put A under path and both B and C under A, with C
              // replacing B at slot 1.
              this.dataItemsByLevel[parentIndent != null ? parentIndent.Value : 0] = childPath;
              return childPath;
            }
            else
            return path;
          }
          else
          return path;
        }
        else
        {
          return path;
        }
      }
    }


    /// <summary>
    /// Handles data set entries whose Item1.Item3 is exactly "DataItem" (an ordinal, case-sensitive
    /// match), that sit inside a sequence and that carry a DataItemTable object reference. Every
    /// other entry returns the path unchanged. Unlike DataItemStep, it keeps no level map: it finds
    /// the parent by climbing from the current path with parentForLevel, using the item's level
    /// with a missing level counted as 0. ahh receives the identifier text if there is one, the
    /// table reference and the level.
    /// </summary>
    [global::System.Serializable]
    internal sealed class DataSetItemStep : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Syntax.DataSetItem, global::Vallavan.Index.TriggerHostPath, global::Vallavan.Index.TriggerHostPath>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal DataSetItemStep()
      {
      }

      public override global::Vallavan.Index.TriggerHostPath Invoke(global::Vallavan.Syntax.DataSetItem item, global::Vallavan.Index.TriggerHostPath path)
      {
        if (item is global::Vallavan.Syntax.DataSetItem.DataSetItemSequence)
        {
          global::Vallavan.Syntax.DataSetItem.DataSetItemSequence tmpOpt = ((global::Vallavan.Syntax.DataSetItem.DataSetItemSequence) item);
          global::Vallavan.Syntax.DataSetItem innerItem = tmpOpt.Item1;
          if (innerItem is global::Vallavan.Syntax.DataSetItem.DataSetItem)
          {
            global::Vallavan.Syntax.DataSetItem.DataSetItem column = ((global::Vallavan.Syntax.DataSetItem.DataSetItem) innerItem);
            // Entries of any other type in the sequence are not placed by this step.
            if (string.Equals(column.Item1.Item3, "DataItem"))
            {
              global::Vallavan.Syntax.Property props = column.Item2;
              global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Identifier> identifier = column.Item1.Item4;
              global::Microsoft.FSharp.Core.FSharpOption<int> level = column.Item1.Item2;
              global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Property> dataItemTableProperty = global::Vallavan.Syntax.Extensions.SyntaxExtensions.__nf4fa50e693c63775a186101f(props, "DataItemTable");
              if (dataItemTableProperty != null)
              {
                global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Property> value = dataItemTableProperty;
                if (value.Value.Tag == 12)
                {
                  global::Vallavan.Syntax.ObjectReference dataItemTable = ((global::Vallavan.Syntax.Property.ObjectReferenceProperty) value.Value).Item2;
                  int parentLevel;
                  if (level != null)
                  {
                    parentLevel = level.Value;
                  }
                  else
                  {
                    parentLevel = 0;
                  }
                  int key = parentLevel;
                  // Example: if the current path's ur records level 1 and its parent records level
                  // 0, a new level-1 item climbs past the level-1 node and attaches to the level-0
                  // one, becoming its sibling.
                  global::Vallavan.Index.TriggerHostPath parent = global::Vallavan.Index.TriggerHostPathContextBuilder.parentForLevel(key, path);
                  // The identifier is optional; without one, ahh gets None as the name.
                  return global::Vallavan.Index.TriggerHostPathContextBuilder.ahh(parent, identifier != null ? global::Microsoft.FSharp.Core.FSharpOption<string>.Some(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n9d3aebed79002da700a06ee0(identifier.Value)) : null, dataItemTable, level);
                }
                else
                return path;
              }
              else
              return path;
            }
            else
            return path;
          }
          else
          return path;
        }
        else
        {
          return path;
        }
      }

      /// <summary>
      /// Stateless, so one static instance is shared.
      /// </summary>
      internal static readonly global::Vallavan.Index.TriggerHostPathContextBuilder.DataSetItemStep Instance = new global::Vallavan.Index.TriggerHostPathContextBuilder.DataSetItemStep();
    }


    /// <summary>
    /// Empties dataItemsByLevel at each report node and returns the path unchanged. Indent lookups
    /// made after it only find data items recorded from then on.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ReportReset : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::System.Tuple<global::Vallavan.Syntax.ObjectProperties, global::Vallavan.Syntax.Properties, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.DataItems>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.DataSet>, global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Vallavan.Syntax.Properties, global::Vallavan.Syntax.FormControls, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>>>, global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Vallavan.Syntax.Properties, global::Vallavan.Syntax.PageControls, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>>>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Labels>, global::System.Tuple<global::System.Tuple<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.RdlData>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.WordLayout>>>, global::Vallavan.Index.TriggerHostPath, global::Vallavan.Index.TriggerHostPath>
    {
      /// <summary>
      /// The same dictionary that DataItemStep fills.
      /// </summary>
      public global::System.Collections.Generic.Dictionary<int, global::Vallavan.Index.TriggerHostPath> dataItemsByLevel;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal ReportReset(global::System.Collections.Generic.Dictionary<int, global::Vallavan.Index.TriggerHostPath> dataItemsByLevel)
      {
        this.dataItemsByLevel = dataItemsByLevel;
      }

      public override global::Vallavan.Index.TriggerHostPath Invoke(global::System.Tuple<global::Vallavan.Syntax.ObjectProperties, global::Vallavan.Syntax.Properties, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.DataItems>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.DataSet>, global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Vallavan.Syntax.Properties, global::Vallavan.Syntax.FormControls, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>>>, global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Vallavan.Syntax.Properties, global::Vallavan.Syntax.PageControls, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>>>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Labels>, global::System.Tuple<global::System.Tuple<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.RdlData>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.WordLayout>>> _arg6, global::Vallavan.Index.TriggerHostPath path)
      {
        this.dataItemsByLevel.Clear();
        return path;
      }
    }


    /// <summary>
    /// Places XML port elements by level, like the other level steps, with the given path as the
    /// fallback root. The node type (Item4) and source type (Item5) choose a step kind through
    /// tryXmlPortStepKind. A known kind yields an ahf step named from the element's identifier,
    /// built with the shared counters. An unknown pair yields an Unaddressable step through below.
    /// Either result is recorded at its level, so children of an unaddressable element still attach
    /// beneath it.
    /// </summary>
    [global::System.Serializable]
    internal sealed class XmlPortElementStep : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Syntax.XmlPortElement, global::Vallavan.Index.TriggerHostPath, global::Vallavan.Index.TriggerHostPath>
    {
      /// <summary>
      /// Latest element path per level, cleared by XmlPortReset.
      /// </summary>
      public global::System.Collections.Generic.Dictionary<int, global::Vallavan.Index.TriggerHostPath> xmlElementsByLevel;
      /// <summary>
      /// Shared name counters, passed through to ahf.
      /// </summary>
      public global::System.Collections.Generic.Dictionary<global::Vallavan.Index.TriggerHostPath, global::System.Collections.Generic.Dictionary<string, int>> namesSeenByParent;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal XmlPortElementStep(global::System.Collections.Generic.Dictionary<int, global::Vallavan.Index.TriggerHostPath> xmlElementsByLevel, global::System.Collections.Generic.Dictionary<global::Vallavan.Index.TriggerHostPath, global::System.Collections.Generic.Dictionary<string, int>> namesSeenByParent)
      {
        this.xmlElementsByLevel = xmlElementsByLevel;
        this.namesSeenByParent = namesSeenByParent;
      }

      public override global::Vallavan.Index.TriggerHostPath Invoke(global::Vallavan.Syntax.XmlPortElement element, global::Vallavan.Index.TriggerHostPath path)
      {
        if (element is global::Vallavan.Syntax.XmlPortElement.XmlPortElement)
        {
          global::Vallavan.Syntax.XmlPortElement.XmlPortElement occurrence = ((global::Vallavan.Syntax.XmlPortElement.XmlPortElement) element);
          string externalType = occurrence.Item1.Item5;
          string nodeType = occurrence.Item1.Item4;
          global::Vallavan.Syntax.Identifier identifer = occurrence.Item1.Item3;
          global::Microsoft.FSharp.Core.FSharpOption<int> level = occurrence.Item1.Item2;
          global::Vallavan.Index.TriggerHostPath parentPath;
          if (level != null)
          {
            global::Microsoft.FSharp.Core.FSharpOption<int> opt = level;
            if (opt.Value > 0)
            {
              int levelValue = opt.Value;
              // Example: levels 0, 1, 2, 1 put A under path, B under A, C under B, and D under A.
              parentPath = global::Vallavan.Index.TriggerHostPathContextBuilder.parentAtLevel(this.xmlElementsByLevel, path, levelValue - 1);
            }
            else
            {
              parentPath = path;
            }
          }
          else
          {
            parentPath = path;
          }
          global::Vallavan.Index.TriggerHostPath childPath;
          global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PrismPathStepKind> stepKind = global::Vallavan.Index.TriggerHostPathContextBuilder.tryXmlPortStepKind(nodeType, externalType);
          if (stepKind != null)
          {
            global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PrismPathStepKind> opt = stepKind;
            childPath = global::Vallavan.Index.TriggerHostPathContextBuilder.ahf(this.namesSeenByParent, parentPath, opt.Value, global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n9d3aebed79002da700a06ee0(identifer));
          }
          else
          {
            // Reached, for example, for an element whose source type is none of table, text or
            // field. Such elements get no name and no counter.
            childPath = global::Vallavan.Index.TriggerHostPathContextBuilder.below(parentPath, global::Vallavan.Index.TriggerHostStep.Unaddressable);
          }
          // Recording happens in both branches, and a missing level counts as 0.
          this.xmlElementsByLevel[level != null ? level.Value : 0] = childPath;
          return childPath;
        }
        else
        {
          return path;
        }
      }
    }


    /// <summary>
    /// Appends a DataItem step directly below the given path for each data port data item that has
    /// a DataItemTable object reference (tag 12). The step carries the optional DataItemVarName and
    /// the table reference. Items without such a reference keep the path unchanged. The step keeps
    /// no level or counter state.
    /// </summary>
    [global::System.Serializable]
    internal sealed class DataportDataItemStep : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Syntax.DataportDataItem, global::Vallavan.Index.TriggerHostPath, global::Vallavan.Index.TriggerHostPath>
    {
      [global::System.Diagnostics.DebuggerNonUserCode]
      internal DataportDataItemStep()
      {
      }

      public override global::Vallavan.Index.TriggerHostPath Invoke(global::Vallavan.Syntax.DataportDataItem dataItem, global::Vallavan.Index.TriggerHostPath path)
      {
        if (dataItem is global::Vallavan.Syntax.DataportDataItem.DataportDataItem)
        {
          global::Vallavan.Syntax.DataportDataItem.DataportDataItem occurrence = ((global::Vallavan.Syntax.DataportDataItem.DataportDataItem) dataItem);
          global::Vallavan.Syntax.Properties props = occurrence.Item1;
          global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Property> dataItemTableProperty = global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n4c8a5794a868c59e66fc2aa7(props).Invoke("DataItemTable");
          if (dataItemTableProperty != null)
          {
            global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Property> value = dataItemTableProperty;
            if (value.Value.Tag == 12)
            {
              global::Vallavan.Syntax.ObjectReference dataItemTable = ((global::Vallavan.Syntax.Property.ObjectReferenceProperty) value.Value).Item2;
              return global::Vallavan.Index.TriggerHostPathContextBuilder.below(path, global::Vallavan.Index.TriggerHostStep.NewDataItem(global::Vallavan.Index.TriggerHostPathContextBuilder.dataItemVarName(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n4c8a5794a868c59e66fc2aa7(props).Invoke("DataItemVarName")), dataItemTable));
            }
            else
            return path;
          }
          else
          return path;
        }
        else
        {
          return path;
        }
      }

      /// <summary>
      /// Stateless, so one static instance is shared.
      /// </summary>
      internal static readonly global::Vallavan.Index.TriggerHostPathContextBuilder.DataportDataItemStep Instance = new global::Vallavan.Index.TriggerHostPathContextBuilder.DataportDataItemStep();
    }


    /// <summary>
    /// Empties xmlElementsByLevel at each XML port node and returns the path unchanged. Level
    /// lookups made after it cannot return elements recorded before it.
    /// </summary>
    [global::System.Serializable]
    internal sealed class XmlPortReset : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::System.Tuple<global::Vallavan.Syntax.ObjectProperties, global::Vallavan.Syntax.Properties, global::Vallavan.Syntax.XmlPortElements, global::Vallavan.Syntax.XmlPortEvents, global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Vallavan.Syntax.Properties, global::Vallavan.Syntax.PageControls, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>>>, global::System.Tuple<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>>>, global::Vallavan.Index.TriggerHostPath, global::Vallavan.Index.TriggerHostPath>
    {
      /// <summary>
      /// The same dictionary that XmlPortElementStep fills.
      /// </summary>
      public global::System.Collections.Generic.Dictionary<int, global::Vallavan.Index.TriggerHostPath> xmlElementsByLevel;

      [global::System.Diagnostics.DebuggerNonUserCode]
      internal XmlPortReset(global::System.Collections.Generic.Dictionary<int, global::Vallavan.Index.TriggerHostPath> xmlElementsByLevel)
      {
        this.xmlElementsByLevel = xmlElementsByLevel;
      }

      public override global::Vallavan.Index.TriggerHostPath Invoke(global::System.Tuple<global::Vallavan.Syntax.ObjectProperties, global::Vallavan.Syntax.Properties, global::Vallavan.Syntax.XmlPortElements, global::Vallavan.Syntax.XmlPortEvents, global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Vallavan.Syntax.Properties, global::Vallavan.Syntax.PageControls, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>>>, global::System.Tuple<global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Position>>> _arg7, global::Vallavan.Index.TriggerHostPath path)
      {
        this.xmlElementsByLevel.Clear();
        return path;
      }
    }

  }
}
