/*
 * Turns a SPARQL query results document in JSON into an asynchronous sequence of SparqlResult
 * values. The async sequence is delayed, so the format check and the read of the stream happen
 * only when it is enumerated. The whole document is then loaded with JsonDocument.ParseAsync under
 * the async cancellation token. The top-level properties are walked in document order: "head"
 * yields one Head result, and every element of "results"."bindings" yields one Variables result.
 * ParseVariableBindings converts each binding object into typed RDF values and recurses for triple
 * terms.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text.Json;
using System.Threading;
using FSharp.Control;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;

namespace Vallavan.Graph;

public static class SparqlResultSetJsonParser
{
    /// <summary>
    /// Lazily yields one binding per property of the binding object, in property order. Errors
    /// surface only when the sequence is enumerated, which happens at the
    /// ImmutableArray.CreateRange calls. GetProperty throws KeyNotFoundException when "type" or
    /// "value" is missing.
    /// </summary>
    public static IEnumerable<SparqlVariableBinding> ParseVariableBindings(JsonElement binding)
    {
        foreach (JsonProperty p in (IEnumerable<JsonProperty>)binding.EnumerateObject())
        {
            string name = p.Name;
            JsonElement value = p.Value;
            string rdfType = value.GetProperty("type").GetString();
            // The type names are compared ordinally, so "URI" or "Literal" fall through to the
            // unknown-type exception.
            if (String.Equals("uri", rdfType, StringComparison.Ordinal))
            {
                string rdfValue0 = value.GetProperty("value").GetString();
                yield return new SparqlVariableBinding(name, RdfValue.NewUri(new RdfUri(rdfValue0)));
            }
            else
                if (String.Equals("bnode", rdfType, StringComparison.Ordinal))
            {
                string rdfValue1 = value.GetProperty("value").GetString();
                yield return new SparqlVariableBinding(name, RdfValue.NewBlankNode(new RdfBlankNode(rdfValue1)));
            }
            else
                if (String.Equals("literal", rdfType, StringComparison.Ordinal))
            {
                string rdfValue2 = value.GetProperty("value").GetString();
                JsonElement datatype1;
                // Only "datatype" is read here. When it is absent, the literal carries ValueNone,
                // and RdfValueActivePatterns then parses it with a default XsType.
                FSharpValueOption<string> rdfDatatype = value.TryGetProperty("datatype", out datatype1)
                    ? FSharpValueOption<string>.NewValueSome(datatype1.GetString())
                    : FSharpValueOption<string>.ValueNone;
                yield return new SparqlVariableBinding(
                    name,
                    RdfValue.NewLiteral(new RdfLiteral(rdfValue2, rdfDatatype)));
            }
            else if (String.Equals("triple", rdfType, StringComparison.Ordinal)) {
              // A triple term's "value" is an object of subject, predicate and object entries in
              // the same binding shape, so it is parsed by this same method. A nested triple
              // recurses again.
              JsonElement tripleValue = value.GetProperty("value");
              SparqlVariableBindings triple = new
                  SparqlVariableBindings(ImmutableArray.CreateRange<SparqlVariableBinding>(ParseVariableBindings(tripleValue)));
              // The three parts are looked up by name in the parsed bindings.
              RdfTriple rdfTriple = new RdfTriple(triple.Item("subject"), triple.Item("predicate"), triple.Item("object"));
              yield return new SparqlVariableBinding(name, RdfValue.NewTriple(rdfTriple));
            }
            else
            {
                // Any other term type stops enumeration with a plain Exception that names the
                // type.
                string arg0 = "Unknown variable type " + rdfType;
                throw new Exception(arg0);
            }
        }
    }

    /// <summary>
    /// Data goes from the stream to a JsonDocument and then to SparqlResult values. Results come
    /// out in the order the "head" and "results" properties appear in the JSON.
    /// </summary>
    public static FSharp.Control.IAsyncEnumerable<SparqlResult> ParseResultSetAsync(SparqlResultsStream sparqlResultsStream)
    {
        return
            AsyncSeqExtensions.asyncSeq.Delay<SparqlResult>(
                FSharpFunc<Unit, FSharp.Control.IAsyncEnumerable<SparqlResult>>.FromConverter(
                    unitVar =>
                        AsyncSeqExtensions.asyncSeq.Bind<CancellationToken, SparqlResult>(
                            FSharpAsync.CancellationToken,
                            FSharpFunc<CancellationToken, FSharp.Control.IAsyncEnumerable<SparqlResult>>.FromConverter(cancellationToken =>
                            {
                                // Trailing commas are accepted so that slightly malformed JSON
                                // still parses.
                                JsonDocumentOptions parserOptions = new JsonDocumentOptions
                                {
                                    AllowTrailingCommas = true
                                };
                                FSharpOption<SparqlResultsFormat> fsharpOption = sparqlResultsStream.formatOption;
                                // A stream with no format set is treated as JSON. Only an
                                // explicitly non-JSON format is rejected, and that happens before
                                // the stream is read.
                                if (fsharpOption != null && !fsharpOption.Value.IsJson)
                                {
                                    string message = ExtraTopLevelOperators.PrintFormatToString(
                                        new PrintfFormat<FSharpFunc<FSharpOption<SparqlResultsFormat>, string>, Unit, string, string, FSharpOption<SparqlResultsFormat>>(
                                            "SPARQL results JSON parser does not accept: %A"))
                                        .Invoke(sparqlResultsStream.formatOption);
                                    throw new InvalidOperationException(message);
                                }

                                // The whole document is buffered before any result is produced.
                                // The cancellation token taken from the async context above is
                                // passed to ParseAsync.
                                return AsyncSeqExtensions.asyncSeq.Bind<JsonDocument, SparqlResult>(
                                    FSharpAsync.AwaitTask<JsonDocument>(JsonDocument.ParseAsync(sparqlResultsStream.innerStream, parserOptions, cancellationToken)),
                                    FSharpFunc<JsonDocument, FSharp.Control.IAsyncEnumerable<SparqlResult>>.FromConverter(doc =>
                                    {
                                        JsonElement rootElement = doc.RootElement;
                                        return AsyncSeqExtensions.asyncSeq.For<JsonProperty, SparqlResult>(
                                            rootElement.EnumerateObject(),
                                            FSharpFunc<JsonProperty, FSharp.Control.IAsyncEnumerable<SparqlResult>>.FromConverter(
                                                prop =>
                                                {
                                                    string name = prop.Name;
                                                    bool flag = String.Equals("head", name, StringComparison.Ordinal);
                                                    // The variable names are gathered into an FSharpSet,
                                                    // so duplicates collapse and order follows the set's
                                                    // sorting. For example, ["b","a","a"] becomes {a,
                                                    // b}.
                                                    if (flag)
                                                    {
                                                        FSharpSet<string> vars = new FSharpSet<string>(SeqModule.Map<JsonElement, string>(
                                                            FSharpFunc<JsonElement, string>.FromConverter(p =>
                                                            {
                                                                return p.GetString();
                                                            }), prop.Value.GetProperty("vars").EnumerateArray()));
                                                        return
                                                            AsyncSeq.singleton<SparqlResult>(
                                                                SparqlResult.NewHead(new SparqlHead(vars)));
                                                    }

                                                    bool flag2 = String.Equals("results", name, StringComparison.Ordinal);
                                                    // Within "results", only the "bindings" property
                                                    // produces output. Other members of that object
                                                    // yield nothing.
                                                    if (flag2)
                                                    {
                                                        AsyncSeq.AsyncSeqBuilder asyncSeq = AsyncSeqExtensions.asyncSeq;
                                                        IEnumerable<JsonProperty> source = prop.Value.EnumerateObject();
                                                        return asyncSeq.For<JsonProperty, SparqlResult>(source, FSharpFunc<JsonProperty, FSharp.Control.IAsyncEnumerable<SparqlResult>>.FromConverter(result =>
                                                        {
                                                            string name2 = result.Name;
                                                            bool flag3 = String.Equals("bindings", name2, StringComparison.Ordinal);
                                                            if (flag3)
                                                            {
                                                                return AsyncSeqExtensions.asyncSeq.For<JsonElement, SparqlResult>(result.Value.EnumerateArray(), FSharpFunc<JsonElement, FSharp.Control.IAsyncEnumerable<SparqlResult>>.FromConverter(binding =>
                                                                {
                                                                    // Each array element is one solution, and
                                                                    // CreateRange forces the lazy parse, so bad terms
                                                                    // throw here. A binding with members x and y becomes
                                                                    // one Variables result holding two bindings in that
                                                                    // order. Variables left unbound in a solution are
                                                                    // simply absent.
                                                                    ImmutableArray<SparqlVariableBinding> variables = ImmutableArray.CreateRange<SparqlVariableBinding>(ParseVariableBindings(binding));
                                                                    return AsyncSeq.singleton<SparqlResult>(SparqlResult.NewVariables(new SparqlVariableBindings(variables)));
                                                                }));
                                                            }

                                                            // Members of "results" other than "bindings" give an
                                                            // empty sequence.
                                                            return AsyncSeq.empty<SparqlResult>();
                                                        }));
                                                    }

                                                    // Top-level properties other than "head" and
                                                    // "results" are skipped, so a document holding only
                                                    // "boolean" yields no results.
                                                    return AsyncSeq.empty<SparqlResult>();
                                                }));
                                    }));
                            }))));
    }
}
