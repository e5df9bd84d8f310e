using System.Text;
using Microsoft.FSharp.Core;
using Vallavan.Basis;

namespace Vallavan.Syntax;

/// <summary>
/// How an object reference is written for users: which of type, id, name and module are shown.
/// </summary>
public sealed partial class ObjectReferenceFormat
{
    public bool ShowType { get; }
    public bool ShowId { get; }
    public bool ShowName { get; }
    public bool ShowModule { get; }

    public ObjectReferenceFormat(bool showType, bool showId, bool showName, bool showModule)
    {
        ShowType = showType;
        ShowId = showId;
        ShowName = showName;
        ShowModule = showModule;
    }

    /// <summary>Type, id, name and module, e.g. <c>Table 18 Customer [Base App by Publisher 1.0]</c>.</summary>
    public static ObjectReferenceFormat Full { get; } = new(true, true, true, true);

    /// <summary>Only the name (the id when the name is absent): no type, no module.</summary>
    public static ObjectReferenceFormat NoneNoType { get; } = new(false, false, true, false);

    /// <summary>The type with the id, or the name when the id is absent.</summary>
    public static ObjectReferenceFormat WithObjectIdOrName { get; } = new(true, true, false, false);

    public string ToString(IFormattableObjectReference reference)
    {
        var sb = new StringBuilder();
        void Part(string s)
        {
            if (sb.Length > 0) sb.Append(' ');
            sb.Append(s);
        }
        if (ShowType) Part(reference.Type.ToString());
        bool idShown = false;
        if (ShowId && reference.Id.IsSome)
        {
            Part(reference.Id.Value.ToString());
            idShown = true;
        }
        if ((ShowName || !idShown) && reference.Name.IsSome)
            Part(reference.Name.Value.Quote(Quoting.WhenRequired));
        else if (!idShown && reference.Id.IsSome)
            Part(reference.Id.Value.ToString());
        if (ShowModule && reference.Module.IsSome)
        {
            var m = reference.Module.Value;
            Part($"[{m.Name} by {m.Publisher} {m.Version}]");
        }
        return sb.ToString();
    }

    public override string ToString() =>
        $"ObjectReferenceFormat(type={ShowType}, id={ShowId}, name={ShowName}, module={ShowModule})";
}
