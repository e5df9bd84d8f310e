/*
 * Combines integer results that have already been folded from child items (field groups, query
 * elements, XmlPort nodes, enum values, expressions and properties) by taking their maximum. Empty
 * collections yield 0, pairwise closures keep the larger of two list results, and per-node
 * closures return the largest of their children's values. Each type subclasses an F# function type
 * so it can be passed where F# code expects a curried function, and the stateless ones share a
 * static Instance. The builders take five arguments and return a new calculator that captures the
 * accumulators and computes the maximum only when it is later applied to positions. The max and
 * selector closures accept the unit context, identifiers, references and positions only to fit
 * their signatures; their results come solely from the ResultValue of their Folded arguments.
 */
namespace Vallavan.Folder;

using Vallavan.Syntax;

public static partial class SuperCombiner
{
    /// <summary>
    /// Gives the starting value when a field group list is empty. Because it returns 0, a list with
    /// no groups adds nothing to an enclosing maximum unless every other operand is negative.
    /// </summary>
    [System.Serializable]
    internal sealed class EmptyFieldGroupDepth : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, int>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal EmptyFieldGroupDepth() { }

        /// <summary>
        /// The unit argument carries no data, so the result is the constant 0 on every call.
        /// </summary>
        public override int Invoke(Microsoft.FSharp.Core.Unit ctx)
        {
            return 0;
        }

