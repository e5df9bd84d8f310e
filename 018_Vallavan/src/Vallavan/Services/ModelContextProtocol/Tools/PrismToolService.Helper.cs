/*
 * Helpers for the tool service: they read an object reference's type and numeric id, build sort
 * keys, resolve JSON property names through reflection, and parse or build Prism paths. Failures
 * come back as result values rather than exceptions. Parse errors map to an InvalidPath error, and
 * any exception from building an object path becomes an Error carrying its message.
 */
using System;
using System.Reflection;
using System.Text.Json.Serialization;
using Microsoft.FSharp.Core;
using Vallavan.Index;
using Vallavan.Syntax;
using Vallavan.Services.ModelContextProtocol.Data;

namespace Vallavan.Services.ModelContextProtocol.Tools
{
    public static partial class PrismToolServiceHelper
    {
        public static ObjectType objectTypeOfRef(ObjectReference oref)
        {
            return oref.Type;
        }

        /// <summary>The numeric id of an id reference; a name reference has none.</summary>
        public static FSharpOption<int> tryObjectId(ObjectReference oref) =>
            oref.Reference is Reference.IdReference idRef ? FSharpOption<int>.Some(idRef.Item) : null;

        /// <summary>
        /// Tuples compare item by item, so references order by object type first and then by id,
        /// e.g. type 5 with id 50000 gives (5, 50000, oref).
        /// </summary>
        public static Tuple<int, int, ObjectReference> objectSortKey(ObjectReference oref)
        {
            int objectType = (int)objectTypeOfRef(oref);
            FSharpOption<int> id = tryObjectId(oref);
            // A name reference has no id and gets int.MaxValue, so it sorts after every id
            // reference of the same type.
            int objectId = id != null ? id.Value : int.MaxValue;

            return new Tuple<int, int, ObjectReference>(objectType, objectId, oref);
        }

        /// <summary>Gets the effective JSON property name for a .NET property via JsonPropertyNameAttribute, falling back to the .NET property name.</summary>
        public static string jsonPropertyName<T>(string propertyName)
        {
            PropertyInfo property = typeof(T).GetProperty(propertyName);

            // GetProperty returns null when no such property exists, and the name is then used
            // unchanged.
            if (property == null)
            {
                return propertyName;
            }

            JsonPropertyNameAttribute attrib = CustomAttributeExtensions.GetCustomAttribute<JsonPropertyNameAttribute>(property);
            return attrib == null ? propertyName : attrib.Name;
        }

        public static McpData.Result<PrismPath> tryParsePrismPath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                // A null or empty string is rejected before any parse is attempted.
                return McpErrorModule.failureWith<PrismPath>("A Prism Path is required.", McpError.InvalidPath);
            }

            try
            {
                return McpData.Result<PrismPath>.NewSuccess(PrismPathModule.parseUriString(path, true));
            }
            catch (Exception ex) when (ex is PrismPathParseException || ex is PrismPathValidationException)
            {
                // Only these two parse exceptions become InvalidPath failures; any other exception
                // propagates to the caller.
                return McpErrorModule.failureWith<PrismPath>("Invalid Prism Path URI: " + path, McpError.InvalidPath);
            }
        }

        public static FSharpResult<PrismPath, string> getObjectPrismPath(ObjectReference oref, string name, ContextWorkspaceSymbolIndex<object> symbols)
        {
            try
            {
                ObjectType objectType = objectTypeOfRef(oref);
                // The object's step kind comes from its C/AL object type.
                return FSharpResult<PrismPath, string>.NewOk(PrismPath.Object(Vallavan.Services.WorkspaceQuery.SymbolsQuery.objectStepKind(objectType), name));
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by objectStepKind, turns into an Error
                // holding only its message.
                return FSharpResult<PrismPath, string>.NewError(ex.Message);
            }
        }
    }
}
