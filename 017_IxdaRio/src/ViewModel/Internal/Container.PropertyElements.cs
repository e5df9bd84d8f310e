/*
 * Builds the WPF text elements for property, condition and type-definition views, along with a few
 * small string helpers. Each class is an F# function object: it holds a view model or context in
 * fields and builds its result only when Invoke runs. Identifier text goes into a Run. When the
 * identifier resolves through the symbol index, DeclarationReferenceExtensions.iaj gets that Run
 * with a globalized Link and the LeftClickToNavigate setting. The table-field header takes a
 * different path: it looks up the table symbol and then the field, and attaches its own mouse
 * handler. TypeNameContents is a one-item sequence that yields a single styled type-name Run.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using Vallavan.Index;
using IxdaRio;
using IxdaRio.ViewModel;
using static Vallavan.Semantics.SemanticAnalysis;
using Vallavan.Syntax;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using SyntaxExtensions = Vallavan.Syntax.Extensions;

namespace IxdaRio.ViewModel.Internal;

internal static partial class Container {
	internal sealed partial class GoToTableFieldMouseDelegate {
		/// <summary>
		/// Stores the values needed to rebuild the click handler each time the event fires; the
		/// table option and resolved field come from LinkedFieldNameHeaderFunc after its lookup
		/// succeeded.
		/// </summary>
		public GoToTableFieldMouseDelegate(ProjectionContextViewModel context, FSharpOption<ObjectReference> tableORefOpt, Identifier fieldIdentifier, FSharpOption<FieldIndexNode<SymbolContext>> tableFieldOpt, FSharpTypeFunc handler) {
			this.context = context;
			this.tableORefOpt = tableORefOpt;
			this.fieldIdentifier = fieldIdentifier;
			this.tableFieldOpt = tableFieldOpt;
			this.handler = handler;
		}

		/// <summary>
		/// Builds a new GoToTableFieldMouseHandler from the stored values on every event and
		/// applies it to sender and arguments together through InvokeFast, so nothing is cached
		/// between clicks.
		/// </summary>
		internal void Invoke(object delegateArg0, MouseButtonEventArgs delegateArg1) {
			FSharpFunc<object, MouseButtonEventArgs>.InvokeFast<Unit>((FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>)new GoToTableFieldMouseHandler(context, tableORefOpt, fieldIdentifier, tableFieldOpt), delegateArg0, delegateArg1);
		}
	}

	/// <summary>
	/// Builds the header for a field that belongs to a table; the field name becomes clickable only
	/// when both the table and the field resolve.
	/// </summary>
	[Serializable]
	internal sealed class LinkedFieldNameHeaderFunc : FSharpFunc<Unit, TextBlock> {
		public ProjectionContextViewModel context;

		public FSharpOption<ObjectReference> tableORefOpt;

		public Identifier fieldIdentifier;

		[DebuggerNonUserCode]
		internal LinkedFieldNameHeaderFunc(ProjectionContextViewModel context, FSharpOption<ObjectReference> tableORefOpt, Identifier fieldIdentifier) {
			this.context = context;
			this.tableORefOpt = tableORefOpt;
			this.fieldIdentifier = fieldIdentifier;
		}

		/// <summary>
		/// The Run always shows the field name. With tableORefOpt as None, or when either lookup
		/// fails, the header is plain text with no cursor change or handler.
		/// </summary>
		public override TextBlock Invoke(Unit unitVar0) {
			TextBlock textBlock = new TextBlock();
			Run run = new Run(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n0c7bdf5df355abbfa6547603(fieldIdentifier));
			if (tableORefOpt != null) {
				// Two-step lookup: first TryBasisObjectSymbol on the table reference, qualified by
				// the defining object's module. Only if that gives Some is SearchField run for the
				// field name in the same module; otherwise the result is None (null).
				FSharpOption<FieldIndexNode<SymbolContext>> fSharpOption = context.fgd.SymbolIndex.TryBasisObjectSymbol(new global::Vallavan.Workspace.QualifiedObjectReference(context.DefinedInObject.Module, tableORefOpt.Value)) is { IsSome: true } tableSymbol ? context.fgd.SymbolIndex.SearchField(context.DefinedInObject.Module, tableSymbol.Item, fieldIdentifier.Name) : null;
				if (fSharpOption != null) {
					((FrameworkContentElement)run).Cursor = Cursors.Hand;
					// The handler is attached through an F# event built from the add and remove
					// functions bound to this run; ToMouseButtonEventHandler adapts the curried F#
					// function into a MouseButtonEventHandler.
					FSharpTypeFunc handler = new GoToTableFieldTypeFunc(context, tableORefOpt, fieldIdentifier, fSharpOption);
					((IDelegateEvent<MouseButtonEventHandler>)RuntimeHelpers.CreateEvent<MouseButtonEventHandler, MouseButtonEventArgs>((FSharpFunc<MouseButtonEventHandler, Unit>)new AddRunMouseLeftButtonUpHandler(run), (FSharpFunc<MouseButtonEventHandler, Unit>)new RemoveRunMouseLeftButtonUpHandler(run), (FSharpFunc<FSharpFunc<object, FSharpFunc<MouseButtonEventArgs, Unit>>, MouseButtonEventHandler>)ToMouseButtonEventHandler.Instance)).AddHandler(new MouseButtonEventHandler(new GoToTableFieldMouseDelegate(context, tableORefOpt, fieldIdentifier, fSharpOption, handler).Invoke));
				}
			}
			((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)run);
			return textBlock;
		}
	}

	/// <summary>
	/// Defers building the filter condition UI until the function is invoked.
	/// </summary>
	[Serializable]
	internal sealed class ViewPropertyFilterConditionElement : FSharpFunc<Unit, UIElement> {
		public ConditionExpression value;

		public FSharpRef<ViewPropertyFilterViewModel> @this;

		public override UIElement Invoke(Unit unitVar0) {
			// CheckThis fails if the reference still holds null, meaning this ran before the
			// owning view model finished construction; the captured value then goes to that view
			// model's GetConditionExpressionUI.
			return LanguagePrimitives.IntrinsicFunctions.CheckThis<ViewPropertyFilterViewModel>(@this.contents).GetConditionExpressionUI(value);
		}
	}

	/// <summary>
	/// Maps one field identifier of a field-list property to a Run, adding a link when the property
	/// node has a context to resolve against.
	/// </summary>
	[Serializable]
	internal sealed class FieldListRun : FSharpFunc<Identifier, Run> {
		public FieldListPropertyViewModel @this;

		public override Run Invoke(Identifier field) {
			Run run = new Run(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n0c7bdf5df355abbfa6547603(field));
			// Without a context NodePath the field cannot be resolved, so the Run is returned as
			// plain text.
			FSharpOption<NodePath> context = ((AbstractDeclarationIndexNode<NodePath>)@this.node).Context;
			if (context != null) {
				FSharpOption<NodePath> fSharpOption = context;
				NodePath value = fSharpOption.Value;
				DeclarationReference declarationReferenceOpt = value.Resolve(field, @this.context.fgd.SymbolIndex);
				// The link names the property node's identifier plus this field, so each field in
				// the list gets its own link target.
				Link link = @this.context.Globalize(Link.NewPropertyLink(((AbstractDeclarationIndexNode<NodePath>)@this.node).Identifier, FSharpValueOption<Identifier>.NewValueSome(field)));
				DeclarationReferenceExtensions.iaj(declarationReferenceOpt, @this.context.fgd, run, FSharpOption<Link>.Some(link), null, FSharpOption<bool>.Some(@this.context.fgo.LeftClickToNavigate));
			}
			return run;
		}
	    internal FieldListRun(FieldListPropertyViewModel @this)
	    {
	        this.@this = @this;
	    }
	}

	/// <summary>
	/// Joins all the field Runs of the list property into one TextBlock, separated by commas.
	/// </summary>
	[Serializable]
	internal sealed class FieldListPropertyHeaderFunc : FSharpFunc<Unit, TextBlock> {
		public FieldListPropertyViewModel @this;

		public override TextBlock Invoke(Unit unitVar0) {
			// Example: ids [A; B; C] gives Runs shown as "A, B, C". The list must not be empty,
			// because Head on an empty F# list throws.
			FSharpFunc<Identifier, Run> mapping = new FieldListRun(@this);
			FSharpList<Run> fSharpList = ListModule.Map<Identifier, Run>(mapping, @this.ids);
			TextBlock textBlock = new TextBlock();
			((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)fSharpList.Head);
			// Walks the F# list by cons cells: TailOrNull is null only on the empty terminator, so
			// the loop handles each remaining Run once. With a single id the loop does not run at
			// all.
			FSharpList<Run> tail = fSharpList.Tail;
			FSharpList<Run> tailOrNull = tail.TailOrNull;
			while (tailOrNull != null) {
				Run headOrDefault = tail.HeadOrDefault;
				((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)new Run(", "));
				((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)headOrDefault);
				tail = tailOrNull;
				tailOrNull = tail.TailOrNull;
			}
			return textBlock;
		}
	}

	/// <summary>
	/// Builds the page-field header. The field is resolved through the context's fgi rather than
	/// through a node context, so this header always gets a link attempt.
	/// </summary>
	[Serializable]
	internal sealed class PageFieldReferenceHeaderFunc : FSharpFunc<Unit, TextBlock> {
		public PageFieldReferencePropertyViewModel @this;

		public override TextBlock Invoke(Unit unitVar0) {
			TextBlock textBlock = new TextBlock();
			Run run = new Run(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n0c7bdf5df355abbfa6547603(@this.pageField));
			DeclarationReference declarationReference = @this.context.fgi.Resolve(@this.pageField, @this.context.fgd.SymbolIndex);
			Link link = @this.context.Globalize(Link.NewPropertyLink(((AbstractDeclarationIndexNode<NodePath>)@this.node).Identifier, FSharpValueOption<Identifier>.NewValueSome(@this.pageField)));
			DeclarationReferenceExtensions.iaj(declarationReference, @this.context.fgd, run, FSharpOption<Link>.Some(link), null, FSharpOption<bool>.Some(@this.context.fgo.LeftClickToNavigate));
			((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)run);
			return textBlock;
		}
	}

	[Serializable]
	internal sealed class OrderByElement : FSharpFunc<ProjectionContextViewModel, UIElement> {
		public OrderByPropertyViewModel @this;

		public OrderByExpression obe;

		/// <summary>
		/// Produces the sort keyword, a space, then the fields separated by commas, for example
		/// "Descending X, Y". With an empty Fields list only the keyword and the space appear.
		/// </summary>
		public override UIElement Invoke(ProjectionContextViewModel context) {
			TextBlock textBlock = new TextBlock();
			// Set until the first field is written, so no comma comes before it.
			bool flag = true;
			string value;
			// Only tag 1 counts as descending; any other tag prints "Ascending".
			switch (obe.Order.Tag) {
			case 1:
				value = "Descending";
				break;
			default:
				value = "Ascending";
				break;
			}
			textBlock.Inlines.Add(value);
			// This keyword styling is set on the whole TextBlock; the comma and identifier Runs
			// below override it with their own foreground and weight.
			textBlock.Foreground = (Brush)(object)context.fgo.CodeStyle.keywordForeground;
			textBlock.FontWeight = context.fgo.CodeStyle.keywordFontWeight;
			((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)new Run(" "));
			FSharpList<Identifier> fSharpList = obe.Fields;
			FSharpList<Identifier> tailOrNull = fSharpList.TailOrNull;
			while (tailOrNull != null) {
				Identifier headOrDefault = fSharpList.HeadOrDefault;
				Run run;
				if (flag) {
					flag = false;
				} else {
					run = new Run(", ");
					((TextElement)run).Foreground = (Brush)(object)context.fgo.CodeStyle.commaForeground;
					((TextElement)run).FontWeight = context.fgo.CodeStyle.commaFontWeight;
					((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)run);
				}
				run = new Run(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n0c7bdf5df355abbfa6547603(headOrDefault));
				((TextElement)run).Foreground = (Brush)(object)context.fgo.CodeStyle.identifierForeground;
				((TextElement)run).FontWeight = context.fgo.CodeStyle.identifierFontWeight;
				// Each field is resolved on its own and linked to the property node's identifier
				// plus that field.
				DeclarationReference declarationReference = context.fgi.Resolve(headOrDefault, context.fgd.SymbolIndex);
				Link link = context.Globalize(Link.NewPropertyLink(((AbstractDeclarationIndexNode<NodePath>)@this.node).Identifier, FSharpValueOption<Identifier>.NewValueSome(headOrDefault)));
				DeclarationReferenceExtensions.iaj(declarationReference, context.fgd, run, FSharpOption<Link>.Some(link), null, FSharpOption<bool>.Some(context.fgo.LeftClickToNavigate));
				((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)run);
				fSharpList = tailOrNull;
				tailOrNull = fSharpList.TailOrNull;
			}
			return textBlock;
		}
	}

	/// <summary>
	/// Shared function that returns no element for any context; used through the Instance
	/// singleton.
	/// </summary>
	[Serializable]
	internal sealed class NoElement : FSharpFunc<ProjectionContextViewModel, UIElement> {
		internal static readonly NoElement Instance = new NoElement();

		[DebuggerNonUserCode]
		internal NoElement() {
		}

		public override UIElement Invoke(ProjectionContextViewModel _arg1) {
			return null;
		}
	}

	[Serializable]
	internal sealed class CalcFormulaElement : FSharpFunc<Unit, UIElement> {
		public CalcFormulaPropertyViewModel @this;

		/// <summary>
		/// Output shape: an optional "-" when negated, then the function name and "(", the table
		/// reference UI, then " . field" when a field is present, then ")". Example: Negated,
		/// function F, field G gives "-F(" table " . G)".
		/// </summary>
		public override UIElement Invoke(Unit unitVar0) {
			TextBlock textBlock = new TextBlock();
			string str;
			if (@this.cf.Negated) {
				str = "-";
			} else {
				str = "";
			}
			Run run = new Run(str + @this.cf.Function.Name + "(");
			((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)run);
			// The table reference link carries no field part (ValueNone), unlike the field link
			// built below.
			Link link = @this.context.Globalize(Link.NewPropertyLink(@this.propertyId, FSharpValueOption<Identifier>.ValueNone));
			UIElement uIElement = @this.tableOrefViewModel.ReferenceUI(FSharpOption<Link>.Some(link), FSharpOption<ObjectReferenceFormat>.Some(ObjectReferenceFormat.__nfa1a06362745c027a91e1e41), null);
			textBlock.Inlines.Add(uIElement);
			Run run2;
			// A non-null Field option means Some. Without it the output goes straight from the
			// table reference to the closing parenthesis.
			if (@this.cf.Field != null) {
				run2 = new Run(" . ");
				((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)run2);
				Run run3 = new Run(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n0c7bdf5df355abbfa6547603(@this.cf.Field.Value));
				DeclarationReference declarationReference = @this.context.fgi.Resolve(@this.cf.Field.Value, @this.context.fgd.SymbolIndex);
				Link link2 = @this.context.Globalize(Link.NewPropertyLink(@this.propertyId, FSharpValueOption<Identifier>.NewValueSome(@this.cf.Field.Value)));
				DeclarationReferenceExtensions.iaj(declarationReference, @this.context.fgd, run3, FSharpOption<Link>.Some(link2), null, FSharpOption<bool>.Some(@this.context.fgo.LeftClickToNavigate));
				((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)run3);
			}
			run2 = new Run(")");
			((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)run2);
			return textBlock;
		}
	}

	/// <summary>
	/// Builds the condition's field header, linked through a condition link rather than a property
	/// link.
	/// </summary>
	[Serializable]
	internal sealed class ConditionFieldHeaderFunc : FSharpFunc<Unit, TextBlock> {
		public ConditionViewModel @this;

		public override TextBlock Invoke(Unit unitVar0) {
			TextBlock textBlock = new TextBlock();
			Run run = new Run(global::Vallavan.Syntax.Extensions.SyntaxExtensions.__n0c7bdf5df355abbfa6547603(@this.@field));
			DeclarationReference declarationReference = @this.context.fgi.Resolve(@this.@field, @this.context.fgd.SymbolIndex);
			Link link = @this.context.Globalize(Link.NewConditionLink(@this.@field, FSharpValueOption<Identifier>.ValueNone));
			DeclarationReferenceExtensions.iaj(declarationReference, @this.context.fgd, run, FSharpOption<Link>.Some(link), null, FSharpOption<bool>.Some(@this.context.fgo.LeftClickToNavigate));
			((TextElementCollection<Inline>)(object)textBlock.Inlines).Add((Inline)run);
			return textBlock;
		}
	}

	[Serializable]
	internal sealed class ConditionValueElement : FSharpFunc<Unit, UIElement> {
		public ConditionViewModel @this;

		public FSharpRef<ConditionViewModel> this0;

		public override UIElement Invoke(Unit unitVar0) {
			return LanguagePrimitives.IntrinsicFunctions.CheckThis<ConditionViewModel>(this0.contents).GetConditionExpressionUI(@this.value);
		}
	}

	/// <summary>
	/// Generic over the argument type, which is ignored, so it fits any command parameter type.
	/// </summary>
	[Serializable]
	internal sealed class CopyCodeBlockToNewWindowAction<c> : FSharpFunc<c, Unit> {
		public CodeBlockViewModel @this;

		public override Unit Invoke(c _arg63) {
			// With no code lines nothing happens. Otherwise only the first line's
			// CopyAllTextAtLevelToNewWindow is called.
			if (Enumerable.Any((IEnumerable<CodeLineViewModel>)@this.codelines)) {
				Enumerable.First((IEnumerable<CodeLineViewModel>)@this.codelines).CopyAllTextAtLevelToNewWindow();
				return null;
			}
			return null;
		}
	    internal CopyCodeBlockToNewWindowAction(CodeBlockViewModel @this)
	    {
	        this.@this = @this;
	    }
	}

	[Serializable]
	internal sealed class IsSpace : FSharpFunc<char, bool> {
		internal static readonly IsSpace Instance = new IsSpace();

		[DebuggerNonUserCode]
		internal IsSpace() {
		}

		/// <summary>
		/// Only the space character matches; tabs and other whitespace do not.
		/// </summary>
		public override bool Invoke(char c) {
			return c == ' ';
		}
	}

	[Serializable]
	internal sealed class LeadingSpaceCount : FSharpFunc<string, int> {
		internal static readonly LeadingSpaceCount Instance = new LeadingSpaceCount();

		[DebuggerNonUserCode]
		internal LeadingSpaceCount() {
		}

		public override int Invoke(string s) {
			return CountLeadingSpaces(s);
		}
	}

	/// <summary>
	/// A line holding only spaces still has a nonzero length, so it passes this test.
	/// </summary>
	[Serializable]
	internal sealed class IsNotEmpty : FSharpFunc<string, bool> {
		internal static readonly IsNotEmpty Instance = new IsNotEmpty();

		[DebuggerNonUserCode]
		internal IsNotEmpty() {
		}

		public override bool Invoke(string s) {
			return s.Length != 0;
		}
	}

	/// <summary>
	/// Appends each string plus a line terminator to the shared builder. The Unit result is
	/// returned as null.
	/// </summary>
	[Serializable]
	internal sealed class AppendLineTo : FSharpFunc<string, Unit> {
		public StringBuilder sb;

		[DebuggerNonUserCode]
		internal AppendLineTo(StringBuilder sb) {
			this.sb = sb;
		}

		public override Unit Invoke(string s) {
			StringBuilder stringBuilder = sb.AppendLine(s);
			return null;
		}
	}

	/// <summary>
	/// Applies the same minIndent, fixed when the object is built, to every string it receives.
	/// </summary>
	[Serializable]
	internal sealed class TrimIndent : FSharpFunc<string, string> {
		public int minIndent;

		[DebuggerNonUserCode]
		internal TrimIndent(int minIndent) {
			this.minIndent = minIndent;
		}

		public override string Invoke(string s) {
			return DropLeadingChars(s, minIndent);
		}
	}

	[Serializable]
	internal sealed class GenerateTypeDefinitionElement : FSharpFunc<Unit, UIElement> {
		public TypeDefinitionViewModel @this;

		/// <summary>
		/// Calls generate again on every invocation, so nothing built earlier is reused.
		/// </summary>
		public override UIElement Invoke(Unit a) {
			return @this.generate();
		}
	}

	[Serializable]
	[CompilationMapping(SourceConstructFlags.Closure)]
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal sealed partial class TypeNameContents : GeneratedSequenceBase<TextContent> {
		/// <summary>
		/// One-item sequence state: pc 0 means not started, 1 means the type-name Run has been
		/// yielded, 2 means finished or closed.
		/// </summary>
		public string typeName;

		public bool indent;

		public TypeDefinitionViewModel @this;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int pc;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public TextContent current;

		/// <summary>
		/// pc is shifted by one in the switch. From pc 0 the default branch yields the Run and sets
		/// pc to 1. The next call (case 0) moves pc to 2 and ends, and pc 2 (case 1) ends again
		/// right away.
		/// </summary>
		public override int GenerateNext(ref IEnumerable<TextContent> next) {
			switch (pc - 1) {
			case 0:
				pc = 2;
				break;
			case 1:
				break;
			default:
				string str;
				if (indent) {
					str = " ";
				} else {
					str = "";
				}
				string arg = str;
				pc = 1;
				// Both %P() holes are filled by the two arguments in order. Example: indent true
				// with type name T gives " T"; indent false gives "T".
				Run value = new Run(PrintfModule.PrintFormatToStringThen<string>((PrintfFormat<string, Unit, string, string>)new PrintfFormat<string, Unit, string, string, Tuple<string, string>>("%P()%P()", new object[2] { arg, typeName }, null)));
				InlineCollectionExtensions.ife(value, StyleKey.Type_TypeName, @this.codeStyle);
				current = TextContent.NewInline(value);
				// Returning 1 reports that current holds a new item. Returning 0 below reports the
				// end of the sequence with current cleared.
				return 1;
			}
			current = null;
			return 0;
		}

		/// <summary>
		/// Closing jumps straight to the finished state, so any later GenerateNext returns 0.
		/// </summary>
		public override void Close() {
			pc = 2;
		}

		/// <summary>
		/// Reports false in every state, as no state holds anything that needs releasing.
		/// </summary>
		public override bool CheckClose {
			get {
				switch (pc) {
				default:
					return false;
				case 0:
				case 2:
					return false;
				case 1:
					break;
				}
				return false;
			}
		}

		public override TextContent LastGenerated {
			[DebuggerNonUserCode]
			get {
				return current;
			}
		}

		/// <summary>
		/// Each enumeration starts a new instance at pc 0, so the sequence can be enumerated again
		/// and yields a new Run each time.
		/// </summary>
		[DebuggerNonUserCode]
		public override IEnumerator<TextContent> GetFreshEnumerator() {
			return new TypeNameContents(typeName, indent, @this, 0, null);
		}
	    internal TypeNameContents(string typeName, bool indent, TypeDefinitionViewModel @this, int pc, TextContent current)
	    {
	        this.typeName = typeName;
	        this.indent = indent;
	        this.@this = @this;
	        this.pc = pc;
	        this.current = current;
	    }
	}
}
