using Microsoft.FSharp.Core;

namespace Vallavan.Workspace.Recorder
{
    public sealed partial class WorkspaceRecorder
    {
        internal void writeAttr(string name, string value) =>
            writer.WriteAttributeString(name, value);

        /// <summary>Writes the element named name around whatever body writes.</summary>
        internal void writeElement(string name, FSharpFunc<Unit, Unit> body)
        {
            writer.WriteStartElement(name);
            body.Invoke(null);
            writer.WriteEndElement();
        }

        /// <summary>
        /// One File element per file: its kind, path (the last name only when lastNameOnly),
        /// SHA-256 and note. The content itself is kept once per SHA-256 and written at the end.
        /// </summary>
        internal void writeFileEntry(WorkspaceRecorderFileEntry entry, bool lastNameOnly)
        {
            writer.WriteStartElement("File");
            writer.WriteAttributeString("kind", entry.fileKind.ToString());
            writer.WriteAttributeString("path", lastNameOnly ? entry.filePath.LastName.ToString() : entry.filePath.Name);
            writer.WriteAttributeString("sha256", entry.sha256Hash);
            if (entry.noteText.IsSome)
                writer.WriteAttributeString("note", entry.noteText.Item);
            writer.WriteEndElement();
            if (!fileContentBySha256.ContainsKey(entry.sha256Hash))
                fileContentBySha256[entry.sha256Hash] = new WorkspaceRecorderFileContent(entry.sha256Hash, entry.contentBytes);
        }
    }
}
