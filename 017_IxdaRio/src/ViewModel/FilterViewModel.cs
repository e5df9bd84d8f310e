/*
 * Tree node view models: one wraps a CalcFilter, labels it by value kind and builds field and
 * value UI lazily; the other exposes an object's type name, number, permissions and their
 * description.
 */
using IxdaRio.Mvvm.ViewModels.Tree;
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System.Windows;
using System.Windows.Controls;

using Vallavan.Syntax;
using Vallavan.Syntax.Extensions;

namespace IxdaRio.ViewModel {
	[Serializable]
	public class CalcFilterViewModel : TreeNodeViewModel {
		internal CalcFilter filter;
		internal bool cached;
		internal Lazy<UIElement> fieldUI;
		internal Lazy<UIElement> valueUI;

		/// <summary>
		/// Clears child nodes and sets cached, so later Snapshot calls do nothing.
		/// </summary>
		internal void Update() {
			ClearChildren();
			cached = true;
		}

		public void Snapshot() {
			// Only the first call rebuilds; once cached is set, Snapshot returns at once.
			if (cached) return;
			Update();
		}

		public UIElement FieldUI => fieldUI.Value;

		public string FilterType {
			// Any value other than FILTER or FIELD reads as CONST.
			get => filter.Value switch {
				CalcFilterValue.FILTER => "FILTER",
				CalcFilterValue.FIELD  => "FIELD",
				_                      => "CONST",
			};
		}

		public UIElement ValueUI => valueUI.Value;
	}

	[Serializable]
	public class PermissionViewModel : TreeNodeViewModel {
		internal string permissions;
		internal Identifier objectTypeId;
		internal int objectNumber;
		internal Lazy<UIElement> objectDescriptionUI;

		public string ObjectType => Vallavan.Syntax.Extensions.SyntaxExtensions.GetName(objectTypeId);
		public int ObjectNumber => objectNumber;
		public string Permissions => permissions;
		public UIElement ObjectDescriptionUI => objectDescriptionUI.Value;
		public string PermissionDescription => AppWorkspaceViewModel.PermissionDescription(permissions);
		public override string ToolTipLabel => null;
	}
}
