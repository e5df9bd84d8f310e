/*
 * Builds a QualifiedName of Identifiers from a parsed namespace-and-name pair, and turns qualified
 * names back into dotted text. ParseQualifiedName copies the two spans from
 * ParseQualifiedNameOnStack into strings and passes them to QualifiedNameSequence. It then
 * collects the Identifiers that sequence yields into an immutable array. The sequence is a
 * resumable state machine driven by ProgramCounter: it splits the namespace string on '.', yields
 * each non-empty piece, then yields the name, and disposes its string enumerator along the way.
 * The DotQuote methods work the other way, wrapping any part that itself contains a dot in double
 * quotes.
 */
#pragma warning disable IDE1006 // Naming Styles
using global::System;
using global::System.Collections.Generic;
using global::System.Collections.Immutable;
using global::Cysharp.Text;
using global::Vallavan.Syntax;

namespace Vallavan.Syntax.AlPrismPath {
    [global::Microsoft.FSharp.Core.RequireQualifiedAccessAttribute]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
    public static partial class PrismPathNameParser {
        public static QualifiedName ParseQualifiedName(ReadOnlySpan<char> name) {
            var x = PrismPathNameParser.ParseQualifiedNameOnStack(name); 
            // The spans must become strings here because NamespaceNamePairByRef is a ref struct
            // and cannot be stored in the heap-allocated sequence. NameSpan goes into prefix_ and
            // NamespaceSpan into unqualifiedName, which the sequence receives as aName and
            // aNamespaceName, so the namespace pieces come first and the name last.
            var prefix_ = x.NameSpan.ToString();
            var unqualifiedName = x.NamespaceSpan.ToString();
            // CreateRange runs the sequence to its end. Namespace "A.B" with name "C" gives A, B,
            // C, each at Position(0,0,0,0). An empty namespace gives just C, and "A..B" gives A,
            // B, C because empty pieces are dropped.
            IEnumerable<global::Vallavan.Syntax.Identifier> identifiers = new PrismPathNameParser.QualifiedNameSequence(prefix_, unqualifiedName, null, 0, default(global::Vallavan.Syntax.Identifier)); return new global::Vallavan.Syntax.QualifiedName(global::System.Collections.Immutable.ImmutableArray.CreateRange<global::Vallavan.Syntax.Identifier>(identifiers));
        }
        /// <summary>
        /// For example, "a.b" becomes "\"a.b\"" and "ab" is returned unchanged; quotes already
        /// inside the string are left as they are.
        /// </summary>
        public static string DotQuoteUnqualifiedName(string unqualifiedName) { if (unqualifiedName.Contains('.')) { return "\"" + unqualifiedName + "\""; } else { return unqualifiedName; } }
        public static string DotQuoteQualifiedName(QualifiedName qname) {
            // The pooled builder is disposed when the method exits, after ToString has copied its
            // contents out.
            using var builder = ZString.CreateStringBuilder();
            bool isFirst = true;
            foreach (var id in qname.parts) {
                if (isFirst) isFirst = false;
                else builder.Append('.');
                // Each part is quoted separately, so parts ["System", "a.b"] render as
                // System."a.b". A name with no parts renders as the empty string.
                var needsQuotes = id.spelling.Contains('.');
                if (needsQuotes) builder.Append('"');
                builder.Append(id.spelling);
                if (needsQuotes) builder.Append('"');
            }
            return builder.ToString();
        }
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
        public ref struct NamespaceNamePairByRef {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::System.ReadOnlySpan<char> NamespaceSpan;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal global::System.ReadOnlySpan<char> NameSpan;
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int)0)]
            public global::System.ReadOnlySpan<char> NamespaceName {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                get => NamespaceSpan;
            }
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, (int)1)]
            public global::System.ReadOnlySpan<char> Name {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                get => NameSpan;
            }
            [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(
          global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,
         typeof(PrismPathNameParser.NamespaceNamePairByRef)
        )]
            public NamespaceNamePairByRef(global::System.ReadOnlySpan<char> namespaceName, global::System.ReadOnlySpan<char> name)
            {
                this.NamespaceSpan = namespaceName;
                this.NameSpan = name;
            }
        }
        [global::System.Serializable]
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        internal sealed class QualifiedNameSequence : global::Microsoft.FSharp.Core.CompilerServices.GeneratedSequenceBase<global::Vallavan.Syntax.Identifier> {
            public string aName;
            public string aNamespaceName;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::System.Collections.Generic.IEnumerator<string> @enum;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public int ProgramCounter;
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            public global::Vallavan.Syntax.Identifier current;
            public QualifiedNameSequence(string aName, string aNamespaceName, global::System.Collections.Generic.IEnumerator<string> @enum, int programCounter, global::Vallavan.Syntax.Identifier current)
            {
                this.aName = aName;
                this.aNamespaceName = aNamespaceName;
                this.@enum = @enum;
                this.ProgramCounter = programCounter;
                this.current = current;
            }
            /// <summary>
            /// Returns 1 after placing the next Identifier in current, and 0 when nothing is left.
            /// Trace for "A.B" and "C": call one yields A, call two yields B, call three finds
            /// MoveNext false, disposes the enumerator and yields C, and call four returns 0.
            /// </summary>
            public override int GenerateNext(ref global::System.Collections.Generic.IEnumerable<global::Vallavan.Syntax.Identifier> next)
            {
                int state = ProgramCounter;
                // Once the name has been yielded, the sequence ends and clears current.
                if (state == 3 || state == 4)
                {
                    ProgramCounter = 4;
                    current = default(global::Vallavan.Syntax.Identifier);
                    return 0;
                }
                // Only a fresh start (state 0) splits the namespace; states 1 and 2 continue with
                // the existing enumerator.
                if (state != 1 && state != 2)
                {
                    @enum = ((global::System.Collections.Generic.IEnumerable<string>)aNamespaceName.Split('.', global::System.StringSplitOptions.RemoveEmptyEntries)).GetEnumerator();
                    ProgramCounter = 1;
                }
                // If this call was entered in state 1, MoveNext is skipped and control falls
                // through to disposal and the name.
                if (state != 1 && @enum.MoveNext())
                {
                    string part = @enum.Current;
                    ProgramCounter = 2;
                    current = new global::Vallavan.Syntax.Identifier(part, new Position(0, 0, 0, 0));
                    return 1;
                }
                // The state is set to finished before Dispose, so if Dispose throws, Close will
                // not try to dispose the same enumerator again.
                ProgramCounter = 4;
                global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<string>>(@enum);
                @enum = null;
                ProgramCounter = 3;
                current = new global::Vallavan.Syntax.Identifier(aName, new Position(0, 0, 0, 0));
                return 1;
            }
            /// <summary>
            /// Runs when enumeration stops early or is disposed. It disposes the enumerator only in
            /// states 1 and 2, where one is live. Because ProgramCounter is set to 4 before
            /// Dispose, the loop ends even if Dispose throws; the exception is recorded, unwrapped
            /// if it is a RuntimeWrappedException, and rethrown after the loop.
            /// </summary>
            public override void Close()
            {
                Exception error = null;
                while (ProgramCounter != 4)
                {
                    try
                    {
                        if (ProgramCounter == 1 || ProgramCounter == 2)
                        {
                            ProgramCounter = 4;
                            global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.Dispose<global::System.Collections.Generic.IEnumerator<string>>(@enum);
                        }
                        ProgramCounter = 4;
                        current = default(global::Vallavan.Syntax.Identifier);
                    }
                    catch (Exception ex)
                    {
                        error = ex is global::System.Runtime.CompilerServices.RuntimeWrappedException wrapped
                            ? (Exception)wrapped.WrappedException
                            : ex;
                    }
                }
                if (error != null)
                {
                    throw error;
                }
            }
            /// <summary>
            /// True only in states 1 and 2, the only states that hold an enumerator needing
            /// disposal.
            /// </summary>
            public override bool CheckClose
            {
                get
                {
                    return ProgramCounter switch
                    {
                        0 or 4 => false,
                        1 => true,
                        2 => true,
                        _ => false,
                    };
                }
            }
            public override global::Vallavan.Syntax.Identifier LastGenerated
            {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                get
                {
                    return current;
                }
            }
            /// <summary>
            /// Each enumeration starts from state 0 on a new instance sharing the same two strings,
            /// so enumerations do not disturb one another's state.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public override global::System.Collections.Generic.IEnumerator<global::Vallavan.Syntax.Identifier> GetFreshEnumerator()
            {
                return new PrismPathNameParser.QualifiedNameSequence(aName, aNamespaceName, null, 0, default(global::Vallavan.Syntax.Identifier));
            }
        }
    }
}
