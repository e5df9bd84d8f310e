/*
 * Attribute that ties a target to a literal string, set only through the constructor, plus
 * optional named settings for value kind, element kind and SuperEdge flags. Unset settings keep
 * zero values, PropertyType.Default and SuperEdge.None. The fields are internal, so code in the
 * same assembly can read them without the properties. At most one instance is allowed per target.
 */
using System;
using Microsoft.FSharp.Core;
using Vallavan.Graph;

namespace Vallavan.Graph
{
    [global::System.AttributeUsage(AttributeTargets.All, Inherited = true, AllowMultiple = false)]
    [global::System.Serializable]
    public sealed class SemanticLiteralAttribute: global::System.Attribute
    {
        internal string literal;
        internal PropertyType propertyType;
        internal PropertyType elementType;
        internal SuperEdge superEdges;

        public SemanticLiteralAttribute(string literal)
        {
            this.literal = literal;
        }

        public PropertyType PropertyType
        {
            get { return propertyType; }
            set { propertyType = value; }
        }

        public PropertyType ElementType
        {
            get { return elementType; }
            set { elementType = value; }
        }

        public SuperEdge SuperEdges
        {
            get { return superEdges; }
            set { superEdges = value; }
        }
    }
}