        /// <summary>
        /// The closure holds no state, so one shared instance can serve every fold.
        /// </summary>
        internal static readonly EmptyFieldGroupDepth Instance = new EmptyFieldGroupDepth();
    }

    /// <summary>
    /// Reduces two folded field group results to one value by keeping the larger. Together with
    /// EmptyFieldGroupDepth it turns a whole list into its maximum, for example results 2, 5 and 3
    /// give 5.
    /// </summary>
    [System.Serializable]
    internal sealed class FieldGroupDepthMax : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<FieldGroup, int>, Folded<FieldGroup, int>, int>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal FieldGroupDepthMax() { }

        /// <summary>
        /// Only the two ResultValue integers are compared. The Folded wrappers are read and never
        /// changed.
        /// </summary>
        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<FieldGroup, int> fg1acc, Folded<FieldGroup, int> fg2acc)
        {
            int first;
            int second;
            first = fg1acc.ResultValue;
            second = fg2acc.ResultValue;
            // A strict comparison means that on a tie the second value is returned, which is the
            // same number, so 4 and 4 give 4 and 3 and 6 give 6.
            if (first > second) 
            { 
                return first;
            }

            return second;
        }

        /// <summary>
        /// Stateless, so a single shared instance is reused.
        /// </summary>
        internal static readonly FieldGroupDepthMax Instance = new FieldGroupDepthMax();
    }

    /// <summary>
    /// Applies the first step of a two-step curried call. It takes five arguments in one Invoke,
    /// which OptimizedClosures.FSharpFunc provides for direct multi-argument calls, and returns a
    /// function that still waits for the position array.
    /// </summary>
    [System.Serializable]
    internal sealed class ObjectDepthBuilder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Core.FSharpOption<int>, Identifier, Folded<Microsoft.FSharp.Collections.FSharpList<Identifier>, int>, Folded<Property, int>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, int>>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ObjectDepthBuilder() { }

        /// <summary>
        /// Builds a new ObjectDepthCalculator on each call, because each call captures different
        /// accumulators; nothing is computed until the returned function is applied.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, int> Invoke(Microsoft.FSharp.Core.Unit ctx, Microsoft.FSharp.Core.FSharpOption<int> no, Identifier id, Folded<Microsoft.FSharp.Collections.FSharpList<Identifier>, int> fieldsacc, Folded<Property, int> pacc)
        {
            return new ObjectDepthCalculator(this, ctx, no, id, fieldsacc, pacc);
        }

        /// <summary>
        /// The builder keeps no per-call data, since each call's captured values go into the new
        /// calculator, so one shared instance is enough.
        /// </summary>
        internal static readonly ObjectDepthBuilder Instance = new ObjectDepthBuilder();
    }

    /// <summary>
    /// Holds the five values captured by ObjectDepthBuilder until the position array arrives, then
    /// returns the larger of the fields and properties results.
    /// </summary>
    [System.Serializable]
    internal sealed class ObjectDepthCalculator : Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        /// <summary>
        /// Back-reference to the builder that made this calculator. DebuggerBrowsable Never hides
        /// it from debugger variable windows.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public ObjectDepthBuilder Owner;

        /// <summary>
        /// The unit context passed to the builder, stored with the other captured arguments.
        /// </summary>
        public Microsoft.FSharp.Core.Unit ctx;

        public Microsoft.FSharp.Core.FSharpOption<int> no;

        public Identifier id;

        /// <summary>
        /// The folded result for the list of field identifiers; it is one of the two operands of
        /// the maximum.
        /// </summary>
        public Folded<Microsoft.FSharp.Collections.FSharpList<Identifier>, int> fieldsacc;

        /// <summary>
        /// The folded result for the properties; it is the other operand of the maximum.
        /// </summary>
        public Folded<Property, int> pacc;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ObjectDepthCalculator(ObjectDepthBuilder owner, Microsoft.FSharp.Core.Unit ctx, Microsoft.FSharp.Core.FSharpOption<int> no, Identifier id, Folded<Microsoft.FSharp.Collections.FSharpList<Identifier>, int> fieldsacc, Folded<Property, int> pacc)
        {
            this.Owner = owner;
            this.ctx = ctx;
            this.no = no;
            this.id = id;
            this.fieldsacc = fieldsacc;
            this.pacc = pacc;
        }

        /// <summary>
        /// The position array p does not affect the result. Only the fields and properties results
        /// are compared, for example fields 3 and properties 1 give 3.
        /// </summary>
        public override int Invoke(System.Collections.Immutable.ImmutableArray<Position> p)
        {
            int first;
            int second;
            Folded<Microsoft.FSharp.Collections.FSharpList<Identifier>, int> fields;
            Folded<Property, int> properties;
            fields = this.fieldsacc;
            properties = this.pacc;
            first = fields.ResultValue;
            second = properties.ResultValue;
            // On a tie the properties value is returned, which equals the fields value.
            if (first > second) 
            { 
                return first;
            }

            return second;
        }
    }

    /// <summary>
    /// First step of the field modification calculation. It captures five arguments and returns a
    /// calculator that combines three folded results once positions are supplied.
    /// </summary>
    [System.Serializable]
    internal sealed class FieldModificationDepthBuilder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<Identifier, int>, FieldGroupModification, Folded<Microsoft.FSharp.Collections.FSharpList<Identifier>, int>, Folded<Property, int>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, int>>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal FieldModificationDepthBuilder() { }

        /// <summary>
        /// A fresh calculator is allocated per call so that each one keeps its own accumulators.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, int> Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<Identifier, int> aidacc, FieldGroupModification fgm, Folded<Microsoft.FSharp.Collections.FSharpList<Identifier>, int> fieldsacc, Folded<Property, int> pacc)
        {
            return new FieldModificationDepthCalculator(this, ctx, aidacc, fgm, fieldsacc, pacc);
        }

        /// <summary>
        /// Shared instance; the builder itself holds no state.
        /// </summary>
        internal static readonly FieldModificationDepthBuilder Instance = new FieldModificationDepthBuilder();
    }

    /// <summary>
    /// Holds the arguments captured by FieldModificationDepthBuilder and, when applied to
    /// positions, returns the largest of the identifier, fields and properties results.
    /// </summary>
    [System.Serializable]
    internal sealed class FieldModificationDepthCalculator : Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public FieldModificationDepthBuilder Owner;

        public Microsoft.FSharp.Core.Unit ctx;

        /// <summary>
        /// Folded result for the identifier; it is the first of the three compared values.
        /// </summary>
        public Folded<Identifier, int> aidacc;

        /// <summary>
        /// The modification itself. It is captured with the other arguments, but Invoke reads only
        /// the three Folded results.
        /// </summary>
        public FieldGroupModification fgm;

        public Folded<Microsoft.FSharp.Collections.FSharpList<Identifier>, int> fieldsacc;

        public Folded<Property, int> pacc;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal FieldModificationDepthCalculator(FieldModificationDepthBuilder owner, Microsoft.FSharp.Core.Unit ctx, Folded<Identifier, int> aidacc, FieldGroupModification fgm, Folded<Microsoft.FSharp.Collections.FSharpList<Identifier>, int> fieldsacc, Folded<Property, int> pacc)
        {
            this.Owner = owner;
            this.ctx = ctx;
            this.aidacc = aidacc;
            this.fgm = fgm;
            this.fieldsacc = fieldsacc;
            this.pacc = pacc;
        }

        /// <summary>
        /// Computes a three-way maximum in two steps: first identifiers against fields, then that
        /// winner against properties. For example, with identifier 2, fields 7 and properties 4,
        /// the first step gives 7 and the second keeps 7.
        /// </summary>
        public override int Invoke(System.Collections.Immutable.ImmutableArray<Position> p)
        {
            int result;
            int left;
            int right;
            Folded<Identifier, int> identifiers;
            Folded<Microsoft.FSharp.Collections.FSharpList<Identifier>, int> fields;
            Folded<Property, int> properties;
            identifiers = this.aidacc;
            fields = this.fieldsacc;
            properties = this.pacc;
            left = identifiers.ResultValue;
            right = fields.ResultValue;
            // The left variable is reused for the properties value just below, so the winner of
            // the first comparison must be stored in result before left is overwritten.
            result = left > right ? left : right;
            left = properties.ResultValue;
            // Ties go to properties, which has the same value, so the maximum is unchanged.
            if (result > left) 
            { 
                return result;
            }

            return left;
        }
    }

    /// <summary>
    /// Passes a single field group's folded value through unchanged. The position array is ignored,
    /// so the same field group result gives the same number wherever it appears.
    /// </summary>
    [System.Serializable]
    internal sealed class FieldGroupDepthSelector : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<FieldGroup, int>, System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal FieldGroupDepthSelector() { }

        /// <summary>
        /// Returns fgacc.ResultValue as is; no maximum is needed because there is only one operand.
        /// </summary>
        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<FieldGroup, int> fgacc, System.Collections.Immutable.ImmutableArray<Position> p)
        {
            return fgacc.ResultValue;
        }

        internal static readonly FieldGroupDepthSelector Instance = new FieldGroupDepthSelector();
    }

    /// <summary>
    /// Passes a single query element's folded value through; the positions do not affect it.
    /// </summary>
    [System.Serializable]
    internal sealed class QueryElementDepthSelector : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<QueryElement, int>, System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal QueryElementDepthSelector() { }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<QueryElement, int> eacc, System.Collections.Immutable.ImmutableArray<Position> p)
        {
            // The element's result is returned unchanged.
            return eacc.ResultValue;
        }

        internal static readonly QueryElementDepthSelector Instance = new QueryElementDepthSelector();
    }

    /// <summary>
    /// Starting value 0 for an empty list of query elements, so an empty list contributes no depth
    /// of its own.
    /// </summary>
    [System.Serializable]
    internal sealed class EmptyQueryDepth : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, int>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal EmptyQueryDepth() { }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx)
        {
            return 0;
        }

        internal static readonly EmptyQueryDepth Instance = new EmptyQueryDepth();
    }

    /// <summary>
    /// Pairwise maximum over query element results; with EmptyQueryDepth as the seed, a list of 1,
    /// 4 and 2 reduces to 4.
    /// </summary>
    [System.Serializable]
    internal sealed class QueryElementDepthMax : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<QueryElement, int>, Folded<QueryElement, int>, int>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal QueryElementDepthMax() { }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<QueryElement, int> e1acc, Folded<QueryElement, int> e2acc)
        {
            int first;
            int second;
            first = e1acc.ResultValue;
            second = e2acc.ResultValue;
            // A tie returns the second value, which equals the first.
            if (first > second) 
            { 
                return first;
            }

            return second;
        }

        internal static readonly QueryElementDepthMax Instance = new QueryElementDepthMax();
    }

    /// <summary>
    /// Forwards the folded result of an abstract query element unchanged, ignoring its positions.
    /// </summary>
    [System.Serializable]
    internal sealed class AbstractQueryElementDepthSelector : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<AbstractQueryElement, int>, System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal AbstractQueryElementDepthSelector() { }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<AbstractQueryElement, int> aqeacc, System.Collections.Immutable.ImmutableArray<Position> p)
        {
            return aqeacc.ResultValue;
        }

        internal static readonly AbstractQueryElementDepthSelector Instance = new AbstractQueryElementDepthSelector();
    }

    /// <summary>
    /// First step of the query reference calculation. It captures the name, the object reference
    /// and two accumulators, and returns a calculator that waits for positions.
    /// </summary>
    [System.Serializable]
    internal sealed class QueryReferenceDepthBuilder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Identifier, ObjectReference, Folded<QueryElement, int>, Folded<Property, int>, Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, int>>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal QueryReferenceDepthBuilder() { }

        /// <summary>
        /// Allocates a new calculator per call, so no captured values are shared between
        /// references.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, int> Invoke(Microsoft.FSharp.Core.Unit ctx, Identifier id, ObjectReference tref, Folded<QueryElement, int> qeacc, Folded<Property, int> pracc)
        {
            return new QueryReferenceDepthCalculator(this, ctx, id, tref, qeacc, pracc);
        }

        internal static readonly QueryReferenceDepthBuilder Instance = new QueryReferenceDepthBuilder();
    }

    /// <summary>
    /// Stores what QueryReferenceDepthBuilder captured. When applied, it returns the larger of the
    /// query element and property results.
    /// </summary>
    [System.Serializable]
    internal sealed class QueryReferenceDepthCalculator : Microsoft.FSharp.Core.FSharpFunc<System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public QueryReferenceDepthBuilder Owner;

        public Microsoft.FSharp.Core.Unit ctx;

        public Identifier id;

        /// <summary>
        /// The referenced object. It is captured with the other arguments, but Invoke does not read
        /// it.
        /// </summary>
        public ObjectReference tref;

        public Folded<QueryElement, int> qeacc;

        public Folded<Property, int> pracc;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal QueryReferenceDepthCalculator(QueryReferenceDepthBuilder owner, Microsoft.FSharp.Core.Unit ctx, Identifier id, ObjectReference tref, Folded<QueryElement, int> qeacc, Folded<Property, int> pracc)
        {
            this.Owner = owner;
            this.ctx = ctx;
            this.id = id;
            this.tref = tref;
            this.qeacc = qeacc;
            this.pracc = pracc;
        }

        /// <summary>
        /// Only qeacc and pracc decide the result, for example elements 5 and properties 5 give 5.
        /// The positions argument is ignored.
        /// </summary>
        public override int Invoke(System.Collections.Immutable.ImmutableArray<Position> positions)
        {
            int first;
            int second;
            Folded<QueryElement, int> elements;
            Folded<Property, int> properties;
            elements = this.qeacc;
            properties = this.pracc;
            first = elements.ResultValue;
            second = properties.ResultValue;
            if (first > second) 
            { 
                return first;
            }

            return second;
        }
    }

    /// <summary>
    /// Single-step five-argument closure for a field whose identifier is optional. It returns the
    /// larger of the field and property results.
    /// </summary>
    [System.Serializable]
    internal sealed class OptionalFieldDepthMax : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Identifier, Folded<Microsoft.FSharp.Core.FSharpOption<Identifier>, int>, Folded<Property, int>, System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal OptionalFieldDepthMax() { }

        /// <summary>
        /// The identifier and positions are not read; the result comes from fieldacc and pracc, for
        /// example 0 and 2 give 2.
        /// </summary>
        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Identifier id, Folded<Microsoft.FSharp.Core.FSharpOption<Identifier>, int> fieldacc, Folded<Property, int> pracc, System.Collections.Immutable.ImmutableArray<Position> positions)
        {
            int first;
            int second;
            first = fieldacc.ResultValue;
            second = pracc.ResultValue;
            if (first > second) 
            { 
                return first;
            }

            return second;
        }

        internal static readonly OptionalFieldDepthMax Instance = new OptionalFieldDepthMax();
    }

    /// <summary>
    /// Same rule as OptionalFieldDepthMax, but for a field whose identifier is always present: the
    /// maximum of the field and property results.
    /// </summary>
    [System.Serializable]
    internal sealed class NamedFieldDepthMax : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Identifier, Folded<Identifier, int>, Folded<Property, int>, System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal NamedFieldDepthMax() { }

        /// <summary>
        /// Ties return the property result, which equals the field result.
        /// </summary>
        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Identifier name, Folded<Identifier, int> fieldacc, Folded<Property, int> pracc, System.Collections.Immutable.ImmutableArray<Position> positions)
        {
            int first;
            int second;
            first = fieldacc.ResultValue;
            second = pracc.ResultValue;
            if (first > second) 
            { 
                return first;
            }

            return second;
        }

        internal static readonly NamedFieldDepthMax Instance = new NamedFieldDepthMax();
    }

    /// <summary>
    /// Forwards one XmlPort node's folded value unchanged; the positions are ignored.
    /// </summary>
    [System.Serializable]
    internal sealed class XmlPortNodeDepthSelector : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<XmlPortNode, int>, System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XmlPortNodeDepthSelector() { }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<XmlPortNode, int> nacc, System.Collections.Immutable.ImmutableArray<Position> p)
        {
            return nacc.ResultValue;
        }

        internal static readonly XmlPortNodeDepthSelector Instance = new XmlPortNodeDepthSelector();
    }

    /// <summary>
    /// Seed value 0 for an empty list of XmlPort nodes, so a childless node adds nothing to a later
    /// maximum.
    /// </summary>
    [System.Serializable]
    internal sealed class EmptyXmlPortDepth : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, int>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal EmptyXmlPortDepth() { }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx)
        {
            return 0;
        }

        internal static readonly EmptyXmlPortDepth Instance = new EmptyXmlPortDepth();
    }

    /// <summary>
    /// Pairwise maximum used to reduce a list of XmlPort node results together with
    /// EmptyXmlPortDepth, for example 1 and 3 give 3.
    /// </summary>
    [System.Serializable]
    internal sealed class XmlPortNodeDepthMax : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<XmlPortNode, int>, Folded<XmlPortNode, int>, int>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XmlPortNodeDepthMax() { }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<XmlPortNode, int> e1acc, Folded<XmlPortNode, int> e2acc)
        {
            int first;
            int second;
            first = e1acc.ResultValue;
            second = e2acc.ResultValue;
            // A strict greater-than means that on equal values the second operand is returned.
            if (first > second) 
            { 
                return first;
            }

            return second;
        }

        internal static readonly XmlPortNodeDepthMax Instance = new XmlPortNodeDepthMax();
    }

    /// <summary>
    /// Forwards the folded value of an abstract XmlPort node unchanged.
    /// </summary>
    [System.Serializable]
    internal sealed class AbstractXmlPortNodeDepthSelector : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<AbstractXmlPortNode, int>, System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal AbstractXmlPortNodeDepthSelector() { }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<AbstractXmlPortNode, int> nacc, System.Collections.Immutable.ImmutableArray<Position> p)
        {
            return nacc.ResultValue;
        }

        internal static readonly AbstractXmlPortNodeDepthSelector Instance = new AbstractXmlPortNodeDepthSelector();
    }

    /// <summary>
    /// Combines a table-bound XmlPort node: the larger of its child node results and its property
    /// results. The name and the table reference are not read.
    /// </summary>
    [System.Serializable]
    internal sealed class XmlPortTableDepthMax : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Identifier, ObjectReference, Folded<XmlPortNode, int>, Folded<Property, int>, int>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XmlPortTableDepthMax() { }

        /// <summary>
        /// For example, child nodes 6 and properties 2 give 6.
        /// </summary>
        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Identifier name, ObjectReference table, Folded<XmlPortNode, int> nacc, Folded<Property, int> pacc)
        {
            int first;
            int second;
            first = nacc.ResultValue;
            second = pacc.ResultValue;
            if (first > second) 
            { 
                return first;
            }

            return second;
        }

        internal static readonly XmlPortTableDepthMax Instance = new XmlPortTableDepthMax();
    }

    /// <summary>
    /// Same maximum as XmlPortTableDepthMax, for a named node that has no table reference argument.
    /// </summary>
    [System.Serializable]
    internal sealed class XmlPortNamedDepthMax : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Identifier, Folded<XmlPortNode, int>, Folded<Property, int>, int>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XmlPortNamedDepthMax() { }

        /// <summary>
        /// Child node results and property results are compared; ties return the property value.
        /// </summary>
        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Identifier name, Folded<XmlPortNode, int> nacc, Folded<Property, int> pacc)
        {
            int first;
            int second;
            first = nacc.ResultValue;
            second = pacc.ResultValue;
            if (first > second) 
            { 
                return first;
            }

            return second;
        }

        internal static readonly XmlPortNamedDepthMax Instance = new XmlPortNamedDepthMax();
    }

    /// <summary>
    /// First step for an XmlPort node that has an expression. It captures the expression, node and
    /// property accumulators and returns a calculator that takes a single Position rather than a
    /// position array.
    /// </summary>
    [System.Serializable]
    internal sealed class XmlPortPositionDepthBuilder : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Identifier, Folded<Expression, int>, Folded<XmlPortNode, int>, Folded<Property, int>, Microsoft.FSharp.Core.FSharpFunc<Position, int>>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XmlPortPositionDepthBuilder() { }

        /// <summary>
        /// Each call builds its own calculator so that the captured accumulators stay separate.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override Microsoft.FSharp.Core.FSharpFunc<Position, int> Invoke(Microsoft.FSharp.Core.Unit ctx, Identifier name, Folded<Expression, int> eacc, Folded<XmlPortNode, int> nacc, Folded<Property, int> pacc)
        {
            return new XmlPortPositionDepthCalculator(this, ctx, name, eacc, nacc, pacc);
        }

        internal static readonly XmlPortPositionDepthBuilder Instance = new XmlPortPositionDepthBuilder();
    }

    /// <summary>
    /// Holds the values captured by XmlPortPositionDepthBuilder. When applied to a position, it
    /// returns the largest of the expression, child node and property results.
    /// </summary>
    [System.Serializable]
    internal sealed class XmlPortPositionDepthCalculator : Microsoft.FSharp.Core.FSharpFunc<Position, int>
    {
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public XmlPortPositionDepthBuilder Owner;

        public Microsoft.FSharp.Core.Unit ctx;

        public Identifier name;

        public Folded<Expression, int> eacc;

        public Folded<XmlPortNode, int> nacc;

        public Folded<Property, int> pacc;

        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal XmlPortPositionDepthCalculator(XmlPortPositionDepthBuilder owner, Microsoft.FSharp.Core.Unit ctx, Identifier name, Folded<Expression, int> eacc, Folded<XmlPortNode, int> nacc, Folded<Property, int> pacc)
        {
            this.Owner = owner;
            this.ctx = ctx;
            this.name = name;
            this.eacc = eacc;
            this.nacc = nacc;
            this.pacc = pacc;
        }

        /// <summary>
        /// The epos argument is ignored. The maximum is taken in two steps, expression against
        /// nodes and then the winner against properties, for example 4, 1 and 9 give 9.
        /// </summary>
        public override int Invoke(Position epos)
        {
            int result;
            int left;
            int right;
            Folded<Expression, int> expressions;
            Folded<XmlPortNode, int> nodes;
            Folded<Property, int> properties;
            expressions = this.eacc;
            nodes = this.nacc;
            properties = this.pacc;
            left = expressions.ResultValue;
            right = nodes.ResultValue;
            // result keeps the first winner because left is reassigned to the properties value on
            // the next line.
            result = left > right ? left : right;
            left = properties.ResultValue;
            if (result > left) 
            { 
                return result;
            }

            return left;
        }
    }

    /// <summary>
    /// Returns only the property result for a named item; the name does not change the value.
    /// </summary>
    [System.Serializable]
    internal sealed class PropertyNameDepthSelector : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Identifier, Folded<Property, int>, int>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal PropertyNameDepthSelector() { }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Identifier name, Folded<Property, int> pacc)
        {
            return pacc.ResultValue;
        }

        internal static readonly PropertyNameDepthSelector Instance = new PropertyNameDepthSelector();
    }

    /// <summary>
    /// Returns the larger of an expression's result and its property result. The name and the
    /// position are not read.
    /// </summary>
    [System.Serializable]
    internal sealed class ExpressionPropertyDepthMax : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Identifier, Folded<Expression, int>, Folded<Property, int>, Position, int>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ExpressionPropertyDepthMax() { }

        /// <summary>
        /// For example, expression 3 and properties 8 give 8; on a tie the property value is
        /// returned.
        /// </summary>
        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Identifier name, Folded<Expression, int> eacc, Folded<Property, int> pacc, Position epos)
        {
            int first;
            int second;
            first = eacc.ResultValue;
            second = pacc.ResultValue;
            if (first > second) 
            { 
                return first;
            }

            return second;
        }

        internal static readonly ExpressionPropertyDepthMax Instance = new ExpressionPropertyDepthMax();
    }

    /// <summary>
    /// Seed value 0 for an empty list of enum values.
    /// </summary>
    [System.Serializable]
    internal sealed class EmptyEnumDepth : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, int>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal EmptyEnumDepth() { }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx)
        {
            return 0;
        }

        internal static readonly EmptyEnumDepth Instance = new EmptyEnumDepth();
    }

    /// <summary>
    /// Pairwise maximum used to reduce a list of enum value results, for example 2 and 2 give 2.
    /// </summary>
    [System.Serializable]
    internal sealed class EnumValueDepthMax : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<EnumValue, int>, Folded<EnumValue, int>, int>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal EnumValueDepthMax() { }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, Folded<EnumValue, int> ev1acc, Folded<EnumValue, int> ev2acc)
        {
            int first;
            int second;
            first = ev1acc.ResultValue;
            second = ev2acc.ResultValue;
            if (first > second) 
            { 
                return first;
            }

            return second;
        }

        internal static readonly EnumValueDepthMax Instance = new EnumValueDepthMax();
    }

    /// <summary>
    /// Returns the property result of an item that carries both an integer id and a name. Neither
    /// the id, the name nor the positions affect the value.
    /// </summary>
    [System.Serializable]
    internal sealed class PropertyDepthSelectorWithId : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, int, Identifier, Folded<Property, int>, System.Collections.Immutable.ImmutableArray<Position>, int>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal PropertyDepthSelectorWithId() { }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx, int id, Identifier name, Folded<Property, int> pacc, System.Collections.Immutable.ImmutableArray<Position> p)
        {
            // The property result is forwarded unchanged.
            return pacc.ResultValue;
        }

        internal static readonly PropertyDepthSelectorWithId Instance = new PropertyDepthSelectorWithId();
    }

    /// <summary>
    /// Seed value 0 for an empty list of .NET assembly entries.
    /// </summary>
    [System.Serializable]
    internal sealed class EmptyDotNetAssemblyDepth : Microsoft.FSharp.Core.FSharpFunc<Microsoft.FSharp.Core.Unit, int>
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal EmptyDotNetAssemblyDepth() { }

        public override int Invoke(Microsoft.FSharp.Core.Unit ctx)
        {
            return 0;
        }

        internal static readonly EmptyDotNetAssemblyDepth Instance = new EmptyDotNetAssemblyDepth();
    }

    [System.Serializable]
    internal sealed partial class DotNetAssemblyDepthMax : Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<Microsoft.FSharp.Core.Unit, Folded<DotNetAssembly, int>, Folded<DotNetAssembly, int>, int>
    {
        /// <summary>
        /// Pairwise combiner over folded .NET assembly results; like the other closures it is
        /// created with no captured state.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal DotNetAssemblyDepthMax() { }
    }
}
