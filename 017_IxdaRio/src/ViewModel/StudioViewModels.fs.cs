/*
 * Declares view-model classes for tree nodes, selectable object references, service tiers and
 * grouped entries, most of them plain field holders built on TreeNodeViewModel,
 * ObjectReferenceViewModel or ViewModel. It also declares an interface through which a master view
 * model manages its mirror view models. Bindable properties store their value through the
 * inherited Set method. A text-constant search result navigates to its link when selected and
 * shows its name with its language. An XmlPort event can clone itself into another context and
 * writes itself as a single outline node.
 */
using IxdaRio.Mvvm.ViewModels.Tree;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Net.Mail;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Linq;
using Microsoft.Msagl.Core.Geometry;
using Microsoft.Msagl.Core.Geometry.Curves;
using Microsoft.Msagl.Drawing;
using Microsoft.Msagl.Layout.Initial;
using Microsoft.Msagl.Miscellaneous;
using Microsoft.Msagl.WpfGraphControl;
using Nito.AsyncEx;
using Serilog;
using Vallavan.Semantics;
using Vallavan.Syntax;
using Vallavan.Workspace;

using CompilationMappingAttr = Microsoft.FSharp.Core.CompilationMappingAttribute;
using SourceConstructFlags = Microsoft.FSharp.Core.SourceConstructFlags;


namespace IxdaRio.ViewModel
{
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  [global::System.Serializable]
  public class DocumentationLineViewModel : TreeNodeViewModel
  {
    internal string line;

    internal int LineNumber;
  }

  [CompilationMapping(SourceConstructFlags.ObjectType)]
  [global::System.Serializable]
  public class FormControlViewModel : TreeNodeViewModel
  {
    internal string y;

    internal string x;

    internal string w;

    internal int id;

    internal string h;

    internal string ctype;

    internal IAppWorkspace context;

    /// <summary>
    /// No constructor is declared here, so these four child lists are null until code assigns them.
    /// </summary>
    internal List<PropertyViewModel> properties;

    internal List<TriggerViewModel> triggers;

    internal List<MenuItemViewModel> menuItems;

    internal List<TableRelationViewModel> tableRelations;

    internal bool cached;

    internal int DisplayOrder;
  }

  [CompilationMapping(SourceConstructFlags.ObjectType)]
  [global::System.Serializable]
  public class GraphObjectReferenceViewModel : ObjectReferenceViewModel
  {
    internal ExploreTableRelationsViewModel parent;

    internal ObjectReference oref;

    /// <summary>
    /// This field backs the IsSelected declared below with new. Code holding the object as
    /// ObjectReferenceViewModel reaches the base property, not this field.
    /// </summary>
    internal bool isSelected;

    internal int Depth;

    /// <summary>
    /// The selection in the graph window; unlike the tree selection it does not navigate the main
    /// window to the object.
    /// </summary>
    public new bool IsSelected { get => isSelected; set => Set(ref isSelected, value, nameof(IsSelected)); }
  }

  /// <summary>
  /// AllowNullLiteral lets F# code use null for a missing master, and that is the only kind of
  /// master check this interface permits.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  [AllowNullLiteral]
  public interface IMirrorMaster<t>
  {
    void RemoveMirrorViewModel(t mirror);

    void MirrorViewModelUpdated();

    void RefreshMirrorViewModelList();

    bool CheckUnsavedChanges();

    /// <summary>
    /// This returns an F# option, and its None case appears as null to C# callers when no unsaved
    /// mirror has the given id.
    /// </summary>
    FSharpOption<t> TryFindUnsavedMirror(Guid id);
  }

  /// <summary>
  /// Tree node for one entry of a form control's menu.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  [global::System.Serializable]
  public class MenuItemViewModel : TreeNodeViewModel
  {
  }

  [CompilationMapping(SourceConstructFlags.ObjectType)]
  [global::System.Serializable]
  public class ListableViewModel : TreeNodeViewModel
  {
    internal object tag;

    internal string label;

    internal int SortOrder;
  }

  [CompilationMapping(SourceConstructFlags.ObjectType)]
  [global::System.Serializable]
  public class SelectableObjectViewModel : ObjectReferenceViewModel
  {
    internal bool isSelected;

    /// <summary>
    /// This field backs IsChecked. It is separate from isSelected, so an object can be checked
    /// without being selected.
    /// </summary>
    internal bool isChecked;

    internal int Rank;

    /// <summary>The object selector's check box; the selector's OK and CheckedObjects read it.</summary>
    public bool IsChecked { get => isChecked; set => Set(ref isChecked, value, nameof(IsChecked)); }
  }

