/*
 * Describes one XLIFF translation file as an immutable record that pairs its path, the id of the
 * module that owns it, and either the parsed XliffDocument or the exception raised while parsing
 * it. Equality and hashing are structural over all three fields, and no ordering is defined.
 * ToString and the debugger display show only the file and module.
 */
namespace Vallavan.Workspace;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Microsoft.FSharp.Core;
using Vallavan.FileSystem;
using Vallavan.Syntax.Xliff;

/// <summary>   Describes a translation file. </summary>
///
/// <param name="file">               The file. </param>
/// <param name="moduleId">           The module ID. </param>
/// <param name="documentMetadata">   The document metadata, or the exception container if it could
///                                     not be parsed. </param>
[DebuggerDisplay("{File} in {ModuleId}")]
public sealed class TranslationFileMetadata(
    FilePath file,
    Guid moduleId,
    FSharpResult<XliffDocument, Exception> documentMetadata
) : IEquatable<TranslationFileMetadata>, IStructuralEquatable
{
    internal FilePath filePathValue = file;
    internal Guid owningModuleIdValue = moduleId;
    /// <summary>
    /// Ok carries the parsed document and Error the exception, so a file that failed to parse still
    /// gets an instance.
    /// </summary>
    internal FSharpResult<XliffDocument, Exception> documentResultValue = documentMetadata;

    public FilePath File => filePathValue;

    public Guid ModuleId => owningModuleIdValue;

    public FSharpResult<XliffDocument, Exception> DocumentMetadata => documentResultValue;

    /// <summary>
    ///     Prints this message for a 
    ///     <see cref="T:Vallavan.Workspace.TranslationFileMetadata"/>'.
    /// </summary>
    /// 
    /// <returns>   
    ///     The text representation of this 
    ///     <see cref="T:Vallavan.Workspace.TranslationFileMetadata"/>'.
    /// </returns>
    public override string ToString()
        => $"{File} in {ModuleId}";

    /// <summary>
    /// Folds the three field hashes in reverse declaration order: document result, then module id,
    /// then file path. Each step sets num = C + (fieldHash + (num &lt;&lt; 6) + (num &gt;&gt; 2)),
    /// where C is the fixed constant. Because num starts at 0, the first step gives C + h1, and the
    /// shifts make the final value depend on field order.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp)
    {
        if (this is { } _unboxed)
        {
            var num
                = 0;
            num
                = -1640531527
                    + (
                    _unboxed.documentResultValue.GetHashCode(comp)
                        + ((num << 6) + (num >> 2))
                    );
            // The Guid is hashed through the comparer by F# generic hashing, since Guid has no
            // comparer-taking GetHashCode of its own.
            num
                = -1640531527
                    + (
                        LanguagePrimitives
                            .HashCompare
                            .GenericHashWithComparerIntrinsic(
                                comp,
                                _unboxed.owningModuleIdValue
                            )
                        + ((num << 6) + (num >> 2))
                    );
            num
                = -1640531527
                    + (
                    _unboxed.filePathValue.GetHashCode(comp)
                        + ((num << 6) + (num >> 2))
                    );

            return num;
        }

        return 0;
    }

    public override sealed int GetHashCode()
        => GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    /// <summary>
    /// Compares file path, then module id, then parse result, and returns false at the first
    /// difference. The supplied comparer is passed to each field.
    /// </summary>
    public bool Equals(
        TranslationFileMetadata obj,
        IEqualityComparer comp
    )
    {
        if (this is { } _me)
        {
            if (obj is { } _obj)
            {
                if (
                    _me.filePathValue.Equals(
                        _obj.filePathValue,
                        comp
                    )
                )
                {
                    if (
                        LanguagePrimitives
                            .HashCompare
                            .GenericEqualityWithComparerIntrinsic(
                                comp,
                                _me.owningModuleIdValue,
                                _obj.owningModuleIdValue
                            )
                    )
                        return
                            _me
                                .documentResultValue
                                .Equals(
                                    _obj.documentResultValue,
                                    comp
                                );

                    return false;
                }

                return false;
            }

            return false;
        }

        return obj is null;
    }

    /// <summary>
    /// False for null or for an object of any other type.
    /// </summary>
    public bool Equals(
        object obj,
        IEqualityComparer comp
    ) =>
        obj is TranslationFileMetadata _objTyped
        &&
        Equals(
            _objTyped,
            comp
        );

    /// <summary>
    /// Same field order as the comparer overload, but it uses each path's default equality and F#
    /// ER equality for the module id and parse result.
    /// </summary>
    public bool Equals(
        TranslationFileMetadata obj
    )
    {
        if (this is { } _me)
        {
            if (obj is { } _obj)
            {
                if (_me.filePathValue.Equals(_obj.filePathValue))
                {
                    if (
                        LanguagePrimitives
                            .HashCompare
                            .GenericEqualityERIntrinsic(
                                _me.owningModuleIdValue,
                                _obj.owningModuleIdValue
                            )
                    )
                        return
                            LanguagePrimitives
                                .HashCompare
                                .GenericEqualityERIntrinsic(
                                    _me.documentResultValue,
                                    _obj.documentResultValue
                                );

                    return false;
                }

                return false;
            }

            return false;
        }

        return obj is null;
    }

    public sealed override bool Equals(
        object obj
    ) =>
        obj is TranslationFileMetadata _objTyped
        &&
        Equals(_objTyped);
}
