/*
 * Function objects behind the code line, license, translation and workspace commands, each a
 * subclass of FSharpFunc so that F# code can call them as ordinary functions. Stateless ones
 * expose a single shared Instance, while the others keep the view model, context or path they act
 * on in a field that must be set before Invoke. Command actions ignore their argument and return
 * null, which is the F# unit value. The license path chains several of them: OpenLicenseAction
 * delays CopyLicenseToTempAndOpen, which copies the file to a temp path and then runs OpenTempCopy
 * under TryOpenTempCopy, whose handler RevealTempCopyOnError shows the copy in the file explorer
 * if opening fails.
 */
namespace IxdaRio.ViewModel.Internal {
  using System;
  using System.Diagnostics;
  using System.IO;
  using System.Windows;
  using System.Collections.Immutable;
  using Microsoft.FSharp.Core;
  using Microsoft.FSharp.Control;
  using Microsoft.FSharp.Collections;
  using IxdaRio.ViewModel;
#nullable enable
  internal static partial class Container
  {
    internal sealed partial class CodeLineOfAnnotation : FSharpFunc<CodeLineAnnotation, CodeLineViewModel> {
      /// <summary>
      /// Maps an annotation to the code line that owns it. One Instance can be shared because the
      /// class has no state.
      /// </summary>
      public override CodeLineViewModel Invoke (CodeLineAnnotation x) => x.CodeLine;
      internal static readonly CodeLineOfAnnotation Instance = new CodeLineOfAnnotation();
    }
    [Serializable]
    internal sealed class IsAnnotationSelected : FSharpFunc<CodeLineAnnotation, bool> {
      [DebuggerNonUserCode]
      internal IsAnnotationSelected () {}

      public override bool Invoke (CodeLineAnnotation x)
      {
        return x.IsSelected;
      }
      internal static readonly IsAnnotationSelected Instance = new IsAnnotationSelected();
    }
    [Serializable]
    internal sealed class CountIfMarked : FSharpFunc<CodeLineViewModel, int> {
      [DebuggerNonUserCode]
      internal CountIfMarked () {}

      /// <summary>
      /// Maps a line to 1 when marked and 0 otherwise, so a sum over lines counts the marked ones;
      /// three lines with two marked sum to 2.
      /// </summary>
      public override int Invoke (CodeLineViewModel cl)
      {
        if (cl.IsMarked) {
          return 1;
        } else {
          return 0;
        }
      }
      internal static readonly CountIfMarked Instance = new CountIfMarked();
    }
    [Serializable]
    internal sealed class CanToggleMark : FSharpFunc<object, bool> {
      public CodeLineViewModel @this;

      /// <summary>
      /// Unmarking is always allowed. Marking is allowed only while LevelMarkedCount is below 2:
      /// with 0 or 1 this returns true, and with 2 it returns false.
      /// </summary>
      public override bool Invoke (object _arg2)
      {
        if (@this.IsMarked) {
          return true;
        } else {
          return @this.LevelMarkedCount < 2;
        }
      }
    }
    [Serializable]
    internal sealed class ToggleMark : FSharpFunc<object, Unit> {
      public CodeLineViewModel @this;

      /// <summary>
      /// Reads the backing field isMarked but writes through the IsMarked property, so every toggle
      /// goes through the setter.
      /// </summary>
      public override Unit Invoke (object _arg3)
      {
        var x = @this;
        x.IsMarked = !x.isMarked;
        return null;
      }
    }
    [Serializable]
    internal sealed class CodeLineStartIndex : FSharpFunc<CodeLineViewModel, int> {
      [DebuggerNonUserCode]
      internal CodeLineStartIndex () {}

      public override int Invoke (CodeLineViewModel cl)
      {
        var pos = cl.Position;
        return pos.StartIndex;
      }
      internal static readonly CodeLineStartIndex Instance = new CodeLineStartIndex();
    }
    /// <summary>
    /// Second step of a curried two-argument string function: it forwards the second argument to
    /// the function that the first step produced.
    /// </summary>
    [Serializable]
    internal sealed class StringFunc2Step2 : FSharpFunc<string, string> {
      [DebuggerBrowsable (DebuggerBrowsableState.Never)]
      public FSharpFunc<string, string> clo2;

