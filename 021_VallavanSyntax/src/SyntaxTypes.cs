/*
 * Declares byte-backed enums naming assignment operators, binary operators, for-loop direction,
 * object kinds and unary operators. Each starts at 1, so a zeroed value matches no named member.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax;

[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public enum AssignOperator : byte
{
    /// <summary>
    /// Later members count up by one, from PlusAssign = 2 to DivAssign = 5.
    /// </summary>
    Assign = 1,

    PlusAssign,

    MinusAssign,

    MultAssign,

    DivAssign
}

[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public enum BinaryOperator : byte
{
    /// <summary>
    /// Values run from Plus = 1 to As = 20, so inserting a member renumbers every member after it.
    /// </summary>
    Plus = 1,

    Minus,

    Mult,

    DDiv,

    Mod,

    IDiv,

    And,

    Or,

    Xor,

    Lt,

    Gt,

    Eq,

    Le,

    Ge,

    NotEq,

    Scope,

    Dot,

    DotDot,

    Is,

    As
}

[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public enum ForDirection : byte
{
    To = 1,

    DownTo
}

[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public enum ObjectType : byte
{
    /// <summary>
    /// Database ends the list at 27.
    /// </summary>
    Table = 1,

    TableExtension,

    Page,

    PageExtension,

    Report,

    ReportExtension,

    Codeunit,

    XmlPort,

    Query,

    ControlAddIn,

    Enum,

    EnumExtension,

    PageCustomization,

    Profile,

    ProfileExtension,

    DotNet,

    Interface,

    PermissionSet,

    PermissionSetExtension,

    Entitlement,

    Form,

    MenuSuite,

    Dataport,

    Prelude,

    JsonObject,

    TableType,

    Database
}

[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public enum UnaryOperator : byte
{
    /// <summary>
    /// Pos is 2 and Neg is 3.
    /// </summary>
    Not = 1,

    Pos,

    Neg
}
