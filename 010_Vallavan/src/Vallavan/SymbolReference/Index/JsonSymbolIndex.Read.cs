/*
 * Indexes a UTF-8 symbol file with a forward-only Utf8JsonReader. It tracks the nesting of
 * namespaces with a stack of state frames plus a parallel stack of namespace names. The main loop
 * dispatches on token type and depth. Frames are pushed and popped at namespace starts and ends.
 * An object start resets the current-object fields, readObjectProperty fills them, and
 * addCurrentObject files them at the object's end. So the per-object fields are only valid between
 * those two points. Each object's reference and byte extent goes both into its namespace's
 * container and into the flat positions dictionary.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text.Json;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Syntax;

namespace Vallavan.SymbolReference.Index
{
    public sealed partial class JsonSymbolIndex
    {
        /// <summary>
        /// Indexes one symbol file in a single pass: the app's metadata, InternalsVisibleTo, and every
        /// object (per namespace) with the extent of its JSON. Object bodies are skipped, not parsed.
        /// </summary>
        public static JsonSymbolIndex Read(ReadOnlySpan<byte> utf8Json)
        {
            // The dictionary uses ObjectReferenceEqualityComparer, so lookups compare references
            // through that comparer rather than by default object equality.
            var index = new JsonSymbolIndex
            {
                internalsVisibleToModules = FSharpList<VersionLessModuleReference>.Empty,
                positions = new Dictionary<ObjectReference, JsonPosition>(ObjectReferenceEqualityComparer.Instance),
                stateStack = new StateStack { stack = new Stack<StateStackFrame>() },
            };
            // Comments are skipped by the reader, so the dispatch loop never sees comment tokens.
            var reader = new Utf8JsonReader(utf8Json, new JsonReaderOptions { CommentHandling = JsonCommentHandling.Skip });
            index.read(ref reader);
            return index;
        }

        internal void read(ref Utf8JsonReader reader)
        {
            // Empty input also fails here, because the first Read returns false.
            if (!reader.Read() || reader.TokenType != JsonTokenType.StartObject)
                throw new Exception("Root element must be an object.");
            // The root's own properties sit at depth 1; each namespace pushes a frame two deeper.
            var root = ObjectContainer.New();
            stateStack.stack.Push(new StateStackFrame(1, FSharpValueOption<Section>.ValueNone, root));
            // Holds one entry per frame. null is a placeholder until the namespace's Name is read,
            // and the root's entry stays unused.
            var namespaceNames = new Stack<string>();
            namespaceNames.Push(null);

            while (reader.Read())
            {
                var tokenType = reader.TokenType;
                var depth = reader.CurrentDepth;
                if (stateStack.IsNamespaceStart(tokenType, depth))
                {
                    stateStack.PushNext();
                    namespaceNames.Push(null);
                }
                else if (stateStack.stack.Count > 1 && stateStack.IsNamespaceEnd(tokenType, depth))
                {
                    var frame = stateStack.Pop();
                    // A namespace with no Name is filed under the empty string.
                    var name = namespaceNames.Pop() ?? "";
                    var children = stateStack.Peek().containerValue.namespaceMap;
                    // A namespace listed twice under one parent keeps the objects of both listings.
                    if (children.TryGetValue(name, out var existing))
                    {
                        // Objects are appended, but a child namespace name present in both
                        // listings is taken from the later listing through the indexer.
                        existing.objectList.AddRange(frame.containerValue.objectList);
                        foreach (var child in frame.containerValue.namespaceMap)
                            existing.namespaceMap[child.Key] = child.Value;
                    }
                    else
                    {
                        children[name] = frame.containerValue;
                    }
                }
                else if (stateStack.IsObjectStart(tokenType, depth))
                {
                    // TokenStartIndex is the byte offset of the object's opening brace, which
                    // addCurrentObject uses as the extent's start.
                    currentObjectStartIndex = FSharpValueOption<long>.NewValueSome(reader.TokenStartIndex);
                    currentObjectId = FSharpValueOption<int>.ValueNone;
                    currentObjectName = FSharpValueOption<string>.ValueNone;
                    currentReferenceSourceFileName = FSharpValueOption<string>.ValueNone;
                }
                else if (stateStack.IsObjectEnd(tokenType, depth))
                {
                    addCurrentObject(ref reader);
                }
                else if (tokenType == JsonTokenType.PropertyName && depth == stateStack.TypeDepth)
                {
                    readSectionProperty(ref reader, namespaceNames);
                }
                else if (tokenType == JsonTokenType.PropertyName && stateStack.IsObjectType && depth == stateStack.ObjectPropertyDepth)
                {
                    readObjectProperty(ref reader);
                }
            }
            // The container tree is published only after the whole input has been read without an
            // exception.
            objectContainer = FSharpValueOption<ObjectContainer>.NewValueSome(root);
        }

        /// <summary>
        /// A property of the root or of a namespace: a section (Namespaces, Tables, ...), the
        /// namespace's Name, or the app's metadata. Anything else is skipped.
        /// </summary>
        internal void readSectionProperty(ref Utf8JsonReader reader, Stack<string> namespaceNames)
        {
            var propertyName = reader.GetString();
            var atRoot = stateStack.stack.Count == 1;
            // The section is cleared first, so an unrelated property does not leave the previous
            // section active for the tokens after it.
            stateStack.Peek().Section = FSharpValueOption<Section>.ValueNone;
            if (string.Equals("Namespaces", propertyName, StringComparison.OrdinalIgnoreCase))
            {
                // Returns without consuming the value, so the main loop walks into the namespace
                // array itself.
                stateStack.SetSection(Section.Namespaces);
                return;
            }
            var objectType = Extensions.ParseObjectType(propertyName.AsSpan());
            if (objectType != null)
            {
                stateStack.SetSection(Section.NewObjectType(objectType.Value));
                return;
            }
            // Moves onto the value. For an object or array, Skip below jumps past its whole body;
            // for a single value it does nothing further.
            reader.Read();
            if (string.Equals("Name", propertyName, StringComparison.OrdinalIgnoreCase) && reader.TokenType == JsonTokenType.String)
            {
                if (atRoot)
                    name = FSharpValueOption<string>.NewValueSome(reader.GetString());
                else
                {
                    // Replaces the placeholder on top of the stack. If Name appears twice, the
                    // later one is kept.
                    namespaceNames.Pop();
                    namespaceNames.Push(reader.GetString());
                }
            }
            else if (atRoot && string.Equals("AppId", propertyName, StringComparison.OrdinalIgnoreCase) && reader.TokenType == JsonTokenType.String)
                appId = FSharpValueOption<Guid>.NewValueSome(reader.GetGuid());
            else if (atRoot && string.Equals("Publisher", propertyName, StringComparison.OrdinalIgnoreCase) && reader.TokenType == JsonTokenType.String)
                publisher = FSharpValueOption<string>.NewValueSome(reader.GetString());
            else if (atRoot && string.Equals("Version", propertyName, StringComparison.OrdinalIgnoreCase) && reader.TokenType == JsonTokenType.String)
                version = FSharpValueOption<string>.NewValueSome(reader.GetString());
            else if (atRoot && string.Equals("InternalsVisibleTo", propertyName, StringComparison.OrdinalIgnoreCase) && reader.TokenType == JsonTokenType.StartArray)
                internalsVisibleToModules = readModuleReferences(ref reader);
            else
                reader.Skip();
        }

        /// <summary>Reads Id, Name and ReferenceSourceFileName of the current object; skips the rest.</summary>
        internal void readObjectProperty(ref Utf8JsonReader reader)
        {
            var propertyName = reader.GetString();
            reader.Read();
            // GetInt32 throws for a number that is not a whole value in int range, such as 1.5.
            if (string.Equals("Id", propertyName, StringComparison.OrdinalIgnoreCase) && reader.TokenType == JsonTokenType.Number)
                currentObjectId = FSharpValueOption<int>.NewValueSome(reader.GetInt32());
            else if (string.Equals("Name", propertyName, StringComparison.OrdinalIgnoreCase) && reader.TokenType == JsonTokenType.String)
                currentObjectName = FSharpValueOption<string>.NewValueSome(reader.GetString());
            else if (string.Equals("ReferenceSourceFileName", propertyName, StringComparison.OrdinalIgnoreCase) && reader.TokenType == JsonTokenType.String)
                currentReferenceSourceFileName = FSharpValueOption<string>.NewValueSome(reader.GetString());
            else
                reader.Skip();
        }

        /// <summary>
        /// Files the object that just ended under the current namespace, by name (by id when it has
        /// no name), with the extent of its JSON object.
        /// </summary>
        internal void addCurrentObject(ref Utf8JsonReader reader)
        {
            // Only reached inside an object-type section, so TryObjectType is expected to have a
            // value here.
            var objectType = stateStack.TryObjectType.Value;
            var start = currentObjectStartIndex.Value;
            // The reader sits on the closing brace, so +1 takes it in. A start of 100 and a brace
            // at 149 give length 50.
            var position = new JsonPosition((int)start, (int)(reader.TokenStartIndex + 1 - start));
            // A name takes precedence over an id, and the name identifier gets an all-zero
            // position because only the object's extent is recorded here.
            Reference reference = currentObjectName.IsSome
                ? Reference.NewNameReference(new QualifiedName(ImmutableArray.Create(new Identifier(currentObjectName.Item, new Position(0, 0, 0, 0)))))
                : currentObjectId.IsSome
                    ? Reference.NewIdReference(currentObjectId.Item)
                    : throw new Exception($"Symbol object at offset {start} has neither Name nor Id.");
            var objectReference = new ObjectReference(objectType, reference);
            stateStack.AddObject(objectReference, position);
            // The indexer lets a later object with an equal reference replace the earlier extent
            // in positions.
            positions[objectReference] = position;
            // Cleared so that a stale start offset cannot reach the next object.
            currentObjectStartIndex = FSharpValueOption<long>.ValueNone;
        }

        /// <summary>The InternalsVisibleTo array: each entry's Id (or AppId), Name and Publisher.</summary>
        internal static FSharpList<VersionLessModuleReference> readModuleReferences(ref Utf8JsonReader reader)
        {
            var modules = new List<VersionLessModuleReference>();
            // Entered on the array's StartArray. The loop reads one object per pass and stops at
            // the first token that is not an object start, normally EndArray, where the main loop
            // resumes.
            while (reader.Read() && reader.TokenType == JsonTokenType.StartObject)
            {
                // Missing keys leave Guid.Empty and null names in the module reference rather than
                // failing.
                var id = Guid.Empty;
                string moduleName = null, modulePublisher = null;
                while (reader.Read() && reader.TokenType == JsonTokenType.PropertyName)
                {
                    var propertyName = reader.GetString();
                    reader.Read();
                    // Id and AppId fill the same value, so whichever comes later in the entry
                    // wins.
                    if ((string.Equals("Id", propertyName, StringComparison.OrdinalIgnoreCase) || string.Equals("AppId", propertyName, StringComparison.OrdinalIgnoreCase)) && reader.TokenType == JsonTokenType.String)
                        id = reader.GetGuid();
                    else if (string.Equals("Name", propertyName, StringComparison.OrdinalIgnoreCase) && reader.TokenType == JsonTokenType.String)
                        moduleName = reader.GetString();
                    else if (string.Equals("Publisher", propertyName, StringComparison.OrdinalIgnoreCase) && reader.TokenType == JsonTokenType.String)
                        modulePublisher = reader.GetString();
                    else
                        reader.Skip();
                }
                modules.Add(new VersionLessModuleReference(id, moduleName, modulePublisher));
            }
            return ListModule.OfSeq(modules);
        }
    }
}
