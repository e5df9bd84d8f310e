using System;
using System.Collections.Specialized;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// The environment variables that are used by <i>Vallavan</i> code analysers.
/// </summary>
[CompilationMapping(SourceConstructFlags.SumType)]
public sealed class EnvironmentVar : IEquatable<EnvironmentVar>, System.Collections.IStructuralEquatable, IComparable<EnvironmentVar>, IComparable, System.Collections.IStructuralComparable
{
    internal readonly int _tag;

    /// <summary>
    /// One shared instance exists per tag, and equality and ordering rely only on the tag.
    /// </summary>
    internal static readonly EnvironmentVar _unique_PRISM_AL_CONTINUOUS_INTEGRATION = new EnvironmentVar(0);
    internal static readonly EnvironmentVar _unique_PRISM_AL_SEND_TELEMETRY = new EnvironmentVar(1);
    internal static readonly EnvironmentVar _unique_PRISM_AL_OPEN_TELEMETRY_CONSENT = new EnvironmentVar(2);
    internal static readonly EnvironmentVar _unique_PRISM_AL_DELETE_TEMP_GRAPH_FILES = new EnvironmentVar(3);

    internal EnvironmentVar(int tag)
    {
        _tag = tag;
    }

    /// <summary>
    /// Corresponds to the environment variable <c>PRISM_AL_CONTINUOUS_INTEGRATION</c>.
    /// <para>
    /// Indicates whether this environment is a continuous integration (CI) environment.
    /// In this case, interactive and platform-specific optimisations should be disabled.
    /// </para>
    /// <para>
    /// Defaults to <c>false</c>.
    /// </para>
    /// </summary>
    public static EnvironmentVar PRISM_AL_CONTINUOUS_INTEGRATION { [CompilationMapping(SourceConstructFlags.UnionCase, 0)] get => _unique_PRISM_AL_CONTINUOUS_INTEGRATION; }

    public bool IsPRISM_AL_CONTINUOUS_INTEGRATION => Tag == 0;

    /// <summary>
    /// Corresponds to the environment variable <c>PRISM_AL_SEND_TELEMETRY</c>.
    /// <para>
    /// Indicates whether to send any telemetry at all.
    /// </para>
    /// <para>
    /// Defaults to <c>true</c>.
    /// </para>
    /// </summary>
    public static EnvironmentVar PRISM_AL_SEND_TELEMETRY { [CompilationMapping(SourceConstructFlags.UnionCase, 1)] get => _unique_PRISM_AL_SEND_TELEMETRY; }

    public bool IsPRISM_AL_SEND_TELEMETRY => Tag == 1;

    /// <summary>
    /// Corresponds to the environment variable <c>PRISM_AL_OPEN_TELEMETRY_CONSENT</c>.
    /// <para>
    /// Indicates whether the user has consented to send basic telemetry.
    /// It this is <c>false</c>, no text will be printed to the program output.
    /// If this is <c>true</c>, the text "Basic telemetry is enabled." will be printed
    /// to the program output at an appropriate time.
    /// </para>
    /// <para>
    /// Defaults to <c>true</c>.
    /// </para>
    /// </summary>
    public static EnvironmentVar PRISM_AL_OPEN_TELEMETRY_CONSENT { [CompilationMapping(SourceConstructFlags.UnionCase, 2)] get => _unique_PRISM_AL_OPEN_TELEMETRY_CONSENT; }

    public bool IsPRISM_AL_OPEN_TELEMETRY_CONSENT => Tag == 2;

    /// <summary>
    /// Corresponds to the environment variable <c>PRISM_AL_DELETE_TEMP_GRAPH_FILES</c>.
    /// <para>
    /// Indicates whether temporary Dot files for graphs should be deleted.
    /// </para>
    /// <para>
    /// Defaults to <c>true</c>.
    /// </para>
    /// </summary>
    public static EnvironmentVar PRISM_AL_DELETE_TEMP_GRAPH_FILES { [CompilationMapping(SourceConstructFlags.UnionCase, 3)] get => _unique_PRISM_AL_DELETE_TEMP_GRAPH_FILES; }

