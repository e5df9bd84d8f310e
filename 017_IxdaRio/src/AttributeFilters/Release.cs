namespace AttributeFilters
{
  internal static class AttributeSelectors
  {
    [global::System.Serializable, global::System.Runtime.CompilerServices.SpecialNameAttribute, global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal sealed class AttributeNameMatcher
    {
      /// <summary>
      /// Attribute local name to match; the constructor sets it and each Invoke call compares
      /// against it.
      /// </summary>
      public string name;

      public AttributeNameMatcher(string name)
      {
        this.name = name;
      }

      /// <summary>
      /// Compares only the local name with an ordinal, case-sensitive string.Equals, so the
      /// namespace is ignored: an attribute "x:id" matches a name of "id", but "ID" does not.
      /// </summary>
      internal bool Invoke(global::System.Xml.Linq.XAttribute x)
      {
        return string.Equals(x.Name.LocalName, name);
      }
    }
    [global::System.Serializable, global::System.Runtime.CompilerServices.SpecialNameAttribute, global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
    internal static class AttributeValueSelector
    {
      /// <summary>
      /// Projects an attribute to its text value so it can be used as a selector alongside the name
      /// matcher.
      /// </summary>
      internal static string Invoke(global::System.Xml.Linq.XAttribute x)
      {
        return x.Value;
      }
    }
  }
}
namespace IxdaRio
{
  [global::Microsoft.FSharp.Core.AutoOpenAttribute, global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  public static class Linkxtensions
  {
    [global::Microsoft.FSharp.Core.CompilationArgumentCountsAttribute(new int[] { 1, 0 })]
    public static string DescribeLink(global::Vallavan.Semantics.SemanticAnalysis.Link a)
    {
      // Loops rather than returning straight away so that an external reference can be replaced by
      // the link it wraps and described again; every other tag returns on the first pass.
      while (true)
      {
        switch (a.Tag)
        {
          case 0:
          {
            return "Void";
          }
          case 3:
          {
            return "Variable";
          }
          case 9:
          {
            return "Parameter";
          }
          case 6:
          {
            return "Return parameter";
          }
          case 7:
          {
            return "Annotation";
          }
          case 10:
          {
            return "Property";
          }
          case 11:
          {
            return "Table relation";
          }
          case 12:
          {
            return "Table relation field";
          }
          case 13:
          {
            return "Dataport field";
          }
          case 8:
          {
            return "Key";
          }
          case 5:
          {
            return "Procedure";
          }
          case 2:
          {
            return "Trigger";
          }
          case 18:
          {
            return "Code line";
          }
          case 19:
          {
            return "Data element";
          }
          case 20:
          {
            return "Documentation trigger";
          }
          case 4:
          {
            return "Event";
          }
          case 16:
          {
            return "Object";
          }
          case 17:
          {
            // An external reference has no label of its own, so its third item is described
            // instead; chained external references are followed until a non-external link is
            // reached.
            var b = (global::Vallavan.Semantics.SemanticAnalysis.Link.ExternalReferenceLink)a;
            a = b.Item3;
            continue;
          }
          case 14:
          {
            return "System function";
          }
          case 15:
          {
            return "System function name space";
          }
          // Tag 1, and any tag not listed above, is reported as "Field".
          default:
          {
            return "Field";
          }
        }
      }
    }
  }
}

namespace IxdaRio
{
  [global::Microsoft.FSharp.Core.AutoOpenAttribute, global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
  public static class TypeDefinitionExtensions
  {
    /// <summary>
    /// An F# option of None arrives as null, so a missing description leaves the plain
    /// "name[format]" form with no trailing " - ".
    /// </summary>
    internal static string FormatTypeReference(string name, global::Vallavan.Syntax.Reference value, global::Microsoft.FSharp.Core.FSharpOption<string> desc)
    {
      if(desc==null)
      {
        return name + "[" + value.Format + "]";
      }
      else
      {
        var a = desc;
        var b = a.Value;
        // The description is HTML-encoded but the name and reference format are not, so only the
        // description is escaped before display: "T", "Rec 18", "a<b" gives "T[Rec 18 - a&lt;b]".
        return name + "[" + value.Format + " - " + System.Web.HttpUtility.HtmlEncode(b) + "]";
      }
    }
    
    internal static string DescribeSecurityFiltering(global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.SecurityFiltering> sf)
    {
      // None yields an empty string, so callers can append the result without checking whether
      // security filtering is present.
      if(sf==null)
      {
        return "";
      }
      else
      {
        var a = sf.Value;
        // Item is the filtering value wrapped in the option, so the result reads
        // "SecurityFiltering(" + Item + ")".
        return "SecurityFiltering(" + a.Item + ")";
      }
    }
    
    [global::System.Serializable]
    internal sealed class CommaJoiner : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<string, string, string>
    {
      [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
      internal CommaJoiner() : base()
      {
      }
      
      /// <summary>
      /// Acts as a two-argument folder for building comma-separated lists: an empty accumulator
      /// takes the next item as it is, so folding "a" then "b" from "" gives "a" and then "a, b",
      /// with no leading comma.
      /// </summary>
      public override string Invoke(string s, string ss)
      {
        if (string.Equals(s, ""))
        {
          return ss;
        }
        else
        {
          return s + ", " + ss;
        }
      }
      
      /// <summary>
      /// A single shared instance; the joiner keeps no state, so it can be reused for every fold.
      /// </summary>
      internal static readonly global::IxdaRio.TypeDefinitionExtensions.CommaJoiner Instance = new global::IxdaRio.TypeDefinitionExtensions.CommaJoiner();
    }
  }
}