      [DebuggerNonUserCode]
      internal StringFunc2Step2 (FSharpFunc<string, string> clo2) {
        this.clo2 = clo2;
      }
      public override string Invoke (string arg20)
      {
        return clo2.Invoke(arg20);
      }
    }
    /// <summary>
    /// First step: applies clo1 to the first argument and wraps the resulting function, so
    /// Invoke(a).Invoke(b) gives the same result as clo1.Invoke(a).Invoke(b).
    /// </summary>
    [Serializable]
    internal sealed class StringFunc2Step1 : FSharpFunc<string, FSharpFunc<string, string>> {
      [DebuggerBrowsable (DebuggerBrowsableState.Never)]
      public FSharpFunc<string, FSharpFunc<string, string>> clo1;

      [DebuggerNonUserCode]
      internal StringFunc2Step1 (FSharpFunc<string, FSharpFunc<string, string>> clo1) {
        this.clo1 = clo1;
      }
      public override FSharpFunc<string, string> Invoke (string arg10)
      {
        var clo2 = clo1.Invoke(arg10);
        return new StringFunc2Step2 (clo2);
      }
    }
    /// <summary>
    /// This action and the Markdown variant below delegate to the Container helpers, which catch
    /// every clipboard exception, so neither action throws when the clipboard cannot be set.
    /// </summary>
    [Serializable]
    internal sealed class CopyToClipboardAction : FSharpFunc<object, Unit> {
      public CodeLineViewModel @this;

      public override Unit Invoke (object _arg4)
      {
        IxdaRio.ViewModel.Internal.Container.CopySelectedCodeLinesToClipboard (@this, null);
        return null;
      }
    }
    [Serializable]
    internal sealed class CopyToClipboardAsMarkdownAction : FSharpFunc<object, Unit> {
      public CodeLineViewModel @this;

      public override Unit Invoke (object _arg5)
      {
        IxdaRio.ViewModel.Internal.Container.CopySelectedCodeLinesToClipboardAsMarkdown (@this, null);
        return null;
      }
    }
    /// <summary>
    /// Calls CopyCodeLinesToTextFile on IxdaRio.ViewModel.Container, which is a different class
    /// from this Internal one despite the shared name.
    /// </summary>
    [Serializable]
    internal sealed class CopyToTextFileAction : FSharpFunc<object, Unit> {
      public CodeLineViewModel @this;

      public override Unit Invoke (object _arg6)
      {
        IxdaRio.ViewModel.Container.CopyCodeLinesToTextFile (@this, null);
        return null;
      }
    }
    [Serializable]
    internal sealed class CopySelectedToNewWindowAction : FSharpFunc<object, Unit> {
      public CodeLineViewModel @this;

      public override Unit Invoke (object _arg7)
      {
        @this.CopySelectedTextAtLevelToNewWindow();
        return null;
      }
    }
    [Serializable]
    internal sealed class UnmarkCodeLine : FSharpFunc<CodeLineViewModel, Unit> {
      [DebuggerNonUserCode]
      internal UnmarkCodeLine () {}

      public override Unit Invoke (CodeLineViewModel cl)
      {
        var x = cl;
        x.IsMarked = false;
        return null;
      }
      internal static readonly UnmarkCodeLine Instance = new UnmarkCodeLine();
    }
    /// <summary>
    /// Sets IsMarked to false on each line in LevelCodeLines, one line at a time through the shared
    /// UnmarkCodeLine instance.
    /// </summary>
    [Serializable]
    internal sealed class ClearMarksAction : FSharpFunc<object, Unit> {
      public CodeLineViewModel @this;

      public override Unit Invoke (object _arg8)
      {
        SeqModule.Iterate(UnmarkCodeLine.Instance, @this.LevelCodeLines);
        return null;
      }
    }
    [Serializable]
    internal sealed class DereferenceAction : FSharpFunc<object, Unit> {
      public CodeLineViewModel @this;

      public override Unit Invoke (object _arg9)
      {
        @this.Dereference();
        return null;
      }
    }
    /// <summary>
    /// KeyElementGenerator, ValueElementGenerator and ElementGenerator share one shape: each holds
    /// a context and a generator, and every Invoke calls the generator again with that context. The
    /// UI element is therefore built only when it is asked for.
    /// </summary>
    [Serializable]
    internal sealed class KeyElementGenerator : FSharpFunc<Unit, UIElement> {
      public ProjectionContextViewModel context;
      public FSharpFunc<ProjectionContextViewModel, UIElement> keyGenerator;

