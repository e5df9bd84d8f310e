/*
 * Wraps path steps, or bare identifiers, in serializable view models whose read-only properties
 * turn them into display strings each time they are read. Most step classes get SyntaxName by
 * pretty-printing an outline node type with the same two flags. The data type and method steps use
 * fixed labels instead. Optional parts such as targets, names and fields come through as null,
 * except that InstanceObjectTypeName gives an empty string. NodePathViewModel.Create builds a
 * two-level path: a data type root with one method step added beneath it, and it picks the
 * instance or static method step by whether a scope was supplied.
 */
using static Vallavan.Semantics.SemanticAnalysis.ScopeModule;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Linq;
using Vallavan.FileSystem;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Syntax;
using Vallavan.Workspace;
using System;
using static Vallavan.Syntax.ReferenceExtensions;

namespace IxdaRio.ViewModel
{
	/// <summary>
	/// Shows a page control step: the control's outline kind and name, plus the type and name of an
	/// optional target object.
	/// </summary>
	[Serializable]
	public class PageControlStepViewModel : NodePathStepViewModel
	{
		/// <summary>
		/// The wrapped step, held as given; each property below reads from it on demand, so nothing
		/// is cached.
		/// </summary>
		internal PageControlStep step;
		public PageControlStepViewModel(IAppWorkspace workspace, PageControlStep step)
		{
			this.step = step;
		}


