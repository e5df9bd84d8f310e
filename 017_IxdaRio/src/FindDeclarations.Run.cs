using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Text.RegularExpressions;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Process.Signal;
using Vallavan.Index;
using Vallavan.Workspace;
using ObjectDescriptor = Vallavan.Index.ObjectDescriptor;

namespace IxdaRio;

public static partial class FindDeclarations
{
   /// <summary>
   /// A search pattern as typed in a filter box: * stands for any text, ? for one character and |
   /// separates alternatives; the match ignores case and may hit any part of the text.
   /// </summary>
   internal sealed class NavPattern
   {
      internal readonly string pattern;

      internal NavPattern(string pattern) => this.pattern = pattern ?? "";

      internal Regex RegexCompiled =>
         new Regex(AlObjectPattern.Regex(this.pattern, null, null).ToString(),
            RegexOptions.CultureInvariant | RegexOptions.IgnoreCase | RegexOptions.Compiled);
   }

   /// <summary>The objects of the index that the filter keeps, in index order.</summary>
   internal static List<ObjectDescriptor> ObjectsInScope(WorkspaceSymbolIndex index, FSharpFunc<ObjectDescriptor, bool> scope) =>
      index.ObjectDescriptors.Where(SupportedObjectFilter.Instance.Invoke).Where(scope.Invoke).ToList();

   /// <summary>
   /// Runs over the objects in scope and sends one value signal per link, a status signal per
   /// object and an error signal for an object that fails; the observer completes at the end. A
   /// disposed cancel token stops the run without completing.
   /// </summary>
   internal static void RunObjectSearch(List<ObjectDescriptor> objects, FSharpFunc<ObjectDescriptor, IEnumerable<Link>> search, IObserver<Signal<Link>> observer, CancellationDisposable cancel)
   {
      try
      {
         int n = 0;
         foreach (var descriptor in objects)
         {
            if (cancel.IsDisposed) return;
            n++;
            observer.OnNext(Signal<Link>.NewStatusSignal($"Searching {descriptor.Format} ({n}/{objects.Count})"));
            IEnumerable<Link> links;
            try
            {
               links = search.Invoke(descriptor).ToList();
            }
            catch (Exception e)
            {
               observer.OnNext(Signal<Link>.NewErrorSignal(e));
               continue;
            }
            foreach (var link in links)
            {
               if (cancel.IsDisposed) return;
               observer.OnNext(Signal<Link>.NewValueSignal(link));
            }
         }
         observer.OnCompleted();
      }
      catch (Exception e)
      {
         observer.OnError(e);
      }
   }

   internal static void RunTextConstantSearch(IWorkspaceAgent store, TextConstantSearch search, WorkspaceSymbolIndex index, IObserver<Signal<Link>> observer, CancellationDisposable cancel, FSharpOption<Unit> options)
   {
      var scope = new TextConstantReferenceFilter(search);
      var objects = ObjectsInScope(index, FSharpFunc<ObjectDescriptor, bool>.FromConverter(d => scope.Invoke(d.QualifiedObjectReference)));
      RunObjectSearch(objects, FSharpFunc<ObjectDescriptor, IEnumerable<Link>>.FromConverter(d =>
         FindTextContantsForObject(LoadObject(store, index, d.QualifiedObjectReference), index, search.ValuePattern)), observer, cancel);
   }

   /// <summary>The parsed object, read from the workspace the way the index recorded it.</summary>
   internal static AlObject LoadObject(IWorkspaceAgent store, WorkspaceSymbolIndex index, QualifiedObjectReference source)
   {
      var lookupAction = ObjectLookupActionExtensions.ResolveObjectLookupAction(index, source);
      return Microsoft.FSharp.Control.FSharpAsync.RunSynchronously(IWorkspaceAgentExtensions.GetObjectAsync(store, source, lookupAction), null, null).Item;
   }

   internal static void RunDeclarationSearch(IdentifierSearch search, WorkspaceSymbolIndex index, IObserver<Signal<Link>> observer, CancellationDisposable cancel, FSharpOption<Unit> options)
   {
      var regex = new NavPattern(search.NamePattern).RegexCompiled;
      var objects = ObjectsInScope(index, new ReferenceSearchFilter(search));
      RunObjectSearch(objects, FSharpFunc<ObjectDescriptor, IEnumerable<Link>>.FromConverter(d => DeclarationsOfObject(search, regex, index, d)), observer, cancel);
   }

   /// <summary>
   /// The declarations of one object whose names match: fields for a field search, otherwise the
   /// procedures of the kinds the search includes (event publishers, event subscribers, others).
   /// </summary>
   internal static IEnumerable<Link> DeclarationsOfObject(IdentifierSearch search, Regex regex, WorkspaceSymbolIndex index, ObjectDescriptor descriptor)
   {
      var node = index.Object(descriptor.Symbol);
      var source = node.QualifiedNameReference;
      var context = ListModule.OfSeq(new[] { DeclarationReference.NewObjectReference(source) });
      Link Global(Link local) => Link.NewExternalReferenceLink(LinkInfo.Create(source, local, context, null));
      if (search.Subject.IsField)
      {
         foreach (var field in node.Fields)
         {
            if (regex.IsMatch(field.Identifier.Name ?? "")) yield return Global(Link.NewFieldLink(field.Identifier));
         }
         yield break;
      }
      foreach (var procedure in node.Procedures)
      {
         if (!regex.IsMatch(procedure.Identifier.Name ?? "")) continue;
         bool publisher = procedure.IsEventPublisher;
         bool subscriber = procedure.IsEventSubscriber;
         bool include = search.Subject.IsPublisher
            ? publisher
            : (publisher && search.IncludeEventPublishers) || (subscriber && search.IncludeEventSubscribers)
              || (!publisher && !subscriber && search.IncludeOtherProcedures);
         if (include) yield return Global(Link.NewProcedureLink(procedure.Identifier, FSharpValueOption<Identifier>.ValueNone));
      }
   }
}
