/*
 * Names the properties a graph node can carry. A SemanticLiteral attribute ties each one to its
 * literal key and, where given, a value kind. Members without a PropertyType setting keep the
 * attribute's zero default, PropertyType.Default. The explicit numbers fix each member's int
 * value, so reordering members does not change them.
 */
using System;

namespace Vallavan.Graph
{
    [global::System.Serializable]
    public enum NodePropertyName: int
    {
        /// <summary>
        /// Integer-typed, whereas Name below sets no PropertyType and so stays Default.
        /// </summary>
        [SemanticLiteral("localKey", PropertyType = PropertyType.Integer)]
        LocalKey = 0,
        [SemanticLiteral("name")]
        Name = 1,
        [SemanticLiteral("no", PropertyType = PropertyType.Integer)]
        No = 2,
        [SemanticLiteral("svalue")]
        StringValue = 3,
        [SemanticLiteral("bvalue", PropertyType = PropertyType.Boolean)]
        BooleanValue = 4,
        [SemanticLiteral("ivalue", PropertyType = PropertyType.Integer)]
        IntegerValue = 5,
        [SemanticLiteral("direction")]
        Direction = 6,
        [SemanticLiteral("isVar", PropertyType = PropertyType.Boolean)]
        IsVar = 7,
        /// <summary>
        /// Id sets no PropertyType, so it is Default rather than Integer like LocalKey.
        /// </summary>
        [SemanticLiteral("id")]
        Id = 8,
        [SemanticLiteral("publisher")]
        Publisher = 9,
        [SemanticLiteral("version")]
        Version = 10,
        [SemanticLiteral("accessModifier")]
        AccessModifier = 11,
        [SemanticLiteral("type")]
        Type = 12,
        [SemanticLiteral("permissions")]
        Permissions = 13,
        [SemanticLiteral("comment")]
        Comment = 14,
        [SemanticLiteral("locked", PropertyType = PropertyType.Boolean)]
        Locked = 15,
        [SemanticLiteral("maxLength", PropertyType = PropertyType.Integer)]
        MaxLength = 16,
        [SemanticLiteral("documentation")]
        Documentation = 17,
        [SemanticLiteral("position", PropertyType = PropertyType.Integer)]
        Position = 18,
        /// <summary>
        /// UpperLimit, Filter and Negate are all marked Boolean.
        /// </summary>
        [SemanticLiteral("upperLimit", PropertyType = PropertyType.Boolean)]
        UpperLimit = 19,
        [SemanticLiteral("filter", PropertyType = PropertyType.Boolean)]
        Filter = 20,
        [SemanticLiteral("negate", PropertyType = PropertyType.Boolean)]
        Negate = 21,
        [SemanticLiteral("calcMethod")]
        CalcMethod = 22,
        [SemanticLiteral("enabled", PropertyType = PropertyType.Boolean)]
        Enabled = 23,
        [SemanticLiteral("sortDirection")]
        SortDirection = 24,
        [SemanticLiteral("positioning")]
        Positioning = 25,
        [SemanticLiteral("alias")]
        Alias = 26,
        /// <summary>
        /// ObjectName is the highest value, 27, and the sequence from 0 has no gaps.
        /// </summary>
        [SemanticLiteral("objectName")]
        ObjectName = 27,
    }
}
