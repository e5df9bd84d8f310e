/*
 * Bundles fifteen caller-supplied functions, each of which maps one kind of table syntax (keys,
 * fields, system fields or field groups) to a result of type r. Every function is curried and
 * takes a value of type c as its first argument, so one c value can be handed to each call. Child
 * parts arrive as Folded<X, r> values, while plain Identifier, bool, SystemField and similar
 * values arrive unchanged. The constructor stores the functions, the read-only properties hand
 * them back, and no other state is kept.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;

namespace Vallavan.Folder
{
    /// <summary>
    /// CompilationMapping(RecordType) makes F# code see this class as a record, so it can be built
    /// and read with record syntax and FSharpValue reflection. Serializable opts it into .NET
    /// serializers, which also have to serialize every stored function object.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class TableCombiners<c, r>
    {
        /// <summary>
        /// Backing fields are hidden from the debugger so each function shows once, under its
        /// public property. They are assigned only by the constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, r> keyEmptyFolder;
        
        /// <summary>
        /// Takes two Folded&lt;Key, r&gt; values and returns one r. With keyEmptyFolder covering
        /// the zero-key case, this shape lets a key list of any length be reduced pair by pair.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Folded<Key, r>, FSharpFunc<Folded<Key, r>, r>>> keySequenceFolder;
        
        /// <summary>
        /// Applied one argument at a time with Invoke: c, then the bool, the Identifier, the folded
        /// identifier list, the folded Property and the positions. Stopping before the positions
        /// yields a partially applied function, not an r.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<bool, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpList<Identifier>, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>>>> keyFolder;
        
        /// <summary>
        /// Combines the already folded Key with the positions into the result for a whole key set.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Folded<Key, r>, FSharpFunc<ImmutableArray<Position>, r>>> keysFolder;
        
        /// <summary>
        /// Same two-into-one shape as keySequenceFolder. Among the fifteen functions there is no
        /// empty-case counterpart for fields, unlike keys and field groups.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Folded<Field, r>, FSharpFunc<Folded<Field, r>, r>>> fieldSequenceFolder;
        
        /// <summary>
        /// Receives the raw (int, Identifier, TypeDefinition) tuple and also the
        /// Folded&lt;TypeDefinition, r&gt;. The function can therefore use both the original type
        /// definition and its folded form.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Tuple<int, Identifier, TypeDefinition>, FSharpFunc<Folded<TypeDefinition, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fieldFolder;
        
        /// <summary>
        /// Apart from the two empty-case functions, this is the only function with no Folded
        /// argument. It gets the SystemField value itself.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<SystemField, r>> systemFieldFolder;
        
        /// <summary>
        /// Takes one folded SystemField and a folded list of further SystemField values, then
        /// returns their combined r.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Folded<SystemField, r>, FSharpFunc<Folded<FSharpList<SystemField>, r>, r>>> systemFieldsFolder;
        
        /// <summary>
        /// Gets the folded Identifier and folded Property plus the positions.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fieldModificationFolder;
        
        /// <summary>
        /// Mirrors keysFolder for fields: one folded Field plus positions.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Folded<Field, r>, FSharpFunc<ImmutableArray<Position>, r>>> fieldsFolder;
        
        /// <summary>
        /// Called with only the c value. It supplies the result when there are no field groups to
        /// combine.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, r> fieldGroupEmptyFolder;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Folded<FieldGroup, r>, FSharpFunc<Folded<FieldGroup, r>, r>>> fieldGroupSequenceFolder;
        
        /// <summary>
        /// From C#, pass FSharpOption&lt;int&gt;.None, which is a null reference at runtime, or
        /// FSharpOption&lt;int&gt;.Some(n) as the second argument.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<FSharpOption<int>, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpList<Identifier>, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>>>> fieldGroupFolder;
        
        /// <summary>
        /// The FieldGroupModification argument is passed unfolded, between the folded Identifier
        /// and the folded identifier list.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<FieldGroupModification, FSharpFunc<Folded<FSharpList<Identifier>, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>>>> fieldGroupModificationFolder;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal FSharpFunc<c, FSharpFunc<Folded<FieldGroup, r>, FSharpFunc<ImmutableArray<Position>, r>>> fieldGroupsFolder;
        
        /// <summary>
        /// Index 0 places this property first in the F# record. Indices 0 through 14 follow the
        /// constructor's parameter order, and F# reflection relies on that match to build and read
        /// the record.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpFunc<c, r> fKeyEmpty
        {
            [DebuggerNonUserCode]
            get{ return this.keyEmptyFolder; }
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpFunc<c, FSharpFunc<Folded<Key, r>, FSharpFunc<Folded<Key, r>, r>>> fKeySequence
        {
            [DebuggerNonUserCode]
            get{ return this.keySequenceFolder; }
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public FSharpFunc<c, FSharpFunc<bool, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpList<Identifier>, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>>>> fKey
        {
            [DebuggerNonUserCode]
            get{ return this.keyFolder; }
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public FSharpFunc<c, FSharpFunc<Folded<Key, r>, FSharpFunc<ImmutableArray<Position>, r>>> fKeys
        {
            [DebuggerNonUserCode]
            get{ return this.keysFolder; }
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public FSharpFunc<c, FSharpFunc<Folded<Field, r>, FSharpFunc<Folded<Field, r>, r>>> fFieldSequence
        {
            [DebuggerNonUserCode]
            get{ return this.fieldSequenceFolder; }
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public FSharpFunc<c, FSharpFunc<Tuple<int, Identifier, TypeDefinition>, FSharpFunc<Folded<TypeDefinition, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fField
        {
            [DebuggerNonUserCode]
            get{ return this.fieldFolder; }
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public FSharpFunc<c, FSharpFunc<SystemField, r>> fSystemField
        {
            [DebuggerNonUserCode]
            get{ return this.systemFieldFolder; }
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public FSharpFunc<c, FSharpFunc<Folded<SystemField, r>, FSharpFunc<Folded<FSharpList<SystemField>, r>, r>>> fSystemFields
        {
            [DebuggerNonUserCode]
            get{ return this.systemFieldsFolder; }
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fFieldModification
        {
            [DebuggerNonUserCode]
            get{ return this.fieldModificationFolder; }
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public FSharpFunc<c, FSharpFunc<Folded<Field, r>, FSharpFunc<ImmutableArray<Position>, r>>> fFields
        {
            [DebuggerNonUserCode]
            get{ return this.fieldsFolder; }
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 10)]
        public FSharpFunc<c, r> fFieldGroupEmpty
        {
            [DebuggerNonUserCode]
            get{ return this.fieldGroupEmptyFolder; }
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 11)]
        public FSharpFunc<c, FSharpFunc<Folded<FieldGroup, r>, FSharpFunc<Folded<FieldGroup, r>, r>>> fFieldGroupSequence
        {
            [DebuggerNonUserCode]
            get{ return this.fieldGroupSequenceFolder; }
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 12)]
        public FSharpFunc<c, FSharpFunc<FSharpOption<int>, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpList<Identifier>, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>>>> fFieldGroup
        {
            [DebuggerNonUserCode]
            get{ return this.fieldGroupFolder; }
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 13)]
        public FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<FieldGroupModification, FSharpFunc<Folded<FSharpList<Identifier>, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>>>> fFieldGroupModification
        {
            [DebuggerNonUserCode]
            get{ return this.fieldGroupModificationFolder; }
        }
        
        [CompilationMapping(SourceConstructFlags.Field, 14)]
        public FSharpFunc<c, FSharpFunc<Folded<FieldGroup, r>, FSharpFunc<ImmutableArray<Position>, r>>> fFieldGroups
        {
            [DebuggerNonUserCode]
            get{ return this.fieldGroupsFolder; }
        }
        
        /// <summary>
        /// DynamicDependency keeps every field and property when the assembly is trimmed, so
        /// reflection-based printing in ToString still finds them. Parameters are taken in record
        /// index order and stored as given, with no null checks. A null function fails only when
        /// someone later applies it.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(TableCombiners<,>))]
        public TableCombiners(FSharpFunc<c, r> fKeyEmpty, FSharpFunc<c, FSharpFunc<Folded<Key, r>, FSharpFunc<Folded<Key, r>, r>>> fKeySequence, FSharpFunc<c, FSharpFunc<bool, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpList<Identifier>, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>>>> fKey, FSharpFunc<c, FSharpFunc<Folded<Key, r>, FSharpFunc<ImmutableArray<Position>, r>>> fKeys, FSharpFunc<c, FSharpFunc<Folded<Field, r>, FSharpFunc<Folded<Field, r>, r>>> fFieldSequence, FSharpFunc<c, FSharpFunc<Tuple<int, Identifier, TypeDefinition>, FSharpFunc<Folded<TypeDefinition, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>>> fField, FSharpFunc<c, FSharpFunc<SystemField, r>> fSystemField, FSharpFunc<c, FSharpFunc<Folded<SystemField, r>, FSharpFunc<Folded<FSharpList<SystemField>, r>, r>>> fSystemFields, FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>> fFieldModification, FSharpFunc<c, FSharpFunc<Folded<Field, r>, FSharpFunc<ImmutableArray<Position>, r>>> fFields, FSharpFunc<c, r> fFieldGroupEmpty, FSharpFunc<c, FSharpFunc<Folded<FieldGroup, r>, FSharpFunc<Folded<FieldGroup, r>, r>>> fFieldGroupSequence, FSharpFunc<c, FSharpFunc<FSharpOption<int>, FSharpFunc<Identifier, FSharpFunc<Folded<FSharpList<Identifier>, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>>>> fFieldGroup, FSharpFunc<c, FSharpFunc<Folded<Identifier, r>, FSharpFunc<FieldGroupModification, FSharpFunc<Folded<FSharpList<Identifier>, r>, FSharpFunc<Folded<Property, r>, FSharpFunc<ImmutableArray<Position>, r>>>>>> fFieldGroupModification, FSharpFunc<c, FSharpFunc<Folded<FieldGroup, r>, FSharpFunc<ImmutableArray<Position>, r>>> fFieldGroups)
        {
            this.keyEmptyFolder = fKeyEmpty;
            this.keySequenceFolder = fKeySequence;
            this.keyFolder = fKey;
            this.keysFolder = fKeys;
            this.fieldSequenceFolder = fFieldSequence;
            this.fieldFolder = fField;
            this.systemFieldFolder = fSystemField;
            this.systemFieldsFolder = fSystemFields;
            this.fieldModificationFolder = fFieldModification;
            this.fieldsFolder = fFields;
            this.fieldGroupEmptyFolder = fFieldGroupEmpty;
            this.fieldGroupSequenceFolder = fFieldGroupSequence;
            this.fieldGroupFolder = fFieldGroup;
            this.fieldGroupModificationFolder = fFieldGroupModification;
            this.fieldGroupsFolder = fFieldGroups;
        }
        
        public override string ToString()
        {
            // "%+A" uses F# structured formatting to print every record member by name. Each
            // stored function appears as an opaque function value, not as its code.
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<TableCombiners<c, r>, string>, Unit, string, string, TableCombiners<c, r>>("%+A")).Invoke(this);
        }
    }
}
