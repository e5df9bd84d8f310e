/*
 * Builds, for each kind of syntax node handled here, the flat sequence of Container values a code
 * view shows, by folding over the tree. Each folder receives its children's folded results through
 * Folded.Result and combines them with containers made from the node's own token positions. The
 * reference and property folders pass a child's result through, or append two results. The
 * statement and assignment folders return a lazy enumerable that yields one child's containers,
 * then a token container, then the rest. Those enumerables are state machines driven by an integer
 * pc, and Close disposes any child enumerator still open.
 */
#nullable disable
namespace IxdaRio.ViewModel
{
    public static partial class CodeViewModels
    {
        /// <summary>
        /// Takes its arguments in two steps. Invoke with the five node arguments returns an
        /// ObjectReferenceFolderApplied closure, which then takes the position array. The end
        /// result is only the folded property containers in pracc, so ctx, id, name, oref and the
        /// positions contribute no containers.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ObjectReferenceFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, int, string, global::Vallavan.Syntax.ObjectReference, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>>, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>>>
        {
            /// <summary>
            /// Parameterless and internal; callers go through Instance.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ObjectReferenceFolder()
            {
            }

            /// <summary>
            /// Computes nothing yet: it captures all five arguments in a closure, so pracc.Result
            /// is read only when that closure is applied to the positions.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int id, string name, global::Vallavan.Syntax.ObjectReference oref, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> pracc)
            {
                return new CodeViewModels.ObjectReferenceFolderApplied(this, ctx, id, name, oref, pracc);
            }

            /// <summary>
            /// A single shared instance serves every call, since the class has no fields.
            /// </summary>
            internal static readonly CodeViewModels.ObjectReferenceFolder Instance = new CodeViewModels.ObjectReferenceFolder();
        }

        /// <summary>
        /// Second stage of ObjectReferenceFolder: holds the first call's arguments and, given the
        /// positions, returns the property containers.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ObjectReferenceFolderApplied : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>>
        {
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public CodeViewModels.ObjectReferenceFolder parent;

            public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;

            public int id;

            public string name;

            public global::Vallavan.Syntax.ObjectReference oref;

            /// <summary>
            /// Folded result for the reference's properties; its Result is the value Invoke
            /// returns.
            /// </summary>
            public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> pracc;

            [global::System.Diagnostics.DebuggerNonUserCode]
            internal ObjectReferenceFolderApplied(CodeViewModels.ObjectReferenceFolder parent, global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int id, string name, global::Vallavan.Syntax.ObjectReference oref, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> pracc)
            {
                this.parent = parent;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.oref = oref;
                this.pracc = pracc;
            }

            /// <summary>
            /// The position array p is ignored, so an object reference adds no token containers of
            /// its own beyond those of its properties.
            /// </summary>
            public override global::System.Collections.Generic.IEnumerable<CodeViewModels.Container> Invoke(global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                return this.pracc.Result;
            }
        }

        /// <summary>
        /// Folds a named property by passing its folded containers through unchanged. The name and
        /// the positions p produce no container, and no position is indexed, so an empty p is
        /// accepted.
        /// </summary>
        [global::System.Serializable]
        internal sealed class NamedPropertyFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, string, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal NamedPropertyFolder()
            {
            }

            public override global::System.Collections.Generic.IEnumerable<CodeViewModels.Container> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, string name, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> pracc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                // Returns the child's sequence object itself rather than a copy of its items.
                return pracc.Result;
            }

