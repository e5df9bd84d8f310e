/*
 * Reads an XML workspace recording into DataTypes values. ParseDirectory takes the name attribute
 * and hands the child elements to ParseDirectoryContents. That method runs each child through
 * ParseDirectoryContent via SeqModule.Choose, keeping Directory, FileRef and AlPackageCachePath
 * elements and dropping any other element name. Directories and package cache paths recurse
 * through this same route, so nesting can go to any depth. Every attribute read goes through
 * getAttributeValueOrNull, so a missing attribute arrives as null instead of throwing.
 * ParseWorkspaceOptions stands apart and reads option attributes from a single element.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Control;
using Vallavan;
using System.Text.Json;

namespace Vallavan.Workspace.Recorder 
{
  public static partial class CodeWorkspaceParser
  {
    /// <summary>
    /// XElement.Attribute returns null for an absent attribute, so this is where absence becomes a
    /// null string rather than an exception.
    /// </summary>
    internal static string attributeValueOrNull(XAttribute attr) {
      if (attr != null) {
        return attr.Value;
      }
      else {
        return null;
      }
    }

    /// <summary>
    /// The value of the named attribute, or null when the element lacks it.
    /// </summary>
    internal static string getAttributeValueOrNull(string name, XElement element) =>
      attributeValueOrNull(element.Attribute(name));

    /// <summary>
    /// A directory element: its name attribute and its contents, read recursively.
    /// </summary>
    public static DataTypes.Directory ParseDirectory(XElement element) =>
      new DataTypes.Directory(getAttributeValueOrNull("name", element), ParseDirectoryContents(element.Elements()));

    /// <summary>
    /// Matches on the local name only, so any XML namespace is ignored; string.Equals here is
    /// ordinal and case-sensitive, so "directory" matches nothing.
    /// </summary>
    public static FSharpOption<DataTypes.DirectoryContent> ParseDirectoryContent(XElement element)
    {
      var localName = element.Name.LocalName;
      if (string.Equals(localName, "Directory")) {
        return FSharpOption<DataTypes.DirectoryContent>.Some(DataTypes.DirectoryContent.NewDirectory(ParseDirectory(element)));
      }
      else if (string.Equals(localName, "FileRef")) {
        return FSharpOption<DataTypes.DirectoryContent>.Some(DataTypes.DirectoryContent.NewFileRef(ParseFileRef(element)));
      }
      else if (string.Equals(localName, "AlPackageCachePath")) {
        return FSharpOption<DataTypes.DirectoryContent>.Some(DataTypes.DirectoryContent.NewAlPackageCachePath(ParseAlPackageCachePath(element)));
      }
      else return null;
    }

    public static DataTypes.DirectoryContents ParseDirectoryContents(System.Collections.Generic.IEnumerable<XElement> elements)
    {
      // ToList materializes the chosen items at once, so the whole subtree is parsed before this
      // returns.
      return new DataTypes.DirectoryContents(SeqModule.ToList<DataTypes.DirectoryContent>(SeqModule.Choose<XElement, DataTypes.DirectoryContent>(ParseDirectoryContentFunc.Instance, elements)));
    }

    public static DataTypes.FileRef ParseFileRef(XElement element)
    {
      var kind = getAttributeValueOrNull("kind", element);
      var name = getAttributeValueOrNull("name", element);
      var value = getAttributeValueOrNull("sha256", element);
      // Compares the kind attribute with the string form of each union case; a missing or
      // misspelled kind finds no case and the method throws below.
      var sourceKind = SeqModule.TryFind(FSharpFunc<WorkspaceRecorderFileKind, bool>.FromConverter(u => string.Equals(u.ToString(), kind)),
        Vallavan.Basis.Reflection.GetAllUnionCases<WorkspaceRecorderFileKind>());
      if(FSharpOption<WorkspaceRecorderFileKind>.get_IsSome(sourceKind)) 
      {
          return new DataTypes.FileRef(name, sourceKind.Value, value);
      } else {
          throw new Exception("Unknown workspace file kind");
      }
    }

    public static DataTypes.AlPackageCachePath ParseAlPackageCachePath(XElement element)
    {
      var source = getAttributeValueOrNull("source", element);
      var name = getAttributeValueOrNull("name", element);
      var resolvedName = getAttributeValueOrNull("resolvedName", element);
      var subsumedValue = getAttributeValueOrNull("subsumed", element);
      var isSubsumed = false;
      // TryParse accepts "true" or "false" in any letter case and fails on null or other text, so
      // subsumed="yes" or an absent attribute both give false.
      if(!bool.TryParse(subsumedValue, out isSubsumed)) {
        isSubsumed = false;
      }

      var elements = element.Elements();
      // The children use the directory-content rules, so a package cache path can contain
      // directories, files and further package cache paths.
      var directoryContents = ParseDirectoryContents(elements);

      return new DataTypes.AlPackageCachePath(source, name, resolvedName, isSubsumed, directoryContents);
    }

    public static DataTypes.WorkspaceOptions ParseWorkspaceOptions(XElement element)
    {
      var packageResolutionDepthValue = getAttributeValueOrNull("packageResolutionDepth", element);
      var packageResolutionDepth = PackageResolutionDepth.TryParse(packageResolutionDepthValue);
      var isResolvingModulesUsingPackageCacheValue = getAttributeValueOrNull("isResolvingModulesUsingPackageCache", element);
      var isResolvingModulesUsingPackageCache = false;
      // A missing or unparsable attribute becomes ValueNone, which keeps "not recorded" distinct
      // from an explicit false.
      if(bool.TryParse(isResolvingModulesUsingPackageCacheValue, out isResolvingModulesUsingPackageCache)) {
        return new DataTypes.WorkspaceOptions(packageResolutionDepth, FSharpValueOption<bool>.NewValueSome(isResolvingModulesUsingPackageCache));
      } else {
        return new DataTypes.WorkspaceOptions(packageResolutionDepth, FSharpValueOption<bool>.ValueNone);
      }
    }

    /// <summary>
    /// Wraps ParseDirectoryContent as an FSharpFunc so that it can be passed to SeqModule.Choose.
    /// </summary>
    [Serializable]
    internal sealed class ParseDirectoryContentFunc : FSharpFunc<XElement, FSharpOption<DataTypes.DirectoryContent>>
    {
      [DebuggerNonUserCode]
      internal ParseDirectoryContentFunc()
      {
      }

      public override FSharpOption<DataTypes.DirectoryContent> Invoke(XElement element)
      {
        return CodeWorkspaceParser.ParseDirectoryContent(element);
      }

      /// <summary>
      /// The function has no state, so all parses share this one instance.
      /// </summary>
      internal static readonly ParseDirectoryContentFunc Instance = new ParseDirectoryContentFunc();
    }
  }
}
