/*
 * Models which MCP tools and resources are free or license-gated, and answers whether a gated
 * feature is enabled. McpCalFeature is a two-case union, FindReferences and SourceCode, held as
 * shared instances. Each instance carries only an integer tag, and its ordering, equality, hashing
 * and FriendlyName all derive from that tag. McpLicenseGatingEntry and McpLicenseInfo are
 * immutable records whose JSON names and order are fixed by attributes. An McpLicenseInfo holds a
 * list of entries, and its comparison and hashing descend into each entry's own members.
 * McpLicenseProvider wraps a feature-to-bool predicate that Live builds from a profile resolver,
 * and enabledIn maps each feature onto one field of a license profile.
 */
namespace Vallavan.Services.ModelContextProtocol.Tools
{
    /// The license-gated MCP feature keys.
    [global::System.Serializable]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::Microsoft.FSharp.Core.RequireQualifiedAccess]
    [global::System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    public sealed class McpCalFeature : global::System.IEquatable<global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// The only state of a feature value: 0 for FindReferences, 1 for SourceCode. Tag, the Is*
        /// properties, comparison, equality, hashing and FriendlyName all read this one field, so
        /// two instances with the same tag behave identically even if they are different objects.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// The single FindReferences value, created once when the type is initialized. The public
        /// FindReferences property returns this same object every time, so callers normally share
        /// one instance per case.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature _unique_FindReferences = new global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature(0);

        /// <summary>
        /// The single SourceCode value with tag 1. The SourceCode property returns it, just as
        /// FindReferences returns the tag 0 instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature _unique_SourceCode = new global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature(1);

        /// <summary>
        /// Internal, so outside code can only obtain the two shared instances. The tag is stored
        /// without a range check. Any tag other than 1 is then read as FindReferences by
        /// FriendlyName and by McpLicenseProvider.enabledIn, because both test only for Tag == 1.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicNestedTypes | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature))]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal McpCalFeature(int _tag) => this._tag = _tag;

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature FindReferences
        {
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature._unique_FindReferences;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsFindReferences
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => Tag == 0;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature SourceCode
        {
            [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature._unique_SourceCode;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsSourceCode
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => Tag == 1;
        }

        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int Tag
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => _tag;
        }

        /// <summary>
        /// Called through the DebuggerDisplay attribute on the class. It formats the value with F#
        /// structured printing using the "%+0.8A" pattern, so the debugger shows the case name.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerNonUserCode]
        internal object __DebugDisplay() => global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature, string>, global::Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);

        /// <summary>
        /// Uses F# "%+A" structured formatting, which prints the case name, for example
        /// FindReferences, rather than the tag number.
        /// </summary>
        public override string ToString() => global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature>("%+A")).Invoke(this);

        /// <summary>
        /// Orders features by tag, so FindReferences sorts before SourceCode. For example,
        /// FindReferences.CompareTo(SourceCode) returns 0 - 1 = -1 and the reverse call returns 1.
        /// A null argument sorts first: a non-null value compared with null returns 1.
        /// </summary>
        public int CompareTo(global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature obj)
        {
            bool flag = this != null;
            if (flag)
            {
                bool flag2 = obj != null;
                if (flag2)
                {
                    int tag = _tag;
                    int tag2 = obj._tag;
                    bool flag3 = tag == tag2;
                    if (flag3)
                    {
                        return 0;
                    }
                    // The raw difference is returned, so callers should test only its sign. With
                    // tags 0 and 1 the difference is -1 or 1.
                    return tag - tag2;
                }
                return 1;
            }
            bool flag4 = obj != null;
            if (flag4)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// The cast throws InvalidCastException when obj is some other type. A null obj casts
        /// cleanly and reaches the null branch, which returns 1.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature)obj);

        /// <summary>
        /// Same ordering as the typed CompareTo. The supplied comparer is not consulted, because
        /// the only compared data are the integer tags.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            // The cast runs before any null or tag check, so an argument of the wrong type throws
            // here rather than producing a result.
            global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature mcpCalFeature = (global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature)obj;
            bool flag = this != null;
            if (flag)
            {
                bool flag2 = (global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature)obj != null;
                if (flag2)
                {
                    int tag = _tag;
                    int tag2 = mcpCalFeature._tag;
                    bool flag3 = tag == tag2;
                    if (flag3)
                    {
                        return 0;
                    }
                    return tag - tag2;
                }
                return 1;
            }
            bool flag4 = (global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature)obj != null;
            if (flag4)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// The hash is the tag itself, so the two cases hash to 0 and 1. The comparer argument is
        /// unused. Equal tags give equal hashes, which is consistent with Equals.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            bool flag = this != null;
            if (flag)
            {
                return _tag;
            }
            return 0;
        }

        /// <summary>
        /// Delegates to the structural overload with F# generic equality. Because that overload
        /// ignores the comparer, the result is still just the tag.
        /// </summary>
        public sealed override int GetHashCode() => GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Two values are equal exactly when their tags match. The comparer is ignored, so this
        /// agrees with the typed Equals and with GetHashCode.
        /// </summary>
        public bool Equals(global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature obj, global::System.Collections.IEqualityComparer comp)
        {
            bool flag = this != null;
            if (flag)
            {
                bool flag2 = obj != null;
                if (flag2)
                {
                    int tag = _tag;
                    int tag2 = obj._tag;
                    return tag == tag2;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Returns false for null and for any object that is not an McpCalFeature. Otherwise the
        /// typed structural Equals decides.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) => (obj is global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature && Equals((global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature)obj, comp));

        /// The display name of the feature.
        public string FriendlyName
        {
            // Only tag 1 yields "Source Code", and every other tag falls through to "Find
            // References". This string is for display only; comparison and equality never use it.
            get
            {
                if (Tag == 1)
                {
                    return "Source Code";
                }
                return "Find References";
            }
        }

        /// <summary>
        /// The IEquatable implementation, with the same tag test as the structural overload, so
        /// both give the same answer for the same pair.
        /// </summary>
        public bool Equals(global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature obj)
        {
            bool flag = this != null;
            if (flag)
            {
                bool flag2 = obj != null;
                if (flag2)
                {
                    int tag = _tag;
                    int tag2 = obj._tag;
                    return tag == tag2;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Null and non-McpCalFeature objects give false. This override is what collections and the
        /// == operator-free paths in .NET call by default.
        /// </summary>
        public sealed override bool Equals(object obj) => obj is global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature && Equals((global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature)obj);
    }
}
namespace Vallavan.Services.ModelContextProtocol.Tools
{
    /// One license-gated feature with the MCP tools and resources it covers.
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class McpLicenseGatingEntry : global::System.IEquatable<global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseGatingEntry>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseGatingEntry>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// Key naming the gated feature. It is compared ordinally and tested for equality with
        /// String.Equals. A null value is allowed by the hash code, which skips it.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string feature;

        /// <summary>
        /// Whether the feature is enabled. It takes part in ordering as false before true and is
        /// added to the hash as 1 or 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal bool enabled;

        /// <summary>
        /// Names of the MCP tools covered by this feature, held in an immutable F# list.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::Microsoft.FSharp.Collections.FSharpList<string> tools;

        /// <summary>
        /// Names of the MCP resources covered by this feature. It is compared and hashed the same
        /// way as tools.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::Microsoft.FSharp.Collections.FSharpList<string> resources;

        /// <summary>
        /// Serialized under "feature". The JsonPropertyOrder values 0 to 3 on the four properties
        /// fix the output order as feature, enabled, tools, resources.
        /// </summary>
        [global::System.Text.Json.Serialization.JsonPropertyName("feature")]
        [global::System.Text.Json.Serialization.JsonPropertyOrder(0)]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        public string Feature
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => feature;
        }

        /// <summary>
        /// Serialized under "enabled" as the second property.
        /// </summary>
        [global::System.Text.Json.Serialization.JsonPropertyName("enabled")]
        [global::System.Text.Json.Serialization.JsonPropertyOrder(1)]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        public bool Enabled
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => enabled;
        }

        /// <summary>
        /// Serialized under "tools" as a JSON array of strings.
        /// </summary>
        [global::System.Text.Json.Serialization.JsonPropertyName("tools")]
        [global::System.Text.Json.Serialization.JsonPropertyOrder(2)]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
        public global::Microsoft.FSharp.Collections.FSharpList<string> Tools
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => tools;
        }

        /// <summary>
        /// Serialized under "resources" as the last property.
        /// </summary>
        [global::System.Text.Json.Serialization.JsonPropertyName("resources")]
        [global::System.Text.Json.Serialization.JsonPropertyOrder(3)]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
        public global::Microsoft.FSharp.Collections.FSharpList<string> Resources
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => resources;
        }

        /// <summary>
        /// Stores the four arguments as given, with no validation or copying. Sharing the F# lists
        /// is harmless because those lists are immutable.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseGatingEntry))]
        public McpLicenseGatingEntry(string feature, bool enabled, global::Microsoft.FSharp.Collections.FSharpList<string> tools, global::Microsoft.FSharp.Collections.FSharpList<string> resources)
        {
            this.feature = feature;
            this.enabled = enabled;
            this.tools = tools;
            this.resources = resources;
        }

        /// <summary>
        /// F# "%+A" record formatting, which prints each field name with its value.
        /// </summary>
        public override string ToString() => global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseGatingEntry, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseGatingEntry, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseGatingEntry>("%+A")).Invoke(this);

        /// <summary>
        /// Lexicographic ordering over feature, enabled, tools and resources in that order,
        /// returning at the first nonzero step. For example, features "A" and "B" give a negative
        /// CompareOrdinal and stop there. With equal features, enabled false against true gives 0 -
        /// 1 = -1, so the disabled entry sorts first.
        /// </summary>
        public int CompareTo(global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseGatingEntry obj)
        {
            bool flag = this != null;
            if (flag)
            {
                bool flag2 = obj != null;
                if (flag2)
                {
                    int num;
                    global::System.Collections.IComparer genericComparer = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                    // Ordinal comparison works on UTF-16 code units, so "Z" sorts before "a". A
                    // null feature sorts before any string.
                    num = global::System.String.CompareOrdinal(feature, obj.feature);
                    bool flag3 = num < 0;
                    if (flag3)
                    {
                        return num;
                    }
                    bool flag4 = num > 0;
                    if (flag4)
                    {
                        return num;
                    }
                    genericComparer = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                    int num2;
                    bool flag5 = enabled, flag6 = obj.enabled;
                    // Maps the bools to 0 and 1 and subtracts them, so the only possible results
                    // are -1, 0 and 1.
                    num2 = (((flag5) ? 1 : 0) - ((flag6) ? 1 : 0));
                    bool flag7 = num2 < 0;
                    if (flag7)
                    {
                        return num2;
                    }
                    bool flag8 = num2 > 0;
                    if (flag8)
                    {
                        return num2;
                    }
                    genericComparer = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                    int num3;
                    global::Microsoft.FSharp.Collections.FSharpList<string> value = tools, value2 = obj.tools;
                    // F# list comparison runs element by element with the generic comparer. The
                    // first differing tool name decides, and a list that is a prefix of the other
                    // sorts first.
                    num3 = value.CompareTo(value2, genericComparer);
                    bool flag9 = num3 < 0;
                    if (flag9)
                    {
                        return num3;
                    }
                    bool flag10 = num3 > 0;
                    if (flag10)
                    {
                        return num3;
                    }
                    genericComparer = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                    value = resources;
                    value2 = obj.resources;
                    // Resources are the last tiebreaker, so their comparison result is returned as
                    // is, including 0 when every field matches.
                    return value.CompareTo(value2, genericComparer);
                }
                return 1;
            }
            bool flag11 = obj != null;
            if (flag11)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Casts and uses the typed ordering. An argument of another type throws
        /// InvalidCastException.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseGatingEntry)obj);

        /// <summary>
        /// Same field order as the typed CompareTo. Here the two lists are compared with the
        /// caller's comparer, while feature and enabled are still compared directly by ordinal
        /// order and by 0/1 difference.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            // The cast happens before any null check, so an argument of the wrong type throws at
            // this point.
            global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseGatingEntry mcpLicenseGatingEntry = (global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseGatingEntry)obj;
            bool flag = this != null;
            if (flag)
            {
                bool flag2 = (global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseGatingEntry)obj != null;
                if (flag2)
                {
                    int num;
                    num = global::System.String.CompareOrdinal(feature, mcpLicenseGatingEntry.feature);
                    bool flag3 = num < 0;
                    if (flag3)
                    {
                        return num;
                    }
                    bool flag4 = num > 0;
                    if (flag4)
                    {
                        return num;
                    }
                    int num2;
                    bool flag5 = enabled, flag6 = mcpLicenseGatingEntry.enabled;
                    num2 = (((flag5) ? 1 : 0) - ((flag6) ? 1 : 0));
                    bool flag7 = num2 < 0;
                    if (flag7)
                    {
                        return num2;
                    }
                    bool flag8 = num2 > 0;
                    if (flag8)
                    {
                        return num2;
                    }
                    int num3;
                    global::Microsoft.FSharp.Collections.FSharpList<string> value = tools, value2 = mcpLicenseGatingEntry.tools;
                    num3 = value.CompareTo(value2, comp);
                    bool flag9 = num3 < 0;
                    if (flag9)
                    {
                        return num3;
                    }
                    bool flag10 = num3 > 0;
                    if (flag10)
                    {
                        return num3;
                    }
                    value = resources;
                    value2 = mcpLicenseGatingEntry.resources;
                    return value.CompareTo(value2, comp);
                }
                return 1;
            }
            bool flag11 = (global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseGatingEntry)obj != null;
            if (flag11)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Folds the fields in reverse declaration order (resources, tools, enabled, feature). Each
        /// step computes num = -1640531527 + (fieldHash + (num &lt;&lt; 6) + (num &gt;&gt; 2)).
        /// Because num starts at 0, the first step gives -1640531527 plus the resources hash.
        /// Overflow wraps silently in unchecked arithmetic.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            bool flag = this != null;
            if (flag)
            {
                int num = 0;
                num = -1640531527 + (resources.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (tools.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                // enabled contributes 1 when true and 0 when false.
                num = -1640531527 + (((enabled) ? 1 : 0) + ((num << 6) + (num >> 2)));
                // A null feature adds only the shifted value of num. Otherwise the string's own
                // GetHashCode is used; in .NET Core that hash differs between process runs, so the
                // result should not be stored.
                return -1640531527 + ((feature == null) ? ((num << 6) + (num >> 2)) : (((object)feature).GetHashCode() + ((num << 6) + (num >> 2))));
            }
            return 0;
        }

        /// <summary>
        /// Delegates to the structural overload using F# generic equality, so the lists hash their
        /// elements with that comparer.
        /// </summary>
        public sealed override int GetHashCode() => GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// Checks the fields in declaration order and stops at the first mismatch. Feature uses
        /// ordinal String.Equals, enabled uses plain bool equality, and both lists use the supplied
        /// comparer.
        /// </summary>
        public bool Equals(global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseGatingEntry obj, global::System.Collections.IEqualityComparer comp)
        {
            bool flag = this != null;
            if (flag)
            {
                bool flag2 = obj != null;
                if (flag2)
                {
                    // The static String.Equals treats two null features as equal and a null
                    // feature against a non-null one as unequal.
                    bool flag4 = global::System.String.Equals(feature, obj.feature);
                    if (flag4)
                    {
                        bool flag5 = enabled == obj.enabled;
                        if (flag5)
                        {
                            global::Microsoft.FSharp.Collections.FSharpList<string> value = tools, value2 = obj.tools;
                            bool flag6 = value.Equals(value2, comp);
                            if (flag6)
                            {
                                value = resources;
                                value2 = obj.resources;
                                return value.Equals(value2, comp);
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
        /// Returns false for null and for objects that are not McpLicenseGatingEntry. Otherwise the
        /// typed structural Equals decides.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) => (obj is global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseGatingEntry && Equals((global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseGatingEntry)obj, comp));

        /// <summary>
        /// Same field order as the structural overload. The lists are compared with F# generic
        /// equality instead of a supplied comparer, which for string elements amounts to ordinal
        /// equality.
        /// </summary>
        public bool Equals(global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseGatingEntry obj)
        {
            bool flag = this != null;
            if (flag)
            {
                bool flag2 = obj != null;
                if (flag2)
                {
                    bool flag4 = global::System.String.Equals(feature, obj.feature);
                    if (flag4)
                    {
                        bool flag5 = enabled == obj.enabled;
                        if (flag5)
                        {
                            bool flag6 = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Collections.FSharpList<string>>(tools, obj.tools);
                            if (flag6)
                            {
                                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Collections.FSharpList<string>>(resources, obj.resources);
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
        /// Null and objects of other types give false. Otherwise the typed Equals decides.
        /// </summary>
        public sealed override bool Equals(object obj) => obj is global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseGatingEntry && Equals((global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseGatingEntry)obj);
    }
}
namespace Vallavan.Services.ModelContextProtocol.Tools
{
    /// The free MCP tools and resources, and the license-gated features.
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class McpLicenseInfo : global::System.IEquatable<global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseInfo>, global::System.Collections.IStructuralEquatable, global::System.IComparable<global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseInfo>, global::System.IComparable, global::System.Collections.IStructuralComparable
    {
        /// <summary>
        /// MCP tool names available without a license. Serialized first, under "freeTools".
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::Microsoft.FSharp.Collections.FSharpList<string> freeTools;

        /// <summary>
        /// MCP resource names available without a license. Serialized under "freeResources".
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::Microsoft.FSharp.Collections.FSharpList<string> freeResources;

        /// <summary>
        /// One entry per gated feature. Each entry's own comparison, equality and hash are used
        /// when this record is compared, tested for equality or hashed.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseGatingEntry> gatedFeatures;

        /// <summary>
        /// JsonPropertyOrder 0 to 2 fixes the output order as freeTools, freeResources,
        /// gatedFeatures.
        /// </summary>
        [global::System.Text.Json.Serialization.JsonPropertyName("freeTools")]
        [global::System.Text.Json.Serialization.JsonPropertyOrder(0)]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        public global::Microsoft.FSharp.Collections.FSharpList<string> FreeTools
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => freeTools;
        }

        [global::System.Text.Json.Serialization.JsonPropertyName("freeResources")]
        [global::System.Text.Json.Serialization.JsonPropertyOrder(1)]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        public global::Microsoft.FSharp.Collections.FSharpList<string> FreeResources
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => freeResources;
        }

        [global::System.Text.Json.Serialization.JsonPropertyName("gatedFeatures")]
        [global::System.Text.Json.Serialization.JsonPropertyOrder(2)]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
        public global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseGatingEntry> GatedFeatures
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            get => gatedFeatures;
        }

        /// <summary>
        /// Keeps the three lists as passed, with no checks, so the caller decides their contents
        /// and order.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseInfo))]
        public McpLicenseInfo(global::Microsoft.FSharp.Collections.FSharpList<string> freeTools, global::Microsoft.FSharp.Collections.FSharpList<string> freeResources, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseGatingEntry> gatedFeatures)
        {
            this.freeTools = freeTools;
            this.freeResources = freeResources;
            this.gatedFeatures = gatedFeatures;
        }

        /// <summary>
        /// F# "%+A" formatting prints every field, including each nested entry in full.
        /// </summary>
        public override string ToString() => global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseInfo, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseInfo, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseInfo>("%+A")).Invoke(this);

        /// <summary>
        /// Lexicographic ordering over freeTools, freeResources, then gatedFeatures. The gated
        /// entries are compared one by one through the generic comparer, which uses each entry's
        /// own field ordering.
        /// </summary>
        public int CompareTo(global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseInfo obj)
        {
            bool flag = this != null;
            if (flag)
            {
                bool flag2 = obj != null;
                if (flag2)
                {
                    int num;
                    global::System.Collections.IComparer genericComparer = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                    global::Microsoft.FSharp.Collections.FSharpList<string> value = freeTools, value2 = obj.freeTools;
                    num = value.CompareTo(value2, genericComparer);
                    bool flag3 = num < 0;
                    if (flag3)
                    {
                        return num;
                    }
                    bool flag4 = num > 0;
                    if (flag4)
                    {
                        return num;
                    }
                    genericComparer = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                    value = freeResources;
                    value2 = obj.freeResources;
                    int num2 = value.CompareTo(value2, genericComparer);
                    bool flag5 = num2 < 0;
                    if (flag5)
                    {
                        return num2;
                    }
                    bool flag6 = num2 > 0;
                    if (flag6)
                    {
                        return num2;
                    }
                    genericComparer = global::Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                    global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseGatingEntry> value3 = gatedFeatures, value4 = obj.gatedFeatures;
                    // The gated-feature comparison is the final tiebreaker, and its result is
                    // returned unchanged.
                    return value3.CompareTo(value4, genericComparer);
                }
                return 1;
            }
            bool flag7 = obj != null;
            if (flag7)
            {
                return -1;
            }
            return 0;
        }

        public int CompareTo(object obj) => CompareTo((global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseInfo)obj);

        /// <summary>
        /// Same three-step ordering, but every list comparison uses the caller's comparer. An
        /// argument of another type throws at the cast.
        /// </summary>
        public int CompareTo(object obj, global::System.Collections.IComparer comp)
        {
            global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseInfo mcpLicenseInfo = (global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseInfo)obj;
            bool flag = this != null;
            if (flag)
            {
                bool flag2 = (global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseInfo)obj != null;
                if (flag2)
                {
                    int num;
                    global::Microsoft.FSharp.Collections.FSharpList<string> value = freeTools, value2 = mcpLicenseInfo.freeTools;
                    num = value.CompareTo(value2, comp);
                    bool flag3 = num < 0;
                    if (flag3)
                    {
                        return num;
                    }
                    bool flag4 = num > 0;
                    if (flag4)
                    {
                        return num;
                    }
                    value = freeResources;
                    value2 = mcpLicenseInfo.freeResources;
                    int num2 = value.CompareTo(value2, comp);
                    bool flag5 = num2 < 0;
                    if (flag5)
                    {
                        return num2;
                    }
                    bool flag6 = num2 > 0;
                    if (flag6)
                    {
                        return num2;
                    }
                    global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseGatingEntry> value3 = gatedFeatures, value4 = mcpLicenseInfo.gatedFeatures;
                    return value3.CompareTo(value4, comp);
                }
                return 1;
            }
            bool flag7 = (global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseInfo)obj != null;
            if (flag7)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Uses the same fold as McpLicenseGatingEntry, in reverse field order: gatedFeatures
        /// first, then freeResources, then freeTools. The gatedFeatures hash draws on each entry's
        /// structural hash under comp.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp)
        {
            bool flag = this != null;
            if (flag)
            {
                int num = 0;
                num = -1640531527 + (gatedFeatures.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + (freeResources.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                return -1640531527 + (freeTools.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            }
            return 0;
        }

        /// <summary>
        /// Delegates to the structural overload with F# generic equality.
        /// </summary>
        public sealed override int GetHashCode() => GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// All three lists must be equal under the supplied comparer. The check stops at the first
        /// list that differs.
        /// </summary>
        public bool Equals(global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseInfo obj, global::System.Collections.IEqualityComparer comp)
        {
            bool flag = this != null;
            if (flag)
            {
                bool flag2 = obj != null;
                if (flag2)
                {
                    global::Microsoft.FSharp.Collections.FSharpList<string> value = freeTools, value2 = obj.freeTools;
                    bool flag3 = value.Equals(value2, comp);
                    if (flag3)
                    {
                        value = freeResources;
                        value2 = obj.freeResources;
                        bool flag4 = value.Equals(value2, comp);
                        if (flag4)
                        {
                            global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseGatingEntry> value3 = gatedFeatures, value4 = obj.gatedFeatures;
                            return value3.Equals(value4, comp);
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
        /// Returns false for null and for objects that are not McpLicenseInfo.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) => (obj is global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseInfo && Equals((global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseInfo)obj, comp));

        /// <summary>
        /// The same three list checks using F# generic equality. The gated entries are then
        /// compared through their own Equals.
        /// </summary>
        public bool Equals(global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseInfo obj)
        {
            bool flag = this != null;
            if (flag)
            {
                bool flag2 = obj != null;
                if (flag2)
                {
                    bool flag3 = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Collections.FSharpList<string>>(freeTools, obj.freeTools);
                    if (flag3)
                    {
                        bool flag4 = global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Collections.FSharpList<string>>(freeResources, obj.freeResources);
                        if (flag4)
                        {
                            return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseGatingEntry>>(gatedFeatures, obj.gatedFeatures);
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
        /// Null and objects of other types give false. Otherwise the typed Equals decides.
        /// </summary>
        public sealed override bool Equals(object obj) => obj is global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseInfo && Equals((global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseInfo)obj);
    }
}
namespace Vallavan.Services.ModelContextProtocol.Tools
{
    /// Reports whether a license-gated MCP feature is enabled.
    [global::System.Serializable]
    [global::Microsoft.FSharp.Core.SealedAttribute]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    public sealed partial class McpLicenseProvider
    {
        /// <summary>
        /// Predicate that decides, per feature, whether it is enabled. It is set once in the
        /// constructor and never reassigned here.
        /// </summary>
        internal global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature, bool> isEnabled;

        /// <summary>
        /// Internal, so outside this assembly an instance is obtained through Live. Code inside the
        /// assembly can pass any predicate, for example one that returns true for every feature.
        /// </summary>
        internal McpLicenseProvider(global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature, bool> isEnabled)
        {
            this.isEnabled = isEnabled;
        }
        /// <summary>
        /// Forwards to the stored predicate on every call, with no caching here. The answer
        /// therefore reflects whatever that predicate reads at the time of the call.
        /// </summary>
        public bool IsEnabled(global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature feature) => isEnabled.Invoke(feature);

        /// <summary>
        /// Builds a ProfileFeatureFilter from the profile resolver and passes it to the constructor
        /// as the predicate. That filter must be an FSharpFunc from McpCalFeature to bool for this
        /// to compile. When and how often resolveProfile is called is up to that filter.
        /// </summary>
        public static global::Vallavan.Services.ModelContextProtocol.Tools.McpLicenseProvider Live(global::Microsoft.FSharp.Core.FSharpFunc<global::Microsoft.FSharp.Core.Unit, global::Vallavan.License.PrismApplicationProfile> resolveProfile) => new (new global::ReloadWorkspaceTasks.LicenseFeatureFilters.ProfileFeatureFilter(resolveProfile));

        /// <summary>
        /// Takes the profile and then the feature as two separate curried arguments. SourceCode
        /// (tag 1) is read from profile.SourceCodeFeature; every other tag, including
        /// FindReferences (tag 0), is read from profile.UsedByFeature. The result is true only when
        /// that field equals ApplicationFeature.Enabled.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationArgumentCounts(new int[]{ 1, 1 })]
        internal static bool enabledIn(global::Vallavan.License.PrismApplicationProfile profile, global::Vallavan.Services.ModelContextProtocol.Tools.McpCalFeature feature)
        {
            // The test is Tag != 1, not Tag == 0, so any tag other than 1 takes the UsedByFeature
            // branch.
            if (feature.Tag != 1)
            {
                global::Vallavan.License.ApplicationFeature usedByFeature, enabled;
                usedByFeature = profile.UsedByFeature;
                enabled = global::Vallavan.License.ApplicationFeature.Enabled;
                // Uses F# generic equality against ApplicationFeature.Enabled, so any other value
                // of UsedByFeature gives false.
                return usedByFeature.Equals(enabled, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
            }
            global::Vallavan.License.ApplicationFeature sourceCodeFeature, enabled2;
            sourceCodeFeature = profile.SourceCodeFeature;
            enabled2 = global::Vallavan.License.ApplicationFeature.Enabled;
            // SourceCode is enabled only when the profile's SourceCodeFeature equals
            // ApplicationFeature.Enabled.
            return sourceCodeFeature.Equals(enabled2, global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }
    }
}
