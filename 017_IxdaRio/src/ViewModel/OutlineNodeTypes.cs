/*
 * Represents the kind and modifiers of an outline node as a 128-bit flag set, and turns such sets
 * into display labels. Each named kind is a static value read through a getter that first checks
 * the shared initLevel counter. nextBit hands out single-bit values from the shared highestBit
 * counter, so the order of its calls decides which bit each kind gets. Callers combine kinds with
 * the |, & and ! operators or Except, test them with Contains and the Is properties, and map
 * syntax cases to kinds through the Of and ...To factories. ToPrettyString walks an ordered chain
 * of kind tests where the first match wins, then applies its plural and spacing options.
 */
using System;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Syntax;

namespace IxdaRio.ViewModel;

/// <summary>
/// An immutable value that wraps a single BitVector128. Equality, ordering and hashing all delegate
/// to that vector, so two values with the same bits behave alike as dictionary keys or sort
/// entries, whichever getter or operator produced them.
/// </summary>
[Serializable]
[Struct]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public readonly struct OutlineNodeTypes : IEquatable<OutlineNodeTypes>, IComparable, IComparable<OutlineNodeTypes>, System.Collections.IStructuralEquatable, System.Collections.IStructuralComparable
{
  /// <summary>
  /// Index of the bit most recently handed out by nextBit. That method raises it by one before
  /// building its value, so every call depends on the calls made before it.
  /// </summary>
  internal static int highestBit;
  /// <summary>
  /// Backing values of the public static getters below. Methods inside this struct read these
  /// fields directly, which skips the initLevel check that every public getter makes before
  /// returning its field.
  /// </summary>
  internal static OutlineNodeTypes _None;
  internal static OutlineNodeTypes _TableObject;
  internal static OutlineNodeTypes _TableExtensionObject;
  internal static OutlineNodeTypes _PageObject;
  internal static OutlineNodeTypes _PageExtensionObject;
  internal static OutlineNodeTypes _PageCustomizationObject;
  internal static OutlineNodeTypes _EnumObject;
  internal static OutlineNodeTypes _EnumExtensionObject;
  internal static OutlineNodeTypes _CodeunitObject;
  internal static OutlineNodeTypes _InterfaceObject;
  internal static OutlineNodeTypes _QueryObject;
  internal static OutlineNodeTypes _ReportObject;
  internal static OutlineNodeTypes _ReportExtensionObject;
  internal static OutlineNodeTypes _XmlPortObject;
  internal static OutlineNodeTypes _ControlAddInObject;
  internal static OutlineNodeTypes _DotNetObject;
  internal static OutlineNodeTypes _ProfileObject;
  internal static OutlineNodeTypes _PermissionSetObject;
  internal static OutlineNodeTypes _PermissionSetExtensionObject;
  internal static OutlineNodeTypes _EntitlementObject;
  /// <summary>
  /// Type is the last kind that ToPrettyString tests, so it only names values that matched no other
  /// kind.
  /// </summary>
  internal static OutlineNodeTypes _Type;
  internal static OutlineNodeTypes _ScopeGlobal;
  internal static OutlineNodeTypes _ScopeLocal;
  internal static OutlineNodeTypes _ScopeProtected;
  internal static OutlineNodeTypes _ScopeInternal;
  internal static OutlineNodeTypes _PositioningBefore;
  internal static OutlineNodeTypes _PositioningAfter;
  internal static OutlineNodeTypes _PositioningFirst;
  internal static OutlineNodeTypes _PositioningLast;
  internal static OutlineNodeTypes _RequestPage;
  internal static OutlineNodeTypes _TextConstant;
  internal static OutlineNodeTypes _Enum;
  internal static OutlineNodeTypes _EnumExtension;
  internal static OutlineNodeTypes _EnumValue;
  internal static OutlineNodeTypes _DotNetAssembly;
  internal static OutlineNodeTypes _DotNetType;
  internal static OutlineNodeTypes _TableField;
  internal static OutlineNodeTypes _TableFieldModification;
  internal static OutlineNodeTypes _TableFieldGroup;
  internal static OutlineNodeTypes _TableFieldGroupModification;
  internal static OutlineNodeTypes _TableKey;
  internal static OutlineNodeTypes _Procedure;
  internal static OutlineNodeTypes _EventPublisher;
  internal static OutlineNodeTypes _EventSubscriber;
  internal static OutlineNodeTypes _Module;
  internal static OutlineNodeTypes _PageView;
  internal static OutlineNodeTypes _PageViewChange;
  internal static OutlineNodeTypes _AddViews;
  internal static OutlineNodeTypes _ModifyView;
  internal static OutlineNodeTypes _MoveViews;
  internal static OutlineNodeTypes _Parameter;
  internal static OutlineNodeTypes _Property;
  internal static OutlineNodeTypes _TableRelation;
  internal static OutlineNodeTypes _Annotation;
  internal static OutlineNodeTypes _PageControlGroup;
  internal static OutlineNodeTypes _CueGroup;
  internal static OutlineNodeTypes _Fixed;
  internal static OutlineNodeTypes _Grid;
  internal static OutlineNodeTypes _Group;
  internal static OutlineNodeTypes _Repeater;
  internal static OutlineNodeTypes _PageControlArea;
  internal static OutlineNodeTypes _PageLabel;
  internal static OutlineNodeTypes _PagePart;
  internal static OutlineNodeTypes _PageField;
  internal static OutlineNodeTypes _PageChartPart;
  internal static OutlineNodeTypes _PageSystemPart;
  internal static OutlineNodeTypes _PageUserControl;
  internal static OutlineNodeTypes _PageControlChange;
  internal static OutlineNodeTypes _AddControls;
  internal static OutlineNodeTypes _ModifyControl;
  internal static OutlineNodeTypes _MoveControls;
  internal static OutlineNodeTypes _PageActionArea;
  internal static OutlineNodeTypes _PageActionGroup;
  internal static OutlineNodeTypes _PageAction;
  internal static OutlineNodeTypes _PageActionRef;
  internal static OutlineNodeTypes _PageCustomAction;
  internal static OutlineNodeTypes _PageActionSeparator;
  internal static OutlineNodeTypes _PageActionChange;
  internal static OutlineNodeTypes _AddActions;
  internal static OutlineNodeTypes _ModifyAction;
  internal static OutlineNodeTypes _MoveActions;
  internal static OutlineNodeTypes _ReportDataItem;
  internal static OutlineNodeTypes _ReportColumn;
  internal static OutlineNodeTypes _ReportLayout;
  internal static OutlineNodeTypes _ReportLabel;
  internal static OutlineNodeTypes _ReportSection;
  internal static OutlineNodeTypes _ReportSectionControl;
  internal static OutlineNodeTypes _ReportDataItemChange;
  internal static OutlineNodeTypes _ReportModifyDataItem;
  internal static OutlineNodeTypes _ReportAddColumns;
  internal static OutlineNodeTypes _ReportAddDataItems;
  internal static OutlineNodeTypes _ReportExtensionRequestPage;
  /// <summary>
  /// The XmlPort node kinds run from _XmlPortNode to _XmlPortTextElement. IsDataItem and
  /// IsXmlPortNode test only _XmlPortNode.
  /// </summary>
  internal static OutlineNodeTypes _XmlPortNode;
  internal static OutlineNodeTypes _XmlPortTableElement;
  internal static OutlineNodeTypes _XmlPortFieldAttribute;
  internal static OutlineNodeTypes _XmlPortTextAttribute;
  internal static OutlineNodeTypes _XmlPortFieldElement;
  internal static OutlineNodeTypes _XmlPortTextElement;
  internal static OutlineNodeTypes _Variable;
  internal static OutlineNodeTypes _Trigger;
  internal static OutlineNodeTypes _TriggerEvent;
  internal static OutlineNodeTypes _Event;
  internal static OutlineNodeTypes _QueryDataItem;
  internal static OutlineNodeTypes _QueryColumn;
  internal static OutlineNodeTypes _QueryFilter;
  /// <summary>
  /// The marker fields from _Generic to _Abstract describe properties of a node rather than its
  /// kind, and are meant to be ORed onto a kind value.
  /// </summary>
  internal static OutlineNodeTypes _Generic;
  internal static OutlineNodeTypes _Virtual;
  internal static OutlineNodeTypes _Disabled;
  internal static OutlineNodeTypes _ObsoletePending;
  internal static OutlineNodeTypes _ObsoleteRemoved;
  internal static OutlineNodeTypes _ExtensionImport;
  internal static OutlineNodeTypes _ObjectExtension;
  internal static OutlineNodeTypes _ObjectCustomization;
  internal static OutlineNodeTypes _ImplementsInterface;
  internal static OutlineNodeTypes _InterfaceImplementation;
  internal static OutlineNodeTypes _Object;
  internal static OutlineNodeTypes _ExtensionConstruct;
  internal static OutlineNodeTypes _All;
  /// <summary>
  /// The two collective kinds that CollectionType returns for any page control kind and any page
  /// action kind. ToPrettyString itself never tests them.
  /// </summary>
  internal static OutlineNodeTypes _PageControlDeclaration;
  internal static OutlineNodeTypes _PageActionDeclaration;
  /// <summary>
  /// Concrete strips these bits before ToPrettyString runs its kind tests, so Abstract never
  /// affects which label is chosen.
  /// </summary>
  internal static OutlineNodeTypes _Abstract;
  /// <summary>
  /// Progress counter for static setup. Each getter compares it with its own threshold. nextBit
  /// needs at least 1, and the kind getters need between 4 and 124.
  /// </summary>
  internal static int initLevel;
  /// <summary>
  /// The only instance state. Every operator, comparison and flag test works on this vector, and
  /// because the field is readonly, a value never changes after construction.
  /// </summary>
  internal readonly BitVector128 bits;

  static OutlineNodeTypes()
  {
    // Writing and then reading InitTrigger makes up the whole body. The visible effect on this
    // struct is the reference to ViewModelUtilities, which makes the runtime run that type's
    // static initializer, if it has not run yet, when this struct's statics are first touched.
    ViewModelUtilities.InitTrigger = 0;
    _ = ViewModelUtilities.InitTrigger;
  }

  /// <summary>
  /// Orders values by their bit vectors through F#'s generic comparer, so sorting outline kinds
  /// follows BitVector128's own ordering, not the order of the getters in this file.
  /// </summary>
  public int CompareTo(OutlineNodeTypes obj) => this.bits.CompareTo((object) obj.bits, LanguagePrimitives.GenericComparer);

  /// <summary>
  /// The cast unboxes obj. A boxed value of another type throws InvalidCastException, and null
  /// throws NullReferenceException; neither is treated as smaller.
  /// </summary>
  public int CompareTo(object obj) => CompareTo((OutlineNodeTypes) obj);

  /// <summary>
  /// Structural comparison with a comparer supplied by the caller. The same unboxing rules as the
  /// untyped CompareTo apply to obj.
  /// </summary>
  public int CompareTo(object obj, System.Collections.IComparer comp) => this.bits.CompareTo(((OutlineNodeTypes) obj).bits, comp);

  /// <summary>
  /// Both shifted zero terms add nothing, so the hash is the vector's hash under comp plus a fixed
  /// offset, which wraps on overflow under unchecked arithmetic. For example, a vector hash of 10
  /// gives 10 - 1640531527 = -1640531517.
  /// </summary>
  public int GetHashCode(System.Collections.IEqualityComparer comp) => -1640531527 + (this.bits.GetHashCode(comp) + ((0 << 6) + (0 >> 2)));

  /// <summary>
  /// Passes F#'s generic equality comparer, so the result equals GetHashCode(comp) called with that
  /// same comparer.
  /// </summary>
  public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

  /// <summary>
  /// A null obj or a value of another type gives false instead of throwing. Only a matching type
  /// reaches the vector comparison with comp.
  /// </summary>
  public bool Equals(object obj, System.Collections.IEqualityComparer comp) => obj is OutlineNodeTypes && this.bits.Equals(((OutlineNodeTypes) obj).bits, comp);

  /// <summary>
  /// Stores the vector as given, with no check. Any bit pattern is a valid value, including
  /// combinations that no getter returns, such as two object kinds at once.
  /// </summary>
  public OutlineNodeTypes(BitVector128 bits) => this.bits = bits;

  /// <summary>
  /// Each getter below first compares initLevel with its own threshold and fails through
  /// FSharp.Core's FailStaticInit if static setup has not got that far, rather than returning the
  /// field's unset default. None needs level 4, the lowest of the kind getters.
  /// </summary>
  public static OutlineNodeTypes None
  {
    get
    {
      if (initLevel < 4)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _None;
    }
  }

  /// <summary>
  /// Type needs level 24. The thresholds follow the order of the backing fields, not the order of
  /// these getters, so Type sits just after the object kinds, which use levels 5 to 23.
  /// </summary>
  public static OutlineNodeTypes Type
  {
    get
    {
      if (initLevel < 24)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _Type;
    }
  }

  /// <summary>
  /// The scope kinds use levels 25 to 28 and the positioning kinds 29 to 32, in the same order as
  /// their fields.
  /// </summary>
  public static OutlineNodeTypes ScopeGlobal
  {
    get
    {
      if (initLevel < 25)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _ScopeGlobal;
    }
  }

  public static OutlineNodeTypes ScopeLocal
  {
    get
    {
      if (initLevel < 26)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _ScopeLocal;
    }
  }

  public static OutlineNodeTypes ScopeProtected
  {
    get
    {
      if (initLevel < 27)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _ScopeProtected;
    }
  }

  public static OutlineNodeTypes ScopeInternal
  {
    get
    {
      if (initLevel < 28)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _ScopeInternal;
    }
  }

  /// <summary>
  /// The four positioning values are what OfPositioning returns and what PositioningText looks for.
  /// An add or move kind carries one of them through the ...To factories.
  /// </summary>
  public static OutlineNodeTypes PositioningBefore
  {
    get
    {
      if (initLevel < 29)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _PositioningBefore;
    }
  }

  public static OutlineNodeTypes PositioningAfter
  {
    get
    {
      if (initLevel < 30)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _PositioningAfter;
    }
  }

  public static OutlineNodeTypes PositioningFirst
  {
    get
    {
      if (initLevel < 31)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _PositioningFirst;
    }
  }

  public static OutlineNodeTypes PositioningLast
  {
    get
    {
      if (initLevel < 32)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _PositioningLast;
    }
  }

  /// <summary>
  /// The object kinds use levels 5 to 23, one per kind, in field order from TableObject to
  /// EntitlementObject.
  /// </summary>
  public static OutlineNodeTypes TableObject
  {
    get
    {
      if (initLevel < 5)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _TableObject;
    }
  }

  public static OutlineNodeTypes TableExtensionObject
  {
    get
    {
      if (initLevel < 6)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _TableExtensionObject;
    }
  }

  public static OutlineNodeTypes PageObject
  {
    get
    {
      if (initLevel < 7)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _PageObject;
    }
  }

  public static OutlineNodeTypes PageExtensionObject
  {
    get
    {
      if (initLevel < 8)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _PageExtensionObject;
    }
  }

  public static OutlineNodeTypes PageCustomizationObject
  {
    get
    {
      if (initLevel < 9)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _PageCustomizationObject;
    }
  }

  public static OutlineNodeTypes EnumObject
  {
    get
    {
      if (initLevel < 10)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _EnumObject;
    }
  }

  public static OutlineNodeTypes EnumExtensionObject
  {
    get
    {
      if (initLevel < 11)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _EnumExtensionObject;
    }
  }

  public static OutlineNodeTypes CodeunitObject
  {
    get
    {
      if (initLevel < 12)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _CodeunitObject;
    }
  }

  public static OutlineNodeTypes InterfaceObject
  {
    get
    {
      if (initLevel < 13)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _InterfaceObject;
    }
  }

  public static OutlineNodeTypes QueryObject
  {
    get
    {
      if (initLevel < 14)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _QueryObject;
    }
  }

  public static OutlineNodeTypes ReportObject
  {
    get
    {
      if (initLevel < 15)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _ReportObject;
    }
  }

  public static OutlineNodeTypes ReportExtensionObject
  {
    get
    {
      if (initLevel < 16)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _ReportExtensionObject;
    }
  }

  public static OutlineNodeTypes XmlPortObject
  {
    get
    {
      if (initLevel < 17)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _XmlPortObject;
    }
  }

  public static OutlineNodeTypes ControlAddInObject
  {
    get
    {
      if (initLevel < 18)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _ControlAddInObject;
    }
  }

  public static OutlineNodeTypes DotNetObject
  {
    get
    {
      if (initLevel < 19)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _DotNetObject;
    }
  }

  public static OutlineNodeTypes ProfileObject
  {
    get
    {
      if (initLevel < 20)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _ProfileObject;
    }
  }

  public static OutlineNodeTypes PermissionSetObject
  {
    get
    {
      if (initLevel < 21)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _PermissionSetObject;
    }
  }

  public static OutlineNodeTypes PermissionSetExtensionObject
  {
    get
    {
      if (initLevel < 22)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _PermissionSetExtensionObject;
    }
  }

  public static OutlineNodeTypes EntitlementObject
  {
    get
    {
      if (initLevel < 23)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _EntitlementObject;
    }
  }

  /// <summary>
  /// RequestPage needs level 33. The kinds from TextConstant onward continue one level per field,
  /// up to Virtual at 110.
  /// </summary>
  public static OutlineNodeTypes RequestPage
  {
    get
    {
      if (initLevel < 33)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _RequestPage;
    }
  }

  /// <summary>
  /// ReportExtensionRequestPage needs level 95, far above RequestPage's 33. Its threshold matches
  /// its field's place after the report change kinds, not its place next to RequestPage in this
  /// file.
  /// </summary>
  public static OutlineNodeTypes ReportExtensionRequestPage
  {
    get
    {
      if (initLevel < 95)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _ReportExtensionRequestPage;
    }
  }

  public static OutlineNodeTypes TextConstant
  {
    get
    {
      if (initLevel < 34)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _TextConstant;
    }
  }

  public static OutlineNodeTypes Enum
  {
    get
    {
      if (initLevel < 35)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _Enum;
    }
  }

  public static OutlineNodeTypes EnumExtension
  {
    get
    {
      if (initLevel < 36)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _EnumExtension;
    }
  }

  public static OutlineNodeTypes EnumValue
  {
    get
    {
      if (initLevel < 37)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _EnumValue;
    }
  }

  public static OutlineNodeTypes DotNetAssembly
  {
    get
    {
      if (initLevel < 38)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _DotNetAssembly;
    }
  }

  public static OutlineNodeTypes DotNetType
  {
    get
    {
      if (initLevel < 39)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _DotNetType;
    }
  }

  public static OutlineNodeTypes TableField
  {
    get
    {
      if (initLevel < 40)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _TableField;
    }
  }

  public static OutlineNodeTypes TableFieldModification
  {
    get
    {
      if (initLevel < 41)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _TableFieldModification;
    }
  }

  public static OutlineNodeTypes TableFieldGroup
  {
    get
    {
      if (initLevel < 42)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _TableFieldGroup;
    }
  }

  public static OutlineNodeTypes TableFieldGroupModification
  {
    get
    {
      if (initLevel < 43)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _TableFieldGroupModification;
    }
  }

  public static OutlineNodeTypes TableKey
  {
    get
    {
      if (initLevel < 44)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _TableKey;
    }
  }

  /// <summary>
  /// Procedure, level 45, is the only kind whose label also depends on a second flag, the scope set
  /// through OfProcedureScope.
  /// </summary>
  public static OutlineNodeTypes Procedure
  {
    get
    {
      if (initLevel < 45)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _Procedure;
    }
  }

  public static OutlineNodeTypes EventPublisher
  {
    get
    {
      if (initLevel < 46)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _EventPublisher;
    }
  }

  public static OutlineNodeTypes EventSubscriber
  {
    get
    {
      if (initLevel < 47)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _EventSubscriber;
    }
  }

  public static OutlineNodeTypes Module
  {
    get
    {
      if (initLevel < 48)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _Module;
    }
  }

  public static OutlineNodeTypes PageView
  {
    get
    {
      if (initLevel < 49)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _PageView;
    }
  }

  public static OutlineNodeTypes PageViewChange
  {
    get
    {
      if (initLevel < 50)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _PageViewChange;
    }
  }

  public static OutlineNodeTypes AddViews
  {
    get
    {
      if (initLevel < 51)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _AddViews;
    }
  }

  public static OutlineNodeTypes ModifyView
  {
    get
    {
      if (initLevel < 52)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _ModifyView;
    }
  }

  public static OutlineNodeTypes MoveViews
  {
    get
    {
      if (initLevel < 53)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _MoveViews;
    }
  }

  public static OutlineNodeTypes Parameter
  {
    get
    {
      if (initLevel < 54)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _Parameter;
    }
  }

  public static OutlineNodeTypes Property
  {
    get
    {
      if (initLevel < 55)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _Property;
    }
  }

  public static OutlineNodeTypes TableRelation
  {
    get
    {
      if (initLevel < 56)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _TableRelation;
    }
  }

  public static OutlineNodeTypes Annotation
  {
    get
    {
      if (initLevel < 57)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _Annotation;
    }
  }

  /// <summary>
  /// Levels 58 to 63 cover the control group and the four group kinds that OfPageGroupKind returns,
  /// in field order.
  /// </summary>
  public static OutlineNodeTypes PageControlGroup
  {
    get
    {
      if (initLevel < 58)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _PageControlGroup;
    }
  }

  public static OutlineNodeTypes CueGroup
  {
    get
    {
      if (initLevel < 59)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _CueGroup;
    }
  }

  public static OutlineNodeTypes Fixed
  {
    get
    {
      if (initLevel < 60)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _Fixed;
    }
  }

  public static OutlineNodeTypes Grid
  {
    get
    {
      if (initLevel < 61)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _Grid;
    }
  }

  public static OutlineNodeTypes Group
  {
    get
    {
      if (initLevel < 62)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _Group;
    }
  }

  public static OutlineNodeTypes Repeater
  {
    get
    {
      if (initLevel < 63)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _Repeater;
    }
  }

  public static OutlineNodeTypes PageControlArea
  {
    get
    {
      if (initLevel < 64)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _PageControlArea;
    }
  }

  public static OutlineNodeTypes PageLabel
  {
    get
    {
      if (initLevel < 65)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _PageLabel;
    }
  }

  public static OutlineNodeTypes PagePart
  {
    get
    {
      if (initLevel < 66)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _PagePart;
    }
  }

  public static OutlineNodeTypes PageField
  {
    get
    {
      if (initLevel < 67)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _PageField;
    }
  }

  public static OutlineNodeTypes PageChartPart
  {
    get
    {
      if (initLevel < 68)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _PageChartPart;
    }
  }

  public static OutlineNodeTypes PageSystemPart
  {
    get
    {
      if (initLevel < 69)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _PageSystemPart;
    }
  }

  public static OutlineNodeTypes PageControlChange
  {
    get
    {
      if (initLevel < 71)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _PageControlChange;
    }
  }

  public static OutlineNodeTypes AddControls
  {
    get
    {
      if (initLevel < 72)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _AddControls;
    }
  }

  public static OutlineNodeTypes ModifyControl
  {
    get
    {
      if (initLevel < 73)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _ModifyControl;
    }
  }

  public static OutlineNodeTypes MoveControls
  {
    get
    {
      if (initLevel < 74)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _MoveControls;
    }
  }

  /// <summary>
  /// PageUserControl is checked against 70, lower than the change kinds above it at 71 to 74. This
  /// matches its field's position before _PageControlChange.
  /// </summary>
  public static OutlineNodeTypes PageUserControl
  {
    get
    {
      if (initLevel < 70)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _PageUserControl;
    }
  }

  public static OutlineNodeTypes PageActionArea
  {
    get
    {
      if (initLevel < 75)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _PageActionArea;
    }
  }

  public static OutlineNodeTypes PageActionGroup
  {
    get
    {
      if (initLevel < 76)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _PageActionGroup;
    }
  }

  public static OutlineNodeTypes PageAction
  {
    get
    {
      if (initLevel < 77)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _PageAction;
    }
  }

  public static OutlineNodeTypes PageActionRef
  {
    get
    {
      if (initLevel < 78)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _PageActionRef;
    }
  }

  public static OutlineNodeTypes PageCustomAction
  {
    get
    {
      if (initLevel < 79)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _PageCustomAction;
    }
  }

  public static OutlineNodeTypes PageActionSeparator
  {
    get
    {
      if (initLevel < 80)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _PageActionSeparator;
    }
  }

  public static OutlineNodeTypes PageActionChange
  {
    get
    {
      if (initLevel < 81)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _PageActionChange;
    }
  }

  public static OutlineNodeTypes AddActions
  {
    get
    {
      if (initLevel < 82)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _AddActions;
    }
  }

  public static OutlineNodeTypes ModifyAction
  {
    get
    {
      if (initLevel < 83)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _ModifyAction;
    }
  }

  public static OutlineNodeTypes MoveActions
  {
    get
    {
      if (initLevel < 84)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _MoveActions;
    }
  }

  /// <summary>
  /// The report kinds use levels 85 to 94 in field order. The XmlPort kinds then follow from 96,
  /// after ReportExtensionRequestPage at 95.
  /// </summary>
  public static OutlineNodeTypes ReportDataItem
  {
    get
    {
      if (initLevel < 85)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _ReportDataItem;
    }
  }

  public static OutlineNodeTypes ReportColumn
  {
    get
    {
      if (initLevel < 86)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _ReportColumn;
    }
  }

  public static OutlineNodeTypes ReportLayout
  {
    get
    {
      if (initLevel < 87)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _ReportLayout;
    }
  }

  public static OutlineNodeTypes ReportLabel
  {
    get
    {
      if (initLevel < 88)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _ReportLabel;
    }
  }

  public static OutlineNodeTypes ReportSection
  {
    get
    {
      if (initLevel < 89)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _ReportSection;
    }
  }

  public static OutlineNodeTypes ReportSectionControl
  {
    get
    {
      if (initLevel < 90)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _ReportSectionControl;
    }
  }

  public static OutlineNodeTypes ReportDataItemChange
  {
    get
    {
      if (initLevel < 91)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _ReportDataItemChange;
    }
  }

  public static OutlineNodeTypes ReportModifyDataItem
  {
    get
    {
      if (initLevel < 92)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _ReportModifyDataItem;
    }
  }

  public static OutlineNodeTypes ReportAddColumns
  {
    get
    {
      if (initLevel < 93)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _ReportAddColumns;
    }
  }

  public static OutlineNodeTypes ReportAddDataItems
  {
    get
    {
      if (initLevel < 94)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _ReportAddDataItems;
    }
  }

  public static OutlineNodeTypes XmlPortNode
  {
    get
    {
      if (initLevel < 96)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _XmlPortNode;
    }
  }

  public static OutlineNodeTypes XmlPortTableElement
  {
    get
    {
      if (initLevel < 97)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _XmlPortTableElement;
    }
  }

  public static OutlineNodeTypes XmlPortFieldAttribute
  {
    get
    {
      if (initLevel < 98)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _XmlPortFieldAttribute;
    }
  }

  public static OutlineNodeTypes XmlPortTextAttribute
  {
    get
    {
      if (initLevel < 99)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _XmlPortTextAttribute;
    }
  }

  public static OutlineNodeTypes XmlPortFieldElement
  {
    get
    {
      if (initLevel < 100)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _XmlPortFieldElement;
    }
  }

  public static OutlineNodeTypes XmlPortTextElement
  {
    get
    {
      if (initLevel < 101)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _XmlPortTextElement;
    }
  }

  /// <summary>
  /// Variable, Trigger, TriggerEvent and Event use levels 102 to 105, and the three query kinds use
  /// 106 to 108.
  /// </summary>
  public static OutlineNodeTypes Variable
  {
    get
    {
      if (initLevel < 102)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _Variable;
    }
  }

  public static OutlineNodeTypes Trigger
  {
    get
    {
      if (initLevel < 103)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _Trigger;
    }
  }

  public static OutlineNodeTypes TriggerEvent
  {
    get
    {
      if (initLevel < 104)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _TriggerEvent;
    }
  }

  public static OutlineNodeTypes Event
  {
    get
    {
      if (initLevel < 105)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _Event;
    }
  }

  public static OutlineNodeTypes QueryDataItem
  {
    get
    {
      if (initLevel < 106)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _QueryDataItem;
    }
  }

  public static OutlineNodeTypes QueryColumn
  {
    get
    {
      if (initLevel < 107)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _QueryColumn;
    }
  }

  public static OutlineNodeTypes QueryFilter
  {
    get
    {
      if (initLevel < 108)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _QueryFilter;
    }
  }

  public static OutlineNodeTypes Generic
  {
    get
    {
      if (initLevel < 109)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _Generic;
    }
  }

  public static OutlineNodeTypes Virtual
  {
    get
    {
      if (initLevel < 110)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _Virtual;
    }
  }

  /// <summary>
  /// PageControlDeclaration and PageActionDeclaration need levels 122 and 123, above All at 121,
  /// matching the position of their fields after _All.
  /// </summary>
  public static OutlineNodeTypes PageControlDeclaration
  {
    get
    {
      if (initLevel < 122)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _PageControlDeclaration;
    }
  }

  public static OutlineNodeTypes PageActionDeclaration
  {
    get
    {
      if (initLevel < 123)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _PageActionDeclaration;
    }
  }

  /// <summary>
  /// The marker getters from Disabled to Object use levels 111 to 119, in field order.
  /// </summary>
  public static OutlineNodeTypes Disabled
  {
    get
    {
      if (initLevel < 111)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _Disabled;
    }
  }

  public static OutlineNodeTypes ObsoletePending
  {
    get
    {
      if (initLevel < 112)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _ObsoletePending;
    }
  }

  public static OutlineNodeTypes ObsoleteRemoved
  {
    get
    {
      if (initLevel < 113)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _ObsoleteRemoved;
    }
  }

  public static OutlineNodeTypes ExtensionImport
  {
    get
    {
      if (initLevel < 114)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _ExtensionImport;
    }
  }

  public static OutlineNodeTypes ObjectExtension
  {
    get
    {
      if (initLevel < 115)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _ObjectExtension;
    }
  }

  public static OutlineNodeTypes ObjectCustomization
  {
    get
    {
      if (initLevel < 116)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _ObjectCustomization;
    }
  }

  public static OutlineNodeTypes ImplementsInterface
  {
    get
    {
      if (initLevel < 117)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _ImplementsInterface;
    }
  }

  public static OutlineNodeTypes InterfaceImplementation
  {
    get
    {
      if (initLevel < 118)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _InterfaceImplementation;
    }
  }

  public static OutlineNodeTypes Object
  {
    get
    {
      if (initLevel < 119)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _Object;
    }
  }

  public static OutlineNodeTypes All
  {
    get
    {
      if (initLevel < 121)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _All;
    }
  }

  /// <summary>
  /// Abstract checks 124, the highest level any getter requires, which is also what Concrete
  /// requires.
  /// </summary>
  public static OutlineNodeTypes Abstract
  {
    get
    {
      if (initLevel < 124)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return _Abstract;
    }
  }

  /// <summary>
  /// Returns the stored vector as it is.
  /// </summary>
  public BitVector128 Bits => this.bits;

  /// <summary>
  /// This value with every bit of Abstract removed. It checks level 124 itself because it reads
  /// _Abstract directly instead of going through the Abstract getter.
  /// </summary>
  public OutlineNodeTypes Concrete
  {
    get
    {
      if (initLevel < 124)
        LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
      return Except(OutlineNodeTypes._Abstract);
    }
  }

  /// <summary>
  /// True when every bit set in types is also set here, tested separately on the Lower and Upper
  /// halves, and both halves must pass. For example, with Lower 1010 here, a Lower of 0010 passes
  /// because 1010 &amp; 0010 = 0010, while 0110 fails because 1010 &amp; 0110 = 0010, not 0110.
  /// </summary>
  internal bool Contains(OutlineNodeTypes types)
  {
    return (this.bits.Lower & types.bits.Lower) == types.bits.Lower && (this.bits.Upper & types.bits.Upper) == types.bits.Upper;
  }

  /// <summary>
  /// Union of two flag sets. The ...To factories use it to attach a positioning flag to an add or
  /// move kind.
  /// </summary>
  public static OutlineNodeTypes operator |(OutlineNodeTypes a, OutlineNodeTypes b) => new OutlineNodeTypes(a.bits.Or(b.bits));

  /// <summary>
  /// Intersection: the result keeps only the bits set in both operands.
  /// </summary>
  public static OutlineNodeTypes operator &(OutlineNodeTypes a, OutlineNodeTypes b) => new OutlineNodeTypes(a.bits.And(b.bits));

  /// <summary>
  /// Complement of the whole vector, as computed by BitVector128.Not.
  /// </summary>
  public static OutlineNodeTypes operator !(OutlineNodeTypes a) => new OutlineNodeTypes(a.bits.Not);

  /// <summary>
  /// Removes a's bits from this value and keeps every other bit. Concrete uses it with Abstract.
  /// </summary>
  public OutlineNodeTypes Except(OutlineNodeTypes a) => new OutlineNodeTypes(this.bits.Except(a.bits));

  /// <summary>
  /// Same test as Contains. A value with several bits counts only when all of its bits are present
  /// here, not just any one of them.
  /// </summary>
  public bool HasFlag(OutlineNodeTypes a) => Contains(a);

  /// <summary>
  /// Turns both ToPrettyString options on, so the text is spaced and plural.
  /// </summary>
  public override string ToString() => ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(true));

  /// <summary>
  /// Names the positioning flag carried by an add or move kind. The checks run Before, After,
  /// First, Last, and the first match wins. A value with none of the four yields a marker string in
  /// place of a word.
  /// </summary>
  public string PositioningText()
  {
    OutlineNodeTypes a = this;
    // HasFlagPattern returns an F# option, and a null reference is its None case, so a non-null
    // result means the flag matched.
    FSharpOption<Unit> unitOption1 = OutlineNodeTypesHelper.HasFlagPattern(OutlineNodeTypes._PositioningBefore, a);
    if (unitOption1 != null)
      return "Before";
    FSharpOption<Unit> unitOption2 = OutlineNodeTypesHelper.HasFlagPattern(OutlineNodeTypes._PositioningAfter, a);
    if (unitOption2 != null)
      return "After";
    FSharpOption<Unit> unitOption3 = OutlineNodeTypesHelper.HasFlagPattern(OutlineNodeTypes._PositioningFirst, a);
    if (unitOption3 != null)
      return "First";
    // The last test returns Last on a match, or the marker string when no positioning flag was
    // found at all.
    return OutlineNodeTypesHelper.HasFlagPattern(OutlineNodeTypes._PositioningLast, a) == null ? "?MISSING_POSITIONING\u00BF" : "Last";
  }

  /// <summary>
  /// Builds the display label of this kind. spaced and pluralized are F# optional arguments, and a
  /// null option or Some(false) both mean off, so ToPrettyString(null, null) gives the singular
  /// label with its spaces removed.
  /// </summary>
  public string ToPrettyString(
    [OptionalArgument] FSharpOption<bool> spaced,
    [OptionalArgument] FSharpOption<bool> pluralized)
  {
    // plural is captured by the Pluralize local function below, so it is fixed once here before
    // any label is built.
    bool plural = pluralized != null && pluralized.Value;

    // Appends to noun whatever ViewModelUtilities.PluralSuffix returns for the plural flag and the
    // character 's', by filling the %P() hole of an F# format string. Nouns with irregular
    // plurals, such as Property and DotNet Assembly, bypass this helper.
    string Pluralize(string noun) => PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string>(noun + "%P()", new object[]
    {
      ViewModelUtilities.PluralSuffix<char>(plural, 's')
    }, null));

    // Joins the prefix, a space and the positioning word. For example, Add Controls and First give
    // Add Controls First. Labels built this way are never pluralized.
    static string WithPositioning(string prefix, string positioning) => PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string>(prefix + " %P()", new object[]
    {
      positioning
    }, null));

    // The kind tests below run on this value with the Abstract bits stripped. The extension,
    // customization, interface and module tests, by contrast, look at the full value.
    OutlineNodeTypes concrete = Concrete;
    // self keeps every bit, including Abstract ones, for the HasFlagPattern tests at the head of
    // the chain.
    OutlineNodeTypes self = this;
    string label;
    // The chain is ordered, and the first matching test sets the label, so a value matching
    // several kinds shows the earliest one. The marker kinds such as ObjectExtension are tested
    // first and therefore outrank the object kind, and PageChartPart and PageSystemPart come
    // before PagePart. Moving a branch can change labels. A value matching nothing gets a marker
    // string in place of a name.
    if (OutlineNodeTypesHelper.HasFlagPattern(ObjectExtension, self) != null)
      label = Pluralize("Extension");
    else if (OutlineNodeTypesHelper.HasFlagPattern(ObjectCustomization, self) != null)
      label = Pluralize("Customization");
    else if (OutlineNodeTypesHelper.HasFlagPattern(ImplementsInterface, self) != null)
      label = "Implements";
    else if (OutlineNodeTypesHelper.HasFlagPattern(InterfaceImplementation, self) != null)
      label = Pluralize("Implementation");
    else if (OutlineNodeTypesHelper.HasFlagPattern(Module, self) != null)
      label = Pluralize("Module");
    else if (OutlineNodeTypesHelper.HasTypePattern(TableObject, concrete) != null)
      label = Pluralize("Table");
    else if (OutlineNodeTypesHelper.HasTypePattern(TableExtensionObject, concrete) != null)
      label = Pluralize("TableExtension");
    else if (OutlineNodeTypesHelper.HasTypePattern(PageObject, concrete) != null)
      label = Pluralize("Page");
    else if (OutlineNodeTypesHelper.HasTypePattern(PageExtensionObject, concrete) != null)
      label = Pluralize("PageExtension");
    else if (OutlineNodeTypesHelper.HasTypePattern(PageCustomizationObject, concrete) != null)
      label = Pluralize("PageCustomization");
    else if (OutlineNodeTypesHelper.HasTypePattern(EnumObject, concrete) != null)
      label = Pluralize("Enum");
    else if (OutlineNodeTypesHelper.HasTypePattern(EnumExtensionObject, concrete) != null)
      label = Pluralize("EnumExtension");
    else if (OutlineNodeTypesHelper.HasTypePattern(CodeunitObject, concrete) != null)
      label = Pluralize("Codeunit");
    else if (OutlineNodeTypesHelper.HasTypePattern(InterfaceObject, concrete) != null)
      label = Pluralize("Interface");
    else if (OutlineNodeTypesHelper.HasTypePattern(QueryObject, concrete) != null)
      label = Pluralize("Query");
    else if (OutlineNodeTypesHelper.HasTypePattern(ReportObject, concrete) != null)
      label = Pluralize("Report");
    else if (OutlineNodeTypesHelper.HasTypePattern(ReportExtensionObject, concrete) != null)
      label = Pluralize("ReportExtension");
    else if (OutlineNodeTypesHelper.HasTypePattern(XmlPortObject, concrete) != null)
      label = Pluralize("XmlPort");
    else if (OutlineNodeTypesHelper.HasTypePattern(ControlAddInObject, concrete) != null)
      label = Pluralize("ControlAddIn");
    else if (OutlineNodeTypesHelper.HasTypePattern(DotNetObject, concrete) != null)
      label = "DotNet";
    else if (OutlineNodeTypesHelper.HasTypePattern(ProfileObject, concrete) != null)
      label = Pluralize("Profile");
    else if (OutlineNodeTypesHelper.HasTypePattern(PermissionSetObject, concrete) != null)
      label = Pluralize("PermissionSet");
    else if (OutlineNodeTypesHelper.HasTypePattern(PermissionSetExtensionObject, concrete) != null)
      label = Pluralize("PermissionSetExtension");
    else if (OutlineNodeTypesHelper.HasTypePattern(EntitlementObject, concrete) != null)
      label = Pluralize("Entitlement");
    else if (OutlineNodeTypesHelper.HasTypePattern(RequestPage, concrete) != null)
      label = "Request Page";
    else if (OutlineNodeTypesHelper.HasTypePattern(ReportExtensionRequestPage, concrete) != null)
      label = "Request Page Extension";
    else if (OutlineNodeTypesHelper.HasTypePattern(TextConstant, concrete) != null)
      label = Pluralize("Text Constant");
    else if (OutlineNodeTypesHelper.HasTypePattern(TableField, concrete) != null)
      label = Pluralize("Field");
    else if (OutlineNodeTypesHelper.HasTypePattern(TableFieldModification, concrete) != null)
      label = Pluralize("Field Modification");
    else if (OutlineNodeTypesHelper.HasTypePattern(TableFieldGroup, concrete) != null)
      label = Pluralize("Field Group");
    else if (OutlineNodeTypesHelper.HasTypePattern(TableFieldGroupModification, concrete) != null)
      label = Pluralize("Field Group Modification");
    else if (OutlineNodeTypesHelper.HasTypePattern(TableKey, concrete) != null)
      label = Pluralize("Key");
    else if (OutlineNodeTypesHelper.HasTypePattern(Procedure, concrete) != null)
    {
      // A procedure also gets a scope word. scope is the same stripped value as concrete, computed
      // again here.
      OutlineNodeTypes scope = Concrete;
      // Scopes are tried in the order Global, Local, Protected, Internal. A procedure with no
      // scope flag falls back to plain Procedure, the same label as Global.
      if (OutlineNodeTypesHelper.HasTypePattern(ScopeGlobal, scope) != null)
        label = Pluralize("Procedure");
      else if (OutlineNodeTypesHelper.HasTypePattern(ScopeLocal, scope) != null)
        label = Pluralize("Local Procedure");
      else if (OutlineNodeTypesHelper.HasTypePattern(ScopeProtected, scope) != null)
        label = Pluralize("Protected Procedure");
      else if (OutlineNodeTypesHelper.HasTypePattern(ScopeInternal, scope) != null)
        label = Pluralize("Internal Procedure");
      else
        label = Pluralize("Procedure");
    }
    else if (OutlineNodeTypesHelper.HasTypePattern(Parameter, concrete) != null)
      label = Pluralize("Parameter");
    else if (OutlineNodeTypesHelper.HasTypePattern(Annotation, concrete) != null)
      label = Pluralize("Annotation");
    else if (OutlineNodeTypesHelper.HasTypePattern(Property, concrete) != null)
      label = !plural ? "Property" : "Properties";
    else if (OutlineNodeTypesHelper.HasTypePattern(TableRelation, concrete) != null)
      label = Pluralize("Table Relation");
    else if (OutlineNodeTypesHelper.HasTypePattern(EnumValue, concrete) != null)
      label = Pluralize("Enum Value");
    else if (OutlineNodeTypesHelper.HasTypePattern(DotNetAssembly, concrete) != null)
      label = !plural ? "DotNet Assembly" : "DotNet Assemblies";
    else if (OutlineNodeTypesHelper.HasTypePattern(DotNetType, concrete) != null)
      label = Pluralize("DotNet Type");
    else if (OutlineNodeTypesHelper.HasTypePattern(PageControlArea, concrete) != null)
      label = Pluralize("Control Area");
    else if (OutlineNodeTypesHelper.HasTypePattern(PageControlGroup, concrete) != null)
      label = Pluralize("Control Group");
    else if (OutlineNodeTypesHelper.HasTypePattern(CueGroup, concrete) != null)
      label = Pluralize("Cue Group");
    else if (OutlineNodeTypesHelper.HasTypePattern(Fixed, concrete) != null)
      label = Pluralize("Fixed");
    else if (OutlineNodeTypesHelper.HasTypePattern(Grid, concrete) != null)
      label = Pluralize("Grid");
    else if (OutlineNodeTypesHelper.HasTypePattern(Group, concrete) != null)
      label = Pluralize("Group");
    else if (OutlineNodeTypesHelper.HasTypePattern(Repeater, concrete) != null)
      label = Pluralize("Repeater");
    else if (OutlineNodeTypesHelper.HasTypePattern(PageLabel, concrete) != null)
      label = Pluralize("Label");
    else if (OutlineNodeTypesHelper.HasTypePattern(PageField, concrete) != null)
      label = Pluralize("Field");
    else if (OutlineNodeTypesHelper.HasTypePattern(PageChartPart, concrete) != null)
      label = Pluralize("Chart Part");
    else if (OutlineNodeTypesHelper.HasTypePattern(PageSystemPart, concrete) != null)
      label = Pluralize("System Part");
    else if (OutlineNodeTypesHelper.HasTypePattern(PagePart, concrete) != null)
      label = Pluralize("Page Part");
    else if (OutlineNodeTypesHelper.HasTypePattern(PageUserControl, concrete) != null)
      label = Pluralize("User Control");
    else if (OutlineNodeTypesHelper.HasTypePattern(PageActionArea, concrete) != null)
      label = Pluralize("Action Area");
    else if (OutlineNodeTypesHelper.HasTypePattern(PageActionGroup, concrete) != null)
      label = Pluralize("Action Group");
    else if (OutlineNodeTypesHelper.HasTypePattern(PageAction, concrete) != null)
      label = Pluralize("Action");
    else if (OutlineNodeTypesHelper.HasTypePattern(PageActionRef, concrete) != null)
      label = Pluralize("Action Reference");
    else if (OutlineNodeTypesHelper.HasTypePattern(PageCustomAction, concrete) != null)
      label = Pluralize("Custom Action");
    else if (OutlineNodeTypesHelper.HasTypePattern(PageActionSeparator, concrete) != null)
      label = Pluralize("Action Separator");
    else if (OutlineNodeTypesHelper.HasTypePattern(PageControlChange, concrete) != null)
      label = Pluralize("Control Change");
    else if (OutlineNodeTypesHelper.HasTypePattern(AddControls, concrete) != null)
      label = WithPositioning("Add Controls", this.PositioningText());
    else if (OutlineNodeTypesHelper.HasTypePattern(ModifyControl, concrete) != null)
      label = "Modify Control";
    else if (OutlineNodeTypesHelper.HasTypePattern(MoveControls, concrete) != null)
      label = WithPositioning("Move Controls", this.PositioningText());
    else if (OutlineNodeTypesHelper.HasTypePattern(PageActionChange, concrete) != null)
      label = Pluralize("Action Change");
    else if (OutlineNodeTypesHelper.HasTypePattern(AddActions, concrete) != null)
      label = WithPositioning("Add Actions", this.PositioningText());
    else if (OutlineNodeTypesHelper.HasTypePattern(ModifyAction, concrete) != null)
      label = "Modify Action";
    else if (OutlineNodeTypesHelper.HasTypePattern(MoveActions, concrete) != null)
      label = WithPositioning("Move Actions", this.PositioningText());
    else if (OutlineNodeTypesHelper.HasTypePattern(PageView, concrete) != null)
      label = Pluralize("View");
    else if (OutlineNodeTypesHelper.HasTypePattern(PageViewChange, concrete) != null)
      label = Pluralize("View Change");
    else if (OutlineNodeTypesHelper.HasTypePattern(AddViews, concrete) != null)
      label = WithPositioning("Add Views", this.PositioningText());
    else if (OutlineNodeTypesHelper.HasTypePattern(ModifyView, concrete) != null)
      label = "Modify View";
    else if (OutlineNodeTypesHelper.HasTypePattern(MoveViews, concrete) != null)
      label = WithPositioning("Move Views", this.PositioningText());
    else if (OutlineNodeTypesHelper.HasTypePattern(ReportDataItem, concrete) != null)
      label = Pluralize("Data Item");
    else if (OutlineNodeTypesHelper.HasTypePattern(ReportColumn, concrete) != null)
      label = Pluralize("Column");
    else if (OutlineNodeTypesHelper.HasTypePattern(ReportLayout, concrete) != null)
      label = Pluralize("Layout");
    else if (OutlineNodeTypesHelper.HasTypePattern(ReportLabel, concrete) != null)
      label = Pluralize("Label");
    else if (OutlineNodeTypesHelper.HasTypePattern(ReportSection, concrete) != null)
      label = Pluralize("Section");
    else if (OutlineNodeTypesHelper.HasTypePattern(ReportSectionControl, concrete) != null)
      label = Pluralize("Section Control");
    else if (OutlineNodeTypesHelper.HasTypePattern(ReportModifyDataItem, concrete) != null)
      label = Pluralize("Modify Data Item");
    else if (OutlineNodeTypesHelper.HasTypePattern(ReportDataItemChange, concrete) != null)
      label = Pluralize("Data Item Change");
    else if (OutlineNodeTypesHelper.HasTypePattern(ReportAddColumns, concrete) != null)
      label = "Add Columns";
    else if (OutlineNodeTypesHelper.HasTypePattern(ReportAddDataItems, concrete) != null)
      label = WithPositioning("Add Data Items", this.PositioningText());
    else if (OutlineNodeTypesHelper.HasTypePattern(XmlPortNode, concrete) != null)
      label = Pluralize("Xml Node");
    else if (OutlineNodeTypesHelper.HasTypePattern(XmlPortTableElement, concrete) != null)
      label = Pluralize("Table Element");
    else if (OutlineNodeTypesHelper.HasTypePattern(XmlPortFieldAttribute, concrete) != null)
      label = Pluralize("Field Attribute");
    else if (OutlineNodeTypesHelper.HasTypePattern(XmlPortTextAttribute, concrete) != null)
      label = Pluralize("Text Attribute");
    else if (OutlineNodeTypesHelper.HasTypePattern(XmlPortFieldElement, concrete) != null)
      label = Pluralize("FieldElement");
    else if (OutlineNodeTypesHelper.HasTypePattern(XmlPortTextElement, concrete) != null)
      label = Pluralize("Text Element");
    else if (OutlineNodeTypesHelper.HasTypePattern(Variable, concrete) != null)
      label = Pluralize("Variable");
    else if (OutlineNodeTypesHelper.HasTypePattern(Trigger, concrete) != null)
      label = Pluralize("Trigger");
    else if (OutlineNodeTypesHelper.HasTypePattern(TriggerEvent, concrete) != null)
      label = Pluralize("Trigger Event");
    else if (OutlineNodeTypesHelper.HasTypePattern(EventPublisher, concrete) != null)
      label = Pluralize("Event Publisher");
    else if (OutlineNodeTypesHelper.HasTypePattern(EventSubscriber, concrete) != null)
      label = Pluralize("Event Subscriber");
    else if (OutlineNodeTypesHelper.HasTypePattern(Event, concrete) != null)
      label = Pluralize("Event");
    else if (OutlineNodeTypesHelper.HasTypePattern(QueryDataItem, concrete) != null)
      label = Pluralize("Data Item");
    else if (OutlineNodeTypesHelper.HasTypePattern(QueryColumn, concrete) != null)
      label = Pluralize("Column");
    else if (OutlineNodeTypesHelper.HasTypePattern(QueryFilter, concrete) != null)
      label = Pluralize("Filter");
    else if (OutlineNodeTypesHelper.HasTypePattern(Type, concrete) != null)
      label = Pluralize("Type");
    else
      label = "?UNRECOGNIZED_NODE_TYPE\u00BF";

    // text holds the label after the collective override below has been applied.
    string text;
    // Singular labels pass through unchanged, even for page controls and actions.
    if (!plural)
    {
      text = label;
    }
    else
    {
      // In plural form, any page control kind becomes Controls and any page action kind becomes
      // Actions, replacing the specific label. Controls are checked first, and CollectionType uses
      // the same pairing.
      text = !this.IsPageControlDeclaration ? (!this.IsPageActionDeclaration ? label : "Actions") : "Controls";
    }
    // Unless spaced is Some(true), every space is removed. For example, the plural label DotNet
    // Assemblies becomes DotNetAssemblies, and Add Controls First becomes AddControlsFirst.
    return spaced != null && spaced.Value ? text : text.Replace(" ", "");
  }

  /// <summary>
  /// Each plain Is property below is Contains with one kind: it is true when all of that kind's
  /// bits are set here, whatever else is also set.
  /// </summary>
  public bool IsModule => Contains(OutlineNodeTypes._Module);

  public bool IsTableObject => Contains(OutlineNodeTypes._TableObject);

  public bool IsTableExtensionObject => Contains(OutlineNodeTypes._TableExtensionObject);

  public bool IsPageObject => Contains(OutlineNodeTypes._PageObject);

  public bool IsPageExtensionObject => Contains(OutlineNodeTypes._PageExtensionObject);

  public bool IsPageCustomizationObject => Contains(OutlineNodeTypes._PageCustomizationObject);

  public bool IsEnumObject => Contains(OutlineNodeTypes._EnumObject);

  public bool IsEnumExtensionObject => Contains(OutlineNodeTypes._EnumExtensionObject);

  public bool IsCodeunitObject => Contains(OutlineNodeTypes._CodeunitObject);

  public bool IsInterfaceObject => Contains(OutlineNodeTypes._InterfaceObject);

  public bool IsQueryObject => Contains(OutlineNodeTypes._QueryObject);

  public bool IsReportObject => Contains(OutlineNodeTypes._ReportObject);

  public bool IsReportExtensionObject => Contains(OutlineNodeTypes._ReportExtensionObject);

  public bool IsXmlPortObject => Contains(OutlineNodeTypes._XmlPortObject);

  public bool IsControlAddInObject => Contains(OutlineNodeTypes._ControlAddInObject);

  public bool IsDotNetObject => Contains(OutlineNodeTypes._DotNetObject);

  public bool IsProfileObject => Contains(OutlineNodeTypes._ProfileObject);

  public bool IsPermissionSetObject => Contains(OutlineNodeTypes._PermissionSetObject);

  public bool IsPermissionSetExtensionObject => Contains(OutlineNodeTypes._PermissionSetExtensionObject);

  public bool IsEntitlementObject => Contains(OutlineNodeTypes._EntitlementObject);

  public bool IsImplementsInterface => Contains(OutlineNodeTypes._ImplementsInterface);

  public bool IsInterfaceImplementation => Contains(OutlineNodeTypes._InterfaceImplementation);

  /// <summary>
  /// IsCustomization and IsExtensionObject test the ObjectCustomization and ObjectExtension marker
  /// flags, not the PageCustomizationObject or TableExtensionObject kinds.
  /// </summary>
  public bool IsCustomization => Contains(OutlineNodeTypes._ObjectCustomization);

  public bool IsExtensionObject => Contains(OutlineNodeTypes._ObjectExtension);

  public bool IsVirtual => Contains(OutlineNodeTypes._Virtual);

  /// <summary>
  /// IsKey and IsField check only the table kinds. Page fields are tested by IsPageField.
  /// </summary>
  public bool IsKey => Contains(OutlineNodeTypes._TableKey);

  public bool IsField => Contains(OutlineNodeTypes._TableField);

  /// <summary>
  /// The three status flags are tested independently here. The IsPrimarily properties further down
  /// combine them with a precedence.
  /// </summary>
  public bool IsDisabled => Contains(OutlineNodeTypes._Disabled);

  public bool IsObsoletePending => Contains(OutlineNodeTypes._ObsoletePending);

  public bool IsObsoleteRemoved => Contains(OutlineNodeTypes._ObsoleteRemoved);

  public bool IsFieldModification => Contains(OutlineNodeTypes._TableFieldModification);

  public bool IsFieldGroup => Contains(OutlineNodeTypes._TableFieldGroup);

  public bool IsFieldGroupModification => Contains(OutlineNodeTypes._TableFieldGroupModification);

  public bool IsTrigger => Contains(OutlineNodeTypes._Trigger);

  public bool IsTriggerEvent => Contains(OutlineNodeTypes._TriggerEvent);

  public bool IsEventPublisher => Contains(OutlineNodeTypes._EventPublisher);

  public bool IsEventSubscriber => Contains(OutlineNodeTypes._EventSubscriber);

  public bool IsEnumValue => Contains(OutlineNodeTypes._EnumValue);

  public bool IsDotNetAssembly => Contains(OutlineNodeTypes._DotNetAssembly);

  public bool IsDotNetType => Contains(OutlineNodeTypes._DotNetType);

  public bool IsRequestPage => Contains(OutlineNodeTypes._RequestPage);

  /// <summary>
  /// True for any of eight page control kinds: group, area, label, part, field, chart part, system
  /// part or user control. The short-circuit chain returns the user control test only when all the
  /// others failed.
  /// </summary>
  public bool IsPageControlDeclaration
  {
    get
    {
      if (!this.IsPageControlGroup && !this.IsPageControlArea && !this.IsPageLabel && !this.IsPagePart && !this.IsPageField && !this.IsPageChartPart && !this.IsPageSystemPart)
        return this.IsPageUserControl;
      return true;
    }
  }

  public bool IsPageControlGroup => Contains(OutlineNodeTypes._PageControlGroup);

  public bool IsPageControlArea => Contains(OutlineNodeTypes._PageControlArea);

  public bool IsPageLabel => Contains(OutlineNodeTypes._PageLabel);

  public bool IsPagePart => Contains(OutlineNodeTypes._PagePart);

  public bool IsPageField => Contains(OutlineNodeTypes._PageField);

  public bool IsPageChartPart => Contains(OutlineNodeTypes._PageChartPart);

  public bool IsPageSystemPart => Contains(OutlineNodeTypes._PageSystemPart);

  /// <summary>
  /// IsPageControlChange is not one of the eight kinds in IsPageControlDeclaration, so change kinds
  /// keep their own plural label.
  /// </summary>
  public bool IsPageControlChange => Contains(OutlineNodeTypes._PageControlChange);

  public bool IsPageUserControl => Contains(OutlineNodeTypes._PageUserControl);

  /// <summary>
  /// True for any of six page action kinds: area, group, action, reference, custom action or
  /// separator.
  /// </summary>
  public bool IsPageActionDeclaration
  {
    get
    {
      if (!this.IsPageActionArea && !this.IsPageActionGroup && !this.IsPageAction && !this.IsPageActionRef && !this.IsPageCustomAction)
        return this.IsPageActionSeparator;
      return true;
    }
  }

  public bool IsPageActionArea => Contains(OutlineNodeTypes._PageActionArea);

  public bool IsPageActionGroup => Contains(OutlineNodeTypes._PageActionGroup);

  public bool IsPageAction => Contains(OutlineNodeTypes._PageAction);

  public bool IsPageActionRef => Contains(OutlineNodeTypes._PageActionRef);

  public bool IsPageCustomAction => Contains(OutlineNodeTypes._PageCustomAction);

  public bool IsPageActionSeparator => Contains(OutlineNodeTypes._PageActionSeparator);

  /// <summary>
  /// Like the control change kind, IsPageActionChange stays outside IsPageActionDeclaration.
  /// </summary>
  public bool IsPageActionChange => Contains(OutlineNodeTypes._PageActionChange);

  public bool IsReportDataItem => Contains(OutlineNodeTypes._ReportDataItem);

  public bool IsReportColumn => Contains(OutlineNodeTypes._ReportColumn);

  public bool IsReportLayout => Contains(OutlineNodeTypes._ReportLayout);

  public bool IsReportLabel => Contains(OutlineNodeTypes._ReportLabel);

  public bool IsReportDataItemChange => Contains(OutlineNodeTypes._ReportDataItemChange);

  /// <summary>
  /// True for any of the four report dataset change kinds: data item change, modify data item, add
  /// data items or add columns.
  /// </summary>
  public bool IsReportDataSetChange
  {
    get
    {
      if (!Contains(OutlineNodeTypes._ReportDataItemChange) && !Contains(OutlineNodeTypes._ReportModifyDataItem) && !Contains(OutlineNodeTypes._ReportAddDataItems))
        return Contains(OutlineNodeTypes._ReportAddColumns);
      return true;
    }
  }

  public bool IsReportExtensionRequestPage => Contains(OutlineNodeTypes._ReportExtensionRequestPage);

  public bool IsQueryDataItem => Contains(OutlineNodeTypes._QueryDataItem);

  public bool IsQueryColumn => Contains(OutlineNodeTypes._QueryColumn);

  public bool IsQueryFilter => Contains(OutlineNodeTypes._QueryFilter);

  public bool IsXmlPortNode => Contains(OutlineNodeTypes._XmlPortNode);

  public bool IsTextConstant => Contains(OutlineNodeTypes._TextConstant);

  /// <summary>
  /// True for report data items, query data items and XmlPort nodes alike, so the three kinds can
  /// be handled as one.
  /// </summary>
  public bool IsDataItem
  {
    get
    {
      if (!Contains(OutlineNodeTypes._ReportDataItem) && !Contains(OutlineNodeTypes._QueryDataItem))
        return Contains(OutlineNodeTypes._XmlPortNode);
      return true;
    }
  }

  public bool IsVariable => Contains(OutlineNodeTypes._Variable);

  public bool IsProcedure => Contains(OutlineNodeTypes._Procedure);

  public bool IsParameter => Contains(OutlineNodeTypes._Parameter);

  public bool IsEvent => Contains(OutlineNodeTypes._Event);

  public bool IsAnnotation => Contains(OutlineNodeTypes._Annotation);

  public bool IsProperty => Contains(OutlineNodeTypes._Property);

  public bool IsView => Contains(OutlineNodeTypes._PageView);

  public bool IsViewChange => Contains(OutlineNodeTypes._PageViewChange);

  /// <summary>
  /// True for any of these eight kinds: field modification, field group modification, control
  /// change, add controls, action change, view change, report data item change or report extension
  /// request page.
  /// </summary>
  public bool IsExtensionDeclaration
  {
    get
    {
      if (!Contains(OutlineNodeTypes._TableFieldModification) && !Contains(OutlineNodeTypes._TableFieldGroupModification) && !Contains(OutlineNodeTypes._PageControlChange) && !Contains(OutlineNodeTypes._AddControls) && !Contains(OutlineNodeTypes._PageActionChange) && !Contains(OutlineNodeTypes._PageViewChange) && !Contains(OutlineNodeTypes._ReportDataItemChange))
        return Contains(OutlineNodeTypes._ReportExtensionRequestPage);
      return true;
    }
  }

  /// <summary>
  /// True for a report column or a query column.
  /// </summary>
  public bool IsColumn => Contains(OutlineNodeTypes._ReportColumn) || Contains(OutlineNodeTypes._QueryColumn);

  /// <summary>
  /// A table field counts as enabled only when none of Disabled, ObsoletePending or ObsoleteRemoved
  /// is set. Any value that is not a table field gives false.
  /// </summary>
  public bool IsPrimarilyEnabledField
  {
    get
    {
      if (!Contains(OutlineNodeTypes._TableField))
        return false;
      return !Contains(OutlineNodeTypes._Disabled) && !Contains(OutlineNodeTypes._ObsoletePending) && !Contains(OutlineNodeTypes._ObsoleteRemoved);
    }
  }

  /// <summary>
  /// Disabled takes precedence: a disabled table field is primarily disabled even with an obsolete
  /// flag set, and the two obsolete properties below exclude it.
  /// </summary>
  public bool IsPrimarilyDisabledField => Contains(OutlineNodeTypes._TableField) && Contains(OutlineNodeTypes._Disabled);

  /// <summary>
  /// Pending and removed do not exclude each other here, so a field with both flags and no Disabled
  /// is true in both obsolete properties.
  /// </summary>
  public bool IsPrimarilyObsoletePendingField => Contains(OutlineNodeTypes._TableField) && Contains(OutlineNodeTypes._ObsoletePending) && !Contains(OutlineNodeTypes._Disabled);

  public bool IsPrimarilyObsoleteRemovedField => Contains(OutlineNodeTypes._TableField) && Contains(OutlineNodeTypes._ObsoleteRemoved) && !Contains(OutlineNodeTypes._Disabled);

  /// <summary>
  /// Groups every page control kind under _PageControlDeclaration and every page action kind under
  /// _PageActionDeclaration, and returns any other value unchanged. A value matching both sets maps
  /// to controls because that test runs first.
  /// </summary>
  public OutlineNodeTypes CollectionType
  {
    get
    {
      if (this.IsPageControlDeclaration)
        return OutlineNodeTypes._PageControlDeclaration;
      return !this.IsPageActionDeclaration ? this : OutlineNodeTypes._PageActionDeclaration;
    }
  }

  /// <summary>
  /// Maps a group kind by its union tag: tags 1 to 4 give Fixed, Grid, Group and Repeater, and
  /// every other tag, 0 included, gives CueGroup.
  /// </summary>
  public static OutlineNodeTypes OfPageGroupKind(PageGroupKind kind)
  {
    switch (kind.Tag)
    {
      case 1:
        return OutlineNodeTypes._Fixed;
      case 2:
        return OutlineNodeTypes._Grid;
      case 3:
        return OutlineNodeTypes._Group;
      case 4:
        return OutlineNodeTypes._Repeater;
      default:
        return OutlineNodeTypes._CueGroup;
    }
  }

  /// <summary>
  /// Tags 1, 2 and 3 give Internal, Protected and Global. Every other tag, 0 included, gives
  /// ScopeLocal.
  /// </summary>
  public static OutlineNodeTypes OfProcedureScope(ProcedureScope scope)
  {
    switch (scope.Tag)
    {
      case 1:
        return OutlineNodeTypes._ScopeInternal;
      case 2:
        return OutlineNodeTypes._ScopeProtected;
      case 3:
        return OutlineNodeTypes._ScopeGlobal;
      default:
        return OutlineNodeTypes._ScopeLocal;
    }
  }

  /// <summary>
  /// The object kind flag of an object type; a kind without one gives Object.
  /// </summary>
  public static OutlineNodeTypes OfObjectType(ObjectType type) => type switch
  {
    ObjectType.Table => TableObject,
    ObjectType.TableExtension => TableExtensionObject,
    ObjectType.Page => PageObject,
    ObjectType.PageExtension => PageExtensionObject,
    ObjectType.PageCustomization => PageCustomizationObject,
    ObjectType.Report => ReportObject,
    ObjectType.ReportExtension => ReportExtensionObject,
    ObjectType.Codeunit => CodeunitObject,
    ObjectType.XmlPort => XmlPortObject,
    ObjectType.Query => QueryObject,
    ObjectType.ControlAddIn => ControlAddInObject,
    ObjectType.Enum => EnumObject,
    ObjectType.EnumExtension => EnumExtensionObject,
    ObjectType.Profile => ProfileObject,
    ObjectType.DotNet => DotNetObject,
    ObjectType.PermissionSet => PermissionSetObject,
    ObjectType.PermissionSetExtension => PermissionSetExtensionObject,
    ObjectType.Entitlement => EntitlementObject,
    ObjectType.Interface => InterfaceObject,
    _ => Object,
  };

  /// <summary>
  /// Tags 1, 2 and 3 give Before, First and Last, and every other tag, 0 included, gives After.
  /// This tag order differs from the order PositioningText checks in, which only matters if a value
  /// carries two positioning flags.
  /// </summary>
  public static OutlineNodeTypes OfPositioning(Positioning psng)
  {
    switch (psng.Tag)
    {
      case 1:
        return OutlineNodeTypes._PositioningBefore;
      case 2:
        return OutlineNodeTypes._PositioningFirst;
      case 3:
        return OutlineNodeTypes._PositioningLast;
      default:
        return OutlineNodeTypes._PositioningAfter;
    }
  }

  /// <summary>
  /// Each ...To factory ORs an add or move kind with one positioning flag, so PositioningText can
  /// later recover the word that ToPrettyString appends to the label.
  /// </summary>
  public static OutlineNodeTypes AddControlsTo(Positioning psng) => OutlineNodeTypes._AddControls | OutlineNodeTypes.OfPositioning(psng);

  /// <summary>
  /// Same pattern for moving controls. The positioning flag is what separates, for example, a move
  /// before an anchor from a move after it.
  /// </summary>
  public static OutlineNodeTypes MoveControlsTo(Positioning psng) => OutlineNodeTypes._MoveControls | OutlineNodeTypes.OfPositioning(psng);

  /// <summary>
  /// The action variants mirror the control variants, using AddActions and MoveActions as the base
  /// kind.
  /// </summary>
  public static OutlineNodeTypes AddActionsTo(Positioning psng) => OutlineNodeTypes._AddActions | OutlineNodeTypes.OfPositioning(psng);

  public static OutlineNodeTypes MoveActionsTo(Positioning psng) => OutlineNodeTypes._MoveActions | OutlineNodeTypes.OfPositioning(psng);

  /// <summary>
  /// The view variants use AddViews and MoveViews, which ToPrettyString labels Add Views and Move
  /// Views followed by the positioning word.
  /// </summary>
  public static OutlineNodeTypes AddViewsTo(Positioning psng) => OutlineNodeTypes._AddViews | OutlineNodeTypes.OfPositioning(psng);

  public static OutlineNodeTypes MoveViewsTo(Positioning psng) => OutlineNodeTypes._MoveViews | OutlineNodeTypes.OfPositioning(psng);

  /// <summary>
  /// The report variant uses ReportAddDataItems, which ToPrettyString labels Add Data Items
  /// followed by the positioning word.
  /// </summary>
  public static OutlineNodeTypes AddDataItemsTo(Positioning psng) => OutlineNodeTypes._ReportAddDataItems | OutlineNodeTypes.OfPositioning(psng);

  /// <summary>
  /// A new sequence object, starting from 0 and the default value, is built on every read, so
  /// callers never share one instance.
  /// </summary>
  public static System.Collections.Generic.IEnumerable<OutlineNodeTypes> DeclarationOrder => new ViewModelUtilities.DeclarationOrderSequence(0, default(OutlineNodeTypes));

  /// <summary>
  /// Value with exactly one bit set, at index, built by setting that bit on BitVector128.None.
  /// </summary>
  internal static OutlineNodeTypes createWithBit(int index) => new OutlineNodeTypes(BitVector128.None.Set(index, true));

  /// <summary>
  /// Raises highestBit and returns a value holding just that bit. For example, if highestBit is 4,
  /// the call returns bit 5 and leaves 5 behind for the next call.
  /// </summary>
  internal static OutlineNodeTypes nextBit()
  {
    // initLevel must be at least 1 before the shared counter is touched. The same check is
    // repeated before both the increment and the read.
    if (initLevel < 1)
      LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
    if (initLevel < 1)
      LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
    ++OutlineNodeTypes.highestBit;
    if (initLevel < 1)
      LanguagePrimitives.IntrinsicFunctions.FailStaticInit();
    return OutlineNodeTypes.createWithBit(OutlineNodeTypes.highestBit);
  }

  /// <summary>
  /// Compares the vectors with their own Equals, without the F# comparer that the structural
  /// overloads take.
  /// </summary>
  public bool Equals(OutlineNodeTypes obj) => this.bits.Equals(obj.bits);

  /// <summary>
  /// Null or a value of another type gives false. Otherwise it makes the same vector comparison as
  /// the typed Equals.
  /// </summary>
  public override bool Equals(object obj) => obj is OutlineNodeTypes && this.bits.Equals(((OutlineNodeTypes) obj).bits);
}
