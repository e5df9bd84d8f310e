/*
 * Value kinds a SemanticLiteral attribute can assign, stored as a byte; Default (0) applies when
 * none is set.
 */
using System;

namespace Vallavan.Graph
{
    [global::System.Serializable]
    public enum PropertyType: byte
    {
        Default = 0,
        String = 1,
        Integer = 2,
        Array = 3,
        Boolean = 4,
    }
}
