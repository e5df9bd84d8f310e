/*
 * Represents nodes of an object dependency graph and resolves them to integer symbols. A node is
 * either Symbolic, which already holds a symbol, or Syntactic, which holds an ObjectReference not
 * yet resolved; callers branch on the case through Tag, IsSymbolic, Symbol or Is. The collection
 * helpers convert between ints and symbolic nodes, and the equality comparer lets sets and
 * dictionaries mix both cases with a pluggable ObjectReference comparer. ObjectSymbolizer turns a
 * referred node into a symbol: symbolic nodes pass straight through, while syntactic ones are
 * resolved using the referrer's module, namespace, usings, obsolete state, codeunit subtype and
 * object type, all read from an IObjectSymbolizerContext.
 */
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace Vallavan.Index;


[Serializable]
[DebuggerDisplay("{DebuggerDisplay}")]
[RequireQualifiedAccess]
public abstract class ObjectGraphNode : IEquatable<int>, IEquatable<ObjectGraphNode>
{
    /// <summary>
    /// The internal constructor keeps subclasses inside this assembly; the members below treat
    /// anything that is not Syntactic as Symbolic and cast it accordingly.
    /// </summary>
    internal ObjectGraphNode() {}
    
    public static ObjectGraphNode NewSymbolic(int item) => new ObjectGraphNode.Symbolic(item);
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSymbolic => this is ObjectGraphNode.Symbolic;
    
    public static ObjectGraphNode NewSyntactic(ObjectReference item) => new ObjectGraphNode.Syntactic(item);
    
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsSyntactic => this is ObjectGraphNode.Syntactic;
    
    /// <summary>
    /// 1 for Syntactic and 0 otherwise, matching the order in which the nested case classes are
    /// declared.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag
    {
        get
        {
            int tag;
            if (this is ObjectGraphNode.Syntactic)
            {
                tag = 1;
            }
            else
            {
                tag = 0;
            }
            
            return tag;
        }
    }
    public override string ToString() => DebuggerDisplay;
    
    /// <summary>
    /// Syntactic nodes reuse the reference's own DebuggerDisplay; symbolic ones print the symbol
    /// number, e.g. Symbolic(42).
    /// </summary>
    public string DebuggerDisplay {
        get
        {
            string value;
            if (this is ObjectGraphNode.Syntactic syntactic)
            {
                var reference = syntactic.item;
                value = "Syntactic(" + reference.DebuggerDisplay + ")";
            }
            else
            {
                var symbolic = (ObjectGraphNode.Symbolic)this;
                var symbol = symbolic.item;
                value = PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, int>("Symbolic(%P())", new object[]{ symbol }, default(Type[])));
            }
            
            return value;
        }
    }
    /// <summary>
    /// True only for a Symbolic node holding exactly this symbol; a Syntactic node never matches,
    /// even if it would resolve to that symbol.
    /// </summary>
    public bool Is(int symbol)
    {
        bool Is;
        if (this is ObjectGraphNode.Syntactic)
        {
            Is = false;
        }
        else
        {
            var symbolic = (ObjectGraphNode.Symbolic)this;
            Is = symbolic.item == symbol;
        }
        
        return Is;
    }
    
    /// <summary>
    /// ValueNone for Syntactic nodes, so callers must test IsSymbolic or the option before reading
    /// Value.
    /// </summary>
    public FSharpValueOption<int> Symbol
    {
        get
        {
            FSharpValueOption<int> symbol;
            if (this is ObjectGraphNode.Syntactic)
            {
                symbol = FSharpValueOption<int>.ValueNone;
            }
            else
            {
                var symbolic = (ObjectGraphNode.Symbolic)this;
                symbol = FSharpValueOption<int>.NewValueSome(symbolic.item);
            }
            
            return symbol;
        }
    }

    /// <summary>
    /// Always compares references with ObjectReferenceEqualityComparer.Instance, never with a
    /// custom comparer passed to ObjectGraphNodeEqualityComparer.New. A node of the other case is
    /// never equal.
    /// </summary>
    bool IEquatable<ObjectGraphNode>.Equals(ObjectGraphNode other)
    {
        bool equals;
        if (this is ObjectGraphNode.Syntactic syntactic)
        {
            equals = other is ObjectGraphNode.Syntactic otherSyntactic
                && ObjectReferenceEqualityComparer.Instance.Equals(syntactic.item, otherSyntactic.item);
        }
        else
        {
            var symbolic = (ObjectGraphNode.Symbolic)this;
            equals = other is ObjectGraphNode.Symbolic otherSymbolic
                && symbolic.item == otherSymbolic.item;
        }

        return equals;
    }

    /// <summary>
    /// Lets a node be compared directly with an int symbol, using the same rule as Is.
    /// </summary>
    bool IEquatable<int>.Equals(int other) => this.Is(other);
    
    [Serializable]
    [DebuggerDisplay("{DebuggerDisplay}")]
    public class Symbolic : ObjectGraphNode
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int item;
        
        [DebuggerNonUserCode]
        internal Symbolic(int item)
        {
            this.item = item;
        }
        
        [DebuggerNonUserCode]
        public int Item
        {
            [DebuggerNonUserCode]
            get
            {
                return item;
            }
        }
    }
    
    [Serializable]
    [DebuggerDisplay("{DebuggerDisplay}")]
    public class Syntactic : ObjectGraphNode
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly ObjectReference item;
        
        [DebuggerNonUserCode]
        internal Syntactic(ObjectReference item)
        {
            this.item = item;
        }
        
        [DebuggerNonUserCode]
        public ObjectReference Item
        {
            [DebuggerNonUserCode]
            get
            {
                return item;
            }
        }
    }
}


