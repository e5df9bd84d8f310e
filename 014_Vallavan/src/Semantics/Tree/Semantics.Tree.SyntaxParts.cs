/*
 * Finishes a fold over object declarations by handing the folded node sequence and the
 * declaration's position array to SyntaxParts.WithPositions under a NodePath context. Each folder
 * is a stateless F# function object reached through a shared Instance, and callers give it the
 * context, identity values and a Folded accumulator. The table, query, xmlport and named-object
 * folders take the position array as their last argument and return nodes in one call. The folders
 * that also carry an object reference or an interface list take five arguments and return a second
 * closure. That closure holds those arguments and reads the accumulator's Result only when the
 * position array is applied.
 */
namespace Semantics.Tree {
    internal static partial class SyntaxParts {
      /// <summary>
      /// Five-argument function object for report extensions. The context, id, name, object
      /// reference and accumulator fill all five slots that the largest OptimizedClosures base
      /// allows, so the positions cannot be a sixth argument. They are taken instead by the
      /// ReportExtensionPositions closure that Invoke returns.
      /// </summary>
      [global::System.Serializable]
      internal sealed class ReportExtensionFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, int, string, global::Vallavan.Syntax.ObjectReference, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.DataSetChanges>, global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionActions>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::Vallavan.Syntax.Identifier, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Rendering>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Labels>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>> {
            // Empty internal constructor; the class has no instance fields, so the single Instance
            // below serves every use.
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal ReportExtensionFolder() {
            }
            // Does no folding itself: it wraps its five arguments in a ReportExtensionPositions
            // and returns it. Nothing is read from rebacc until that closure is applied. Example:
            // Invoke(c, 7, "R", r, a) yields f, and a later f(p) returns WithPositions(c, p,
            // a.Result).
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int id, string name, global::Vallavan.Syntax.ObjectReference oref, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.DataSetChanges>, global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionActions>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::Vallavan.Syntax.Identifier, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Rendering>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Labels>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> rebacc) {
                // A new closure per call, because the captured context, identity and accumulator
                // differ for each declaration; the folder passes itself as the first argument.
                return new global::Semantics.Tree.SyntaxParts.ReportExtensionPositions(this, ctx, id, name, oref, rebacc);
            }
            // Created once when the type is initialised; since the folder holds no state, this one
            // object can stand for the function wherever it is passed.
            internal static readonly global::Semantics.Tree.SyntaxParts.ReportExtensionFolder Instance = new global::Semantics.Tree.SyntaxParts.ReportExtensionFolder();
        }
        /// <summary>
        /// Second stage of the report extension fold. It holds the values ReportExtensionFolder
        /// received and, when given a position array, turns the accumulated nodes into positioned
        /// nodes. Its fields are public and writable, so a change to ctx or rebacc made before
        /// Invoke runs changes what Invoke returns.
        /// </summary>
        [global::System.Serializable]
        internal sealed class ReportExtensionPositions : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> {
            /// <summary>
            /// Back-reference to the folder that created this closure; the attribute hides it from
            /// debugger variable windows.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Semantics.Tree.SyntaxParts.ReportExtensionFolder folder;
            /// <summary>
            /// Context that Invoke passes to WithPositions once the positions arrive.
            /// </summary>
            public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;
            /// <summary>
            /// id, name and oref keep the first-stage arguments exactly as received; Invoke derives
            /// its result from ctx, the positions and rebacc.
            /// </summary>
            public int id;
            public string name;
            public global::Vallavan.Syntax.ObjectReference oref;
            /// <summary>
            /// Accumulator typed by the report extension's element shapes (properties, dataset
            /// changes, request page, rendering, labels and members). Its Result is read each time
            /// Invoke runs, not when this closure is built.
            /// </summary>
            public global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.DataSetChanges>, global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionActions>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::Vallavan.Syntax.Identifier, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Rendering>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Labels>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> rebacc;
            /// <summary>
            /// Only stores its arguments and checks none of them, so a null name or accumulator is
            /// kept as given.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal ReportExtensionPositions(global::Semantics.Tree.SyntaxParts.ReportExtensionFolder folder, global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int id, string name, global::Vallavan.Syntax.ObjectReference oref, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.DataSetChanges>, global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionLayout>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageExtensionActions>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::Vallavan.Syntax.Identifier, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Rendering>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.Labels>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> rebacc) {
                this.folder = folder;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.oref = oref;
                this.rebacc = rebacc;
            }
            /// <summary>
            /// Completes the report extension fold for one position array. It reads the accumulated
            /// nodes from rebacc.Result, passes them with ctx and p to WithPositions, and returns
            /// that call's result unchanged.
            /// </summary>
            public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) {
                // Result is read on every call, so applying the same closure twice reads the
                // accumulator twice.
                global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> nodes = this.rebacc.Result;
                // ImmutableArray is a struct, so this cast boxes the array wrapper into an
                // IEnumerable<Position>; the boxed copy still refers to the same elements.
                return global::Semantics.Tree.SyntaxParts.WithPositions(this.ctx, (global::System.Collections.Generic.IEnumerable<global::Vallavan.Syntax.Position>)p, nodes);
            }
        }
        /// <summary>
        /// Table declarations carry no object reference, so context, id, name, accumulator and
        /// positions fit the five-argument base. The table is finished in a single call, with no
        /// intermediate closure.
        /// </summary>
        [global::System.Serializable]
        internal sealed class TableFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, int, string, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Fields, global::Vallavan.Syntax.Keys, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.FieldGroups>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> {
            /// <summary>
            /// Empty constructor; the folder is stateless and used through Instance.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal TableFolder() {
            }
            /// <summary>
            /// Takes everything at once, including p, and returns WithPositions(ctx, p,
            /// tbacc.Result). Example: Invoke(c, 7, "T", a, p) gives the same nodes a two-stage
            /// folder would produce for c, p and a.
            /// </summary>
            public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int id, string name, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Fields, global::Vallavan.Syntax.Keys, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.FieldGroups>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> tbacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) {
                // tbacc is typed by the table's property, field, key, field group and member
                // shapes; only its Result, the node sequence, is needed here.
                global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> nodes = tbacc.Result;
                // The same boxing cast as in the other folders turns the struct array into the
                // sequence type that WithPositions takes.
                return global::Semantics.Tree.SyntaxParts.WithPositions(ctx, (global::System.Collections.Generic.IEnumerable<global::Vallavan.Syntax.Position>)p, nodes);
            }
            /// <summary>
            /// Shared, stateless singleton for the table case.
            /// </summary>
            internal static readonly global::Semantics.Tree.SyntaxParts.TableFolder Instance = new global::Semantics.Tree.SyntaxParts.TableFolder();
        }
        /// <summary>
        /// A table extension adds the extended object reference bid to the table arguments, making
        /// six inputs. The first five are taken here, and the returned TableExtensionPositions
        /// takes the positions.
        /// </summary>
        [global::System.Serializable]
        internal sealed class TableExtensionFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, int, string, global::Vallavan.Syntax.ObjectReference, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Fields, global::Vallavan.Syntax.Keys, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.FieldGroups>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>> {
            /// <summary>
            /// Empty constructor; the folder keeps no state between calls.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal TableExtensionFolder() {
            }
            /// <summary>
            /// Captures its five arguments in a new TableExtensionPositions and returns it, so
            /// tbacc.Result is not read until the positions are applied. Example: Invoke(c, 7,
            /// "TE", b, a) gives f, and f(p) returns WithPositions(c, p, a.Result).
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int id, string name, global::Vallavan.Syntax.ObjectReference bid, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Fields, global::Vallavan.Syntax.Keys, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.FieldGroups>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> tbacc) {
                // One closure per declaration, because each call carries its own context, base
                // reference and accumulator.
                return new global::Semantics.Tree.SyntaxParts.TableExtensionPositions(this, ctx, id, name, bid, tbacc);
            }
            /// <summary>
            /// Created once at type initialisation and reused for every table extension.
            /// </summary>
            internal static readonly global::Semantics.Tree.SyntaxParts.TableExtensionFolder Instance = new global::Semantics.Tree.SyntaxParts.TableExtensionFolder();
        }
        /// <summary>
        /// Second stage of the table extension fold. It holds the first-stage values until a
        /// position array is supplied, then produces the positioned nodes.
        /// </summary>
        [global::System.Serializable]
        internal sealed class TableExtensionPositions : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> {
            /// <summary>
            /// Reference to the creating folder, kept out of debugger views by the attribute.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Semantics.Tree.SyntaxParts.TableExtensionFolder folder;
            /// <summary>
            /// Context later handed to WithPositions together with the positions.
            /// </summary>
            public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;
            /// <summary>
            /// id, name and bid hold the first-stage arguments as received; the output of Invoke is
            /// derived from ctx, the positions and tbacc.
            /// </summary>
            public int id;
            public string name;
            public global::Vallavan.Syntax.ObjectReference bid;
            /// <summary>
            /// Accumulator with the same table element shape as TableFolder's; its Result is read
            /// on each Invoke call.
            /// </summary>
            public global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Fields, global::Vallavan.Syntax.Keys, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.FieldGroups>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> tbacc;
            /// <summary>
            /// Stores the arguments without checks; null values are kept as given.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal TableExtensionPositions(global::Semantics.Tree.SyntaxParts.TableExtensionFolder folder, global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int id, string name, global::Vallavan.Syntax.ObjectReference bid, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.Fields, global::Vallavan.Syntax.Keys, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.FieldGroups>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> tbacc) {
                this.folder = folder;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.bid = bid;
                this.tbacc = tbacc;
            }
            /// <summary>
            /// Finishes the table extension fold for one position array, combining ctx, p and the
            /// accumulated nodes through WithPositions.
            /// </summary>
            public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) {
                // Reading Result here rather than in the constructor means the nodes are taken
                // when the positions are applied.
                global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> nodes = this.tbacc.Result;
                // Casting the struct array to IEnumerable<Position> boxes it before the call.
                return global::Semantics.Tree.SyntaxParts.WithPositions(this.ctx, (global::System.Collections.Generic.IEnumerable<global::Vallavan.Syntax.Position>)p, nodes);
            }
        }
        /// <summary>
        /// Query declarations fit the five-argument base (context, id, name, accumulator,
        /// positions), so they are finished in one call.
        /// </summary>
        [global::System.Serializable]
        internal sealed class QueryFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, int, string, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.QueryElements, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> {
            /// <summary>
            /// Empty constructor for the stateless query folder.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal QueryFolder() {
            }
            /// <summary>
            /// Returns WithPositions(ctx, p, qbacc.Result) directly. Example: Invoke(c, 3, "Q", a,
            /// p) yields the nodes WithPositions produces for c, p and a's Result.
            /// </summary>
            public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int id, string name, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.QueryElements, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> qbacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) {
                // qbacc is typed by the query's property, element and member shapes; only its
                // Result is passed on.
                global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> nodes = qbacc.Result;
                // The boxing cast gives WithPositions the position sequence it takes.
                return global::Semantics.Tree.SyntaxParts.WithPositions(ctx, (global::System.Collections.Generic.IEnumerable<global::Vallavan.Syntax.Position>)p, nodes);
            }
            /// <summary>
            /// Single shared query folder, created once.
            /// </summary>
            internal static readonly global::Semantics.Tree.SyntaxParts.QueryFolder Instance = new global::Semantics.Tree.SyntaxParts.QueryFolder();
        }
        /// <summary>
        /// XmlPorts also fit the five-argument base, so context, id, name, accumulator and
        /// positions arrive together and no second closure is built.
        /// </summary>
        [global::System.Serializable]
        internal sealed class XmlPortFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, int, string, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.XmlPortSchema>, global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageLayout>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageActions>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::Vallavan.Syntax.Identifier, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> {
            // Empty constructor; all data comes in through Invoke.
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal XmlPortFolder() {
            }
            // Returns WithPositions(ctx, p, xbacc.Result) in one step, following the same path as
            // the table and query folders.
            public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int id, string name, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.XmlPortSchema>, global::Microsoft.FSharp.Core.FSharpOption<global::System.Tuple<global::Vallavan.Syntax.Property, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageLayout>, global::Microsoft.FSharp.Core.FSharpOption<global::Vallavan.Syntax.PageActions>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>, global::Vallavan.Syntax.Identifier, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::System.Tuple<global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.VariableDeclarations>, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>>>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> xbacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) {
                // xbacc is typed by the xmlport's property, schema, request page and member
                // shapes; here only its Result matters.
                global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> nodes = xbacc.Result;
                // p is boxed to IEnumerable<Position> for the call, as in the other folders.
                return global::Semantics.Tree.SyntaxParts.WithPositions(ctx, (global::System.Collections.Generic.IEnumerable<global::Vallavan.Syntax.Position>)p, nodes);
            }
            // Shared, stateless xmlport folder.
            internal static readonly global::Semantics.Tree.SyntaxParts.XmlPortFolder Instance = new global::Semantics.Tree.SyntaxParts.XmlPortFolder();
        }
        /// <summary>
        /// Takes no integer id, only context, name, accumulator and positions, so it uses the
        /// four-argument base and finishes in one call.
        /// </summary>
        [global::System.Serializable]
        internal sealed class NamedObjectFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, string, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> {
            /// <summary>
            /// Empty constructor for the stateless named-object folder.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal NamedObjectFolder() {
            }
            /// <summary>
            /// Returns WithPositions(ctx, p, bacc.Result); the name takes no part in building the
            /// result.
            /// </summary>
            public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, string name, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.ProcedureDeclaration, global::Vallavan.Syntax.EventDeclaration>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> bacc, global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) {
                // bacc's element shape is a property, procedure and event tuple; its Result
                // supplies the nodes.
                global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> nodes = bacc.Result;
                // The same boxing cast supplies the position sequence.
                return global::Semantics.Tree.SyntaxParts.WithPositions(ctx, (global::System.Collections.Generic.IEnumerable<global::Vallavan.Syntax.Position>)p, nodes);
            }
            /// <summary>
            /// One shared instance for every named object.
            /// </summary>
            internal static readonly global::Semantics.Tree.SyntaxParts.NamedObjectFolder Instance = new global::Semantics.Tree.SyntaxParts.NamedObjectFolder();
        }
        /// <summary>
        /// Enums carry a list of interface references as well as id and name, which again makes six
        /// inputs with the positions. This folder takes the first five and returns an EnumPositions
        /// for the last.
        /// </summary>
        [global::System.Serializable]
        internal sealed class EnumFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, int, string, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.ObjectReference>, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.EnumValue>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>> {
            /// <summary>
            /// Empty constructor; the folder itself holds nothing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal EnumFolder() {
            }
            /// <summary>
            /// Wraps context, id, name, interfaces and accumulator in a new EnumPositions without
            /// reading any of them. Example: Invoke(c, 5, "E", [], a) gives f, and f(p) returns
            /// WithPositions(c, p, a.Result); an empty interface list is stored as is.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int id, string name, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.ObjectReference> interfaces, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.EnumValue>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> bacc) {
                // A fresh closure per enum, since each call's captured values differ.
                return new global::Semantics.Tree.SyntaxParts.EnumPositions(this, ctx, id, name, interfaces, bacc);
            }
            /// <summary>
            /// Created once and reused for every enum declaration.
            /// </summary>
            internal static readonly global::Semantics.Tree.SyntaxParts.EnumFolder Instance = new global::Semantics.Tree.SyntaxParts.EnumFolder();
        }
        /// <summary>
        /// Second stage of the enum fold. It keeps the EnumFolder arguments and, given a position
        /// array, returns the positioned nodes built from the accumulator's Result.
        /// </summary>
        [global::System.Serializable]
        internal sealed class EnumPositions : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> {
            /// <summary>
            /// Reference back to the creating folder, hidden from debugger views.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Semantics.Tree.SyntaxParts.EnumFolder folder;
            /// <summary>
            /// Context passed to WithPositions when Invoke runs.
            /// </summary>
            public global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx;
            /// <summary>
            /// id, name and interfaces hold the first-stage arguments; Invoke derives its result
            /// from ctx, the positions and bacc.
            /// </summary>
            public int id;
            public string name;
            public global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.ObjectReference> interfaces;
            /// <summary>
            /// Accumulator over enum properties and values; its Result is read only inside Invoke.
            /// </summary>
            public global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.EnumValue>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> bacc;
            /// <summary>
            /// Plain field assignment with no validation; null arguments are kept.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal EnumPositions(global::Semantics.Tree.SyntaxParts.EnumFolder folder, global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int id, string name, global::Microsoft.FSharp.Collections.FSharpList<global::Vallavan.Syntax.ObjectReference> interfaces, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.EnumValue>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> bacc) {
                this.folder = folder;
                this.ctx = ctx;
                this.id = id;
                this.name = name;
                this.interfaces = interfaces;
                this.bacc = bacc;
            }
            /// <summary>
            /// Finishes the enum fold for one position array by handing ctx, p and the accumulated
            /// nodes to WithPositions.
            /// </summary>
            public override global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> Invoke(global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position> p) {
                // Read at call time, so any later change to bacc is seen on the next application.
                global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode> nodes = this.bacc.Result;
                // Boxes the struct array to IEnumerable<Position> for WithPositions.
                return global::Semantics.Tree.SyntaxParts.WithPositions(this.ctx, (global::System.Collections.Generic.IEnumerable<global::Vallavan.Syntax.Position>)p, nodes);
            }
        }
        /// <summary>
        /// Same split as EnumFolder, but with one extended object reference in place of the
        /// interface list; the accumulator has the same enum element shape.
        /// </summary>
        [global::System.Serializable]
        internal sealed class EnumExtensionFolder : global::Microsoft.FSharp.Core.OptimizedClosures.FSharpFunc<global::Vallavan.Semantics.SemanticAnalysis.NodePath, int, string, global::Vallavan.Syntax.ObjectReference, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.EnumValue>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>, global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>>> {
            /// <summary>
            /// Empty constructor; the folder is used only through Instance.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal EnumExtensionFolder() {
            }
            /// <summary>
            /// Captures its five arguments in a new EnumExtensionPositions instead of reading oref
            /// or bacc, so the fold is finished only when that object receives the positions.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public override global::Microsoft.FSharp.Core.FSharpFunc<global::System.Collections.Immutable.ImmutableArray<global::Vallavan.Syntax.Position>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> Invoke(global::Vallavan.Semantics.SemanticAnalysis.NodePath ctx, int id, string name, global::Vallavan.Syntax.ObjectReference oref, global::Vallavan.Folder.Folded<global::System.Tuple<global::Vallavan.Syntax.Property, global::Vallavan.Syntax.EnumValue>, global::System.Collections.Generic.IEnumerable<global::Vallavan.Semantics.PositionalNode>> bacc) {
                // The folder passes itself first, as the other two-stage folders do with their
                // closures.
                return new global::Semantics.Tree.SyntaxParts.EnumExtensionPositions(this, ctx, id, name, oref, bacc);
            }
            /// <summary>
            /// Single shared enum extension folder, created when the type is initialised.
            /// </summary>
            internal static readonly global::Semantics.Tree.SyntaxParts.EnumExtensionFolder Instance = new global::Semantics.Tree.SyntaxParts.EnumExtensionFolder();
        }
    }
}
