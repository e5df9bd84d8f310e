/*
 * Writes the dependency and in-scope-object sections of a module's XML developer report through
 * the shared XmlWriter. Each interface method first requires initializationLevel to be at least 1,
 * then requires the header flag read through self to be set, and only then writes one start or end
 * element. Start and Stop calls must be nested and balanced, because every Stop closes whatever
 * element is innermost at that moment.
 */
using System;
using Microsoft.FSharp.Core;

namespace IxdaRio.Reporting.Developer;

[Serializable]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public partial class ModuleScopeDeveloperWriter : XmlDeveloperWriter, IModuleScopeDeveloperWriter
{
  internal System.Xml.XmlWriter writer;

  internal FSharpRef<IxdaRio.Reporting.Developer.ModuleScopeDeveloperWriter> self;

  /// <summary>
  /// Below 1, every interface method fails before it touches the writer.
  /// </summary>
  internal int initializationLevel;

  void IxdaRio.Reporting.Developer.IModuleScopeDeveloperWriter.WriteDependentModulesStart()
  {
    var fSharpRef = this;
    int num = this.initializationLevel;
    if (num < 1)
      global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
    // The initialization check runs first, so an uninitialized object fails there and never
    // reaches the header exception.
    fSharpRef.assertHeaderWritten();
    this.writer.WriteStartElement("Dependencies");
  }

  void IxdaRio.Reporting.Developer.IModuleScopeDeveloperWriter.WriteDependentModulesStop()
  {
    var fSharpRef = this;
    int num = this.initializationLevel;
    if (num < 1)
      global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
    fSharpRef.assertHeaderWritten();
    // WriteEndElement closes the innermost open element; if anything opened after Dependencies is
    // still open, that element is closed instead.
    this.writer.WriteEndElement();
  }

  void IxdaRio.Reporting.Developer.IModuleScopeDeveloperWriter.WriteInScopeObjectsStart()
  {
    var fSharpRef = this;
    int num = this.initializationLevel;
    if (num < 1)
      global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
    fSharpRef.assertHeaderWritten();
    this.writer.WriteStartElement("InScopeObjects");
  }

  void IxdaRio.Reporting.Developer.IModuleScopeDeveloperWriter.WriteInScopeObjectsStop()
  {
    var fSharpRef = this;
    int num = this.initializationLevel;
    if (num < 1)
      global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
    fSharpRef.assertHeaderWritten();
    this.writer.WriteEndElement();
  }

  void IxdaRio.Reporting.Developer.IModuleScopeDeveloperWriter.WriteModuleStop()
  {
    var fSharpRef = this;
    int num = this.initializationLevel;
    if (num < 1)
      global::Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
    fSharpRef.assertHeaderWritten();
    // Closes the innermost open element, so any section opened inside the module must already be
    // stopped.
    this.writer.WriteEndElement();
  }

  internal void assertHeaderWritten()
  {
    // Reads isHeaderWritten from the object held in self rather than from this directly; CheckThis
    // fails if self has no contents yet.
    if (LanguagePrimitives.IntrinsicFunctions.CheckThis(this.self.contents).isHeaderWritten)
      return;
    throw new Exception("Header must be written before subsequent write operations.");
  }
}
