public static partial class LexerHelper
{
}
