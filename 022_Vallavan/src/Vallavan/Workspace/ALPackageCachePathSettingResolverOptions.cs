/*
 * Holds the fixed set of inputs for resolving the AL package cache path setting: a workspace file
 * provider, an optional workspace definition setting, an optional user settings file path and a
 * logger. The constructor sets all four fields once, and read-only properties expose them.
 * `PackageCachePathSettingResolver.New` takes an instance of this record. Equality and hashing
 * work field by field over all four values using F# generic equality, so two option sets are
 * interchangeable only when every field matches.
 */
namespace Vallavan.Workspace
{
    using Microsoft.FSharp.Core;
    using System;
    using System.CodeDom;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Collections.Immutable;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    /// <summary>
    /// The fields are internal and written only in the constructor, and every public property has
    /// only a getter, so an instance does not change after it is built; both typed and
    /// comparer-based structural equality are implemented.
    /// </summary>
    [Serializable()]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class ALPackageCachePathSettingResolverOptions : IEquatable<ALPackageCachePathSettingResolverOptions>, IStructuralEquatable
    {
        /// <summary>
        /// This is the backing field for `WorkspaceFileProvider`; it is hidden from the debugger so
        /// only the property shows, while code in the same assembly can read the field directly.
        /// </summary>
        [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal global::Vallavan.FileSystem.IFileProvider FileProvider;
        [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal FSharpOption<AlPackageCachePathSetting> DefinitionSetting;
        [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal FSharpOption<global::Vallavan.FileSystem.FilePath> UserSettingsFile;
        [DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        internal Serilog.ILogger LogSink;
        /// <summary>
        /// The number in the mapping attribute is the field's position in the record, 0 to 3,
        /// matching the constructor's parameter order.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
        public global::Vallavan.FileSystem.IFileProvider WorkspaceFileProvider
        {
            [DebuggerNonUserCode]
            get
            {
                return this.FileProvider;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
        public FSharpOption<AlPackageCachePathSetting> WorkspaceDefinitionSetting
        {
            [DebuggerNonUserCode]
            get
            {
                return this.DefinitionSetting;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
        public FSharpOption<global::Vallavan.FileSystem.FilePath> CodeUserSettingsFilePath
        {
            [DebuggerNonUserCode]
            get
            {
                return this.UserSettingsFile;
            }
        }
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
        public Serilog.ILogger Logger
        {
            [DebuggerNonUserCode]
            get
            {
                return this.LogSink;
            }
        }
        /// <summary>
        /// This keeps every public and non-public field and property of this type when the assembly
        /// is trimmed, so that reflection-based printing such as `ToString` can still reach them.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.DynamicDependencyAttribute(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(global::Vallavan.Workspace.ALPackageCachePathSettingResolverOptions))]
        public ALPackageCachePathSettingResolverOptions(global::Vallavan.FileSystem.IFileProvider workspaceFileProvider, FSharpOption<AlPackageCachePathSetting> workspaceDefinitionSetting, FSharpOption<global::Vallavan.FileSystem.FilePath> codeUserSettingsFilePath, Serilog.ILogger logger)
        {
            // Arguments are stored exactly as given, with no null or validity checks.
            this.FileProvider = workspaceFileProvider;
            this.DefinitionSetting = workspaceDefinitionSetting;
            this.UserSettingsFile = codeUserSettingsFilePath;
            this.LogSink = logger;
        }
        public override string ToString()
        {
            // The `%+A` format prints the record structurally with its field names; the format
            // object is built anew on each call and then applied to this instance.
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ALPackageCachePathSettingResolverOptions, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::Vallavan.Workspace.ALPackageCachePathSettingResolverOptions, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::Vallavan.Workspace.ALPackageCachePathSettingResolverOptions>("%+A")).Invoke(this);
        }
        
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this is not null)
            {
                // The hash starts at 0, and each step adds a fixed constant, the field's hash, and
                // the running value shifted left 6 and right 2. In the first step both shifts of 0
                // are 0, so num is the constant plus the logger's hash.
                var num = 0;
                // Fields are folded in reverse declaration order (`LogSink`, `UserSettingsFile`,
                // `DefinitionSetting`, `FileProvider`), so the file provider's hash is mixed in
                // last; changing this order changes every hash value.
                num = ((-1640531527) + ((global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Serilog.ILogger>(comp, this.LogSink) + ((num << 6) + (num >> 2)))));
                num = ((-1640531527) + ((global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<global::Vallavan.FileSystem.FilePath>>(comp, this.UserSettingsFile) + ((num << 6) + (num >> 2)))));
                num = ((-1640531527) + ((global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<FSharpOption<AlPackageCachePathSetting>>(comp, this.DefinitionSetting) + ((num << 6) + (num >> 2)))));
                num = ((-1640531527) + ((global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<global::Vallavan.FileSystem.IFileProvider>(comp, this.FileProvider) + ((num << 6) + (num >> 2)))));
                return num;
            }
            return 0;
        }
        
        public sealed override int GetHashCode()
        {
            // This delegates to the comparer overload with F#'s default generic equality comparer,
            // so each field is hashed by F# generic hashing.
            return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }
        
        /// <summary>
        /// Fields are compared in declaration order with the supplied comparer, and the method
        /// returns false at the first mismatch, so later fields are not examined.
        /// </summary>
        public bool Equals(ALPackageCachePathSettingResolverOptions obj, IEqualityComparer comp)
        {
            if (this is not null)
            {
                if (obj is not null)
                {
                    if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<global::Vallavan.FileSystem.IFileProvider>(comp, this.FileProvider, obj.FileProvider))
                    {
                        if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<AlPackageCachePathSetting>>(comp, this.DefinitionSetting, obj.DefinitionSetting))
                        {
                            if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<FSharpOption<global::Vallavan.FileSystem.FilePath>>(comp, this.UserSettingsFile, obj.UserSettingsFile))
                            {
                                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Serilog.ILogger>(comp, this.LogSink, obj.LogSink);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return !(obj is not null);
        }
        
        /// <summary>
        /// This is the `IStructuralEquatable` entry point; any object that is not this record type,
        /// including null, compares unequal.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (obj is ALPackageCachePathSettingResolverOptions && obj is ALPackageCachePathSettingResolverOptions o0)
            {
                return this.Equals(o0, comp);
            }
            return false;
        }
        
        /// <summary>
        /// The `IEquatable` version uses F# equivalence-relation equality on each field instead of
        /// a supplied comparer, again in declaration order and stopping at the first field that
        /// differs.
        /// </summary>
        public bool Equals(ALPackageCachePathSettingResolverOptions obj)
        {
            if (this is not null)
            {
                if (obj is not null)
                {
                    // The file provider and logger are interface-typed, so their equality comes
                    // from their own implementations; two records built with separate provider or
                    // logger objects can therefore compare unequal.
                    if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<global::Vallavan.FileSystem.IFileProvider>(this.FileProvider, obj.FileProvider))
                    {
                        if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<AlPackageCachePathSetting>>(this.DefinitionSetting, obj.DefinitionSetting))
                        {
                            if (global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<FSharpOption<global::Vallavan.FileSystem.FilePath>>(this.UserSettingsFile, obj.UserSettingsFile))
                            {
                                return global::Microsoft.FSharp.Core.LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Serilog.ILogger>(this.LogSink, obj.LogSink);
                            }
                            return false;
                        }
                        return false;
                    }
                    return false;
                }
                return false;
            }
            return !(obj is not null);
        }
        
        /// <summary>
        /// Object equality is routed to the typed `Equals`, so hash-based collections keyed by this
        /// record use field-wise equality together with `GetHashCode()`.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            if (obj is ALPackageCachePathSettingResolverOptions && obj is ALPackageCachePathSettingResolverOptions o0)
            {
                return this.Equals(o0);
            }
            return false;
        }
    }
}
