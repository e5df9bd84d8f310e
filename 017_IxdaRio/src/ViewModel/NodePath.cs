using static Vallavan.Semantics.SemanticAnalysis.ScopeModule;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Linq;
using Vallavan.FileSystem;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Syntax;
using Vallavan.Workspace;
using System;
using static Vallavan.Semantics.SemanticAnalysis.GlobalCallTarget;
using static Vallavan.Syntax.ReferenceExtensions;

namespace IxdaRio.ViewModel
{
	/// <summary>
	/// Display model for a page control on a node path, with the optional sub object it refers to.
	/// </summary>
	[Serializable]
	public class PageControlStepViewModel : NodePathStepViewModel
	{
		internal PageControlStep step;

		public override string SyntaxName
		{
			get
			{
				OutlineNodeTypes type = step.Control.OutlineNodeType();
				// The two flags passed here are the same in every step of this file, so all steps
				// format their syntax name alike.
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
				// Map keeps None as None, so the type is null when the step has no sub object
				// reference.
				var reference = step.SubObjectReference.Map(x => x.Type).ToNullable();
				return reference;
			}
		}

		public string SubObjectName
		{
			get
			{
				var reference = step.SubObjectReference;
				// A None option is null, so a step without a sub object yields null here, as does
				// a reference without a name.
				if (reference is null) return null;
				var nameOpt = reference.Value.Reference.NameOpt();
				if (nameOpt.IsNone) return null;
				return nameOpt.Value;
			}
		}
	}

	[Serializable]
	public class PageControlAreaStepViewModel : NodePathStepViewModel
	{
		internal Identifier id;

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
				// Keeps the order of AdditionalIdentifiers; an empty list maps to an empty list.
				return ListModule.Map(FSharpFunc<Identifier, string>.FromConverter(id => id.Name), step.AdditionalIdentifiers);
			}
		}
	}

	/// <summary>
	/// Display model for a page action, with the optional object it runs.
	/// </summary>
	[Serializable]
	public class PageActionStepViewModel : NodePathStepViewModel
	{
		internal PageActionStep step;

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
				// Null when the step has no run object reference.
				var reference = step.RunObjectReference.Map(x => x.Type).ToNullable();
				return reference;
			}
		}

		public string RunObjectName
		{
			get
			{
				// Same rule as SubObjectName: null when there is no run object or it has no name.
				var reference = step.RunObjectReference;
				if (reference is null) return null;
				var nameOpt = reference.Value.Reference.NameOpt();
				if (nameOpt.IsNone) return null;
				return nameOpt.Value;
			}
		}
	}

	[Serializable]
	public class PageActionRefStepViewModel : NodePathStepViewModel
	{
		internal PageActionRefStep step;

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
				return step.ActionReference.Name;
			}
		}
	}

	[Serializable]
	public class PageActionAreaStepViewModel : NodePathStepViewModel
	{
		internal Identifier id;

		public override string SyntaxName
		{
			get
			{
				// Area, view, enum value, assembly, type and subscriber steps hold no syntax node,
				// so their outline type is fixed.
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

	[Serializable]
	public class PageActionChangeStepViewModel : NodePathStepViewModel
	{
		internal PageActionChangeStep step;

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
				return ListModule.Map(FSharpFunc<Identifier, string>.FromConverter(id => id.Name), step.AdditionalIdentifiers);
			}
		}
	}

	[Serializable]
	public class PageViewStepViewModel : NodePathStepViewModel
	{
		internal Identifier id;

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
	/// Display model for a change to a page view; besides the anchor and extra names it carries the
	/// link id.
	/// </summary>
	[Serializable]
	public class PageViewChangeStepViewModel : NodePathStepViewModel
	{
		internal PageViewChangeStep step;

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
				// Unlike the other change steps, this change's Name() can be absent, and
				// AnchorName is then null.
				if (name is null) return null;
				return name.Value.Name;
			}
		}

		public FSharpList<string> AdditionalNames
		{
			get
			{
				return ListModule.Map(FSharpFunc<Identifier, string>.FromConverter(id => id.Name), step.AdditionalIdentifiers);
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

	[Serializable]
	public class EnumValueStepViewModel : NodePathStepViewModel
	{
		internal Identifier id;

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

	[Serializable]
	public class DotNetAssemblyStepViewModel : NodePathStepViewModel
	{
		internal Identifier id;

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

	[Serializable]
	public class DotNetTypeStepViewModel : NodePathStepViewModel
	{
		internal DotNetTypeStep step;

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
			get { return step.Identifier.Name; }
		}

		public string Alias
		{
			get 
			{
				var aliasOpt = step.Alias;
				// A type with no alias gives null.
				if (aliasOpt is null) return null;
				return aliasOpt.Value.Name;
			}
		}
	}

	[Serializable]
	public class EventSubscriberStepViewModel : NodePathStepViewModel
	{
		internal Extensions.EventSubscriberReference step;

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
				// A subscriber with no field gives null.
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
				// An unnamed object reference gives null rather than an empty string.
				return ValueOption.DefaultValue<string>(null, refernce.NameOpt());
			}
		}
	}

	[Serializable]
	public partial class DataTypeStepViewModel : NodePathStepViewModel
	{
		internal Extensions.TypeId typeId;
		/// <summary>
		/// A value option, so unlike the F# options elsewhere in this file it is never null, and
		/// IsSome is the only test.
		/// </summary>
		internal FSharpValueOption<QualifiedObjectReference> instanceObjectTypeOpt;

		public bool HasInstanceObjectType
		{
			get
			{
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
					return instanceObjectType.Object.Reference.Name();
				}
				// Without an instance object type this returns an empty string, not null; check
				// HasInstanceObjectType to tell the two apart.
				return "";
			}
		}
	}

	[Serializable]
	public partial class NodePathViewModel {
		internal NodePathStepViewModel root;
		internal FSharpOption<CompilationUnitInfo> compilationUnit;
		public string CompilationUnitFilePath
		{
			get
			{
				// An F# None option is null in C#, so this null check is the None test.
				if (compilationUnit != null)
				{
					var compilationUnit = this.compilationUnit.Value;
					return compilationUnit.Filestamp.Path.Name;
				}
				return null;
			}
		}

		public static NodePathViewModel Create(IAppWorkspace workspace, SystemFunctionDefinition sfd, FSharpOption<Scope> scopeOpt)
		{
			// The data type step is the root; the method step is its only child, so the path reads
			// type then method.
			var dataTypeStepViewModel =
				new DataTypeStepViewModel(workspace, sfd.TypeId, scopeOpt.ValueOr(null).DataTypeObject());
			// Only a StaticMethod scope gives a static method step; Method and every other scope
			// give an instance method step. With no scope at all the step is static.
			var methodStepViewModel = scopeOpt
				.Map(scope => scope switch
				{
					Scope.Method _ => (NodePathStepViewModel)new InstanceMethodStepViewModel(workspace, sfd, scopeOpt),
					Scope.StaticMethod _ => new StaticMethodStepViewModel(workspace, sfd),
					_ => new InstanceMethodStepViewModel(workspace, sfd, scopeOpt)
				}).ValueOr(new StaticMethodStepViewModel(workspace, sfd));

			dataTypeStepViewModel.AddChild(methodStepViewModel);
			// The path is built with a null compilation unit, so CompilationUnitFilePath is null
			// for built-in functions.
			return new NodePathViewModel(workspace, dataTypeStepViewModel, null);
		}
	}
}
