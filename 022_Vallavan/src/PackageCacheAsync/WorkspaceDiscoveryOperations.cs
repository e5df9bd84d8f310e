/*
 * Gives the two-case WorkspaceDiscovery union its structural hashing and equality, and supplies a
 * stateless function that pulls a module definition out of a tuple. Case 0 (WorkspaceModule)
 * carries five fields and case 1 (PackageModule) carries seven. Every operation switches on the
 * tag and walks the fields of that case. StructurallyEquals guards against null and mismatched
 * tags before it hands the package case to PackageModuleEquals. AreEquivalentDefault has no such
 * guard and relies on its caller. Hashing and comparer-based equality read the same fields for
 * each case.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;
using Vallavan.Workspace;

namespace PackageCacheAsync
{
  internal static class WorkspaceDiscoveryOperations
  {
    /// <summary>
    /// Folds each field of the active case into one int, seeded with the tag (0 or 1) so the two
    /// cases start from different values. Each step computes num = c + (fieldHash + (num &lt;&lt;
    /// 6) + (num &gt;&gt; 2)) with the same constant c, so the order of the fields changes the
    /// result. Fields are folded from the last item down to item1.
    /// </summary>
    internal static int ComputeStructuralHash(IEqualityComparer comp, WorkspaceDiscovery _THIS, Unit unitVar)
    {
      int num = default(int);
      switch (_THIS.Tag)
      {
        case 0:
        {
          var v_0 = ((WorkspaceDiscovery.WorkspaceModule)_THIS);
          num = 0;
          // On this first step num is 0, so both shifts add nothing and num becomes the constant
          // plus the hash of item5.
          var num8 = -1640531527;
          {
            FSharpResult<ModuleDefinition, Exception> item = v_0.item5;
            num = (num8 + (item.GetHashCode(comp) + ((num << 6) + (num >> 2))));
          }
          var num9 = -1640531527;
          num = (num9 + (v_0.item4.GetHashCode(comp) + ((num << 6) + (num >> 2))));
          var num10 = -1640531527;
          num = (num10 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, v_0.item3) + ((num << 6) + (num >> 2))));
          var num11 = -1640531527;
          {
            long item = v_0.item2;
            // The long is folded to 32 bits by XOR of its low and high halves. For example,
            // 0x1_0000_0003 gives 3 ^ 1 = 2.
            num = (num11 + (((int)item ^ (int)(item >> 32)) + ((num << 6) + (num >> 2))));
          }
          var num12 = -1640531527;
          {
            global::Vallavan.FileSystem.FilePath item = v_0.item1;
            num = (num12 + (item.GetHashCode(comp) + ((num << 6) + (num >> 2))));
          }
          return num;
        }
        case 1:
        {
          var v_ = ((WorkspaceDiscovery.PackageModule)_THIS);
          // A seed of 1 keeps the package fold apart from the workspace fold, which starts from 0.
          num = 1;
          var num1 = -1640531527;
          {
            FSharpResult<ModuleDefinition, Exception> item = v_.item7;
            num = (num1 + (item.GetHashCode(comp) + ((num << 6) + (num >> 2))));
          }
          var num2 = -1640531527;
          num = (num2 + (v_.item6.GetHashCode(comp) + ((num << 6) + (num >> 2))));
          var num3 = -1640531527;
          num = (num3 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<PackageSignature>>(comp, v_.item5) + ((num << 6) + (num >> 2))));
          var num4 = -1640531527;
          num = (num4 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<NavxManifestSource>>(comp, v_.item4) + ((num << 6) + (num >> 2))));
          var num5 = -1640531527;
          num = (num5 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<DateTimeOffset>(comp, v_.item3) + ((num << 6) + (num >> 2))));
          var num6 = -1640531527;
          {
            long item = v_.item2;
            // This is the same 64-to-32-bit fold used for the workspace case.
            num = (num6 + (((int)item ^ (int)(item >> 32)) + ((num << 6) + (num >> 2))));
          }
          var num7 = -1640531527;
          {
            global::Vallavan.FileSystem.FilePath item = v_.item1;
            num = (num7 + (item.GetHashCode(comp) + ((num << 6) + (num >> 2))));
          }
          return num;
        }
        default:
          // A tag other than 0 or 1 hashes to the tag value itself.
          return _THIS._tag;
      }
    }

    /// <summary>
    /// Compares two package modules field by field from item1 to item7, returning false at the
    /// first mismatch. Both arguments are cast to PackageModule, so the caller must already know
    /// that both are non-null and carry tag 1, as StructurallyEquals ensures before calling.
    /// </summary>
    internal static bool PackageModuleEquals(WorkspaceDiscovery _THIS, WorkspaceDiscovery obj, IEqualityComparer comp, Unit unitVar)
    {
      var v_ = ((WorkspaceDiscovery.PackageModule)_THIS);
      var v_0 = ((WorkspaceDiscovery.PackageModule)obj);
        global::Vallavan.FileSystem.FilePath item = v_.item1;
        global::Vallavan.FileSystem.FilePath item2 = v_0.item1;
        if (item.Equals(item2, comp))
          if (v_.item2 == v_0.item2)
            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, v_.item3, v_0.item3))
              if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<NavxManifestSource>>(comp, v_.item4, v_0.item4))
                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<PackageSignature>>(comp, v_.item5, v_0.item5))
                {
                  PackagePathSettingResolution item3 = v_.item6;
                  PackagePathSettingResolution item4 = v_0.item6;
                  // item6 and item7 are compared with their own comparer-aware Equals overloads,
                  // so comp reaches their nested values as well.
                  if (item3.Equals(item4, comp))
                  {
                    FSharpResult<ModuleDefinition, Exception> item5 = v_.item7;
                    FSharpResult<ModuleDefinition, Exception> item6 = v_0.item7;
                    return item5.Equals(item6, comp);
                  }
                  else
                    return false;
                }
                else
                  return false;
              else
                return false;
            else
              return false;
          else
            return false;
        else
          return false;
    }

    /// <summary>
    /// Performs equality under a supplied comparer. A null obj or a different tag is unequal at
    /// once; otherwise the fields of the shared case are compared in declaration order.
    /// </summary>
    internal static bool StructurallyEquals(WorkspaceDiscovery _THIS, WorkspaceDiscovery obj, IEqualityComparer comp, Unit unitVar)
    {
      if (obj == null)
        return false;
      // This tag check is what makes the casts below, and those in PackageModuleEquals, valid.
      if (_THIS._tag != obj._tag)
        return false;
      switch (_THIS.Tag)
      {
        case 0:
        {
          var v_ = ((WorkspaceDiscovery.WorkspaceModule)_THIS);
          var v_0 = ((WorkspaceDiscovery.WorkspaceModule)obj);
          global::Vallavan.FileSystem.FilePath item = v_.item1;
          global::Vallavan.FileSystem.FilePath item2 = v_0.item1;
          if (item.Equals(item2, comp))
            if (v_.item2 == v_0.item2)
              if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<DateTimeOffset>(comp, v_.item3, v_0.item3))
              {
                FSharpList<PackagePathSettingResolution> item3 = v_.item4;
                FSharpList<PackagePathSettingResolution> item4 = v_0.item4;
                // The resolution lists are compared element by element through comp, so both
                // length and order must match.
                if (item3.Equals(item4, comp))
                {
                  FSharpResult<ModuleDefinition, Exception> item5 = v_.item5;
                  FSharpResult<ModuleDefinition, Exception> item6 = v_0.item5;
                  return item5.Equals(item6, comp);
                }
                else
                  return false;
              }
              else
                return false;
            else
              return false;
          else
            return false;
        }
        case 1:
          // The null argument fills the unused Unit parameter.
          return PackageModuleEquals(_THIS, obj, comp, null);
        default:
          // Once the tags match, any other tag is treated as equal without looking at fields.
          return true;
      }
    }

    /// <summary>
    /// Runs the same field-by-field comparison as StructurallyEquals but uses F#'s default generic
    /// equality instead of a supplied comparer. It checks neither null nor tags, so obj must
    /// already be known to be the same case as _THIS. With a different case the cast throws
    /// InvalidCastException. With a null obj the first field access throws.
    /// </summary>
    internal static bool AreEquivalentDefault(WorkspaceDiscovery _THIS, WorkspaceDiscovery obj, Unit unitVar)
    {
      switch (_THIS.Tag)
      {
        case 0:
        {
          var v_1 = ((WorkspaceDiscovery.WorkspaceModule)_THIS);
          var v_2 = ((WorkspaceDiscovery.WorkspaceModule)obj);
          global::Vallavan.FileSystem.FilePath item = v_1.item1;
          if (item.Equals(v_2.item1))
            if (v_1.item2 == v_2.item2)
              if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(v_1.item3, v_2.item3))
                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpList<PackagePathSettingResolution>>(v_1.item4, v_2.item4))
                {
                  return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpResult<ModuleDefinition, Exception>>(v_1.item5, v_2.item5);
                }
                else
                  return false;
              else
                return false;
            else
              return false;
          else
            return false;
        }
        case 1:
        {
          var v_ = ((WorkspaceDiscovery.PackageModule)_THIS);
          var v_0 = ((WorkspaceDiscovery.PackageModule)obj);
          global::Vallavan.FileSystem.FilePath item = v_.item1;
          if (item.Equals(v_0.item1))
            if (v_.item2 == v_0.item2)
              if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<DateTimeOffset>(v_.item3, v_0.item3))
                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<NavxManifestSource>>(v_.item4, v_0.item4))
                  if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<PackageSignature>>(v_.item5, v_0.item5))
                    if (v_.item6.Equals(v_0.item6))
                    {
                      return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpResult<ModuleDefinition, Exception>>(v_.item7, v_0.item7);
                    }
                    else
                      return false;
                  else
                    return false;
                else
                  return false;
              else
                return false;
            else
              return false;
          else
            return false;
        }
        // With no case to inspect, unknown tags compare equal.
        default:
          return true;
      }
    }

    /// <summary>
    /// A stateless F# function value that discards the path, the long and the timestamp of its
    /// tuple and wraps the ModuleDefinition in Some. It never returns None.
    /// </summary>
    [Serializable]
    internal sealed class ModuleOptionSelector : FSharpFunc<Tuple<FilePath, long, DateTimeOffset, ModuleDefinition>, FSharpOption<ModuleDefinition>>
    {
      /// <summary>
      /// One shared instance is enough because the function keeps no state between calls.
      /// </summary>
      internal static readonly ModuleOptionSelector Instance = new ModuleOptionSelector();

      [System.Diagnostics.DebuggerNonUserCode]
      internal ModuleOptionSelector()
      {
      }

      public override FSharpOption<ModuleDefinition> Invoke(Tuple<FilePath, long, DateTimeOffset, ModuleDefinition> tupledArg)
      {
        var filePath = tupledArg.Item1;
        var bytes = tupledArg.Item2;
        var lastModified = tupledArg.Item3;
        var mdef = tupledArg.Item4;
        // A null mdef still yields Some wrapping null rather than None.
        return FSharpOption<ModuleDefinition>.Some(mdef);
      }
    }
  }
}
