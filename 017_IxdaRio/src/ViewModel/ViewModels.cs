/*
 * Builds the grouped child layout of tree nodes from lists of child view models, one class per
 * kind of declaration. Each Update clears the node's children, then for each non-empty list adds
 * one SuperViewModel group node with a fixed label holding that list's items in list order, and
 * finally sets cached. Empty lists produce no group, so a node with nothing to show ends up with
 * no children. Where Snapshot exists, it rebuilds only while cached is false. The Add methods
 * append to a list and clear cached, so the next Snapshot picks the new item up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Dynamic;
using System.Linq.Expressions;
using System.Windows;
using System.ComponentModel;
using Nito.AsyncEx;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

using Vallavan.Basis;
using Vallavan.Syntax;
using Vallavan.Syntax.Extensions;
using Vallavan.Semantics;
using Vallavan.Workspace;

using Text = Vallavan.Basis.Text;

namespace IxdaRio.ViewModel
{
  /// <summary>
  /// Tree node whose children are grouped under "Properties", "Triggers" and "Controls", in that
  /// order.
  /// </summary>
  [Serializable]
  public class RequestFormViewModel : IxdaRio.Mvvm.ViewModels.Tree.TreeNodeViewModel
  {
    internal IAppWorkspace context;
    internal List<PropertyViewModel> properties;
    internal List<TriggerViewModel> triggers;
    internal List<FormControlViewModel> controls;

    /// <summary>
    /// True once Update has rebuilt the children from the current lists.
    /// </summary>
    internal bool cached;

    /// <summary>
    /// Example: with 2 properties, 0 triggers and 3 controls this leaves two children, "Properties"
    /// holding 2 items and "Controls" holding 3, with no "Triggers" node.
    /// </summary>
    internal void Update()
    {
      // Clearing first lets Update be called again without duplicating group nodes from an earlier
      // build.
      this.ClearChildren();
      if (this.properties.Count > 0)
      {
        var superNode = new SuperViewModel(this.context, "Properties");

        foreach (var property in this.properties)
        {
          superNode.AddChild(property);
        }
        this.AddChild(superNode);
      }

      if (this.triggers.Count > 0)
      {
        var superNode = new SuperViewModel(this.context, "Triggers");

        foreach (var trigger in this.triggers)
        {
          superNode.AddChild(trigger);
        }
        this.AddChild(superNode);
      }

      if (this.controls.Count > 0)
      {
        var superNode = new SuperViewModel(this.context, "Controls");
        foreach (var control in this.controls)
        {
          superNode.AddChild(control);
        }
        this.AddChild(superNode);
      }
      // Set only after all groups are attached.
      this.cached = true;
    }
  }

  /// <summary>
  /// Node whose groups are "Properties", "Triggers" and then nested items of the same type under
  /// "DataSet Items", which lets the tree recurse.
  /// </summary>
  [Serializable]
  public class DataSetItemViewModel : IxdaRio.ViewModel.DeclarationLinkableViewModel
  {
    internal FSharpOption<string> name;
    internal int level;
    internal IAppWorkspace context;
    internal string column;
    internal List<PropertyViewModel> properties;
    internal List<TriggerViewModel> triggers;
    internal List<DataSetItemViewModel> subitems;

    internal bool cached;

    /// <summary>
    /// Same clear-then-group rebuild as the other classes; each subitem is added as a whole node,
    /// carrying whatever children it has built itself.
    /// </summary>
    internal void Update()
    {
      this.ClearChildren();
      if (this.properties.Count > 0)
      {
        var superNode = new SuperViewModel(this.context, "Properties");

        foreach (var property in this.properties)
        {
          superNode.AddChild(property);
        }
        this.AddChild(superNode);
      }

      if (this.triggers.Count > 0)
      {
        var superNode = new SuperViewModel(this.context, "Triggers");

        foreach (var trigger in this.triggers)
        {
          superNode.AddChild(trigger);
        }
        this.AddChild(superNode);
      }

      if (this.subitems.Count > 0)
      {
        var superNode = new SuperViewModel(this.context, "DataSet Items");
        foreach (var subitem in this.subitems)
        {
          superNode.AddChild(subitem);
        }
        this.AddChild(superNode);
      }
      this.cached = true;
    }

    public string Name
    {
      get
      {
        // An F# None option is represented as null, so a missing name and a blank or
        // whitespace-only name both display as "<DataSetItem>"; e.g. "  " gives "<DataSetItem>"
        // and "Lines" gives "Lines".
        return name == null ? "<DataSetItem>" : string.IsNullOrWhiteSpace(name.Value) ? "<DataSetItem>" : name.Value;
      }
    }
  }

  /// <summary>
  /// Node for an element with an optional identifier, a kind string and nesting level; its children
  /// are "Properties" and nested elements under "Elements".
  /// </summary>
  [Serializable]
  public class ElementViewModel : IxdaRio.ViewModel.DeclarationLinkableViewModel
  {
    internal FSharpOption<Identifier> name;
    internal int level;

    internal string kind;
    internal IAppWorkspace context;
    /// <summary>
    /// Built on first read of NameUI, so the element is only created when something displays it.
    /// </summary>
    internal Lazy<UIElement> nameUi;
    internal List<PropertyViewModel> properties;
    internal List<ElementViewModel> subitems;

    internal bool cached;

    /// <summary>
    /// Example: 0 properties and 1 subitem gives a single "Elements" child holding that subitem.
    /// </summary>
    internal void Update()
    {
      this.ClearChildren();
      if (this.properties.Count > 0)
      {
        var superNode = new SuperViewModel(this.context, "Properties");

        foreach (var property in this.properties)
        {
          superNode.AddChild(property);
        }
        this.AddChild(superNode);
      }

      if (this.subitems.Count > 0)
      {
        var superNode = new SuperViewModel(this.context, "Elements");

        foreach (var subitem in this.subitems)
        {
          superNode.AddChild(subitem);
        }
        this.AddChild(superNode);
      }
      this.cached = true;
    }

    /// <summary>
    /// Rebuilds only when the lists changed since the last build, or when no build has happened
    /// yet.
    /// </summary>
    public void Snapshot()
    {
      if (!(this.cached))
      {
        this.Update();
      }
    }

    public string Kind { get { return this.kind; } }
    public string Name
    {
      get
      {
        // A null option means no identifier, and the name is then the empty string.
        FSharpOption<Identifier> opt = this.name;
        if (opt != null)
        {
          var id = opt.Value;
          return id.AsString();
        }
        else
        {
          return "";
        }
      }
    }
    public UIElement NameUI { get { return this.nameUi.Value; } }
    /// <summary>
    /// Passes Name and level to Text.indent, so the explorer label depends on the nesting depth.
    /// </summary>
    public override string ExplorerName { get { return Text.indent(this.Name, this.level); } }
    public int Level { get { return this.level; } }
    /// <summary>
    /// Wraps the list with Seq.readonly so callers get a sequence they cannot cast back to the List
    /// and change without clearing cached.
    /// </summary>
    public IEnumerable<ElementViewModel> Elements
    {
      get
      {
        List<ElementViewModel> subs = this.subitems;
        return SeqModule.ReadOnly<ElementViewModel>(subs);
      }
    }
    /// <summary>
    /// Clearing cached is what makes the next Snapshot include this property.
    /// </summary>
    public void AddProperty(PropertyViewModel item)
    {
      this.properties.Add(item);
      this.cached = false;
    }
    /// <summary>
    /// Same rule as AddProperty: the new element only appears as a child after the next Snapshot.
    /// </summary>
    public void AddElement(ElementViewModel item)
    {
      this.subitems.Add(item);
      this.cached = false;
    }

    public override string ToolTipLabel { get { return null; } }

  }

  /// <summary>
  /// XML port node whose groups are "Properties", "Triggers" and nested nodes of the same type
  /// under "Elements".
  /// </summary>
  [Serializable]
  public class XmlPortElementViewModel : IxdaRio.ViewModel.DeclarationLinkableViewModel
  {
    internal string nodeType;
    internal Identifier nodeName;
    internal int level;
    internal string dataSource;
    internal IAppWorkspace context;
    internal List<PropertyViewModel> properties;
    internal List<TriggerViewModel> triggers;
    internal List<XmlPortElementViewModel> subitems;

    internal bool cached;

    internal void Update()
    {
      this.ClearChildren();
      if (this.properties.Count > 0)
      {
        var superNode = new SuperViewModel(this.context, "Properties");

        foreach (var property in this.properties)
        {
          superNode.AddChild(property);
        }
        this.AddChild(superNode);
      }

      if (this.triggers.Count > 0)
      {
        var superNode = new SuperViewModel(this.context, "Triggers");

        foreach (var trigger in this.triggers)
        {
          superNode.AddChild(trigger);
        }
        this.AddChild(superNode);
      }

      // Child nodes use the label "Elements", not one based on nodeType.
      if (this.subitems.Count > 0)
      {
        var superNode = new SuperViewModel(this.context, "Elements");
        foreach (var subitem in this.subitems)
        {
          superNode.AddChild(subitem);
        }
        this.AddChild(superNode);
      }
      this.cached = true;
    }
  }

  /// <summary>
  /// Dataport data item whose groups, in order, are "Properties", "Triggers", "Fields" and nested
  /// data items under "Data Items".
  /// </summary>
  [Serializable]
  public class DataportDataItemViewModel : IxdaRio.ViewModel.DeclarationLinkableViewModel
  {
    internal FSharpOption<string> name;
    internal int level;
    internal IAppWorkspace context;
    internal List<PropertyViewModel> properties;
    internal List<TriggerViewModel> triggers;
    internal List<DataportFieldViewModel> fields;
    internal List<DataportDataItemViewModel> dataItems;

    internal bool cached;

    /// <summary>
    /// Fields come before nested data items whatever order they were added in, because each list
    /// becomes its own group.
    /// </summary>
    internal void Update()
    {
      this.ClearChildren();
      if (this.properties.Count > 0)
      {
        var superNode = new SuperViewModel(this.context, "Properties");

        foreach (var property in this.properties)
        {
          superNode.AddChild(property);
        }
        this.AddChild(superNode);
      }

      if (this.triggers.Count > 0)
      {
        var superNode = new SuperViewModel(this.context, "Triggers");

        foreach (var trigger in this.triggers)
        {
          superNode.AddChild(trigger);
        }
        this.AddChild(superNode);
      }

      if (this.fields.Count > 0)
      {
        var superNode = new SuperViewModel(this.context, "Fields");
        foreach (var field in this.fields)
        {
          superNode.AddChild(field);
        }
        this.AddChild(superNode);
      }

      if (this.dataItems.Count > 0)
      {
        var superNode = new SuperViewModel(this.context, "Data Items");
        foreach (var dataItem in this.dataItems)
        {
          superNode.AddChild(dataItem);
        }
        this.AddChild(superNode);
      }
      this.cached = true;
    }
  }

  /// <summary>
  /// Dataport field with optional width and start position; it has no nested items, only
  /// "Properties" and "Triggers" groups.
  /// </summary>
  [Serializable]
  public class DataportFieldViewModel : IxdaRio.ViewModel.DeclarationLinkableViewModel
  {
    internal FSharpOption<int> width;
    internal FSharpOption<int> startPos;
    internal FSharpFunc<Unit, UIElement> generate;
    internal IAppWorkspace context;
    internal List<PropertyViewModel> properties;
    internal List<TriggerViewModel> triggers;

    internal bool cached;
    internal UIElement uiCache;

    /// <summary>
    /// With both lists empty this leaves the field as a leaf node.
    /// </summary>
    internal void Update()
    {
      this.ClearChildren();
      if (this.properties.Count > 0)
      {
        var superNode = new SuperViewModel(this.context, "Properties");

        foreach (var property in this.properties)
        {
          superNode.AddChild(property);
        }
        this.AddChild(superNode);
      }

      if (this.triggers.Count > 0)
      {
        var superNode = new SuperViewModel(this.context, "Triggers");

        foreach (var trigger in this.triggers)
        {
          superNode.AddChild(trigger);
        }
        this.AddChild(superNode);
      }
      this.cached = true;
    }
  }

  /// <summary>
  /// Data item whose groups are "Properties", "Triggers", "Sections" and then nested "Data Items".
  /// </summary>
  [Serializable]
  public class DataItemViewModel : IxdaRio.ViewModel.DeclarationLinkableViewModel
  {
    internal FSharpOption<string> name;
    internal int level;
    internal IAppWorkspace context;
    internal List<PropertyViewModel> properties;
    internal List<TriggerViewModel> triggers;
    internal List<DataItemViewModel> dataItems;
    internal List<SectionViewModel> sections;

    internal bool cached;

    internal void Update()
    {
      this.ClearChildren();
      if (this.properties.Count > 0)
      {
        var superNode = new SuperViewModel(this.context, "Properties");

        foreach (var property in this.properties)
        {
          superNode.AddChild(property);
        }
        this.AddChild(superNode);
      }

      if (this.triggers.Count > 0)
      {
        var superNode = new SuperViewModel(this.context, "Triggers");

        foreach (var trigger in this.triggers)
        {
          superNode.AddChild(trigger);
        }
        this.AddChild(superNode);
      }

      // Sections are added before data items, which is the reverse of the order the two fields are
      // declared in.
      if (this.sections.Count > 0)
      {
        var superNode = new SuperViewModel(this.context, "Sections");
        foreach (var section in this.sections)
        {
          superNode.AddChild(section);
        }
        this.AddChild(superNode);
      }

      if (this.dataItems.Count > 0)
      {
        var superNode = new SuperViewModel(this.context, "Data Items");
        foreach (var dataItem in this.dataItems)
        {
          superNode.AddChild(dataItem);
        }
        this.AddChild(superNode);
      }
      this.cached = true;
    }
  }

  /// <summary>
  /// Leaf node for one table relation condition; its content is shown through the two lazily built
  /// UI elements rather than through child nodes.
  /// </summary>
  [Serializable]
  public class TableRelationConditionViewModel : IxdaRio.Mvvm.ViewModels.Tree.TreeNodeViewModel
  {
    internal bool cached;
    internal Lazy<UIElement> fieldUI;
    internal Lazy<UIElement> valueUI;

    /// <summary>
    /// There are no lists to group, so a rebuild only removes any existing children.
    /// </summary>
    internal void Update()
    {
      this.ClearChildren();
      this.cached = true;
    }

    public void Snapshot()
    {
      if (!(this.cached))
      {
        this.Update();
      }
    }

    /// <summary>
    /// Each UI element is created on its first read and reused after that.
    /// </summary>
    public UIElement FieldUI { get { return this.fieldUI.Value; } }
    public UIElement ValueUI { get { return this.valueUI.Value; } }
  }

  /// <summary>
  /// Same shape as the condition node: a leaf with lazily built field and value UI.
  /// </summary>
  [Serializable]
  public class TableRelationFilterViewModel : IxdaRio.Mvvm.ViewModels.Tree.TreeNodeViewModel
  {
    internal bool cached;
    internal Lazy<UIElement> fieldUI;
    internal Lazy<UIElement> valueUI;

    /// <summary>
    /// Like the condition node, this empties the children and marks the node built.
    /// </summary>
    internal void Update()
    {
      this.ClearChildren();
      this.cached = true;
    }

    public void Snapshot()
    {
      if (!(this.cached))
      {
        this.Update();
      }
    }

    public UIElement FieldUI { get { return this.fieldUI.Value; } }
    public UIElement ValueUI { get { return this.valueUI.Value; } }
  }

  /// <summary>
  /// Property node for a calc formula; its only group is "Where", holding the filters.
  /// </summary>
  [Serializable]
  public class CalcFormulaViewModel : IxdaRio.ViewModel.PropertyViewModel
  {
    internal IAppWorkspace context;
    internal CalcFormula cf;
    internal bool cached;
    internal List<CalcFilterViewModel> filters;
    internal Lazy<UIElement> tableAndFieldUI;

    /// <summary>
    /// Example: with 3 filters the node gets a single "Where" child holding them; with none it has
    /// no children.
    /// </summary>
    internal void Update()
    {
      this.ClearChildren();
      if (this.filters.Count > 0)
      {
        var superNode = new SuperViewModel(this.context, "Where");
        foreach (var filter in this.filters)
        {
          superNode.AddChild(filter);
        }
        this.AddChild(superNode);
      }
      this.cached = true;
    }

    public void Snapshot()
    {
      if (!(this.cached))
      {
        this.Update();
      }
    }

    /// <summary>
    /// Appends the filter and clears cached so the next Snapshot rebuilds the "Where" group.
    /// </summary>
    public void AddFilter(CalcFilterViewModel filter)
    {
      this.filters.Add(filter);
      this.cached = false;
    }

    /// <summary>
    /// Built on first read and reused after that.
    /// </summary>
    public UIElement TableAndFieldUI { get { return this.tableAndFieldUI.Value; } }

    /// <summary>
    /// The explorer label is the formula's table identifier as a string.
    /// </summary>
    public override string ExplorerName { get { return this.cf.Table.AsString(); } }
  }
}
