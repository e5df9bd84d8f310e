using Microsoft.FSharp.Core;
using Vallavan.Syntax;
using QualifiedObjectReference = Vallavan.Workspace.QualifiedObjectReference;

namespace Vallavan.Semantics
{
  public static partial class SemanticAnalysis
  {
    public static partial class ScopeModule
    {
      public abstract partial class Scope
      {
        /// <summary>
        /// The table a record scope stands for, as written: the table of a Record value, or a
        /// table named in code; none for any other scope.
        /// </summary>
        public FSharpOption<ObjectReference> TryGetTableObjectReferenceRaw => this switch
        {
          TypeScope { Item1: TypeDefinition.TypeRecord rec } => FSharpOption<ObjectReference>.Some(new ObjectReference(ObjectType.Table, rec.item1)),
          ObjectScope o when o.Item.Object.Type == ObjectType.Table => FSharpOption<ObjectReference>.Some(o.Item.Object),
          _ => null,
        };

        /// <summary>The table of a record scope as the index knows it (module-qualified); none when it is not one object of the index.</summary>
        public FSharpOption<QualifiedObjectReference> TryGetTableObjectReference(Vallavan.Index.WorkspaceSymbolIndex index) => this switch
        {
          TypeScope { Item1: TypeDefinition.TypeRecord } t when t.Item2 != 0 => FSharpOption<QualifiedObjectReference>.Some(index.QualifiedObjectReference(t.Item2)),
          ObjectScope o when o.Item.Object.Type == ObjectType.Table => FSharpOption<QualifiedObjectReference>.Some(o.Item),
          _ => null,
        };
      }
    }
  }
}