      [DebuggerNonUserCode]
      internal KeyElementGenerator (ProjectionContextViewModel context, FSharpFunc<ProjectionContextViewModel, UIElement> keyGenerator) {
        this.context = context;
        this.keyGenerator = keyGenerator;
      }

      public override UIElement Invoke (Unit _arg63)
      {
        return keyGenerator.Invoke(context);
      }
    }
    [Serializable]
    internal sealed class ValueElementGenerator : FSharpFunc<Unit, UIElement> {
      public ProjectionContextViewModel context;
      public FSharpFunc<ProjectionContextViewModel, UIElement> valueGenerator;

      [DebuggerNonUserCode]
      internal ValueElementGenerator (ProjectionContextViewModel context, FSharpFunc<ProjectionContextViewModel, UIElement> valueGenerator) {
        this.context = context;
        this.valueGenerator = valueGenerator;
      }

      public override UIElement Invoke (Unit _arg64)
      {
        return valueGenerator.Invoke(context);
      }
    }
    [Serializable]
    internal sealed class ElementGenerator : FSharpFunc<Unit, UIElement> {
      public ProjectionContextViewModel context;
      public FSharpFunc<ProjectionContextViewModel, UIElement> generate;

      [DebuggerNonUserCode]
      internal ElementGenerator (ProjectionContextViewModel context, FSharpFunc<ProjectionContextViewModel, UIElement> generate) {
        this.context = context;
        this.generate = generate;
      }

      public override UIElement Invoke (Unit _arg65)
      {
        return generate.Invoke(context);
      }
    }
    /// <summary>
    /// Body of the using block in OpenTempCopy. It does nothing with the process, so the Process
    /// object is disposed as soon as OpenResourceProcess returns it. Disposing releases the handle
    /// but does not end the process.
    /// </summary>
    [Serializable]
    internal sealed class IgnoreOpenedProcess : FSharpFunc<Process, FSharpAsync<Unit>> {
      [DebuggerNonUserCode]
      internal IgnoreOpenedProcess () {}

      public override FSharpAsync<Unit> Invoke (Process _arg66)
      {
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
      }
      internal static readonly IgnoreOpenedProcess Instance = new IgnoreOpenedProcess();
    }
    [Serializable]
    internal sealed class OpenTempCopy : FSharpFunc<Unit, FSharpAsync<Unit>> {
      public string targetPath;

      [DebuggerNonUserCode]
      internal OpenTempCopy (string targetPath) {
        this.targetPath = targetPath;
      }

      /// <summary>
      /// Using disposes the returned Process when the empty body completes or fails.
      /// </summary>
      public override FSharpAsync<Unit> Invoke (Unit unitVar)
      {
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Using<Process, Unit>(Vallavan.Basis.Shell.OpenResourceProcess(targetPath), IgnoreOpenedProcess.Instance);
      }
    }
    /// <summary>
    /// Handler for TryWith: for any exception it reveals the temp copy in the file explorer and
    /// returns Some of the empty computation. This marks the error as handled, so the workflow ends
    /// normally.
    /// </summary>
    [Serializable]
    internal sealed class RevealTempCopyOnError : FSharpFunc<Exception, FSharpOption<FSharpAsync<Unit>>> {
      public string targetPath;

      [DebuggerNonUserCode]
      internal RevealTempCopyOnError (string targetPath) {
        this.targetPath = targetPath;
      }

      public override FSharpOption<FSharpAsync<Unit>> Invoke (Exception exn)
      {
        Vallavan.Basis.Shell.RevealInFileExplorer(targetPath);
        return FSharpOption<FSharpAsync<Unit>>.Some(Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Zero());
      }
    }
    [Serializable]
    internal sealed class TryOpenTempCopy : FSharpFunc<AsyncActivation<Unit>, AsyncReturn> {
      public string targetPath;
      [DebuggerBrowsable (DebuggerBrowsableState.Never)]
      public FSharpAsync<Unit> computation;

      [DebuggerNonUserCode]
      internal TryOpenTempCopy (string targetPath, FSharpAsync<Unit> computation) {
        this.targetPath = targetPath;
        this.computation = computation;
      }

