/*
 * Normalizes a regression-targets document and writes it to disk as JSON. The document holds a
 * schema version and two arrays, flow targets and shortest-path targets, and each entry refers to
 * objects through a kind/name selector. normalize rebuilds every entry with canonical selectors
 * and sorts each array by Id. save serializes that normalized copy with the shared compact
 * options, converts CRLF to LF and adds a trailing newline, so the same content yields the same
 * text. The nested record classes fix the JSON field names and order and give structural equality,
 * ordering and hashing over their fields, while the option properties forward to shared settings
 * held by ReloadWorkspaceTasks.JsonDefaults.
 */
namespace Vallavan.Services.Dump.Canonical
{
    using System;
    using System.Collections;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using Microsoft.FSharp.Core;
    using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class RegressionTargets
    {
        /// <summary>
        /// Options that save serializes with, read from the shared compact settings on every
        /// access; nothing is cached here, so save picks up whatever value the shared property
        /// holds when it runs.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        internal static JsonSerializerOptions DefaultJsonOptions
        {
            get
            {
                return ReloadWorkspaceTasks.JsonDefaults.CompactOptions;
            }
        }

        /// <summary>
        /// Forwards to the shared indented options on each read; no copy is kept in this module.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        internal static JsonSerializerOptions SecondaryJsonOptions
        {
            get
            {
                return ReloadWorkspaceTasks.JsonDefaults.IndentedOptions;
            }
        }

        /// <summary>
        /// Read-write view of the shared default options: the setter replaces the value stored on
        /// ReloadWorkspaceTasks.JsonDefaults itself, so every other reader of that property sees
        /// the new options, not just code in this module.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        internal static JsonSerializerOptions ActiveJsonOptions
        {
            get
            {
                return ReloadWorkspaceTasks.JsonDefaults.DefaultOptions;
            }
            set
            {
                ReloadWorkspaceTasks.JsonDefaults.DefaultOptions = value;
            }
        }

        /// <summary>
        /// The canonical form of an object selector: the kind spelled as the object type it names (any case accepted),
        /// the name without surrounding blanks.
        /// </summary>
        internal static ObjectSelector normalizeSelector(ObjectSelector selector)
        {
            // A null kind becomes the empty string before trimming, so later steps never see null;
            // empty text then fails the enum parse and is kept as "".
            string kind = (selector.ObjectKind ?? "").Trim();
            // Enum.TryParse with ignoreCase set accepts a member name in any casing, but it also
            // accepts plain numbers; the int.TryParse check refuses those, so numeric text stays
            // as written instead of being turned into a member's name.
            if (System.Enum.TryParse<Vallavan.Syntax.ObjectType>(kind, true, out var objectType) && !int.TryParse(kind, out _))
                kind = objectType.ToString();
            // A new selector is always returned and the input is left untouched. The name is
            // trimmed but keeps its case, so names that differ only in case stay distinct under
            // the ordinal comparisons used elsewhere. The selector argument itself must be
            // non-null, or reading ObjectKind throws NullReferenceException.
            return new ObjectSelector(kind, (selector.ObjectName ?? "").Trim());
        }

        /// <summary>
        /// Returns a new document in which every flow and shortest path carries normalized
        /// selectors and each array is sorted by Id under ordinal comparison; the schema version is
        /// copied as it is. A null array becomes an empty one, so the result never holds null
        /// arrays, and the input document and its arrays are not modified. Example: flows with Ids
        /// "b", "a", "B" come out as "B", "a", "b", because ordinal order puts uppercase letters
        /// before lowercase.
        /// </summary>
        public static RegressionTargetsDocument normalize(RegressionTargetsDocument doc)
        {
            // The schema version is carried through unchanged; num saves and restores it around
            // each branch without altering it.
            int item = doc.SchemaVersion;
            FlowTarget[] flows = doc.Flows;
            FlowTarget[] sortedFlows;

            // A missing flow list is saved as an empty JSON array rather than null.
            if (flows == null)
            {
                sortedFlows = new FlowTarget[] { };
            }
            else
            {
                // This comparer looks at Id alone, unlike FlowTarget.CompareTo, which also breaks
                // ties on Object and Trigger.
                RegressionTargets.FlowTargetIdComparer f = FlowTargetIdComparer.Instance;
                flows = doc.Flows;
                if (flows == null)
                {
                    throw new ArgumentNullException("array");
                }
                // A fresh array of the same length, so the caller's array is never written to.
                FlowTarget[] array = new FlowTarget[flows.Length];
                Microsoft.FSharp.Core.FSharpFunc<FlowTarget, Microsoft.FSharp.Core.FSharpFunc<FlowTarget, int>> t = f;
                int num = item;
                int num2 = 0;
                for (; num2 < array.Length; num2 = num2 + 1)
                {
                    FlowTarget[] array2 = array;
                    int i = num2;
                    FlowTarget flowTarget = flows[num2];
                    // Each entry is rebuilt with a normalized Object, while Id and Trigger are
                    // kept as written. A null entry, or one whose Object is null, throws
                    // NullReferenceException at this point.
                    array2[i] = new FlowTarget(flowTarget.Id, normalizeSelector(flowTarget.Object), flowTarget.Trigger);
                }
                item = num;
                // SortWith returns a new sorted array. Since only Id is compared, flows that share
                // an Id are not ordered by object or trigger. Under CompareOrdinal a null Id sorts
                // before any non-null one.
                sortedFlows = Microsoft.FSharp.Collections.ArrayModule.SortWith<RegressionTargets.FlowTarget>(t, array);
            }
            // Shortest paths go through the same steps as flows: null becomes empty, entries are
            // rebuilt, and the copy is sorted by Id.
            ShortestPathTarget[] shortestPaths = doc.ShortestPaths;
            ShortestPathTarget[] shortestPathsT;

            if (shortestPaths == null)
            {
                // A missing path list likewise becomes an empty array.
                shortestPathsT = new ShortestPathTarget[] { };
            }
            else
            {
                // Compares path Ids only; From and To play no part in file order.
                RegressionTargets.ShortestPathTargetIdComparer shortest = ShortestPathTargetIdComparer.Instance;
                shortestPaths = doc.ShortestPaths;
                if (shortestPaths == null)
                {
                    throw new ArgumentNullException("array");
                }
                // A new array, so the input's path array stays as it was.
                ShortestPathTarget[] array3 = new ShortestPathTarget[shortestPaths.Length];
                Microsoft.FSharp.Core.FSharpFunc<ShortestPathTarget, Microsoft.FSharp.Core.FSharpFunc<ShortestPathTarget, int>> f = shortest;
                // flows and sortedFlows are saved and then put back around the loop, so the
                // already sorted flows pass through unchanged.
                flows = sortedFlows;
                int num = item;
                int num3 = 0;
                while (num3 < array3.Length)
                {
                    ShortestPathTarget[] array4 = array3;
                    int i = num3;
                    ShortestPathTarget shortestPathTarget = shortestPaths[num3];
                    // Both ends are normalized independently; a null entry, or a null From or To,
                    // throws NullReferenceException inside normalizeSelector.
                    array4[i] = new ShortestPathTarget(shortestPathTarget.Id, normalizeSelector(shortestPathTarget.From), normalizeSelector(shortestPathTarget.To));
                    num3++;
                }
                item = num;
                sortedFlows = flows;
                // The sorted copy becomes the document's path list; paths that share an Id are not
                // ordered among themselves by From or To.
                shortestPathsT = Microsoft.FSharp.Collections.ArrayModule.SortWith<RegressionTargets.ShortestPathTarget>(f, array3);
            }
            // Both arrays passed here are non-null whatever the input held, and the version is the
            // one read at the start.
            return new RegressionTargetsDocument(schemaVersion: item, flows: sortedFlows, shortestPaths: shortestPathsT);
        }

        /// <summary>
        /// Marks save as taking its two arguments as separate curried groups when called from F#.
        /// save normalizes the document, serializes it, and writes the text to path, replacing any
        /// existing file.
        /// </summary>
        [CompilationArgumentCounts(new int[]
        {
            1,
            1
        })]
        public static void save(string path, RegressionTargetsDocument doc)
        {
            // Normalizing first makes the text independent of input entry order and of how
            // selectors were spelled. Replacing CRLF with LF makes it independent of the newline
            // the serializer options emit, so equal targets produce equal text on any platform.
            string s = JsonSerializer.Serialize<RegressionTargetsDocument>(RegressionTargets.normalize(doc), RegressionTargets.DefaultJsonOptions).Replace("\r\n", "\n");
            // WriteAllText creates or overwrites the file and writes UTF-8 without a byte-order
            // mark; the appended "\n" gives the file a final line break.
            System.IO.File.WriteAllText(path, s + "\n");
        }

        /// <summary>
        /// An immutable kind/name pair that names one object. Ordering is ordinal by kind and then
        /// by name, equality is case-sensitive ordinal string equality on both fields, and the hash
        /// mixes both fields, so selectors that are equal under Equals hash alike.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class ObjectSelector : IEquatable<RegressionTargets.ObjectSelector>, IStructuralEquatable, IComparable<RegressionTargets.ObjectSelector>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Backing field for ObjectKind, hidden from the debugger so the value shows once,
            /// through the property.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal string selectorKind;

            /// <summary>
            /// Backing field for ObjectName, compared and hashed directly by the members below.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal string selectorName;

            /// <summary>
            /// Written first, as "objectKind"; JsonPropertyOrder fixes the field order in saved
            /// files whatever the declaration order.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [JsonPropertyName("objectKind")]
            [JsonPropertyOrder(0)]
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public string ObjectKind
            {
                get
                {
                    return this.selectorKind;
                }
            }

            /// <summary>
            /// Written second, as "objectName".
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [JsonPropertyName("objectName")]
            [JsonPropertyOrder(1)]
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public string ObjectName
            {
                get
                {
                    return this.selectorName;
                }
            }

            /// <summary>
            /// DynamicDependency tells the IL trimmer to keep this type's fields and properties
            /// whenever the constructor is kept, so reflection-based JSON still finds them in a
            /// trimmed build. The parameter names match the property names apart from case, which
            /// lets System.Text.Json bind JSON fields through this constructor when reading.
            /// </summary>
            [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RegressionTargets.ObjectSelector))]
            public ObjectSelector(string objectKind, string objectName)
            {
                // Values are stored exactly as given, null included; canonical spelling comes only
                // from normalizeSelector.
                this.selectorKind = objectKind;
                this.selectorName = objectName;
            }

            /// <summary>
            /// Produces F#'s structured "%+A" text with field names, for display and debugging;
            /// nothing here uses it for ordering or storage.
            /// </summary>
            public override string ToString()
            {
                return PrintFormatToString<FSharpFunc<ObjectSelector, string>>(new PrintfFormat<FSharpFunc<ObjectSelector, string>, Unit, string, string, ObjectSelector>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by kind and then by name, both by ordinal character codes, so case matters:
            /// kind "Zeta" sorts before "alpha" because 'Z' is 90 and 'a' is 97. A null argument
            /// places this instance after it, returning 1. Callers should test only the sign of the
            /// result.
            /// </summary>
            public int CompareTo(RegressionTargets.@ObjectSelector obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        var comparer = LanguagePrimitives.GenericComparer;
                        // CompareOrdinal returns a difference of any magnitude, not just -1 or 1,
                        // and that value is returned unchanged.
                        int x = string.CompareOrdinal(this.selectorKind, obj.selectorKind);
                        if (x < 0)
                        {
                            return x;
                        }
                        if (x > 0)
                        {
                            return x;
                        }
                        comparer = LanguagePrimitives.GenericComparer;
                        // The name decides only when the kinds are ordinally equal.
                        return string.CompareOrdinal(this.selectorName, obj.selectorName);
                    }
                    // A non-null selector sorts after a null one.
                    return 1;
                }
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Casts and delegates. An argument of any other type throws InvalidCastException,
            /// while null arrives as a null selector and yields 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((RegressionTargets.@ObjectSelector)obj);
            }

            /// <summary>
            /// Gives the same order as the typed CompareTo whatever comparer is passed, because
            /// both fields are compared with CompareOrdinal.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                // The cast runs before the null check, so a null argument passes but a wrong type
                // throws InvalidCastException.
                RegressionTargets.@ObjectSelector other = (RegressionTargets.@ObjectSelector)obj;
                if (this != null)
                {
                    if (obj != null)
                    {
                        int x = string.CompareOrdinal(this.selectorKind, other.selectorKind);
                        if (x < 0)
                        {
                            return x;
                        }
                        if (x > 0)
                        {
                            return x;
                        }
                        return string.CompareOrdinal(this.selectorName, other.selectorName);
                    }
                    return 1;
                }
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Folds name and then kind into an accumulator. Each step adds a constant, the field's
            /// hash, and the previous accumulator shifted left by 6 plus the same value shifted
            /// right by 2; integer overflow wraps in C#'s default unchecked context, and a null
            /// field counts as 0. String hashes are randomized per process on .NET, so these values
            /// must not be stored or compared across runs.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    // num starts at 0, so the shift terms add nothing and num becomes the constant
                    // plus the name's hash.
                    num = -1640531527 + ((this.selectorName == null ? 0 : this.selectorName.GetHashCode()) + ((num << 6) + (num >> 2)));
                    // The kind is mixed with the shifted previous value, so swapping kind and name
                    // generally gives a different hash.
                    num = -1640531527 + ((this.selectorKind == null ? 0 : this.selectorKind.GetHashCode()) + ((num << 6) + (num >> 2)));
                    return num;
                }
                return 0;
            }

            /// <summary>
            /// Routes through the structural overload with F#'s generic equality comparer; the
            /// string fields hash the same whichever comparer is given.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return ((IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Both fields use string.Equals, an ordinal, case-sensitive match. Two nulls compare
            /// equal, and a null against a non-null is false, which agrees with CompareTo returning
            /// 0 exactly when this returns true.
            /// </summary>
            public bool Equals(RegressionTargets.@ObjectSelector obj, System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (string.Equals(this.selectorKind, obj.selectorKind))
                        {
                            return string.Equals(this.selectorName, obj.selectorName);
                        }
                        return false;
                    }
                    return false;
                }
                if (obj != null)
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// An argument that is null or not an ObjectSelector is simply unequal, and no
            /// exception is thrown.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                RegressionTargets.@ObjectSelector other = obj as RegressionTargets.@ObjectSelector;
                RegressionTargets.@ObjectSelector objectSelector = this;
                RegressionTargets.@ObjectSelector objectSelector2 = other;
                if (objectSelector2 != null)
                {
                    return objectSelector.Equals(objectSelector2, comp);
                }
                return false;
            }

            /// <summary>
            /// Applies the same field-by-field rule as the structural overload, stopping at the
            /// first kind mismatch.
            /// </summary>
            public bool Equals(RegressionTargets.@ObjectSelector obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (string.Equals(this.selectorKind, obj.selectorKind))
                        {
                            return string.Equals(this.selectorName, obj.selectorName);
                        }
                        return false;
                    }
                    return false;
                }
                if (obj != null)
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Overrides object equality so that collections and dictionaries treat two selectors
            /// with the same kind and name as one key.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                RegressionTargets.@ObjectSelector other = obj as RegressionTargets.@ObjectSelector;
                RegressionTargets.@ObjectSelector objectSelector = other;
                if (objectSelector != null)
                {
                    return ((IEquatable<RegressionTargets.@ObjectSelector>)this).Equals(objectSelector);
                }
                return false;
            }
        }

        /// <summary>
        /// One flow entry: an Id, the object it targets and a trigger name. Ordering runs Id, then
        /// Object, then Trigger, all ordinal, and equality and hash cover the same three fields.
        /// normalize sorts by Id alone, so this full ordering is not what decides the order in a
        /// saved file.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class FlowTarget : IEquatable<RegressionTargets.FlowTarget>, IStructuralEquatable, IComparable<RegressionTargets.FlowTarget>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Read directly by FlowTargetIdComparer, so this Id is the only key normalize sorts
            /// flows by.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal string flowId;

            /// <summary>
            /// Comparison, equality and hashing dereference this selector once they reach it, so a
            /// null Object throws there.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal RegressionTargets.ObjectSelector selector;

            /// <summary>
            /// Trigger text is compared and hashed as written; normalize does not trim or recase
            /// it.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal string triggerName;

            /// <summary>
            /// Written first, as "id".
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [JsonPropertyName("id")]
            [JsonPropertyOrder(0)]
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public string Id
            {
                get
                {
                    return this.flowId;
                }
            }

            /// <summary>
            /// Saved as a nested JSON object holding objectKind and objectName.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [JsonPropertyName("object")]
            [JsonPropertyOrder(1)]
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public RegressionTargets.ObjectSelector Object
            {
                get
                {
                    return this.selector;
                }
            }

            /// <summary>
            /// Written third, as "trigger".
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [JsonPropertyName("trigger")]
            [JsonPropertyOrder(2)]
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public string Trigger
            {
                get
                {
                    return this.triggerName;
                }
            }

            [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RegressionTargets.FlowTarget))]
            public FlowTarget(string id, RegressionTargets.ObjectSelector @object, string trigger)
            {
                this.flowId = id;
                this.selector = @object;
                this.triggerName = trigger;
            }

            /// <summary>
            /// Structured F# "%+A" text that includes the nested selector, for display only.
            /// </summary>
            public override string ToString()
            {
                return PrintFormatToString<FSharpFunc<FlowTarget, string>>(new PrintfFormat<FSharpFunc<FlowTarget, string>, Unit, string, string, FlowTarget>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Ids are compared first. Only on a tie are the selectors compared, through the
            /// structural CompareTo, and then the triggers. Example: equal Ids and kinds with names
            /// "x" and "y" give a negative result from the name step. A null Object on this side
            /// throws when the Ids tie.
            /// </summary>
            public int CompareTo(RegressionTargets.@FlowTarget obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        var comparer = LanguagePrimitives.GenericComparer;
                        int num = string.CompareOrdinal(this.flowId, obj.flowId);
                        if (num < 0)
                        {
                            return num;
                        }
                        if (num > 0)
                        {
                            return num;
                        }
                        comparer = LanguagePrimitives.GenericComparer;
                        // Delegates to the selector's structural comparison, whose order does not
                        // depend on the comparer it receives.
                        int num2 = this.selector.CompareTo(obj.selector, comparer);
                        if (num2 < 0)
                        {
                            return num2;
                        }
                        if (num2 > 0)
                        {
                            return num2;
                        }
                        comparer = LanguagePrimitives.GenericComparer;
                        // The trigger breaks the tie only when both Id and Object are equal.
                        return string.CompareOrdinal(this.triggerName, obj.triggerName);
                    }
                    // A non-null flow sorts after a null one.
                    return 1;
                }
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Other types throw InvalidCastException on the cast; null yields 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((RegressionTargets.FlowTarget)obj);
            }

            /// <summary>
            /// Gives the same order as the typed CompareTo and passes comp on to the selector
            /// comparison.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                RegressionTargets.FlowTarget other = (RegressionTargets.FlowTarget)obj;
                if (this != null)
                {
                    if (obj != null)
                    {
                        int num = string.CompareOrdinal(this.flowId, other.flowId);
                        if (num < 0)
                        {
                            return num;
                        }
                        if (num > 0)
                        {
                            return num;
                        }
                        // The structural comparer is handed down so that nested comparison follows
                        // the caller's choice.
                        int num2 = this.selector.CompareTo(other.selector, comp);
                        if (num2 < 0)
                        {
                            return num2;
                        }
                        if (num2 > 0)
                        {
                            return num2;
                        }
                        return string.CompareOrdinal(this.triggerName, other.triggerName);
                    }
                    return 1;
                }
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Mixes trigger, then selector, then Id using the same shift-and-add step as
            /// ObjectSelector. A null string counts as 0, but a null selector throws because its
            /// hash method is called on it.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    num = -1640531527 + ((this.triggerName == null ? 0 : this.triggerName.GetHashCode()) + ((num << 6) + (num >> 2)));
                    // The selector contributes its own structural hash, so equal selectors give
                    // equal flow hashes.
                    num = -1640531527 + (this.selector.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + ((this.flowId == null ? 0 : this.flowId.GetHashCode()) + ((num << 6) + (num >> 2)));
                    return num;
                }
                return 0;
            }

            public sealed override int GetHashCode()
            {
                return ((IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Short-circuits: Id first, then the selector through the supplied comparer, then the
            /// trigger, and the first mismatch returns false.
            /// </summary>
            public bool Equals(RegressionTargets.@FlowTarget obj, System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (string.Equals(this.flowId, obj.flowId))
                        {
                            if (this.selector.Equals(obj.selector, comp))
                            {
                                return string.Equals(this.triggerName, obj.triggerName);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                if (obj != null)
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// A null argument or one of another type is unequal, and no exception is thrown.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                RegressionTargets.FlowTarget other = obj as RegressionTargets.FlowTarget;
                RegressionTargets.FlowTarget flowTarget = this;
                RegressionTargets.FlowTarget flowTarget2 = other;
                if (flowTarget2 != null)
                {
                    return flowTarget.Equals(flowTarget2, comp);
                }
                return false;
            }

            /// <summary>
            /// Same chain as the structural overload, using the selector's typed Equals.
            /// </summary>
            public bool Equals(RegressionTargets.@FlowTarget obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (string.Equals(this.flowId, obj.flowId))
                        {
                            if (this.selector.Equals(obj.selector))
                            {
                                return string.Equals(this.triggerName, obj.triggerName);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                if (obj != null)
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Object equality follows the three fields, so two separately built flows with the
            /// same values are equal.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                RegressionTargets.FlowTarget other = obj as RegressionTargets.FlowTarget;
                RegressionTargets.FlowTarget flowTarget = other;
                if (flowTarget != null)
                {
                    return ((IEquatable<RegressionTargets.FlowTarget>)this).Equals(flowTarget);
                }
                return false;
            }
        }

        /// <summary>
        /// One shortest-path entry: an Id plus From and To selectors. Ordering runs Id, then From,
        /// then To, and equality and hash cover all three. Comparison, equality and hashing
        /// dereference both selectors once reached, so they must be non-null then.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class ShortestPathTarget : IEquatable<RegressionTargets.ShortestPathTarget>, IStructuralEquatable, IComparable<RegressionTargets.ShortestPathTarget>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Read directly by ShortestPathTargetIdComparer, making the Id the only sort key for
            /// paths in normalize.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal string pathId;

            /// <summary>
            /// Start selector; normalize normalizes it independently of To.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal RegressionTargets.ObjectSelector fromSelector;

            /// <summary>
            /// End selector; it affects comparison only after Id and From tie.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal RegressionTargets.ObjectSelector toSelector;

            /// <summary>
            /// Written first, as "id".
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [JsonPropertyName("id")]
            [JsonPropertyOrder(0)]
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public string Id
            {
                get
                {
                    return this.pathId;
                }
            }

            /// <summary>
            /// Written second, as "from", a nested selector object.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [JsonPropertyName("from")]
            [JsonPropertyOrder(1)]
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public RegressionTargets.ObjectSelector From
            {
                get
                {
                    return this.fromSelector;
                }
            }

            /// <summary>
            /// Written third, as "to", a nested selector object.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [JsonPropertyName("to")]
            [JsonPropertyOrder(2)]
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public RegressionTargets.ObjectSelector To
            {
                get
                {
                    return this.toSelector;
                }
            }

            /// <summary>
            /// Parameter names match the properties apart from case, so JSON can bind through this
            /// constructor; DynamicDependency keeps the members for trimmed builds.
            /// </summary>
            [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RegressionTargets.ShortestPathTarget))]
            public ShortestPathTarget(string id, RegressionTargets.ObjectSelector from, RegressionTargets.ObjectSelector to)
            {
                this.pathId = id;
                this.fromSelector = from;
                this.toSelector = to;
            }

            /// <summary>
            /// Structured F# "%+A" text showing both selectors, for display only.
            /// </summary>
            public override string ToString()
            {
                return PrintFormatToString<FSharpFunc<ShortestPathTarget, string>>(new PrintfFormat<FSharpFunc<ShortestPathTarget, string>, Unit, string, string, ShortestPathTarget>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Ids first, then From, then To. Example: two paths with the same Id and From whose To
            /// kinds are "A" and "B" compare negative, since 'A' comes before 'B' ordinally. Only
            /// the sign of the result is meaningful.
            /// </summary>
            public int CompareTo(RegressionTargets.@ShortestPathTarget obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        var comparer = LanguagePrimitives.GenericComparer;

                        int num = string.CompareOrdinal(this.pathId, obj.pathId);
                        if (num < 0)
                        {
                            return num;
                        }
                        if (num > 0)
                        {
                            return num;
                        }
                        comparer = LanguagePrimitives.GenericComparer;
                        // From is consulted only when the Ids are ordinally equal.
                        int num2 = this.fromSelector.CompareTo(obj.fromSelector, comparer);
                        if (num2 < 0)
                        {
                            return num2;
                        }
                        if (num2 > 0)
                        {
                            return num2;
                        }
                        comparer = LanguagePrimitives.GenericComparer;
                        // To decides only when both Id and From tie.
                        return this.toSelector.CompareTo(obj.toSelector, comparer);
                    }
                    // A non-null path sorts after a null one.
                    return 1;
                }
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Casting throws InvalidCastException for any other type; null yields 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((RegressionTargets.ShortestPathTarget)obj);
            }

            /// <summary>
            /// Same order as the typed CompareTo, with comp handed down to both selector
            /// comparisons.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                RegressionTargets.ShortestPathTarget other = (RegressionTargets.ShortestPathTarget)obj;
                if (this != null)
                {
                    if (obj != null)
                    {
                        int num = string.CompareOrdinal(this.pathId, other.pathId);
                        if (num < 0)
                        {
                            return num;
                        }
                        if (num > 0)
                        {
                            return num;
                        }
                        int num2 = this.fromSelector.CompareTo(other.fromSelector, comp);
                        if (num2 < 0)
                        {
                            return num2;
                        }
                        if (num2 > 0)
                        {
                            return num2;
                        }
                        return this.toSelector.CompareTo(other.toSelector, comp);
                    }
                    return 1;
                }
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Mixes To, then From, then Id with the shared shift-and-add step; a null Id counts as
            /// 0, while a null selector throws.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    num = -1640531527 + (this.toSelector.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (this.fromSelector.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + ((this.pathId == null ? 0 : this.pathId.GetHashCode()) + ((num << 6) + (num >> 2)));
                    return num;
                }
                return 0;
            }

            /// <summary>
            /// Uses F#'s generic equality comparer for the structural hash.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return ((IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Short-circuits on Id, then From, then To, and the first mismatch gives false.
            /// </summary>
            public bool Equals(RegressionTargets.@ShortestPathTarget obj, System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (string.Equals(this.pathId, obj.pathId))
                        {
                            if (this.fromSelector.Equals(obj.fromSelector, comp))
                            {
                                return this.toSelector.Equals(obj.toSelector, comp);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                if (obj != null)
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// A null argument or one of another type is unequal and raises no exception.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                RegressionTargets.ShortestPathTarget other = obj as RegressionTargets.ShortestPathTarget;
                RegressionTargets.ShortestPathTarget shortestPathTarget = this;
                RegressionTargets.ShortestPathTarget shortestPathTarget2 = other;
                if (shortestPathTarget2 != null)
                {
                    return shortestPathTarget.Equals(shortestPathTarget2, comp);
                }
                return false;
            }

            /// <summary>
            /// Same chain as the structural overload, using the selectors' typed Equals.
            /// </summary>
            public bool Equals(RegressionTargets.@ShortestPathTarget obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (string.Equals(this.pathId, obj.pathId))
                        {
                            if (this.fromSelector.Equals(obj.fromSelector))
                            {
                                return this.toSelector.Equals(obj.toSelector);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                if (obj != null)
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Value equality over all three fields, so separately built paths with the same values
            /// are equal.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                RegressionTargets.ShortestPathTarget other = obj as RegressionTargets.ShortestPathTarget;
                RegressionTargets.ShortestPathTarget shortestPathTarget = other;
                if (shortestPathTarget != null)
                {
                    return ((IEquatable<RegressionTargets.ShortestPathTarget>)this).Equals(shortestPathTarget);
                }
                return false;
            }
        }

        /// <summary>
        /// The saved top-level document: schema version plus the two target arrays. Equality,
        /// ordering and hashing are structural over the arrays' contents, so two documents whose
        /// entries are equal and in the same order are equal even when they hold different array
        /// instances. Order within each array matters to all three.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class RegressionTargetsDocument : IEquatable<RegressionTargets.RegressionTargetsDocument>, IStructuralEquatable, IComparable<RegressionTargets.RegressionTargetsDocument>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Stored and compared as a plain int; nothing here checks its range.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal int version;

            /// <summary>
            /// May be null when a document is built directly; normalize replaces null with an empty
            /// array.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal RegressionTargets.FlowTarget[] flowTargets;

            /// <summary>
            /// Same rule as the flows array: null is allowed here, and normalize turns it into an
            /// empty array.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal RegressionTargets.ShortestPathTarget[] pathTargets;

            /// <summary>
            /// Written first, as "schemaVersion".
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [JsonPropertyName("schemaVersion")]
            [JsonPropertyOrder(0)]
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public int SchemaVersion
            {
                get
                {
                    return this.version;
                }
            }

            /// <summary>
            /// Written second, as "flows", in the order the array holds.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [JsonPropertyName("flows")]
            [JsonPropertyOrder(1)]
            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public RegressionTargets.FlowTarget[] Flows
            {
                get
                {
                    return this.flowTargets;
                }
            }

            /// <summary>
            /// Written third, as "shortestPaths".
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            [JsonPropertyName("shortestPaths")]
            [JsonPropertyOrder(2)]
            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public RegressionTargets.ShortestPathTarget[] ShortestPaths
            {
                get
                {
                    return this.pathTargets;
                }
            }

            /// <summary>
            /// The arrays are stored by reference, not copied, so later writes to the caller's
            /// arrays show through this document.
            /// </summary>
            [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(RegressionTargets.RegressionTargetsDocument))]
            public RegressionTargetsDocument(int schemaVersion, RegressionTargets.FlowTarget[] flows, RegressionTargets.ShortestPathTarget[] shortestPaths)
            {
                this.version = schemaVersion;
                this.flowTargets = flows;
                this.pathTargets = shortestPaths;
            }

            /// <summary>
            /// Structured F# "%+A" text of the whole document, arrays included, for display only.
            /// </summary>
            public override string ToString()
            {
                return PrintFormatToString<FSharpFunc<RegressionTargetsDocument, string>>(new PrintfFormat<FSharpFunc<RegressionTargetsDocument, string>, Unit, string, string, RegressionTargetsDocument>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Compares versions first, then the flows arrays, then the path arrays, each step
            /// deciding only when the previous one ties. A null argument places this document after
            /// it.
            /// </summary>
            public int CompareTo(RegressionTargets.@RegressionTargetsDocument obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        var comparer = LanguagePrimitives.GenericComparer;
                        int num = this.version;
                        int num2 = obj.version;
                        // Yields -1, 0 or 1 without subtracting, so extreme versions such as
                        // int.MinValue against 1 cannot overflow and flip the sign. Example:
                        // versions 3 and 1 give 1 - 0 = 1.
                        int num3 = ((num > num2) ? 1 : 0) - ((num < num2) ? 1 : 0);
                        if (num3 < 0)
                        {
                            return num3;
                        }
                        if (num3 > 0)
                        {
                            return num3;
                        }
                        // F#'s structural array comparison weighs array length first, so a shorter
                        // array sorts first. Arrays of equal length are compared element by
                        // element through each entry's CompareTo.
                        int num4 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<RegressionTargets.FlowTarget[]>(LanguagePrimitives.GenericComparer, this.flowTargets, obj.flowTargets);
                        if (num4 < 0)
                        {
                            return num4;
                        }
                        if (num4 > 0)
                        {
                            return num4;
                        }
                        // The path arrays decide only when both the versions and the flows tie.
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<RegressionTargets.ShortestPathTarget[]>(LanguagePrimitives.GenericComparer, this.pathTargets, obj.pathTargets);
                    }
                    return 1;
                }
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Casting throws InvalidCastException for any other type; null yields 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((RegressionTargets.RegressionTargetsDocument)obj);
            }

            /// <summary>
            /// Same order as the typed CompareTo, except that comp is used for the element-wise
            /// array comparisons.
            /// </summary>
            public int CompareTo(object obj, System.Collections.IComparer comp)
            {
                RegressionTargets.RegressionTargetsDocument other = (RegressionTargets.RegressionTargetsDocument)obj;
                if (this != null)
                {
                    if (obj != null)
                    {
                        int num = this.version;
                        int num2 = other.version;
                        int num3 = ((num > num2) ? 1 : 0) - ((num < num2) ? 1 : 0);
                        if (num3 < 0)
                        {
                            return num3;
                        }
                        if (num3 > 0)
                        {
                            return num3;
                        }
                        int num4 = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<RegressionTargets.FlowTarget[]>(comp, this.flowTargets, other.flowTargets);
                        if (num4 < 0)
                        {
                            return num4;
                        }
                        if (num4 > 0)
                        {
                            return num4;
                        }
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<RegressionTargets.ShortestPathTarget[]>(comp, this.pathTargets, other.pathTargets);
                    }
                    return 1;
                }
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }

            /// <summary>
            /// Mixes the path array, then the flows array, then the version, using the shared
            /// shift-and-add step. The arrays are hashed by content through comp, so documents with
            /// equal contents hash alike.
            /// </summary>
            public int GetHashCode(System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    int num = 0;
                    // The structural array hash reads entries, so a null entry inside the array
                    // throws when its hash method is called.
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<RegressionTargets.ShortestPathTarget[]>(comp, this.pathTargets) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<RegressionTargets.FlowTarget[]>(comp, this.flowTargets) + ((num << 6) + (num >> 2)));
                    // The version is added directly rather than hashed; for example, version 1
                    // simply adds 1 to the mixed value, and overflow wraps.
                    num = -1640531527 + (this.version + ((num << 6) + (num >> 2)));
                    return num;
                }
                return 0;
            }

            /// <summary>
            /// Uses F#'s generic equality comparer, giving content-based hashing consistent with
            /// Equals.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return ((IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Versions must match exactly; the arrays are then compared element by element through
            /// comp, so equal length and equal entries in order are required.
            /// </summary>
            public bool Equals(RegressionTargets.@RegressionTargetsDocument obj, System.Collections.IEqualityComparer comp)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (this.version == obj.version)
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<RegressionTargets.FlowTarget[]>(comp, this.flowTargets, obj.flowTargets))
                            {
                                return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<RegressionTargets.ShortestPathTarget[]>(comp, this.pathTargets, obj.pathTargets);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                if (obj != null)
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// A null argument or one of another type is unequal and raises no exception.
            /// </summary>
            public bool Equals(object obj, System.Collections.IEqualityComparer comp)
            {
                RegressionTargets.RegressionTargetsDocument other = obj as RegressionTargets.RegressionTargetsDocument;
                RegressionTargets.RegressionTargetsDocument obj2 = this;
                RegressionTargets.RegressionTargetsDocument regressionTargetsDocument = other;
                if (regressionTargetsDocument != null)
                {
                    return obj2.Equals(regressionTargetsDocument, comp);
                }
                return false;
            }

            /// <summary>
            /// Uses F#'s generic structural equality on the arrays, comparing contents rather than
            /// array identity.
            /// </summary>
            public bool Equals(RegressionTargets.@RegressionTargetsDocument obj)
            {
                if (this != null)
                {
                    if (obj != null)
                    {
                        if (this.version == obj.version)
                        {
                            if (LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<RegressionTargets.FlowTarget[]>(this.flowTargets, obj.flowTargets))
                            {
                                return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<RegressionTargets.ShortestPathTarget[]>(this.pathTargets, obj.pathTargets);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                if (obj != null)
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Value equality over version and array contents, so two loads of the same file
            /// compare equal.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                RegressionTargets.RegressionTargetsDocument other = obj as RegressionTargets.RegressionTargetsDocument;
                RegressionTargets.RegressionTargetsDocument regressionTargetsDocument = other;
                if (regressionTargetsDocument != null)
                {
                    return ((IEquatable<RegressionTargets.RegressionTargetsDocument>)this).Equals(regressionTargetsDocument);
                }
                return false;
            }
        }

        /// <summary>
        /// A two-argument F# function value that normalize uses as the sort order for flows:
        /// ordinal comparison of Id alone. Deriving from OptimizedClosures.FSharpFunc lets F#
        /// library code call Invoke with both arguments at once instead of applying them one at a
        /// time.
        /// </summary>
        [Serializable]
        internal sealed class FlowTargetIdComparer : OptimizedClosures.FSharpFunc<FlowTarget, FlowTarget, int>
        {
            /// <summary>
            /// Internal constructor; callers share Instance rather than building new comparers.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal FlowTargetIdComparer()
            {
            }

            /// <summary>
            /// Returns the raw CompareOrdinal difference. For example, "a" against "b" gives a
            /// negative value and a null Id sorts before any string. A null entry throws when its
            /// Id is read.
            /// </summary>
            public override int Invoke(RegressionTargets.FlowTarget a, RegressionTargets.FlowTarget b)
            {
                return string.CompareOrdinal(a.flowId, b.flowId);
            }

            /// <summary>
            /// Holds no state, so one shared instance serves every sort.
            /// </summary>
            internal static readonly FlowTargetIdComparer Instance = new FlowTargetIdComparer();
        }

        /// <summary>
        /// The counterpart for shortest paths: ordinal comparison of path Ids only, in the same
        /// two-argument F# function form that normalize passes to SortWith.
        /// </summary>
        [Serializable]
        internal sealed class ShortestPathTargetIdComparer : OptimizedClosures.FSharpFunc<ShortestPathTarget, ShortestPathTarget, int>
        {
            /// <summary>
            /// Internal constructor; use Instance.
            /// </summary>
            [System.Diagnostics.DebuggerNonUserCode]
            internal ShortestPathTargetIdComparer()
            {
            }

            /// <summary>
            /// Ordinal difference of the two Ids, with null first; From and To are not consulted,
            /// so equal Ids compare as 0.
            /// </summary>
            public override int Invoke(RegressionTargets.ShortestPathTarget a, RegressionTargets.ShortestPathTarget b)
            {
                return string.CompareOrdinal(a.pathId, b.pathId);
            }

            /// <summary>
            /// Stateless, so a single shared instance is reused by every call to normalize.
            /// </summary>
            internal static readonly ShortestPathTargetIdComparer Instance = new ShortestPathTargetIdComparer();
        }
    }
}
