/*
 * Keeps the recent items in an XML file of Item elements, each with a Path and a round-trip Time.
 * Load clears the set, reads the file when it exists and then calls Trim; Save writes Items back
 * and raises the saved event.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;

namespace IxdaRio
{
  /// The recent items kept in an XML file: every change is saved at once.
  public partial class RecentItemManager
  {
    /// <summary>
    /// Wrapped as F# functions; itemOrder is curried, taking one item and returning a function of
    /// the other.
    /// </summary>
    internal static readonly FSharpFunc<RecentItem, DateTime> itemAge =
      FuncConvert.FromFunc<RecentItem, DateTime>(item => item.Time);

    /// Newest first.
    internal static readonly FSharpFunc<RecentItem, FSharpFunc<RecentItem, int>> itemOrder =
      FuncConvert.FromFunc<RecentItem, RecentItem, int>((a, b) => b.Time.CompareTo(a.Time));

    public RecentItemManager(System.IO.FileInfo file, int cacheSize = 100, int displaySize = 10)
    {
      fileInfo = file;
      this.cacheSize = cacheSize;
      this.displaySize = displaySize;
      items = new HashSet<RecentItem>();
      saved = new FSharpEvent<Unit>();
      update = FuncConvert.FromAction<Unit>(_ => Save());
      // The file is read in the constructor, so the items are already loaded when the constructor
      // returns.
      Load();
    }

    /// Reads the file when it exists; a file that cannot be read leaves the list empty.
    public void Load()
    {
      // Clearing first means a missing or unreadable file leaves no old items behind, though items
      // read before a failure stay.
      items.Clear();
      // Refresh makes Exists and LastWriteTimeUtc read the disk now rather than cached values.
      fileInfo.Refresh();
      if (!fileInfo.Exists)
        return;
      try
      {
        var doc = XDocument.Load(fileInfo.FullName);
        foreach (var e in doc.Root.Elements(xn("Item")))
        {
          // RoundtripKind reads back the "o" text that Save writes with its kind kept; a missing
          // Time element gives null, and Parse's ArgumentNullException is caught below as an
          // ArgumentException.
          items.Add(new RecentItem(FilePath.New((string)e.Element(xn("Path"))),
            DateTime.Parse((string)e.Element(xn("Time")), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind)));
        }
        // Set only after a full read, so a failed read keeps the earlier time stamp.
        timeStamp = FSharpOption<DateTime>.Some(fileInfo.LastWriteTimeUtc);
      }
      catch (Exception ex) when (ex is IOException or System.Xml.XmlException or FormatException or ArgumentException)
      {
        Serilog.Log.Warning(ex, "Could not read recent items from {File}", fileInfo.FullName);
      }
      // Trim also runs after a failed read.
      Trim();
    }

    public void Save()
    {
      var list = ListModule.OfSeq(Items.Select(item => xeList("Item", ListModule.OfArray(new[]
        { xe("Path", item.Path.Name), xe("Time", item.Time.ToString("o", CultureInfo.InvariantCulture)) }))));
      // Creating the folder lets the first save work where it does not exist yet.
      fileInfo.Directory?.Create();
      new XDocument(xeList("RecentItems", list)).Save(fileInfo.FullName);
      fileInfo.Refresh();
      // Refreshed so the stamp is the time of this write.
      timeStamp = FSharpOption<DateTime>.Some(fileInfo.LastWriteTimeUtc);
      saved.Trigger(null);
    }
  }
}