      /// <summary>
      /// Runs the delayed open under TryWith with RevealTempCopyOnError as the handler, so only
      /// errors raised while opening the copy are caught.
      /// </summary>
      public override AsyncReturn Invoke (AsyncActivation<Unit> ctxt)
      {
        return AsyncPrimitives.TryWith<Unit>(ctxt, computation, new RevealTempCopyOnError (targetPath));
      }
    }
    [Serializable]
    internal sealed class CopyLicenseToTempAndOpen : FSharpFunc<Unit, FSharpAsync<Unit>> {
      public ThirdPartyLicenseViewModel @this;

      public override FSharpAsync<Unit> Invoke (Unit unitVar)
      {
        // Copy the content to temp directory
        var tempPath = Vallavan.Basis.Shell.GenerateUniqueFileName(Path.Combine(Path.GetTempPath(), @this.FileName));
        // With overwrite set to false, File.Copy throws IOException if the target already exists.
        // This step runs before the TryWith wrapper is built, so copy errors such as a missing
        // source file reach whoever runs the async instead of triggering the reveal.
        File.Copy(@this.path, tempPath, false);

        // Process the temporary file
        var computation = Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new OpenTempCopy (tempPath));
        // MakeAsync turns TryOpenTempCopy into the returned async, so only the open step gets the
        // reveal-on-error handling.
        return AsyncPrimitives.MakeAsync<Unit>(new TryOpenTempCopy (tempPath, computation));
      }
        internal CopyLicenseToTempAndOpen(ThirdPartyLicenseViewModel @this)
        {
            this.@this = @this;
        }
    }
    [Serializable]
    internal sealed class OpenLicenseAction<c> : FSharpFunc<c, FSharpAsync<Unit>> {
      public ThirdPartyLicenseViewModel @this;

      /// <summary>
      /// Delay defers the whole copy-and-open until the async is run, and each run copies the file
      /// again.
      /// </summary>
      public override FSharpAsync<Unit> Invoke (c _arg65)
      {
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<Unit>(new CopyLicenseToTempAndOpen (@this));
      }
    }
    [Serializable]
    internal sealed class CopyLicenseTextAction<c> : FSharpFunc<c, Unit> {
      public ThirdPartyLicenseViewModel @this;

      /// <summary>
      /// Copies the license text held in content, not the file at path.
      /// </summary>
      public override Unit Invoke (c _arg68)
      {
        System.Windows.Clipboard.SetText(@this.content);
        return null;
      }
    }
    [Serializable]
    internal sealed class LanguageCulture : FSharpFunc<Unit, System.Globalization.CultureInfo> {
      [DebuggerBrowsable (DebuggerBrowsableState.Never)]
      public TranslationLanguageViewModel @this;

      /// <summary>
      /// Looks up the culture by the language's name. GetCultureInfo returns a cached read-only
      /// instance and throws CultureNotFoundException for a name it does not know.
      /// </summary>
      public override System.Globalization.CultureInfo Invoke (Unit unitVar)
      {
        return System.Globalization.CultureInfo.GetCultureInfo(@this.language.Name);
      }
    }
    [Serializable]
    internal sealed class RegionalIndicatorSymbol : FSharpFunc<char, string> {
      [DebuggerNonUserCode]
      internal RegionalIndicatorSymbol () {}

      /// <summary>
      /// Adds a fixed offset to the character's code. Example: 'A' (65) gives code point 127462,
      /// which lies above 0xFFFF, so the returned string is a surrogate pair of two chars. The
      /// largest possible sum, 65535 + 127397, is still a valid code point outside the surrogate
      /// range, so ConvertFromUtf32 never throws here.
      /// </summary>
      public override string Invoke (char x)
      {
        return char.ConvertFromUtf32(x + 127397);
      }
      internal static readonly RegionalIndicatorSymbol Instance = new RegionalIndicatorSymbol();
    }
    [Serializable]
    internal sealed class IsExternalTranslationFile<c> : FSharpFunc<c, bool> {
      [DebuggerBrowsable (DebuggerBrowsableState.Never)]
      public ApplicableTranslationFileViewModel @this;

