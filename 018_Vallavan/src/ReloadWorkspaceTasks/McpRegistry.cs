/*
 * Holds the fixed catalogue of MCP tool and resource types: one list of free tools, one of free
 * resources, and gated groups that tie more tool types to a license feature. The public properties
 * return the static lists kept in ToolRegistrations, so every caller shares one immutable set.
 * buildToolFeatureMap flattens the gated groups into a lookup from tool name to feature.
 * buildLicenseInfo pairs the free names with one gating entry per group and asks the license
 * provider whether each group's feature is on. The small FSharpFunc subclasses are the per-element
 * functions handed to the list and map helpers.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace ReloadWorkspaceTasks { internal static class ToolRegistrations { internal static readonly global::Microsoft.FSharp.Collections.FSharpList<global::System.Type> FreeToolList = global::Microsoft.FSharp.Collections.FSharpList<global::System.Type>.Cons((global::System.Type)typeof(global::Vallavan.Services.ModelContextProtocol.Tools.FindSymbolsTool), global::Microsoft.FSharp.Collections.FSharpList<global::System.Type>.Cons((global::System.Type)typeof(global::Vallavan.Services.ModelContextProtocol.Tools.ReloadWorkspaceTool), global::Microsoft.FSharp.Collections.FSharpList<global::System.Type>.Cons((global::System.Type)typeof(global::Vallavan.Services.ModelContextProtocol.Tools.SubmitMcpFeedbackTool), global::Microsoft.FSharp.Collections.FSharpList<global::System.Type>.Cons((global::System.Type)typeof(global::Vallavan.Services.ModelContextProtocol.Tools.ListResourcesTool), global::Microsoft.FSharp.Collections.FSharpList<global::System.Type>.Cons((global::System.Type)typeof(global::Vallavan.Services.ModelContextProtocol.Tools.ReadResourceTool), global::Microsoft.FSharp.Collections.FSharpList<global::System.Type>.Empty)))));
    /// <summary>
    /// Resource types listed without any license feature. The Cons chain keeps the written order,
    /// so ServerInformationResource is the head and LicenseInfoResource the last element.
    /// </summary>
    internal static readonly global::Microsoft.FSharp.Collections.FSharpList<global::System.Type> FreeResourceList = global::Microsoft.FSharp.Collections.FSharpList<global::System.Type>.Cons((global::System.Type)typeof(global::Vallavan.Services.ModelContextProtocol.Resources.ServerInformationResource), global::Microsoft.FSharp.Collections.FSharpList<global::System.Type>.Cons((global::System.Type)typeof(global::Vallavan.Services.ModelContextProtocol.Resources.ToolInputEnumerationsResource), global::Microsoft.FSharp.Collections.FSharpList<global::System.Type>.Cons((global::System.Type)typeof(global::Vallavan.Services.ModelContextProtocol.Resources.WorkspaceInfoResource), global::Microsoft.FSharp.Collections.FSharpList<global::System.Type>.Cons((global::System.Type)typeof(global::Vallavan.Services.ModelContextProtocol.Resources.WorkspaceSymbolsStatusResource), global::Microsoft.FSharp.Collections.FSharpList<global::System.Type>.Cons((global::System.Type)typeof(global::Vallavan.Services.ModelContextProtocol.Resources.DiagnosticsResource), global::Microsoft.FSharp.Collections.FSharpList<global::System.Type>.Cons((global::System.Type)typeof(global::Vallavan.Services.ModelContextProtocol.Resources.DiagnosticsDetailResource), global::Microsoft.FSharp.Collections.FSharpList<global::System.Type>.Cons((global::System.Type)typeof(global::Vallavan.Services.ModelContextProtocol.Resources.LicenseInfoResource), global::Microsoft.FSharp.Collections.FSharpList<global::System.Type>.Empty)))))));
    /// <summary>
    /// Two gated groups, in order: the FindReferences feature with four tool types, then the
    /// SourceCode feature with two. Both have empty resource lists. The order matters in two
    /// places: buildLicenseInfo emits its entries in this order, and in buildToolFeatureMap a tool
    /// name repeated across groups keeps the later group's feature.
    /// </summary>
    internal static readonly global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Services.ModelContextProtocol.McpRegistry.GatedGroup> GatedGroupList = global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Services.ModelContextProtocol.McpRegistry.GatedGroup>.Cons(new global::Vallavan.Services.ModelContextProtocol.McpRegistry.GatedGroup(global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature.FindReferences, global::Microsoft.FSharp.Collections.FSharpList<global::System.Type>.Cons((global::System.Type)typeof(global::Vallavan.Services.ModelContextProtocol.Tools.FindReferencesTool), global::Microsoft.FSharp.Collections.FSharpList<global::System.Type>.Cons((global::System.Type)typeof(global::Vallavan.Services.ModelContextProtocol.Tools.FindCalleesTool), global::Microsoft.FSharp.Collections.FSharpList<global::System.Type>.Cons((global::System.Type)typeof(global::Vallavan.Services.ModelContextProtocol.Tools.FindObjectDependenciesTool), global::Microsoft.FSharp.Collections.FSharpList<global::System.Type>.Cons((global::System.Type)typeof(global::Vallavan.Services.ModelContextProtocol.Tools.FindDependencyPathsTool), global::Microsoft.FSharp.Collections.FSharpList<global::System.Type>.Empty)))), global::Microsoft.FSharp.Collections.FSharpList<global::System.Type>.Empty), global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Services.ModelContextProtocol.McpRegistry.GatedGroup>.Cons(new global::Vallavan.Services.ModelContextProtocol.McpRegistry.GatedGroup(global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature.SourceCode, global::Microsoft.FSharp.Collections.FSharpList<global::System.Type>.Cons((global::System.Type)typeof(global::Vallavan.Services.ModelContextProtocol.Tools.GetSourceCodeTool), global::Microsoft.FSharp.Collections.FSharpList<global::System.Type>.Cons((global::System.Type)typeof(global::Vallavan.Services.ModelContextProtocol.Tools.CheckObjectSourceTool), global::Microsoft.FSharp.Collections.FSharpList<global::System.Type>.Empty)), global::Microsoft.FSharp.Collections.FSharpList<global::System.Type>.Empty), global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Services.ModelContextProtocol.McpRegistry.GatedGroup>.Empty)); internal static int Revision = 0; } }

namespace Vallavan.Services.ModelContextProtocol
{
  [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  public static partial class McpRegistry
  {
    /// <summary>
    /// Hands out the shared static list, not a copy. FSharpList is immutable, so no caller can
    /// change the registry through this property.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Collections.FSharpList<global::System.Type> FreeToolTypes
    {
      get
      {
        return global::ReloadWorkspaceTasks.ToolRegistrations.FreeToolList;
      }
    }
    /// <summary>
    /// Same shared list on every read, so reference comparisons between reads hold.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Collections.FSharpList<global::System.Type> FreeResourceTypes
    {
      get
      {
        return global::ReloadWorkspaceTasks.ToolRegistrations.FreeResourceList;
      }
    }
    /// <summary>
    /// The gated groups in declaration order; both builders below walk this list from its head.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Value)]
    public static global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Services.ModelContextProtocol.McpRegistry.GatedGroup> GatedGroups
    {
      get
      {
        return global::ReloadWorkspaceTasks.ToolRegistrations.GatedGroupList;
      }
    }

    /// <summary>
    /// Builds the tool-name-to-feature lookup afresh on each call. Collect runs
    /// ToolFeatureTupleMapper on each group and concatenates the resulting pair lists in group
    /// order, and OfList loads them into a map. With the current groups this gives six pairs: four
    /// tagged FindReferences, then two tagged SourceCode. If two groups list the same tool name,
    /// the pair added later replaces the earlier one. Free tools never appear, so a missing key
    /// means the tool is not gated.
    /// </summary>
    public static global::Microsoft.FSharp.Collections.FSharpMap<string, global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature> buildToolFeatureMap()
    {
      return global::Microsoft.FSharp.Collections.MapModule.OfList<string, global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature>(global::Microsoft.FSharp.Collections.ListModule.Collect<global::Vallavan.Services.ModelContextProtocol.McpRegistry.GatedGroup, global::System.Tuple<string, global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature>>(global::Vallavan.Services.ModelContextProtocol.McpRegistry.ToolFeatureTupleMapper.Instance, GatedGroups));
    }

    public static global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseInfo buildLicenseInfo(global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseProvider lp)
    {
      // The free tool and resource names come straight from the static lists. The gating entries
      // come from mapping each group through LicenseGatingMapper, which calls lp.isEnabled once
      // per group at this moment. The returned info is therefore a snapshot and does not follow
      // later license changes.
      return new global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseInfo(toolNamesOf(FreeToolTypes), resourceNamesOf(FreeResourceTypes), global::Microsoft.FSharp.Collections.ListModule.Map<global::Vallavan.Services.ModelContextProtocol.McpRegistry.GatedGroup, global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseGatingEntry>(new global::Vallavan.Services.ModelContextProtocol.McpRegistry.LicenseGatingMapper(lp), GatedGroups));
    }

    /// <summary>
    /// Immutable record pairing a license feature with the tool and resource types it unlocks.
    /// Equality and hashing are structural over all three fields, so two groups built separately
    /// with the same feature and lists compare equal.
    /// </summary>
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class GatedGroup : global::System.IEquatable<global::Vallavan.Services.ModelContextProtocol.McpRegistry.GatedGroup>, global::System.Collections.IStructuralEquatable
    {
      /// <summary>
      /// Fields are internal so the mapper classes below can read them directly; the public
      /// properties only return them.
      /// </summary>
      internal global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature feature;
      internal global::Microsoft.FSharp.Collections.FSharpList<global::System.Type> toolTypes;
      internal global::Microsoft.FSharp.Collections.FSharpList<global::System.Type> resourceTypes;

      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature Feature
      {
        get
        {
          return feature;
        }
      }
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
      public global::Microsoft.FSharp.Collections.FSharpList<global::System.Type> ToolTypes
      {
        get
        {
          return toolTypes;
        }
      }
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
      public global::Microsoft.FSharp.Collections.FSharpList<global::System.Type> ResourceTypes
      {
        get
        {
          return resourceTypes;
        }
      }

      /// <summary>
      /// DynamicDependency keeps this type's fields and properties from being trimmed away. The
      /// reflection-based %+A printing in ToString needs those members.
      /// </summary>
      [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Services.ModelContextProtocol.McpRegistry.GatedGroup))]
      public GatedGroup(global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature feature, global::Microsoft.FSharp.Collections.FSharpList<global::System.Type> toolTypes, global::Microsoft.FSharp.Collections.FSharpList<global::System.Type> resourceTypes)
      {
        this.feature = feature;
        this.toolTypes = toolTypes;
        this.resourceTypes = resourceTypes;
      }

      public override string ToString()
      {
        // %+A prints the record with its field names, including every type in both lists, so the
        // output can be long.
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<global::Vallavan.Services.ModelContextProtocol.McpRegistry.GatedGroup, string>>(new PrintfFormat<FSharpFunc<global::Vallavan.Services.ModelContextProtocol.McpRegistry.GatedGroup, string>, Unit, string, string, global::Vallavan.Services.ModelContextProtocol.McpRegistry.GatedGroup>("%+A")).Invoke(this);
      }

      /// <summary>
      /// Folds the fields in reverse order, resourceTypes first and feature last, starting from
      /// zero. First step: hash is 0, both shifts give 0, so hash becomes -1640531527 plus the
      /// resource list's hash. Each later step mixes the running value, shifted left by 6 and right
      /// by 2, into the next field's hash. The arithmetic wraps on overflow because the code runs
      /// unchecked by default.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp)
      {
        int hash = 0;
        hash = -1640531527 + (resourceTypes.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (toolTypes.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        hash = -1640531527 + (feature.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
        return hash;
      }

      /// <summary>
      /// Uses the generic equality comparer, so list elements hash the same way the comparer-based
      /// Equals below compares them.
      /// </summary>
      public override int GetHashCode()
      {
        return GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Checks in order feature, tool list, resource list, and returns false at the first
      /// mismatch. A null argument is never equal.
      /// </summary>
      public bool Equals(global::Vallavan.Services.ModelContextProtocol.McpRegistry.GatedGroup obj, global::System.Collections.IEqualityComparer comp)
      {
        if (obj == null)
        {
          return false;
        }
        if (!feature.Equals(obj.feature, comp))
        {
          return false;
        }
        // The cast to object selects the list's structural Equals overload, so the comparer is
        // passed down to each element pair.
        if (!toolTypes.Equals((object)obj.toolTypes, comp))
        {
          return false;
        }
        return resourceTypes.Equals((object)obj.resourceTypes, comp);
      }

      /// <summary>
      /// Any argument that is not a GatedGroup, null included, compares unequal; otherwise this
      /// defers to the typed overload.
      /// </summary>
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp)
      {
        global::Vallavan.Services.ModelContextProtocol.McpRegistry.GatedGroup other = obj as global::Vallavan.Services.ModelContextProtocol.McpRegistry.GatedGroup;
        if (other != null)
        {
          return Equals(other, comp);
        }
        return false;
      }

      /// <summary>
      /// Same field order as the comparer-based overload, but each field uses its own default
      /// equality.
      /// </summary>
      public bool Equals(global::Vallavan.Services.ModelContextProtocol.McpRegistry.GatedGroup obj)
      {
        if (obj == null)
        {
          return false;
        }
        if (!feature.Equals(obj.feature))
        {
          return false;
        }
        if (!toolTypes.Equals(obj.toolTypes))
        {
          return false;
        }
        return resourceTypes.Equals(obj.resourceTypes);
      }

      /// <summary>
      /// Non-GatedGroup values and null give false before any field is read.
      /// </summary>
      public override bool Equals(object obj)
      {
        global::Vallavan.Services.ModelContextProtocol.McpRegistry.GatedGroup other = obj as global::Vallavan.Services.ModelContextProtocol.McpRegistry.GatedGroup;
        if (other != null)
        {
          return Equals(other);
        }
        return false;
      }
    }

    /// <summary>
    /// Function object that returns a group's toolTypes list unchanged. It carries no state, so the
    /// single Instance can be reused.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ToolTypesSelector : FSharpFunc<global::Vallavan.Services.ModelContextProtocol.McpRegistry.GatedGroup, global::Microsoft.FSharp.Collections.FSharpList<global::System.Type>>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ToolTypesSelector()
      {
      }
      public override global::Microsoft.FSharp.Collections.FSharpList<global::System.Type> Invoke(global::Vallavan.Services.ModelContextProtocol.McpRegistry.GatedGroup g)
      {
        return g.toolTypes;
      }
      internal static readonly global::Vallavan.Services.ModelContextProtocol.McpRegistry.ToolTypesSelector Instance = new global::Vallavan.Services.ModelContextProtocol.McpRegistry.ToolTypesSelector();
    }
    /// <summary>
    /// Function object that captures one group in the Group field at construction. It pairs any
    /// tool name it is given with that group's feature.
    /// </summary>
    [global::System.Serializable]
    internal sealed class NamedFeatureMapper : FSharpFunc<string, global::System.Tuple<string, global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature>>
    {
      public global::Vallavan.Services.ModelContextProtocol.McpRegistry.GatedGroup Group;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal NamedFeatureMapper(global::Vallavan.Services.ModelContextProtocol.McpRegistry.GatedGroup g)
      {
        this.Group = g;
      }
      public override global::System.Tuple<string, global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature> Invoke(string n)
      {
        return new global::System.Tuple<string, global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature>(n, Group.feature);
      }
    }
    /// <summary>
    /// Stateless per-group function used by buildToolFeatureMap to expand one group into its
    /// name-to-feature pairs.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ToolFeatureTupleMapper : FSharpFunc<global::Vallavan.Services.ModelContextProtocol.McpRegistry.GatedGroup, global::Microsoft.FSharp.Collections.FSharpList<global::System.Tuple<string, global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature>>>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal ToolFeatureTupleMapper()
      {
      }
      public override global::Microsoft.FSharp.Collections.FSharpList<global::System.Tuple<string, global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature>> Invoke(global::Vallavan.Services.ModelContextProtocol.McpRegistry.GatedGroup g)
      {
        // The tool names of the group come from toolNamesOf, and each is tagged with the group's
        // feature. For the SourceCode group this yields two pairs, one per tool type, each holding
        // SourceCode. A group with an empty tool list yields an empty list and adds nothing to the
        // map.
        return global::Microsoft.FSharp.Collections.ListModule.Map<string, global::System.Tuple<string, global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature>>(new global::Vallavan.Services.ModelContextProtocol.McpRegistry.NamedFeatureMapper(g), global::Vallavan.Services.ModelContextProtocol.McpRegistry.toolNamesOf(g.toolTypes));
      }
      internal static readonly global::Vallavan.Services.ModelContextProtocol.McpRegistry.ToolFeatureTupleMapper Instance = new global::Vallavan.Services.ModelContextProtocol.McpRegistry.ToolFeatureTupleMapper();
    }
    /// <summary>
    /// Function object holding the license provider passed to buildLicenseInfo, so each group can
    /// be checked against it.
    /// </summary>
    [global::System.Serializable]
    internal sealed class LicenseGatingMapper : FSharpFunc<global::Vallavan.Services.ModelContextProtocol.McpRegistry.GatedGroup, global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseGatingEntry>
    {
      public global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseProvider LicenseProvider;
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal LicenseGatingMapper(global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseProvider lp)
      {
        this.LicenseProvider = lp;
      }
      /// <summary>
      /// Builds one gating entry per group: a display label, whether the provider enables the
      /// feature, and the group's tool and resource names.
      /// </summary>
      public override global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseGatingEntry Invoke(global::Vallavan.Services.ModelContextProtocol.McpRegistry.GatedGroup g)
      {
        string group;
        // The label is chosen from the feature's union tag alone. Tag 1 gets "Source Code", and
        // every other tag, including any added later, gets "Find References".
        if (g.feature.Tag == 1)
        {
          group = "Source Code";
        }
        else
        {
          group = "Find References";
        }
        // isEnabled is invoked here once per group, so the provider answers at the time
        // buildLicenseInfo runs.
        return new global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseGatingEntry(group, LicenseProvider.isEnabled.Invoke(g.feature), global::Vallavan.Services.ModelContextProtocol.McpRegistry.toolNamesOf(g.toolTypes), global::Vallavan.Services.ModelContextProtocol.McpRegistry.resourceNamesOf(g.resourceTypes));
      }
    }
  }
}
