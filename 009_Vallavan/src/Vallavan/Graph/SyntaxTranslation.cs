/*
 * Models a path as a list of Step values, where each step is a TableField or a Property carrying
 * an Identifier, and finds the first Property step in such a path. Two shared closure objects take
 * a syntax Property or Field together with a path and put a matching step on the front of that
 * path, or return the path as is. Because steps are consed onto the head, the step added last
 * comes first in the list. The two context-builder properties expose builders from FolderContexts
 * that are typed over these step lists.
 */
namespace Vallavan.Graph;

using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Vallavan.Syntax;
using Support;

[RequireQualifiedAccess]
public static partial class SyntaxTranslation
{
	/// <summary>
	/// The identifier of the first Property step of the path, if it has one.
	/// </summary>
	public static FSharpValueOption<Identifier> TryFindProperty(FSharpList<Step> path)
	{
		// Walks from the head, so the earliest Property step wins and TableField steps are
		// skipped; an empty path yields ValueNone.
		foreach (var step in path)
		{
			if (step is Step.Property property)
				return FSharpValueOption<Identifier>.NewValueSome(property.Item);
		}
		return FSharpValueOption<Identifier>.ValueNone;
	}

	/// <summary>
	///  Find the property in a path.
	/// </summary>
	public static Identifier FindProperty(FSharpList<Step> path)
	{
		var property = TryFindProperty(path);
		// A path with no Property step, including an empty one, ends in a plain Exception rather
		// than a default identifier.
		if (!property.IsSome)
		{
			throw new Exception("Could not find property in path");
		}
		return property.Item;
	}

	/// <summary>
	/// The internal constructor limits subclasses to this assembly; TableField and Property are the
	/// two cases defined here, each holding one Identifier.
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
	[CompilationMapping(SourceConstructFlags.SumType)]
	public abstract class Step
	{
		internal Step()
		{
		}

		[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
		public static Step NewTableField(Identifier item) => new TableField(item);
		
		public bool IsTableField => this is TableField;
		
		[CompilationMapping(SourceConstructFlags.UnionCase, 1)]
		public static Step NewProperty(Identifier item) => new Property(item);
		
		public bool IsProperty => this is Property;
		
		/// <summary>
		/// The tag is derived by a type test, so any Step that is not a Property reports 0, the
		/// TableField tag.
		/// </summary>
		public int Tag => this is Property ? 1 : 0;

		[System.Diagnostics.DebuggerTypeProxy(typeof(TableFieldDebugView))]
		[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class TableField : Step
		{
			internal readonly Identifier item;

			internal TableField(Identifier item)
			{
				this.item = item;
			}

			[CompilationMapping(SourceConstructFlags.Field, 0, 0)]
			public Identifier Item => item;
		}

		[System.Diagnostics.DebuggerTypeProxy(typeof(PropertyDebugView))]
		[System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class Property : Step
		{
			internal readonly Identifier item;

			internal Property(Identifier item)
			{
				this.item = item;
			}

			[CompilationMapping(SourceConstructFlags.Field, 1, 0)]
			public Identifier Item => item;
		}
		
		[System.Runtime.CompilerServices.SpecialName]
		internal object __DebugDisplay()
		{
			// The debugger display uses the %+0.8A format, while ToString below uses %+A.
			return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(
			    new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Step, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A"))
			        .Invoke(this);
		}

		public override string ToString()
		{
			return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString(
			    new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Step, string>, Microsoft.FSharp.Core.Unit, string, string, Step>("%+A"))
			        .Invoke(this);
		}

		/// <summary>
		/// These debugger proxies show only Item, reading the case's internal field directly.
		/// </summary>
		internal class TableFieldDebugView
		{
			internal TableField _obj;

			public TableFieldDebugView(TableField obj)
			{
				_obj = obj;
			}

			public Identifier Item => _obj.item;
		}

		internal class PropertyDebugView
		{
			internal Property _obj;

			public PropertyDebugView(Property obj)
			{
				_obj = obj;
			}

			public Identifier Item => _obj.item;
		}
	}

	/// <summary>
	/// A stateless two-argument closure shared through Instance; it never changes the list it
	/// receives and returns either that list or a new cons cell on top of it.
	/// </summary>
	internal sealed class PropertyStepPrepender
	    : OptimizedClosures.FSharpFunc<Vallavan.Syntax.Property, FSharpList<Step>, FSharpList<Step>>
	{
		internal static readonly PropertyStepPrepender Instance = new PropertyStepPrepender();

		internal PropertyStepPrepender()
		{
		}

		public override FSharpList<Step> Invoke(Vallavan.Syntax.Property p, FSharpList<Step> path)
		{
			// Property tags 0, 1 and 24 add no step. Any other tag puts a Property step on the
			// front, so [TableField x] with tag 5 becomes [Property id; TableField x].
			return p.Tag switch
			{
				0 or 1 or 24 => path,
				_ => Microsoft.FSharp.Collections.FSharpList<Step>.Cons(Step.NewProperty(p.GetIdentifier()), path)
			};
		}
	}

	/// <summary>
	/// Works like PropertyStepPrepender but for fields, with one shared Instance.
	/// </summary>
	internal sealed class FieldStepPrepender
	    : OptimizedClosures.FSharpFunc<Vallavan.Syntax.Field, FSharpList<Step>, FSharpList<Step>>
	{
		internal static readonly FieldStepPrepender Instance = new FieldStepPrepender();

		internal FieldStepPrepender()
		{
		}

		public override FSharpList<Step> Invoke(Vallavan.Syntax.Field f, FSharpList<Step> path)
		{
			// Only the Field._Field case adds a TableField step, taking the identifier from
			// Item1.Item3; other field shapes leave the path as is.
			return f is Vallavan.Syntax.Field._Field a
			    ? Microsoft.FSharp.Collections.FSharpList<Step>.Cons(Step.NewTableField(a.Item.Item1.Item3), path)
			    : path;
		}
	}

	/// <summary>
	/// The public builder folds step lists, while DefaultContextBuilder below returns the identity
	/// builder.
	/// </summary>
	public static Vallavan.Folder.ContextBuilder.SyntaxFolder<FSharpList<Step>> ContextBuilder => FolderContexts.FoldingBuilder;

	internal static Vallavan.Folder.ContextBuilder.SyntaxFolder<FSharpList<Step>> DefaultContextBuilder => FolderContexts.IdentityBuilder;
    
	/// <summary>
	/// Gives the TableField identifier or ValueNone; TryGetPropertyItem below does the same for
	/// Property steps.
	/// </summary>
	internal static FSharpValueOption<Identifier> TryGetTableFieldItem(Step step)
	{
		return (step is Step.TableField tableField
		        ? FSharpValueOption<Identifier>.NewValueSome(tableField.item)
		        : FSharpValueOption<Identifier>.ValueNone)!;
	}

	internal static FSharpValueOption<Identifier> TryGetPropertyItem(Step step)
	{
		return (step is Step.Property property
		    ? FSharpValueOption<Identifier>.NewValueSome(property.item)
		        : FSharpValueOption<Identifier>.ValueNone)!;
	}
}