      /// <summary>
      /// Calls isExternalTranslation on every invocation instead of caching, so the answer follows
      /// the view model's current state.
      /// </summary>
      public override bool Invoke (c _arg69)
      {
        return @this.isExternalTranslation();
      }
    }
    [Serializable]
    internal sealed class SelectSourceModuleAction<c> : FSharpFunc<c, Unit> {
      public IxdaRio.IAppWorkspace workspace;
      [DebuggerBrowsable (DebuggerBrowsableState.Never)]
      public ApplicableTranslationFileViewModel @this;

      /// <summary>
      /// Selects the module using the id of the source module. sourceModule must not be null here;
      /// HasSourceModule reports whether it is set.
      /// </summary>
      public override Unit Invoke (c _arg70)
      {
        workspace.SelectModule(@this.sourceModule.Module.Id);
        return null;
      }
    }
    [Serializable]
    internal sealed class HasSourceModule<c> : FSharpFunc<c, bool> {
      [DebuggerBrowsable (DebuggerBrowsableState.Never)]
      public ApplicableTranslationFileViewModel @this;

      public override bool Invoke (c _arg71)
      {
        if (@this.sourceModule == null) {
          return false;
        } else {
          return true;
        }
      }
    }
    [Serializable]
    internal sealed class RevealSourceFileAction<c> : FSharpFunc<c, Unit> {
      public IxdaRio.IAppWorkspace workspace;
      [DebuggerBrowsable (DebuggerBrowsableState.Never)]
      public ApplicableTranslationFileViewModel @this;

      /// <summary>
      /// Files from a package source can be revealed only when the application has the developer
      /// feature. Otherwise a dialog titled "Cache protected" is shown and nothing is revealed.
      /// </summary>
      public override Unit Invoke (c _arg72)
      {
        if ((@this.sourceModule.IsPackageSource && ! workspace.Application.HasDeveloperFeature)) {
          IxdaRio.IDialogServiceExtensions.ibx(workspace.Application.DialogService, "Cache protected", "The package cache is protected but you can navigate to translation files in source modules.");
          return null;
        }
        var fileProvider = workspace.Workspace.FileProvider;
        // The file provider lookup returns an option. When it yields a file, that file's Name is
        // revealed in the file explorer; when it yields None, the action ends without any message.
        var match_33 = Vallavan.FileSystem.IFileProviderExtensions.__nbb55db4a35ccf957c6a2648b(fileProvider, Vallavan.FileSystem.FileName.NewFile(@this.sourcePath));
        if (match_33 != null) {
          var fileName = match_33.Value;
          Vallavan.Basis.Shell.RevealInFileExplorer((fileName).Name);
          return null;
        } else {
          return null;
        }
      }
    }
    [Serializable]
    internal sealed class SelectBaseObjectAction<c> : FSharpFunc<c, Unit> {
      public AppWorkspaceViewModel @this;
        internal SelectBaseObjectAction(AppWorkspaceViewModel @this)
        {
            this.@this = @this;
        }
      /// <summary>
      /// Selects the object the current object extends or customizes; nothing happens when it has none.
      /// </summary>
      public override Unit Invoke (c _arg31)
      {
        @this.CurrentObjectBaseObjectReference?.SelectNode();
        return null;
      }
    }
    [Serializable]
    internal sealed class OpenTranslationDiagnosticsAction<c> : FSharpFunc<c, Unit> {
      public ObjectElementViewModel @this;
        internal OpenTranslationDiagnosticsAction(ObjectElementViewModel @this)
        {
            this.@this = @this;
        }
      /// <summary>
      /// Translation diagnostics are part of the workspace diagnostics, so their dialog is opened.
      /// </summary>
      public override Unit Invoke (c _arg32)
      {
        @this.context.fgd.WorkspaceDiagnosticsDialog();
        return null;
      }
    }
    [Serializable]
    internal sealed class CopyCodeBlockAction<c> : FSharpFunc<c, Unit> {
      public CodeBlockViewModel @this;
        internal CopyCodeBlockAction(CodeBlockViewModel @this)
        {
            this.@this = @this;
        }
      /// <summary>
      /// Copies the block's code lines as plain text; an empty block leaves the clipboard alone.
      /// </summary>
      public override Unit Invoke (c _arg64)
      {
        if (@this.codelines.Count > 0) {
          Clipboard.SetText(CodeLineViewModel.PrettyText(@this.codelines, false, false));
        }
        return null;
      }
    }
  }
}
