/*
 * Reads a JSON symbol document and yields SymbolStructure values lazily. Nested namespace arrays
 * are walked depth-first, and each element of an object array whose property name is in the
 * registry's type list becomes one object entry. The root's metadata comes after that.
 * ParseNamespace and ParseNamespaces call each other, passing the namespace path built so far as a
 * value option that is empty at the root. Every method is an iterator, so no JSON is read until
 * enumeration, and errors such as a missing required property surface mid-iteration.
 */
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Syntax;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Text.Json;
namespace Vallavan.SymbolReference.Parser
{
  [global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
  public static class JsonSymbolStructureParser
  {
    internal static global::Microsoft.FSharp.Collections.FSharpList<string> ObjectTypeNames
    {
      get
      {
        return global::SymbolParsing.ObjectTypeRegistry.ObjectTypeNames;
      }
    }

    internal static IEnumerable<SymbolStructure> ParseNamespace(JsonSymbolStructureParserOptions options, JsonElement elem, FSharpValueOption<NamespaceName> ns)
    {
      string name = elem.GetProperty("Name").GetString();
      // The top-level namespace starts a one-part name and deeper ones append to it, so a root
      // child "A" holding a child "B" yields objects under A.B.
      NamespaceName newNs = ns.IsSome
        ? ns.Item.Append(name)
        : NamespaceName.Of(new string[] { name });
      // A namespace's child namespaces are yielded before its own objects.
      foreach (SymbolStructure symbol in ParseNamespaces(options, elem, FSharpValueOption<NamespaceName>.NewValueSome(newNs)))
      {
        yield return symbol;
      }
      foreach (SymbolStructure symbol in ParseObjects(options, elem, FSharpValueOption<NamespaceName>.NewValueSome(newNs)))
      {
        yield return symbol;
      }
    }

    internal static IEnumerable<SymbolStructure> ParseNamespaces(JsonSymbolStructureParserOptions options, JsonElement elem, FSharpValueOption<NamespaceName> ns)
    {
      if (!elem.TryGetProperty("Namespaces", out JsonElement namespaces))
      {
        yield break;
      }
      foreach (JsonElement item in namespaces.EnumerateArray())
      {
        foreach (SymbolStructure symbol in ParseNamespace(options, item, ns))
        {
          yield return symbol;
        }
      }
    }

    internal static IEnumerable<SymbolStructure> ParseObject(JsonSymbolStructureParserOptions options, JsonElement elem, ObjectType objectType, FSharpValueOption<NamespaceName> ns)
    {
      // When references are requested, the element's Name becomes a single-identifier name
      // reference with a zero position. A missing Name gives a null identifier name.
      if (options.includeReferenceFlag)
      {
        string name = elem.TryGetProperty("Name", out JsonElement nameElement) ? nameElement.GetString() : null;
        Identifier identifier = new Identifier(name, new Position(0, 0, 0, 0));
        Reference reference = Reference.NewNameReference(new QualifiedName(ImmutableArray.Create<Identifier>(identifier)));
        yield return SymbolStructure.NewObject(new SymbolReferenceObject(ns, objectType, FSharpValueOption<Reference>.NewValueSome(reference), elem));
      }
      else
      {
        yield return SymbolStructure.NewObject(new SymbolReferenceObject(ns, objectType, FSharpValueOption<Reference>.ValueNone, elem));
      }
    }

    internal static IEnumerable<SymbolStructure> ParseObjects(JsonSymbolStructureParserOptions options, JsonElement elem, FSharpValueOption<NamespaceName> ns)
    {
      // Output order follows the registry's list, not the JSON property order, and properties
      // absent from the list are ignored.
      foreach (string typeName in ObjectTypeNames)
      {
        if (!elem.TryGetProperty(typeName, out JsonElement objects))
        {
          continue;
        }
        // Calling .Value here relies on every registered type name parsing to an ObjectType.
        ObjectType otype = Extensions.ParseObjectType(typeName).Value;
        foreach (JsonElement item in objects.EnumerateArray())
        {
          foreach (SymbolStructure symbol in ParseObject(options, item, otype, ns))
          {
            yield return symbol;
          }
        }
      }
    }

    public static IEnumerable<SymbolStructure> Parse(JsonDocument document, JsonSymbolStructureParserOptions options)
    {
      // The activity lives for the whole enumeration and ends when the caller finishes or disposes
      // the enumerator.
      using (Activity activity = PrismTelemetry.activitySource.StartActivity("JsonSymbolStructureParser.Parse", ActivityKind.Internal))
      {
        JsonElement root = document.RootElement;
        // This check runs on the first MoveNext, not when Parse is called.
        if (root.ValueKind != JsonValueKind.Object)
        {
          throw new Exception("Root element must be an object.");
        }
        foreach (SymbolStructure symbol in ParseNamespaces(options, root, FSharpValueOption<NamespaceName>.ValueNone))
        {
          yield return symbol;
        }
        foreach (SymbolStructure symbol in ParseObjects(options, root, FSharpValueOption<NamespaceName>.ValueNone))
        {
          yield return symbol;
        }
        // GetProperty throws when AppId, Name, Publisher or Version is absent, but only after
        // every namespace and object symbol has already been yielded. InternalsVisibleTo is
        // optional.
        yield return SymbolStructure.NewMetadata(SymbolMetadata.NewAppId(root.GetProperty("AppId").GetGuid()));
        yield return SymbolStructure.NewMetadata(SymbolMetadata.NewName(root.GetProperty("Name").GetString()));
        yield return SymbolStructure.NewMetadata(SymbolMetadata.NewPublisher(root.GetProperty("Publisher").GetString()));
        yield return SymbolStructure.NewMetadata(SymbolMetadata.NewVersion(root.GetProperty("Version").GetString()));
        if (root.TryGetProperty("InternalsVisibleTo", out JsonElement internalsVisibleTo))
        {
          foreach (JsonElement element in internalsVisibleTo.EnumerateArray())
          {
            // Each entry is passed on as its raw JSON element.
            yield return SymbolStructure.NewInternalsVisibleTo(element);
          }
        }
      }
    }

    public static FSharpValueOption<SymbolStructure> TryFindObjectSymbol(JsonDocument document, ObjectReference nameRef)
    {
      // Passing true makes objects carry name references so they can be matched. Returning early
      // disposes the enumerator, so the remaining symbols and metadata are never read.
      foreach (SymbolStructure result in Parse(document, new JsonSymbolStructureParserOptions(true)))
      {
        FSharpValueOption<ObjectReference> reference = result.TryObjectReference;
        if (reference.IsSome && ObjectReferenceEqualityComparer.Instance.Equals(nameRef, reference.Item))
        {
          return FSharpValueOption<SymbolStructure>.NewValueSome(result);
        }
      }
      return FSharpValueOption<SymbolStructure>.ValueNone;
    }
  }
}