            /// <summary>
            /// Shared instance; the class has no fields.
            /// </summary>
            internal static readonly CodeViewModels.NamedPropertyFolder Instance = new CodeViewModels.NamedPropertyFolder();
        }

        /// <summary>
        /// Joins the folded results of a property paired with an assembly into one sequence.
        /// </summary>
        [global::System.Serializable]
        internal sealed class PropertyAssemblyFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.DotNetAssembly, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>>, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal PropertyAssemblyFolder()
            {
            }

            public override global::System.Collections.Generic.IEnumerable<CodeViewModels.Container> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Property, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> pacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.DotNetAssembly, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> dnaacc)
            {
                // Seq.append is lazy, so neither Result is enumerated here, and the property
                // containers come before the assembly ones. For example, if pacc yields A and B
                // and dnaacc yields C, the output is A, B, C.
                return global::Microsoft.FSharp.Collections.SeqModule.Append<CodeViewModels.Container>(pacc.Result, dnaacc.Result);
            }

            /// <summary>
            /// Shared instance; the class has no fields.
            /// </summary>
            internal static readonly CodeViewModels.PropertyAssemblyFolder Instance = new CodeViewModels.PropertyAssemblyFolder();
        }

        /// <summary>
        /// Folds a named property-and-assembly pair by returning the pair's folded containers as
        /// they are; name and positions add nothing and p is never indexed.
        /// </summary>
        [global::System.Serializable]
        internal sealed class NamedPropertyAssemblyFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, string, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.DotNetAssembly>, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal NamedPropertyAssemblyFolder()
            {
            }

            public override global::System.Collections.Generic.IEnumerable<CodeViewModels.Container> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, string name, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.DotNetAssembly>, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> bacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                return bacc.Result;
            }

            /// <summary>
            /// Shared instance; the class has no fields.
            /// </summary>
            internal static readonly CodeViewModels.NamedPropertyAssemblyFolder Instance = new CodeViewModels.NamedPropertyAssemblyFolder();
        }

        /// <summary>
        /// Lazy sequence for two statements joined by a semicolon. It yields each container of
        /// s1acc, then one semicolon container at p_T_SEMICOLON, then hands over s2acc's sequence.
        /// For example, if s1 gives X and s2 gives Y and Z, enumeration yields X, the semicolon
        /// container, Y, Z.
        /// </summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal sealed class SequenceStatementContainers : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<CodeViewModels.Container>
        {
            /// <summary>
            /// Folded containers of the statement before the semicolon; enumerated item by item.
            /// </summary>
            public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> s1acc;

            /// <summary>
            /// Folded containers of the statement after the semicolon; passed on whole as the tail
            /// rather than walked here.
            /// </summary>
            public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> s2acc;

            /// <summary>
            /// Position used to build the one semicolon container this sequence yields.
            /// </summary>
            public global::Vallavan.Syntax.Position p_T_SEMICOLON;

            /// <summary>
            /// Enumerator over s1acc.Result. It is non-null only while pc is 1 or 2, and it is
            /// disposed and cleared before the semicolon is yielded.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::System.Collections.Generic.IEnumerator<CodeViewModels.Container> enumerator;

            /// <summary>
            /// Step counter: 0 not started, 1 first child's enumerator just opened, 2 inside the
            /// first child, 3 semicolon yielded, 4 tail handed over, 5 finished.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int pc;

            /// <summary>
            /// The container most recently yielded, exposed through LastGenerated; set to null once
            /// the sequence ends.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public CodeViewModels.Container current;

            /// <summary>
            /// Takes the state fields as well as the inputs, so GetFreshEnumerator can start a new
            /// copy at pc 0 with no enumerator and no current.
            /// </summary>
            public SequenceStatementContainers(global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> s1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> s2acc, global::Vallavan.Syntax.Position p_T_SEMICOLON, global::System.Collections.Generic.IEnumerator<CodeViewModels.Container> enumerator, int pc, CodeViewModels.Container current)
            {
                this.s1acc = s1acc;
                this.s2acc = s2acc;
                this.p_T_SEMICOLON = p_T_SEMICOLON;
                this.enumerator = enumerator;
                this.pc = pc;
                this.current = current;
            }

            /// <summary>
            /// Advances one step per call. It returns 1 when current holds a new container, 2 when
            /// next has been set to a sequence that continues this one, and 0 when nothing is left.
            /// </summary>
            public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<CodeViewModels.Container> next)
            {
                bool advance;
                switch (this.pc)
                {
                    // pc is still 1 on entry only if the first MoveNext threw. Entering this way
                    // skips MoveNext and goes straight to closing the first child.
                    case 1:
                        advance = false;
                        break;
                    case 2:
                        advance = true;
                        break;
                    // After the semicolon, the rest of the output is s2acc's containers. Returning
                    // 2 hands that whole sequence on instead of copying its items here.
                    case 3:
                        this.pc = 4;
                        next = this.s2acc.Result;
                        return 2;
                    // Reached after the handed-over tail has been consumed; ends this sequence.
                    case 4:
                        this.pc = 5;
                        this.current = null;
                        return 0;
                    case 5:
                        this.current = null;
                        return 0;
                    // First call at pc 0. s1acc.Result is only enumerated now, so creating the
                    // sequence does no work until someone iterates it.
                    default:
                        this.enumerator = this.s1acc.Result.GetEnumerator();
                        this.pc = 1;
                        advance = true;
                        break;
                }

                // When advance is false, the && skips MoveNext and the first child is closed.
                if (advance && this.enumerator.MoveNext())
                {
                    this.pc = 2;
                    this.current = this.enumerator.Current;
                    return 1;
                }

                // pc becomes 5 before Dispose, so if Dispose throws the machine is already
                // terminal and Close will not dispose the enumerator again.
                this.pc = 5;
                global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<CodeViewModels.Container>>(this.enumerator);
                this.enumerator = null;
                // With the first child done, the semicolon container is yielded. Setting pc to 3
                // makes the next call hand over s2acc.
                this.pc = 3;
                this.current = CodeViewModels.Container.NewSemicolonContainer(this.p_T_SEMICOLON);
                return 1;
            }

            /// <summary>
            /// Ends an enumeration early. It disposes the child enumerator only when that
            /// enumerator is live (pc 1 or 2), then clears current. An exception from Dispose is
            /// kept and rethrown after the state is terminal.
            /// </summary>
            public override void Close()
            {
                global::System.Exception error = null;
                // Each pass sets pc to 5 before anything that can throw, so the loop body runs
                // once.
                while (this.pc != 5)
                {
                    try
                    {
                        if (this.pc == 1 || this.pc == 2)
                        {
                            this.pc = 5;
                            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<CodeViewModels.Container>>(this.enumerator);
                        }

                        this.pc = 5;
                        this.current = null;
                    }
                    catch (global::System.Exception ex)
                    {
                        error = ex;
                    }
                }

                // Rethrown only after pc is 5 and current is cleared, so a failed Dispose still
                // leaves the sequence finished.
                if (error != null)
                {
                    throw error;
                }
            }

            /// <summary>
            /// True only while the first child's enumerator is open (pc 1 or 2), which tells the
            /// caller that Close has something to release; every other state holds nothing to
            /// dispose.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (this.pc)
                    {
                        case 1:
                            return true;
                        case 2:
                            return true;
                        default:
                            return false;
                    }
                }
            }

            /// <summary>
            /// The container from the latest GenerateNext call that returned 1.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override CodeViewModels.Container LastGenerated
            {
                get
                {
                    return this.current;
                }
            }

            /// <summary>
            /// Each enumeration gets its own copy at pc 0, built from the same three inputs, so
            /// repeated runs do not share pc, enumerator or current.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::System.Collections.Generic.IEnumerator<CodeViewModels.Container> GetFreshEnumerator()
            {
                return new CodeViewModels.SequenceStatementContainers(this.s1acc, this.s2acc, this.p_T_SEMICOLON, null, 0, null);
            }
        }

        /// <summary>
        /// Folds a two-statement sequence into a lazy SequenceStatementContainers; ctx is not read.
        /// </summary>
        [global::System.Serializable]
        internal sealed class SequenceStatementFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>>, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal SequenceStatementFolder()
            {
            }

            public override global::System.Collections.Generic.IEnumerable<CodeViewModels.Container> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> s1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> s2acc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                // p[0] is the semicolon's position, so p must hold at least one element or the
                // indexer throws.
                global::Vallavan.Syntax.Position semicolon = p[0];
                return new CodeViewModels.SequenceStatementContainers(s1acc, s2acc, semicolon, null, 0, null);
            }

            /// <summary>
            /// Shared instance; the class has no fields.
            /// </summary>
            internal static readonly CodeViewModels.SequenceStatementFolder Instance = new CodeViewModels.SequenceStatementFolder();
        }

        /// <summary>
        /// Lazy sequence for a block: a keyword container at p_T_BEGIN, every container of sacc,
        /// then a keyword container at p_T_END. An empty body still yields the two keyword
        /// containers: the first MoveNext returns false, which goes straight to the end keyword.
        /// </summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal sealed class BlockStatementContainers : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<CodeViewModels.Container>
        {
            /// <summary>
            /// Folded containers of the block body, walked item by item between the two keywords.
            /// </summary>
            public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> sacc;

            /// <summary>
            /// Position for the keyword container yielded first.
            /// </summary>
            public global::Vallavan.Syntax.Position p_T_BEGIN;

            /// <summary>
            /// Position for the keyword container yielded last.
            /// </summary>
            public global::Vallavan.Syntax.Position p_T_END;

            /// <summary>
            /// Enumerator over sacc.Result, open only while pc is 2 or 3.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::System.Collections.Generic.IEnumerator<CodeViewModels.Container> enumerator;

            /// <summary>
            /// Step counter: 0 not started, 1 begin keyword yielded, 2 body enumerator just opened,
            /// 3 inside the body, 4 end keyword yielded, 5 finished. The numbering differs from the
            /// two-part sequences, which is why Close and CheckClose test 2 and 3 here.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int pc;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public CodeViewModels.Container current;

            /// <summary>
            /// Takes the state fields as well, so GetFreshEnumerator can restart at pc 0.
            /// </summary>
            public BlockStatementContainers(global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> sacc, global::Vallavan.Syntax.Position p_T_BEGIN, global::Vallavan.Syntax.Position p_T_END, global::System.Collections.Generic.IEnumerator<CodeViewModels.Container> enumerator, int pc, CodeViewModels.Container current)
            {
                this.sacc = sacc;
                this.p_T_BEGIN = p_T_BEGIN;
                this.p_T_END = p_T_END;
                this.enumerator = enumerator;
                this.pc = pc;
                this.current = current;
            }

            /// <summary>
            /// Nothing follows the last child here, so this method never returns 2. The end keyword
            /// is yielded directly, and the next call returns 0.
            /// </summary>
            public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<CodeViewModels.Container> next)
            {
                bool advance;
                switch (this.pc)
                {
                    // The body's Result is enumerated only after the caller has consumed the begin
                    // keyword.
                    case 1:
                        this.enumerator = this.sacc.Result.GetEnumerator();
                        this.pc = 2;
                        advance = true;
                        break;
                    // pc is still 2 on entry only if the first MoveNext threw. Entering this way
                    // skips MoveNext and closes the body.
                    case 2:
                        advance = false;
                        break;
                    case 3:
                        advance = true;
                        break;
                    case 4:
                        this.pc = 5;
                        this.current = null;
                        return 0;
                    case 5:
                        this.current = null;
                        return 0;
                    // The first call yields the begin keyword before the body is touched.
                    default:
                        this.pc = 1;
                        this.current = CodeViewModels.Container.NewKeywordContainer(this.p_T_BEGIN);
                        return 1;
                }

                if (advance && this.enumerator.MoveNext())
                {
                    this.pc = 3;
                    this.current = this.enumerator.Current;
                    return 1;
                }

                // pc becomes 5 before Dispose, so a throwing Dispose leaves the machine terminal.
                this.pc = 5;
                global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<CodeViewModels.Container>>(this.enumerator);
                this.enumerator = null;
                // After the end keyword, pc 4 makes the next call return 0.
                this.pc = 4;
                this.current = CodeViewModels.Container.NewKeywordContainer(this.p_T_END);
                return 1;
            }

            /// <summary>
            /// Same shape as the other Close methods, but here the states with a live enumerator
            /// are 2 and 3.
            /// </summary>
            public override void Close()
            {
                global::System.Exception error = null;
                while (this.pc != 5)
                {
                    try
                    {
                        if (this.pc == 2 || this.pc == 3)
                        {
                            this.pc = 5;
                            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<CodeViewModels.Container>>(this.enumerator);
                        }

                        this.pc = 5;
                        this.current = null;
                    }
                    catch (global::System.Exception ex)
                    {
                        error = ex;
                    }
                }

                if (error != null)
                {
                    throw error;
                }
            }

            /// <summary>
            /// True only while the body enumerator is open, in states 2 and 3.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (this.pc)
                    {
                        case 2:
                            return true;
                        case 3:
                            return true;
                        default:
                            return false;
                    }
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            public override CodeViewModels.Container LastGenerated
            {
                get
                {
                    return this.current;
                }
            }

            /// <summary>
            /// A fresh copy at pc 0 from the same body and keyword positions, so the block can be
            /// enumerated again.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::System.Collections.Generic.IEnumerator<CodeViewModels.Container> GetFreshEnumerator()
            {
                return new CodeViewModels.BlockStatementContainers(this.sacc, this.p_T_BEGIN, this.p_T_END, null, 0, null);
            }
        }

        /// <summary>
        /// Folds a block into BlockStatementContainers; ctx is not read.
        /// </summary>
        [global::System.Serializable]
        internal sealed class BlockStatementFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal BlockStatementFolder()
            {
            }

            public override global::System.Collections.Generic.IEnumerable<CodeViewModels.Container> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> sacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                // p[0] gives the opening keyword and p[1] the closing one, so p needs at least two
                // positions or the indexer throws.
                global::Vallavan.Syntax.Position begin = p[0];
                global::Vallavan.Syntax.Position end = p[1];
                return new CodeViewModels.BlockStatementContainers(sacc, begin, end, null, 0, null);
            }

            /// <summary>
            /// Shared instance; the class has no fields.
            /// </summary>
            internal static readonly CodeViewModels.BlockStatementFolder Instance = new CodeViewModels.BlockStatementFolder();
        }

        /// <summary>
        /// Lazy sequence for an assignment. It yields the left expression's containers from e1acc,
        /// then one operator container at p_AssignOp, then hands over e2acc's containers as the
        /// tail. For example, if e1 yields a and e2 yields b and c, enumeration gives a, the
        /// operator container, b, c.
        /// </summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal sealed class AssignmentContainers : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<CodeViewModels.Container>
        {
            /// <summary>
            /// Folded containers of the left-hand expression, walked item by item.
            /// </summary>
            public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> e1acc;

            /// <summary>
            /// Folded containers of the right-hand expression, passed on whole after the operator.
            /// </summary>
            public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> e2acc;

            /// <summary>
            /// Position used to build the single operator container.
            /// </summary>
            public global::Vallavan.Syntax.Position p_AssignOp;

            /// <summary>
            /// Enumerator over e1acc.Result, live only while pc is 1 or 2.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::System.Collections.Generic.IEnumerator<CodeViewModels.Container> enumerator;

            /// <summary>
            /// Same numbering as SequenceStatementContainers: 0 start, 1 and 2 inside e1, 3
            /// operator yielded, 4 tail handed over, 5 done.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int pc;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public CodeViewModels.Container current;

            public AssignmentContainers(global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> e1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> e2acc, global::Vallavan.Syntax.Position p_AssignOp, global::System.Collections.Generic.IEnumerator<CodeViewModels.Container> enumerator, int pc, CodeViewModels.Container current)
            {
                this.e1acc = e1acc;
                this.e2acc = e2acc;
                this.p_AssignOp = p_AssignOp;
                this.enumerator = enumerator;
                this.pc = pc;
                this.current = current;
            }

            /// <summary>
            /// Same steps as the semicolon sequence, with the operator container in place of the
            /// semicolon.
            /// </summary>
            public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<CodeViewModels.Container> next)
            {
                bool advance;
                switch (this.pc)
                {
                    case 1:
                        advance = false;
                        break;
                    case 2:
                        advance = true;
                        break;
                    // Returning 2 with next set to e2acc.Result lets the consumer continue
                    // directly into the right-hand side's containers.
                    case 3:
                        this.pc = 4;
                        next = this.e2acc.Result;
                        return 2;
                    case 4:
                        this.pc = 5;
                        this.current = null;
                        return 0;
                    case 5:
                        this.current = null;
                        return 0;
                    // Starts on the first call, so e1acc.Result is not enumerated until iteration
                    // begins.
                    default:
                        this.enumerator = this.e1acc.Result.GetEnumerator();
                        this.pc = 1;
                        advance = true;
                        break;
                }

                if (advance && this.enumerator.MoveNext())
                {
                    this.pc = 2;
                    this.current = this.enumerator.Current;
                    return 1;
                }

                // pc becomes 5 before Dispose, so a throwing Dispose leaves the machine terminal.
                this.pc = 5;
                global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<CodeViewModels.Container>>(this.enumerator);
                this.enumerator = null;
                // Once e1 is exhausted, the operator container is yielded, and pc 3 makes the next
                // call hand over e2.
                this.pc = 3;
                this.current = CodeViewModels.Container.NewAssignOperatorContainer(this.p_AssignOp);
                return 1;
            }

            /// <summary>
            /// Disposes the left-hand enumerator only in states 1 or 2, and rethrows a Dispose
            /// failure after pc reaches 5.
            /// </summary>
            public override void Close()
            {
                global::System.Exception error = null;
                while (this.pc != 5)
                {
                    try
                    {
                        if (this.pc == 1 || this.pc == 2)
                        {
                            this.pc = 5;
                            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<CodeViewModels.Container>>(this.enumerator);
                        }

                        this.pc = 5;
                        this.current = null;
                    }
                    catch (global::System.Exception ex)
                    {
                        error = ex;
                    }
                }

                if (error != null)
                {
                    throw error;
                }
            }

            /// <summary>
            /// True only while the left-hand enumerator is open, in states 1 and 2.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    switch (this.pc)
                    {
                        case 1:
                            return true;
                        case 2:
                            return true;
                        default:
                            return false;
                    }
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode]
            public override CodeViewModels.Container LastGenerated
            {
                get
                {
                    return this.current;
                }
            }

            /// <summary>
            /// A fresh copy at pc 0 from the same inputs, so each enumeration runs independently.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode]
            public override global::System.Collections.Generic.IEnumerator<CodeViewModels.Container> GetFreshEnumerator()
            {
                return new CodeViewModels.AssignmentContainers(this.e1acc, this.e2acc, this.p_AssignOp, null, 0, null);
            }
        }

        /// <summary>
        /// Folds an assignment into AssignmentContainers. The operator kind op is not passed on,
        /// only its position p[0], so every assignment operator yields the same container built by
        /// NewAssignOperatorContainer.
        /// </summary>
        [global::System.Serializable]
        internal sealed class AssignmentFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>>, global::Vallavan.Syntax.AssignOperator, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>>
        {
            [global::System.Diagnostics.DebuggerNonUserCode]
            internal AssignmentFolder()
            {
            }

            public override global::System.Collections.Generic.IEnumerable<CodeViewModels.Container> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> e1acc, global::Vallavan.Syntax.AssignOperator op, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> e2acc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p)
            {
                // p must hold at least one position or the indexer throws.
                global::Vallavan.Syntax.Position assignOp = p[0];
                return new CodeViewModels.AssignmentContainers(e1acc, e2acc, assignOp, null, 0, null);
            }

            /// <summary>
            /// Shared instance; the class has no fields.
            /// </summary>
            internal static readonly CodeViewModels.AssignmentFolder Instance = new CodeViewModels.AssignmentFolder();
        }

        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal sealed partial class IfStatementContainers : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<CodeViewModels.Container>
        {
            /// <summary>
            /// Folded containers of the expression part.
            /// </summary>
            public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> eacc;

            /// <summary>
            /// Folded containers of the first of the two statements.
            /// </summary>
            public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> s1acc;

            /// <summary>
            /// Folded containers of the second of the two statements.
            /// </summary>
            public global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> s2acc;

            public global::Vallavan.Syntax.Position p_T_IF;

            public global::Vallavan.Syntax.Position p_T_THEN;

            public global::Vallavan.Syntax.Position p_T_ELSE;

            /// <summary>
            /// Holds one child enumerator. This type keeps two separate slots, where the other
            /// sequences here keep a single enumerator field.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::System.Collections.Generic.IEnumerator<CodeViewModels.Container> firstEnumerator;

            /// <summary>
            /// Second enumerator slot, kept apart from firstEnumerator.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::System.Collections.Generic.IEnumerator<CodeViewModels.Container> secondEnumerator;

            /// <summary>
            /// Step counter for this sequence's state machine.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int pc;

            /// <summary>
            /// Most recently yielded container.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public CodeViewModels.Container current;

            /// <summary>
            /// Takes the inputs together with both enumerators, pc and current, in the same order
            /// as the fields above.
            /// </summary>
            public IfStatementContainers(global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Expression, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> eacc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> s1acc, global::Vallavan.Folder.Folded<global::Vallavan.Syntax.Statement, global::System.Collections.Generic.IEnumerable<CodeViewModels.Container>> s2acc, global::Vallavan.Syntax.Position p_T_IF, global::Vallavan.Syntax.Position p_T_THEN, global::Vallavan.Syntax.Position p_T_ELSE, global::System.Collections.Generic.IEnumerator<CodeViewModels.Container> firstEnumerator, global::System.Collections.Generic.IEnumerator<CodeViewModels.Container> secondEnumerator, int pc, CodeViewModels.Container current)
            {
                this.eacc = eacc;
                this.s1acc = s1acc;
                this.s2acc = s2acc;
                this.p_T_IF = p_T_IF;
                this.p_T_THEN = p_T_THEN;
                this.p_T_ELSE = p_T_ELSE;
                this.firstEnumerator = firstEnumerator;
                this.secondEnumerator = secondEnumerator;
                this.pc = pc;
                this.current = current;
            }
        }
    }
}
#nullable restore
