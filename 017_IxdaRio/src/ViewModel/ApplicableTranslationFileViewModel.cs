/*
 * Presents one translation file as a tree node. Descriptive data and two commands are exposed
 * through getters only, while the source and target modules, source and target languages and a
 * body object can also be set. Every accessor first checks the init counter and calls
 * IntrinsicFunctions.FailInit while it is below 1, so nothing can be read or set until init has
 * been raised to at least 1. Setters store through the inherited Set helper, passing the
 * property's own name. IsExternalTranslation is worked out again from the two modules on every
 * read instead of being stored.
 */
using System;
using System.Windows.Input;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;
using static Microsoft.FSharp.Core.LanguagePrimitives;

namespace IxdaRio.ViewModel;

[Serializable]
[Sealed]
[CompilationMapping(SourceConstructFlags.ObjectType)]
public sealed class ApplicableTranslationFileViewModel : TranslationTreeNodeViewModel
{
    internal FilePath sourcePath;
    internal string original;
    internal int objectCount;
    internal string datatype;
    internal WorkspaceModuleAgentViewModel sourceModule;
    internal WorkspaceModuleAgentViewModel targetModule;
    internal TranslationLanguageViewModel sourceLanguage;
    internal TranslationLanguageViewModel targetLanguage;
    internal object body;
    internal ICommand goToSourceModuleCommand;
    internal ICommand reveralSourcePathCommand;
    /// <summary>
    /// Initialisation marker read by every accessor below; any value under 1 makes the accessor
    /// call FailInit before it touches a field.
    /// </summary>
    internal int init;

    public string Original
    {
        get
        {
            if (init < 1)
                IntrinsicFunctions.FailInit();
            return original;
        }
    }

    public string Datatype
    {
        get
        {
            if (init < 1)
                IntrinsicFunctions.FailInit();
            return datatype;
        }
    }

    public string SourcePath
    {
        get
        {
            if (init < 1)
                IntrinsicFunctions.FailInit();
            // Exposes only the FilePath's Name, and SourcePathLastName below exposes LastName
            // through ToString; the FilePath value itself is never handed out.
            return sourcePath.Name;
        }
    }

    public string SourcePathLastName
    {
        get
        {
            if (init < 1)
                IntrinsicFunctions.FailInit();
            return sourcePath.LastName.ToString();
        }
    }

    public int ObjectCount
    {
        get
        {
            if (init < 1)
                IntrinsicFunctions.FailInit();
            return objectCount;
        }
    }

    public WorkspaceModuleAgentViewModel SourceModule
    {
        get
        {
            if (init < 1)
                IntrinsicFunctions.FailInit();
            return sourceModule;
        }
        set
        {
            var objectValue = this;
            if (init < 1)
                IntrinsicFunctions.FailInit();
            // Assigns through the inherited Set helper rather than directly, passing the property
            // name as a string literal that must stay in step with the property if it is renamed.
            objectValue.Set<WorkspaceModuleAgentViewModel>(ref sourceModule, value, "SourceModule");
        }
    }

    public WorkspaceModuleAgentViewModel TargetModule
    {
        get
        {
            if (init < 1)
                IntrinsicFunctions.FailInit();
            return targetModule;
        }
        set
        {
            var objectValue = this;
            if (init < 1)
                IntrinsicFunctions.FailInit();
            objectValue.Set<WorkspaceModuleAgentViewModel>(ref targetModule, value, "TargetModule");
        }
    }

    /// <summary>
    /// Has no backing field: each read calls isExternalTranslation, so the result always reflects
    /// the current sourceModule and targetModule.
    /// </summary>
    public bool IsExternalTranslation
    {
        get
        {
            var objectValue = this;
            if (init < 1)
                IntrinsicFunctions.FailInit();
            return objectValue.isExternalTranslation();
        }
    }

    public TranslationLanguageViewModel SourceLanguage
    {
        get
        {
            if (init < 1)
                IntrinsicFunctions.FailInit();
            return sourceLanguage;
        }
        set
        {
            var objectValue = this;
            if (init < 1)
                IntrinsicFunctions.FailInit();
            objectValue.Set<TranslationLanguageViewModel>(ref sourceLanguage, value, "SourceLanguage");
        }
    }

    public TranslationLanguageViewModel TargetLanguage
    {
        get
        {
            if (init < 1)
                IntrinsicFunctions.FailInit();
            return targetLanguage;
        }
        set
        {
            var objectValue = this;
            if (init < 1)
                IntrinsicFunctions.FailInit();
            objectValue.Set<TranslationLanguageViewModel>(ref targetLanguage, value, "TargetLanguage");
        }
    }

    public object Body
    {
        get
        {
            if (init < 1)
                IntrinsicFunctions.FailInit();
            return body;
        }
        set
        {
            var objectValue = this;
            if (init < 1)
                IntrinsicFunctions.FailInit();
            objectValue.Set<object>(ref body, value, "Body");
        }
    }

    public ICommand GoToSourceModuleCommand
    {
        get
        {
            if (init < 1)
                IntrinsicFunctions.FailInit();
            return goToSourceModuleCommand;
        }
    }

    public ICommand RevealSourcePathCommand
    {
        get
        {
            if (init < 1)
                IntrinsicFunctions.FailInit();
            // Backed by the field spelled reveralSourcePathCommand, so the public name and the
            // field name differ.
            return reveralSourcePathCommand;
        }
    }

    /// <summary>
    /// Returns false whenever sourceModule is null. Otherwise it compares the Guid Ids of the two
    /// modules' Module and returns true only when they differ. For example, a source Id of A and a
    /// target Id of B gives true, while the same Id on both sides gives false.
    /// </summary>
    internal bool isExternalTranslation()
    {
        if (sourceModule is not null)
        {
            var id = sourceModule.Module.Id;
            var id2 = targetModule.Module.Id;
            // GenericEqualityIntrinsic on Guid compares by value, so two distinct module objects
            // that carry equal Ids count as the same module.
            return !HashCompare.GenericEqualityIntrinsic<Guid>(id, id2);
        }
        return false;
    }
}
