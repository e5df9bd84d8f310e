/*
 * Tree node view model for a filterable list of diagnostic objects: setting the filter expression
 * text parses it into an ObjectFilter and refreshes the collection view.
 */
using IxdaRio.Mvvm.ViewModels.Tree;
using System;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using Vallavan.Syntax;

namespace IxdaRio.ViewModel {
	[Serializable]
	public class ObjectDiagnosticsViewModel : TreeNodeViewModel {
		internal string filterExpr;
		internal ObjectFilter filter;
		internal ICollectionView diagnosticObjectsView;

		/// <summary>
		/// Read from settings on every access, defaulting to true.
		/// </summary>
		public bool EscapeClosesWindow { get => PrismSettings.Instance.GetOrDefault(true, "EscapeClosesWindow"); }

		public ICollectionView DiagnosticObjectsView => diagnosticObjectsView;

		public string FilterExpression {
			get => filterExpr;
			set {
				// Unchanged text skips parsing, refresh and notification.
				if (string.Equals(value, filterExpr)) return;
				filterExpr = value;
				filter = ObjectFilter.Parse(filterExpr);
				diagnosticObjectsView.Refresh();
				OnPropertyChanged("FilterExpression");
			}
		}
	}
}
