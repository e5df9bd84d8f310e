/*
 * Reads typed facts from index nodes: declaration identifiers paired with their type definitions,
 * and named properties of metadata containers. Each property lookup reverses the node's Properties
 * list and runs SeqModule.TryPick with a picker from the partial class, so the last matching
 * property wins and a missing one gives None (null). The higher helpers build on these lookups.
 * TryFindBooleanProperty tries a literal expression and then a typed property, GetObsoleteState
 * falls back to ObsoleteState.No, and GetQualifiedObjectReference joins a name and a reference
 * number found in separate scans.
 */
using System;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace Vallavan.Index
{
    public static partial class IndexExtensions
    {
        /// <summary>
        /// Pairs the declaration identifier, read through IDeclarationIndexNode&lt;T&gt;, with the
        /// Definition of the variable's type.
        /// </summary>
        public static Vallavan.Syntax.TypedIdentifier VariableToTypedIdentifier<T>(VariableIndexNode<T> node)
        {
            return new global::Vallavan.Syntax.TypedIdentifier(((IDeclarationIndexNode<T>)node).Identifier, node.VariableType.Definition);
        }

        public static Vallavan.Syntax.TypedIdentifier ParameterToTypedIdentifier<T>(ParameterIndexNode<T> node)
        {
            return new global::Vallavan.Syntax.TypedIdentifier(((IDeclarationIndexNode<T>)node).Identifier, node.ParameterType.Definition);
        }

        public static Vallavan.Syntax.Identifier FieldIdentifier<T>(FieldIndexNode<T> node)
        {
            return ((IDeclarationIndexNode<T>)node).Identifier;
        }

        public static Vallavan.Syntax.TypedIdentifier FieldToTypedIdentifier<T>(FieldIndexNode<T> node)
        {
            // Fields keep their type in the typeDefinition field, but the pairing is the same as
            // for variables and parameters.
            return new global::Vallavan.Syntax.TypedIdentifier(((IDeclarationIndexNode<T>)node).Identifier, node.typeDefinition.Definition);
        }

        public static Vallavan.Syntax.Identifier FieldModificationIdentifier<T>(FieldModificationIndexNode<T> node)
        {
            return ((IDeclarationIndexNode<T>)node).Identifier;
        }

        /// <summary>
        /// Wraps the node's current list without copying; the resulting set searches front to back,
        /// unlike the Find methods below.
        /// </summary>
        public static PropertySet<T> ToPropertySet<T>(IMetaContainerIndexNode<T> node)
        {
            return new PropertySet<T>(node.Properties);
        }

        /// <summary>
        /// General form of the Find methods, taking any picker. Because the list is reversed, when
        /// properties [A; B] both match, B's result is returned.
        /// </summary>
        public static FSharpOption<TResult> TryPickProperty<T, TResult>(IMetaContainerIndexNode<T> @this, FSharpFunc<PropertyIndexNode<T>, FSharpOption<TResult>> picker)
        {
            return SeqModule.TryPick<PropertyIndexNode<T>, TResult>(picker, SeqModule.Reverse(@this.Properties));
        }

        public static FSharpOption<int> FindIntegerProperty<T>(IMetaContainerIndexNode<T> @this, string name)
        {
            return SeqModule.TryPick<PropertyIndexNode<T>, int>(new IntegerPropertyLookup<T>(name), SeqModule.Reverse(@this.Properties));
        }

        public static FSharpOption<string> FindStringProperty<T>(IMetaContainerIndexNode<T> @this, string name)
        {
            return SeqModule.TryPick<PropertyIndexNode<T>, string>(new StringPropertyLookup<T>(name), SeqModule.Reverse(@this.Properties));
        }

        /// <summary>
        /// Uses the literal-expression picker, so it can differ from FindExpressionProperty for the
        /// same name.
        /// </summary>
        public static FSharpOption<Vallavan.Syntax.Expression> FindLiteralExpressionProperty<T>(IMetaContainerIndexNode<T> @this, string name)
        {
            return SeqModule.TryPick<PropertyIndexNode<T>, global::Vallavan.Syntax.Expression>(new ExpressionPropertyPicker<T>(name), SeqModule.Reverse(@this.Properties));
        }

        public static FSharpOption<Vallavan.Syntax.ObjectReference> FindObjectReferenceProperty<T>(IMetaContainerIndexNode<T> @this, string name)
        {
            return SeqModule.TryPick<PropertyIndexNode<T>, Vallavan.Syntax.ObjectReference>(new ObjectReferencePropertyLookup<T>(name), SeqModule.Reverse(@this.Properties));
        }

        public static FSharpOption<Vallavan.Syntax.CalcFormula> FindCalcFormulaProperty<T>(IMetaContainerIndexNode<T> node)
        {
            return SeqModule.TryPick<PropertyIndexNode<T>, global::Vallavan.Syntax.CalcFormula>(CalcFormulaPicker<T>.Instance, SeqModule.Reverse(node.Properties));
        }

        public static FSharpOption<Vallavan.Syntax.Expression> FindExpressionProperty<T>(IMetaContainerIndexNode<T> @this, string name)
        {
            return SeqModule.TryPick<PropertyIndexNode<T>, global::Vallavan.Syntax.Expression>(new ExpressionPropertyLookup<T>(name), SeqModule.Reverse(@this.Properties));
        }

        /// <summary>
        /// Resolves a boolean in two steps. A literal expression with tag 3 gives Some(false) and
        /// one with tag 4 gives Some(true). Any other literal falls through to the typed property
        /// from GetPropertyExpectedType, and only a BooleanProperty (tag 11) yields its stored
        /// bool. If no literal is found at all, the method returns None at once without checking
        /// the typed property.
        /// </summary>
        public static FSharpOption<bool> TryFindBooleanProperty<T>(IMetaContainerIndexNode<T> @this, string name)
        {
            FSharpOption<Vallavan.Syntax.Expression> expression = FindLiteralExpressionProperty<T>(@this, name);
            // Null here means no node yields a literal expression for name.
            if (expression == null)
            {
                return null;
            }
            switch (expression.Value.Tag)
            {
                case 3:
                    return FSharpOption<bool>.Some(false);
                case 4:
                    return FSharpOption<bool>.Some(true);
            }
            // A second reversed scan, reached only for a literal whose tag is neither 3 nor 4.
            FSharpOption<Vallavan.Syntax.Property> property = SeqModule.TryPick<PropertyIndexNode<T>, Vallavan.Syntax.Property>(new PropertyPicker<T>(name), SeqModule.Reverse(@this.Properties));
            if (property != null)
            {
                Vallavan.Syntax.Property property2 = property.Value;
                int tag = property2.Tag;
                if (tag == 11)
                {
                    // Item2 of the tuple holds the bool; the identifier and positions in Item1 and
                    // Item3 are not needed here.
                    ValueTuple<Vallavan.Syntax.Identifier, bool, System.Collections.Immutable.ImmutableArray<Vallavan.Syntax.Position>> item = ((Vallavan.Syntax.Property.BooleanProperty)property2).Item;
                    return FSharpOption<bool>.Some(item.Item2);
                }
                // A typed property of any other kind gives None.
                return null;
            }
            return null;
        }

        public static FSharpOption<bool> TryGetEnabled<T>(IMetaContainerIndexNode<T> node)
        {
            // Uses the fixed name "Enabled"; an absent or non-boolean value gives None, so callers
            // supply their own default.
            return TryFindBooleanProperty<T>(node, "Enabled");
        }

        public static FSharpValueOption<Vallavan.Syntax.ObsoleteState> GetObsoleteStateOption<T>(IMetaContainerIndexNode<T> node)
        {
            FSharpValueOption<Vallavan.Syntax.Expression> expression;
            // Looks up the property through GetProperty and turns the reference option into a
            // value option, so the result can be tested by tag, where 1 means ValueSome.
            FSharpOption<Vallavan.Syntax.Expression> expression2 = FindExpressionProperty<T>(node, "ObsoleteState");
            FSharpValueOption<Vallavan.Syntax.Expression> vopt;
            if (expression2 != null)
            {
                FSharpOption<Vallavan.Syntax.Expression> optValue = expression2;
                vopt = FSharpValueOption<Vallavan.Syntax.Expression>.NewValueSome(optValue.Value);
            }
            else
            {
                vopt = FSharpValueOption<Vallavan.Syntax.Expression>.ValueNone;
            }
            expression = vopt;
            if (expression.Tag != 1)
            {
                return FSharpValueOption<Vallavan.Syntax.ObsoleteState>.ValueNone;
            }
            Vallavan.Syntax.Expression expression3 = expression.Item;
            // Only an identifier expression (tag 2) is mapped. Its Name goes to ObsoleteState.Of,
            // whose value option is returned as is; any other expression kind gives ValueNone.
            if (expression3.Tag == 2)
            {
                Vallavan.Syntax.Identifier item = ((Vallavan.Syntax.Expression.Identifier)expression3).Item;
                return global::Vallavan.Syntax.ObsoleteState.Of(item.Name);
            }
            return FSharpValueOption<Vallavan.Syntax.ObsoleteState>.ValueNone;
        }

        public static Vallavan.Syntax.ObsoleteState GetObsoleteState<T>(IMetaContainerIndexNode<T> node)
        {
            // A missing property, a non-identifier expression or ValueNone from ObsoleteState.Of
            // all yield ObsoleteState.No, so this method always returns a state.
            FSharpValueOption<Vallavan.Syntax.ObsoleteState> obsoleteState = IndexExtensions.GetObsoleteStateOption<T>(node);
            Vallavan.Syntax.ObsoleteState no = Vallavan.Syntax.ObsoleteState.No;
            if (obsoleteState.Tag != 1)
            {
                return no;
            }
            return obsoleteState.Item;
        }

        public static FSharpOption<Vallavan.Syntax.ObjectReference> GetQualifiedObjectReference<T>(IMetaContainerIndexNode<T> node)
        {
            // Name and reference number come from two independent reversed scans, so they can come
            // from different property nodes.
            FSharpOption<string> fsharpOption = SeqModule.TryPick<PropertyIndexNode<T>, string>(NamePicker<T>.Instance, SeqModule.Reverse(node.Properties));
            FSharpOption<int> table = SeqModule.TryPick<PropertyIndexNode<T>, int>(ReferenceNumberPicker<T>.Instance, SeqModule.Reverse(node.Properties));
            // Both parts must be present; for example, a name with no reference number gives None.
            if (fsharpOption != null)
            {
                FSharpOption<string> fsharpOption2 = fsharpOption;
                if (table != null)
                {
                    FSharpOption<int> fsharpOption3 = table;
                    string value = fsharpOption2.Value;
                    int value2 = fsharpOption3.Value;
                    // The number is wrapped as an id reference before it is combined with the
                    // name.
                    return Vallavan.Syntax.ObjectReferenceExtensions.New(value, Vallavan.Syntax.Reference.NewIdReference(value2));
                }
                return null;
            }
            return null;
        }
    }
}
