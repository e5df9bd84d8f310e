/*
 * Fills in every OutlineNodeTypes value once, in a static constructor. It sets the empty set
 * first, then 114 single kinds and modifiers, each from its own nextBit call, then the group
 * values built by OR-ing fields already set. A sub-kind such as _CueGroup is a new bit OR-ed with
 * its parent's bit, so it also holds the parent's bit; the six parents that pass their bit on make
 * up _Abstract. Assignments must keep their order, because later ones read fields that earlier
 * ones set. DeclarationOrderSequence then enumerates 100 of these kinds, leaving out the 14
 * modifiers, in the same order their bits were assigned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Vallavan.Basis;

namespace IxdaRio.ViewModel;

/// <summary>
/// Static start-up of the outline node kinds: hands out one bit per kind in a fixed order (a
/// sub-kind also carries its parent's bit) and builds the group values, stepping
/// OutlineNodeTypes.initLevel after each assignment.
/// </summary>
internal static class ViewModelUtilities
{
  /// <summary>
  /// C# runs a class's static constructor before the first access to any of its static members.
  /// Touching this field from elsewhere is therefore enough to run the start-up below.
  /// </summary>
  internal static int InitTrigger;

  /// <summary>
  /// The runtime runs this constructor once. Levels 1 and 2 are written before any value is set,
  /// and the count ends at 124 after the last group value.
  /// </summary>
  static ViewModelUtilities()
  {
    OutlineNodeTypes.initLevel = 1;
    OutlineNodeTypes.initLevel = 2;
    // highestBit is reset here, before the first nextBit call at level 4.
    OutlineNodeTypes.highestBit = -1;
    OutlineNodeTypes.initLevel = 3;
    // _None is built straight from an empty vector rather than through nextBit, so it takes no bit
    // of its own.
    OutlineNodeTypes._None = new OutlineNodeTypes(BitVector128.None);
    OutlineNodeTypes.initLevel = 4;
    // The first 19 kinds, from _TableObject to _EntitlementObject, are the object kinds that
    // _Object joins further down.
    OutlineNodeTypes._TableObject = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 5;
    OutlineNodeTypes._TableExtensionObject = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 6;
    OutlineNodeTypes._PageObject = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 7;
    OutlineNodeTypes._PageExtensionObject = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 8;
    OutlineNodeTypes._PageCustomizationObject = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 9;
    OutlineNodeTypes._EnumObject = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 10;
    OutlineNodeTypes._EnumExtensionObject = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 11;
    OutlineNodeTypes._CodeunitObject = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 12;
    OutlineNodeTypes._InterfaceObject = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 13;
    OutlineNodeTypes._QueryObject = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 14;
    OutlineNodeTypes._ReportObject = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 15;
    OutlineNodeTypes._ReportExtensionObject = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 16;
    OutlineNodeTypes._XmlPortObject = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 17;
    OutlineNodeTypes._ControlAddInObject = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 18;
    OutlineNodeTypes._DotNetObject = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 19;
    OutlineNodeTypes._ProfileObject = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 20;
    OutlineNodeTypes._PermissionSetObject = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 21;
    OutlineNodeTypes._PermissionSetExtensionObject = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 22;
    OutlineNodeTypes._EntitlementObject = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 23;
    // _Type is a plain kind. The four scope bits and four positioning bits after it are modifiers,
    // which DeclarationOrderSequence skips.
    OutlineNodeTypes._Type = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 24;
    OutlineNodeTypes._ScopeGlobal = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 25;
    OutlineNodeTypes._ScopeLocal = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 26;
    OutlineNodeTypes._ScopeProtected = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 27;
    OutlineNodeTypes._ScopeInternal = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 28;
    OutlineNodeTypes._PositioningBefore = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 29;
    OutlineNodeTypes._PositioningAfter = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 30;
    OutlineNodeTypes._PositioningFirst = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 31;
    OutlineNodeTypes._PositioningLast = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 32;
    // _RequestPage is the first kind after the eight scope and positioning bits.
    OutlineNodeTypes._RequestPage = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 33;
    OutlineNodeTypes._TextConstant = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 34;
    OutlineNodeTypes._Enum = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 35;
    OutlineNodeTypes._EnumExtension = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 36;
    OutlineNodeTypes._EnumValue = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 37;
    OutlineNodeTypes._DotNetAssembly = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 38;
    OutlineNodeTypes._DotNetType = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 39;
    OutlineNodeTypes._TableField = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 40;
    OutlineNodeTypes._TableFieldModification = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 41;
    OutlineNodeTypes._TableFieldGroup = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 42;
    OutlineNodeTypes._TableFieldGroupModification = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 43;
    OutlineNodeTypes._TableKey = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 44;
    OutlineNodeTypes._Procedure = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 45;
    OutlineNodeTypes._EventPublisher = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 46;
    OutlineNodeTypes._EventSubscriber = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 47;
    OutlineNodeTypes._Module = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 48;
    OutlineNodeTypes._PageView = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 49;
    OutlineNodeTypes._PageViewChange = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 50;
    // Each of the three view changes is a fresh bit OR-ed with _PageViewChange, which must already
    // be set above. Read before its assignment, the parent field would still hold its default, and
    // the sub-kind would lose the parent bit. For example, _ModifyView holds two bits: its own and
    // the bit of _PageViewChange.
    OutlineNodeTypes._AddViews = OutlineNodeTypes.nextBit() | OutlineNodeTypes._PageViewChange;
    OutlineNodeTypes.initLevel = 51;
    OutlineNodeTypes._ModifyView = OutlineNodeTypes.nextBit() | OutlineNodeTypes._PageViewChange;
    OutlineNodeTypes.initLevel = 52;
    OutlineNodeTypes._MoveViews = OutlineNodeTypes.nextBit() | OutlineNodeTypes._PageViewChange;
    OutlineNodeTypes.initLevel = 53;
    OutlineNodeTypes._Parameter = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 54;
    OutlineNodeTypes._Property = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 55;
    OutlineNodeTypes._TableRelation = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 56;
    OutlineNodeTypes._Annotation = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 57;
    OutlineNodeTypes._PageControlGroup = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 58;
    // The five control group sub-kinds follow the same pattern with _PageControlGroup as parent,
    // so each also carries that bit.
    OutlineNodeTypes._CueGroup = OutlineNodeTypes.nextBit() | OutlineNodeTypes._PageControlGroup;
    OutlineNodeTypes.initLevel = 59;
    OutlineNodeTypes._Fixed = OutlineNodeTypes.nextBit() | OutlineNodeTypes._PageControlGroup;
    OutlineNodeTypes.initLevel = 60;
    OutlineNodeTypes._Grid = OutlineNodeTypes.nextBit() | OutlineNodeTypes._PageControlGroup;
    OutlineNodeTypes.initLevel = 61;
    OutlineNodeTypes._Group = OutlineNodeTypes.nextBit() | OutlineNodeTypes._PageControlGroup;
    OutlineNodeTypes.initLevel = 62;
    OutlineNodeTypes._Repeater = OutlineNodeTypes.nextBit() | OutlineNodeTypes._PageControlGroup;
    OutlineNodeTypes.initLevel = 63;
    OutlineNodeTypes._PageControlArea = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 64;
    OutlineNodeTypes._PageLabel = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 65;
    OutlineNodeTypes._PagePart = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 66;
    OutlineNodeTypes._PageField = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 67;
    // _PageChartPart and _PageSystemPart carry the bit of _PagePart, while _PageLabel, _PageField
    // and _PageUserControl get no parent bit.
    OutlineNodeTypes._PageChartPart = OutlineNodeTypes.nextBit() | OutlineNodeTypes._PagePart;
    OutlineNodeTypes.initLevel = 68;
    OutlineNodeTypes._PageSystemPart = OutlineNodeTypes.nextBit() | OutlineNodeTypes._PagePart;
    OutlineNodeTypes.initLevel = 69;
    OutlineNodeTypes._PageUserControl = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 70;
    OutlineNodeTypes._PageControlChange = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 71;
    // Add, modify and move controls carry the bit of _PageControlChange, just as the three action
    // changes below carry the bit of _PageActionChange.
    OutlineNodeTypes._AddControls = OutlineNodeTypes.nextBit() | OutlineNodeTypes._PageControlChange;
    OutlineNodeTypes.initLevel = 72;
    OutlineNodeTypes._ModifyControl = OutlineNodeTypes.nextBit() | OutlineNodeTypes._PageControlChange;
    OutlineNodeTypes.initLevel = 73;
    OutlineNodeTypes._MoveControls = OutlineNodeTypes.nextBit() | OutlineNodeTypes._PageControlChange;
    OutlineNodeTypes.initLevel = 74;
    OutlineNodeTypes._PageActionArea = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 75;
    OutlineNodeTypes._PageActionGroup = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 76;
    OutlineNodeTypes._PageAction = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 77;
    OutlineNodeTypes._PageActionRef = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 78;
    OutlineNodeTypes._PageCustomAction = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 79;
    OutlineNodeTypes._PageActionSeparator = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 80;
    OutlineNodeTypes._PageActionChange = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 81;
    OutlineNodeTypes._AddActions = OutlineNodeTypes.nextBit() | OutlineNodeTypes._PageActionChange;
    OutlineNodeTypes.initLevel = 82;
    OutlineNodeTypes._ModifyAction = OutlineNodeTypes.nextBit() | OutlineNodeTypes._PageActionChange;
    OutlineNodeTypes.initLevel = 83;
    OutlineNodeTypes._MoveActions = OutlineNodeTypes.nextBit() | OutlineNodeTypes._PageActionChange;
    OutlineNodeTypes.initLevel = 84;
    OutlineNodeTypes._ReportDataItem = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 85;
    OutlineNodeTypes._ReportColumn = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 86;
    OutlineNodeTypes._ReportLayout = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 87;
    OutlineNodeTypes._ReportLabel = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 88;
    OutlineNodeTypes._ReportSection = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 89;
    OutlineNodeTypes._ReportSectionControl = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 90;
    OutlineNodeTypes._ReportDataItemChange = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 91;
    // The three report change sub-kinds carry the bit of _ReportDataItemChange.
    // _ReportExtensionRequestPage after them is a plain kind.
    OutlineNodeTypes._ReportModifyDataItem = OutlineNodeTypes.nextBit() | OutlineNodeTypes._ReportDataItemChange;
    OutlineNodeTypes.initLevel = 92;
    OutlineNodeTypes._ReportAddColumns = OutlineNodeTypes.nextBit() | OutlineNodeTypes._ReportDataItemChange;
    OutlineNodeTypes.initLevel = 93;
    OutlineNodeTypes._ReportAddDataItems = OutlineNodeTypes.nextBit() | OutlineNodeTypes._ReportDataItemChange;
    OutlineNodeTypes.initLevel = 94;
    OutlineNodeTypes._ReportExtensionRequestPage = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 95;
    OutlineNodeTypes._XmlPortNode = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 96;
    // The five XmlPort sub-kinds all carry the bit of _XmlPortNode.
    OutlineNodeTypes._XmlPortTableElement = OutlineNodeTypes.nextBit() | OutlineNodeTypes._XmlPortNode;
    OutlineNodeTypes.initLevel = 97;
    OutlineNodeTypes._XmlPortFieldAttribute = OutlineNodeTypes.nextBit() | OutlineNodeTypes._XmlPortNode;
    OutlineNodeTypes.initLevel = 98;
    OutlineNodeTypes._XmlPortTextAttribute = OutlineNodeTypes.nextBit() | OutlineNodeTypes._XmlPortNode;
    OutlineNodeTypes.initLevel = 99;
    OutlineNodeTypes._XmlPortFieldElement = OutlineNodeTypes.nextBit() | OutlineNodeTypes._XmlPortNode;
    OutlineNodeTypes.initLevel = 100;
    OutlineNodeTypes._XmlPortTextElement = OutlineNodeTypes.nextBit() | OutlineNodeTypes._XmlPortNode;
    OutlineNodeTypes.initLevel = 101;
    OutlineNodeTypes._Variable = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 102;
    OutlineNodeTypes._Trigger = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 103;
    OutlineNodeTypes._TriggerEvent = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 104;
    OutlineNodeTypes._Event = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 105;
    OutlineNodeTypes._QueryDataItem = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 106;
    OutlineNodeTypes._QueryColumn = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 107;
    OutlineNodeTypes._QueryFilter = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 108;
    // _Generic through _ExtensionImport are six state bits. DeclarationOrderSequence leaves them
    // out along with the scope and positioning bits.
    OutlineNodeTypes._Generic = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 109;
    OutlineNodeTypes._Virtual = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 110;
    OutlineNodeTypes._Disabled = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 111;
    OutlineNodeTypes._ObsoletePending = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 112;
    OutlineNodeTypes._ObsoleteRemoved = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 113;
    OutlineNodeTypes._ExtensionImport = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 114;
    OutlineNodeTypes._ObjectExtension = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 115;
    OutlineNodeTypes._ObjectCustomization = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 116;
    OutlineNodeTypes._ImplementsInterface = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 117;
    // This is the last nextBit call, making 114 bits assigned in all. That is below the 128 a
    // BitVector128 holds, so 14 bits stay free.
    OutlineNodeTypes._InterfaceImplementation = OutlineNodeTypes.nextBit();
    OutlineNodeTypes.initLevel = 118;
    // _Object is the union of the 19 object kinds from _TableObject to _EntitlementObject.
    OutlineNodeTypes._Object = OutlineNodeTypes._TableObject | OutlineNodeTypes._TableExtensionObject | OutlineNodeTypes._PageObject | OutlineNodeTypes._PageExtensionObject | OutlineNodeTypes._PageCustomizationObject | OutlineNodeTypes._EnumObject | OutlineNodeTypes._EnumExtensionObject | OutlineNodeTypes._CodeunitObject | OutlineNodeTypes._InterfaceObject | OutlineNodeTypes._QueryObject | OutlineNodeTypes._ReportObject | OutlineNodeTypes._ReportExtensionObject | OutlineNodeTypes._XmlPortObject | OutlineNodeTypes._ControlAddInObject | OutlineNodeTypes._DotNetObject | OutlineNodeTypes._ProfileObject | OutlineNodeTypes._PermissionSetObject | OutlineNodeTypes._PermissionSetExtensionObject | OutlineNodeTypes._EntitlementObject;
    OutlineNodeTypes.initLevel = 119;
    // Joins the six extension object kinds with seven modification and change kinds. Sub-kinds
    // such as _AddViews carry their parent's bit, so they share a bit with this group without
    // being listed.
    OutlineNodeTypes._ExtensionConstruct = OutlineNodeTypes._TableExtensionObject | OutlineNodeTypes._PageExtensionObject | OutlineNodeTypes._PageCustomizationObject | OutlineNodeTypes._EnumExtensionObject | OutlineNodeTypes._ReportExtensionObject | OutlineNodeTypes._PermissionSetExtensionObject | OutlineNodeTypes._TableFieldModification | OutlineNodeTypes._TableFieldGroupModification | OutlineNodeTypes._PageViewChange | OutlineNodeTypes._PageControlChange | OutlineNodeTypes._PageActionChange | OutlineNodeTypes._ReportDataItemChange | OutlineNodeTypes._ReportExtensionRequestPage;
    OutlineNodeTypes.initLevel = 120;
    // Negating the empty vector sets every one of the 128 bits, including the 14 that nextBit
    // never assigned.
    OutlineNodeTypes._All = new OutlineNodeTypes(BitVector128.None.Not);
    OutlineNodeTypes.initLevel = 121;
    // ORs 13 page control kinds. Listing a sub-kind beside its parent adds only the sub-kind's own
    // bit, since the parent's bit is already there.
    OutlineNodeTypes._PageControlDeclaration = OutlineNodeTypes._PageControlArea | OutlineNodeTypes._PageControlGroup | OutlineNodeTypes._CueGroup | OutlineNodeTypes._Fixed | OutlineNodeTypes._Grid | OutlineNodeTypes._Group | OutlineNodeTypes._Repeater | OutlineNodeTypes._PageLabel | OutlineNodeTypes._PagePart | OutlineNodeTypes._PageField | OutlineNodeTypes._PageChartPart | OutlineNodeTypes._PageSystemPart | OutlineNodeTypes._PageUserControl;
    OutlineNodeTypes.initLevel = 122;
    // Joins the six action declaration kinds. The action change kinds are not part of this group.
    OutlineNodeTypes._PageActionDeclaration = OutlineNodeTypes._PageActionArea | OutlineNodeTypes._PageActionGroup | OutlineNodeTypes._PageAction | OutlineNodeTypes._PageActionRef | OutlineNodeTypes._PageCustomAction | OutlineNodeTypes._PageActionSeparator;
    OutlineNodeTypes.initLevel = 123;
    // _Abstract is exactly the six kinds whose bit is OR-ed into sub-kinds above.
    OutlineNodeTypes._Abstract = OutlineNodeTypes._PageViewChange | OutlineNodeTypes._PageControlGroup | OutlineNodeTypes._PageControlChange | OutlineNodeTypes._PageActionChange | OutlineNodeTypes._ReportDataItemChange | OutlineNodeTypes._XmlPortNode;
    // This last write leaves initLevel at 124, one step after the last group value.
    OutlineNodeTypes.initLevel = 124;
  }

  /// <summary>
  /// The suffix when plural is set, else nothing.
  /// </summary>
  internal static string PluralSuffix<T>(bool plural, T suffix) => plural ? suffix.ToString() : "";

  /// <summary>
  /// The declaration kinds in the order the outline lists them (the order their bits were handed
  /// out); modifiers (scope, positioning, state flags) are not kinds and are left out.
  /// </summary>
  internal sealed class DeclarationOrderSequence : IEnumerable<OutlineNodeTypes>
  {
    /// <summary>
    /// pc is the index of the first kind to yield. A value of 0 gives all 100 kinds, 97 gives the
    /// last three (_ObjectCustomization, _ImplementsInterface, _InterfaceImplementation), and 100
    /// or more gives none.
    /// </summary>
    internal int pc;
    internal OutlineNodeTypes current;

    /// <summary>
    /// The constructor only stores its arguments. Nothing is enumerated until GetEnumerator runs.
    /// </summary>
    internal DeclarationOrderSequence(int pc, OutlineNodeTypes current)
    {
      this.pc = pc;
      this.current = current;
    }

    public IEnumerator<OutlineNodeTypes> GetEnumerator()
    {
      // The array holds the 100 kinds in the order their bits were assigned, skipping the 14
      // modifiers. It is built on each enumeration from the current field values, so it holds the
      // start-up's values only once the static constructor has run.
      var kinds = new[]
      {
        OutlineNodeTypes._TableObject,
        OutlineNodeTypes._TableExtensionObject,
        OutlineNodeTypes._PageObject,
        OutlineNodeTypes._PageExtensionObject,
        OutlineNodeTypes._PageCustomizationObject,
        OutlineNodeTypes._EnumObject,
        OutlineNodeTypes._EnumExtensionObject,
        OutlineNodeTypes._CodeunitObject,
        OutlineNodeTypes._InterfaceObject,
        OutlineNodeTypes._QueryObject,
        OutlineNodeTypes._ReportObject,
        OutlineNodeTypes._ReportExtensionObject,
        OutlineNodeTypes._XmlPortObject,
        OutlineNodeTypes._ControlAddInObject,
        OutlineNodeTypes._DotNetObject,
        OutlineNodeTypes._ProfileObject,
        OutlineNodeTypes._PermissionSetObject,
        OutlineNodeTypes._PermissionSetExtensionObject,
        OutlineNodeTypes._EntitlementObject,
        OutlineNodeTypes._Type,
        OutlineNodeTypes._RequestPage,
        OutlineNodeTypes._TextConstant,
        OutlineNodeTypes._Enum,
        OutlineNodeTypes._EnumExtension,
        OutlineNodeTypes._EnumValue,
        OutlineNodeTypes._DotNetAssembly,
        OutlineNodeTypes._DotNetType,
        OutlineNodeTypes._TableField,
        OutlineNodeTypes._TableFieldModification,
        OutlineNodeTypes._TableFieldGroup,
        OutlineNodeTypes._TableFieldGroupModification,
        OutlineNodeTypes._TableKey,
        OutlineNodeTypes._Procedure,
        OutlineNodeTypes._EventPublisher,
        OutlineNodeTypes._EventSubscriber,
        OutlineNodeTypes._Module,
        OutlineNodeTypes._PageView,
        OutlineNodeTypes._PageViewChange,
        OutlineNodeTypes._AddViews,
        OutlineNodeTypes._ModifyView,
        OutlineNodeTypes._MoveViews,
        OutlineNodeTypes._Parameter,
        OutlineNodeTypes._Property,
        OutlineNodeTypes._TableRelation,
        OutlineNodeTypes._Annotation,
        OutlineNodeTypes._PageControlGroup,
        OutlineNodeTypes._CueGroup,
        OutlineNodeTypes._Fixed,
        OutlineNodeTypes._Grid,
        OutlineNodeTypes._Group,
        OutlineNodeTypes._Repeater,
        OutlineNodeTypes._PageControlArea,
        OutlineNodeTypes._PageLabel,
        OutlineNodeTypes._PagePart,
        OutlineNodeTypes._PageField,
        OutlineNodeTypes._PageChartPart,
        OutlineNodeTypes._PageSystemPart,
        OutlineNodeTypes._PageUserControl,
        OutlineNodeTypes._PageControlChange,
        OutlineNodeTypes._AddControls,
        OutlineNodeTypes._ModifyControl,
        OutlineNodeTypes._MoveControls,
        OutlineNodeTypes._PageActionArea,
        OutlineNodeTypes._PageActionGroup,
        OutlineNodeTypes._PageAction,
        OutlineNodeTypes._PageActionRef,
        OutlineNodeTypes._PageCustomAction,
        OutlineNodeTypes._PageActionSeparator,
        OutlineNodeTypes._PageActionChange,
        OutlineNodeTypes._AddActions,
        OutlineNodeTypes._ModifyAction,
        OutlineNodeTypes._MoveActions,
        OutlineNodeTypes._ReportDataItem,
        OutlineNodeTypes._ReportColumn,
        OutlineNodeTypes._ReportLayout,
        OutlineNodeTypes._ReportLabel,
        OutlineNodeTypes._ReportSection,
        OutlineNodeTypes._ReportSectionControl,
        OutlineNodeTypes._ReportDataItemChange,
        OutlineNodeTypes._ReportModifyDataItem,
        OutlineNodeTypes._ReportAddColumns,
        OutlineNodeTypes._ReportAddDataItems,
        OutlineNodeTypes._ReportExtensionRequestPage,
        OutlineNodeTypes._XmlPortNode,
        OutlineNodeTypes._XmlPortTableElement,
        OutlineNodeTypes._XmlPortFieldAttribute,
        OutlineNodeTypes._XmlPortTextAttribute,
        OutlineNodeTypes._XmlPortFieldElement,
        OutlineNodeTypes._XmlPortTextElement,
        OutlineNodeTypes._Variable,
        OutlineNodeTypes._Trigger,
        OutlineNodeTypes._TriggerEvent,
        OutlineNodeTypes._Event,
        OutlineNodeTypes._QueryDataItem,
        OutlineNodeTypes._QueryColumn,
        OutlineNodeTypes._QueryFilter,
        OutlineNodeTypes._ObjectExtension,
        OutlineNodeTypes._ObjectCustomization,
        OutlineNodeTypes._ImplementsInterface,
        OutlineNodeTypes._InterfaceImplementation
      };
      // GetEnumerator is an iterator, so each call starts a fresh pass from pc, and the sequence
      // can be enumerated any number of times.
      for (var i = pc; i < kinds.Length; i++)
        yield return kinds[i];
    }

    /// <summary>
    /// The non-generic enumerator hands back the generic one, so both walks yield the same kinds.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }
}
