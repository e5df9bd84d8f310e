/*
 * Computes field-level differences between two JSON values and records each one as a FieldChange
 * with a path such as user.tags[1]. diffElement walks both JsonElement trees together, matching
 * object properties by name in ordinal sorted order and array elements by index. It appends each
 * difference to a list that the caller supplies and owns, while joinPath and indexedPath build the
 * paths and renderScalar turns values into stored text. diffRecordChange is the public entry for a
 * StreamDiff.RecordChange; it returns field changes only for a changed record, handing that
 * record's before and after JSON texts to diffRecords. FieldChange is a closed three-case union
 * whose ordering, equality and hashing go through static helpers that compare the case first and
 * then each string field ordinally.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.Json;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Services.Dump.Canonical.Diff
{
  [CompilationMapping(SourceConstructFlags.Module)]
  public static partial class FieldDiff
  {
    /// <summary>
    /// Turns a JSON value into the text stored in a FieldChange. A string value comes back unquoted
    /// through GetString, while every other kind comes back as its raw JSON text; that includes
    /// numbers, true, false, null and whole objects or arrays. For example, "abc" renders as abc,
    /// 42 as 42 and {"a":1} as {"a":1}. An object or array that is added or removed is therefore
    /// reported as one entry holding its full JSON.
    /// </summary>
    internal static string renderScalar(JsonElement el)
    {
      // Subtracting String from the kind maps exactly the String kind to 0, so case 0 is the
      // string branch and default takes every other kind.
      switch (el.ValueKind - JsonValueKind.String)
      {
        case 0:
          return el.GetString();
        default:
          // Raw text keeps the source spelling, so a number written 1.0 is rendered as 1.0, not 1.
          return el.GetRawText();
      }
    }

    /// <summary>
    /// Builds a dotted property path. A null or empty parent means the property sits at the root,
    /// so the child name is returned alone: ("", "id") gives id, while ("user", "id") gives
    /// user.id.
    /// </summary>
    internal static string joinPath(string parent, string child)
    {
      if (!string.IsNullOrEmpty(parent))
        return parent + "." + child;
      return child;
    }

    /// <summary>
    /// Builds an array element path, for example items[3] from ("items", 3). Unlike joinPath it
    /// does not special-case an empty parent, so an element of a root array gets the path [0], and
    /// a property inside it then becomes [0].name through joinPath.
    /// </summary>
    internal static string indexedPath(string parent, int i)
    {
      // The F# printf format "%s[%d]" becomes a curried function that takes the parent string and
      // then the index; it is built anew on every call.
      FSharpFunc<string, FSharpFunc<int, string>> format =
        PrintfModule.PrintFormatToStringThen<FSharpFunc<string, FSharpFunc<int, string>>>(
          new PrintfFormat<FSharpFunc<string, FSharpFunc<int, string>>, Unit, string, string, Tuple<string, int>>(
            "%s[%d]"));
      // InvokeFast supplies both arguments. The wrapper closure first receives parent and returns
      // an IndexedPathClosure, which is then invoked with i and forwards to the formatter,
      // yielding the finished path.
      return FSharpFunc<string, int>.InvokeFast<string>(new FieldDiff.JoinPathPartialClosure(format), parent, i);
    }

    /// <summary>
    /// Recursively compares two JSON values found at the same path and appends one FieldChange to
    /// sink per difference. It returns nothing and never clears sink, so the caller sees the
    /// changes in traversal order. Paired objects recurse by property name and paired arrays by
    /// index. Any other pairing, including mismatched kinds such as an object against a number, is
    /// compared as raw JSON text.
    /// </summary>
    internal static void diffElement(string path, JsonElement before, JsonElement after,
      List<FieldDiff.FieldChange> sink)
    {
      var strict = before.ValueKind;
      var strict2 = after.ValueKind;
      // Both sides must be objects to take this branch; an object paired with an array or a scalar
      // falls through to the raw-text comparison at the end.
      if (strict == JsonValueKind.Object && strict2 == JsonValueKind.Object)
      {
        // Properties are copied into a dictionary keyed by ordinal name. If a JSON object repeats
        // a name, the later value overwrites the earlier one, so only the last duplicate is
        // compared.
        Dictionary<string, JsonElement> dictionary = new Dictionary<string, JsonElement>(StringComparer.Ordinal);
        using (JsonElement.ObjectEnumerator enumerator = before.EnumerateObject())
        {
          for (; enumerator.MoveNext(); )
          {
            JsonProperty current = enumerator.Current;
            dictionary[current.Name] = current.Value;
          }
        }

        Dictionary<string, JsonElement> dictionary2 = new Dictionary<string, JsonElement>(StringComparer.Ordinal);
        using (JsonElement.ObjectEnumerator enumerator = after.EnumerateObject())
        {
          for (; enumerator.MoveNext(); )
          {
            JsonProperty current = enumerator.Current;
            dictionary2[current.Name] = current.Value;
          }
        }

        // The union of both key sets, sorted ordinally, fixes the output order. Changes under one
        // object appear in ordinal key order whatever the property order in either document, so
        // reordering properties alone produces no change.
        SortedSet<string> sortedSet = new SortedSet<string>(StringComparer.Ordinal);
        using (Dictionary<string, JsonElement>.KeyCollection.Enumerator enumerator =
               dictionary.Keys.GetEnumerator())
        {
          for (; enumerator.MoveNext(); )
          {
            string current = enumerator.Current;
            sortedSet.Add(current);
          }
        }

        using (Dictionary<string, JsonElement>.KeyCollection.Enumerator enumerator =
               dictionary2.Keys.GetEnumerator())
        {
          for (; enumerator.MoveNext(); )
          {
            string current = enumerator.Current;
            sortedSet.Add(current);
          }
        }

        using (SortedSet<string>.Enumerator enumerator = sortedSet.GetEnumerator())
        {
          for (; enumerator.MoveNext(); )
          {
            string current = enumerator.Current;
            // Each key extends the current path; for example, key name under path user becomes
            // user.name.
            string text = joinPath(path, current);
            // Each lookup is wrapped as a value option so that presence on each side can be tested
            // by Tag: ValueNone has Tag 0 and ValueSome has Tag 1.
            FSharpValueOption<JsonElement> fSharpValueOption = dictionary.TryGetValue(current, out JsonElement item)
              ? FSharpValueOption<JsonElement>.NewValueSome(item)
              : FSharpValueOption<JsonElement>.ValueNone;
            FSharpValueOption<JsonElement> fSharpValueOption2 = dictionary2.TryGetValue(current, out item)
              ? FSharpValueOption<JsonElement>.NewValueSome(item)
              : FSharpValueOption<JsonElement>.ValueNone;
            FSharpValueOption<JsonElement> fSharpValueOption3 = fSharpValueOption;
            // Here the key is absent before. Every key came from one of the two dictionaries, so
            // after is then present, and the key is reported as added with its rendered value.
            if (fSharpValueOption3.Tag != 1)
            {
              FSharpValueOption<JsonElement> fSharpValueOption4 = fSharpValueOption2;
              if (fSharpValueOption4.Tag != 0)
              {
                item = fSharpValueOption4.Item;
                sink.Add(FieldDiff.FieldChange.NewFieldAdded(text, renderScalar(item)));
              }
            }
            else if (fSharpValueOption2.Tag != 1)
            {
              // Present before and absent after: reported as removed, keeping the old rendered
              // value.
              item = fSharpValueOption3.Item;
              sink.Add(FieldDiff.FieldChange.NewFieldRemoved(text, renderScalar(item)));
            }
            else
            {
              // Present on both sides: recurse with the extended path, so equal values add nothing
              // and nested differences are reported at their deepest path.
              diffElement(text, fSharpValueOption3.Item, fSharpValueOption2.Item, sink);
            }
          }
        }

        // The object case is complete here; returning keeps the raw-text comparison below from
        // also reporting the whole object as a value change.
        return;
      }

      // Arrays are compared by position, not by matching contents. Inserting one element at the
      // front can therefore show up as value changes at the shifted indices plus one added element
      // at the end.
      if (strict == JsonValueKind.Array && strict2 == JsonValueKind.Array)
      {
        JsonElement.ArrayEnumerator arrayEnumerator = before.EnumerateArray();
        // Both arrays are materialised so that their lengths and elements can be indexed directly.
        JsonElement[] array = SeqModule.ToArray(arrayEnumerator);
        arrayEnumerator = after.EnumerateArray();
        JsonElement[] array2 = SeqModule.ToArray(arrayEnumerator);
        int length;
        int num4 = array.Length;
        int num3 = array2.Length;
        int num5;
        // length becomes the shorter of the two counts; only indices below it exist on both sides.
        if (num4 < num3)
        {
          num5 = num4;
        }
        else
        {
          num5 = num3;
        }

        length = num5;
        num3 = 0;
        num4 = length - 1;
        // When the shared range is empty (length 0), num4 is -1 and the loop is skipped entirely.
        if (num4 >= num3)
        {
          do
          {
            // Each shared index recurses with a path such as items[2], so differences inside an
            // element are reported at nested paths.
            diffElement(indexedPath(path, num3), array[num3], array2[num3], sink);
            ++num3;
          } while (num3 != num4 + 1);
        }

        // Elements past the shared length exist only in after and are each reported as added.
        // Example: before [1,2,3] and after [1,5] give length 2. Index 1 yields a value change
        // from 2 to 5, this loop adds nothing, and the next loop reports path[2] as removed with
        // value 3.
        num4 = length;
        while (num4 < array2.Length)
        {
          sink.Add(FieldDiff.FieldChange.NewFieldAdded(indexedPath(path, num4), renderScalar(array2[num4])));
          ++num4;
        }

        // Elements past the shared length exist only in before and are each reported as removed.
        // At most one of this loop and the previous one runs, because both start at the shorter
        // length.
        num4 = length;
        while (num4 < array.Length)
        {
          sink.Add(FieldDiff.FieldChange.NewFieldRemoved(indexedPath(path, num4), renderScalar(array[num4])));
          ++num4;
        }

        return;
      }

      // Scalars, and pairs whose kinds differ, are compared by their raw JSON text using ordinal
      // equality. Values that are numerically equal but written differently, such as 1 and 1.0,
      // therefore count as changed, as do the string "42" and the number 42.
      string rawText = before.GetRawText();
      string rawText2 = after.GetRawText();
      if (!string.Equals(rawText, rawText2))
      {
        // Both rendered sides are kept. A change from the string "42" to the number 42 is recorded
        // with 42 on both sides, because renderScalar drops the quotes.
        sink.Add(FieldDiff.FieldChange.NewFieldValueChanged(path, renderScalar(before), renderScalar(after)));
      }
    }

    /// <summary>
    /// Maps a StreamDiff.RecordChange to its field-level changes. Added and removed records give an
    /// empty array, so field detail exists only for a record present in both streams. For that
    /// case, the stored before and after JSON texts go to diffRecords and its result is returned.
    /// </summary>
    public static FieldDiff.FieldChange[] diffRecordChange(StreamDiff.RecordChange change)
    {
      StreamDiff.RecordChange strict = change;
      if (!(strict is StreamDiff.RecordChange.RecordAdded))
      {
        if (!(strict is StreamDiff.RecordChange.RecordRemoved))
        {
          // The remaining case is taken as RecordChanged, whose fields hold the record's JSON text
          // on each side.
          StreamDiff.RecordChange.RecordChanged recordChanged = (StreamDiff.RecordChange.RecordChanged)change;
          string text = recordChanged._beforeJson;
          string item = recordChanged._afterJson;
          return diffRecords(text, item);
        }

        return Array.Empty<FieldDiff.FieldChange>();
      }

      return Array.Empty<FieldDiff.FieldChange>();
    }

    /// <summary>
    /// Orders two changes of the same case field by field with ordinal string comparison: path
    /// first, then before, then after wherever the case has them. Callers make sure both tags match
    /// first, because the casts of obj assume the same case as self. Example: two FieldAdded values
    /// with paths a.b and a.c compare negative at the path step alone.
    /// </summary>
    internal static int CompareStructural(FieldDiff.FieldChange self, FieldDiff.FieldChange obj, Unit unitVar)
    {
      var strict = self;
      FieldDiff.FieldChange.FieldAdded fieldAdded;
      FieldDiff.FieldChange.FieldRemoved fieldRemoved;
      FieldDiff.FieldChange.FieldValueChanged fieldValueChanged;
      if (!(strict is FieldDiff.FieldChange.FieldAdded))
      {
        if (!(strict is FieldDiff.FieldChange.FieldRemoved))
        {
          fieldValueChanged = (FieldDiff.FieldChange.FieldValueChanged)self;
          FieldDiff.FieldChange.FieldValueChanged fieldValueChanged2 =
            (FieldDiff.FieldChange.FieldValueChanged)obj;
          // Ordinal comparison orders by UTF-16 code unit, so uppercase names sort before
          // lowercase ones, the result does not depend on culture, and a null string sorts before
          // any non-null one.
          int num2 = string.CompareOrdinal(fieldValueChanged._path, fieldValueChanged2._path);
          if (num2 == 0)
          {
            int num = string.CompareOrdinal(fieldValueChanged._before, fieldValueChanged2._before);
            if (num == 0)
            {
              return string.CompareOrdinal(fieldValueChanged._after, fieldValueChanged2._after);
            }

            return num;
          }

          return num2;
        }

        fieldRemoved = (FieldDiff.FieldChange.FieldRemoved)self;
        FieldDiff.FieldChange.FieldRemoved fieldRemoved2 = (FieldDiff.FieldChange.FieldRemoved)obj;
        int num3 = string.CompareOrdinal(fieldRemoved._path, fieldRemoved2._path);
        if (num3 == 0)
        {
          return string.CompareOrdinal(fieldRemoved._before, fieldRemoved2._before);
        }

        return num3;
      }

      fieldAdded = (FieldDiff.FieldChange.FieldAdded)self;
      FieldDiff.FieldChange.FieldAdded fieldAdded2 = (FieldDiff.FieldChange.FieldAdded)obj;
      int num4 = string.CompareOrdinal(fieldAdded._path, fieldAdded2._path);
      if (num4 == 0)
      {
        return string.CompareOrdinal(fieldAdded._after, fieldAdded2._after);
      }

      return num4;
    }

    /// <summary>
    /// Performs the same field-by-field ordinal comparison as CompareStructural and is reached from
    /// the CompareTo overload that takes an IComparer; the same-case precondition applies here too.
    /// </summary>
    internal static int CompareFast(FieldDiff.FieldChange self, FieldDiff.FieldChange obj, Unit unitVar)
    {
      var strict = self;
      FieldDiff.FieldChange.FieldAdded fieldAdded;
      FieldDiff.FieldChange.FieldRemoved fieldRemoved;
      FieldDiff.FieldChange.FieldValueChanged fieldValueChanged;
      if (!(strict is FieldDiff.FieldChange.FieldAdded))
      {
        if (!(strict is FieldDiff.FieldChange.FieldRemoved))
        {
          fieldValueChanged = (FieldDiff.FieldChange.FieldValueChanged)self;
          FieldDiff.FieldChange.FieldValueChanged fieldValueChanged2 =
            (FieldDiff.FieldChange.FieldValueChanged)obj;
          int num2 = string.CompareOrdinal(fieldValueChanged._path, fieldValueChanged2._path);
          if (num2 == 0)
          {
            int num = string.CompareOrdinal(fieldValueChanged._before, fieldValueChanged2._before);
            if (num == 0)
            {
              return string.CompareOrdinal(fieldValueChanged._after, fieldValueChanged2._after);
            }

            return num;
          }

          return num2;
        }

        fieldRemoved = (FieldDiff.FieldChange.FieldRemoved)self;
        FieldDiff.FieldChange.FieldRemoved fieldRemoved2 = (FieldDiff.FieldChange.FieldRemoved)obj;
        int num3 = string.CompareOrdinal(fieldRemoved._path, fieldRemoved2._path);
        if (num3 == 0)
        {
          return string.CompareOrdinal(fieldRemoved._before, fieldRemoved2._before);
        }

        return num3;
      }

      fieldAdded = (FieldDiff.FieldChange.FieldAdded)self;
      FieldDiff.FieldChange.FieldAdded fieldAdded2 = (FieldDiff.FieldChange.FieldAdded)obj;
      int num4 = string.CompareOrdinal(fieldAdded._path, fieldAdded2._path);
      if (num4 == 0)
      {
        return string.CompareOrdinal(fieldAdded._after, fieldAdded2._after);
      }

      return num4;
    }

    /// <summary>
    /// Computes a hash from the case tag and every field of the case. The running value starts at
    /// the tag (0 added, 1 removed, 2 value changed). Each field is then mixed in from the last
    /// declared one back to path, as constant + fieldHash + (num &lt;&lt; 6) + (num &gt;&gt; 2),
    /// wrapping on overflow in the default unchecked context. A null field contributes 0. String
    /// hash codes in .NET differ between process runs, so these hashes only suit in-memory use.
    /// </summary>
    internal static int HashStructural(FieldDiff.FieldChange self, Unit unitVar)
    {
      int num = 0;
      var strict = self;
      FieldDiff.FieldChange.FieldAdded fieldAdded;
      FieldDiff.FieldChange.FieldRemoved fieldRemoved;
      FieldDiff.FieldChange.FieldValueChanged fieldValueChanged;
      if (!(strict is FieldDiff.FieldChange.FieldAdded))
      {
        if (!(strict is FieldDiff.FieldChange.FieldRemoved))
        {
          fieldValueChanged = (FieldDiff.FieldChange.FieldValueChanged)self;
          num = 2;
          // The same fixed constant is added at every mixing step in all three cases.
          int num2 = -1640531527;
          string after = fieldValueChanged._after;
          int num3;
          if (after != null)
          {
            num3 = after.GetHashCode();
          }
          else
          {
            num3 = 0;
          }

          // Each step shifts the previous total before adding, so field order matters: swapping
          // the before and after texts generally gives a different hash, in line with equality
          // treating them as distinct.
          num = num2 + (num3 + ((num << 6) + (num >> 2)));
          int num14 = -1640531527;
          string before2 = fieldValueChanged._before;
          int num15;
          if (before2 != null)
          {
            num15 = before2.GetHashCode();
          }
          else
          {
            num15 = 0;
          }

          num = num14 + (num15 + ((num << 6) + (num >> 2)));
          int num4 = -1640531527;
          string path = fieldValueChanged._path;
          int num5;
          if (path != null)
          {
            num5 = path.GetHashCode();
          }
          else
          {
            num5 = 0;
          }

          num = num4 + (num5 + ((num << 6) + (num >> 2)));
          return num;
        }

        fieldRemoved = (FieldDiff.FieldChange.FieldRemoved)self;
        // The removed case starts from 1, so a removed change and an added change with the same
        // path and text begin from different values.
        num = 1;
        int num6 = -1640531527;
        string before = fieldRemoved._before;
        int num7;
        if (before != null)
        {
          num7 = before.GetHashCode();
        }
        else
        {
          num7 = 0;
        }

        num = num6 + (num7 + ((num << 6) + (num >> 2)));
        int num8 = -1640531527;
        string path2 = fieldRemoved._path;
        int num9;
        if (path2 != null)
        {
          num9 = path2.GetHashCode();
        }
        else
        {
          num9 = 0;
        }

        num = num8 + (num9 + ((num << 6) + (num >> 2)));
        return num;
      }

      fieldAdded = (FieldDiff.FieldChange.FieldAdded)self;
      // The added case starts from 0 and mixes after, then path.
      num = 0;
      int num10 = -1640531527;
      string after2 = fieldAdded._after;
      int num11;
      if (after2 != null)
      {
        num11 = after2.GetHashCode();
      }
      else
      {
        num11 = 0;
      }

      num = num10 + (num11 + ((num << 6) + (num >> 2)));
      int num12 = -1640531527;
      string path3 = fieldAdded._path;
      int num13;
      if (path3 != null)
      {
        num13 = path3.GetHashCode();
      }
      else
      {
        num13 = 0;
      }

      num = num12 + (num13 + ((num << 6) + (num >> 2)));
      return num;
    }

    /// <summary>
    /// Structural equality: two changes are equal only when they are the same case and every field
    /// matches by ordinal string equality, so FieldAdded(p, v) never equals FieldRemoved(p, v). obj
    /// must not be null; Equals(FieldChange, IEqualityComparer) checks that before calling.
    /// </summary>
    internal static bool EqualsStructural(FieldDiff.FieldChange self, FieldDiff.FieldChange obj, Unit unitVar)
    {
      int num;
      var strict = self;
      // The tag comes from type tests using the same mapping as the Tag property: value changed 2,
      // removed 1, anything else 0.
      if (!(strict is FieldDiff.FieldChange.FieldValueChanged))
      {
        if (strict is FieldDiff.FieldChange.FieldRemoved)
          num = 1;
        else
          num = 0;
      }
      else
        num = 2;

      int num2;
      var strict2 = obj;
      if (!(strict2 is FieldDiff.FieldChange.FieldValueChanged))
      {
        if (strict2 is FieldDiff.FieldChange.FieldRemoved)
          num2 = 1;
        else
          num2 = 0;
      }
      else
        num2 = 2;

      // Different tags end the comparison with false before any cast, so the casts below always
      // match both objects' cases.
      if (num == num2)
      {
        FieldDiff.FieldChange fieldChange = self;
        FieldDiff.FieldChange.FieldAdded fieldAdded;
        FieldDiff.FieldChange.FieldRemoved fieldRemoved;
        FieldDiff.FieldChange.FieldValueChanged fieldValueChanged;
        if (!(fieldChange is FieldDiff.FieldChange.FieldAdded))
        {
          if (!(fieldChange is FieldDiff.FieldChange.FieldRemoved))
          {
            fieldValueChanged = (FieldDiff.FieldChange.FieldValueChanged)self;
            FieldDiff.FieldChange.FieldValueChanged fieldValueChanged2 =
              (FieldDiff.FieldChange.FieldValueChanged)obj;
            if (string.Equals(fieldValueChanged._path, fieldValueChanged2._path))
            {
              if (string.Equals(fieldValueChanged._before, fieldValueChanged2._before))
              {
                return string.Equals(fieldValueChanged._after, fieldValueChanged2._after);
              }

              return false;
            }

            return false;
          }

          fieldRemoved = (FieldDiff.FieldChange.FieldRemoved)self;
          FieldDiff.FieldChange.FieldRemoved fieldRemoved2 = (FieldDiff.FieldChange.FieldRemoved)obj;
          if (string.Equals(fieldRemoved._path, fieldRemoved2._path))
          {
            return string.Equals(fieldRemoved._before, fieldRemoved2._before);
          }

          return false;
        }

        fieldAdded = (FieldDiff.FieldChange.FieldAdded)self;
        FieldDiff.FieldChange.FieldAdded fieldAdded2 = (FieldDiff.FieldChange.FieldAdded)obj;
        if (string.Equals(fieldAdded._path, fieldAdded2._path))
        {
          return string.Equals(fieldAdded._after, fieldAdded2._after);
        }

        return false;
      }

      return false;
    }

    /// <summary>
    /// Performs the same comparison as EqualsStructural, but a null obj returns false instead of
    /// being read; the IEquatable Equals relies on this.
    /// </summary>
    internal static bool EqualsNullable(FieldDiff.FieldChange self, FieldDiff.FieldChange obj, Unit unitVar)
    {
      if (obj != null)
      {
        int num;
        var strict = self;
        if (!(strict is FieldDiff.FieldChange.FieldValueChanged))
        {
          if (strict is FieldDiff.FieldChange.FieldRemoved)
            num = 1;
          else
            num = 0;
        }
        else
          num = 2;

        int num2;
        var strict2 = obj;
        if (!(strict2 is FieldDiff.FieldChange.FieldValueChanged))
        {
          if (strict2 is FieldDiff.FieldChange.FieldRemoved)
            num2 = 1;
          else
            num2 = 0;
        }
        else
          num2 = 2;

        if (num == num2)
        {
          FieldDiff.FieldChange fieldChange = self;
          FieldDiff.FieldChange.FieldAdded fieldAdded;
          FieldDiff.FieldChange.FieldRemoved fieldRemoved;
          FieldDiff.FieldChange.FieldValueChanged fieldValueChanged;
          if (!(fieldChange is FieldDiff.FieldChange.FieldAdded))
          {
            if (!(fieldChange is FieldDiff.FieldChange.FieldRemoved))
            {
              fieldValueChanged = (FieldDiff.FieldChange.FieldValueChanged)self;
              FieldDiff.FieldChange.FieldValueChanged fieldValueChanged2 =
                (FieldDiff.FieldChange.FieldValueChanged)obj;
              if (string.Equals(fieldValueChanged._path, fieldValueChanged2._path))
              {
                if (string.Equals(fieldValueChanged._before, fieldValueChanged2._before))
                {
                  return string.Equals(fieldValueChanged._after, fieldValueChanged2._after);
                }

                return false;
              }

              return false;
            }

            fieldRemoved = (FieldDiff.FieldChange.FieldRemoved)self;
            FieldDiff.FieldChange.FieldRemoved fieldRemoved2 = (FieldDiff.FieldChange.FieldRemoved)obj;
            if (string.Equals(fieldRemoved._path, fieldRemoved2._path))
            {
              return string.Equals(fieldRemoved._before, fieldRemoved2._before);
            }

            return false;
          }

          fieldAdded = (FieldDiff.FieldChange.FieldAdded)self;
          FieldDiff.FieldChange.FieldAdded fieldAdded2 = (FieldDiff.FieldChange.FieldAdded)obj;
          if (string.Equals(fieldAdded._path, fieldAdded2._path))
          {
            return string.Equals(fieldAdded._after, fieldAdded2._after);
          }

          return false;
        }

        return false;
      }

      return false;
    }

    /// <summary>
    /// Closed set of three outcomes for one JSON path. FieldAdded holds a path and its after text
    /// for a field present only after. FieldRemoved holds a path and its before text for a field
    /// present only before. FieldValueChanged holds all three for a field on both sides whose raw
    /// text differs. Ordering compares the tag first (added &lt; removed &lt; value changed) and
    /// then the fields ordinally, so sorting a list of changes groups them by kind before path.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class FieldChange : IEquatable<FieldDiff.FieldChange>, IStructuralEquatable,
      IComparable<FieldDiff.FieldChange>, IComparable, IStructuralComparable
    {
      /// <summary>
      /// The internal constructor keeps every subclass inside this assembly, and instances come
      /// from the three New factories. DynamicDependency tells the trimmer to keep this type's
      /// fields, properties and nested types, so reflection-based %A printing still finds them.
      /// </summary>
      [DebuggerNonUserCode]
      [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
        DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes |
        DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(FieldDiff.FieldChange))]
      internal FieldChange()
      {
      }

      /// <summary>
      /// Factory for tag 0; both arguments are stored as given, without checks.
      /// </summary>
      [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
      [DebuggerNonUserCode]
      public static FieldDiff.FieldChange NewFieldAdded(string _path, string _after)
      {
        return new FieldDiff.FieldChange.FieldAdded(_path, _after);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsFieldAdded
      {
        [DebuggerNonUserCode] get { return this is FieldDiff.FieldChange.FieldAdded; }
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
      [DebuggerNonUserCode]
      public static FieldDiff.FieldChange NewFieldRemoved(string _path, string _before)
      {
        return new FieldDiff.FieldChange.FieldRemoved(_path, _before);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsFieldRemoved
      {
        [DebuggerNonUserCode] get { return this is FieldDiff.FieldChange.FieldRemoved; }
      }

      [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
      [DebuggerNonUserCode]
      public static FieldDiff.FieldChange NewFieldValueChanged(string _path, string _before, string _after)
      {
        return new FieldDiff.FieldChange.FieldValueChanged(_path, _before, _after);
      }

      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public bool IsFieldValueChanged
      {
        [DebuggerNonUserCode] get { return this is FieldDiff.FieldChange.FieldValueChanged; }
      }

      /// <summary>
      /// Numeric case index matching the factories' UnionCase numbers: 0 added, 1 removed, 2 value
      /// changed. CompareTo subtracts these values to order changes of different cases.
      /// </summary>
      [DebuggerNonUserCode]
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public int Tag
      {
        [DebuggerNonUserCode]
        get
        {
          FieldDiff.FieldChange fieldChange = this;
          if (!(fieldChange is FieldDiff.FieldChange.FieldValueChanged))
          {
            if (fieldChange is FieldDiff.FieldChange.FieldRemoved)
              return 1;
            return 0;
          }
          else
            return 2;
        }
      }

      /// <summary>
      /// Text the debugger shows through DebuggerDisplay, produced with F# structured formatting
      /// via the "%+0.8A" format.
      /// </summary>
      [SpecialName]
      [DebuggerNonUserCode]
      internal object __DebugDisplay()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FieldDiff.FieldChange, string>>(
          new PrintfFormat<FSharpFunc<FieldDiff.FieldChange, string>, Unit, string, string, string>("%+0.8A"))
          .Invoke(this);
      }

      /// <summary>
      /// Renders the case name and its fields with F# "%+A" structured formatting; the comparison
      /// and equality members here do not use it.
      /// </summary>
      public override string ToString()
      {
        return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<FieldDiff.FieldChange, string>>(
          new PrintfFormat<FSharpFunc<FieldDiff.FieldChange, string>, Unit, string, string, FieldDiff.FieldChange>(
            "%+A")).Invoke(this);
      }

      /// <summary>
      /// Orders this change against another. A non-null value sorts after null, different cases
      /// order by tag difference, and same-case pairs go to CompareStructural. Example: a
      /// FieldAdded compared with a FieldValueChanged returns 0 - 2 = -2 whatever their paths.
      /// </summary>
      public int CompareTo(FieldDiff.FieldChange obj)
      {
        if (this != null)
        {
          if (obj != null)
          {
            int num;
            FieldDiff.FieldChange fieldChange = this;
            if (!(fieldChange is FieldDiff.FieldChange.FieldValueChanged))
            {
              if (fieldChange is FieldDiff.FieldChange.FieldRemoved)
                num = 1;
              else
                num = 0;
            }
            else
              num = 2;

            int tag;
            FieldDiff.FieldChange fieldChange2 = obj;
            if (!(fieldChange2 is FieldDiff.FieldChange.FieldValueChanged))
            {
              if (fieldChange2 is FieldDiff.FieldChange.FieldRemoved)
                tag = 1;
              else
                tag = 0;
            }
            else
              tag = 2;

            if (num == tag)
            {
              return FieldDiff.CompareStructural(this, obj, null);
            }

            return num - tag;
          }

          return 1;
        }
        else
        {
          if (obj != null)
          {
            return -1;
          }

          return 0;
        }
      }

      /// <summary>
      /// Non-generic form; obj is cast directly, so a null obj compares as null and returns 1,
      /// while an object of another type throws InvalidCastException.
      /// </summary>
      public int CompareTo(object obj)
      {
        return CompareTo((FieldDiff.FieldChange)obj);
      }

      /// <summary>
      /// Applies the same ordering as CompareTo(FieldChange) but sends same-case pairs to
      /// CompareFast. obj is cast up front, so a non-FieldChange argument throws
      /// InvalidCastException.
      /// </summary>
      public int CompareTo(object obj, IComparer comp)
      {
        FieldDiff.FieldChange fieldChange = (FieldDiff.FieldChange)obj;
        if (this != null)
        {
          if ((FieldDiff.FieldChange)obj != null)
          {
            int num;
            FieldDiff.FieldChange fieldChange2 = this;
            if (!(fieldChange2 is FieldDiff.FieldChange.FieldValueChanged))
            {
              if (fieldChange2 is FieldDiff.FieldChange.FieldRemoved)
                num = 1;
              else
                num = 0;
            }
            else
              num = 2;

            int tag;
            FieldDiff.FieldChange fieldChange3 = fieldChange;
            if (!(fieldChange3 is FieldDiff.FieldChange.FieldValueChanged))
            {
              if (fieldChange3 is FieldDiff.FieldChange.FieldRemoved)
                tag = 1;
              else
                tag = 0;
            }
            else
              tag = 2;

            if (num == tag)
            {
              return FieldDiff.CompareFast(this, fieldChange, null);
            }

            return num - tag;
          }

          return 1;
        }
        else
        {
          if ((FieldDiff.FieldChange)obj != null)
          {
            return -1;
          }

          return 0;
        }
      }

      /// <summary>
      /// Returns the structural hash from HashStructural; the 0 branch applies only when this is
      /// null.
      /// </summary>
      public int GetHashCode(IEqualityComparer comp)
      {
        if (this != null)
        {
          return FieldDiff.HashStructural(this, null);
        }

        return 0;
      }

      /// <summary>
      /// Sealed so that every case hashes through HashStructural, consistent with the sealed
      /// Equals(object).
      /// </summary>
      public sealed override int GetHashCode()
      {
        return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
      }

      /// <summary>
      /// Equality with null handling: null equals only null, and a non-null instance compared with
      /// null is false. Two non-null values go through EqualsStructural.
      /// </summary>
      public bool Equals(FieldDiff.FieldChange obj, IEqualityComparer comp)
      {
        if (this != null)
        {
          if (obj != null)
          {
            return FieldDiff.EqualsStructural(this, obj, null);
          }

          return false;
        }
        else
        {
          return !(obj != null);
        }
      }

      /// <summary>
      /// A null or non-FieldChange argument gives false; a FieldChange goes on to the overload that
      /// takes the typed value.
      /// </summary>
      public bool Equals(object obj, IEqualityComparer comp)
      {
        FieldDiff.FieldChange fieldChange = this;
        FieldDiff.FieldChange fieldChange2 = obj as FieldDiff.FieldChange;
        if (fieldChange2 != null)
        {
          return fieldChange.Equals(fieldChange2, comp);
        }

        return false;
      }

      /// <summary>
      /// Every case has a path, so this reads it from whichever case the instance is, letting
      /// callers group or sort by path without matching on the case.
      /// </summary>
      public string Path
      {
        get
        {
          FieldDiff.FieldChange fieldChange = this;
          FieldDiff.FieldChange.FieldRemoved fieldRemoved;
          if (!(fieldChange is FieldDiff.FieldChange.FieldRemoved))
          {
            FieldDiff.FieldChange.FieldValueChanged fieldValueChanged;
            if (fieldChange is FieldDiff.FieldChange.FieldValueChanged)
            {
              fieldValueChanged = (FieldDiff.FieldChange.FieldValueChanged)this;
              return fieldValueChanged._path;
            }

            FieldDiff.FieldChange.FieldAdded fieldAdded;
            fieldAdded = (FieldDiff.FieldChange.FieldAdded)this;
            return fieldAdded._path;
          }

          fieldRemoved = (FieldDiff.FieldChange.FieldRemoved)this;
          return fieldRemoved._path;
        }
      }

      /// <summary>
      /// IEquatable equality, delegated to EqualsNullable, which returns false for a null obj.
      /// </summary>
      public bool Equals(FieldDiff.FieldChange obj)
      {
        if (this != null)
        {
          return FieldDiff.EqualsNullable(this, obj, null);
        }

        return !(obj != null);
      }

      /// <summary>
      /// Sealed so that all cases share this equality; null or a non-FieldChange argument returns
      /// false.
      /// </summary>
      public sealed override bool Equals(object obj)
      {
        FieldDiff.FieldChange fieldChange = obj as FieldDiff.FieldChange;
        if (fieldChange != null)
        {
          return this.Equals(fieldChange);
        }

        return false;
      }

      /// <summary>
      /// Added case: path gives the location, and after holds renderScalar's text for the new
      /// value; both are exposed read-only through the path and after properties.
      /// </summary>
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof(FieldDiff.FieldChange.FieldAddedProxy))]
      [Serializable]
      [SpecialName]
      public class FieldAdded : FieldDiff.FieldChange
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _path;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _after;

        [DebuggerNonUserCode]
        [DynamicDependency(
          DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
          DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
          typeof(FieldDiff.FieldChange))]
        internal FieldAdded(string _path, string _after)
        {
          this._path = _path;
          this._after = _after;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public string path
        {
          [DebuggerNonUserCode] get { return this._path; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
        [DebuggerNonUserCode]
        public string after
        {
          [DebuggerNonUserCode] get { return this._after; }
        }
      }

      /// <summary>
      /// Removed case: path gives the location, and before holds renderScalar's text for the value
      /// that disappeared.
      /// </summary>
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof(FieldDiff.FieldChange.FieldRemovedProxy))]
      [Serializable]
      [SpecialName]
      public class FieldRemoved : FieldDiff.FieldChange
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _path;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _before;

        [DebuggerNonUserCode]
        [DynamicDependency(
          DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
          DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
          typeof(FieldDiff.FieldChange))]
        internal FieldRemoved(string _path, string _before)
        {
          this._path = _path;
          this._before = _before;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public string path
        {
          [DebuggerNonUserCode] get { return this._path; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
        [DebuggerNonUserCode]
        public string before
        {
          [DebuggerNonUserCode] get { return this._before; }
        }
      }

      /// <summary>
      /// Value-changed case: before and after hold each side's rendered text. The two can render
      /// the same, as with the string "42" and the number 42, even though the raw JSON differed.
      /// </summary>
      [DebuggerDisplay("{__DebugDisplay(),nq}")]
      [DebuggerTypeProxy(typeof(FieldDiff.FieldChange.FieldValueChangedProxy))]
      [Serializable]
      [SpecialName]
      public class FieldValueChanged : FieldDiff.FieldChange
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _path;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _before;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly string _after;

        [DebuggerNonUserCode]
        [DynamicDependency(
          DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
          DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
          typeof(FieldDiff.FieldChange))]
        internal FieldValueChanged(string _path, string _before, string _after)
        {
          this._path = _path;
          this._before = _before;
          this._after = _after;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public string path
        {
          [DebuggerNonUserCode] get { return this._path; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
        [DebuggerNonUserCode]
        public string before
        {
          [DebuggerNonUserCode] get { return this._before; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
        [DebuggerNonUserCode]
        public string after
        {
          [DebuggerNonUserCode] get { return this._after; }
        }
      }

      /// <summary>
      /// Debugger view for FieldAdded, chosen through DebuggerTypeProxy, showing path and after
      /// read directly from the wrapped instance's fields.
      /// </summary>
      [SpecialName]
      internal class FieldAddedProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FieldDiff.FieldChange.FieldAdded _obj;

        [DebuggerNonUserCode]
        [DynamicDependency(
          DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
          DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
          typeof(FieldDiff.FieldChange))]
        public FieldAddedProxy(FieldDiff.FieldChange.FieldAdded obj)
        {
          this._obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
        [DebuggerNonUserCode]
        public string path
        {
          [DebuggerNonUserCode] get { return this._obj._path; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
        [DebuggerNonUserCode]
        public string after
        {
          [DebuggerNonUserCode] get { return this._obj._after; }
        }
      }

      /// <summary>
      /// Debugger view for FieldRemoved, showing its path and before text from the wrapped
      /// instance.
      /// </summary>
      [SpecialName]
      internal class FieldRemovedProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FieldDiff.FieldChange.FieldRemoved _obj;

        [DebuggerNonUserCode]
        [DynamicDependency(
          DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
          DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
          typeof(FieldDiff.FieldChange))]
        public FieldRemovedProxy(FieldDiff.FieldChange.FieldRemoved obj)
        {
          this._obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
        [DebuggerNonUserCode]
        public string path
        {
          [DebuggerNonUserCode] get { return this._obj._path; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
        [DebuggerNonUserCode]
        public string before
        {
          [DebuggerNonUserCode] get { return this._obj._before; }
        }
      }

      /// <summary>
      /// Debugger view for FieldValueChanged, showing path, before and after from the wrapped
      /// instance.
      /// </summary>
      [SpecialName]
      internal class FieldValueChangedProxy
      {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FieldDiff.FieldChange.FieldValueChanged _obj;

        [DebuggerNonUserCode]
        [DynamicDependency(
          DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields |
          DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties,
          typeof(FieldDiff.FieldChange))]
        public FieldValueChangedProxy(FieldDiff.FieldChange.FieldValueChanged obj)
        {
          this._obj = obj;
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
        [DebuggerNonUserCode]
        public string path
        {
          [DebuggerNonUserCode] get { return this._obj._path; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
        [DebuggerNonUserCode]
        public string before
        {
          [DebuggerNonUserCode] get { return this._obj._before; }
        }

        [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
        [DebuggerNonUserCode]
        public string after
        {
          [DebuggerNonUserCode] get { return this._obj._after; }
        }
      }
    }

    /// <summary>
    /// Wraps the index-taking stage of the formatter after a parent has been applied. Invoke just
    /// forwards the index, so the result equals calling that stage directly.
    /// </summary>
    [Serializable]
    internal sealed class IndexedPathClosure : FSharpFunc<int, string>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<int, string> innerFunc;

      [DebuggerNonUserCode]
      internal IndexedPathClosure(FSharpFunc<int, string> innerFunc)
      {
        this.innerFunc = innerFunc;
      }

      public override string Invoke(int index)
      {
        return this.innerFunc.Invoke(index);
      }
    }

    /// <summary>
    /// Closure that indexedPath passes to InvokeFast. It is not a two-argument optimized closure,
    /// so InvokeFast calls Invoke with the parent and then applies the returned function to the
    /// index.
    /// </summary>
    [Serializable]
    internal sealed class JoinPathPartialClosure : FSharpFunc<string, FSharpFunc<int, string>>
    {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      public FSharpFunc<string, FSharpFunc<int, string>> innerFunc;

      [DebuggerNonUserCode]
      internal JoinPathPartialClosure(FSharpFunc<string, FSharpFunc<int, string>> innerFunc)
      {
        this.innerFunc = innerFunc;
      }

      /// <summary>
      /// Applies the parent string to the formatter, leaving a function of the index, and wraps
      /// that function in an IndexedPathClosure.
      /// </summary>
      public override FSharpFunc<int, string> Invoke(string parent)
      {
        FSharpFunc<int, string> indexFunc = this.innerFunc.Invoke(parent);
        return new FieldDiff.IndexedPathClosure(indexFunc);
      }
    }
  }
}