    public bool IsPRISM_AL_DELETE_TEMP_GRAPH_FILES => Tag == 3;

    public int Tag => _tag;

    /// <summary>
    /// The value assumed when the environment variable is not set.
    /// </summary>
    public bool Default
    {
        get
        {
            // Only tag 0, the CI setting, defaults to false. A new tag that is not added here
            // defaults to false as well.
            switch (Tag)
            {
                case 1:
                case 2:
                case 3:
                    return true;
                default:
                    return false;
            }
        }
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<EnvironmentVar, string>>(
            new PrintfFormat<FSharpFunc<EnvironmentVar, string>, Unit, string, string, EnvironmentVar>("%+A")).Invoke(this);

    public int CompareTo(EnvironmentVar obj)
    {
        if (obj is null) return 1;
        // Subtraction is only safe because tags stay small (0 to 3). A null argument sorts before
        // every instance.
        return _tag - obj._tag;
    }

    /// <summary>
    /// An argument of another type throws InvalidCastException from the cast. A null argument casts
    /// to null and compares as 1.
    /// </summary>
    public int CompareTo(object? obj) => CompareTo((EnvironmentVar)obj!);

    public int CompareTo(object? obj, System.Collections.IComparer comp) => CompareTo((EnvironmentVar)obj!);

    /// <summary>
    /// The tag alone is the hash, so it agrees with Equals, which compares only tags. The comparer
    /// is ignored.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp) => _tag;

    /// <inheritdoc/>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(EnvironmentVar obj, System.Collections.IEqualityComparer comp)
    {
        if (obj is null) return false;
        return _tag == obj._tag;
    }

    public bool Equals(object? obj, System.Collections.IEqualityComparer comp)
    {
        if (obj is not EnvironmentVar other) return false;
        return Equals(other, comp);
    }

    public bool Equals(EnvironmentVar obj)
    {
        if (obj is null) return false;
        return _tag == obj._tag;
    }

    /// <inheritdoc/>
    public sealed override bool Equals(object? obj)
    {
        if (obj is not EnvironmentVar other) return false;
        return Equals(other);
    }
}

/// <summary>
/// Information about a single environment variable that was looked up.
/// </summary>
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class EnvironmentVarInfo<T> : IEquatable<EnvironmentVarInfo<T>>, System.Collections.IStructuralEquatable, IComparable<EnvironmentVarInfo<T>>, IComparable, System.Collections.IStructuralComparable
{
    internal EnvironmentVar envVariable;

    internal string? valueText;

    internal T typedValue;

    /// <summary>
    /// The environment variable for which this information is relevant.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public EnvironmentVar Variable => envVariable;

    /// <summary>
    /// The actual string value of the environment variable
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string? Value => valueText;

    /// <summary>
    /// The interpreted value of the environment variable
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public T InterpretedValue => typedValue;

    /// <summary>
    /// Create a new instance of <c>EnvironmentVarInfo</c>.
    /// </summary>
    public EnvironmentVarInfo(EnvironmentVar variable, string? value, T interpretedValue)
    {
        envVariable = variable;
        valueText = value;
        typedValue = interpretedValue;
    }

    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<EnvironmentVarInfo<T>, string>>(
            new PrintfFormat<FSharpFunc<EnvironmentVarInfo<T>, string>, Unit, string, string, EnvironmentVarInfo<T>>("%+A")).Invoke(this);

    public int CompareTo(EnvironmentVarInfo<T> obj)
    {
        if (obj is null) return 1;
        int variableOrder = Variable.CompareTo(obj.Variable);
        if (variableOrder != 0) return variableOrder;
        // Ordinal comparison places an unset (null) raw value before any set one.
        int valueOrder = string.CompareOrdinal(Value, obj.Value);
        if (valueOrder != 0) return valueOrder;
        // Ties on variable and raw text are broken by the interpreted value through the generic
        // comparer.
        return LanguagePrimitives.GenericComparer.Compare(InterpretedValue, obj.InterpretedValue);
    }

    public int CompareTo(object? obj) => CompareTo((EnvironmentVarInfo<T>)obj!);

    public int CompareTo(object? obj, System.Collections.IComparer comp)
    {
        var other = (EnvironmentVarInfo<T>)obj!;
        if (other is null) return 1;
        int variableOrder = Variable.CompareTo(other.Variable);
        if (variableOrder != 0) return variableOrder;
        int valueOrder = string.CompareOrdinal(Value, other.Value);
        if (valueOrder != 0) return valueOrder;
        return comp.Compare(InterpretedValue, other.InterpretedValue);
    }

    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
        int hash = 0;
        // The fields are folded in the order interpreted value, raw text, then variable. Each step
        // mixes the running hash with shifts of itself.
        hash = -1640531527 + (comp.GetHashCode(InterpretedValue!) + ((hash << 6) + (hash >> 2)));
        // string.GetHashCode is randomised per process on .NET, so these hashes must not be
        // persisted or compared across runs.
        int valueHash = Value != null ? Value.GetHashCode() : 0;
        hash = -1640531527 + (valueHash + ((hash << 6) + (hash >> 2)));
        return -1640531527 + (Variable.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
    }

    /// <inheritdoc/>
    public sealed override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public bool Equals(EnvironmentVarInfo<T> obj, System.Collections.IEqualityComparer comp)
    {
        if (obj is null) return false;
        if (Variable.Equals(obj.Variable, comp))
        {
            // Raw text is compared ordinally and case-sensitively. "TRUE" and "true" therefore
            // make unequal infos even though both interpret as true.
            if (string.Equals(Value, obj.Value))
            {
                return comp.Equals(InterpretedValue, obj.InterpretedValue);
            }
        }
        return false;
    }

    public bool Equals(object? obj, System.Collections.IEqualityComparer comp)
    {
        if (obj is not EnvironmentVarInfo<T> other) return false;
        return Equals(other, comp);
    }

    public bool Equals(EnvironmentVarInfo<T> obj)
    {
        if (obj is null) return false;
        if (Variable.Equals(obj.Variable))
        {
            if (string.Equals(Value, obj.Value))
            {
                // The ER comparer treats NaN as equal to NaN when T is a floating-point type,
                // unlike the comparer-taking overload, which defers to comp.
                return LanguagePrimitives.GenericEqualityERComparer.Equals(InterpretedValue, obj.InterpretedValue);
            }
        }
        return false;
    }

    /// <inheritdoc/>
    public sealed override bool Equals(object? obj)
    {
        if (obj is not EnvironmentVarInfo<T> other) return false;
        return Equals(other);
    }
}

/// <summary>
/// Operations that look up the values of a standard set of <i>Vallavan</i> environment variables.
/// </summary>
public static class EnvironmentVariables
{
    /// <summary>
    /// Gets an environment variable by name.
    /// </summary>
    internal static string? GetVariable<TVar>(TVar var) => Environment.GetEnvironmentVariable($"{var}");

