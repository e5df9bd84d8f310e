/*
 * Represents a path as an array of string steps with value semantics. The segment accessors hand
 * out copies of the array, and the / operators build new paths by concatenating step arrays.
 * Equality, hashing and ordering all delegate to F# structural comparison over the steps, so two
 * paths with the same steps in the same order are equal. The name and extension helpers read only
 * the last step.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using Microsoft.FSharp.Core;

namespace Vallavan.IO.FS;

/// <summary>
/// A path through an unspecified number of segments.
/// </summary>
[Serializable] public struct FileSystemPath : IEquatable<FileSystemPath>, IStructuralEquatable, IComparable<FileSystemPath>, IComparable, IStructuralComparable
{
    /// <summary>
    /// Backing array shared with internal callers through Steps without copying; equality and
    /// hashing read it directly, so changing it in place changes the path's identity.
    /// </summary>
    internal string[] steps;

    public FileSystemPath(string[] steps)
    {
        this.steps = steps;
    }

    internal string[] Steps => steps;

    /// <summary>
    /// Returns a fresh copy on every access, so Length, the indexer, Name and ToString each copy
    /// the whole array.
    /// </summary>
    public string[] Segments => steps.ToArray();

    public int Length => Segments.Length;

    public string this[int index] => Segments[index];

    public FileSystemPath Parent
    {
        get
        {
            // The returned path shares this path's steps array rather than a copy.
            if (Segments.Length < 2) return new FileSystemPath(Steps); // 0 or 1 steps are both the same _Root_ _Parent_ case.

            // The range copies all but the last step, so steps [a, b, c] give a parent of [a, b].
            return new FileSystemPath(Steps[..(Segments.Length - 1)]);        
        }
    }

    public string Name => Segments.Length == 0 ? "" : Segments[^1];

    public string Extension
    {
        get
        {
            var extension = Path.GetExtension(Name);

            // Drops the leading dot and lowercases, so a name "Report.TXT" gives "txt" and a name
            // with no extension gives an empty string.
            return extension.Length == 0 ? "" : extension.Substring(1).ToLower();
        }
    }

    public string NameSansExtension => Path.GetFileNameWithoutExtension(Name);

    public override string ToString()
    {
        // Steps are joined with no separator inserted, so [a, b] renders as "ab"; the fixed cases
        // up to six give the same text as the StringBuilder fallback.
        return Segments.Length switch
        {
            0 => "",
            1 => Segments[0],
            2 => $"{Segments[0]}{Segments[1]}",
            3 => $"{Segments[0]}{Segments[1]}{Segments[2]}",
            4 => $"{Segments[0]}{Segments[1]}{Segments[2]}{Segments[3]}",
            5 => $"{Segments[0]}{Segments[1]}{Segments[2]}{Segments[3]}{Segments[4]}",
            6 => $"{Segments[0]}{Segments[1]}{Segments[2]}{Segments[3]}{Segments[4]}{Segments[5]}",
            _ => Segments.Aggregate(new System.Text.StringBuilder(), (b, i) => b.Append(i)).ToString()
        };
    }

    /// <summary>
    /// Neither operand is changed; the result owns a new array holding left's steps followed by
    /// right's.
    /// </summary>
    public static FileSystemPath operator /(FileSystemPath left, FileSystemPath right) => new FileSystemPath([.. left.steps, .. right.steps]);

    public static FileSystemPath operator /(FileSystemPath left, string right) => new FileSystemPath([.. left.steps, right]);

    public int CompareTo(FileSystemPath obj)
    {
        return LanguagePrimitives.GenericComparison(steps, obj.steps);
    }

    public int CompareTo(object obj)
    {
        return CompareTo((FileSystemPath)obj);
    }

    public int CompareTo(object obj, IComparer comp)
    {
        var other = (FileSystemPath)obj;

        return LanguagePrimitives.GenericComparisonWithComparer(comp, steps, other.steps);
    }

    public int GetHashCode(IEqualityComparer comp)
    {
        // Adds a fixed constant to the structural hash of the steps, so paths with equal steps
        // hash equally.
        return -1640531527 + LanguagePrimitives.GenericHashWithComparer(comp, steps);
    }

    public override int GetHashCode()
    {
        return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    public bool Equals(FileSystemPath obj, IEqualityComparer comp)
    {
        return LanguagePrimitives.GenericEqualityWithComparer(comp, steps, obj.steps);
    }

    public bool Equals(object obj, IEqualityComparer comp)
    {
        return obj is FileSystemPath other && Equals(other, comp);
    }

    public bool Equals(FileSystemPath obj)
    {
        return LanguagePrimitives.GenericEqualityER(steps, obj.steps);
    }

    public override bool Equals(object obj)
    {
        return obj is FileSystemPath other && Equals(other);
    }
}
