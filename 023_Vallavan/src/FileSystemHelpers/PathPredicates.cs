/*
 * Builds path-filter predicates as F# function objects and orders FilePathPattern values.
 * ComparePatterns compares two patterns of the same case field by field, and recurses through
 * CompareTo for Or. ResolveComparison turns an optional PathComparison into a concrete one. Each
 * FSharpFunc subclass tests one string path: by a constant result, a named segment before the last
 * one, an exact last name, or a regex or extension on the file name. EitherPredicate combines two
 * such predicates. Predicates that take an optional comparison resolve it on every call, so None
 * always means the CaseInsensitive default.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;

namespace FileSystemHelpers;

internal static class PathPredicates
{
    internal static int ComparePatterns(FilePathPattern @this, FilePathPattern obj, Unit unitVar)
    {
      switch (@this.Tag)
      {
        case 2:
          FilePathPattern.LastName fs = (FilePathPattern.LastName) @this;
          FilePathPattern.LastName obj1 = (FilePathPattern.LastName) obj;
          int num1;
          IComparer genericComparer = LanguagePrimitives.GenericComparer;
          // The name is compared ordinally first and decides the result whenever it differs. For
          // example, LastName("a", Some x) sorts before LastName("b", None) without the options
          // being looked at.
          int num2 = num1 = string.CompareOrdinal(fs.item1, obj1.item1);
          if (num1 < 0)
            return num2;
          if (num1 > 0)
            return num2;
          FSharpOption<PathComparison> fsharpOption1 = fs.item2;
          FSharpOption<PathComparison> fsharpOption2 = obj1.item2;
          IComparer genericComparer1 = LanguagePrimitives.GenericComparer;
          // Only equal names reach this point, where the options are ordered by F# generic
          // comparison.
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<PathComparison>>(genericComparer1, fsharpOption1, fsharpOption2);
        case 3:
          FilePathPattern.LastNamePattern namePattern = (FilePathPattern.LastNamePattern) @this;
          FilePathPattern.LastNamePattern obj2 = (FilePathPattern.LastNamePattern) obj;
          IComparer genericComparer2 = LanguagePrimitives.GenericComparer;
          int num3;
          int num4 = num3 = string.CompareOrdinal(namePattern.item1, obj2.item1);
          if (num3 < 0)
            return num4;
          if (num3 > 0)
            return num4;
          FSharpOption<PathComparison> fsharpOption3 = namePattern.item2;
          FSharpOption<PathComparison> fsharpOption4 = obj2.item2;
          IComparer genericComparer3 = LanguagePrimitives.GenericComparer;
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<PathComparison>>(genericComparer3, fsharpOption3, fsharpOption4);
        case 4:
          FilePathPattern.Extension extension = (FilePathPattern.Extension) @this;
          FilePathPattern.Extension obj3 = (FilePathPattern.Extension) obj;
          IComparer genericComparer4 = LanguagePrimitives.GenericComparer;
          // Extensions compare ordinally, so case matters here: "TXT" sorts before "txt".
          return string.CompareOrdinal(extension.item, obj3.item);
        case 5:
          FilePathPattern.ParentSegment parentSegment = (FilePathPattern.ParentSegment) @this;
          FilePathPattern.ParentSegment obj4 = (FilePathPattern.ParentSegment) obj;
          IComparer genericComparer5 = LanguagePrimitives.GenericComparer;
          int num5;
          int num6 = num5 = string.CompareOrdinal(parentSegment.item1, obj4.item1);
          if (num5 < 0)
            return num6;
          if (num5 > 0)
            return num6;
          FSharpOption<PathComparison> fsharpOption5 = parentSegment.item2;
          FSharpOption<PathComparison> fsharpOption6 = obj4.item2;
          IComparer genericComparer6 = LanguagePrimitives.GenericComparer;
          return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<FSharpOption<PathComparison>>(genericComparer6, fsharpOption5, fsharpOption6);
        case 6:
          FilePathPattern.Or or = (FilePathPattern.Or) @this;
          FilePathPattern.Or obj5 = (FilePathPattern.Or) obj;
          IComparer genericComparer7 = LanguagePrimitives.GenericComparer;
          FilePathPattern item1 = or.item1;
          FilePathPattern obj6 = obj5.item1;
          int num7;
          // The left branches decide the order. The right branches are compared only when the left
          // ones are equal, and CompareTo recurses through any nested Or patterns.
          int num8 = num7 = item1.CompareTo(obj6, genericComparer7);
          if (num7 < 0)
            return num8;
          if (num7 > 0)
            return num8;
          IComparer genericComparer8 = LanguagePrimitives.GenericComparer;
          FilePathPattern item2 = or.item2;
          FilePathPattern obj7 = obj5.item2;
          return item2.CompareTo(obj7, genericComparer8);
        default:
          return 0;
      }
    }

    /// <summary>
    /// None defaults to CaseInsensitive; Some returns its value unchanged.
    /// </summary>
    internal static PathComparison
        ResolveComparison(FSharpOption<PathComparison> comparisonOption)
    {
        PathComparison withDefault1;
        if (comparisonOption == null)
        {
            withDefault1 = PathComparison.CaseInsensitive;
        }
        else
        {
            withDefault1 = comparisonOption.Value;
        }

        return withDefault1;
    }


    [Serializable]
    internal sealed class AlwaysTrue : FSharpFunc<string, bool>
    {
        [DebuggerNonUserCode]
        internal AlwaysTrue()
        {
        }

        /// <summary>
        /// Ignores the path, even a null one, and always matches.
        /// </summary>
        public override bool Invoke(string _path)
        {
            return true;
        }

        internal static readonly AlwaysTrue Instance = new AlwaysTrue();
    }

    [Serializable]
    internal sealed class AcceptAll : FSharpFunc<string, bool>
    {
        [DebuggerNonUserCode]
        internal AcceptAll()
        {
        }

        public override bool Invoke(string _arg1)
        {
            return true;
        }

        internal static readonly AcceptAll Instance = new AcceptAll();
    }

    [Serializable]
    internal sealed class RejectAll : FSharpFunc<string, bool>
    {
        [DebuggerNonUserCode]
        internal RejectAll()
        {
        }

        /// <summary>
        /// Always false, whatever the path.
        /// </summary>
        public override bool Invoke(string _arg2)
        {
            return false;
        }

        internal static readonly RejectAll Instance = new RejectAll();
    }

    /// <summary>
    /// Used by SegmentInNonFinalPosition to test each split segment against the name with the given
    /// StringComparison.
    /// </summary>
    [Serializable]
    internal sealed class SegmentEquals(string segmentName, StringComparison strComp) : FSharpFunc<string, bool>
    {
        public string segmentName = segmentName;

        public StringComparison strComp = strComp;

        public override bool Invoke(string s)
        {
            return string.Equals(s, segmentName, strComp);
        }
    }

    [Serializable]
    internal sealed class SegmentInNonFinalPosition(string segmentName, FSharpOption<PathComparison> compOption)
        : FSharpFunc<string, bool>
    {
        public string segmentName = segmentName;

        public FSharpOption<PathComparison> compOption = compOption;

        public override bool Invoke(string path)
        {
            // Tag 1 selects InvariantCultureIgnoreCase and every other tag selects
            // InvariantCulture; LastNameEquals uses the same mapping.
            StringComparison strComp = ResolveComparison(compOption).Tag == 1 ? StringComparison.InvariantCultureIgnoreCase :
                StringComparison.InvariantCulture;
            // A substring search rejects paths that cannot contain the segment before the split is
            // done.
            if (path.IndexOf(segmentName, strComp) == -1)
                return false;

            string[] array = PathSyntax.PathSegments(path);
            FSharpOption<int> fsharpOption = ArrayModule.TryFindIndex(new SegmentEquals(segmentName, strComp),
                array);
            if (!(fsharpOption != null))
                return false;
            FSharpOption<int> fsharpOption2 = fsharpOption;
            // Only the first matching segment counts, and it must not be the last. With segments
            // [a, bin, x] and name "bin", index 1 < 2 gives true; with [a, bin], 1 < 1 gives
            // false.
            return fsharpOption2.Value < array.Length - 1;
        }
    }

    [Serializable]
    internal sealed class LastNameEquals(string lastName, FSharpOption<PathComparison> compOption) : FSharpFunc<string, bool>
    {
        public string lastName = lastName;

        public FSharpOption<PathComparison> compOption = compOption;

        public override bool Invoke(string path)
        {
            StringComparison comparisonType = ResolveComparison(compOption).Tag == 1 ? StringComparison.InvariantCultureIgnoreCase :
                StringComparison.InvariantCulture;
            // Compares the whole final path component. For "dir/Readme.md" against "README.MD",
            // the result is true only when tag 1 makes the comparison ignore case.
            return Path.GetFileName(path).AsSpan().Equals(lastName, comparisonType);
        }
    }

    [Serializable]
    internal sealed class FileNameMatches(System.Text.RegularExpressions.Regex regex) : FSharpFunc<string, bool>
    {
        public System.Text.RegularExpressions.Regex regex = regex;

        public override bool Invoke(string path)
        {
            // The regex sees only the file-name part of the path, so directory components never
            // take part in the match.
            return regex.IsMatch(Path.GetFileName(path.AsSpan()));
        }
    }

    [Serializable]
    internal sealed class HasExtension(string ext) : FSharpFunc<string, bool>
    {
        public string ext = ext;

        public override bool Invoke(string path)
        {
            // A missing leading dot is added, so "txt" and ".txt" behave the same. The suffix test
            // is ordinal and ignores case, so "dir/a.TXT" matches, and "a.tar.gz" matches "gz".
            return Path.GetFileName(path).AsSpan().EndsWith(
                ext.StartsWith(".") ? ext : "." + ext, StringComparison.OrdinalIgnoreCase);
        }
    }

    [Serializable]
    internal sealed class EitherPredicate(FSharpFunc<string, bool> lhs, FSharpFunc<string, bool> rhs) : FSharpFunc<string, bool>
    {
        public FSharpFunc<string, bool> lhs = lhs;

        public FSharpFunc<string, bool> rhs = rhs;

        public override bool Invoke(string path)
        {
            // Short-circuits: rhs runs only when lhs returns false.
            bool flag = lhs.Invoke(path);
            if (flag)
                return true;
            return rhs.Invoke(path);
        }
    }
}
