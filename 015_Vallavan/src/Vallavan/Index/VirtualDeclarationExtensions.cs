/*
 * Builds identifiers for trigger events on database and page objects. Each event is wrapped in its
 * virtual declaration kind and passed, with an optional field identifier, to
 * VirtualDeclarations.VirtualizeId, while a separate position check tells such identifiers apart.
 */
using Microsoft.FSharp.Core;

namespace Vallavan.Index;

public static class VirtualDeclarationExtensions
{
    public static bool IsVirtualIdentifier(Vallavan.Syntax.Identifier _this)
    {
        // Only the start index is tested, so any identifier at or past this threshold counts as
        // virtual whatever its text.
        return _this.Position.StartIndex >= 8388608;
    }

    public static Vallavan.Syntax.Identifier VirtualizeDatabaseTriggerEventId(
        DatabaseTriggerEvent @this,
        FSharpOption<Vallavan.Syntax.Identifier>? @field = null)
    {
        // F# represents None as null, so an absent or None field becomes ValueNone; otherwise its
        // Some value is rewrapped as ValueSome.
        FSharpValueOption<Vallavan.Syntax.Identifier> @internal = @field == null
            ? Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Syntax.Identifier>.ValueNone
            : Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(@field.Value);

        var kind = VirtualDeclarationKind.NewForDatabaseTriggerEvent(@this);
        return VirtualDeclarations.VirtualizeId(kind, @internal);
    }

    public static Vallavan.Syntax.Identifier VirtualizePageTriggerEventId(
        PageTriggerEvent @this,
        FSharpOption<Vallavan.Syntax.Identifier>? @field = null)
    {
        FSharpValueOption<Vallavan.Syntax.Identifier> @internal = @field == null
            ? Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Syntax.Identifier>.ValueNone
            : Microsoft.FSharp.Core.FSharpValueOption<Vallavan.Syntax.Identifier>.NewValueSome(@field.Value);

        var kind = VirtualDeclarationKind.NewForPageTriggerEvent(@this);
        return VirtualDeclarations.VirtualizeId(kind, @internal);
    }

    /// <summary>
    /// Forwards to VirtualizeDatabaseTriggerEventId, always passing the option explicitly instead
    /// of relying on the default.
    /// </summary>
    public static Vallavan.Syntax.Identifier __nc63d2bd2ca57582f58088a74(DatabaseTriggerEvent @this, FSharpOption<Vallavan.Syntax.Identifier> fieldOpt) =>
        VirtualizeDatabaseTriggerEventId(@this, fieldOpt);

    public static Vallavan.Syntax.Identifier __n2aa31ad30b14aa9ac8fb5844(PageTriggerEvent @this, FSharpOption<Vallavan.Syntax.Identifier> fieldOpt) =>
        VirtualizePageTriggerEventId(@this, fieldOpt);
}
