using System;
using System.Collections.Generic;
using System.Collections.Frozen;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Syntax;

namespace Vallavan.Syntax
{
    public static partial class BuiltInFunction
    {
        /// <summary>
        /// Table functions whose arguments are fields of the record, by upper-case name.
        /// </summary>
        internal static readonly Dictionary<string, FieldArgumentTableFunction> FieldArgumentFunctions = new(StringComparer.OrdinalIgnoreCase);

        /// <summary>The type definition of a catalog data type name.</summary>
        internal static TypeDefinition TypeDefinitionOfDataType(string dataTypeName) => ResolveTypeDefinition(dataTypeName);

        /// <summary>The type definition of a documented return value.</summary>
        internal static TypeDefinition TypeDefinitionOfReturnValue(ALReturnValue returnValue) => ResolveTypeDefinition(returnValue.typeName);

        /// <summary>
        /// True for a type that is, or holds, a generic parameter (T, TKey, List of [T], ...).
        /// </summary>
        internal static bool ContainsGenericParameter(TypeDefinition type) => type switch
        {
            TypeDefinition.TypeGeneric => true,
            TypeDefinition.TypeList l => ContainsGenericParameter(l.item1),
            TypeDefinition.TypeDictionary d => ContainsGenericParameter(d.item1) || ContainsGenericParameter(d.item2),
            _ => false,
        };
    }
}

namespace Vallavan.Syntax.StartupCode
{
    static partial class BuiltInFunctionRegistry
    {
        internal sealed partial class BuiltInFunctionIndexFactory
        {
            /// <summary>
            /// Files every method of the catalog's data types (test page types left out) by owning
            /// type, by data type name and, for the global types, by method name alone.
            /// </summary>
            public override BuiltInFunctionIndex Invoke(Unit unitVar)
            {
                var instanceMethods = new Dictionary<TypeId, IMultiMap<string, BuiltInFunctionDefinition>>();
                var genericReturn = new List<BuiltInFunctionDefinition>();
                var staticMethods = new Dictionary<string, IMultiMap<string, BuiltInFunctionDefinition>>(StringComparer.OrdinalIgnoreCase);
                IMultiMap<string, BuiltInFunctionDefinition> unqualified = new MultiMap<string, BuiltInFunctionDefinition>(StringComparer.OrdinalIgnoreCase);
                var dataTypes = new Dictionary<string, DataType>(StringComparer.OrdinalIgnoreCase);
                foreach (var adt in BuiltInFunctionIndex.catalog)
                {
                    if (!NonTestDataTypeFilter.Instance.Invoke(adt) || !Enum.TryParse<TypeId>(adt.dataTypeName, true, out var typeId))
                        continue;
                    var dt = new DataType(adt.dataTypeName, typeId, adt.dataTypeDescription);
                    dataTypes[adt.dataTypeName] = dt;
                    foreach (var m in adt.instanceMethodList)
                        RegisterInstanceMethod(instanceMethods, genericReturn, typeId, BuiltInFunction.CreateFromAlMethod(typeId, m));
                    foreach (var m in adt.staticMethodList)
                        RegisterDataTypeStaticMethod(staticMethods, unqualified, dt, BuiltInFunction.CreateFromAlMethod(typeId, m));
                }
                return new BuiltInFunctionIndex
                {
                    instanceMethods = instanceMethods.ToFrozenDictionary(TypeIdSelector.Invoke, MethodTableSelector.Invoke),
                    dataTypeStaticMethods = staticMethods.ToFrozenDictionary(NameKeySelector.Invoke, NameMethodTableSelector.Invoke, StringComparer.OrdinalIgnoreCase),
                    unqualifiedStaticMethods = unqualified.ToBlockFrozenDictionary(),
                    dataTypes = dataTypes.ToFrozenDictionary(StringComparer.OrdinalIgnoreCase),
                };
            }
        }
    }
}
