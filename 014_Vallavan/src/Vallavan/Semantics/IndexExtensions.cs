/*
 * Reads the SourceTable object reference from the object that the workspace symbol index maps
 * ownerObject to. It returns None when the owner does not resolve as a context-free object symbol
 * or when that object has no such property.
 */
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Workspace;

namespace Vallavan.Semantics
{
[global::Microsoft.FSharp.Core.AutoOpenAttribute]
public static class IndexExtensions
{
    public static FSharpOption<ObjectReference> RuleSourceTableReference(this WorkspaceSymbolIndex @this, QualifiedObjectReference ownerObject) { 
  FSharpValueOption<int> matchValue = @this.TryContextFreeObjectSymbol(ownerObject);
  // The value option from the lookup is turned into a reference F# option, whose None is null, so
  // the branch below tests it by comparing with null.
  FSharpOption<int> matchValue_1;
  if (matchValue.IsSome)
  {
    matchValue_1 = FSharpOption<int>.Some(matchValue.Value);
  }
  else
  {
    matchValue_1 = null;
  }
  if (matchValue_1 != null)
  {
    int ruleTable = matchValue_1.Value;
    FSharpOption<ObjectReference> objectReference = @this.Object(ruleTable).TryGetObjectReferenceProperty("SourceTable");
    return objectReference;
  }
  else
  {
    return null;
  }
 }
}

}
