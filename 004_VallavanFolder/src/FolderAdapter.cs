/*
 * Defines two immutable record types in the F# style. Combiners bundles twelve combiner sets, all
 * generic over the same c and r. The constructor sets them once and read-only properties expose
 * them. RecursionControl holds two booleans and gives them value equality, hashing and ordering,
 * with the expression flag compared first and the statement flag second. Both types print
 * themselves through F# structured formatting. The only state is what the constructors store, and
 * no method depends on another being called first.
 */
using System;
using System.Collections;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace Vallavan.Folder {
    /// <summary>
    /// Unlike RecursionControl, this record has no equality or comparison members, so two instances
    /// are equal only if they are the same reference.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class Combiners<c, r>
    {
        /// <summary>
        /// Backing fields are internal and hidden from the debugger, and the shown code assigns
        /// them only in the constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Vallavan.Folder.StmtCombiners<c, r> stmtCombiners;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Vallavan.Folder.ExpCombiners<c, r> expCombiners;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Vallavan.Folder.CodeCombiners<c, r> codeCombiners;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Vallavan.Folder.PropertyCombiners<c, r> propertyCombiners;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Vallavan.Folder.PageCombiners<c, r> pageCombiners;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Vallavan.Folder.ReportCombiners<c, r> reportCombiners;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Vallavan.Folder.TableCombiners<c, r> tableCombiners;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Vallavan.Folder.QueryCombiners<c, r> queryCombiners;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Vallavan.Folder.XmlPortCombiners<c, r> xmlPortCombiners;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Vallavan.Folder.EnumCombiners<c, r> enumCombiners;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Vallavan.Folder.DotNetCombiners<c, r> dotNetCombiners;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Vallavan.Folder.ObjectCombiners<c, r> objectCombiners;

        /// <summary>
        /// The number in each CompilationMapping attribute is the field's position in the record,
        /// and F# reflection uses it to order fields when printing.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public Vallavan.Folder.StmtCombiners<c, r> StmtCombiners => stmtCombiners;
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public Vallavan.Folder.ExpCombiners<c, r> ExpCombiners => expCombiners;
        [CompilationMapping(SourceConstructFlags.Field, 2)]
        public Vallavan.Folder.CodeCombiners<c, r> CodeCombiners => codeCombiners;
        [CompilationMapping(SourceConstructFlags.Field, 3)]
        public Vallavan.Folder.PropertyCombiners<c, r> PropertyCombiners => propertyCombiners;
        [CompilationMapping(SourceConstructFlags.Field, 4)]
        public Vallavan.Folder.PageCombiners<c, r> PageCombiners => pageCombiners;
        [CompilationMapping(SourceConstructFlags.Field, 5)]
        public Vallavan.Folder.ReportCombiners<c, r> ReportCombiners => reportCombiners;
        [CompilationMapping(SourceConstructFlags.Field, 6)]
        public Vallavan.Folder.TableCombiners<c, r> TableCombiners => tableCombiners;
        [CompilationMapping(SourceConstructFlags.Field, 7)]
        public Vallavan.Folder.QueryCombiners<c, r> QueryCombiners => queryCombiners;
        [CompilationMapping(SourceConstructFlags.Field, 8)]
        public Vallavan.Folder.XmlPortCombiners<c, r> XmlPortCombiners => xmlPortCombiners;
        [CompilationMapping(SourceConstructFlags.Field, 9)]
        public Vallavan.Folder.EnumCombiners<c, r> EnumCombiners => enumCombiners;
        [CompilationMapping(SourceConstructFlags.Field, 10)]
        public Vallavan.Folder.DotNetCombiners<c, r> DotNetCombiners => dotNetCombiners;
        [CompilationMapping(SourceConstructFlags.Field, 11)]
        public Vallavan.Folder.ObjectCombiners<c, r> ObjectCombiners => objectCombiners;

        /// <summary>
        /// The DynamicDependency attribute keeps every field and property from being trimmed,
        /// because the "%+A" formatting in ToString reads them through reflection.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Folder.Combiners<,>))]
        public Combiners(Vallavan.Folder.StmtCombiners<c, r> stmtCombiners,
                         Vallavan.Folder.ExpCombiners<c, r> expCombiners,
                         Vallavan.Folder.CodeCombiners<c, r> codeCombiners,
                         Vallavan.Folder.PropertyCombiners<c, r> propertyCombiners,
                         Vallavan.Folder.PageCombiners<c, r> pageCombiners,
                         Vallavan.Folder.ReportCombiners<c, r> reportCombiners,
                         Vallavan.Folder.TableCombiners<c, r> tableCombiners,
                         Vallavan.Folder.QueryCombiners<c, r> queryCombiners,
                         Vallavan.Folder.XmlPortCombiners<c, r> xmlPortCombiners,
                         Vallavan.Folder.EnumCombiners<c, r> enumCombiners,
                         Vallavan.Folder.DotNetCombiners<c, r> dotNetCombiners,
                         Vallavan.Folder.ObjectCombiners<c, r> objectCombiners)
        {
            // Arguments are stored as given with no null checks, so a null combiner set is
            // accepted here and only fails where something later uses it.
            this.stmtCombiners = stmtCombiners;
            this.expCombiners = expCombiners;
            this.codeCombiners = codeCombiners;
            this.propertyCombiners = propertyCombiners;
            this.pageCombiners = pageCombiners;
            this.reportCombiners = reportCombiners;
            this.tableCombiners = tableCombiners;
            this.queryCombiners = queryCombiners;
            this.xmlPortCombiners = xmlPortCombiners;
            this.enumCombiners = enumCombiners;
            this.dotNetCombiners = dotNetCombiners;
            this.objectCombiners = objectCombiners;
        }

        public override string ToString()
        {
            // A "%+A" format for a function from Combiners to string is built, and then invoked on
            // this instance.
            var format = new PrintfFormat<FSharpFunc<Combiners<c, r>, string>, Unit, string, string, Combiners<c, r>>("%+A");
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Combiners<c, r>, string>>(format).Invoke(this);
        }
    }

    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed partial class RecursionControl : IEquatable<RecursionControl>, IStructuralEquatable, IComparable<RecursionControl>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// These two flags are the whole state of the record, and equality, ordering and hashing
        /// all use both of them.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool recurseExpressionFlag;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool recurseStatementFlag;

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public bool recurseExpression => recurseExpressionFlag;
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public bool recurseStatement => recurseStatementFlag;

        /// <summary>
        /// The DynamicDependency attribute keeps the fields and properties for reflection-based
        /// printing, as it does in Combiners.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(Vallavan.Folder.RecursionControl))]
        public RecursionControl(bool recurseExpression, bool recurseStatement)
        {
            this.recurseExpressionFlag = recurseExpression;
            this.recurseStatementFlag = recurseStatement;
        }

        public override string ToString()
        {
            var format = new PrintfFormat<FSharpFunc<RecursionControl, string>, Unit, string, string, RecursionControl>("%+A");
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<RecursionControl, string>>(format).Invoke(this);
        }

        /// <summary>
        /// False maps to 0 and true to 1 before subtracting, so the result is always -1, 0 or 1 and
        /// false sorts before true.
        /// </summary>
        private static int CompareFlags(bool left, bool right) => (left ? 1 : 0) - (right ? 1 : 0);

        /// <summary>
        /// A null argument sorts below any instance. Example: this (true,false) against
        /// (false,true) gives 1 - 0 = 1 from the expression flags, so the statement flags are never
        /// compared.
        /// </summary>
        public int CompareTo(RecursionControl obj)
        {
            if (obj == null)
            {
                return 1;
            }
            int result = CompareFlags(recurseExpressionFlag, obj.recurseExpressionFlag);
            if (result != 0)
            {
                return result;
            }
            return CompareFlags(recurseStatementFlag, obj.recurseStatementFlag);
        }

        /// <summary>
        /// The cast throws InvalidCastException for any object that is not a RecursionControl. A
        /// null argument casts to null and returns 1.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((RecursionControl)obj);

        /// <summary>
        /// The comparer is ignored because both fields are booleans and are compared directly.
        /// </summary>
        public int CompareTo(object obj, IComparer comp) => CompareTo((RecursionControl)obj);

        /// <summary>
        /// The statement flag is mixed in first and the expression flag second, using shifts of the
        /// running hash. Arithmetic wraps on overflow in the default unchecked context.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int hash = 0;
            // Starting from 0, both shifts give 0, so this step yields -1640531527 plus the flag.
            // A true statement flag gives -1640531526.
            hash = -1640531527 + ((recurseStatementFlag ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + ((recurseExpressionFlag ? 1 : 0) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        /// <summary>
        /// The generic comparer passed here goes unused, since GetHashCode(IEqualityComparer) reads
        /// only the two flags.
        /// </summary>
        public override int GetHashCode() => GetHashCode(LanguagePrimitives.GenericEqualityComparer);

        /// <summary>
        /// The comparer is ignored, so structural and plain equality always agree.
        /// </summary>
        public bool Equals(RecursionControl obj, IEqualityComparer comp) => Equals(obj);

        public bool Equals(object obj, IEqualityComparer comp) =>
            obj is RecursionControl other && Equals(other, comp);

        /// <summary>
        /// Two instances are equal exactly when both flags match. That is the same case in which
        /// CompareTo returns 0, and such instances also produce the same hash.
        /// </summary>
        public bool Equals(RecursionControl obj) =>
            obj != null
            && recurseExpressionFlag == obj.recurseExpressionFlag
            && recurseStatementFlag == obj.recurseStatementFlag;

        /// <summary>
        /// Any object that is not a RecursionControl, null included, is unequal, so this override
        /// never throws.
        /// </summary>
        public override bool Equals(object obj) => obj is RecursionControl other && Equals(other);
    }
}
