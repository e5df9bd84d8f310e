/*
 * Bundles twelve groups of combiners, one for each kind of syntax (statements, expressions, code,
 * properties, pages, reports, tables, queries, XMLports, enums, .NET and objects), into one
 * immutable value that shares the same c and r type arguments. The constructor fills every field
 * once. Each read-only property then returns its field unchanged, so a caller builds the whole set
 * up front and passes it around as a unit. ToString renders the set through the F# "%+A" printer.
 * The type is marked serializable, so serialization covers all twelve stored groups.
 */
using Vallavan.Syntax;
using Microsoft.FSharp.Core;
namespace Vallavan.Folder {
  public static partial class Combiners {
  [System.Serializable]
  public sealed class CombinerSet<c, r> {
    /// <summary>
    /// Each backing field is hidden from debugger views, so a watch window shows the matching
    /// public property once instead of showing both the field and the property.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Vallavan.Folder.Combiners.StmtCombiners<c, r> stmtCombiners;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Vallavan.Folder.Combiners.ExpCombiners<c, r> expCombiners;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Vallavan.Folder.Combiners.CodeCombiners<c, r> codeCombiners;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Vallavan.Folder.Combiners.PropertyCombiners<c, r> propertyCombiners;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Vallavan.Folder.Combiners.PageCombiners<c, r> pageCombiners;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Vallavan.Folder.Combiners.ReportCombiners<c, r> reportCombiners;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Vallavan.Folder.Combiners.TableCombiners<c, r> tableCombiners;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Vallavan.Folder.Combiners.QueryCombiners<c, r> queryCombiners;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Vallavan.Folder.Combiners.XmlPortCombiners<c, r> xmlPortCombiners;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Vallavan.Folder.Combiners.EnumCombiners<c, r> enumCombiners;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Vallavan.Folder.Combiners.DotNetCombiners<c, r> dotNetCombiners;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal Vallavan.Folder.Combiners.ObjectCombiners<c, r> objectCombiners;
    /// <summary>
    /// Keeps the fields and properties of every closed CombinerSet type from being trimmed, since the "%+A"
    /// printer in ToString finds them by reflection at run time.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(CombinerSet<,>))]
    public CombinerSet(StmtCombiners<c, r> stmtCombiners, ExpCombiners<c, r> expCombiners, CodeCombiners<c, r> codeCombiners, PropertyCombiners<c, r> propertyCombiners, PageCombiners<c, r> pageCombiners, ReportCombiners<c, r> reportCombiners, TableCombiners<c, r> tableCombiners, QueryCombiners<c, r> queryCombiners, XmlPortCombiners<c, r> xmlPortCombiners, EnumCombiners<c, r> enumCombiners, DotNetCombiners<c, r> dotNetCombiners, ObjectCombiners<c, r> objectCombiners) {
      // Arguments are stored exactly as given, in parameter order, with no null checks. A null
      // group is accepted here and only surfaces when some caller reads and uses that property.
      this.stmtCombiners = stmtCombiners;
      this.expCombiners = expCombiners;
      this.codeCombiners = codeCombiners;
      this.propertyCombiners = propertyCombiners;
      this.pageCombiners = pageCombiners;
      this.reportCombiners = reportCombiners;
      this.tableCombiners = tableCombiners;
      this.queryCombiners = queryCombiners;
      this.xmlPortCombiners = xmlPortCombiners;
      this.enumCombiners = enumCombiners;
      this.dotNetCombiners = dotNetCombiners;
      this.objectCombiners = objectCombiners;
    }
    /// <summary>
    /// Index 0 marks this property as the first field in F# reflection order. The indexes 0 through
    /// 11 must follow the constructor's parameter order, because F# reflection and the "%A" printer
    /// list fields by these indexes. FSharpValue.MakeRecord also passes values to the constructor
    /// in that order, so a mismatch would place groups into the wrong slots.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public StmtCombiners<c, r> StmtCombiners { 
      // This getter is flagged as non-user code, so under Just My Code the debugger steps over it
      // rather than into it. The same flag sits on every getter below.
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.stmtCombiners;
      }
    }
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public ExpCombiners<c, r> ExpCombiners { 
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.expCombiners;
      }
    }
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    public CodeCombiners<c, r> CodeCombiners { 
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.codeCombiners;
      }
    }
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
    public PropertyCombiners<c, r> PropertyCombiners { 
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.propertyCombiners;
      }
    }
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
    public Vallavan.Folder.Combiners.PageCombiners<c, r> PageCombiners { 
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.pageCombiners;
      }
    }
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
    public Vallavan.Folder.Combiners.ReportCombiners<c, r> ReportCombiners { 
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.reportCombiners;
      }
    }
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
    public Vallavan.Folder.Combiners.TableCombiners<c, r> TableCombiners { 
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.tableCombiners;
      }
    }
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
    public Vallavan.Folder.Combiners.QueryCombiners<c, r> QueryCombiners { 
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.queryCombiners;
      }
    }
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 8)]
    public Vallavan.Folder.Combiners.XmlPortCombiners<c, r> XmlPortCombiners { 
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.xmlPortCombiners;
      }
    }
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 9)]
    public Vallavan.Folder.Combiners.EnumCombiners<c, r> EnumCombiners { 
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.enumCombiners;
      }
    }
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 10)]
    public Vallavan.Folder.Combiners.DotNetCombiners<c, r> DotNetCombiners { 
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.dotNetCombiners;
      }
    }
    /// <summary>
    /// Index 11 is the last one and belongs to the twelfth constructor parameter. A new group would
    /// need index 12, a new constructor parameter in that same position, and a new field.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 11)]
    public Vallavan.Folder.Combiners.ObjectCombiners<c, r> ObjectCombiners { 
      [System.Diagnostics.DebuggerNonUserCode]
      get
      {
        return this.objectCombiners;
      }
    }
    public override string ToString() {
      // Each call builds a fresh PrintfFormat for "%+A" and applies it to this instance. The "+"
      // flag asks the F# structured printer to include non-public detail. The text therefore
      // depends on how each nested group prints, and it can be long and costly for a large set.
      return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<CombinerSet<c, r>, string>, Unit, string, string, CombinerSet<c, r>>("%+A")).Invoke(this);
    }
  }
  }
}
