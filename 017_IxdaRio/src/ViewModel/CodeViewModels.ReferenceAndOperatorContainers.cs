/*
 * Defines thirteen nested subclasses of Container, each an immutable holder for the values of one
 * kind of code element, and every one of them carries a source Position as its first value. The
 * first five add an Identifier with one or two DeclarationReference values, an optional
 * QualifiedObjectReference, or an ObjectReference, while the last eight hold only the Position.
 * Each constructor passes a fixed number from 2 to 14 to the Container base constructor, and the
 * same number is the case number in the CompilationMapping attribute on each of that class's
 * properties. Constructors are internal, so instances are created only inside this assembly. Once
 * built, the readonly fields never change and are read through the ItemN or Item properties.
 */
namespace IxdaRio.ViewModel
{
	using System;
	using Microsoft.FSharp.Core;
	using IxdaRio.ViewModel;
	using Vallavan.Semantics;
	using Vallavan.Syntax;
	using Vallavan.Workspace;
	
	public static partial class CodeViewModels
	{
		public abstract partial class Container
		{
			public partial class SetCurrentKeyContainer: Container
			{
				/// <summary>
				/// The four fields hold the values in constructor order and are hidden from
				/// debugger variable windows, so a debugger shows them only through Item1 to Item4.
				/// item3 and item4 share a type, so a call site that swaps them still compiles.
				/// </summary>
				[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
				internal readonly Position item1;
				[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
				internal readonly Identifier item2;
				[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
				internal readonly SemanticAnalysis.DeclarationReference item3;
				[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
				internal readonly SemanticAnalysis.DeclarationReference item4;

				/// <summary>
				/// Passes 2 to the base constructor, matching the case number 2 in every
				/// CompilationMapping attribute below; if one changes, keep the other in step.
				/// DynamicDependency keeps Container's public and non-public fields and properties
				/// when the assembly is trimmed.
				/// </summary>
				[System.Diagnostics.DebuggerNonUserCode]
				[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,typeof(Container))]
				internal SetCurrentKeyContainer(Position item1, Identifier item2, SemanticAnalysis.DeclarationReference item3, SemanticAnalysis.DeclarationReference item4)
				: base(2)
				{
					// Arguments are stored as given, with no null or range check, so a null
					// Identifier or DeclarationReference reaches whoever reads the matching
					// property.
					this.item1 = item1;
					this.item2 = item2;
					this.item3 = item3;
					this.item4 = item4;
				}
				
				/// <summary>
				/// The attribute's second number is the zero-based position of the value within its
				/// case, running 0 to 3 here in the same order as the constructor parameters.
				/// </summary>
				[System.Diagnostics.DebuggerNonUserCode]
				[CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field,2,0)]
				public Position Item1
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return item1;
					}
				}
				
				[System.Diagnostics.DebuggerNonUserCode]
				[CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field,2,1)]
				public Identifier Item2
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return item2;
					}
				}
				
