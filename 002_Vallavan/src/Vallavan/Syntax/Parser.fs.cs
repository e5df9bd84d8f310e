/*
 * Returns a token's tag when it lies in 0 to 212, otherwise 0.
 */
namespace Vallavan.Syntax{
public static partial class Parser{
public static int tagOfToken(Parser.token t){
	int tag = t.Tag;
	if(tag >= 0 && tag <= 212){
		return tag;
	}
	return 0;
}
}
}