    internal static FSharpValueOption<bool> getBool<TVar>(TVar var) => toBool(GetVariable(var));

    /// <summary>
    /// Whether this environment is a continuous integration (CI) environment.
    /// In this case, interactive and platform-specific optimisations should be disabled.
    /// </summary>
    public static bool ContinuousIntegration
    {
        get
        {
            var getTemp = getBool(EnvironmentVar.PRISM_AL_CONTINUOUS_INTEGRATION);
            // Returns a literal false rather than Default. This matches Default for tag 0, so
            // changing that default in Default alone would not reach this property.
            if (!getTemp.IsSome) return false;
            var temp = getTemp.Value;
            return temp;
        }
    }

    /// <summary>
    /// Whether <i>Vallavan</i> should send any telemetry at all.
    /// </summary>
    public static bool SendTelemetry
    {
        get
        {
            var getTemp = getBool(EnvironmentVar.PRISM_AL_SEND_TELEMETRY);
            bool magicTemp = EnvironmentVar.PRISM_AL_SEND_TELEMETRY.Default;
            // An unset or unparsable value yields the variable's Default, which is true for this
            // setting.
            if (!getTemp.IsSome) return magicTemp;
            var temp = getTemp.Value;
            return temp;
        }
    }

    /// <summary>
    /// Whether the user has consented to send basic telemetry.
    /// </summary>
    public static bool OpenTelemetryConsent
    {
        get
        {
            var getTemp = getBool(EnvironmentVar.PRISM_AL_OPEN_TELEMETRY_CONSENT);
            bool magicTemp = EnvironmentVar.PRISM_AL_OPEN_TELEMETRY_CONSENT.Default;
            if (!getTemp.IsSome) return magicTemp;
            var temp = getTemp.Value;
            return temp;
        }
    }

