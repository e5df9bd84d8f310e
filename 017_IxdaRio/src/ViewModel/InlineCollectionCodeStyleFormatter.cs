/*
 * Pairs a WPF inline collection with a code style, so callers can append styled tokens without
 * passing the style each time. Add forwards a style key and text to an extension method along with
 * the stored style, and AddSpace appends an unstyled space run. Equality and hashing both take
 * both fields into account.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using System.Windows;
using System.Windows.Documents;
using Microsoft.FSharp.Collections;
using System.Windows.Controls;
using IxdaRio;
using IxdaRio.ViewModel;


namespace IxdaRio.ViewModel {
	[Serializable]
	public struct InlineCollectionCodeStyleFormatter : IEquatable<InlineCollectionCodeStyleFormatter>, IStructuralEquatable {
		internal InlineCollection inlines;
		
		internal CodeStyle style;
		
		/// <summary>
		/// Starts from zero and folds in the style hash, then the inlines hash. With num at 0, the
		/// first step is just -1640531527 plus the style hash. The second step shifts that left by
		/// 6 and right by 2 and adds both to the inlines hash.
		/// </summary>
		public int GetHashCode(IEqualityComparer comp) {
			int num = 0;
			num = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<CodeStyle>(comp, style) + (num << 6) + (num >> 2));
			return -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<InlineCollection>(comp, inlines) + (num << 6) + (num >> 2));
		}
		
		public override int GetHashCode() {
			return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}
		
		public bool Equals(object obj, IEqualityComparer comp) {
			if (!(obj is InlineCollectionCodeStyleFormatter)) {
				return false;
			}
			InlineCollectionCodeStyleFormatter inlineCollectionCodeStyleFormatter = (InlineCollectionCodeStyleFormatter)obj;
			return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<InlineCollection>(comp, inlines, inlineCollectionCodeStyleFormatter.inlines) && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<CodeStyle>(comp, style, inlineCollectionCodeStyleFormatter.style);
		}
		
		/// <summary>
		/// A default value of the struct leaves both fields null, and AddSpace then throws
		/// NullReferenceException.
		/// </summary>
		public InlineCollectionCodeStyleFormatter(InlineCollection inlines, CodeStyle style) {
			this.inlines = inlines;
			this.style = style;
		}
		
		public void Add(StyleKey key, string literal) {
			InlineCollectionExtensions.Add(inlines, key, literal, style);
		}
		
		public void AddSpace() {
			inlines.Add(new Run(" "));
		}
		
		public bool Equals(InlineCollectionCodeStyleFormatter obj) {
			return LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<InlineCollection>(inlines, obj.inlines) && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<CodeStyle>(style, obj.style);
		}
		
		public override bool Equals(object obj) {
			if (!(obj is InlineCollectionCodeStyleFormatter)) {
				return false;
			}
			return Equals((InlineCollectionCodeStyleFormatter)obj);
		}
	}
}