				/// <summary>
				/// Item3 and Item4 both return a DeclarationReference, so only their position tells
				/// them apart.
				/// </summary>
				[System.Diagnostics.DebuggerNonUserCode]
				[CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field,2,2)]
				public SemanticAnalysis.DeclarationReference Item3
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return item3;
					}
				}
				
				[System.Diagnostics.DebuggerNonUserCode]
				[CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field,2,3)]
				public SemanticAnalysis.DeclarationReference Item4
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return item4;
					}
				}
			}
			
			/// <summary>
			/// Case 3 holds a Position, an Identifier, a DeclarationReference and an optional
			/// QualifiedObjectReference. This class and every container after it are marked
			/// Serializable, so their field types have to stay serializable.
			/// </summary>
			[Serializable]
			public class TransferFieldsContainer: Container
			{
				internal readonly Position item1;
				
				internal readonly Identifier item2;
				
				internal readonly SemanticAnalysis.DeclarationReference item3;
				
				/// <summary>
				/// FSharpOption represents None as null, so a container with no qualified reference
				/// holds null here. Test it with a null check or FSharpOption&lt;T&gt;.get_IsSome
				/// before reading Value.
				/// </summary>
				internal readonly FSharpOption<QualifiedObjectReference> item4;
				
				/// <summary>
				/// Passes 3 to the base constructor, the same case number used by the mapping
				/// attributes on Item1 to Item4.
				/// </summary>
				[System.Diagnostics.DebuggerNonUserCode]
				[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,typeof(Container))]
				internal TransferFieldsContainer(Position item1, Identifier item2, SemanticAnalysis.DeclarationReference item3, FSharpOption<QualifiedObjectReference> item4)
				: base(3)
				{
					// Stored in parameter order, which the mapping positions 0 to 3 on the
					// properties also follow.
					this.item1 = item1;
					this.item2 = item2;
					this.item3 = item3;
					this.item4 = item4;
				}
				
				[System.Diagnostics.DebuggerNonUserCode]
				[CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field,3,0)]
				public Position Item1
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return item1;
					}
				}
				
				[System.Diagnostics.DebuggerNonUserCode]
				[CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field,3,1)]
				public Identifier Item2
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return item2;
					}
				}
				
				[System.Diagnostics.DebuggerNonUserCode]
				[CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field,3,2)]
				public SemanticAnalysis.DeclarationReference Item3
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return item3;
					}
				}
				
				/// <summary>
				/// Returns the option unchanged, so a null result is the None case rather than an
				/// unset field.
				/// </summary>
				[System.Diagnostics.DebuggerNonUserCode]
				[CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field,3,3)]
				public FSharpOption<QualifiedObjectReference> Item4
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return item4;
					}
				}
			}
			
			/// <summary>
			/// Case 4 carries three values, so unlike cases 2, 3 and 5 it has no Item4, and its
			/// mapping positions run 0 to 2.
			/// </summary>
			[Serializable]
			public class ClearRecordContainer: Container
			{
				internal readonly Position item1;
				
				internal readonly Identifier item2;
				
				internal readonly SemanticAnalysis.DeclarationReference item3;
				
				/// <summary>
				/// Passes 4 to the base constructor, and the attributes below repeat 4 as the case
				/// number.
				/// </summary>
				[System.Diagnostics.DebuggerNonUserCode]
				[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,typeof(Container))]
				internal ClearRecordContainer(Position item1, Identifier item2, SemanticAnalysis.DeclarationReference item3)
				: base(4)
				{
					// Stored without checks, in the same order as cases 2 and 3 use for their
					// first three values.
					this.item1 = item1;
					this.item2 = item2;
					this.item3 = item3;
				}
				
				[System.Diagnostics.DebuggerNonUserCode]
				[CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field,4,0)]
				public Position Item1
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return item1;
					}
				}
				
				[System.Diagnostics.DebuggerNonUserCode]
				[CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field,4,1)]
				public Identifier Item2
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return item2;
					}
				}
				
				[System.Diagnostics.DebuggerNonUserCode]
				[CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field,4,2)]
				public SemanticAnalysis.DeclarationReference Item3
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return item3;
					}
				}
			}
			
			/// <summary>
			/// Case 5 has the same four field types in the same order as case 2. Only the class and
			/// the number passed to the base tell them apart, so code that branches on either one
			/// keeps them separate.
			/// </summary>
			[Serializable]
			public class TableTriggerContainer: Container
			{
				internal readonly Position item1;
				
				internal readonly Identifier item2;
				
				internal readonly SemanticAnalysis.DeclarationReference item3;
				
				internal readonly SemanticAnalysis.DeclarationReference item4;
				
				/// <summary>
				/// Passes 5 to the base constructor, matching the case number in the attributes
				/// below.
				/// </summary>
				[System.Diagnostics.DebuggerNonUserCode]
				[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,typeof(Container))]
				internal TableTriggerContainer(Position item1, Identifier item2, SemanticAnalysis.DeclarationReference item3, SemanticAnalysis.DeclarationReference item4)
				: base(5)
				{
					this.item1 = item1;
					this.item2 = item2;
					this.item3 = item3;
					this.item4 = item4;
				}
				
				[System.Diagnostics.DebuggerNonUserCode]
				[CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field,5,0)]
				public Position Item1
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return item1;
					}
				}
				
				[System.Diagnostics.DebuggerNonUserCode]
				[CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field,5,1)]
				public Identifier Item2
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return item2;
					}
				}
				
				[System.Diagnostics.DebuggerNonUserCode]
				[CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field,5,2)]
				public SemanticAnalysis.DeclarationReference Item3
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return item3;
					}
				}
				
				/// <summary>
				/// Position 3 is the last value of this case, after Position, Identifier and the
				/// first DeclarationReference.
				/// </summary>
				[System.Diagnostics.DebuggerNonUserCode]
				[CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field,5,3)]
				public SemanticAnalysis.DeclarationReference Item4
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return item4;
					}
				}
			}
			
			/// <summary>
			/// Case 6 pairs a Position with an ObjectReference in place of an Identifier and
			/// DeclarationReference values.
			/// </summary>
			[Serializable]
			public class ObjectReferenceContainer: Container
			{
				internal readonly Position item1;
				
				internal readonly ObjectReference item2;
				
				/// <summary>
				/// Passes 6 to the base constructor. Item2 is mapped at position 1, right after the
				/// Position.
				/// </summary>
				[System.Diagnostics.DebuggerNonUserCode]
				[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,typeof(Container))]
				internal ObjectReferenceContainer(Position item1, ObjectReference item2)
				: base(6)
				{
					this.item1 = item1;
					this.item2 = item2;
				}
				
				[System.Diagnostics.DebuggerNonUserCode]
				[CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field,6,0)]
				public Position Item1
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return item1;
					}
				}
				
				[System.Diagnostics.DebuggerNonUserCode]
				[CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field,6,1)]
				public ObjectReference Item2
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return item2;
					}
				}
			}
			
			/// <summary>
			/// Cases 7 to 14 each hold only a Position, in a field named item and a property named
			/// Item rather than item1 and Item1. Their single property is mapped at position 0.
			/// </summary>
			[Serializable]
			public class AssignOperatorContainer: Container
			{
				internal readonly Position item;
				
				/// <summary>
				/// Passes 7 to the base constructor, the case number in the attribute on Item.
				/// </summary>
				[System.Diagnostics.DebuggerNonUserCode]
				[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,typeof(Container))]
				internal AssignOperatorContainer(Position item)
				: base(7)
				{
					this.item = item;
				}
				
				[System.Diagnostics.DebuggerNonUserCode]
				[CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field,7,0)]
				public Position Item
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return item;
					}
				}
			}
			
			/// <summary>
			/// Case 8 has the same shape as case 7. Only the class and the number 8, passed to the
			/// base and used in the attribute, differ.
			/// </summary>
			[Serializable]
			public class DotOperatorContainer: Container
			{
				internal readonly Position item;
				
				/// <summary>
				/// As with the other constructors, the Position is stored as given and
				/// DynamicDependency keeps Container's members when trimming.
				/// </summary>
				[System.Diagnostics.DebuggerNonUserCode]
				[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,typeof(Container))]
				internal DotOperatorContainer(Position item)
				: base(8)
				{
					this.item = item;
				}
				
				[System.Diagnostics.DebuggerNonUserCode]
				[CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field,8,0)]
				public Position Item
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return item;
					}
				}
			}
			
			/// <summary>
			/// Case 9 holds only a Position. Its base number and mapping case number are both 9.
			/// </summary>
			[Serializable]
			public class SymbolOperatorContainer: Container
			{
				internal readonly Position item;
				
				/// <summary>
				/// Passes 9 to the base constructor. Creating this class with a different number
				/// there would break the match with its attribute.
				/// </summary>
				[System.Diagnostics.DebuggerNonUserCode]
				[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,typeof(Container))]
				internal SymbolOperatorContainer(Position item)
				: base(9)
				{
					this.item = item;
				}
				
				[System.Diagnostics.DebuggerNonUserCode]
				[CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field,9,0)]
				public Position Item
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return item;
					}
				}
			}
			
			/// <summary>
			/// Case 10 has the single-Position shape, with 10 as both the base number and the case
			/// number.
			/// </summary>
			[Serializable]
			public class TextOperatorContainer: Container
			{
				internal readonly Position item;
				
				/// <summary>
				/// Passes 10 to the base constructor, matching the attribute on Item below.
				/// </summary>
				[System.Diagnostics.DebuggerNonUserCode]
				[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,typeof(Container))]
				internal TextOperatorContainer(Position item)
				: base(10)
				{
					this.item = item;
				}
				
				[System.Diagnostics.DebuggerNonUserCode]
				[CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field,10,0)]
				public Position Item
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return item;
					}
				}
			}
			
			/// <summary>
			/// Case 11 holds one Position. Like every single-value case here, its property is
			/// mapped at position 0.
			/// </summary>
			[Serializable]
			public class SemicolonContainer: Container
			{
				internal readonly Position item;
				
				/// <summary>
				/// Passes 11 to the base constructor, the case number repeated in the Item
				/// attribute.
				/// </summary>
				[System.Diagnostics.DebuggerNonUserCode]
				[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,typeof(Container))]
				internal SemicolonContainer(Position item)
				: base(11)
				{
					this.item = item;
				}
				
				[System.Diagnostics.DebuggerNonUserCode]
				[CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field,11,0)]
				public Position Item
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return item;
					}
				}
			}
			
			/// <summary>
			/// Case 12 holds one Position, with 12 passed to the base constructor and used as the
			/// case number.
			/// </summary>
			[Serializable]
			public class ColonContainer: Container
			{
				internal readonly Position item;
				
				/// <summary>
				/// Stores the Position unchecked, so the caller has to supply one that is already
				/// meaningful.
				/// </summary>
				[System.Diagnostics.DebuggerNonUserCode]
				[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,typeof(Container))]
				internal ColonContainer(Position item)
				: base(12)
				{
					this.item = item;
				}
				
				[System.Diagnostics.DebuggerNonUserCode]
				[CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field,12,0)]
				public Position Item
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return item;
					}
				}
			}
			
			/// <summary>
			/// Case 13 holds one Position, with 13 as both base number and case number.
			/// </summary>
			[Serializable]
			public class CommaContainer: Container
			{
				internal readonly Position item;
				
				/// <summary>
				/// Passes 13 to the base constructor and keeps Container's fields and properties
				/// for trimming through DynamicDependency.
				/// </summary>
				[System.Diagnostics.DebuggerNonUserCode]
				[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,typeof(Container))]
				internal CommaContainer(Position item)
				: base(13)
				{
					this.item = item;
				}
				
				[System.Diagnostics.DebuggerNonUserCode]
				[CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field,13,0)]
				public Position Item
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return item;
					}
				}
			}
			
			/// <summary>
			/// Case 14 is the highest number passed to the base constructor among these classes.
			/// Another single-Position case would follow this shape, using its own number in both
			/// the constructor and the attribute.
			/// </summary>
			[Serializable]
			public class BracketContainer: Container
			{
				internal readonly Position item;
				
				/// <summary>
				/// Passes 14 to the base constructor, matching the attribute on Item.
				/// </summary>
				[System.Diagnostics.DebuggerNonUserCode]
				[System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties,typeof(Container))]
				internal BracketContainer(Position item)
				: base(14)
				{
					this.item = item;
				}
				
				/// <summary>
				/// Position 0 is the only value in this case, so Item returns everything this
				/// container holds.
				/// </summary>
				[System.Diagnostics.DebuggerNonUserCode]
				[CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field,14,0)]
				public Position Item
				{
					[System.Diagnostics.DebuggerNonUserCode]
					get
					{
						return item;
					}
				}
			}
		}
	}
}