    /// <summary>
    /// Whether <i>Vallavan</i> should delete temporary graph files after processing them.
    /// </summary>
    public static bool DeleteTempGraphServerFiles
    {
        get
        {
            var getTemp = getBool(EnvironmentVar.PRISM_AL_DELETE_TEMP_GRAPH_FILES);
            bool magicTemp = EnvironmentVar.PRISM_AL_DELETE_TEMP_GRAPH_FILES.Default;
            if (!getTemp.IsSome) return magicTemp;
            var temp = getTemp.Value;
            return temp;
        }
    }

    /// <summary>
    /// The culture name (such as <c>en-US</c>) the user interface should use instead of the
    /// system culture, from <c>PRISM_AL_CULTURE</c>. Unset or blank gives ValueNone.
    /// </summary>
    public static FSharpValueOption<string> CultureOverride
    {
        get
        {
            var value = Environment.GetEnvironmentVariable("PRISM_AL_CULTURE");
            if (string.IsNullOrWhiteSpace(value)) return FSharpValueOption<string>.ValueNone;
            return FSharpValueOption<string>.NewValueSome(value.Trim());
        }
    }

    /// <summary>
    /// Adjust an environment for a non-interactive run of <i>Vallavan</i>.
    /// </summary>
    public static void SetNonInteractiveEnvironment(StringDictionary env)
    {
        env[nameof(EnvironmentVar.PRISM_AL_OPEN_TELEMETRY_CONSENT)] = "false";
        env[nameof(EnvironmentVar.PRISM_AL_SEND_TELEMETRY)] = "false";
    }

    /// <summary>
    /// Unset gives ValueNone. "0" and "1" are checked before bool.TryParse, which only accepts
    /// "true" or "false" in any letter case. Any other text, such as "yes", also gives ValueNone,
    /// so callers fall back to the default exactly as if the variable were unset.
    /// </summary>
    internal static FSharpValueOption<bool> toBool(string? str)
    {
        if (str is null) return FSharpValueOption<bool>.ValueNone;
        else if (string.Equals(str, "0", StringComparison.OrdinalIgnoreCase))
            return FSharpValueOption<bool>.NewValueSome(false);
        else if (string.Equals(str, "1", StringComparison.OrdinalIgnoreCase))
            return FSharpValueOption<bool>.NewValueSome(true);
        bool returned = false;
        if (bool.TryParse(str, out returned)) return FSharpValueOption<bool>.NewValueSome(returned);
        else return FSharpValueOption<bool>.ValueNone;
    }

    /// <summary>
    /// Look up the value of an environment variable. Return the variable's default value
    /// if the environment variable is not set.
    /// </summary>
    public static bool Lookup(EnvironmentVar var)
    {
        if (var.IsPRISM_AL_SEND_TELEMETRY)
            return SendTelemetry;
        if (var.IsPRISM_AL_OPEN_TELEMETRY_CONSENT)
            return OpenTelemetryConsent;
        if (var.IsPRISM_AL_DELETE_TEMP_GRAPH_FILES)
            return DeleteTempGraphServerFiles;
        return ContinuousIntegration;
    }
}
