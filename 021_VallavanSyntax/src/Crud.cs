using System;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
    /// <summary>
    /// What a record system function does to table data: Create (insert), Read, Update (modify,
    /// rename) or Delete. Each case is one shared instance; equality and ordering use the tag.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.SumType)]
    [Serializable]
    public sealed class Crud : IEquatable<Crud>, IComparable<Crud>, IComparable
    {
        public static class Tags
        {
            public const int Create = 0;
            public const int Read = 1;
            public const int Update = 2;
            public const int Delete = 3;
        }

        internal readonly int _tag;
        internal Crud(int tag) => _tag = tag;

        public static Crud Create { get; } = new Crud(Tags.Create);
        public static Crud Read { get; } = new Crud(Tags.Read);
        public static Crud Update { get; } = new Crud(Tags.Update);
        public static Crud Delete { get; } = new Crud(Tags.Delete);

        public int Tag => _tag;
        public bool IsCreate => _tag == Tags.Create;
        public bool IsRead => _tag == Tags.Read;
        public bool IsUpdate => _tag == Tags.Update;
        public bool IsDelete => _tag == Tags.Delete;

        public override string ToString() => _tag switch { Tags.Create => "Create", Tags.Read => "Read", Tags.Update => "Update", _ => "Delete" };
        public bool Equals(Crud other) => other is not null && other._tag == _tag;
        public override bool Equals(object obj) => obj is Crud other && Equals(other);
        public override int GetHashCode() => _tag;
        public int CompareTo(Crud other) => other is null ? 1 : _tag.CompareTo(other._tag);
        public int CompareTo(object obj) => CompareTo(obj as Crud);

        /// <summary>
        /// The data operation of a Record/RecordRef method: Insert creates; Modify, ModifyAll and
        /// Rename update; Delete and DeleteAll delete; the find/get/count family reads. Any other
        /// method (or type) has none.
        /// </summary>
        public static FSharpOption<Crud> Of(TypeId typeId, string name)
        {
            if (typeId != TypeId.Record && typeId != TypeId.RecordRef || name == null)
                return null;
            static bool Is(string name, string s) => string.Equals(name, s, StringComparison.OrdinalIgnoreCase);
            if (Is(name, "Insert"))
                return FSharpOption<Crud>.Some(Create);
            if (Is(name, "Modify") || Is(name, "ModifyAll") || Is(name, "Rename"))
                return FSharpOption<Crud>.Some(Update);
            if (Is(name, "Delete") || Is(name, "DeleteAll"))
                return FSharpOption<Crud>.Some(Delete);
            return global::Support.ReadFunctionSet.ReadFunctions.Contains(name) ? FSharpOption<Crud>.Some(Read) : null;
        }
    }

    public sealed partial class BuiltInFunctionDefinition
    {
        /// <summary>The table data operation of this method, when it is a record method that has one.</summary>
        public FSharpOption<Crud> Crud => global::Vallavan.Syntax.Crud.Of(typeId, name);
    }
}