  [CompilationMapping(SourceConstructFlags.ObjectType)]
  [global::System.Serializable]
  public class ServiceTierViewModel : ViewModel
  {
    internal NavServiceTier navServiceTier;

    internal bool isSelected;

    internal int TierIndex;

    public bool IsSelected
    {
      get => isSelected;
      // Set receives the backing field by reference, together with the property name that Set
      // passes on for change notification.
      set => Set(ref isSelected, value, nameof(IsSelected));
    }
  }

  [CompilationMapping(SourceConstructFlags.ObjectType)]
  [global::System.Serializable]
  public class SourceCache
  {
    internal ObjectStore store;

    /// <summary>
    /// This is an F# option, so None is seen as null from C#.
    /// </summary>
    internal FSharpOption<ObjectReference> currentObjectReference;

    internal string currentSource;
  }

  [CompilationMapping(SourceConstructFlags.ObjectType)]
  [global::System.Serializable]
  public class TextConstantSearchResultViewModel : TreeNodeViewModel
  {
    /// <summary>
    /// On selection, this link goes to the workspace navigator with the Load reload policy and the
    /// Dialog error policy.
    /// </summary>
    internal SemanticAnalysis.Link link;

    internal IAppWorkspace context;

    internal string constantName;

    /// <summary>
    /// When this is null or empty, ToString shows only the constant name. Otherwise a name of
    /// Caption and a language of ENU give "Caption (ENU)".
    /// </summary>
    internal string constantLanguage;

    internal int MatchCount;

    /// <summary>Goes to the constant's declaration (as a usage row goes to its line).</summary>
    public override void OnSelect() =>
      this.context.Navigator.GoTo(new NavigatorOptions(this.link, null, ReloadPolicy.Load, NavigationErrorPolicy.Dialog));

    /// <summary>The constant's name and, when known, its language (the row text of the result tree).</summary>
    public override string ToString() => string.IsNullOrEmpty(constantLanguage) ? constantName : constantName + " (" + constantLanguage + ")";
  }

  /// <summary>
  /// This adds only an index to the two-level group declared below, so all grouping data lives in
  /// the base class.
  /// </summary>
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  [global::System.Serializable]
  public class TwoLevelFieldGroupViewModel : TwoLevelGroupViewModel
  {
    internal int GroupIndex;
  }

  [CompilationMapping(SourceConstructFlags.ObjectType)]
  [global::System.Serializable]
  public class TwoLevelGroupViewModel : TreeNodeViewModel
  {
    internal string level2;

    internal string level1;

    /// <summary>
    /// This is the node that the two labels level1 and level2 group.
    /// </summary>
    internal TreeNodeViewModel content;

    internal int GroupDepth;
  }

  [CompilationMapping(SourceConstructFlags.ObjectType)]
  [global::System.Serializable]
  public class TwoLevelKeyGroupViewModel : TwoLevelGroupViewModel
  {
    internal int KeyIndex;
  }

  [CompilationMapping(SourceConstructFlags.ObjectType)]
  [global::System.Serializable]
  public class TwoLevelProcedureGroupViewModel : TwoLevelGroupViewModel
  {
    internal int ProcedureIndex;
  }

  [CompilationMapping(SourceConstructFlags.ObjectType)]
  [global::System.Serializable]
  public class XmlPortEventViewModel : DeclarationLinkableViewModel
  {
    internal string name;

    internal int PortIndex;

    public override DeclarationViewModel UIClone(FSharpOption<ProjectionContextViewModel> replaceContextOpt = null)
    {
      // A null argument is the F# None case, so the clone keeps this event's own context unless a
      // replacement is supplied.
      var c = replaceContextOpt != null ? replaceContextOpt.Value : this.context;
      // Only name, PortIndex and Link are copied, and any other state of the event starts at its
      // default in the clone.
      var cloned = new XmlPortEventViewModel { name = this.name, PortIndex = this.PortIndex, Link = this.Link };
      // The context is assigned once through the clone's own type and once through
      // DeclarationViewModel. If a class in between declares its own context field that hides the
      // base one, both fields receive the new context.
      cloned.context = c;
      ((DeclarationViewModel)cloned).context = c;
      return cloned;
    }

    /// <summary>
    /// An event has no declarations of its own: it is written as one outline node.
    /// </summary>
    public override void Outline(OutlineWriter writer)
    {
      // Starting the outline and stopping it at once, with nothing written in between, gives a
      // node that has no children.
      writer.StartWriteOutline(this.context, OutlineNodeType, this);
      writer.StopWriteOutline();
    }
  }
}
