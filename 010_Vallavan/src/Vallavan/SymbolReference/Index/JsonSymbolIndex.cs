/*
 * Holds the top-level metadata read from one JSON symbol data file, a map from object references
 * to JSON positions, and an optional object container whose objects are exposed as
 * `SymbolIndexObjectInfo` sequences. A `StateStack` and the current-object fields carry parse
 * state between reads. Two `Utf8JsonReader` helpers either dump the remaining tokens as text or
 * advance the reader to a wanted token type.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Collections.Immutable;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Serilog;
using Vallavan.Basis;
using Vallavan.Syntax;

namespace Vallavan.SymbolReference.Index
{
    /// <summary>
    /// JsonSymbolIndex: top level information about a single Json symbol data file
    /// </summary>
    [Serializable]
    public sealed partial class JsonSymbolIndex
    {
        internal FSharpValueOption<Guid> appId;
        internal FSharpValueOption<string> name;
        internal FSharpValueOption<string> publisher;
        internal FSharpValueOption<string> version;
        internal FSharpList<VersionLessModuleReference> internalsVisibleToModules;
        internal Dictionary<ObjectReference, JsonPosition> positions;
        internal FSharpValueOption<ObjectContainer> objectContainer;
        internal StateStack stateStack;
        internal FSharpValueOption<long> currentObjectStartIndex;
        internal FSharpValueOption<int> currentObjectId;
        internal FSharpValueOption<string> currentObjectName;
        internal FSharpValueOption<string> currentReferenceSourceFileName;

        public IEnumerable<SymbolIndexObjectInfo> ObjectsInfos()
        {
            // With no container yet, an empty sequence is returned instead of null, so callers can
            // enumerate unconditionally.
            return objectContainer.IsValueSome ?
                        objectContainer.Item.AllObjects()
                        : Microsoft.FSharp.Collections.SeqModule.Empty<SymbolIndexObjectInfo>();
        }

        [Obsolete("Use ObjectsInfos, so we can save namespace of object")]
        public IEnumerable<ObjectReference> Objects()
        {
            return ObjectsInfos().Select(x => x.Object);
        }

        public static string DumpTokens(ref Utf8JsonReader reader)
        {
            var sb = new StringBuilder();
            // The reader is taken by ref, so this consumes the caller's reader to the end of its
            // input.
            while (reader.Read())
            {
                var tokenType = reader.TokenType;
                var depth = reader.CurrentDepth;

                sb.Append(tokenType).AppendFormat(" {0} ", depth);

                // Only string values get their text appended; property names show just their token
                // type and depth.
                if (tokenType == JsonTokenType.String)
                {
                    var value = reader.GetString();
                    sb.Append(" ").Append(value).Append(" ");
                }
                sb.AppendLine();
            }
            return sb.ToString();
        }

        internal void skipTo(ref Utf8JsonReader reader, JsonTokenType tokenType)
        {
            long start = reader.TokenStartIndex;
            while (reader.Read() && reader.TokenType != tokenType);
            // When input runs out, the reader still holds the last token read, so this check
            // separates a match from end of input.
            if (reader.TokenType != tokenType)
            {
                throw new Exception(string.Format("End of input encountered while skipping to token type '{0}'; scan started from index: {1}", tokenType, start));
            }
        }


    }

}
