using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.FSharp.Core;

namespace Vallavan.Basis;

/// <summary>
/// Reflection over union types: their payload-free cases and the attributes put on a case.
/// </summary>
[CompilationMapping(SourceConstructFlags.Module)]
public static class Reflection
{
    /// <summary>
    /// The static members of a union type that stand for a case, with the case number.
    /// </summary>
    internal static IEnumerable<(int Case, MemberInfo Member, MethodInfo Getter)> CaseMembers(Type unionType)
    {
        const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static;
        foreach (var property in unionType.GetProperties(flags))
        {
            var getter = property.GetGetMethod(true);
            var mapping = property.GetCustomAttribute<CompilationMappingAttribute>() ?? getter?.GetCustomAttribute<CompilationMappingAttribute>();
            if (mapping != null && (mapping.SourceConstructFlags & SourceConstructFlags.KindMask) == SourceConstructFlags.UnionCase)
                yield return (mapping.SequenceNumber, property, getter);
        }

        foreach (var method in unionType.GetMethods(flags))
        {
            var mapping = method.GetCustomAttribute<CompilationMappingAttribute>();
            if (mapping != null && (mapping.SourceConstructFlags & SourceConstructFlags.KindMask) == SourceConstructFlags.UnionCase)
                yield return (mapping.SequenceNumber, method, method);
        }
    }

    internal static int TagOf<T>(T value) =>
        (int)(typeof(T).GetProperty("Tag", BindingFlags.Public | BindingFlags.Instance)?.GetValue(value)
              ?? throw new ArgumentException($"{typeof(T).Name} is not a union type"));

    /// <summary>
    /// The attribute TAttribute put on the case of value, if any.
    /// </summary>
    public static FSharpOption<TAttribute> TryGetUnionCaseAttribute<T, TAttribute>(T value) where TAttribute : Attribute
    {
        if (value is null)
            return FSharpOption<TAttribute>.None;
        var tag = TagOf(value);
        foreach (var (caseNumber, member, getter) in CaseMembers(typeof(T)))
        {
            if (caseNumber != tag)
                continue;
            var attribute = member.GetCustomAttribute<TAttribute>() ?? getter?.GetCustomAttribute<TAttribute>();
            if (attribute != null)
                return FSharpOption<TAttribute>.Some(attribute);
        }

        return FSharpOption<TAttribute>.None;
    }

    /// <summary>
    /// Every payload-free case of the union T, in case order.
    /// </summary>
    public static T[] GetAllUnionCases<T>() =>
        CaseMembers(typeof(T))
            .Where(c => c.Member is PropertyInfo p && typeof(T).IsAssignableFrom(p.PropertyType))
            .GroupBy(c => c.Case)
            .OrderBy(g => g.Key)
            .Select(g => (T)((PropertyInfo)g.First().Member).GetValue(null))
            .ToArray();
}