[Serializable]
public class ObjectGraphNodeCollectionExtensions
{
    /// <summary>
    /// Filtering on IsSymbolic first is what makes Symbol.Value safe to read. For example,
    /// [Symbolic 3, Syntactic r, Symbolic 7] yields 3, 7, dropping the syntactic node.
    /// </summary>
    public static IEnumerable<int> Symbols(IEnumerable<ObjectGraphNode> source) => 
        from node in source
        where node.IsSymbolic
        select node.Symbol.Value;

    public static IEnumerable<int> Symbols(FrozenSet<ObjectGraphNode> source) => 
        from node in source
        where node.IsSymbolic
        select node.Symbol.Value;

    /// <summary>
    /// Works as the inverse of Symbols for symbolic nodes: each int becomes a new Symbolic node,
    /// created lazily as the result is enumerated.
    /// </summary>
    public static IEnumerable<ObjectGraphNode> AsGraphNodes(IEnumerable<int> source) => 
        from symbol in source
        select ObjectGraphNode.NewSymbolic(symbol);
}


[Serializable]
public sealed partial class ObjectGraphNodeEqualityComparer : EqualityComparer<ObjectGraphNode>
{
    internal ObjectGraphNodeEqualityComparer(IEqualityComparer<ObjectReference> objectRefComparer)
    {
        this.objectRefComparer = objectRefComparer;
    }

    internal readonly IEqualityComparer<ObjectReference> objectRefComparer;
    /// <summary>
    /// Shared default comparer using the standard ObjectReference equality.
    /// </summary>
    internal static readonly IEqualityComparer<ObjectGraphNode> instance =
        new ObjectGraphNodeEqualityComparer(ObjectReferenceEqualityComparer.Instance);
    
    public static IEqualityComparer<ObjectGraphNode> Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// An absent option (null) falls back to ObjectReferenceEqualityComparer.Instance, which gives
    /// the same behaviour as Instance.
    /// </summary>
    public static IEqualityComparer<ObjectGraphNode> New([OptionalArgument] FSharpOption<IEqualityComparer<ObjectReference>> objectRefEqComparer) => new ObjectGraphNodeEqualityComparer(objectRefEqComparer == null ? ObjectReferenceEqualityComparer.Instance : objectRefEqComparer.Value);

    /// <summary>
    /// Nodes of different cases are never equal; syntactic pairs defer to the configured reference
    /// comparer and symbolic pairs compare their ints.
    /// </summary>
    public override bool Equals(ObjectGraphNode x, ObjectGraphNode y)
    {
        bool Equals;
        if (x is ObjectGraphNode.Syntactic syntactic)
        {
            if (y is ObjectGraphNode.Syntactic syntactic2)
            {
                var referenceY = syntactic2.item;
                var referenceX = syntactic.item;
                Equals = this.objectRefComparer.Equals(referenceX, referenceY);
            }
            else
            {
                Equals = false;
            }
        }
        else
        {
            var symbolic = (ObjectGraphNode.Symbolic)x;
            if (y is ObjectGraphNode.Symbolic symbolic2)
            {
                var symbolY = symbolic2.item;
                var symbolX = symbolic.item;
                Equals = symbolX == symbolY;
            }
            else
            {
                Equals = false;
            }
        }
        
        return Equals;
    }
    
