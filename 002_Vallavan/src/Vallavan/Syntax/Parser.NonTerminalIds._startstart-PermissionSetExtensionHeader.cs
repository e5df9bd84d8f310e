/*
 * Exposes the cases numbered 0 through 24 of the tagged type nonTerminalId. Each case has a static
 * property that returns a stored instance, and an Is property that tests the tag. A value carries
 * only an integer tag, which the internal constructor sets once. Callers obtain a case by name and
 * later inspect it by tag. The CompilationMapping index on each case getter must equal the number
 * its Is property compares against, so that the case FSharp.Core sees and the tag check agree.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Microsoft.FSharp.Core;

namespace Vallavan.Syntax
{
    public static partial class Parser
    {
        public sealed partial class nonTerminalId : IEquatable<nonTerminalId>, System.Collections.IStructuralEquatable, IComparable<nonTerminalId>, IComparable, System.Collections.IStructuralComparable
        {
            /// <summary>
            /// Stores the case number unchanged, with no range check. A tag of 7 makes only
            /// IsNONTERM_TableExtensionHeader true, while a tag outside 0 to 24 makes every Is
            /// property here return false. DynamicDependency asks the trimmer to keep the type's
            /// public and non-public fields, nested types and properties, so members reached only
            /// through reflection survive trimming.
            /// </summary>
            [DynamicDependency(DynamicallyAccessedMemberTypes.PublicFields | DynamicallyAccessedMemberTypes.NonPublicFields | DynamicallyAccessedMemberTypes.PublicNestedTypes | DynamicallyAccessedMemberTypes.NonPublicNestedTypes | DynamicallyAccessedMemberTypes.PublicProperties | DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(nonTerminalId))]
            [DebuggerNonUserCode]
            internal nonTerminalId(Int32 _tag) { this._tag = _tag; }

            /// <summary>
            /// Case 0. DebuggerNonUserCode lets the debugger step over these accessors, and
            /// DebuggerBrowsable Never keeps the property out of variable windows, so inspecting a
            /// value does not list every case.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static nonTerminalId NONTERM__startstart
            {
                // The index given to CompilationMapping marks this getter as union case 0 for
                // FSharp.Core. It must match the constant in IsNONTERM__startstart, or the case
                // found by reflection and the tag test would name different cases.
                [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
                [DebuggerNonUserCode]
                get
                {
                    // Hands back the instance kept in a static field rather than calling the
                    // constructor on each read.
                    return _unique_NONTERM__startstart;
                }
            }

            /// <summary>
            /// Tag test for case 0. The Is properties compare against distinct constants 0 to 24,
            /// so for any tag in that range exactly one of them is true.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Boolean IsNONTERM__startstart
            {
                [DebuggerNonUserCode]
                get
                {
                    // Example: a value built with tag 0 gives true here and false from
                    // IsNONTERM_CompilationUnit, which tests for 1.
                    return Tag == 0;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static nonTerminalId NONTERM_CompilationUnit
            {
                // Case index 1. Renumbering a case means changing both this attribute and the
                // constant in the matching Is property, since nothing ties the two together but
                // their literal values.
                [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_NONTERM_CompilationUnit;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Boolean IsNONTERM_CompilationUnit
            {
                [DebuggerNonUserCode]
                get
                {
                    // True only for tag 1. Tag 0 or tag 2 gives false even though those cases sit
                    // beside this one in the numbering.
                    return Tag == 1;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static nonTerminalId NONTERM_NamespaceDeclaration
            {
                // Case index 2. The indexes in this class rise by one per case in declaration
                // order, from 0 to 24, with no gaps or repeats.
                [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_NONTERM_NamespaceDeclaration;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Boolean IsNONTERM_NamespaceDeclaration
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 2;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static nonTerminalId NONTERM_UsingDirective
            {
                // Case index 3, paired with the check for Tag equal to 3 below. A value read from
                // this getter reports true only from IsNONTERM_UsingDirective.
                [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_NONTERM_UsingDirective;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Boolean IsNONTERM_UsingDirective
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 3;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static nonTerminalId NONTERM_UsingDirectives
            {
                // Case index 4. The name differs from case 3 only by a trailing letter, so the two
                // are told apart solely by their tags, 3 and 4.
                [CompilationMapping(SourceConstructFlags.UnionCase, 4)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_NONTERM_UsingDirectives;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Boolean IsNONTERM_UsingDirectives
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 4;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static nonTerminalId NONTERM_AlObjects
            {
                // Case index 5. Example: the instance returned here has tag 5, so
                // IsNONTERM_AlObjects is true and the other twenty-four Is properties are false.
                [CompilationMapping(SourceConstructFlags.UnionCase, 5)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_NONTERM_AlObjects;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Boolean IsNONTERM_AlObjects
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 5;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static nonTerminalId NONTERM_TableHeader
            {
                // Case index 6. Like every case getter in this class, it returns a field value and
                // never builds a new object.
                [CompilationMapping(SourceConstructFlags.UnionCase, 6)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_NONTERM_TableHeader;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Boolean IsNONTERM_TableHeader
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 6;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static nonTerminalId NONTERM_TableExtensionHeader
            {
                // Case index 7, the same number that the constructor example uses to select
                // IsNONTERM_TableExtensionHeader.
                [CompilationMapping(SourceConstructFlags.UnionCase, 7)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_NONTERM_TableExtensionHeader;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Boolean IsNONTERM_TableExtensionHeader
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 7;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static nonTerminalId NONTERM_CodeunitHeader
            {
                // Case index 8. Reordering the declarations has no effect on the numbering,
                // because each index is written out as a literal here and in the Is check.
                [CompilationMapping(SourceConstructFlags.UnionCase, 8)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_NONTERM_CodeunitHeader;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Boolean IsNONTERM_CodeunitHeader
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 8;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static nonTerminalId NONTERM_InterfaceHeader
            {
                // Case index 9, tested by the comparison Tag == 9 in the following property.
                [CompilationMapping(SourceConstructFlags.UnionCase, 9)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_NONTERM_InterfaceHeader;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Boolean IsNONTERM_InterfaceHeader
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 9;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static nonTerminalId NONTERM_ImplementsOpt
            {
                // Case index 10. Its Is property compares against 10, so a value with tag 9 or 11
                // reads false there.
                [CompilationMapping(SourceConstructFlags.UnionCase, 10)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_NONTERM_ImplementsOpt;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Boolean IsNONTERM_ImplementsOpt
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 10;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static nonTerminalId NONTERM_ExtendsInterfacesOpt
            {
                // Case index 11, paired with the Is check against 11. The two literals must stay
                // equal whenever either one is edited.
                [CompilationMapping(SourceConstructFlags.UnionCase, 11)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_NONTERM_ExtendsInterfacesOpt;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Boolean IsNONTERM_ExtendsInterfacesOpt
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 11;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static nonTerminalId NONTERM_PageHeader
            {
                // Case index 12. It is the first of three consecutive cases, 12 to 14, whose names
                // share a prefix, and only the tag separates them at run time.
                [CompilationMapping(SourceConstructFlags.UnionCase, 12)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_NONTERM_PageHeader;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Boolean IsNONTERM_PageHeader
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 12;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static nonTerminalId NONTERM_PageExtensionHeader
            {
                // Case index 13, between 12 and 14. Its Is property compares against 13.
                [CompilationMapping(SourceConstructFlags.UnionCase, 13)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_NONTERM_PageExtensionHeader;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Boolean IsNONTERM_PageExtensionHeader
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 13;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static nonTerminalId NONTERM_PageCustomizationHeader
            {
                // Case index 14, the last of the three shared-prefix cases. Its Is property
                // compares against 14.
                [CompilationMapping(SourceConstructFlags.UnionCase, 14)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_NONTERM_PageCustomizationHeader;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Boolean IsNONTERM_PageCustomizationHeader
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 14;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static nonTerminalId NONTERM_ReportHeader
            {
                // Case index 15, paired with the Is check against 15.
                [CompilationMapping(SourceConstructFlags.UnionCase, 15)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_NONTERM_ReportHeader;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Boolean IsNONTERM_ReportHeader
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 15;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static nonTerminalId NONTERM_ReportExtensionHeader
            {
                // Case index 16. Example: a value with tag 16 answers true only from
                // IsNONTERM_ReportExtensionHeader.
                [CompilationMapping(SourceConstructFlags.UnionCase, 16)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_NONTERM_ReportExtensionHeader;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Boolean IsNONTERM_ReportExtensionHeader
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 16;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static nonTerminalId NONTERM_QueryHeader
            {
                // Case index 17, tested against 17 in the next property.
                [CompilationMapping(SourceConstructFlags.UnionCase, 17)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_NONTERM_QueryHeader;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Boolean IsNONTERM_QueryHeader
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 17;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static nonTerminalId NONTERM_XmlPortHeader
            {
                // Case index 18. The getter returns the stored instance for this case, and its Is
                // property compares against 18.
                [CompilationMapping(SourceConstructFlags.UnionCase, 18)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_NONTERM_XmlPortHeader;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Boolean IsNONTERM_XmlPortHeader
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 18;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static nonTerminalId NONTERM_EnumHeader
            {
                // Case index 19, paired with the Is check against 19.
                [CompilationMapping(SourceConstructFlags.UnionCase, 19)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_NONTERM_EnumHeader;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Boolean IsNONTERM_EnumHeader
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 19;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static nonTerminalId NONTERM_EnumExtensionHeader
            {
                // Case index 20. Its Is property compares against 20, so tag 19 reads false there.
                [CompilationMapping(SourceConstructFlags.UnionCase, 20)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_NONTERM_EnumExtensionHeader;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Boolean IsNONTERM_EnumExtensionHeader
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 20;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static nonTerminalId NONTERM_ProfileHeader
            {
                // Case index 21, tested against 21 in the next property.
                [CompilationMapping(SourceConstructFlags.UnionCase, 21)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_NONTERM_ProfileHeader;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Boolean IsNONTERM_ProfileHeader
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 21;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static nonTerminalId NONTERM_ProfileExtensionHeader
            {
                // Case index 22, paired with the Is check against 22.
                [CompilationMapping(SourceConstructFlags.UnionCase, 22)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_NONTERM_ProfileExtensionHeader;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Boolean IsNONTERM_ProfileExtensionHeader
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 22;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static nonTerminalId NONTERM_PermissionSetHeader
            {
                // Case index 23. The next case, 24, has a name that differs only by an inserted
                // word, so the two are told apart solely by their tags.
                [CompilationMapping(SourceConstructFlags.UnionCase, 23)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_NONTERM_PermissionSetHeader;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Boolean IsNONTERM_PermissionSetHeader
            {
                [DebuggerNonUserCode]
                get
                {
                    return Tag == 23;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public static nonTerminalId NONTERM_PermissionSetExtensionHeader
            {
                // Case index 24, the highest shown. A value built by the constructor with any
                // larger tag matches none of the Is properties in this class.
                [CompilationMapping(SourceConstructFlags.UnionCase, 24)]
                [DebuggerNonUserCode]
                get
                {
                    return _unique_NONTERM_PermissionSetExtensionHeader;
                }
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public Boolean IsNONTERM_PermissionSetExtensionHeader
            {
                [DebuggerNonUserCode]
                get
                {
                    // Closes the numbering. Taken together, the twenty-five checks cover the tags
                    // 0 to 24 exactly once each.
                    return Tag == 24;
                }
            }
        }
    }
}
