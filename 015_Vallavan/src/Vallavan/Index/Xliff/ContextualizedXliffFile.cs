/*
 * Bundles one parsed XLIFF file with the path it was read from and the id and name of the module
 * that contains it, as an immutable F# record type. The four fields are set once in the
 * constructor and read through the public properties. Equality, hashing and printing all go
 * through every field, so two instances are equal only when file, path, module id and module name
 * all match. IsExclusiveToContainerModule ties the file's own Original value to the module name.
 */
using System;
using System.IO;
using Vallavan.FileSystem;
using Vallavan.Syntax.Xliff;
using Microsoft.FSharp.Core;
using System.Runtime.CompilerServices;
using System.Collections;

namespace Vallavan.Index.Xliff
{
	[Serializable]
	[CompilationMapping(SourceConstructFlags.RecordType)]
	public sealed class ContextualizedXliffFile : IEquatable<ContextualizedXliffFile>, IStructuralEquatable
	{
		[CompilationMapping(SourceConstructFlags.Field, 0)]
		public XliffFile File => xliffFile;
		
		[CompilationMapping(SourceConstructFlags.Field, 1)]
		public FilePath FilePath => filePath;
		
		[CompilationMapping(SourceConstructFlags.Field, 2)]
		public Guid ContainerModuleId => moduleId;
		
		[CompilationMapping(SourceConstructFlags.Field, 3)]
		public string ContainerModuleName => moduleName;

		/// <summary>
		/// Backing fields are internal and have no setters, so outside the assembly the values
		/// fixed by the constructor cannot change.
		/// </summary>
		internal XliffFile xliffFile;

		internal FilePath filePath;

		internal Guid moduleId;

		internal string moduleName;

		public ContextualizedXliffFile(XliffFile file, FilePath filePath, Guid containerModuleId, string containerModuleName)
		{
			xliffFile = file;
			this.filePath = filePath;
			moduleId = containerModuleId;
			moduleName = containerModuleName;
		}

		public override string ToString()
		{
			// "%+A" is F#'s structured formatting, so the text lists each field by name with its
			// value.
			return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ContextualizedXliffFile, string>>(new PrintfFormat<FSharpFunc<ContextualizedXliffFile, string>, Unit, string, string, ContextualizedXliffFile>("%+A")).Invoke(this);
		}

		public int GetHashCode(IEqualityComparer comp) {
			if (this != null)
			{
				int num = 0;
				// Fields are folded in the order moduleName, moduleId, filePath, xliffFile; each
				// step adds the field's hash to the running value shifted both ways plus a fixed
				// constant, so reordering these lines changes every hash produced. A null module
				// name contributes 0.
				num = -1640531527 + (((moduleName != null) ? moduleName.GetHashCode() : 0) + ((num << 6) + (num >> 2)));
				num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Guid>(comp, moduleId) + ((num << 6) + (num >> 2)));
				num = -1640531527 + (filePath.GetHashCode(comp) + ((num << 6) + (num >> 2)));
				num = -1640531527 + (xliffFile.GetHashCode(comp) + ((num << 6) + (num >> 2)));
				return num;
			}
			return 0;
		}

		public sealed override int GetHashCode()
		{
			// Hashes with F#'s generic comparer, which uses the same per-field rules as the
			// comparer-based Equals.
			return ((IStructuralEquatable)this).GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}

		public bool Equals(ContextualizedXliffFile? obj, IEqualityComparer comp) {
			ContextualizedXliffFile obj2 = this;
			ContextualizedXliffFile contextualizedXliffFile2 = obj;
			if (obj2 != null)
			{
				if (contextualizedXliffFile2 != null)
				{
					// The module name is always compared ordinally and case-sensitively and
					// ignores comp, so "Sales" and "sales" are different here even though
					// IsExclusiveToContainerModule treats them alike.
					return obj2.xliffFile.Equals((object)contextualizedXliffFile2.xliffFile, comp) && obj2.filePath.Equals((object)contextualizedXliffFile2.filePath, comp) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Guid>(comp, obj2.moduleId, contextualizedXliffFile2.moduleId) && string.Equals(obj2.moduleName, contextualizedXliffFile2.moduleName);
				}
				return false;
			}
			return contextualizedXliffFile2 == null;
		}

		public bool Equals(object obj, IEqualityComparer comp)
		{
			ContextualizedXliffFile obj2 = this;
			// Any argument that is null or of another type gives false rather than an exception.
			ContextualizedXliffFile y = obj as ContextualizedXliffFile;
			if (y != null)
			{
				return obj2.Equals(y, comp);
			}
			return false;
		}
		/// <summary>
		/// True when the file's Original text names this module ignoring case, for example Original
		/// "Sales" with module name "SALES"; two null values also count as equal.
		/// </summary>
		public bool IsExclusiveToContainerModule => string.Equals(xliffFile.Original, moduleName, StringComparison.OrdinalIgnoreCase);

		public bool Equals(ContextualizedXliffFile? obj)
		{
			ContextualizedXliffFile obj2 = this;
			ContextualizedXliffFile contextualizedXliffFile = obj;
			if (obj2 != null)
			{
				if (contextualizedXliffFile != null)
				{
					return obj2.xliffFile.Equals(contextualizedXliffFile.xliffFile) && obj2.filePath.Equals(contextualizedXliffFile.filePath) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Guid>(obj2.moduleId, contextualizedXliffFile.moduleId) && string.Equals(obj2.moduleName, contextualizedXliffFile.moduleName);
				}
				return false;
			}
			return contextualizedXliffFile == null;
		}

		public sealed override bool Equals(object? obj)
		{
			ContextualizedXliffFile contextualizedXliffFile = obj as ContextualizedXliffFile;
			ContextualizedXliffFile contextualizedXliffFile2 = contextualizedXliffFile;
			if (contextualizedXliffFile2 != null)
			{
				return Equals(contextualizedXliffFile2);
			}
			return false;
		}
	}
}
