/*
 * Holds one feedback report (product name and version, message, log bytes, an optional file path,
 * screenshot bytes and a sender address) as an immutable record with structural equality, ordering
 * and hashing over all seven values. Comparison and equality walk the properties in declaration
 * order and stop at the first difference, passing the byte arrays and the supplied comparer
 * through their structural interfaces. ToXml turns the record into a "feedback" XML document,
 * reading the attachment file from disk at that moment and embedding all binary data as Base64.
 */
using System;
using System.Collections;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Xml.Linq;

using Microsoft.FSharp.Core;

namespace Vallavan.Basis.Application;

#nullable enable

/// An immutable collection of feedback information, which can be sent to a
/// remote server for diagnosis.
[Serializable]
[CompilationMapping(SourceConstructFlags.RecordType)]
public sealed class Feedback :
    IEquatable<Feedback>, IStructuralEquatable,
    IComparable<Feedback>, IComparable, IStructuralComparable
{
    /// <summary>
    /// The indices 0 to 6 in these attributes follow the constructor's parameter order, which is
    /// also the order used by CompareWith and EqualsWith.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.Field, 0)]
    public string ProductName { get; }

    [CompilationMapping(SourceConstructFlags.Field, 1)]
    public string ProductVersion { get; }

    [CompilationMapping(SourceConstructFlags.Field, 2)]
    public string? Description { get; }

    [CompilationMapping(SourceConstructFlags.Field, 3)]
    public ImmutableArray<byte> Log { get; }

    [CompilationMapping(SourceConstructFlags.Field, 4)]
    public string? AttachmentFilePath { get; }

    [CompilationMapping(SourceConstructFlags.Field, 5)]
    public ImmutableArray<byte> ImageAttachmentData { get; }

    [CompilationMapping(SourceConstructFlags.Field, 6)]
    public string? FromEmail { get; }

    /// <summary>
    /// Keeps every field and property of Feedback from being trimmed away, so code that reflects
    /// over the record, such as the %+A formatting in ToString, still finds them.
    /// </summary>
    [DynamicDependency(
        DynamicallyAccessedMemberTypes.PublicFields
        | DynamicallyAccessedMemberTypes.NonPublicFields
        | DynamicallyAccessedMemberTypes.PublicProperties
        | DynamicallyAccessedMemberTypes.NonPublicProperties,
        typeof(Feedback))]
    public Feedback(
        string productName, string productVersion, string? description,
        ImmutableArray<byte> log, string? attachmentFilePath,
        ImmutableArray<byte> imageAttachmentData, string? fromEmail)
    {   ProductName = productName;
        ProductVersion = productVersion;
        Description = description;
        Log = log;
        AttachmentFilePath = attachmentFilePath;
        ImageAttachmentData = imageAttachmentData;
        FromEmail = fromEmail;
    }
    
    #region Operators
    
    /// The debug-print representation of this object.
    public override string ToString() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Feedback, string>>
        (   new PrintfFormat<FSharpFunc<Feedback, string>, Unit, string, string, Feedback>("%+A")
        ).Invoke(this);
    
    #endregion
    #region Comparison

    public int CompareTo(Feedback? obj) =>
        CompareWith(obj, LanguagePrimitives.GenericComparer);

    public int CompareTo(object? obj) =>
        CompareTo((Feedback?)obj);

    public int CompareTo(object? obj, IComparer comp) =>
        CompareWith((Feedback?)obj, comp);

    private int CompareWith(Feedback? obj, IComparer comp)
    {
        // Any instance sorts after null.
        if (obj is null) return 1;

        // Ordinal comparison by character code, where a null string sorts before any non-null one;
        // for example, ProductName "A" against "B" returns a negative value without looking at
        // later properties.
        var c = string.CompareOrdinal(ProductName, obj.ProductName);
        if (c != 0) return c;
        c = string.CompareOrdinal(ProductVersion, obj.ProductVersion);
        if (c != 0) return c;
        c = string.CompareOrdinal(Description, obj.Description);
        if (c != 0) return c;
        // The log bytes are compared through the IStructuralComparable interface with the caller's
        // comparer, not by reference.
        c = ((IStructuralComparable)Log).CompareTo(obj.Log, comp);
        if (c != 0) return c;
        c = string.CompareOrdinal(AttachmentFilePath, obj.AttachmentFilePath);
        if (c != 0) return c;
        c = ((IStructuralComparable)ImageAttachmentData)
            .CompareTo(obj.ImageAttachmentData, comp);
        if (c != 0) return c;
        return string.CompareOrdinal(FromEmail, obj.FromEmail);
    }

    /// <summary>
    /// Equality goes through EqualsWith using the ER comparer, while GetHashCode uses
    /// GenericEqualityComparer; for byte content both agree.
    /// </summary>
    public bool Equals(Feedback? obj) =>
        EqualsWith(obj, LanguagePrimitives.GenericEqualityERComparer);

    /// <summary>
    /// Returns false for null or for any object that is not a Feedback.
    /// </summary>
    public override bool Equals(object? obj) =>
        obj is Feedback other && Equals(other);

    public bool Equals(object? obj, IEqualityComparer comp) =>
        obj is Feedback other && EqualsWith(other, comp);

    private bool EqualsWith(Feedback? obj, IEqualityComparer comp) =>
        obj is not null
        && string.Equals(ProductName, obj.ProductName)
        && string.Equals(ProductVersion, obj.ProductVersion)
        && string.Equals(Description, obj.Description)
        && ((IStructuralEquatable)Log).Equals(obj.Log, comp)
        && string.Equals(AttachmentFilePath, obj.AttachmentFilePath)
        && ((IStructuralEquatable)ImageAttachmentData)
            .Equals(obj.ImageAttachmentData, comp)
        && string.Equals(FromEmail, obj.FromEmail);

    public override int GetHashCode() =>
        GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    public int GetHashCode(IEqualityComparer comp)
    {
        // Properties are folded in reverse declaration order, FromEmail first and ProductName
        // last, with null strings contributing 0; strings hash on their own and ignore comp.
        var hash = 0;
        hash = Combine(hash, FromEmail?.GetHashCode() ?? 0);
        hash = Combine(hash,
            ((IStructuralEquatable)ImageAttachmentData).GetHashCode(comp));
        hash = Combine(hash, AttachmentFilePath?.GetHashCode() ?? 0);
        hash = Combine(hash, ((IStructuralEquatable)Log).GetHashCode(comp));
        hash = Combine(hash, Description?.GetHashCode() ?? 0);
        hash = Combine(hash, ProductVersion?.GetHashCode() ?? 0);
        hash = Combine(hash, ProductName?.GetHashCode() ?? 0);
        return hash;

        // Each step adds a fixed constant, the new value and a shifted mix of the running hash;
        // starting from 0 with a value of 5 the result is -1640531522.
        static int Combine(int hash, int value) =>
            -1640531527 + (value + ((hash << 6) + (hash >> 2)));
    }

    #endregion
    #region Conversions
    
    /// Convert this object to an XML document to be sent as an e-mail
    /// attachment.
    public XDocument ToXml()
    {
        var xml = new XDocument(new XDeclaration("1.0", "UTF-8", "yes"));
        
        var root = new XElement(XName.Get("feedback"));
        xml.Add(root);
        
        root.Add (new XElement(XName.Get("product"), ProductName));
        root.Add (new XElement(XName.Get("version"), ProductVersion));
        
        // The machine-id element is added only when GetMachineID returns a non-null value.
        if (global::Vallavan.Net.Network.GetMachineID() is { } mid) root.Add
        (   new XElement(XName.Get("machine-id"), mid));
        
        // The message element is always written; a null Description yields an empty element.
        root.Add (new XElement(XName.Get("message"), Description));
    
        // A sender address is written only when it is non-blank and contains '@'; otherwise it is
        // left out without error.
        if (!string.IsNullOrWhiteSpace(FromEmail)
        && FromEmail.Contains('@')) root.Add(new XElement(XName.Get("senderEmail"), FromEmail));
    
        // An empty log adds no element.
        if (Log.Length > 0)
        {   var log = new XElement(XName.Get("log"),
                Convert.ToBase64String(Log.ToArray()));
            root.Add(log);
        }

        // The file is read when ToXml runs, so a file deleted since construction is skipped, while
        // a failure while reading it reaches the caller; the "is var" pattern only binds the
        // bytes.
        if
        (   AttachmentFilePath is { } path && File.Exists(path)
        && File.ReadAllBytes(path) is var file)
        {   var xpath = new XElement
            (   XName.Get("sample"), Convert.ToBase64String(file));
            // Only the file name, without its directory, goes into the attribute.
            xpath.SetAttributeValue
            (XName.Get("filename"), Path.GetFileName(path));
            root.Add(xpath);
        }
        // The screenshot uses the same "sample" element name as the file attachment, so both can
        // appear, told apart by the fixed file name.
        if (ImageAttachmentData.Length > 0)
        {   var ximage = new XElement
            (   XName.Get("sample"),
                Convert.ToBase64String(ImageAttachmentData.ToArray()));
            ximage.SetAttributeValue(XName.Get("filename"), "screenshot.png");
            root.Add(ximage);
        }
        
        return xml;
    }
    
    #endregion
}
