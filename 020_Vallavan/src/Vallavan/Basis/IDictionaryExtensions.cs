/*
 * Lookup and insert helpers over dictionaries that turn TryGetValue's bool-plus-out result into F#
 * options or value options, so callers can match instead of checking flags. The inserts only
 * change the dictionary when the key is absent, and generator functions run only in that case. A
 * two-level lookup walks a dictionary of dictionaries and yields a value only when both keys are
 * present.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;

namespace Vallavan.Basis;

[global::Microsoft.FSharp.Core.AutoOpen(), global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
public static class IDictionaryExtensions
{
    /// <summary>
    /// A present key gives Some value, even if the stored value is itself null or default. A
    /// missing key gives None, which F# represents as null.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static FSharpOption<TValue> TryFindReadOnly<Key, TValue>(IReadOnlyDictionary<Key, TValue> @this, Key key)
    {
        TValue value = default(TValue);

        if (@this.TryGetValue(key, out value))
        {
            return FSharpOption<TValue>.Some(value);
        }
        return (FSharpOption<TValue>)null;
    }

    /// <summary>
    /// Same lookup as TryFindReadOnly, but it returns a struct value option, so a miss allocates
    /// nothing.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static FSharpValueOption<TValue> TryFindReadOnlyValue<Key, TValue>(IReadOnlyDictionary<Key, TValue> @this, Key key)
    {
        TValue value = default(TValue);

        if (@this.TryGetValue(key, out value))
        {
            return FSharpValueOption<TValue>.NewValueSome(value);
        }
        return FSharpValueOption<TValue>.ValueNone;
    }

    /// <summary>
    /// Same as TryFindReadOnly, but for a mutable IDictionary.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static FSharpOption<TValue> TryFindOption<Key, TValue>(IDictionary<Key, TValue> @this, Key key)
    {
        TValue value = default(TValue);

        if (@this.TryGetValue(key, out value))
        {
            return FSharpOption<TValue>.Some(value);
        }
        return (FSharpOption<TValue>)null;
    }

    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static FSharpValueOption<TValue> TryFindValueOption<Key, TValue>(IDictionary<Key, TValue> @this, Key key)
    {
        TValue value = default(TValue);

        if (@this.TryGetValue(key, out value))
        {
            return FSharpValueOption<TValue>.NewValueSome(value);
        }
        return FSharpValueOption<TValue>.ValueNone;
    }

    /// <summary>
    /// If the key is already present, it returns false and leaves the existing value untouched.
    /// Otherwise it sets the value through the indexer and returns true.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 2 })]
    public static bool TryAdd<Key, TValue>(IDictionary<Key, TValue> @this, Key key, TValue value)
    {
        if (@this.ContainsKey(key))
        {
        }
        else
        {
            @this[key] = value;
            return true;
        }
        return false;
    }

    /// <summary>
    /// The generator runs only when the key is absent, so a costly value is built only when it will
    /// be inserted. If the generator throws, nothing is stored.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 2 })]
    public static bool TryAddWith<Key, TValue>(IDictionary<Key, TValue> @this, Key key, [InlineIfLambda] FSharpFunc<Unit, TValue> generator)
    {
        if (@this.ContainsKey(key))
        {
        }
        else
        {
            @this[key] = generator.Invoke(null);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the stored value when the key is found. Otherwise it invokes valueGenerator once,
    /// stores the result under key and returns that same result. A second call with the same key
    /// finds the stored value and skips the generator.
    /// </summary>
    [CompilationArgumentCounts(new int[] { 1, 2 })]
    public static TValue GetOrAdd<Key, TValue>(IDictionary<Key, TValue> @this, Key key, [InlineIfLambda] FSharpFunc<Unit, TValue> valueGenerator)
    {
        FSharpOption<TValue> a;
        TValue value = default(TValue);

        if (@this.TryGetValue(key, out value) ? true : false)
        {
            a = FSharpOption<TValue>.Some(value);
        }
        else
        {
            a = (FSharpOption<TValue>)null;
        }
        // A null option here means the key was missing.
        if (a == null)
        {
            value = ((FSharpFunc<Unit, TValue>)valueGenerator).Invoke(null);
            @this[key] = value;
            return value;
        }
        else
        {
            FSharpOption<TValue> c_v = a;
            value = c_v.Value;
            return value;
        }
    }

    [CompilationArgumentCounts(new int[] { 1, 1 })]
    public static FSharpOption<TValue> TryFindDictionary<Key, TValue>(Dictionary<Key, TValue> @this, Key key)
    {
        // Viewing the Dictionary through IDictionary uses the interface's TryGetValue, so the
        // result matches TryFindOption.
        IDictionary<Key, TValue> dict = @this;
        TValue value = default(TValue);

        if (dict.TryGetValue(key, out value))
        {
            return FSharpOption<TValue>.Some(value);
        }
        return (FSharpOption<TValue>)null;
    }

    /// <summary>
    /// Looks up k1 in the outer dictionary, then k2 in the inner dictionary it maps to. For
    /// example, with outer {a: {x: 1}}, (a, x) gives ValueSome 1, while (a, y) or (b, x) gives
    /// ValueNone.
    /// </summary>
    public static FSharpValueOption<TValue> GetValue<Key1, Key2, TValue>(IReadOnlyDictionary<Key1, IReadOnlyDictionary<Key2, TValue>> dict, Key1 k1, Key2 k2)
    {
        FSharpValueOption<IReadOnlyDictionary<Key2, TValue>> option;
        IReadOnlyDictionary<Key2, TValue> dict2 = default(IReadOnlyDictionary<Key2, TValue>);

        FSharpValueOption<IReadOnlyDictionary<Key2, TValue>> _e1 = dict.TryGetValue(k1, out dict2) ? (FSharpValueOption<IReadOnlyDictionary<Key2, TValue>>)FSharpValueOption<IReadOnlyDictionary<Key2, TValue>>.NewValueSome(dict2) : FSharpValueOption<IReadOnlyDictionary<Key2, TValue>>.ValueNone;

        option = _e1;
        if (option.IsValueSome)
        {
        }
        else
        {
            // When the outer key is missing, the inner lookup is never attempted.
            return FSharpValueOption<TValue>.ValueNone;
        }
        dict2 = option.Value;
        TValue value = default(TValue);

        if (dict2.TryGetValue(k2, out value) ? true : false)
        {
            return FSharpValueOption<TValue>.NewValueSome(value);
        }
        return FSharpValueOption<TValue>.ValueNone;
    }

    [Serializable, CompilationMapping(SourceConstructFlags.Closure), StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName]
    internal static class ValueSelector<Key, TValue>
    {
        /// <summary>
        /// Projects a key-value pair to its value.
        /// </summary>
        internal static TValue Invoke(KeyValuePair<Key, TValue> _arg1)
        {
            return _arg1.Value;
        }
    }

    [Serializable, CompilationMapping(SourceConstructFlags.Closure), StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), SpecialName]
    internal static class KeySelector<Key, TValue>
    {
        /// <summary>
        /// Projects a key-value pair to its key.
        /// </summary>
        internal static Key Invoke(KeyValuePair<Key, TValue> _arg2)
        {
            return _arg2.Key;
        }
    }
}
