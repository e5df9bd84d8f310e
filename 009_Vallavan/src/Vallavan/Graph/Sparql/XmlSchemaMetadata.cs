/*
 * Maps XsType values to names, prefixed names and URIs, and turns lexical strings into typed .NET
 * values. The module's properties pass out sets, name functions and two frozen dictionaries held
 * in Support.SparqlLookupTables. TryParseXsQName and TryParseXsUri look a type up in those
 * dictionaries. TryParseXsValueWithTypeUri feeds the URI lookup into TryParseXsValue, which
 * switches on the XsType case tag and reports each conversion as an F# Result instead of throwing.
 * The nested function classes and closures build strings from XsType.StandardName, and
 * SparqlFilters supplies predicates that match bindings by variable name and result formats by
 * media type.
 */
namespace Vallavan.Graph.Sparql {
    [Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
    [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static class XmlSchemaMetadata {
        /// <summary>
        /// Nothing is built here: the getter reads the NumericTypes set from the shared lookup
        /// tables. Every property in this module reads through to SparqlLookupTables in the same
        /// way.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static System.Collections.Frozen.FrozenSet<XsType> Types {
            get {
                return Support.SparqlLookupTables.NumericTypes;
            }
        }
        /// <summary>
        /// Returns the NumericTypeNames set from the lookup tables, the string-side counterpart of
        /// the set returned by Types.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static System.Collections.Frozen.FrozenSet<string> StandardNames {
            get {
                return Support.SparqlLookupTables.NumericTypeNames;
            }
        }
        /// <summary>
        /// A function from XsType to the string that SparqlLookupTables.TypeNameOf produces.
        /// Callers invoke it through FSharpFunc.Invoke.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static Microsoft.FSharp.Core.FSharpFunc<XsType, string> StandardNameOf {
            get {
                return Support.SparqlLookupTables.TypeNameOf;
            }
        }
        /// <summary>
        /// Returns the TextTypes set from the lookup tables.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static System.Collections.Frozen.FrozenSet<XsType> StandardTypeSet {
            get {
                return Support.SparqlLookupTables.TextTypes;
            }
        }
        /// <summary>
        /// Returns the TextTypeNames set from the lookup tables.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static System.Collections.Frozen.FrozenSet<string> StandardQNames {
            get {
                return Support.SparqlLookupTables.TextTypeNames;
            }
        }
        /// <summary>
        /// A function from XsType to the string that SparqlLookupTables.TypeLiteralOf produces.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static Microsoft.FSharp.Core.FSharpFunc<XsType, string> StandardQNameOf {
            get {
                return Support.SparqlLookupTables.TypeLiteralOf;
            }
        }
        /// <summary>
        /// Returns the TemporalTypes set from the lookup tables.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        internal static System.Collections.Frozen.FrozenSet<XsType> StandardQNameTypeSet {
            get {
                return Support.SparqlLookupTables.TemporalTypes;
            }
        }
        /// <summary>
        /// Name-keyed dictionary. TryParseXsQName resolves its input only through this map, so a
        /// name is recognised exactly when it is a key here.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static System.Collections.Frozen.FrozenDictionary<string, XsType> StandardQNameMap {
            get {
                return Support.SparqlLookupTables.XsTypesByName;
            }
        }
        /// <summary>
        /// Alias-keyed dictionary. TryParseXsUri, and through it TryParseXsValueWithTypeUri,
        /// resolves type URIs only through this map.
        /// </summary>
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Value)]
        public static System.Collections.Frozen.FrozenDictionary<string, XsType> StandardUriMap {
            get {
                return Support.SparqlLookupTables.XsTypesByAlias;
            }
        }
        /// <summary>
        /// Returns ValueSome with the mapped XsType when the string is a key of StandardQNameMap,
        /// and ValueNone otherwise. Matching follows the dictionary's key comparison, and no
        /// trimming or prefix handling happens here.
        /// </summary>
        public static Microsoft.FSharp.Core.FSharpValueOption<XsType> TryParseXsQName(string xsQName) {
            XsType xsType;
            if (StandardQNameMap.TryGetValue(xsQName, out xsType)) {
                return Microsoft.FSharp.Core.FSharpValueOption<XsType>.NewValueSome(xsType);
            }
            return Microsoft.FSharp.Core.FSharpValueOption<XsType>.ValueNone;
        }
        /// <summary>
        /// Same lookup shape as TryParseXsQName, but against StandardUriMap. An unknown URI gives
        /// ValueNone rather than an error.
        /// </summary>
        public static Microsoft.FSharp.Core.FSharpValueOption<XsType> TryParseXsUri(string xsUri) {
            XsType xsType;
            if (StandardUriMap.TryGetValue(xsUri, out xsType)) {
                return Microsoft.FSharp.Core.FSharpValueOption<XsType>.NewValueSome(xsType);
            }
            return Microsoft.FSharp.Core.FSharpValueOption<XsType>.ValueNone;
        }
        /// <summary>
        /// Converts a lexical string to a boxed .NET value chosen by the XsType case tag. Each
        /// converting branch catches the conversion's exception and returns its Message as the
        /// Error, so bad or out-of-range input produces a Result, not a throw. The boxed type
        /// depends on the branch: a caller unboxing the Ok value must expect string, int, long,
        /// short, sbyte, ulong, uint, ushort, byte, decimal, double, bool, DateTime, DateOnly or
        /// TimeOnly accordingly.
        /// </summary>
        public static Microsoft.FSharp.Core.FSharpResult<object, string> TryParseXsValue(XsType xsType, string value) {
            switch (xsType.Tag) {
            // Tag 0 passes the string through unchanged, including a null value.
            case 0: {
                return Microsoft.FSharp.Core.FSharpResult<object, string>.NewOk((object)value);
            }
            // Tag 1 maps each newline, carriage return and tab to a single space without trimming
            // or collapsing, so the length is kept: "a\tb" becomes "a b". No try surrounds this
            // branch, so an exception from Replace propagates to the caller.
            case 1: {
                return Microsoft.FSharp.Core.FSharpResult<object, string>.NewOk((object)value.Replace('\n', ' ').Replace('\r', ' ').Replace('\t', ' '));
            }
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 10:
            case 11:
            case 12:
            case 13:
            case 14: {
                return Microsoft.FSharp.Core.FSharpResult<object, string>.NewError("Not supported yet");
            }
            // XmlConvert.ToDecimal parses with invariant rules. A null or unparseable string lands
            // in the catch, whose Message becomes the Error text.
            case 15: {
                Microsoft.FSharp.Core.FSharpResult<object, string> result;
                try {
                    result = Microsoft.FSharp.Core.FSharpResult<object, string>.NewOk((object)System.Xml.XmlConvert.ToDecimal(value));
                }
                catch (System.Exception exception) {
                    // A non-Exception object thrown by other .NET languages arrives wrapped in
                    // RuntimeWrappedException. It is unwrapped first so that the Error carries the
                    // thrown object's own Message.
                    object arg = exception is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException : exception;
                    System.Exception message = (System.Exception)arg;
                    result = Microsoft.FSharp.Core.FSharpResult<object, string>.NewError(message.Message);
                }
                return result;
            }
            // Tries Int32 first and falls back to Int64, so the boxed type depends on magnitude.
            // "42" yields an int, while "3000000000" overflows Int32 and yields a long. Only a
            // value outside the Int64 range fails.
            case 16: {
                Microsoft.FSharp.Core.FSharpResult<object, string> objectString;
                System.Exception message;
                try {
                    objectString = Microsoft.FSharp.Core.FSharpResult<object, string>.NewOk((object)System.Xml.XmlConvert.ToInt32(value));
                }
                catch (System.Exception exception) {
                    object arg = exception is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException : exception;
                    message = (System.Exception)arg;
                    // The Int32 failure message is dropped. When both parses fail, the Error
                    // reports the Int64 attempt's message.
                    try {
                        objectString = Microsoft.FSharp.Core.FSharpResult<object, string>.NewOk((object)System.Xml.XmlConvert.ToInt64(value));
                    }
                    catch (System.Exception innerException) {
                        object innerArg = innerException is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)innerException).WrappedException : innerException;
                        System.Exception innerMessage = (System.Exception)innerArg;
                        objectString = Microsoft.FSharp.Core.FSharpResult<object, string>.NewError(innerMessage.Message);
                    }
                }
                return objectString;
            }
            // Accepts zero or below. "0" and "-5" give Ok(long), "1" gives the fixed "must not be
            // positive" error, and values beyond the Int64 range fail with XmlConvert's overflow
            // message.
            case 17: {
                Microsoft.FSharp.Core.FSharpResult<object, string> objectString;
                System.Exception message;
                try {
                    var n = System.Xml.XmlConvert.ToInt64(value);
                    objectString = n <= 0L ? Microsoft.FSharp.Core.FSharpResult<object, string>.NewOk((object)n) : Microsoft.FSharp.Core.FSharpResult<object, string>.NewError("Integer must not be positive");
                }
                catch (System.Exception exception) {
                    object arg = exception is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException : exception;
                    message = (System.Exception)arg;
                    objectString = Microsoft.FSharp.Core.FSharpResult<object, string>.NewError(message.Message);
                }
                return objectString;
            }
            // Accepts only values strictly below zero. "0" is rejected here but accepted by tags
            // 17 and 19.
            case 18: {
                Microsoft.FSharp.Core.FSharpResult<object, string> objectString;
                System.Exception message;
                try {
                    var positiveIntegerNegated = System.Xml.XmlConvert.ToInt64(value);
                    objectString = positiveIntegerNegated < 0L ? Microsoft.FSharp.Core.FSharpResult<object, string>.NewOk((object)positiveIntegerNegated) : Microsoft.FSharp.Core.FSharpResult<object, string>.NewError("Integer must be negative");
                }
                catch (System.Exception exception) {
                    object arg = exception is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException : exception;
                    message = (System.Exception)arg;
                    objectString = Microsoft.FSharp.Core.FSharpResult<object, string>.NewError(message.Message);
                }
                return objectString;
            }
            // Accepts zero or above. "0" gives Ok(0L), and "-1" gives the fixed "must not be
            // negative" error.
            case 19: {
                Microsoft.FSharp.Core.FSharpResult<object, string> objectString;
                System.Exception message;
                try {
                    var n = System.Xml.XmlConvert.ToInt64(value);
                    objectString = n >= 0L ? Microsoft.FSharp.Core.FSharpResult<object, string>.NewOk((object)n) : Microsoft.FSharp.Core.FSharpResult<object, string>.NewError("Integer must not be negative");
                }
                catch (System.Exception exception) {
                    object arg = exception is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException : exception;
                    message = (System.Exception)arg;
                    objectString = Microsoft.FSharp.Core.FSharpResult<object, string>.NewError(message.Message);
                }
                return objectString;
            }
            // Accepts only values strictly above zero. "0" is rejected, unlike tag 19.
            case 20: {
                Microsoft.FSharp.Core.FSharpResult<object, string> objectString;
                System.Exception message;
                try {
                    var n = System.Xml.XmlConvert.ToInt64(value);
                    objectString = n > 0L ? Microsoft.FSharp.Core.FSharpResult<object, string>.NewOk((object)n) : Microsoft.FSharp.Core.FSharpResult<object, string>.NewError("Integer must be positive");
                }
                catch (System.Exception exception) {
                    object arg = exception is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException : exception;
                    message = (System.Exception)arg;
                    objectString = Microsoft.FSharp.Core.FSharpResult<object, string>.NewError(message.Message);
                }
                return objectString;
            }
            // Tags 21 and 22 both parse a plain Int64 with no sign rule. Any value in the long
            // range is accepted, and anything wider fails with XmlConvert's message.
            case 21: {
                Microsoft.FSharp.Core.FSharpResult<object, string> objectString;
                System.Exception message;
                try {
                    objectString = Microsoft.FSharp.Core.FSharpResult<object, string>.NewOk((object)System.Xml.XmlConvert.ToInt64(value));
                }
                catch (System.Exception exception) {
                    object arg = exception is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException : exception;
                    message = (System.Exception)arg;
                    objectString = Microsoft.FSharp.Core.FSharpResult<object, string>.NewError(message.Message);
                }
                return objectString;
            }
            case 22: {
                Microsoft.FSharp.Core.FSharpResult<object, string> result;
                try {
                    result = Microsoft.FSharp.Core.FSharpResult<object, string>.NewOk((object)System.Xml.XmlConvert.ToInt64(value));
                }
                catch (System.Exception exception) {
                    object arg = exception is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException : exception;
                    System.Exception message = (System.Exception)arg;
                    result = Microsoft.FSharp.Core.FSharpResult<object, string>.NewError(message.Message);
                }
                return result;
            }
            // Int16 range check comes from XmlConvert: "40000" overflows and becomes an Error.
            case 23: {
                Microsoft.FSharp.Core.FSharpResult<object, string> result;
                try {
                    result = Microsoft.FSharp.Core.FSharpResult<object, string>.NewOk((object)System.Xml.XmlConvert.ToInt16(value));
                }
                catch (System.Exception exception) {
                    object arg = exception is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException : exception;
                    System.Exception message = (System.Exception)arg;
                    result = Microsoft.FSharp.Core.FSharpResult<object, string>.NewError(message.Message);
                }
                return result;
            }
            // SByte range is -128 to 127, so "200" fails here though it would fit the byte branch
            // (tag 28).
            case 24: {
                Microsoft.FSharp.Core.FSharpResult<object, string> result;
                try {
                    result = Microsoft.FSharp.Core.FSharpResult<object, string>.NewOk((object)System.Xml.XmlConvert.ToSByte(value));
                }
                catch (System.Exception exception) {
                    object arg = exception is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException : exception;
                    System.Exception message = (System.Exception)arg;
                    result = Microsoft.FSharp.Core.FSharpResult<object, string>.NewError(message.Message);
                }
                return result;
            }
            // UInt64 accepts zero up to the full unsigned range. A leading minus, as in "-1",
            // fails with XmlConvert's message.
            case 25: {
                Microsoft.FSharp.Core.FSharpResult<object, string> result;
                try {
                    result = Microsoft.FSharp.Core.FSharpResult<object, string>.NewOk((object)System.Xml.XmlConvert.ToUInt64(value));
                }
                catch (System.Exception exception) {
                    object arg = exception is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException : exception;
                    System.Exception message = (System.Exception)arg;
                    result = Microsoft.FSharp.Core.FSharpResult<object, string>.NewError(message.Message);
                }
                return result;
            }
            // UInt32: "-1" and values above the 32-bit unsigned range both end in the catch.
            case 26: {
                Microsoft.FSharp.Core.FSharpResult<object, string> result;
                try {
                    result = Microsoft.FSharp.Core.FSharpResult<object, string>.NewOk((object)System.Xml.XmlConvert.ToUInt32(value));
                }
                catch (System.Exception exception) {
                    object arg = exception is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException : exception;
                    System.Exception message = (System.Exception)arg;
                    result = Microsoft.FSharp.Core.FSharpResult<object, string>.NewError(message.Message);
                }
                return result;
            }
            // UInt16 accepts zero through 65535.
            case 27: {
                Microsoft.FSharp.Core.FSharpResult<object, string> result;
                try {
                    result = Microsoft.FSharp.Core.FSharpResult<object, string>.NewOk((object)System.Xml.XmlConvert.ToUInt16(value));
                }
                catch (System.Exception exception) {
                    object arg = exception is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException : exception;
                    System.Exception message = (System.Exception)arg;
                    result = Microsoft.FSharp.Core.FSharpResult<object, string>.NewError(message.Message);
                }
                return result;
            }
            // Byte accepts zero through 255, so "256" and "-1" fail.
            case 28: {
                Microsoft.FSharp.Core.FSharpResult<object, string> result;
                try {
                    result = Microsoft.FSharp.Core.FSharpResult<object, string>.NewOk((object)System.Xml.XmlConvert.ToByte(value));
                }
                catch (System.Exception exception) {
                    object arg = exception is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException : exception;
                    System.Exception message = (System.Exception)arg;
                    result = Microsoft.FSharp.Core.FSharpResult<object, string>.NewError(message.Message);
                }
                return result;
            }
            case 29: {
                Microsoft.FSharp.Core.FSharpResult<object, string> result;
                try {
                    result = Microsoft.FSharp.Core.FSharpResult<object, string>.NewOk((object)System.Xml.XmlConvert.ToDouble(value));
                }
                catch (System.Exception exception) {
                    object arg = exception is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException : exception;
                    System.Exception message = (System.Exception)arg;
                    result = Microsoft.FSharp.Core.FSharpResult<object, string>.NewError(message.Message);
                }
                return result;
            }
            case 30: {
                Microsoft.FSharp.Core.FSharpResult<object, string> result;
                try {
                    result = Microsoft.FSharp.Core.FSharpResult<object, string>.NewOk((object)System.Xml.XmlConvert.ToDouble(value));
                }
                catch (System.Exception exception) {
                    object arg = exception is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException : exception;
                    System.Exception message = (System.Exception)arg;
                    result = Microsoft.FSharp.Core.FSharpResult<object, string>.NewError(message.Message);
                }
                return result;
            }
            // XmlConvert.ToBoolean accepts "true", "false", "1" and "0". Other spellings such as
            // "True" or "yes" end up as Error results.
            case 31: {
                Microsoft.FSharp.Core.FSharpResult<object, string> result;
                try {
                    result = Microsoft.FSharp.Core.FSharpResult<object, string>.NewOk((object)System.Xml.XmlConvert.ToBoolean(value));
                }
                catch (System.Exception exception) {
                    object arg = exception is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException : exception;
                    System.Exception message = (System.Exception)arg;
                    result = Microsoft.FSharp.Core.FSharpResult<object, string>.NewError(message.Message);
                }
                return result;
            }
            // RoundtripKind keeps the zone information's effect on DateTime.Kind. A trailing Z
            // gives a UTC value, an explicit offset gives a local time, and no zone gives
            // Unspecified.
            case 32: {
                Microsoft.FSharp.Core.FSharpResult<object, string> result;
                try {
                    result = Microsoft.FSharp.Core.FSharpResult<object, string>.NewOk((object)System.Xml.XmlConvert.ToDateTime(value, System.Xml.XmlDateTimeSerializationMode.RoundtripKind));
                }
                catch (System.Exception exception) {
                    object arg = exception is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException : exception;
                    System.Exception message = (System.Exception)arg;
                    result = Microsoft.FSharp.Core.FSharpResult<object, string>.NewError(message.Message);
                }
                return result;
            }
            // The "o" pattern for DateOnly is the fixed year-month-day form. Any other layout, or
            // a trailing time or zone, makes ParseExact throw, and that becomes an Error.
            case 33: {
                Microsoft.FSharp.Core.FSharpResult<object, string> result;
                try {
                    result = Microsoft.FSharp.Core.FSharpResult<object, string>.NewOk((object)System.DateOnly.ParseExact(value, "o"));
                }
                catch (System.Exception exception) {
                    object arg = exception is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException : exception;
                    System.Exception message = (System.Exception)arg;
                    result = Microsoft.FSharp.Core.FSharpResult<object, string>.NewError(message.Message);
                }
                return result;
            }
            case 34: {
                return Microsoft.FSharp.Core.FSharpResult<object, string>.NewError("Not supported yet");
            }
            case 35: {
                return Microsoft.FSharp.Core.FSharpResult<object, string>.NewError("Not supported yet");
            }
            // The "o" pattern for TimeOnly requires hours, minutes, seconds and seven fractional
            // digits. A shorter time such as "10:30:00" is rejected.
            case 36: {
                Microsoft.FSharp.Core.FSharpResult<object, string> result;
                try {
                    result = Microsoft.FSharp.Core.FSharpResult<object, string>.NewOk((object)System.TimeOnly.ParseExact(value, "o"));
                }
                catch (System.Exception exception) {
                    object arg = exception is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)exception).WrappedException : exception;
                    System.Exception message = (System.Exception)arg;
                    result = Microsoft.FSharp.Core.FSharpResult<object, string>.NewError(message.Message);
                }
                return result;
            }
            case 37:
            case 38:
            case 39:
            case 40:
            case 41:
            case 42:
            case 43: {
                return Microsoft.FSharp.Core.FSharpResult<object, string>.NewError("Not supported yet");
            }
            }
            // Reached only for tags outside 0 to 43. The raw string comes back as Ok, unchanged.
            return Microsoft.FSharp.Core.FSharpResult<object, string>.NewOk((object)value);
        }
        /// <summary>
        /// Chains the URI lookup into TryParseXsValue. An unrecognised URI returns the "Unknown
        /// type" error without looking at the value at all.
        /// </summary>
        public static Microsoft.FSharp.Core.FSharpResult<object, string> TryParseXsValueWithTypeUri(string xsTypeUri, string value) {
            Microsoft.FSharp.Core.FSharpValueOption<XsType> valueOption = TryParseXsUri(xsTypeUri);
            XsType typ;
            // Tag 1 of FSharpValueOption is ValueSome. Only then is Item read.
            if (valueOption.Tag == 1) {
                typ = valueOption.Item;
            }
            else {
                return Microsoft.FSharp.Core.FSharpResult<object, string>.NewError("Unknown type");
            }
            return TryParseXsValue(typ, value);
        }
        /// <summary>
        /// Function object wrapping XsType.StandardName so it can be passed where an FSharpFunc is
        /// expected. A single shared Instance serves every caller.
        /// </summary>
        [System.Serializable]
        internal sealed class StandardNameSelector : Microsoft.FSharp.Core.FSharpFunc<XsType, string> {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal StandardNameSelector() {
            }
            public override string Invoke(XsType xsType) {
                return XsType.StandardName(xsType);
            }
            internal static readonly XmlSchemaMetadata.StandardNameSelector Instance = new XmlSchemaMetadata.StandardNameSelector();
        }
        /// <summary>
        /// Function object that returns the standard name behind an "xs:" prefix, so a name N
        /// becomes "xs:N". A single shared Instance serves every caller.
        /// </summary>
        [System.Serializable]
        internal sealed class PrefixedNameSelector : Microsoft.FSharp.Core.FSharpFunc<XsType, string> {
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal PrefixedNameSelector() {
            }
            public override string Invoke(XsType xsType) {
                return "xs" + ":" + XsType.StandardName(xsType);
            }
            internal static readonly XmlSchemaMetadata.PrefixedNameSelector Instance = new XmlSchemaMetadata.PrefixedNameSelector();
        }
        /// <summary>
        /// Static form of the same "xs:" prefixing as PrefixedNameSelector.
        /// </summary>
        [System.Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Runtime.CompilerServices.SpecialName]
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal static class PrefixedNameFormatter {
            internal static string Invoke(XsType typ) {
                return "xs" + ":" + XsType.StandardName(typ);
            }
        }
        /// <summary>
        /// Returns its argument unchanged.
        /// </summary>
        [System.Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Runtime.CompilerServices.SpecialName]
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal static class XsTypeIdentity {
            internal static XsType Invoke(XsType typ) {
                return typ;
            }
        }
        /// <summary>
        /// Appends the standard name to the XML Schema namespace string, giving the full type URI
        /// form.
        /// </summary>
        [System.Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Runtime.CompilerServices.SpecialName]
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal static class UriFormatter {
            internal static string Invoke(XsType typ) {
                return "http://www.w3.org/2001/XMLSchema#" + XsType.StandardName(typ);
            }
        }
        /// <summary>
        /// Returns its argument unchanged, like XsTypeIdentity.
        /// </summary>
        [System.Serializable]
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        [System.Runtime.CompilerServices.SpecialName]
        [Microsoft.FSharp.Core.CompilationMappingAttribute(Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal static class XsTypeIdentityFunc {
            internal static XsType Invoke(XsType typ) {
                return typ;
            }
        }
    }
}
namespace Support {
    /// <summary>
    /// Predicate objects for F# collection functions, each closing over the value it compares
    /// against.
    /// </summary>
    internal static class SparqlFilters {
        /// <summary>
        /// Holds the wanted name and matches a binding only when bindingName equals it under
        /// ordinal comparison. The match is case-sensitive, so "x" does not match "X".
        /// </summary>
        [System.Serializable]
        internal sealed class VariableNameFilter : Microsoft.FSharp.Core.FSharpFunc<Vallavan.Graph.SparqlVariableBinding, bool> {
            public string name;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal VariableNameFilter(string name) {
                this.name = name;
            }
            public override bool Invoke(Vallavan.Graph.SparqlVariableBinding var) {
                return string.Equals(var.bindingName, name, System.StringComparison.Ordinal);
            }
        }
        /// <summary>
        /// Holds a parsed ContentType and matches result formats whose MimeType has the same media
        /// type and subtype.
        /// </summary>
        [System.Serializable]
        internal sealed class ContentTypeFilter : Microsoft.FSharp.Core.FSharpFunc<Vallavan.Graph.SparqlResultsFormat, bool> {
            public MimeKit.ContentType contentType;
            [System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal ContentTypeFilter(MimeKit.ContentType contentType) {
                this.contentType = contentType;
            }
            /// <summary>
            /// Parses fmt.MimeType again on every call. Only type and subtype reach IsMimeType, so
            /// parameters such as charset on either side never affect the match.
            /// </summary>
            public override bool Invoke(Vallavan.Graph.SparqlResultsFormat fmt) {
                return MimeKit.ContentType.Parse(fmt.MimeType).IsMimeType(contentType.MediaType, contentType.MediaSubtype);
            }
        }
    }
}
