/*
 * Pairs one parsed translation unit with the XLIFF file that contains it, as an immutable record
 * with value equality, hashing and F#-style printing. Both values are set once in the constructor
 * and read through TransUnit and File. Equality and hashing delegate to the two values' own
 * structural methods, so two results are equal only when both the unit and the file are equal.
 */
using System;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax.Xliff
{
    [Serializable]
    /// <summary>
    /// Represents a translation unit and its associated file.
    /// </summary>
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class XliffTranslationUnitParseResult : IEquatable<XliffTranslationUnitParseResult>, IStructuralEquatable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal XliffTranslationUnit translationUnit;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal XliffFile xliffFile;
        
        /// <summary>
        /// Takes the unit first and the file second, the same order as the TransUnit and File
        /// properties. Neither argument is checked.
        /// </summary>
        [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(XliffTranslationUnitParseResult))]
        public XliffTranslationUnitParseResult(XliffTranslationUnit transUnit, XliffFile file)
        {
            this.translationUnit = transUnit;
            this.xliffFile = file;
        }

        /// <summary>
        /// The translation unit being surfaced.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public XliffTranslationUnit TransUnit
        {
            [DebuggerNonUserCode]
            get
            {
                return this.translationUnit;
            }
        }
        
        /// <summary>
        /// The containing file of the translation unit.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public XliffFile File
        {
            [DebuggerNonUserCode]
            get
            {
                return this.xliffFile;
            }
        }
        
        /// <summary>
        /// %+A prints both fields by name, each in its own printed form.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<XliffTranslationUnitParseResult, string>>(new PrintfFormat<FSharpFunc<XliffTranslationUnitParseResult, string>, Unit, string, string, XliffTranslationUnitParseResult>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Mixes in xliffFile first and translationUnit second, using the same shift-and-add step
        /// and fixed constant as the other records. With num starting at 0, the first step is just
        /// the constant plus the file's hash. comp is passed to both.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int result;
            if (this != null)
            {
                int num = 0;
                num = -1640531527 + (this.xliffFile.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                result = -1640531527 + (this.translationUnit.GetHashCode(comp) + ((num << 6) + (num >> 2)));
            }
            else
            {
                result = 0;
            }
            return result;
        }

        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Checks the unit first and compares the files only when the units are equal.
        /// </summary>
        public bool Equals(XliffTranslationUnitParseResult obj, IEqualityComparer comp)
        {
            bool result;
            if (this != null)
            {
                if (obj != null)
                {
                    if (this.translationUnit.Equals(obj.translationUnit, comp))
                    {
                        result = this.xliffFile.Equals(obj.xliffFile, comp);
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = obj == null;
            }
            return result;
        }

        /// <summary>
        /// Returns false for null and for any object that is not this record type.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            XliffTranslationUnitParseResult xliffTranslationUnitParseResult;
            if ((xliffTranslationUnitParseResult = (obj as XliffTranslationUnitParseResult)) != null)
            {
                return this.Equals(xliffTranslationUnitParseResult, comp);
            }
            return false;
        }

        /// <summary>
        /// Follows the same order as the comparer overload, but uses each field's own Equals.
        /// </summary>
        public bool Equals(XliffTranslationUnitParseResult obj)
        {
            bool result;
            if (this != null)
            {
                if (obj != null)
                {
                    if (this.translationUnit.Equals(obj.translationUnit))
                    {
                        result = this.xliffFile.Equals(obj.xliffFile);
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = obj == null;
            }
            return result;
        }

        /// <summary>
        /// Returns false for null and for objects of any other type.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            XliffTranslationUnitParseResult xliffTranslationUnitParseResult;
            if ((xliffTranslationUnitParseResult = (obj as XliffTranslationUnitParseResult)) != null)
            {
                return this.Equals(xliffTranslationUnitParseResult);
            }
            return false;
        }
    }
}
