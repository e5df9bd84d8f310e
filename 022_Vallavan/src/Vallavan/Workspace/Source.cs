/*
 * Represents a source either as text already in memory (Text) or as an IFileAccessor that reads it
 * on demand (Access), with Tag 0 and 1 telling the two apart. ReadText blocks on the accessor,
 * ReadTextAsync does not, and AssertCachedText throws for any Access. Each member tests for Text
 * and otherwise casts to Access, so a third subclass would fail those casts. Equality and hashing
 * compare the tag before the item, so a text never matches an accessor.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;

namespace Vallavan.Workspace;

/// <summary>
/// Source text or file accessor
/// </summary>
[Serializable]
[DebuggerDisplay("{__DebugDisplay(),nq}")]
public abstract class Source : IEquatable<Source>, IStructuralEquatable {
    /// <summary>
    /// The internal constructor limits subclasses to this assembly.
    /// </summary>
    internal Source() {
    }

    public bool IsText => this is Source.Text;

    public bool IsAccess => this is Source.Access;
    public int Tag => (this is Source.Access) ? 1 : 0;

    public static Source NewText(string item) => new Text(item);

    public static Source NewAccess(Vallavan.FileSystem.IFileAccessor item) => new Access(item);

    public bool IsCached => !(this is Source.Access);

    /// <summary>
    /// An Access with no Info (None) gets a message without a path; either way the getter never
    /// returns for an Access.
    /// </summary>
    public string AssertCachedText {
        get {
            if (this is Source.Text text) return text.Item;
            var info = ((Source.Access)this).Item.Info;
            if (info == null) throw new Exception("Unexpected uncached source text");
            throw new Exception("Unexpected uncached source text for " + info.Value.Path.Name);
        }
    }

    /// <summary>
    /// Delay defers the type test until the async runs; Text completes at once with its string.
    /// </summary>
    public FSharpAsync<string> ReadTextAsync() =>
        ExtraTopLevelOperators.DefaultAsyncBuilder.Delay(FuncConvert.FromFunc<Unit, FSharpAsync<string>>(_ =>
            this is Source.Text text
                ? ExtraTopLevelOperators.DefaultAsyncBuilder.Return(text.Item)
                : ((Source.Access)this).Item.ReadTextAsync()));

    /// <summary>
    /// The text, read from the file and waited for when the source is an accessor.
    /// </summary>
    public string ReadText() =>
        this is Source.Text text ? text.Item : FSharpAsync.RunSynchronously(ReadTextAsync(), null, null);

    /// <summary>
    /// Text has no path and yields None, represented as null.
    /// </summary>
    public FSharpOption<Vallavan.FileSystem.FilePath> TryPath =>
        this is Source.Access access ? FSharpOption<Vallavan.FileSystem.FilePath>.Some(access.Item.Path) : null;

    internal object __DebugDisplay() =>
        ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Source, string>>(new PrintfFormat<FSharpFunc<Source, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);

    /// <summary>
    /// A null Text counts as zero characters instead of throwing.
    /// </summary>
    public override string ToString() =>
        this is Source.Text text ? $"Text ({text.Item?.Length ?? 0} characters)" : $"Access {((Source.Access)this).Item.Path.Name}";

    public bool Equals(Source obj) {
        // Tags are checked first, so the casts on obj below always match the case of this; Text
        // uses ordinal string equality.
        if (obj == null || this.Tag != obj.Tag) return false;
        if (this is Source.Text text) return string.Equals(text.Item, ((Source.Text)obj).Item);
        return LanguagePrimitives.GenericEqualityER(((Source.Access)this).Item, ((Source.Access)obj).Item);
    }

    public override bool Equals(object obj) => obj is Source item && this.Equals(item);

    public bool Equals(Source obj, IEqualityComparer comp) {
        if (obj == null || this.Tag != obj.Tag) return false;
        // The comparer is used only in the accessor case; Text still uses ordinal string equality.
        if (this is Source.Text text) return string.Equals(text.Item, ((Source.Text)obj).Item);
        return LanguagePrimitives.GenericEqualityWithComparer(comp, ((Source.Access)this).Item, ((Source.Access)obj).Item);
    }

    public bool Equals(object obj, IEqualityComparer comp) => obj is Source item && this.Equals(item, comp);

    public int GetHashCode(IEqualityComparer comp) {
        // Seeding with the tag keeps the cases apart. Text starts at 0 and gives the constant plus
        // the string hash, with a null string hashing as 0. Access starts at 1 and adds
        // (1<<6)+(1>>2)=64, giving the constant plus the item hash plus 64.
        int hash;
        if (this is Source.Text text) {
            hash = 0;
            int itemHash = text.Item == null ? 0 : text.Item.GetHashCode();
            hash = -1640531527 + (itemHash + ((hash << 6) + (hash >> 2)));
            return hash;
        }
        hash = 1;
        hash = -1640531527 + (LanguagePrimitives.GenericHashWithComparer(comp, ((Source.Access)this).Item) + ((hash << 6) + (hash >> 2)));
        return hash;
    }

    public override int GetHashCode() => this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);

    [Serializable]
    [DebuggerTypeProxy(typeof(Source.TextDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Text : Source {
        public string Item { get; }
        internal string item => Item;
        internal Text(string item) {
            this.Item = item;
        }
    }

    [Serializable]
    [DebuggerTypeProxy(typeof(Source.AccessDebugView))]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public sealed class Access : Source {
        public Vallavan.FileSystem.IFileAccessor Item { get; }
        internal Vallavan.FileSystem.IFileAccessor item => Item;
        internal Access(Vallavan.FileSystem.IFileAccessor item) {
            this.Item = item;
        }
    }

    /// <summary>
    /// Debugger proxies show only the wrapped item of each case.
    /// </summary>
    internal class TextDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Source.Text _obj;
        public TextDebugView(Source.Text obj) {
            _obj = obj;
        }
        public string Item => _obj.Item;
    }

    internal class AccessDebugView {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Source.Access _obj;
        public AccessDebugView(Source.Access obj) {
            _obj = obj;
        }
        public Vallavan.FileSystem.IFileAccessor Item => _obj.Item;
    }
}
