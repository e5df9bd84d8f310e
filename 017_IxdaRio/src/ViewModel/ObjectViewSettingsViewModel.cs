/*
 * Holds the display options of an object or outline view: which node kinds are visible, a text
 * filter, and a set of on/off flags for labels and clicks, with named presets that take the code
 * style from the workspace's application. Each setter stores its value through SetAndThen and,
 * only when that returns true, raises SettingsChanged with an ObjectViewSettingsChangedEvent whose
 * two flags and optional tree change kind depend on which setting changed. The Include* flags are
 * views over one node-type mask: their setters add or remove bits through VisibleNodeTypes, then
 * raise a change notice for the flag named by a quotation. ResolveOutlineWriteAction reads that
 * mask to decide whether an outline node is written or skipped.
 */
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Quotations;
using Vallavan.Basis;
using System;
using System.Linq;

namespace IxdaRio.ViewModel
{
    [Serializable]
    public sealed partial class ObjectViewSettingsViewModel
      : ViewModel
    {
      string instanceLabel;
      /// <summary>
      /// Bit mask of the node kinds the view shows; every Include* property reads and writes it,
      /// and ResolveOutlineWriteAction consults its Virtual bit.
      /// </summary>
      OutlineNodeTypes visibleNodeTypes;
      string filterExpression;
      /// <summary>
      /// Derived from filterExpression and replaced only by the FilterExpression setter, so it
      /// always matches the current filter text; the constructor seeds it from the empty filter so
      /// it is never null.
      /// </summary>
      OutlineSearchExpressionEvaluator searchExpression;
      bool showSyntaxName;
      bool showTypes;
      bool showPropertyValues;
      bool showIndices;
      bool showInferredModuleMetadata;
      bool mathNumericOperators;
      bool mathBooleanOperators;
      bool registerLinks;
      bool leftClickToFindUsages;
      bool leftClickToNavigate;
      bool showSettings;
      bool compactSettings;
      bool abbreviatedLabelTypes;
      CodeStyle codeStyle;

      /// <summary>
      /// Shared across all instances; Interlocked.Increment in the constructor makes concurrent
      /// constructions get distinct ids, the first instance getting 1.
      /// </summary>
      internal static int lastInstanceId = 0;
      internal static int tagSeed;

      int instanceId;

      /// <summary>
      /// Each instance gets the next id of the process; the label names the preset it was made
      /// from.
      /// </summary>
      public ObjectViewSettingsViewModel(string instanceLabel)
      {
        this.instanceLabel = instanceLabel;
        this.instanceId = System.Threading.Interlocked.Increment(ref lastInstanceId);
        this.filterExpression = "";
        this.searchExpression = new OutlineSearchExpressionEvaluator("", caseSensitive: true);
      }

      /// <summary>
      /// One event source per instance; the public SettingsChanged event only forwards add and
      /// remove to its Publish side, and setters call Trigger on it directly.
      /// </summary>
      FSharpEvent<ObjectViewSettingsChangedEvent> settingsChanged = new FSharpEvent<ObjectViewSettingsChangedEvent>();
      public event FSharpHandler<ObjectViewSettingsChangedEvent> SettingsChanged
      {
        add { this.settingsChanged.Publish.AddHandler(value); }
        remove { this.settingsChanged.Publish.RemoveHandler(value); }
      }

      /// <summary>
      /// These three only delegate to the matching Create* preset builders, so each call returns a
      /// new instance with a new id.
      /// </summary>
      public static ObjectViewSettingsViewModel DefaultObjectSettings(IAppWorkspace ctx) { return CreateObjectViewDefault(ctx); }
      public static ObjectViewSettingsViewModel DefaultCompactOutlineObjectSettings(IAppWorkspace ctx) { return CreateCompactOutlineViewDefault(ctx); }
      public static ObjectViewSettingsViewModel DefaultOutlineObjectSettings(IAppWorkspace ctx) { return CreateOutlineViewDefault(ctx); }

      public static ObjectViewSettingsViewModel CreateObjectViewDefault(IAppWorkspace context)
      {
        // The object initializer runs the property setters on a fresh instance, so the change
        // events they raise reach no handler yet; any option not listed keeps its field default,
        // false.
        var r = new ObjectViewSettingsViewModel("ObjectViewDefault")
        {
          VisibleNodeTypes = OutlineNodeTypes.All,
          ShowSyntaxName = true,
          ShowTypes = true,
          ShowIndices = true,
          ShowInferredModuleMetadata = true,
          RegisterLinks = true,
          LeftClickToFindUsages = true,
          LeftClickToNavigate = true,
          ShowSettings = false,
          CompactSettings = false,
          CodeStyle = context.Application.CodeStyle,
        };
        return r;
      }

      public static ObjectViewSettingsViewModel CreateCompactOutlineViewDefault(IAppWorkspace context)
      {
        // The mask starts from All and ANDs in the complement of each hidden kind's bits, clearing
        // Virtual, Variable, TextConstant, Parameter, Property and Annotation while leaving every
        // other bit set.
        var r = new ObjectViewSettingsViewModel("CompactObjectViewDefault")
        {
          VisibleNodeTypes = OutlineNodeTypes.All &
                             new OutlineNodeTypes(OutlineNodeTypes.Virtual.bits.Not) &
                             new OutlineNodeTypes(OutlineNodeTypes.Variable.bits.Not) &
                             new OutlineNodeTypes(OutlineNodeTypes.TextConstant.bits.Not) &
                             new OutlineNodeTypes(OutlineNodeTypes.Parameter.bits.Not) &
                             new OutlineNodeTypes(OutlineNodeTypes.Property.bits.Not) &
                             new OutlineNodeTypes(OutlineNodeTypes.Annotation.bits.Not),
          ShowSyntaxName = true,
          ShowTypes = false,
          ShowPropertyValues = false,
          ShowIndices = false,
          ShowInferredModuleMetadata = false,
          RegisterLinks = false,
          LeftClickToFindUsages = false,
          LeftClickToNavigate = false,
          ShowSettings = true,
          CompactSettings = true,
          CodeStyle = context.Application.CodeStyle,
        };
        return r;
      }

      public static ObjectViewSettingsViewModel CreateOutlineViewDefault(IAppWorkspace context)
      {
        // Same mask as the compact preset except that Virtual stays set, so virtual nodes remain
        // visible here; it differs from the tooltip preset in showing types, property values and
        // indices.
        var r = new ObjectViewSettingsViewModel("CompactObjectViewDefault")
        {
          VisibleNodeTypes = OutlineNodeTypes.All &
                             new OutlineNodeTypes(OutlineNodeTypes.Variable.bits.Not) &
                             new OutlineNodeTypes(OutlineNodeTypes.TextConstant.bits.Not) &
                             new OutlineNodeTypes(OutlineNodeTypes.Parameter.bits.Not) &
                             new OutlineNodeTypes(OutlineNodeTypes.Property.bits.Not) &
                             new OutlineNodeTypes(OutlineNodeTypes.Annotation.bits.Not),
          ShowSyntaxName = true,
          ShowTypes = true,
          ShowPropertyValues = true,
          ShowIndices = true,
          ShowInferredModuleMetadata = false,
          RegisterLinks = false,
          LeftClickToFindUsages = false,
          LeftClickToNavigate = false,
          ShowSettings = true,
          CompactSettings = false,
          CodeStyle = context.Application.CodeStyle,
        };
        return r;
      }

      public static ObjectViewSettingsViewModel CreateToolTipViewDefault(IAppWorkspace context)
      {
        // Shares the outline preset's mask, Virtual included, but turns off types, property values
        // and indices like the compact preset.
        var r = new ObjectViewSettingsViewModel("ToolTip")
        {
          VisibleNodeTypes = OutlineNodeTypes.All &
                             new OutlineNodeTypes(OutlineNodeTypes.Variable.bits.Not) &
                             new OutlineNodeTypes(OutlineNodeTypes.TextConstant.bits.Not) &
                             new OutlineNodeTypes(OutlineNodeTypes.Parameter.bits.Not) &
                             new OutlineNodeTypes(OutlineNodeTypes.Property.bits.Not) &
                             new OutlineNodeTypes(OutlineNodeTypes.Annotation.bits.Not),
          ShowSyntaxName = true,
          ShowTypes = false,
          ShowPropertyValues = false,
          ShowIndices = false,
          ShowInferredModuleMetadata = false,
          RegisterLinks = false,
          LeftClickToFindUsages = false,
          LeftClickToNavigate = false,
          ShowSettings = true,
          CompactSettings = false,
          CodeStyle = context.Application.CodeStyle,
        };
        return r;
      }

      public ObjectViewSettingsViewModel Clone()
      {
        // The copy gets its own id and a label ending in "_clone", and its values go through the
        // setters; a non-empty filter therefore builds its own evaluator through FilterExpression
        // instead of sharing this one.
        var r = new ObjectViewSettingsViewModel(instanceLabel + "_clone")
        {
          VisibleNodeTypes = this.visibleNodeTypes,
          ShowSyntaxName = this.showSyntaxName,
          ShowTypes = this.showTypes,
          ShowPropertyValues = this.showPropertyValues,
          ShowIndices = this.showIndices,
          ShowInferredModuleMetadata = this.showInferredModuleMetadata,
          RegisterLinks = this.registerLinks,
          CodeStyle = this.codeStyle,
          LeftClickToFindUsages = this.leftClickToFindUsages,
          LeftClickToNavigate = this.leftClickToNavigate,
          FilterExpression = this.filterExpression,
          ShowSettings = this.showSettings,
          CompactSettings = this.compactSettings,
          AbbreviatedLabelTypes = this.abbreviatedLabelTypes,
        };
        return r;
      }

      public int InstanceId { get { return this.instanceId; } }
      public string InstanceLabel { get { return this.instanceLabel; } }

      public OutlineNodeTypes VisibleNodeTypes
      {
        get
        {
          return this.visibleNodeTypes;
        }
        set
        {
          // The old mask must be read before SetAndThen overwrites the field, since the event kind
          // depends on comparing old and new.
          var oldValue = this.visibleNodeTypes;
          if (this.SetAndThen(ref this.visibleNodeTypes, value, "VisibleNodeTypes"))
          {
            // Only a flip of the Virtual bit counts as TreeSlicing; e.g. going from All to All
            // without Virtual gives true versus false here, while hiding Property alone leaves
            // both sides equal and raises Tree.
            if (oldValue.Contains(OutlineNodeTypes.Virtual) != this.visibleNodeTypes.Contains(OutlineNodeTypes.Virtual))
              this.settingsChanged.Trigger(new ObjectViewSettingsChangedEvent(false, false, FSharpOption<TreeChangeKind>.Some(TreeChangeKind.TreeSlicing)));
            else
              this.settingsChanged.Trigger(new ObjectViewSettingsChangedEvent(false, false, FSharpOption<TreeChangeKind>.Some(TreeChangeKind.Tree)));
          }
        }
      }
      public string FilterExpression
      {
        get
        {
          return this.filterExpression;
        }
        set
        {
          if (this.SetAndThen(ref this.filterExpression, value, "FilterExpression"))
          {
            // The evaluator is always built case-sensitive, and it is rebuilt even for
            // whitespace-only text that HasFilterExpression treats as no filter.
            this.searchExpression = new OutlineSearchExpressionEvaluator(value, caseSensitive: true);
            // HasFilterExpression and SearchExpression have no setters of their own, so their
            // change notices have to be raised here when the text they derive from changes.
            this.OnPropertyChanged("HasFilterExpression");
            this.OnPropertyChanged("SearchExpression");
            this.settingsChanged.Trigger(new ObjectViewSettingsChangedEvent(false, false, FSharpOption<TreeChangeKind>.Some(TreeChangeKind.Tree)));
          }
        }
      }
      /// <summary>
      /// Null, empty and whitespace-only text all count as no filter, so "   " gives false.
      /// </summary>
      public bool HasFilterExpression { get { return !string.IsNullOrWhiteSpace(filterExpression); } }
      public OutlineSearchExpressionEvaluator SearchExpression { get { return this.searchExpression; } }
      public CodeStyle CodeStyle
      {
        get
        {
          return this.codeStyle;
        }
        set
        {
          if (this.SetAndThen(ref this.codeStyle, value, "CodeStyle"))
          {
            // CodeStyle, ShowSyntaxName, ShowPropertyValues and ShowIndices all raise the event
            // with both flags true and no tree change kind.
            this.settingsChanged.Trigger(new ObjectViewSettingsChangedEvent(true, true, null));
          }
        }
      }

      public bool ShowSyntaxName
      {
        get
        {
          return this.showSyntaxName;
        }
        set
        {
          if (this.SetAndThen(ref this.showSyntaxName, value, "ShowSyntaxName"))
          {
            this.settingsChanged.Trigger(new ObjectViewSettingsChangedEvent(true, true, null));
          }
        }
      }
      public bool ShowTypes
      {
        get
        {
          return this.showTypes;
        }
        set
        {
          if (this.SetAndThen(ref this.showTypes, value, "ShowTypes"))
          {
            // ShowTypes, ShowInferredModuleMetadata, AbbreviatedLabelTypes, RegisterLinks,
            // LeftClickToNavigate and LeftClickToFindUsages raise it with the first flag false,
            // the second true and no tree change kind.
            this.settingsChanged.Trigger(new ObjectViewSettingsChangedEvent(false, true, null));
          }
        }
      }
      public bool ShowPropertyValues
      {
        get
        {
          return this.showPropertyValues;
        }
        set
        {
          if (this.SetAndThen(ref this.showPropertyValues, value, "ShowPropertyValues"))
          {
            this.settingsChanged.Trigger(new ObjectViewSettingsChangedEvent(true, true, null));
          }
        }
      }
      public bool ShowIndices
      {
        get
        {
          return this.showIndices;
        }
        set
        {
          if (this.SetAndThen(ref this.showIndices, value, "ShowIndices"))
          {
            this.settingsChanged.Trigger(new ObjectViewSettingsChangedEvent(true, true, null));
          }
        }
      }
      public bool ShowInferredModuleMetadata
      {
        get
        {
          return this.showInferredModuleMetadata;
        }
        set
        {
          if (this.SetAndThen(ref this.showInferredModuleMetadata, value, "ShowInferredModuleMetadata"))
          {
            this.settingsChanged.Trigger(new ObjectViewSettingsChangedEvent(false, true, null));
          }
        }
      }


      public bool AbbreviatedLabelTypes
      {
        get
        {
          return this.abbreviatedLabelTypes;
        }
        set
        {
          if (this.SetAndThen(ref this.abbreviatedLabelTypes, value, "AbbreviatedLabelTypes"))
          {
            this.settingsChanged.Trigger(new ObjectViewSettingsChangedEvent(false, true, null));
          }
        }
      }
      public bool RegisterLinks
      {
        get
        {
          return this.registerLinks;
        }
        set
        {
          if (this.SetAndThen(ref this.registerLinks, value, "RegisterLinks"))
          {
            this.settingsChanged.Trigger(new ObjectViewSettingsChangedEvent(false, true, null));
          }
        }
      }
      public bool LeftClickToNavigate
      {
        get
        {
          return this.leftClickToNavigate;
        }
        set
        {
          if (this.SetAndThen(ref this.leftClickToNavigate, value, "LeftClickToNavigate"))
          {
            this.settingsChanged.Trigger(new ObjectViewSettingsChangedEvent(false, true, null));
          }
        }
      }
      public bool LeftClickToFindUsages
      {
        get
        {
          return this.leftClickToFindUsages;
        }
        set
        {
          if (this.SetAndThen(ref this.leftClickToFindUsages, value, "LeftClickToFindUsages"))
          {
            this.settingsChanged.Trigger(new ObjectViewSettingsChangedEvent(false, true, null));
          }
        }
      }
      /// <summary>
      /// Simple way to return a button modifier value to show on UI
      /// </summary>
      public string FindUsagesGestureText
      {
        get
        {
          // Computed on every read from LeftClickToFindUsages: "LeftClick" when it is on, the
          // empty string when it is off.
          if (this.LeftClickToFindUsages)
          {
            return "LeftClick";
          }
          else
          {
            return "";
          }
        }
      }
      public bool ShowSettings
      {
        get
        {
          return this.showSettings;
        }
        set
        {
          if (this.SetAndThen(ref this.showSettings, value, "ShowSettings"))
          {
            // ShowSettings and CompactSettings are the only setters that raise the event with the
            // first flag true and the second false.
            this.settingsChanged.Trigger(new ObjectViewSettingsChangedEvent(true, false, null));
          }
        }
      }
      public bool CompactSettings
      {
        get
        {
          return this.compactSettings;
        }
        set
        {
          if (this.SetAndThen(ref this.compactSettings, value, "CompactSettings"))
          {
            this.settingsChanged.Trigger(new ObjectViewSettingsChangedEvent(true, false, null));
          }
        }
      }

      /// returns true if new option value differs from the old option value, otherwise
      /// returns false
      internal bool TrySetOutlineNodeTypeVisibility(OutlineNodeTypes nodeType, bool enable)
      {
        // Snapshot of the mask so the result can report whether the assignment below really
        // changed it.
        var oldValue = this.visibleNodeTypes;
        // Disabling removes exactly the bits of nodeType, enabling ORs them in; the assignment
        // goes through the VisibleNodeTypes setter, so its own notices and SettingsChanged event
        // fire from there.
        this.VisibleNodeTypes = !enable ? new OutlineNodeTypes(this.visibleNodeTypes.bits.Except(nodeType.bits))
                                        : this.visibleNodeTypes | nodeType;
        // Re-enabling a kind that is already visible gives an equal mask, so this returns false;
        // e.g. with Procedure shown, enabling Procedure leaves the mask unchanged.
        return !oldValue.Equals(this.visibleNodeTypes);
      }

      internal void SetOptionsFilter(OutlineNodeTypes nodeType, bool enable, FSharpExpr propertyExpr)
      {
        // The Include* flag's notice is raised only when the mask actually changed, so repeating
        // the same value raises nothing for that flag.
        if (this.TrySetOutlineNodeTypeVisibility(nodeType, enable))
          this.OnPropertyExprChanged(propertyExpr);
      }

      /// <summary>
      /// Raises the change notice of the property the quotation reads.
      /// </summary>
      internal void OnPropertyExprChanged(FSharpExpr propertyExpr)
      {
        // The pattern gives back an F# option, which is null from C# when the quotation is not a
        // property read; in that case no notice is raised.
        var get = Microsoft.FSharp.Quotations.PatternsModule.PropertyGetPattern(propertyExpr);
        if (get != null)
          this.OnPropertyChanged(get.Value.Item2.Name);
      }

      FSharpExpr PropertyExpr(string propertyName)
      {
        // Builds the quotation this.<propertyName> typed as bool by reflection; callers pass
        // nameof so the name follows a rename of the property.
        return FSharpExpr.Cast<bool>(FSharpExpr.PropertyGet(FSharpExpr.ValueWithName(this, "this"), typeof(ObjectViewSettingsViewModel).GetProperty(propertyName), null));
      }

      /// <summary>
      /// Each setter below hands its node kind and a quotation of its own property to
      /// SetOptionsFilter, so one setter both updates the shared mask and notifies under its own
      /// name.
      /// </summary>
      public bool IncludeVirtual { get { return this.visibleNodeTypes.Contains(OutlineNodeTypes.Virtual); } set { SetOptionsFilter(OutlineNodeTypes.Virtual, value, PropertyExpr(nameof(IncludeVirtual))); } }
      public bool IncludeExtensionImports { get { return this.visibleNodeTypes.Contains(OutlineNodeTypes.ExtensionImport); } set { SetOptionsFilter(OutlineNodeTypes.ExtensionImport, value, PropertyExpr(nameof(IncludeExtensionImports))); } }
      public bool IncludeProperties { get { return this.visibleNodeTypes.Contains(OutlineNodeTypes.Property); } set { SetOptionsFilter(OutlineNodeTypes.Property, value, PropertyExpr(nameof(IncludeProperties))); } }
      public bool IncludeVariables { get { return this.visibleNodeTypes.Contains(OutlineNodeTypes.Variable); } set { SetOptionsFilter(OutlineNodeTypes.Variable, value, PropertyExpr(nameof(IncludeVariables))); } }
      public bool IncludeTextConstants { get { return this.visibleNodeTypes.Contains(OutlineNodeTypes.TextConstant); } set { SetOptionsFilter(OutlineNodeTypes.TextConstant, value, PropertyExpr(nameof(IncludeTextConstants))); } }
      public bool IncludeParameters { get { return this.visibleNodeTypes.Contains(OutlineNodeTypes.Parameter); } set { SetOptionsFilter(OutlineNodeTypes.Parameter, value, PropertyExpr(nameof(IncludeParameters))); } }
      public bool IncludeProcedures { get { return this.visibleNodeTypes.Contains(OutlineNodeTypes.Procedure); } set { SetOptionsFilter(OutlineNodeTypes.Procedure, value, PropertyExpr(nameof(IncludeProcedures))); } }
      public bool IncludeTriggers { get { return this.visibleNodeTypes.Contains(OutlineNodeTypes.Trigger); } set { SetOptionsFilter(OutlineNodeTypes.Trigger, value, PropertyExpr(nameof(IncludeTriggers))); } }
      public bool IncludeFields { get { return this.visibleNodeTypes.Contains(OutlineNodeTypes.TableField); } set { SetOptionsFilter(OutlineNodeTypes.TableField, value, PropertyExpr(nameof(IncludeFields))); } }
      public bool IncludeKeys { get { return this.visibleNodeTypes.Contains(OutlineNodeTypes.TableKey); } set { SetOptionsFilter(OutlineNodeTypes.TableKey, value, PropertyExpr(nameof(IncludeKeys))); } }
      /// <summary>
      /// The page-control and page-action getters read the mask through its Is* members rather than
      /// Contains, while their setters still toggle the matching node kind.
      /// </summary>
      public bool IncludePageControls { get { return this.visibleNodeTypes.IsPageControlDeclaration; } set { SetOptionsFilter(OutlineNodeTypes.PageControlDeclaration, value, PropertyExpr(nameof(IncludePageControls))); } }
      public bool IncludePageActions { get { return this.visibleNodeTypes.IsPageActionDeclaration; } set { SetOptionsFilter(OutlineNodeTypes.PageActionDeclaration, value, PropertyExpr(nameof(IncludePageActions))); } }
      public bool IncludeAnnotations { get { return this.visibleNodeTypes.Contains(OutlineNodeTypes.Annotation); } set { SetOptionsFilter(OutlineNodeTypes.Annotation, value, PropertyExpr(nameof(IncludeAnnotations))); } }

      public OutlineWriteAction ResolveOutlineWriteAction(OutlineViewModel outline)
      {
        // A null outline yields Skip rather than an exception.
        if (outline == null)
          return OutlineWriteAction.Skip;

        // Only the virtual kind is checked here: a virtual node is skipped when the mask lacks
        // Virtual, as in the compact preset, and written under the outline and tooltip presets
        // that keep it.
        if (outline.IsVirtual && !this.IncludeVirtual)
          return OutlineWriteAction.Skip;

        // Every other node is written whatever the rest of the mask says, so hiding kinds such as
        // Property or Variable does not affect this result.
        return OutlineWriteAction.Write;
      }
    }
}