		public override string SyntaxName
		{
			get
			{
				OutlineNodeTypes type = step.Control.OutlineNodeType();
				// The flag pair Some(true), Some(false) is the same in every ToPrettyString call
				// here, so all these steps format their kind alike.
				return type.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));
			}
		}

		public string Name
		{
			get
			{
				var name = step.Control.Name();
				return name.Name;
			}
		}

		public ObjectType? SubObjectType
		{
			get
			{
				// Target is an F# option, and its None is null in C#, so comparing with null is
				// the absence test; when a target is present only its ObjectType is kept, which
				// gives a nullable result.
				var reference = step.Target == null ? (ObjectType?)null : step.Target.Value.Type;
				return reference;
			}
		}

		public string SubObjectName
		{
			get
			{
				var reference = step.Target;
				// Two separate absences both give null: the step has no target at all, or it has a
				// target whose reference yields no name from TryGetName.
				if (reference is null) return null;
				var nameOpt = reference.Value.Reference.TryGetName();
				if (!nameOpt.IsSome) return null;
				return nameOpt.Value;
			}
		}
	}

	/// <summary>
	/// A page control area step is known only by its identifier, so its kind is the fixed
	/// PageControlArea value rather than one read from a syntax node.
	/// </summary>
	[Serializable]
	public class PageControlAreaStepViewModel : NodePathStepViewModel
	{
		internal Identifier id;

		public PageControlAreaStepViewModel(IAppWorkspace workspace, Identifier id)
		{
			this.id = id;
		}

		public override string SyntaxName
		{
			get
			{
				OutlineNodeTypes type = OutlineNodeTypes.PageControlArea;
				return type.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));
			}
		}

		public string Name
		{
			get
			{
				return id.Name;
			}
		}
	}

	[Serializable]
	public class PageControlChangeStepViewModel : NodePathStepViewModel
	{
		internal PageControlChangeStep step;
		public PageControlChangeStepViewModel(IAppWorkspace workspace, PageControlChangeStep step)
		{
			this.step = step;
		}


		public override string SyntaxName
		{
			get
			{
				OutlineNodeTypes type = step.Change.OutlineNodeType();
				return type.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));
			}
		}

		/// <summary>
		/// The anchor is the name of the change node itself; the names that follow it in the path
		/// come from Descendants.
		/// </summary>
		public string AnchorName
		{
			get
			{
				var name = step.Change.Name();
				return name.Name;
			}
		}

		public FSharpList<string> AdditionalNames
		{
			get
			{
				// Maps each descendant identifier to its name and keeps the list order, so
				// descendants a then b give the list "a", "b"; no descendants gives an empty list.
				return ListModule.Map(FSharpFunc<Identifier, string>.FromConverter(id => id.Name), step.Descendants);
			}
		}
	}

	/// <summary>
	/// Shows a page action step; it mirrors the control step, but the optional target is the object
	/// the action runs on.
	/// </summary>
	[Serializable]
	public class PageActionStepViewModel : NodePathStepViewModel
	{
		internal PageActionStep step;
		public PageActionStepViewModel(IAppWorkspace workspace, PageActionStep step)
		{
			this.step = step;
		}


		public override string SyntaxName
		{
			get
			{
				OutlineNodeTypes type = step.Action.OutlineNodeType();
				return type.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));
			}
		}

		public string Name
		{
			get
			{
				var name = step.Action.Name();
				return name.Name;
			}
		}

		public ObjectType? RunObjectType
		{
			get
			{
				var reference = step.Target == null ? (ObjectType?)null : step.Target.Value.Type;
				return reference;
			}
		}

		/// <summary>
		/// Gives null when there is no target or when the target's reference has no name; otherwise
		/// it gives that name.
		/// </summary>
		public string RunObjectName
		{
			get
			{
				var reference = step.Target;
				if (reference is null) return null;
				var nameOpt = reference.Value.Reference.TryGetName();
				if (!nameOpt.IsSome) return null;
				return nameOpt.Value;
			}
		}
	}

	/// <summary>
	/// Name comes from the action node, while ActionName comes from Target, which here is a plain
	/// identifier and not an option.
	/// </summary>
	[Serializable]
	public class PageActionRefStepViewModel : NodePathStepViewModel
	{
		internal PageActionRefStep step;
		public PageActionRefStepViewModel(IAppWorkspace workspace, PageActionRefStep step)
		{
			this.step = step;
		}


		public override string SyntaxName
		{
			get
			{
				OutlineNodeTypes type = step.Action.OutlineNodeType();
				return type.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));
			}
		}

		public string Name
		{
			get
			{
				var name = step.Action.Name();
				return name.Name;
			}
		}

		public string ActionName
		{
			get
			{
				return step.Target.Name;
			}
		}
	}

	/// <summary>
	/// A page action area step is known only by its identifier, with the fixed PageActionArea kind.
	/// </summary>
	[Serializable]
	public class PageActionAreaStepViewModel : NodePathStepViewModel
	{
		internal Identifier id;
		public PageActionAreaStepViewModel(IAppWorkspace workspace, Identifier id)
		{
			this.id = id;
		}


		public override string SyntaxName
		{
			get
			{
				OutlineNodeTypes type = OutlineNodeTypes.PageActionArea;
				return type.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));
			}
		}

		public string Name
		{
			get
			{
				return id.Name;
			}
		}
	}

	/// <summary>
	/// Shows a change to a page action; the anchor is the changed node's name and the descendants
	/// extend the path beneath it.
	/// </summary>
	[Serializable]
	public class PageActionChangeStepViewModel : NodePathStepViewModel
	{
		internal PageActionChangeStep step;
		public PageActionChangeStepViewModel(IAppWorkspace workspace, PageActionChangeStep step)
		{
			this.step = step;
		}


		public override string SyntaxName
		{
			get
			{
				OutlineNodeTypes type = step.Change.OutlineNodeType();
				return type.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));
			}
		}

		public string AnchorName
		{
			get
			{
				var name = step.Change.Name();
				return name.Name;
			}
		}

		public FSharpList<string> AdditionalNames
		{
			get
			{
				return ListModule.Map(FSharpFunc<Identifier, string>.FromConverter(id => id.Name), step.Descendants);
			}
		}
	}

	/// <summary>
	/// A page view step has a fixed PageView kind and a name taken straight from its identifier.
	/// </summary>
	[Serializable]
	public class PageViewStepViewModel : NodePathStepViewModel
	{
		internal Identifier id;
		public PageViewStepViewModel(IAppWorkspace workspace, Identifier id)
		{
			this.id = id;
		}


		public override string SyntaxName
		{
			get
			{
				OutlineNodeTypes type = OutlineNodeTypes.PageView;
				return type.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));
			}
		}

		public string Name
		{
			get
			{
				return id.Name;
			}
		}
	}

	/// <summary>
	/// Shows a change to a page view; besides the anchor and descendants, it exposes the identifier
	/// held in LinkId.
	/// </summary>
	[Serializable]
	public class PageViewChangeStepViewModel : NodePathStepViewModel
	{
		internal PageViewChangeStep step;
		public PageViewChangeStepViewModel(IAppWorkspace workspace, PageViewChangeStep step)
		{
			this.step = step;
		}


		public override string SyntaxName
		{
			get
			{
				OutlineNodeTypes type = step.Change.OutlineNodeType();
				return type.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));
			}
		}

		public string AnchorName
		{
			get
			{
				var name = step.Change.Name();
				// Unlike the control and action change steps, Name() on this kind of change is
				// optional, so a nameless change gives null here.
				if (name is null) return null;
				return name.Value.Name;
			}
		}

		public FSharpList<string> AdditionalNames
		{
			get
			{
				return ListModule.Map(FSharpFunc<Identifier, string>.FromConverter(id => id.Name), step.Descendants);
			}
		}

		public string LinkId
		{
			get
			{
				return step.LinkId.Name;
			}
		}
	}

	/// <summary>
	/// An enum value step has the fixed EnumValue kind and a name taken from its identifier.
	/// </summary>
	[Serializable]
	public class EnumValueStepViewModel : NodePathStepViewModel
	{
		internal Identifier id;
		public EnumValueStepViewModel(IAppWorkspace workspace, Identifier id)
		{
			this.id = id;
		}


		public override string SyntaxName
		{
			get
			{
				OutlineNodeTypes type = OutlineNodeTypes.EnumValue;
				return type.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));
			}
		}

		public string Name
		{
			get
			{
				return id.Name;
			}
		}
	}

	/// <summary>
	/// A .NET assembly step has the fixed DotNetAssembly kind and a name taken from its identifier.
	/// </summary>
	[Serializable]
	public class DotNetAssemblyStepViewModel : NodePathStepViewModel
	{
		internal Identifier id;
		public DotNetAssemblyStepViewModel(IAppWorkspace workspace, Identifier id)
		{
			this.id = id;
		}


		public override string SyntaxName
		{
			get
			{
				OutlineNodeTypes type = OutlineNodeTypes.DotNetAssembly;
				return type.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));
			}
		}

		public string Name
		{
			get { return id.Name; }
		}
	}

	/// <summary>
	/// A .NET type step exposes the type's name and, when one is set, the alias it is known by.
	/// </summary>
	[Serializable]
	public class DotNetTypeStepViewModel : NodePathStepViewModel
	{
		internal DotNetTypeStep step;
		public DotNetTypeStepViewModel(IAppWorkspace workspace, DotNetTypeStep step)
		{
			this.step = step;
		}


		public override string SyntaxName
		{
			get
			{
				OutlineNodeTypes type = OutlineNodeTypes.DotNetType;
				return type.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));
			}
		}

		public string Name
		{
			get { return step.dotnetType.Name; }
		}

		public string Alias
		{
			get 
			{
				// A type with no alias has an empty alias identifier and gives null.
				var alias = step.Alias;
				return string.IsNullOrEmpty(alias.Name) ? null : alias.Name;
			}
		}
	}

	/// <summary>
	/// An event subscriber step exposes the object it subscribes to and, when present, a field
	/// name.
	/// </summary>
	[Serializable]
	public class EventSubscriberStepViewModel : NodePathStepViewModel
	{
		internal EventSubscriberReference step;
		public EventSubscriberStepViewModel(IAppWorkspace workspace, EventSubscriberReference step)
		{
			this.step = step;
		}


		public override string SyntaxName
		{
			get
			{
				OutlineNodeTypes type = OutlineNodeTypes.EventSubscriber;
				return type.ToPrettyString(FSharpOption<bool>.Some(true), FSharpOption<bool>.Some(false));
			}
		}

		public string FieldName
		{
			get
			{
				var fieldOpt = step.Field;
				// Field is optional; a subscriber without a field gives null.
				if (fieldOpt is null) return null;
				return fieldOpt.Value.Name;
			}
		}

		public ObjectType ObjectType
		{
			get
			{
				return step.ObjectReference.Type;
			}
		}

		public string ObjectName
		{
			get
			{
				var refernce = step.ObjectReference.Reference;
				// DefaultValue returns the name found by TryGetName, or null when the reference
				// has no name.
				return ValueOption.DefaultValue<string>(null, refernce.TryGetName());
			}
		}
	}

	[Serializable]
	public partial class DataTypeStepViewModel : NodePathStepViewModel
	{
		/// <summary>
		/// The type that the data type step stands for.
		/// </summary>
		internal Vallavan.Syntax.TypeId typeId;
		/// <summary>
		/// The object whose type supplies the instance; it is ValueNone when the path was built
		/// without a scope.
		/// </summary>
		internal FSharpValueOption<QualifiedObjectReference> instanceObjectTypeOpt;

		public DataTypeStepViewModel(IAppWorkspace workspace, Vallavan.Syntax.TypeId typeId, FSharpValueOption<QualifiedObjectReference> instanceObjectTypeOpt)
		{
			this.typeId = typeId;
			this.instanceObjectTypeOpt = instanceObjectTypeOpt;
		}

		public override string SyntaxName => "Data Type";

		public bool HasInstanceObjectType
		{
			get
			{
				// Lets a view test for an instance object without comparing InstanceObjectTypeName
				// to the empty string.
				return instanceObjectTypeOpt.IsSome;
			}
		}

		public string InstanceObjectTypeName
		{
			get
			{
				var instanceObjectTypeOpt = this.instanceObjectTypeOpt;
				if (instanceObjectTypeOpt.IsSome)
				{
					var instanceObjectType = instanceObjectTypeOpt.Value;
					return instanceObjectType.Object.Reference.ObjectName();
				}
				// With no instance object this gives an empty string, not the null the other
				// optional names in this file give.
				return "";
			}
		}
	}

	[Serializable]
	public partial class NodePathViewModel {
		/// <summary>
		/// The workspace and the compilation unit are stored for the whole path, and the root step
		/// is the top of the tree.
		/// </summary>
		internal IAppWorkspace workspace;
		internal NodePathStepViewModel root;
		internal FSharpOption<CompilationUnitInfo> compilationUnit;

		public NodePathViewModel(IAppWorkspace workspace, NodePathStepViewModel root, FSharpOption<CompilationUnitInfo> compilationUnit)
		{
			this.workspace = workspace;
			this.root = root;
			this.compilationUnit = compilationUnit;
		}

		public NodePathStepViewModel Root => root;
		public string CompilationUnitFilePath
		{
			get
			{
				// The compilation unit is an F# option, so null means None; Create passes null,
				// and so a path built there has no file path.
				if (compilationUnit != null)
				{
					// This local shadows the field of the same name, so this line unwraps the
					// option into a plain CompilationUnitInfo.
					var compilationUnit = this.compilationUnit.Value;
					return compilationUnit.Filestamp.Path.Name;
				}
				return null;
			}
		}

		public static NodePathViewModel Create(IAppWorkspace workspace, SystemFunctionDefinition sfd, FSharpOption<Scope> scopeOpt)
		{
			// Unwraps the optional scope into a plain Scope reference, or null, which both
			// branches below test.
			var scope = scopeOpt == null ? null : scopeOpt.Value;
			var dataTypeStepViewModel =
				new DataTypeStepViewModel(workspace, sfd.TypeId, scope == null ? FSharpValueOption<QualifiedObjectReference>.ValueNone : DefForSource(scope));
			// A call with a scope is made on a value of the type, so it is an instance method; with
			// no scope at all the step is static.
			NodePathStepViewModel methodStepViewModel = scope != null
				? new InstanceMethodStepViewModel(workspace, sfd, scopeOpt)
				: new StaticMethodStepViewModel(workspace, sfd);

			// Adds the method step beneath the data type root, which makes the path type, then
			// method.
			dataTypeStepViewModel.AddChild(methodStepViewModel);
			return new NodePathViewModel(workspace, dataTypeStepViewModel, null);
		}
	}

	/// <summary>
	/// A built-in function called on its type (no value).
	/// </summary>
	[Serializable]
	public class StaticMethodStepViewModel : NodePathStepViewModel
	{
		/// <summary>
		/// The workspace and the function definition are kept as given; Name and Parameters read
		/// from the function on each access.
		/// </summary>
		internal IAppWorkspace workspace;
		internal SystemFunctionDefinition function;

		public StaticMethodStepViewModel(IAppWorkspace workspace, SystemFunctionDefinition function)
		{
			this.workspace = workspace;
			this.function = function;
		}

		public override string SyntaxName => "Static Method";

		public string Name => function.Name;

		/// <summary>
		/// Passes on the parameter text of the function exactly as the definition holds it.
		/// </summary>
		public string Parameters => function.Parameters;
	}

	/// <summary>
	/// A built-in function called on a value of its type, with the scope of that value.
	/// </summary>
	[Serializable]
	public class InstanceMethodStepViewModel : NodePathStepViewModel
	{
		internal IAppWorkspace workspace;
		internal SystemFunctionDefinition function;
		/// <summary>
		/// The scope that Create passed in is kept with the step; Create only chooses this class
		/// when that scope is present.
		/// </summary>
		internal FSharpOption<Scope> scopeOpt;

		public InstanceMethodStepViewModel(IAppWorkspace workspace, SystemFunctionDefinition function, FSharpOption<Scope> scopeOpt)
		{
			this.workspace = workspace;
			this.function = function;
			this.scopeOpt = scopeOpt;
		}

		public override string SyntaxName => "Method";

		public string Name => function.Name;

		/// <summary>
		/// Passes on the function's parameter text exactly as the static method step does.
		/// </summary>
		public string Parameters => function.Parameters;
	}
}
