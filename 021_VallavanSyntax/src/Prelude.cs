/// <summary>
/// Global helpers opened by the whole part (F# Prelude module).
/// </summary>
public static class Prelude
{
}
