/*
 * Turns the workspace symbol index into three keyed row streams: one information row per indexed
 * object, one member-count summary row per object, and one row per named member. Each dump method
 * scans the index descriptors and looks each descriptor's reference up again in the same index.
 * Descriptors whose lookup finds no node are skipped. The object key is built from the reference's
 * type name and canonical reference, so rows in all three streams can be matched on objectKey. The
 * rows, each paired with its key values, go to writeStream together with a stream path and the key
 * column names. The nested record types are immutable row shapes whose JSON attributes fix the
 * serialized columns, and ObjectsDumpResult holds a string-keyed map of the same (int, string)
 * pairs the dump methods return.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Syntax.Extensions;

namespace Vallavan.Services.Dump.Canonical.SymbolIndex;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class ObjectStreams
{
    /// <summary>
    /// Returns the numeric id only when the reference is an IdReference; every other reference kind
    /// gives null, which becomes a null objectId in the info row.
    /// </summary>
    internal static int? idOpt(ObjectReference oref)
    {
        Reference reference = oref.Reference;
        Reference reference2 = reference;
        if (reference2 is not Reference.IdReference idReference)
        {
            return null;
        }
        return idReference.Item;
    }

    /// <summary>
    /// Prefers the index node's own name. When that is null or empty, it falls back to the text of
    /// a NameReference, and any other reference kind yields the empty string instead of null.
    /// </summary>
    internal static string nameOf(ObjectReference oref, ObjectIndexNode<Unit> node)
    {
        if (!string.IsNullOrEmpty(node.Name))
        {
            return node.Name;
        }
        Reference reference = oref.Reference;
        Reference reference2 = reference;
        if (reference2 is not Reference.NameReference nameReference)
        {
            return "";
        }
        // ToAlString is called with a null argument; its text becomes the object name shown in the
        // info row.
        return nameReference.Item.ToAlString(null);
    }

    /// <summary>Emits symbolIndex/objects/objectInfo.</summary>
    internal static (int, string) dumpInfo(Producer.WorkspaceContext ctx)
    {
        // An F# None option is represented as null, so the null test drops descriptors whose
        // reference has no node in the index. The descriptor's own name is used only when the
        // node's name is empty and the descriptor's is not. For example, node name "" with
        // descriptor name "Customer" gives "Customer", while "" and "" falls through to nameOf and
        // the NameReference text. Each record travels with a one-element array holding its object
        // key, matching the single key column passed to writeStream.
        IEnumerable<Tuple<ObjectInfoRecord, string[]>> project = from d in ((ContextWorkspaceSymbolIndex<Unit>)ctx.index).Scan
                                                                 let matchValue = ((ContextWorkspaceSymbolIndex<Unit>)ctx.index).Lookup(d.Reference)
                                                                 where matchValue != null
                                                                 let value = matchValue.Value
                                                                 let text = Identity.composeObjectKey(d.Reference.TypeName, Producer.canonicalRef(d.Reference)).item.item
                                                                 let name = string.IsNullOrEmpty(value.Name) && !string.IsNullOrEmpty(d.Name) ? d.Name : nameOf(d.Reference, value)
                                                                 let record = new ObjectInfoRecord(text, d.Reference.TypeName, idOpt(d.Reference), name, value.ParseError)
                                                                 select Tuple.Create(record, new string[1] { text });
        // Returns the (int, string) pair that writeStream produces for this stream path and its
        // single key column.
        return writeStream(ctx, "symbolIndex/objects/objectInfo", new string[1] { "objectKey" }, project);
    }

    /// <summary>Emits symbolIndex/objects/objectMemberSummary.</summary>
    internal static (int, string) dumpSummary(Producer.WorkspaceContext ctx)
    {
        // Uses the same scan and lookup filter as dumpInfo, so both streams cover the same
        // objects. BuildMemberSummary always returns Some, so reading Value on its result cannot
        // fail.
        IEnumerable<Tuple<ObjectMemberSummaryRecord, string[]>> project = from d in ((ContextWorkspaceSymbolIndex<Unit>)ctx.index).Scan
                                                                          let matchValue = ((ContextWorkspaceSymbolIndex<Unit>)ctx.index).Lookup(d.Reference)
                                                                          where matchValue != null
                                                                          select BuildMemberSummary(d.Reference, matchValue, null).Value;
        // The summary stream is keyed by objectKey alone, like the info stream, so each object
        // contributes exactly one summary row.
        return writeStream(ctx, "symbolIndex/objects/objectMemberSummary", new string[1] { "objectKey" }, project);
    }

    /// <summary>Emits symbolIndex/objects/objectMembers.</summary>
    internal static (int, string) dumpMembers(Producer.WorkspaceContext ctx)
    {
        // This is a lazy iterator: the index is not scanned until the returned sequence is
        // enumerated. Rows come out grouped per object, and within an object by kind in a fixed
        // order: Property, Trigger, Field, Key, Variable, Procedure, Event, FormControl,
        // PageControl. Each group keeps the node's own collection order.
        IEnumerable<Tuple<ObjectMemberRecord, string[]>> Members()
        {
            foreach (Vallavan.Syntax.ObjectDescriptor d in ((ContextWorkspaceSymbolIndex<Unit>)ctx.index).Scan)
            {
                ObjectReference oref = d.Reference;
                FSharpOption<ObjectIndexNode<Unit>> matchValue = ((ContextWorkspaceSymbolIndex<Unit>)ctx.index).Lookup(oref);
                // Same rule as the other two streams: a descriptor whose reference has no index
                // node yields no member rows.
                if (matchValue == null)
                {
                    continue;
                }
                ObjectIndexNode<Unit> node = matchValue.Value;
                // The key is derived exactly as in dumpInfo and BuildMemberSummary, so member rows
                // share their objectKey with the info and summary rows of the same object.
                string key = Identity.composeObjectKey(oref.TypeName, Producer.canonicalRef(oref)).item.item;
                // Each declaration node is viewed through IDeclarationIndexNode to read its
                // Identifier. SyntaxExtensions.__n9d3aebed79002da700a06ee0 then produces the
                // member name text, and the string literal is the memberKind label.
                foreach (ObjectIndexNode.PropertyIndexNode<Unit> p in node.Properties)
                {
                    yield return MemberRow(key, "Property", SyntaxExtensions.__n9d3aebed79002da700a06ee0(((ObjectIndexNode.IDeclarationIndexNode<Unit>)p).Identifier));
                }
                foreach (ObjectIndexNode.TriggerIndexNode<Unit> p in node.Triggers)
                {
                    yield return MemberRow(key, "Trigger", SyntaxExtensions.__n9d3aebed79002da700a06ee0(((ObjectIndexNode.IDeclarationIndexNode<Unit>)p).Identifier));
                }
                foreach (ObjectIndexNode.FieldIndexNode<Unit> p in node.Fields)
                {
                    yield return MemberRow(key, "Field", SyntaxExtensions.__n9d3aebed79002da700a06ee0(((ObjectIndexNode.IDeclarationIndexNode<Unit>)p).Identifier));
                }
                foreach (ObjectIndexNode.KeyIndexNode<Unit> p in node.Keys)
                {
                    yield return MemberRow(key, "Key", SyntaxExtensions.__n9d3aebed79002da700a06ee0(((ObjectIndexNode.IDeclarationIndexNode<Unit>)p).Identifier));
                }
                foreach (ObjectIndexNode.VariableIndexNode<Unit> p in node.Variables)
                {
                    yield return MemberRow(key, "Variable", SyntaxExtensions.__n9d3aebed79002da700a06ee0(((ObjectIndexNode.IDeclarationIndexNode<Unit>)p).Identifier));
                }
                foreach (ObjectIndexNode.ProcedureIndexNode<Unit> p in node.Procedures)
                {
                    yield return MemberRow(key, "Procedure", SyntaxExtensions.__n9d3aebed79002da700a06ee0(((ObjectIndexNode.IDeclarationIndexNode<Unit>)p).Identifier));
                }
                // Events take their name from id2 rather than from the Identifier that every other
                // kind uses.
                foreach (ObjectIndexNode.EventIndexNode<Unit> p in node.Events)
                {
                    yield return MemberRow(key, "Event", SyntaxExtensions.__n9d3aebed79002da700a06ee0(p.id2));
                }
                foreach (ObjectIndexNode.FormControlIndexNode<Unit> p in node.FormControls)
                {
                    yield return MemberRow(key, "FormControl", SyntaxExtensions.__n9d3aebed79002da700a06ee0(((ObjectIndexNode.IDeclarationIndexNode<Unit>)p).Identifier));
                }
                // PageControl is the last kind emitted. Collections such as DataItems, Actions,
                // Permissions or MenuNodes are counted in the summary stream but get no rows here.
                foreach (ObjectIndexNode.PageControlIndexNode<Unit> p in node.PageControls)
                {
                    yield return MemberRow(key, "PageControl", SyntaxExtensions.__n9d3aebed79002da700a06ee0(((ObjectIndexNode.IDeclarationIndexNode<Unit>)p).Identifier));
                }
            }
        }

        // Calling Members only creates the iterator; no index access happens until the sequence is
        // enumerated.
        IEnumerable<Tuple<ObjectMemberRecord, string[]>> project = Members();
        // The three key column names correspond to ObjectMemberRecord's fields, in the same order
        // its CompareTo uses: key, kind, then name.
        return writeStream(ctx, "symbolIndex/objects/objectMembers", new string[3] { "objectKey", "memberKind", "memberName" }, project);
    }

    /// <summary>
    /// Folds every summary field into one int, starting from 0. Fields are taken in reverse
    /// declaration order, hasRequestPage first and objectKey last. Each step adds a fixed constant,
    /// the field's value, and the running value shifted left by 6 and right by 2. For example,
    /// hasRequestPage true gives -1640531527 + (1 + 0) = -1640531526 after the first step. The
    /// unitVar argument is never read.
    /// </summary>
    internal static int ComputeSummaryHash(ObjectMemberSummaryRecord @this, Unit unitVar)
    {
        int num = 0;
        // On int, >> is an arithmetic shift, so once the running value is negative its sign bit is
        // carried into the shifted term.
        num = -1640531527 + ((@this.hasRequestPage ? 1 : 0) + ((num << 6) + (num >> 2)));
        num = -1640531527 + ((@this.hasRequestForm ? 1 : 0) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (@this.menuNodeCount + (int)((num << 6) + (num >> 2)));
        num = -1640531527 + (@this.permissionCount + (int)((num << 6) + (num >> 2)));
        num = -1640531527 + (@this.actionCount + (int)((num << 6) + (num >> 2)));
        num = -1640531527 + (@this.dataportDataItemCount + (int)((num << 6) + (num >> 2)));
        num = -1640531527 + (@this.xmlPortEventCount + (int)((num << 6) + (num >> 2)));
        num = -1640531527 + (@this.xmlPortElementCount + (int)((num << 6) + (num >> 2)));
        num = -1640531527 + (@this.elementCount + (int)((num << 6) + (num >> 2)));
        num = -1640531527 + (@this.dataSetItemCount + (int)((num << 6) + (num >> 2)));
        num = -1640531527 + (@this.dataItemCount + (int)((num << 6) + (num >> 2)));
        num = -1640531527 + (@this.pageControlCount + (int)((num << 6) + (num >> 2)));
        num = -1640531527 + (@this.formControlCount + (int)((num << 6) + (num >> 2)));
        num = -1640531527 + (@this.eventCount + (int)((num << 6) + (num >> 2)));
        num = -1640531527 + (@this.procedureCount + (int)((num << 6) + (num >> 2)));
        num = -1640531527 + (@this.variableCount + (int)((num << 6) + (num >> 2)));
        num = -1640531527 + (@this.keyCount + (int)((num << 6) + (num >> 2)));
        num = -1640531527 + (@this.fieldCount + (int)((num << 6) + (num >> 2)));
        num = -1640531527 + (@this.triggerCount + (int)((num << 6) + (num >> 2)));
        num = -1640531527 + (@this.propertyCount + (int)((num << 6) + (num >> 2)));
        // The object key is mixed in last, after all counts and flags.
        int num2 = -1640531527;
        string obj = @this.objectKey;
        int num3;
        // A null objectKey contributes 0. Otherwise string.GetHashCode is used, which is
        // randomized per process on modern .NET, so this hash differs between runs and must not be
        // stored or compared across processes.
        if (obj != null)
        {
            num3 = ((object)obj).GetHashCode();
        }
        else
        {
            num3 = 0;
        }
        num = num2 + (num3 + (int)((num << 6) + (num >> 2)));
        return num;
    }

    /// <summary>
    /// Wraps SeqModule.Length as an F# function value. Each call enumerates the whole sequence to
    /// count it, so a lazy or single-use sequence is consumed by counting.
    /// </summary>
    internal static FSharpFunc<IEnumerable<T>, int> CreateLengthCounter<T>()
    {
        return FSharpFunc<IEnumerable<T>, int>.FromConverter((IEnumerable<T> s) => SeqModule.Length(s));
    }

    /// <summary>
    /// Precondition: matchValue must be Some. None is null, so reading Value on it throws. Each
    /// member collection is counted by full enumeration, and RequestForm and RequestPage become
    /// presence flags through a null test. The unitVar argument is not read.
    /// </summary>
    internal static FSharpOption<Tuple<ObjectMemberSummaryRecord, string[]>> BuildMemberSummary(ObjectReference oref, FSharpOption<ObjectIndexNode<Unit>> matchValue, Unit unitVar)
    {
        FSharpOption<ObjectIndexNode<Unit>> fSharpOption = matchValue;
        ObjectIndexNode<Unit> value = fSharpOption.Value;
        string text = Identity.composeObjectKey(oref.TypeName, Producer.canonicalRef(oref)).item.item;
        // The arguments are positional and mostly ints, so their order must follow the constructor
        // exactly. Swapping two counts would still compile but would put the values under the
        // wrong JSON columns.
        ObjectMemberSummaryRecord objectMemberSummaryRecord = new ObjectMemberSummaryRecord(text, SeqModule.Length(value.Properties), SeqModule.Length(value.Triggers), SeqModule.Length(value.Fields), SeqModule.Length(value.Keys), SeqModule.Length(value.Variables), SeqModule.Length(value.Procedures), SeqModule.Length(value.Events), SeqModule.Length(value.FormControls), SeqModule.Length(value.PageControls), SeqModule.Length(value.DataItems), SeqModule.Length(value.DataSetItems), SeqModule.Length(value.Elements), SeqModule.Length(value.XmlPortElements), SeqModule.Length(value.XmlPortEvents), SeqModule.Length(value.DataportDataItems), SeqModule.Length(value.Actions), SeqModule.Length(value.Permissions), SeqModule.Length(value.MenuNodes), value.RequestForm != null, value.RequestPage != null);
        // Always returns Some, pairing the record with a one-element key array holding the same
        // object key.
        return FSharpOption<Tuple<ObjectMemberSummaryRecord, string[]>>.Some(Tuple.Create(objectMemberSummaryRecord, new string[1] { text }));
    }

    /// <summary>
    /// Immutable row of the objectInfo stream: object key, type name, optional numeric id, display
    /// name and parse-error flag. Equality is field by field, with ordinal string comparison.
    /// Unlike the two member record types, it implements no ordering interface.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ObjectInfoRecord : IEquatable<ObjectInfoRecord>, IStructuralEquatable
    {
        /// <summary>
        /// Backing fields are readonly and hidden from the debugger; the public properties expose
        /// them unchanged.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string objectKey;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string objectType;

        /// <summary>
        /// Holds null when the reference was not an id reference, as decided by idOpt.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int? objectId;

        /// <summary>
        /// May be the empty string when neither the node, the descriptor nor a NameReference
        /// supplies a name.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string objectName;

        /// <summary>
        /// Copied from the index node's ParseError when the row is built in dumpInfo.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly bool parseError;

        /// <summary>
        /// JsonPropertyName and JsonPropertyOrder fix each column's serialized name and position.
        /// Renaming the C# property leaves the output unchanged, but editing these attributes
        /// changes the stream format.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("objectKey")]
        [System.Text.Json.Serialization.JsonPropertyOrder(0)]
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string ObjectKey
        {
            [DebuggerNonUserCode]
            get
            {
                return objectKey;
            }
        }

        [System.Text.Json.Serialization.JsonPropertyName("objectType")]
        [System.Text.Json.Serialization.JsonPropertyOrder(1)]
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string ObjectType
        {
            [DebuggerNonUserCode]
            get
            {
                return objectType;
            }
        }

        /// <summary>
        /// With System.Text.Json defaults, a null id is written as a JSON null rather than being
        /// omitted.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("objectId")]
        [System.Text.Json.Serialization.JsonPropertyOrder(2)]
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public int? ObjectId
        {
            [DebuggerNonUserCode]
            get
            {
                return objectId;
            }
        }

        [System.Text.Json.Serialization.JsonPropertyName("objectName")]
        [System.Text.Json.Serialization.JsonPropertyOrder(3)]
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public string ObjectName
        {
            [DebuggerNonUserCode]
            get
            {
                return objectName;
            }
        }

        [System.Text.Json.Serialization.JsonPropertyName("parseError")]
        [System.Text.Json.Serialization.JsonPropertyOrder(4)]
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public bool ParseError
        {
            [DebuggerNonUserCode]
            get
            {
                return parseError;
            }
        }

        /// <summary>
        /// DynamicDependency tells the trimmer to keep every field and property of this type, which
        /// reflection-based JSON serialization needs.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectInfoRecord))]
        public ObjectInfoRecord(string objectKey, string objectType, int? objectId, string objectName, bool parseError)
        {
            // Values are stored without checks, so null strings are accepted. The hash and
            // equality members below treat a null string as hash 0 and as equal to another null.
            this.objectKey = objectKey;
            this.objectType = objectType;
            this.objectId = objectId;
            this.objectName = objectName;
            this.parseError = parseError;
        }

        /// <summary>
        /// Renders the record with F# structured "%+A" formatting, which is meant for diagnostics
        /// rather than for the stream output.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ObjectInfoRecord, string>, Unit, string, string, ObjectInfoRecord>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Combines the fields in reverse order, parseError first and objectKey last, with the same
        /// step as ComputeSummaryHash. For example, a parseError of true gives -1640531526 after
        /// the first step. Only objectId is hashed through comp; strings use their own GetHashCode,
        /// which is randomized per process.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            num = -1640531527 + ((parseError ? 1 : 0) + (int)((num << 6) + (num >> 2)));
            int num2 = -1640531527;
            string obj = objectName;
            int num3;
            if (obj != null)
            {
                num3 = ((object)obj).GetHashCode();
            }
            else
            {
                num3 = 0;
            }
            num = num2 + (num3 + (int)((num << 6) + (num >> 2)));
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, objectId) + (int)((num << 6) + (num >> 2)));
            int num4 = -1640531527;
            obj = objectType;
            int num5;
            if (obj != null)
            {
                num5 = ((object)obj).GetHashCode();
            }
            else
            {
                num5 = 0;
            }
            num = num4 + (num5 + (int)((num << 6) + (num >> 2)));
            int num6 = -1640531527;
            obj = objectKey;
            int num7;
            if (obj != null)
            {
                num7 = ((object)obj).GetHashCode();
            }
            else
            {
                num7 = 0;
            }
            num = num6 + (num7 + (int)((num << 6) + (num >> 2)));
            return num;
        }

        /// <summary>
        /// Uses the F# generic equality comparer, so the parameterless hash matches the comparer
        /// form under default comparison.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Checks fields in declaration order and stops at the first difference. string.Equals is
        /// ordinal, and only objectId is compared through comp. A null argument gives false.
        /// </summary>
        public bool Equals(ObjectInfoRecord obj, IEqualityComparer comp)
        {
            if (obj != null)
            {
                if (!string.Equals(objectKey, obj.objectKey))
                {
                    return false;
                }
                if (!string.Equals(objectType, obj.objectType))
                {
                    return false;
                }
                if (!LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, objectId, obj.objectId))
                {
                    return false;
                }
                if (!string.Equals(objectName, obj.objectName))
                {
                    return false;
                }
                if (parseError != obj.parseError)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// An argument that is null or of another type is unequal rather than an error.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is ObjectInfoRecord obj2)
            {
                return Equals(obj2, comp);
            }
            return false;
        }

        /// <summary>
        /// Same checks as the comparer form, except that objectId uses F# ER equality. For a
        /// nullable int this gives the same answer as the comparer form.
        /// </summary>
        public bool Equals(ObjectInfoRecord obj)
        {
            if (obj != null)
            {
                if (!string.Equals(objectKey, obj.objectKey))
                {
                    return false;
                }
                if (!string.Equals(objectType, obj.objectType))
                {
                    return false;
                }
                if (!LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(objectId, obj.objectId))
                {
                    return false;
                }
                if (!string.Equals(objectName, obj.objectName))
                {
                    return false;
                }
                if (parseError != obj.parseError)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Routes through the typed Equals, so both overrides agree for any argument.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            if (obj is ObjectInfoRecord obj2)
            {
                return Equals(obj2);
            }
            return false;
        }
    }

    /// <summary>
    /// Immutable summary row: the object key, eighteen member counts and two presence flags. Field
    /// order matches BuildMemberSummary's arguments and JSON order 0 to 20. Ordering and equality
    /// compare objectKey first and hand the remaining fields to helper methods.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ObjectMemberSummaryRecord : IEquatable<ObjectMemberSummaryRecord>, IStructuralEquatable, IComparable<ObjectMemberSummaryRecord>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string objectKey;

        /// <summary>
        /// Every count comes from SeqModule.Length on the node's collection, so it is never
        /// negative.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int propertyCount;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int triggerCount;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int fieldCount;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int keyCount;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int variableCount;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int procedureCount;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int eventCount;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int formControlCount;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int pageControlCount;

        /// <summary>
        /// This count and the counts after it cover collections that have no matching rows in the
        /// objectMembers stream.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int dataItemCount;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int dataSetItemCount;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int elementCount;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int xmlPortElementCount;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int xmlPortEventCount;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int dataportDataItemCount;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int actionCount;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int permissionCount;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int menuNodeCount;

        /// <summary>
        /// True when the index node had a non-null RequestForm; hasRequestPage is derived the same
        /// way from RequestPage.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly bool hasRequestForm;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly bool hasRequestPage;

        /// <summary>
        /// The JSON names equal the field names, and the order numbers follow declaration order, so
        /// the serialized columns appear in constructor order.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("objectKey")]
        [System.Text.Json.Serialization.JsonPropertyOrder(0)]
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string ObjectKey
        {
            [DebuggerNonUserCode]
            get
            {
                return objectKey;
            }
        }

        [System.Text.Json.Serialization.JsonPropertyName("propertyCount")]
        [System.Text.Json.Serialization.JsonPropertyOrder(1)]
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public int PropertyCount
        {
            [DebuggerNonUserCode]
            get
            {
                return propertyCount;
            }
        }

        [System.Text.Json.Serialization.JsonPropertyName("triggerCount")]
        [System.Text.Json.Serialization.JsonPropertyOrder(2)]
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public int TriggerCount
        {
            [DebuggerNonUserCode]
            get
            {
                return triggerCount;
            }
        }

        [System.Text.Json.Serialization.JsonPropertyName("fieldCount")]
        [System.Text.Json.Serialization.JsonPropertyOrder(3)]
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public int FieldCount
        {
            [DebuggerNonUserCode]
            get
            {
                return fieldCount;
            }
        }

        [System.Text.Json.Serialization.JsonPropertyName("keyCount")]
        [System.Text.Json.Serialization.JsonPropertyOrder(4)]
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public int KeyCount
        {
            [DebuggerNonUserCode]
            get
            {
                return keyCount;
            }
        }

        [System.Text.Json.Serialization.JsonPropertyName("variableCount")]
        [System.Text.Json.Serialization.JsonPropertyOrder(5)]
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public int VariableCount
        {
            [DebuggerNonUserCode]
            get
            {
                return variableCount;
            }
        }

        [System.Text.Json.Serialization.JsonPropertyName("procedureCount")]
        [System.Text.Json.Serialization.JsonPropertyOrder(6)]
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public int ProcedureCount
        {
            [DebuggerNonUserCode]
            get
            {
                return procedureCount;
            }
        }

        [System.Text.Json.Serialization.JsonPropertyName("eventCount")]
        [System.Text.Json.Serialization.JsonPropertyOrder(7)]
        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public int EventCount
        {
            [DebuggerNonUserCode]
            get
            {
                return eventCount;
            }
        }

        [System.Text.Json.Serialization.JsonPropertyName("formControlCount")]
        [System.Text.Json.Serialization.JsonPropertyOrder(8)]
        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public int FormControlCount
        {
            [DebuggerNonUserCode]
            get
            {
                return formControlCount;
            }
        }

        [System.Text.Json.Serialization.JsonPropertyName("pageControlCount")]
        [System.Text.Json.Serialization.JsonPropertyOrder(9)]
        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public int PageControlCount
        {
            [DebuggerNonUserCode]
            get
            {
                return pageControlCount;
            }
        }

        /// <summary>
        /// dataItemCount is column 10, the first count with no matching member rows in
        /// objectMembers.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("dataItemCount")]
        [System.Text.Json.Serialization.JsonPropertyOrder(10)]
        [CompilationMapping(SourceConstructFlags.Field, 10)]
        public int DataItemCount
        {
            [DebuggerNonUserCode]
            get
            {
                return dataItemCount;
            }
        }

        [System.Text.Json.Serialization.JsonPropertyName("dataSetItemCount")]
        [System.Text.Json.Serialization.JsonPropertyOrder(11)]
        [CompilationMapping(SourceConstructFlags.Field, 11)]
        public int DataSetItemCount
        {
            [DebuggerNonUserCode]
            get
            {
                return dataSetItemCount;
            }
        }

        [System.Text.Json.Serialization.JsonPropertyName("elementCount")]
        [System.Text.Json.Serialization.JsonPropertyOrder(12)]
        [CompilationMapping(SourceConstructFlags.Field, 12)]
        public int ElementCount
        {
            [DebuggerNonUserCode]
            get
            {
                return elementCount;
            }
        }

        [System.Text.Json.Serialization.JsonPropertyName("xmlPortElementCount")]
        [System.Text.Json.Serialization.JsonPropertyOrder(13)]
        [CompilationMapping(SourceConstructFlags.Field, 13)]
        public int XmlPortElementCount
        {
            [DebuggerNonUserCode]
            get
            {
                return xmlPortElementCount;
            }
        }

        [System.Text.Json.Serialization.JsonPropertyName("xmlPortEventCount")]
        [System.Text.Json.Serialization.JsonPropertyOrder(14)]
        [CompilationMapping(SourceConstructFlags.Field, 14)]
        public int XmlPortEventCount
        {
            [DebuggerNonUserCode]
            get
            {
                return xmlPortEventCount;
            }
        }

        [System.Text.Json.Serialization.JsonPropertyName("dataportDataItemCount")]
        [System.Text.Json.Serialization.JsonPropertyOrder(15)]
        [CompilationMapping(SourceConstructFlags.Field, 15)]
        public int DataportDataItemCount
        {
            [DebuggerNonUserCode]
            get
            {
                return dataportDataItemCount;
            }
        }

        [System.Text.Json.Serialization.JsonPropertyName("actionCount")]
        [System.Text.Json.Serialization.JsonPropertyOrder(16)]
        [CompilationMapping(SourceConstructFlags.Field, 16)]
        public int ActionCount
        {
            [DebuggerNonUserCode]
            get
            {
                return actionCount;
            }
        }

        [System.Text.Json.Serialization.JsonPropertyName("permissionCount")]
        [System.Text.Json.Serialization.JsonPropertyOrder(17)]
        [CompilationMapping(SourceConstructFlags.Field, 17)]
        public int PermissionCount
        {
            [DebuggerNonUserCode]
            get
            {
                return permissionCount;
            }
        }

        [System.Text.Json.Serialization.JsonPropertyName("menuNodeCount")]
        [System.Text.Json.Serialization.JsonPropertyOrder(18)]
        [CompilationMapping(SourceConstructFlags.Field, 18)]
        public int MenuNodeCount
        {
            [DebuggerNonUserCode]
            get
            {
                return menuNodeCount;
            }
        }

        /// <summary>
        /// The two presence flags are the last columns, 19 and 20, after all the counts.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("hasRequestForm")]
        [System.Text.Json.Serialization.JsonPropertyOrder(19)]
        [CompilationMapping(SourceConstructFlags.Field, 19)]
        public bool HasRequestForm
        {
            [DebuggerNonUserCode]
            get
            {
                return hasRequestForm;
            }
        }

        [System.Text.Json.Serialization.JsonPropertyName("hasRequestPage")]
        [System.Text.Json.Serialization.JsonPropertyOrder(20)]
        [CompilationMapping(SourceConstructFlags.Field, 20)]
        public bool HasRequestPage
        {
            [DebuggerNonUserCode]
            get
            {
                return hasRequestPage;
            }
        }

        /// <summary>
        /// DynamicDependency keeps every field and property for trimming, as on the other row
        /// types. The constructor only assigns, with no validation of key or counts.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectMemberSummaryRecord))]
        public ObjectMemberSummaryRecord(string objectKey, int propertyCount, int triggerCount, int fieldCount, int keyCount, int variableCount, int procedureCount, int eventCount, int formControlCount, int pageControlCount, int dataItemCount, int dataSetItemCount, int elementCount, int xmlPortElementCount, int xmlPortEventCount, int dataportDataItemCount, int actionCount, int permissionCount, int menuNodeCount, bool hasRequestForm, bool hasRequestPage)
        {
            this.objectKey = objectKey;
            this.propertyCount = propertyCount;
            this.triggerCount = triggerCount;
            this.fieldCount = fieldCount;
            this.keyCount = keyCount;
            this.variableCount = variableCount;
            this.procedureCount = procedureCount;
            this.eventCount = eventCount;
            this.formControlCount = formControlCount;
            this.pageControlCount = pageControlCount;
            this.dataItemCount = dataItemCount;
            this.dataSetItemCount = dataSetItemCount;
            this.elementCount = elementCount;
            this.xmlPortElementCount = xmlPortElementCount;
            this.xmlPortEventCount = xmlPortEventCount;
            this.dataportDataItemCount = dataportDataItemCount;
            this.actionCount = actionCount;
            this.permissionCount = permissionCount;
            this.menuNodeCount = menuNodeCount;
            this.hasRequestForm = hasRequestForm;
            this.hasRequestPage = hasRequestPage;
        }

        /// <summary>
        /// F# structured "%+A" formatting, meant for diagnostics.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ObjectMemberSummaryRecord, string>, Unit, string, string, ObjectMemberSummaryRecord>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders first by ordinal objectKey, and hands ties to CompareSummaries. A null argument sorts before
        /// this instance, so the result is 1.
        /// </summary>
        public int CompareTo(ObjectMemberSummaryRecord obj)
        {
            if (obj != null)
            {
                // Ordinal comparison orders by UTF-16 code units, so a key "B" sorts before "a".
                // Culture settings never change the row order.
                int num = string.CompareOrdinal(objectKey, obj.objectKey);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                return CompareSummaries(this, obj, null);
            }
            return 1;
        }

        /// <summary>
        /// The cast throws InvalidCastException for an argument of another type. A null argument
        /// casts to null, and the typed overload then returns 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((ObjectMemberSummaryRecord)obj);
        }

        /// <summary>
        /// comp is not passed on. Ties on objectKey go to CompareSummariesStructurally with a null
        /// comparer, so the supplied comparer has no effect on the result.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            ObjectMemberSummaryRecord val = (ObjectMemberSummaryRecord)obj;
            if (val != null)
            {
                int num = string.CompareOrdinal(objectKey, val.objectKey);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                return CompareSummariesStructurally(this, val, null);
            }
            return 1;
        }

        /// <summary>
        /// comp is ignored, so this form and the parameterless GetHashCode always return the same
        /// value from ComputeSummaryHash.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            return ComputeSummaryHash(this, null);
        }

        /// <summary>
        /// Goes through the comparer form, which itself ignores the comparer.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Compares the key and the first two counts here. The remaining fields are left to SummariesEqualWithComparer.
        /// </summary>
        public bool Equals(ObjectMemberSummaryRecord obj, IEqualityComparer comp)
        {
            if (obj != null)
            {
                // string.Equals is ordinal and treats two null keys as equal.
                if (!string.Equals(objectKey, obj.objectKey))
                {
                    return false;
                }
                if (propertyCount != obj.propertyCount)
                {
                    return false;
                }
                if (triggerCount != obj.triggerCount)
                {
                    return false;
                }
                return SummariesEqualWithComparer(this, obj, null);
            }
            return false;
        }

        /// <summary>
        /// An argument that is null or of another type gives false instead of throwing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is ObjectMemberSummaryRecord obj2)
            {
                return Equals(obj2, comp);
            }
            return false;
        }

        /// <summary>
        /// Compares the key and propertyCount here. The remaining fields are left to SummariesEqual.
        /// </summary>
        public bool Equals(ObjectMemberSummaryRecord obj)
        {
            if (obj != null)
            {
                // Same ordinal string.Equals as the comparer form: a null key equals only another
                // null key.
                if (!string.Equals(objectKey, obj.objectKey))
                {
                    return false;
                }
                if (propertyCount != obj.propertyCount)
                {
                    return false;
                }
                return SummariesEqual(this, obj, null);
            }
            return false;
        }

        /// <summary>
        /// Routes through the typed Equals, so both overrides agree.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            if (obj is ObjectMemberSummaryRecord obj2)
            {
                return Equals(obj2);
            }
            return false;
        }
    }

    /// <summary>
    /// One row per named member: the owning object key, a kind label such as "Property" or "Event",
    /// and the member name. Ordering is ordinal by key, then kind, then name, which matches the
    /// three key columns dumpMembers passes to writeStream.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ObjectMemberRecord : IEquatable<ObjectMemberRecord>, IStructuralEquatable, IComparable<ObjectMemberRecord>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string objectKey;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string memberKind;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string memberName;

        /// <summary>
        /// The JSON column order matches the key column order used for this stream.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("objectKey")]
        [System.Text.Json.Serialization.JsonPropertyOrder(0)]
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string ObjectKey
        {
            [DebuggerNonUserCode]
            get
            {
                return objectKey;
            }
        }

        [System.Text.Json.Serialization.JsonPropertyName("memberKind")]
        [System.Text.Json.Serialization.JsonPropertyOrder(1)]
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public string MemberKind
        {
            [DebuggerNonUserCode]
            get
            {
                return memberKind;
            }
        }

        [System.Text.Json.Serialization.JsonPropertyName("memberName")]
        [System.Text.Json.Serialization.JsonPropertyOrder(2)]
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public string MemberName
        {
            [DebuggerNonUserCode]
            get
            {
                return memberName;
            }
        }

        /// <summary>
        /// DynamicDependency keeps every field and property for serialization after trimming. The
        /// constructor stores its values unchecked.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectMemberRecord))]
        public ObjectMemberRecord(string objectKey, string memberKind, string memberName)
        {
            this.objectKey = objectKey;
            this.memberKind = memberKind;
            this.memberName = memberName;
        }

        /// <summary>
        /// F# structured "%+A" formatting, meant for diagnostics.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ObjectMemberRecord, string>, Unit, string, string, ObjectMemberRecord>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Each field is compared in turn, and a later field is examined only when the earlier ones
        /// tie. For example, ("K", "Field", "a") against ("K", "Event", "z"): the keys tie, "Field"
        /// is greater than "Event", so the first record sorts after the second and the names are
        /// never compared. A null argument gives 1.
        /// </summary>
        public int CompareTo(ObjectMemberRecord obj)
        {
            if (obj != null)
            {
                int num = string.CompareOrdinal(objectKey, obj.objectKey);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                int num2 = string.CompareOrdinal(memberKind, obj.memberKind);
                if (num2 < 0)
                {
                    return num2;
                }
                if (num2 > 0)
                {
                    return num2;
                }
                return string.CompareOrdinal(memberName, obj.memberName);
            }
            return 1;
        }

        /// <summary>
        /// The cast throws InvalidCastException for another type. A null argument reaches the typed
        /// overload and returns 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((ObjectMemberRecord)obj);
        }

        /// <summary>
        /// comp is never used, so the result always equals that of the typed CompareTo.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            ObjectMemberRecord val = (ObjectMemberRecord)obj;
            if (val != null)
            {
                int num = string.CompareOrdinal(objectKey, val.objectKey);
                if (num < 0)
                {
                    return num;
                }
                if (num > 0)
                {
                    return num;
                }
                int num2 = string.CompareOrdinal(memberKind, val.memberKind);
                if (num2 < 0)
                {
                    return num2;
                }
                if (num2 > 0)
                {
                    return num2;
                }
                return string.CompareOrdinal(memberName, val.memberName);
            }
            return 1;
        }

        /// <summary>
        /// Hashes memberName, then memberKind, then objectKey with the same combining step as the
        /// other records; null strings contribute 0. comp is not used, and string hashes are
        /// randomized per process.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            int num2 = -1640531527;
            string obj = memberName;
            int num3;
            if (obj != null)
            {
                num3 = ((object)obj).GetHashCode();
            }
            else
            {
                num3 = 0;
            }
            num = num2 + (num3 + (int)((num << 6) + (num >> 2)));
            int num4 = -1640531527;
            obj = memberKind;
            int num5;
            if (obj != null)
            {
                num5 = ((object)obj).GetHashCode();
            }
            else
            {
                num5 = 0;
            }
            num = num4 + (num5 + (int)((num << 6) + (num >> 2)));
            int num6 = -1640531527;
            obj = objectKey;
            int num7;
            if (obj != null)
            {
                num7 = ((object)obj).GetHashCode();
            }
            else
            {
                num7 = 0;
            }
            num = num6 + (num7 + (int)((num << 6) + (num >> 2)));
            return num;
        }

        /// <summary>
        /// Goes through the comparer form, which does not use the comparer.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// All three strings are compared with ordinal string.Equals in declaration order, and comp
        /// is not used. A null argument gives false.
        /// </summary>
        public bool Equals(ObjectMemberRecord obj, IEqualityComparer comp)
        {
            if (obj != null)
            {
                if (!string.Equals(objectKey, obj.objectKey))
                {
                    return false;
                }
                if (!string.Equals(memberKind, obj.memberKind))
                {
                    return false;
                }
                if (!string.Equals(memberName, obj.memberName))
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// A null argument or one of another type is unequal rather than an error.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is ObjectMemberRecord obj2)
            {
                return Equals(obj2, comp);
            }
            return false;
        }

        /// <summary>
        /// Identical to the comparer form, so both equality paths always agree.
        /// </summary>
        public bool Equals(ObjectMemberRecord obj)
        {
            if (obj != null)
            {
                if (!string.Equals(objectKey, obj.objectKey))
                {
                    return false;
                }
                if (!string.Equals(memberKind, obj.memberKind))
                {
                    return false;
                }
                if (!string.Equals(memberName, obj.memberName))
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Routes through the typed Equals.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            if (obj is ObjectMemberRecord obj2)
            {
                return Equals(obj2);
            }
            return false;
        }
    }

    /// <summary>
    /// Wraps a string-keyed map whose values are the (int, string) pairs returned by dumpInfo,
    /// dumpSummary and dumpMembers. It has no JSON attributes and implements no ordering interface.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ObjectsDumpResult : IEquatable<ObjectsDumpResult>, IStructuralEquatable
    {
        /// <summary>
        /// The constructor stores the caller's dictionary reference as given. If that object is
        /// mutable, later changes to it show through Streams.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly IReadOnlyDictionary<string, (int, string)> streams;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public IReadOnlyDictionary<string, (int, string)> Streams
        {
            [DebuggerNonUserCode]
            get
            {
                return streams;
            }
        }

        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(ObjectsDumpResult))]
        public ObjectsDumpResult(IReadOnlyDictionary<string, (int, string)> streams)
        {
            this.streams = streams;
        }

        /// <summary>
        /// F# structured "%+A" formatting, meant for diagnostics.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ObjectsDumpResult, string>, Unit, string, string, ObjectsDumpResult>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Hashes the dictionary object with F# generic hashing and comp, folded once with the same
        /// constant and shift step as the other records.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int num = 0;
            num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, streams) + (int)((num << 6) + (num >> 2)));
            return num;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Uses F# generic equality on the two dictionary objects. Unless the dictionary implements
        /// structural equality, this falls back to the dictionary's own Equals rather than
        /// comparing entries. A null argument gives false.
        /// </summary>
        public bool Equals(ObjectsDumpResult obj, IEqualityComparer comp)
        {
            if (obj != null)
            {
                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, streams, obj.streams);
            }
            return false;
        }

        /// <summary>
        /// An argument that is null or of another type gives false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is ObjectsDumpResult obj2)
            {
                return Equals(obj2, comp);
            }
            return false;
        }

        /// <summary>
        /// Same as the comparer form but with F# ER equality; it too delegates to the dictionary
        /// object's own equality.
        /// </summary>
        public bool Equals(ObjectsDumpResult obj)
        {
            if (obj != null)
            {
                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic(streams, obj.streams);
            }
            return false;
        }

        /// <summary>
        /// Routes through the typed Equals, so both overrides agree for any argument.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            if (obj is ObjectsDumpResult obj2)
            {
                return Equals(obj2);
            }
            return false;
        }
    }
}
