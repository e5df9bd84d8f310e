/*
 * Carries a source position, given as workspace, file, line, character and word, between the
 * RpcObjectDefinition wire form and typed Uri values. The Rpc constructor copies every field after
 * decoding the URIs. The short constructor sets only the workspace, the file and the word offset,
 * and ToRpc writes all six values back out.
 */
using System;
using Vallavan.Remoting.Interface.Models.Rpc;

namespace Vallavan.Remoting.Interface.Models;

public sealed class ObjectDefinition
{
    public ObjectDefinition(RpcObjectDefinition rpcObjectDefinition)
    {
        // Whitespace-only or null workspace text becomes "empty:", and the file gets the same
        // treatment on the next line.
        var workspace = string.IsNullOrWhiteSpace(rpcObjectDefinition.Workspace)
            ? "empty:"
            : rpcObjectDefinition.Workspace;
        var file = string.IsNullOrWhiteSpace(rpcObjectDefinition.File) ? "empty:" : rpcObjectDefinition.File;
        // Decoding precedes parsing, so escaped characters such as "%3A" become ":" before the Uri
        // is built.
        WorkspaceUri = new Uri(Uri.UnescapeDataString(workspace));
        FileUri = new Uri(Uri.UnescapeDataString(file));
        Line = rpcObjectDefinition.Line;
        Character = rpcObjectDefinition.Character;
        Word = rpcObjectDefinition.Word;
        WordOffset = rpcObjectDefinition.WordOffset;
    }

    /// <summary>
    /// Line and Character stay 0 and Word stays null here. A null file is allowed and leaves
    /// FileUri null.
    /// </summary>
    public ObjectDefinition(Uri workspace, Uri? file = null, int wordOffset = 0)
    {
        WorkspaceUri = workspace;
        FileUri = file;
        WordOffset = wordOffset;
    }

    /// <summary>
    /// A null FileUri is written as "", while the numbers and Word are copied as they are.
    /// </summary>
    public RpcObjectDefinition ToRpc()
    {
        return new RpcObjectDefinition()
        {
            Workspace = WorkspaceUri.ToString() ?? "",
            File = FileUri?.ToString() ?? "",
            Line = Line,
            Character = Character,
            Word = Word,
            WordOffset = WordOffset
        };
    }

    public Uri WorkspaceUri { get; set; }

    public Uri? FileUri { get; set; }

    public int Line { get; set; }

    public int Character { get; set; }
    
    public string Word { get; set; }
    
    public int WordOffset { get; set; }
}