    /// <summary>
    /// A symbol hashes to itself, e.g. Symbolic 42 gives 42; syntactic nodes use the configured
    /// reference comparer's hash, so hashing agrees with Equals.
    /// </summary>
    public override int GetHashCode(ObjectGraphNode x)
    {
        int hashCode;
        if (x is ObjectGraphNode.Syntactic syntactic)
        {
            hashCode = this.objectRefComparer.GetHashCode(syntactic.item);
        }
        else
        {
            var symbolic = (ObjectGraphNode.Symbolic)x;
            hashCode = symbolic.item;
        }
        
        return hashCode;
    }
}


[Serializable]
[AbstractClass]
public static partial class ObjectSymbolizer
{
    /// <summary>
    /// Process-wide switch read by TryObjectSymbol. While it is set, each call to the
    /// ObjectReference overload writes a trace to the console.
    /// </summary>
    internal static bool DIAGNOSTICS_ENABLED;

    public static void EnableDiagnostics()
    {
        DIAGNOSTICS_ENABLED = true;
    }

    public static void DisableDiagnostics()
    {
        DIAGNOSTICS_ENABLED = false;
    }

    /// <summary>
    /// Resolves a referred reference on behalf of a referrer symbol. It reads the referrer's
    /// details from the context and passes them to the overload that takes those details.
    /// </summary>
    public static FSharpValueOption<int> TryObjectSymbol(IObjectSymbolizerContext input, int referrer, ObjectReference referred)
    {
        if (DIAGNOSTICS_ENABLED)
        {
            Console.WriteLine();
            var referrerReference = input.ObjectReference(referrer);
            Console.WriteLine("TryObjectSymbol:");
            Console.WriteLine(PrintfModule.PrintFormatToStringThen<string>(new PrintfFormat<string, Unit, string, string, Tuple<int, string>>("    referrer = %P() - %P()", new object[]{ referrer, referrerReference.FormatQuoted}, default(Type[]))));
            // The trace shows the referrer symbol with its quoted reference, then the referred
            // reference in friendly form.
            Console.WriteLine("    referred = " + Vallavan.Syntax.ObjectReferenceExtensions.ToFriendlyString(referred) + " " + referred.Reference.ToFriendlyString());
        }

        var referrerModuleId = input.ModuleId(referrer);
        var referrerNamespace = input.Namespace(referrer);
        var referrerUsings = input.Usings(referrer);
        // When the context has no obsolete state for the referrer, the referrer is treated as
        // ObsoleteState.No.
        var referrerObsoleteState = input.TryObsoleteState(referrer)?.Value ?? ObsoleteState.No;
        var referrerCodeunitSubtype = input.TryCodeunitSubtype(referrer);
        var referrerType = input.ObjectReference(referrer).Object.Type;

        return TryObjectSymbol(
            input,
            referrerModuleId,
            referrerNamespace,
            referrerUsings,
            referrerObsoleteState,
            referrerCodeunitSubtype,
            referrerType,
            referred);
    }

    /// <summary>
    /// Symbolic nodes return their own symbol without consulting the context. Syntactic ones gather
    /// the referrer details just as the ObjectReference overload does, but write no diagnostics.
    /// </summary>
    public static FSharpValueOption<int> TryObjectSymbol(IObjectSymbolizerContext input, int referrer, ObjectGraphNode referred)
    {
        FSharpValueOption<int> symbol;
        if (referred is ObjectGraphNode.Syntactic syntactic)
        {
            var referredObjRef = syntactic.item;
            var referrerModuleId = input.ModuleId(referrer);
            var referrerNamespace = input.Namespace(referrer);
            var referrerUsings = input.Usings(referrer);
            var referrerObsoleteState = input.TryObsoleteState(referrer)?.Value ?? ObsoleteState.No;
            var referrerCodeunitSubtype = input.TryCodeunitSubtype(referrer);
            var referrerType = input.ObjectReference(referrer).Object.Type;
            symbol = TryObjectSymbol(input, referrerModuleId, referrerNamespace, referrerUsings, referrerObsoleteState, referrerCodeunitSubtype, referrerType, referredObjRef);
        }
        else
        {
            var symbolic = (ObjectGraphNode.Symbolic)referred;
            symbol = FSharpValueOption<int>.NewValueSome(symbolic.item);
        }
        
        return symbol;
    }
}
