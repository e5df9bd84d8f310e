/*
 * Keeps a bounded set of recent items in a HashSet and exposes them sorted by itemOrder. When the
 * set grows past cacheSize, it is trimmed by removing the item that sorts first by itemAge.
 * AddItem always invokes update, RemoveItem and RemoveAll invoke it only when something was
 * removed, and trimming through CacheSize does not invoke it. The Saved event forwards handlers to
 * an F# event, xn, xe and xeList build XML elements, and op_PlusDivide joins two strings with a
 * slash.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace IxdaRio
{
  [Serializable]
  [CompilationMapping(SourceConstructFlags.ObjectType)]
  public partial class RecentItemManager
  {
    internal FSharpFunc<Unit, Unit> update;
    internal FileInfo fileInfo;
    internal FSharpOption<DateTime> timeStamp;
    internal int cacheSize;
    internal int displaySize;
    internal HashSet<RecentItem> items;
    internal FSharpEvent<Unit> saved;
    /// <summary>
    /// Sorts the items ascending by itemAge and takes the head, so the result is None only when the
    /// set is empty.
    /// </summary>
    public FSharpOption<RecentItem> Oldest
    {
      get
      {
        HashSet<RecentItem> recentItems = items;
        return SeqModule.TryHead<RecentItem>(SeqModule.SortBy<RecentItem, DateTime>(RecentItemManager.itemAge, recentItems));
      }
    }
    internal void Trim()
    {
      RecentItemManager recentItemManager = this;
      // Removes one Oldest item per pass until the count fits; for example, cacheSize 3 with 5
      // items takes two passes. The cacheSize > 0 test means a size of zero or below never trims.
      while (items.Count > cacheSize && cacheSize > 0)
      {
        FSharpOption<RecentItem> oldest = recentItemManager.Oldest;
        if (oldest != null)
        {
          RecentItem recentItem = oldest.Value;
          items.Remove(recentItem);
        }
      }
    }
    /// <summary>The maximum number of items to store in the recent file
    /// cache.</summary>
    public int CacheSize
    {
      get
      {
        return cacheSize;
      }
      set
      {
        RecentItemManager recentItemManager = this;
        // A value equal to the current size skips validation and trimming. Other values must lie
        // in 2..10000, otherwise an Exception is thrown and cacheSize is left unchanged. Lowering
        // the size trims at once.
        if (value != cacheSize)
        {
          if (value < 2)
            throw new Exception("Cache size too low");
          if (value > 10000)
            throw new Exception("Cache size too high");
          cacheSize = value;
          recentItemManager.Trim();
        }
      }
    }
    /// <summary>File where the items are cached.</summary>
    public FileInfo File
    {
      get
      {
        return fileInfo;
      }
      set
      {
        fileInfo = value;
        // The stored stamp described the previous file, so it is cleared to None.
        timeStamp = (FSharpOption<DateTime>) null;
      }
    }
    /// <summary>
    /// Timestamp to detect whether the fileInfo has been modified
    /// outside of this class
    /// </summary>
    public FSharpOption<DateTime> TimeStamp
    {
      get
      {
        return timeStamp;
      }
    }
    /// <summary>List of items.</summary>
    public FSharpList<RecentItem> Items
    {
      get
      {
        HashSet<RecentItem> recentItems = items;
        IEnumerable<RecentItem> recentItems1 = (IEnumerable<RecentItem>) recentItems;
        if (recentItems1 == null)
          throw new ArgumentNullException("source");
        // Each read sorts the current set again with the itemOrder comparer and builds a fresh F#
        // list.
        return SeqModule.ToList<RecentItem>(SeqModule.SortWith<RecentItem>(RecentItemManager.itemOrder, recentItems1));
      }
    }
    /// <summary>
    /// Only the ones to display, so precisely limited by
    /// item display limit
    /// </summary>
    public FSharpList<RecentItem> VisibleItems
    {
      get
      {
        RecentItemManager recentItemManager = this;
        FSharpList<RecentItem> items = recentItemManager.Items;
        // List.take fails when the list is shorter than the count, so short lists are returned
        // whole; for example, 3 items with displaySize 10 return all 3.
        if ((items.Length <= displaySize))
          return items;
        return ListModule.Take<RecentItem>(displaySize, items);
      }
    }
    /// <summary>Add an item</summary>
    public void AddItem(RecentItem item)
    {
      RecentItemManager recentItemManager = this;
      // HashSet.Add keeps an existing equal element, so removing it first lets the new instance
      // replace it. Trim then enforces cacheSize before update runs.
      items.Remove(item);
      items.Add(item);
      recentItemManager.Trim();
      update.Invoke((Unit) null);
    }
    /// <summary>Remove one item</summary>
    public void RemoveItem(RecentItem item)
    {
      // update fires only when the item was present.
      if (items.Remove(item))
        update.Invoke((Unit) null);
    }
    /// <summary>Remove all items</summary>
    public void RemoveAll()
    {
      if (items.Count > 0)
      {
        items.Clear();
        update.Invoke((Unit) null);
      }
    }
    /// <summary>Event that is triggered when any items are saved</summary>
    public event FSharpHandler<Unit> Saved
    {
      add
      {
        saved.Publish.AddHandler(value);
      }
      remove
      {
        saved.Publish.RemoveHandler(value);
      }
    }
    internal XName xn(string name)
    {
      return XName.Get(name);
    }
    [CompilationArgumentCounts(new int[] {1, 1})]
    internal XElement xe<T>(string name, T value)
    {
      RecentItemManager recentItemManager = this;
      // The value is wrapped in a one-element F# list, which XElement enumerates as its content.
      return new XElement(recentItemManager.xn(name), FSharpList<T>.Cons(value, FSharpList<T>.Empty));
    }
    [CompilationArgumentCounts(new int[] {1, 1})]
    internal XElement xeList<T>(string name, FSharpList<T> xs)
    {
      RecentItemManager recentItemManager = this;
      return new XElement(recentItemManager.xn(name), xs);
    }
    [SpecialName]
    [CompilationArgumentCounts(new int[] {1, 1})]
    internal string op_PlusDivide(string left, string right)
    {
      // Formats the two strings as left/right; for example, "a" and "b" give "a/b".
      return PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, System.Tuple<string, string>>("%P()/%P()", new object[2]{ (object) left, (object) right }, (System.Type[]) null));
    }
  }
}
