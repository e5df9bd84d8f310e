/*
 * Bundles an object-reference lookup with one dispatch index for each AL object type (tables,
 * pages, reports, XmlPorts, queries, codeunits), all held in frozen dictionaries that are set once
 * by the constructor. Callers read the indexes through the properties or ask TryGetOpenPage, which
 * picks the page, report or XmlPort map from the object type that WorkspaceSymbolIndex reports for
 * a symbol. Equality and hashing are structural: they walk the fields one by one, so two instances
 * built from equal dictionaries compare equal. Empty gives an instance whose every map has no
 * entries.
 */
using System;
using System.Collections;
using System.Collections.Frozen;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Syntax;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Vallavan.Graph;

/// <summary>
/// Holds all dispatch trees, one for each type of application object and one for all AL objects.
/// <para>This type defines structural equality members (see <see cref="T:System.IEquatable`1" />, <see cref="T:System.Collections.IStructuralEquatable" />).</para>
/// </summary>
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class DispatchIndex : IEquatable<DispatchIndex>, IStructuralEquatable
{
    /// <summary>
    /// Maps object references appeared in code to resolved object symbols.
    /// Keys are <see cref="T:System.Int32" /> object references, values are <see cref="T:System.Int64" /> object symbols.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal FrozenDictionary<int, long> objectIndex;

    /// <summary>
    /// This field and the five index fields below are assigned only in the constructor within this
    /// type, so an instance keeps the same indexes for its whole life.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal TableDispatchIndex tableIndex;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal PageDispatchIndex pageIndex;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal ReportDispatchIndex reportIndex;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal XmlPortDispatchIndex xmlPortIndex;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal QueryDispatchIndex queryIndex;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal CodeunitDispatchIndex codeunitIndex;

    /// <summary>Maps object references appeared in code to resolved object symbols.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public FrozenDictionary<int, long> ObjectIndex
    {
        [DebuggerNonUserCode]
        get
        {
            return objectIndex;
        }
    }

    /// <summary>The dispatch tree of AL tables.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public TableDispatchIndex Table
    {
        [DebuggerNonUserCode]
        get
        {
            return tableIndex;
        }
    }

    /// <summary>The dispatch tree of AL pages.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public PageDispatchIndex Page
    {
        [DebuggerNonUserCode]
        get
        {
            return pageIndex;
        }
    }

    /// <summary>The dispatch tree of AL reports.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public ReportDispatchIndex Report
    {
        [DebuggerNonUserCode]
        get
        {
            return reportIndex;
        }
    }

    /// <summary>The dispatch tree of AL XmlPorts.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public XmlPortDispatchIndex XmlPort
    {
        [DebuggerNonUserCode]
        get
        {
            return xmlPortIndex;
        }
    }

    /// <summary>The dispatch tree of AL queries.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public QueryDispatchIndex Query
    {
        [DebuggerNonUserCode]
        get
        {
            return queryIndex;
        }
    }

    /// <summary>The dispatch tree of AL codeunits.</summary>
    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public CodeunitDispatchIndex Codeunit
    {
        [DebuggerNonUserCode]
        get
        {
            return codeunitIndex;
        }
    }

    /// <summary>
    /// DynamicDependency tells the trimmer to keep this type's fields and properties, which the
    /// reflection-based %+A printing in ToString reads.
    /// </summary>
    [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(DispatchIndex))]
    public DispatchIndex(FrozenDictionary<int, long> objectIndex, TableDispatchIndex table, PageDispatchIndex page, ReportDispatchIndex report, XmlPortDispatchIndex xmlPort, QueryDispatchIndex query, CodeunitDispatchIndex codeunit)
    {
        this.objectIndex = objectIndex;
        tableIndex = table;
        pageIndex = page;
        reportIndex = report;
        xmlPortIndex = xmlPort;
        queryIndex = query;
        codeunitIndex = codeunit;
    }

    public override string ToString()
    {
        // %+A prints the record with its fields by reflection, so the output can be large when the
        // dictionaries hold many entries.
        return PrintFormatToString(new PrintfFormat<FSharpFunc<DispatchIndex, string>, Unit, string, string, DispatchIndex>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Hashes every field, including objectIndex.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this != null)
        {
            // Fields are folded from last (codeunitIndex) to first (objectIndex); each step
            // computes num = -1640531527 + (fieldHash + (num << 6) + (num >> 2)), so both the
            // field order and the values change the result. For example, if codeunitIndex hashes
            // to 5, num becomes -1640531522 after the first step.
            int num = 0;
            num = -1640531527 + (codeunitIndex.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (queryIndex.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (xmlPortIndex.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (reportIndex.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (pageIndex.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            num = -1640531527 + (tableIndex.GetHashCode() + ((num << 6) + (num >> 2)));
            // objectIndex is hashed through FSharp.Core's generic hashing with comp, whereas the
            // index fields supply their own hash methods.
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, objectIndex) + ((num << 6) + (num >> 2)));
            return num;
        }
        return 0;
    }

    public sealed override int GetHashCode()
    {
        // Routes through the comparer overload with the library's generic equality comparer, so
        // both hash entry points give one value for that comparer.
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Compares objectIndex first and then each dispatch index in declaration order, returning
    /// false at the first mismatch; a null obj gives false.
    /// </summary>
    public bool Equals(DispatchIndex obj, IEqualityComparer comp)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, objectIndex, obj.objectIndex))
                {
                    TableDispatchIndex left = tableIndex;
                    TableDispatchIndex right = obj.tableIndex;
                    if (left.Equals(right))
                    {
                        PageDispatchIndex left2 = pageIndex;
                        PageDispatchIndex right2 = obj.pageIndex;
                        if (left2.Equals(right2, comp))
                        {
                            ReportDispatchIndex left3 = reportIndex;
                            ReportDispatchIndex right3 = obj.reportIndex;
                            if (left3.Equals(right3, comp))
                            {
                                XmlPortDispatchIndex left4 = xmlPortIndex;
                                XmlPortDispatchIndex right4 = obj.xmlPortIndex;
                                if (left4.Equals(right4, comp))
                                {
                                    QueryDispatchIndex left5 = queryIndex;
                                    QueryDispatchIndex right5 = obj.queryIndex;
                                    if (left5.Equals(right5, comp))
                                    {
                                        CodeunitDispatchIndex left6 = codeunitIndex;
                                        CodeunitDispatchIndex right6 = obj.codeunitIndex;
                                        return left6.Equals(right6, comp);
                                    }
                                    return false;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }
        return obj == null;
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        // Any argument that is not a DispatchIndex, null included, is unequal.
        if (!(obj is DispatchIndex obj2))
        {
            return false;
        }
        return Equals(obj2, comp);
    }

    internal static FrozenDictionary<K, V> EmptyLookup<K, V>()
    {
        return FrozenDictionary<K, V>.Empty;
    }

    /// <summary>
    /// Each read builds a fresh instance in which the object lookup and every dictionary of every
    /// sub-index have no entries; the argument order must match each sub-index constructor.
    /// </summary>
    public static DispatchIndex Empty
    {
        get
        {
            return new DispatchIndex(FrozenDictionary<int, long>.Empty, new TableDispatchIndex(FrozenDictionary<int, long>.Empty, FrozenDictionary<int, long>.Empty, FrozenDictionary<int, long>.Empty, FrozenDictionary<TableManipulationDispatch, long>.Empty, FrozenDictionary<TableFieldDispatch, long>.Empty, FrozenDictionary<TableEvent, long>.Empty, FrozenDictionary<TableFieldEvent, long>.Empty), new PageDispatchIndex(FrozenDictionary<int, long>.Empty, FrozenDictionary<int, long>.Empty, FrozenDictionary<int, long>.Empty, FrozenDictionary<int, long>.Empty, FrozenDictionary<int, long>.Empty, FrozenDictionary<int, long>.Empty, FrozenDictionary<int, long>.Empty, FrozenDictionary<DeclarationNameDispatchKey, long>.Empty, FrozenDictionary<DeclarationNameDispatchKey, long>.Empty, FrozenDictionary<DeclarationNameDispatchKey, long>.Empty, FrozenDictionary<DeclarationNameDispatchKey, long>.Empty, FrozenDictionary<PageEvent, long>.Empty, FrozenDictionary<PageFieldEvent, long>.Empty), new ReportDispatchIndex(FrozenDictionary<int, long>.Empty, FrozenDictionary<int, long>.Empty, FrozenDictionary<int, long>.Empty, FrozenDictionary<DeclarationNameDispatchKey, long>.Empty), new XmlPortDispatchIndex(FrozenDictionary<int, long>.Empty, FrozenDictionary<int, long>.Empty, FrozenDictionary<int, long>.Empty, FrozenDictionary<int, long>.Empty, FrozenDictionary<DeclarationIdDispatchKey, long>.Empty), new QueryDispatchIndex(FrozenDictionary<int, long>.Empty, FrozenDictionary<int, long>.Empty, FrozenDictionary<int, long>.Empty, FrozenDictionary<int, long>.Empty), new CodeunitDispatchIndex(FrozenDictionary<int, long>.Empty));
        }
    }

    /// <summary>
    /// Looks up the page opened for an object symbol: pages use runMap, while reports and XmlPorts
    /// use their requestPageMap. Any other object type makes the format call fail with "Unexpected
    /// object type" and the type's value, so the symbol must belong to one of these three types.
    /// </summary>
    public FSharpValueOption<long> TryGetOpenPage(int symbol, WorkspaceSymbolIndex symbols)
    {
        long value;
        Tuple<bool, long> tuple;
        // symbols.Object(symbol) must resolve for the given symbol before any map is checked.
        switch (symbols.Object(symbol).ObjectType)
        {
            case ObjectType.Page:
                tuple = new Tuple<bool, long>(pageIndex.runMap.TryGetValue(symbol, out value), value);
                break;
            case ObjectType.Report:
                tuple = new Tuple<bool, long>(reportIndex.requestPageMap.TryGetValue(symbol, out value), value);
                break;
            case ObjectType.XmlPort:
                tuple = new Tuple<bool, long>(xmlPortIndex.requestPageMap.TryGetValue(symbol, out value), value);
                break;
            default:
                object[] captures = new object[1] { symbols.Object(symbol).ObjectType };
                Type[] typeArgs = new Type[1] { typeof(ObjectType) };
                tuple = PrintfModule.PrintFormatToStringThenFail<Tuple<bool, long>, Tuple<bool, long>>(new PrintfFormat<Tuple<bool, long>, Unit, string, Tuple<bool, long>, ObjectType>("Unexpected object type: %A%P()", captures, typeArgs));
                break;
        }

        // On a miss, TryGetValue leaves value at default(long), but only the found flag decides
        // the result, so that zero never reaches the caller.
        value = tuple.Item2;
        if (tuple.Item1)
        {
            return FSharpValueOption<long>.NewValueSome(value);
        }
        return FSharpValueOption<long>.ValueNone;
    }

    /// <summary>
    /// Uses the library's equivalence-relation generic equality for objectIndex, then each index's
    /// own Equals, and stops at the first mismatch.
    /// </summary>
    public bool Equals(DispatchIndex obj)
    {
        if (this != null)
        {
            if (obj != null)
            {
                if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(objectIndex, obj.objectIndex))
                {
                    if (tableIndex.Equals(obj.tableIndex))
                    {
                        if (pageIndex.Equals(obj.pageIndex))
                        {
                            if (reportIndex.Equals(obj.reportIndex))
                            {
                                if (xmlPortIndex.Equals(obj.xmlPortIndex))
                                {
                                    if (queryIndex.Equals(obj.queryIndex))
                                    {
                                        return codeunitIndex.Equals(obj.codeunitIndex);
                                    }
                                    return false;
                                }
                                return false;
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }
        return obj == null;
    }

    /// <summary>
    /// Non-DispatchIndex arguments and null return false before any field is compared.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        if (!(obj is DispatchIndex obj2))
        {
            return false;
        }
        return Equals(obj2);
    }
}
