using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text.Json;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace Closures{
/// <summary>
/// Every nested closure here either fixes a value at construction or is stateless. The wrappers
/// forward each argument to their Inner function and wrap the result in the next wrapper down, so a
/// chain stays wrapped at every partial application.
/// </summary>
internal static class FunctionClosures2{
[Serializable]internal sealed class StringTransform : FSharpFunc<string, string>{
[DebuggerBrowsable(DebuggerBrowsableState.Never)]public FSharpFunc<string, string> Inner;
[DebuggerNonUserCode][DebuggerStepThrough]internal StringTransform(
FSharpFunc<string, string> inner){
this.Inner = inner;}
/// <summary>
/// Last level of the chain: returns Inner's string result as is, with no further wrapping.
/// </summary>
public override string Invoke(string arg40){
return this.Inner.Invoke(arg40);}}
[Serializable]internal sealed class TokenStringTransform : FSharpFunc<JsonTokenType, FSharpFunc<string, string>>{
[DebuggerBrowsable(DebuggerBrowsableState.Never)]public FSharpFunc<JsonTokenType, FSharpFunc<string, string>> Inner;
[DebuggerNonUserCode][DebuggerStepThrough]internal TokenStringTransform(
FSharpFunc<JsonTokenType, FSharpFunc<string, string>> inner){
this.Inner = inner;}
/// <summary>
/// Applies Inner to the token type and wraps the returned string function in StringTransform
/// instead of handing it out bare.
/// </summary>
public override FSharpFunc<string, string> Invoke(JsonTokenType arg30){
FSharpFunc<string, string> a;
a = this.Inner.Invoke(arg30);
return new FunctionClosures2.StringTransform(a);}}
[Serializable]internal sealed class LongTokenStringTransform : FSharpFunc<long, FSharpFunc<JsonTokenType, FSharpFunc<string, string>>>{
[DebuggerBrowsable(DebuggerBrowsableState.Never)]public FSharpFunc<long, FSharpFunc<JsonTokenType, FSharpFunc<string, string>>> Inner;
[DebuggerNonUserCode][DebuggerStepThrough]internal LongTokenStringTransform(
FSharpFunc<long, FSharpFunc<JsonTokenType, FSharpFunc<string, string>>> inner){
this.Inner = inner;}
public override FSharpFunc<JsonTokenType, FSharpFunc<string, string>> Invoke(long arg20){
FSharpFunc<JsonTokenType, FSharpFunc<string, string>> a;
a = this.Inner.Invoke(arg20);
return new FunctionClosures2.TokenStringTransform(a);}}
/// <summary>
/// Outermost wrapper. Applying a string, a long, a JsonTokenType and then a string passes through
/// this class, LongTokenStringTransform, TokenStringTransform and StringTransform in that order,
/// and each step returns the next wrapper.
/// </summary>
[Serializable]internal sealed class StringLongTokenStringTransform : FSharpFunc<string, FSharpFunc<long, FSharpFunc<JsonTokenType, FSharpFunc<string, string>>>>{
[DebuggerBrowsable(DebuggerBrowsableState.Never)]public FSharpFunc<string, FSharpFunc<long, FSharpFunc<JsonTokenType, FSharpFunc<string, string>>>> Inner;
[DebuggerNonUserCode][DebuggerStepThrough]internal StringLongTokenStringTransform(
FSharpFunc<string, FSharpFunc<long, FSharpFunc<JsonTokenType, FSharpFunc<string, string>>>> inner){
this.Inner = inner;}
public override FSharpFunc<long, FSharpFunc<JsonTokenType, FSharpFunc<string, string>>> Invoke(string arg10){
FSharpFunc<long, FSharpFunc<JsonTokenType, FSharpFunc<string, string>>> a;
a = this.Inner.Invoke(arg10);
return new FunctionClosures2.LongTokenStringTransform(a);}}
[Serializable]internal sealed class PropertyNameMatcher : FSharpFunc<JsonPositionedProperty, bool>{
public string name;
[DebuggerNonUserCode][DebuggerStepThrough]internal PropertyNameMatcher(
string name){
this.name = name;}
/// <summary>
/// The name is fixed when the closure is built, so one instance tests many properties against the
/// same name.
/// </summary>
public override bool Invoke(JsonPositionedProperty p){
bool a;
// string.Equals compares ordinally and case-sensitively, and two null names count as equal.
a = string.Equals(p.Name, this.name);
return a;}}
[Serializable]internal sealed class ExtentThrower : FSharpFunc<Unit, JsonPosition>{
[DebuggerNonUserCode][DebuggerStepThrough]internal ExtentThrower(
)
{
}
/// <summary>
/// Never returns a position. Its type only lets it fill a Unit to JsonPosition slot, such as a
/// fallback that is evaluated when no extent exists.
/// </summary>
public override JsonPosition Invoke(Unit _arg1){
Exception a;
a = new Exception("Expected extent");
throw a;}
/// <summary>
/// Holds no per-use state, so the static constructor creates one shared instance for all callers.
/// </summary>
internal static readonly ExtentThrower SharedInstance;
static ExtentThrower(){
FunctionClosures2.ExtentThrower.SharedInstance = new FunctionClosures2.ExtentThrower();}}}
internal static class FilterClosures{
[Serializable]internal sealed class CandidateFilter : FSharpFunc<TextFilter, bool>{
public string candidate;
[DebuggerNonUserCode][DebuggerStepThrough]internal CandidateFilter(
string candidate){
this.candidate = candidate;}
public override bool Invoke(TextFilter s){
bool a;
// The candidate is fixed at construction and each call supplies the filter, so one closure can be
// run over a sequence of filters.
a = s.Accepts(this.candidate);
return a;}}
[Serializable]internal sealed class NotPipeCharFilter : FSharpFunc<char, bool>{
[DebuggerNonUserCode][DebuggerStepThrough]internal NotPipeCharFilter(
)
{
}
public override bool Invoke(char ch){
bool a;
// Returns true for every character except the pipe, so it can drop separators from a character
// sequence.
a = ch.ToString() != "|";
return a;}
internal static readonly NotPipeCharFilter SharedInstance;
static NotPipeCharFilter(){
FilterClosures.NotPipeCharFilter.SharedInstance = new FilterClosures.NotPipeCharFilter();}}
[Serializable]internal sealed class TrimmedFilterFactory : FSharpFunc<string, TextFilter>{
[DebuggerNonUserCode][DebuggerStepThrough]internal TrimmedFilterFactory(
)
{
}
public override TextFilter Invoke(string s){
string b;
// Leading and trailing whitespace is removed first, so "  abc " becomes a Like filter on "abc". A
// null input throws at Trim.
b = s.Trim();
TextFilter a;
a = TextFilter.NewLike(b);
return a;}
internal static readonly TrimmedFilterFactory SharedInstance;
static TrimmedFilterFactory(){
FilterClosures.TrimmedFilterFactory.SharedInstance = new FilterClosures.TrimmedFilterFactory();}}}
internal static class ActionClosures{
[Serializable]internal sealed class LineWriterAdapter : FSharpFunc<string, Unit>{
public Action<string> writeLine;
[DebuggerNonUserCode][DebuggerStepThrough]internal LineWriterAdapter(
Action<string> writeLine){
this.writeLine = writeLine;}
/// <summary>
/// Runs the delegate for its side effect and returns null, which is how F# represents the unit
/// value.
/// </summary>
public override Unit Invoke(string line){
this.writeLine.Invoke(line);
return null;}}}
}
namespace Vallavan.Basis{
[RequireQualifiedAccess]
[CompilationMapping(SourceConstructFlags.Module)]
public static class StringMatching{
[CompilationArgumentCounts(new[] {1, 1})]public static IEnumerable<MatchFragment> Match(
StringSearch search, string source){
int matchIndex;
// Finds only the first occurrence under the search's comparison mode. Later occurrences are found
// by recursing on the rest of the string.
matchIndex = source.IndexOf(search.pattern, search.comparison);
// No occurrence, or an empty pattern, yields the whole source as a single mismatch, including when
// the source is empty.
if (matchIndex == -1 || search.pattern.Length == 0){
yield return MatchFragment.NewMismatch(source);
yield break;}
// A mismatch prefix is emitted only when some text comes before the match, so no empty fragments
// appear.
if (matchIndex > 0){
yield return MatchFragment.NewMismatch(source.Substring(0, matchIndex));}
// The match fragment is cut from the source, not copied from the pattern. Example: pattern "ab" on
// "xabyab" gives index 1, so the output is Mismatch "x" then Match "ab", and the next position is
// 3.
yield return MatchFragment.NewMatch(source.Substring(matchIndex, search.pattern.Length));
int a;
a = matchIndex + search.pattern.Length;
// Recursion continues only while text remains. For "yab", the match ends at position 3, which
// equals the length, so no empty trailing mismatch is added.
if (a < source.Length){
// Each level of recursion wraps one more nested iterator, so a source with many matches costs
// depth and allocation in proportion to the match count. An empty pattern is handled above and
// never reaches this point.
foreach (MatchFragment fragment in Vallavan.Basis.StringMatching.Match(search, source.Substring(matchIndex + search.pattern.Length))){
yield return fragment;}}}}
[RequireQualifiedAccess]
[CompilationMapping(SourceConstructFlags.Module)]
public static class SpecialCharacters{
[DebuggerBrowsable(DebuggerBrowsableState.Never)]
[Literal]public const char TreeSeparator = '›';}
}
