/*
 * Two immutable syntax records: TableRelation holds a list of conditions, a qualified name for a
 * related table field and a list of filters, and FieldFilterExpressionExtra is a readonly struct
 * holding two flags. Each is filled only through its constructor and read back through get-only
 * properties backed by internal fields. The CompilationMapping indexes tie each property to its
 * position in the constructor, and ToString uses the F# "%+A" format to print the whole value with
 * its field names.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax;

/// <summary>
/// Sealed reference type; the constructor stores its arguments as given without checks, so a null
/// list or name stays null in the matching property.
/// </summary>
[global::System.Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class TableRelation
{
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Condition> conditionList;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Vallavan.Syntax.QualifiedName relatedFieldRef;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Condition> filterList;

    /// <summary>
    /// Index 0 matches the first constructor parameter; F# reflection over records reads fields in
    /// this index order, so the indexes must stay in step with the constructor.
    /// </summary>
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Condition> Conditions
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.conditionList;
        }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public global::Vallavan.Syntax.QualifiedName RelatedTableField
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.relatedFieldRef;
        }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    public global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.Condition> Filters
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.filterList;
        }
    }
    
    /// <summary>
    /// Keeps every field and property of this type from being trimmed away, since "%+A" formatting
    /// reads them by reflection at run time.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields
    | DynamicallyAccessedMemberTypes.NonPublicFields
    | DynamicallyAccessedMemberTypes.PublicProperties
    | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.TableRelation))]
    public TableRelation(FSharpList<Condition> conditions, QualifiedName relatedTableField, FSharpList<Condition> filters)
    {
        this.conditionList = conditions;
        this.relatedFieldRef = relatedTableField;
        this.filterList = filters;
    }

    public override string ToString()
    {
        // "%+A" prints the record structurally with field names, for example listing Conditions,
        // RelatedTableField and Filters with their values, rather than just the type name.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<global::Vallavan.Syntax.TableRelation, string>>(new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<global::Vallavan.Syntax.TableRelation,string>,Unit,string,string,global::Vallavan.Syntax.TableRelation>("%+A")).Invoke(this);
    }
}

/// <summary>
/// NoEquality and NoComparison stop F# code from using = or compare on this struct, so two values
/// are only told apart by reading UpperLimit and Filter.
/// </summary>
[global::System.Serializable]
[Struct]
[NoEquality]
[NoComparison]
[CompilationMapping(SourceConstructFlags.RecordType)]
public readonly struct FieldFilterExpressionExtra
{
    /// <summary>
    /// Readonly fields set once in the constructor; default(FieldFilterExpressionExtra) leaves both
    /// flags false.
    /// </summary>
    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly bool upperLimitFlag;

    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
    internal readonly bool filterFlag;

    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public bool UpperLimit
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.upperLimitFlag;
        }
    }
    
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public bool Filter
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.filterFlag;
        }
    }
    
    /// <summary>
    /// Same trimming guard as on TableRelation, so the reflective "%+A" printing below can still
    /// see both flags.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields
    | DynamicallyAccessedMemberTypes.NonPublicFields
    | DynamicallyAccessedMemberTypes.PublicProperties
    | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Syntax.FieldFilterExpressionExtra))]
    public FieldFilterExpressionExtra(bool upperLimit, bool filter)
    {
        this.upperLimitFlag = upperLimit;
        this.filterFlag = filter;
    }

    public override string ToString()
    {
        // Prints both flags by name, for example UpperLimit = true and Filter = false.
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<global::Vallavan.Syntax.FieldFilterExpressionExtra, string>>(new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<global::Vallavan.Syntax.FieldFilterExpressionExtra,string>,Unit,string,string,global::Vallavan.Syntax.FieldFilterExpressionExtra>("%+A")).Invoke(this);
    }
}
