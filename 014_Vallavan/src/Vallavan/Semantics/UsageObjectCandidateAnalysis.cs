/*
 * Supplies small building blocks for finding candidate objects in a workspace symbol index. They
 * are a predicate that combines the search filter with parse status, and a failure helper for
 * unexpected declaration references. Two function objects pick a node's qualified reference or
 * test its scope and .NET type use, and a lazy sequence yields symbolic ids from object graph
 * nodes. The function objects and the sequence are built to be passed to F# collection functions,
 * with any index or target captured in fields at construction.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Vallavan.Index;
using Vallavan.Workspace;

namespace Vallavan.Semantics;

/// <summary>
/// Cheap object-scale candidate discovery for usage semantics.
/// </summary>
[RequireQualifiedAccess]
public static class UsageObjectCandidateAnalysis
{
    /// <summary>
    /// True only when the search's object filter accepts the id and the indexed node parsed without
    /// error. The node is looked up before the filter runs.
    /// </summary>
    internal static bool IsAcceptedObject(WorkspaceSymbolIndex symbols, DeclarationReferenceSearchOptions search, int osym)
    {
        ObjectSymbolIndexNode node = symbols.Object(osym);
        bool flag = search.ObjectFilter.Accept(osym);
        if (flag)
        {
            return !node.ParseError;
        }
        return false;
    }

    /// <summary>
    /// Puts the reference into the message with %A and raises through the F# formatted-failure
    /// path. The int return type only lets the call sit where an int is expected.
    /// </summary>
    internal static int FailUnexpectedDiscriminator(SemanticAnalysis.DeclarationReference declRef, Unit unitVar0)
    {
        return PrintfModule.PrintFormatToStringThenFail<int, int>(
            new PrintfFormat<int, Unit, string, int, SemanticAnalysis.DeclarationReference>(
                "Unexpected discriminator: %A%P()",
                new object[] { declRef },
                new Type[] { typeof(SemanticAnalysis.DeclarationReference) }));
    }

    [Serializable]
    internal sealed class QualifiedNameReferenceSelector : FSharpFunc<ObjectSymbolIndexNode, QualifiedObjectReference>
    {
        internal static readonly QualifiedNameReferenceSelector Instance = new QualifiedNameReferenceSelector();

        [DebuggerNonUserCode]
        internal QualifiedNameReferenceSelector()
        {
        }

        public override QualifiedObjectReference Invoke(ObjectSymbolIndexNode _arg1)
        {
            return _arg1.QualifiedNameReference;
        }
    }

    [Serializable]
    internal sealed class KnownScopeDotNetFilter : FSharpFunc<ObjectSymbolIndexNode, bool>
    {
        public WorkspaceSymbolIndex symbols;
        public int targetObject;

        [DebuggerNonUserCode]
        internal KnownScopeDotNetFilter(WorkspaceSymbolIndex symbols, int targetObject)
        {
            this.symbols = symbols;
            this.targetObject = targetObject;
        }

        /// <summary>
        /// Both checks must pass. The node's module must lie in the known scope of the captured
        /// target object, and only then is the node's .NET type use returned.
        /// </summary>
        public override bool Invoke(ObjectSymbolIndexNode node)
        {
            WorkspaceSymbolIndex symbols = this.symbols;
            bool flag = symbols.IsObjectInKnownScope(node.ModuleId, targetObject);
            if (flag)
            {
                return node.UsesDotNetType;
            }

            return false;
        }
    }

    /// <summary>
    /// Lazily yields the Item of each Symbolic node in arg, in enumeration order, skipping other
    /// node kinds. pc holds progress: 0 not started, 1 enumerator open, 2 after a yield, 3 finished
    /// with the enumerator disposed.
    /// </summary>
    [Serializable]
    internal sealed class SymbolicObjectIds : GeneratedSequenceBase<int>
    {
        public IEnumerable<ObjectGraphNode> arg;

        public IEnumerator<ObjectGraphNode> @enum;

        public int current;

        public int pc;

        public SymbolicObjectIds(IEnumerable<ObjectGraphNode> arg, IEnumerator<ObjectGraphNode> @enum, int pc, int current)
        {
            this.arg = arg;
            this.@enum = @enum;
            this.pc = pc;
            this.current = current;
        }

        /// <summary>
        /// Returns 1 with current set when a value is produced, and 0 once input runs out. From
        /// state 2 the loop resumes MoveNext on the same enumerator. For nodes Symbolic 4, a
        /// non-symbolic node, then Symbolic 9, it yields 4, then 9, then ends.
        /// </summary>
        public override int GenerateNext(ref IEnumerable<int> next)
        {
            bool advance = true;
            switch (pc)
            {
                case 1:
                    advance = false;
                    break;
                case 2:
                    break;
                case 3:
                    current = 0;
                    return 0;
                default:
                    @enum = arg.GetEnumerator();
                    pc = 1;
                    break;
            }

            while (advance && @enum.MoveNext())
            {
                if (@enum.Current is ObjectGraphNode.Symbolic symbolic)
                {
                    pc = 2;
                    current = symbolic.Item;
                    return 1;
                }
            }

            pc = 3;
            LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
            @enum = null;
            current = 0;
            return 0;
        }

        /// <summary>
        /// Releases the enumerator when enumeration is abandoned early. The loop repeats until pc
        /// reaches 3, and an exception from disposal is kept and rethrown after the state is set.
        /// </summary>
        public override void Close()
        {
            Exception error = null;
            while (pc != 3)
            {
                try
                {
                    if (pc != 0)
                    {
                        pc = 3;
                        LanguagePrimitives.IntrinsicFunctions.Dispose(@enum);
                    }
                    pc = 3;
                    current = 0;
                }
                catch (Exception e)
                {
                    error = e;
                }
            }

            if (error != null)
            {
                throw error;
            }
        }

        /// <summary>
        /// Cleanup is only needed while an enumerator may be open, in states 1 and 2.
        /// </summary>
        public override bool CheckClose => pc != 0 && pc != 3;

        public override int LastGenerated
        {
            [DebuggerNonUserCode]
            get { return current; }
        }

        /// <summary>
        /// Each new enumeration starts from state 0 over the same arg, so the sequence can be
        /// iterated again.
        /// </summary>
        [DebuggerNonUserCode]
        public override IEnumerator<int> GetFreshEnumerator()
        {
            int num = default(int);
            SymbolicObjectIds sequence = new SymbolicObjectIds(arg, null, 0, num);
            return sequence;
        }
    }
}
