/*
 * Declares an empty nested Json class, both requiring qualified access.
 */
using Microsoft.FSharp.Core;

namespace Vallavan.Workspace;

[RequireQualifiedAccess]
public static class ModuleDefinitionSerializer
{
	[RequireQualifiedAccess]
	public static class Json
	{
	}
}
