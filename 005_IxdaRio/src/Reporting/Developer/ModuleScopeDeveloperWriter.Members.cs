/*
 * XML writer of the module-scope developer export. Each module becomes a Module element with Id,
 * Name and Version attributes; dependent modules and in-scope objects are written as empty
 * elements. Every write first checks that the constructor finished, meaning initializationLevel
 * has reached 1, and then that the header was written. XmlReportBodyWriter drives a run: the
 * header first, then a loop over the symbol index's modules, then the trailer.
 */
using Vallavan.Syntax;

namespace IxdaRio.Reporting.Developer;

public partial class ModuleScopeDeveloperWriter
{
  /// <summary>
  /// XmlWriter accepts attributes only directly after WriteStartElement, before any child content.
  /// That is why each caller invokes this immediately after opening its element.
  /// </summary>
  private void writeModule(ModuleDescriptor descriptor)
  {
    writer.WriteAttributeString("Id", descriptor.Id.ToString());
    writer.WriteAttributeString("Name", descriptor.Name);
    writer.WriteAttributeString("Version", descriptor.Version);
  }

  /// <summary>
  /// Opens the Module element; WriteModuleStop closes it.
  /// </summary>
  void IModuleScopeDeveloperWriter.WriteModuleStart(ModuleDescriptor descriptor)
  {
    // The constructor sets initializationLevel to 1 as its last step. Below that level, FailInit
    // throws before anything is written.
    if (initializationLevel < 1)
      Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
    assertHeaderWritten();
    // The Module element is left open, so DependentModule and InScopeObject elements written
    // before WriteModuleStop become its children.
    writer.WriteStartElement("Module");
    writeModule(descriptor);
  }

  void IModuleScopeDeveloperWriter.WriteDependentModule(ModuleDescriptor descriptor)
  {
    if (initializationLevel < 1)
      Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
    assertHeaderWritten();
    writer.WriteStartElement("DependentModule");
    writeModule(descriptor);
    // Closed at once, so this is an empty element. Written while a Module is open, it is a child
    // of that Module.
    writer.WriteEndElement();
  }

  /// <summary>
  /// One InScopeObject element: the object's type and reference, and the module that declares it.
  /// </summary>
  void IModuleScopeDeveloperWriter.WriteInScopeObject(ObjectReference inScopeObject, ModuleDescriptor descriptor)
  {
    if (initializationLevel < 1)
      Microsoft.FSharp.Core.LanguagePrimitives.IntrinsicFunctions.FailInit();
    assertHeaderWritten();
    writer.WriteStartElement("InScopeObject");
    // Type and Reference describe the object itself. ModuleId and ModuleName name the declaring
    // module, which can differ from the Module element that is currently open.
    writer.WriteAttributeString("Type", ObjectReferenceExtensions.__n6e3fa2f8a64381d34ef9bdc9(inScopeObject));
    writer.WriteAttributeString("Reference", ReferenceExtensions.ToSource(inScopeObject.Reference));
    writer.WriteAttributeString("ModuleId", descriptor.Id.ToString());
    writer.WriteAttributeString("ModuleName", descriptor.Name);
    writer.WriteEndElement();
  }
}

public partial class ModuleScopeDeveloperWriter
{
  public ModuleScopeDeveloperWriter(System.Xml.XmlWriter writer)
  {
    this.writer = writer;
    ((XmlDeveloperWriter)this).writer = writer;
    exportType = "ModuleScopes";
    self = new Microsoft.FSharp.Core.FSharpRef<ModuleScopeDeveloperWriter>(this);
    // Set last, so the level check passes only on a fully built writer.
    initializationLevel = 1;
  }
}

public static partial class ModuleScopesReport
{
  internal sealed partial class XmlReportBodyWriter
  {
    /// <summary>
    /// Header, then one Module element per module of the symbol index (in the order the index holds them), then the trailer.
    /// </summary>
    public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(System.Xml.XmlWriter xmlWriter)
    {
      var builder = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder;
      IModuleScopeDeveloperWriter writer = new ModuleScopeDeveloperWriter(xmlWriter);
      // The header is written as soon as Invoke runs, before the returned async starts. Its
      // timestamp is the local time of this call, and its Codebase field receives the options file
      // name.
      writer.WriteHeader(new DeveloperExportHeader(System.DateTimeOffset.Now, options.fileName,
        Vallavan.License.LicenseManager.Instance.CurrentLicenseStatus.ActiveApplicationProfile.Name));
      var modules = builder.For(options.symbolIndex.AllModules, new ModuleStartWriter(options, writer));
      // Until the caller starts the returned async, nothing after the header is written. When
      // started, it runs the per-module loop first; the trailer writer is delayed, so it runs only
      // after that loop has finished.
      return Microsoft.FSharp.Control.AsyncPrimitives.MakeAsync(new BindTrailer(modules, new ContinueWithTrailer(builder.Delay(new TrailerWriter(writer)))));
    }
  }
}
