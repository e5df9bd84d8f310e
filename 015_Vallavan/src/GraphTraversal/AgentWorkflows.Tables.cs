/*
 * Writes the indexed translation units of an object agent as nested scopes of a builder.
 * ObjectAgentTableWriter groups the units by module, each module writer groups its units by
 * translation file name, and each file writer groups them by file element. Each group goes to the
 * next writer inside a Builder.Scope call. The builder and the includeSourceText flag pass
 * unchanged down the chain. FileMatchRowSelector separately turns a file match and its file into
 * one row of the mismatching-files table.
 */
using System;
using System.Linq;
using Microsoft.FSharp.Core;
using Vallavan.Basis;
using Vallavan.Index.Xliff;

namespace GraphTraversal;

static partial class AgentWorkflows
{
    internal sealed partial class FileMatchRowSelector
    {
        public override FileTranslationRow<string, string, string, LanguageTag, FSharpValueOption<LanguageTag>> Invoke(Tuple<TranslationFileMatch, ContextualizedXliffFile> tupledArg)
        {
            TranslationFileMatch match = tupledArg.Item1;
            ContextualizedXliffFile file = tupledArg.Item2;
            // The row takes the file name rather than the full path and the match as its ToString
            // text; the other three columns are copied from the file element as they are.
            return new FileTranslationRow<string, string, string, LanguageTag, FSharpValueOption<LanguageTag>>(
                file.filePath.Name, match.ToString(), file.xliffFile.Original, file.xliffFile.SourceLanguage, file.xliffFile.TargetLanguage);
        }
    }

    internal sealed partial class TranslationFileTableWriter
    {
        /// <summary>One table per file element of the translation file.</summary>
        public override Unit Invoke(Unit unitVar0)
        {
            // LINQ GroupBy keeps groups in the order their keys first appear, so the tables follow
            // the order of the units within this group.
            foreach (var fileElementGroup in translationFileGroup.GroupBy(tu => tu.xliffFile))
            {
                Builder.Scope("File " + fileElementGroup.Key.Original, new FileElementTableWriter(includeSourceText, Builder, fileElementGroup));
            }
            return null;
        }
    }

    internal sealed partial class TranslationModuleTableWriter
    {
        /// <summary>One section per translation file of the module.</summary>
        public override Unit Invoke(Unit unitVar0)
        {
            foreach (var translationFileGroup in translationModuleGroup.GroupBy(TranslationFileNameSelector.Instance.Invoke))
            {
                Builder.Scope("Translation file " + translationFileGroup.Key, new TranslationFileTableWriter(includeSourceText, Builder, translationFileGroup));
            }
            return null;
        }
    }

    internal sealed partial class ObjectAgentTableWriter
    {
        /// <summary>The indexed translation units of the agent, by module and then by translation file.</summary>
        public override Unit Invoke(Unit unitVar0)
        {
            // All lists of the index are flattened into one sequence; an empty index writes no
            // scopes at all.
            var units = Agent.index.Unsafe.Values.SelectMany(list => list);
            foreach (var translationModuleGroup in units.GroupBy(TranslationModuleIdSelector.Instance.Invoke))
            {
                // The scope title shows the module key as rendered by the symbol index's
                // ModuleDescriptor, not the raw key.
                Builder.Scope("Module " + Agent.options.symbolIndex.ModuleDescriptor(translationModuleGroup.Key),
                    new TranslationModuleTableWriter(includeSourceText, Builder, translationModuleGroup));
            }
            return null;
        }
    }
}
