/*
 * Bundles curried F# functions, one per kind of Cal element, into immutable serializable records.
 * PropertyCombiners covers permissions, properties, triggers, actions and menu items.
 * FormCombiners covers form controls and request forms, and PageCombiners covers page controls and
 * request pages. Every function takes a context value first and returns the shared result type,
 * and most take a list of Cal.Position last. Nested content arrives as Folded<element, result>
 * values over that same result type, and the Empty and Sequence functions give a result for no
 * items and a result joining two folded items. Building a record only stores the functions; none
 * of them runs.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;
using System.Diagnostics;

namespace Vallavan.Folder
{
    public static partial class Combiners
    {
        [Serializable]
        public sealed partial class PropertyCombiners<context, result>
        {
            /// <summary>
            /// Takes the handlers as curried FSharpFunc values, so a caller applies them one
            /// argument at a time, not as a single multi-argument delegate. For example,
            /// fIntProperty takes the context, then the Cal.Property, a string, the int value and
            /// finally the positions. No argument is checked: a null handler is stored as given and
            /// only throws NullReferenceException once it is invoked.
            /// </summary>
            public PropertyCombiners(FSharpFunc<context, result> fPermissionEmpty, FSharpFunc<context, FSharpFunc<Folded<Cal.Permission, result>, FSharpFunc<Folded<Cal.Permission, result>, FSharpFunc<FSharpList<Cal.Position>, result>>>> fPermissionSequence, FSharpFunc<context, FSharpFunc<Cal.Property, FSharpFunc<Cal.PermissionInfo, FSharpFunc<FSharpList<Cal.Position>, result>>>> fPermission, FSharpFunc<context, result> fPropertyEmpty, FSharpFunc<context, FSharpFunc<Folded<Cal.Property, result>, FSharpFunc<Folded<Cal.Property, result>, FSharpFunc<FSharpList<Cal.Position>, result>>>> fPropertySequence, FSharpFunc<context, FSharpFunc<Cal.Property, FSharpFunc<string, FSharpFunc<FSharpList<Cal.Position>, result>>>> fPropertyNull, FSharpFunc<context, FSharpFunc<Cal.Property, FSharpFunc<string, FSharpFunc<string, FSharpFunc<FSharpList<Cal.Position>, result>>>>> fStringProperty, FSharpFunc<context, FSharpFunc<Cal.Property, FSharpFunc<string, FSharpFunc<string, FSharpFunc<FSharpList<string>, FSharpFunc<FSharpList<Cal.Position>, result>>>>>> fOptionStringProperty, FSharpFunc<context, FSharpFunc<Cal.Property, FSharpFunc<string, FSharpFunc<int, FSharpFunc<FSharpList<Cal.Position>, result>>>>> fIntProperty, FSharpFunc<context, FSharpFunc<Cal.Property, FSharpFunc<string, FSharpFunc<Cal.ObjectReference, FSharpFunc<FSharpList<Cal.Position>, result>>>>> fObjectReferenceProperty, FSharpFunc<context, FSharpFunc<Cal.Property, FSharpFunc<string, FSharpFunc<Cal.Identifier, FSharpFunc<Cal.Identifier, FSharpFunc<FSharpList<Cal.Position>, result>>>>>> fSourceFieldProperty, FSharpFunc<context, FSharpFunc<Cal.Property, FSharpFunc<string, FSharpFunc<Cal.PermissionInfo, FSharpFunc<FSharpList<Cal.Position>, result>>>>> fPermissionProperty, FSharpFunc<context, FSharpFunc<Cal.Property, FSharpFunc<string, FSharpFunc<Folded<Cal.Expression, result>, FSharpFunc<FSharpList<Cal.Position>, result>>>>> fExpressionProperty, FSharpFunc<context, FSharpFunc<Cal.Property, FSharpFunc<FSharpList<Cal.TableRelation>, FSharpFunc<FSharpList<Cal.Position>, result>>>> fTableRelationProperty, FSharpFunc<context, FSharpFunc<Cal.Property, FSharpFunc<string, FSharpFunc<Cal.ViewExpression, FSharpFunc<FSharpList<Cal.Position>, result>>>>> fViewProperty, FSharpFunc<context, FSharpFunc<Cal.Property, FSharpFunc<string, FSharpFunc<FSharpList<Cal.CalcFilter>, FSharpFunc<FSharpList<Cal.Position>, result>>>>> fLinkProperty, FSharpFunc<context, FSharpFunc<Cal.Property, FSharpFunc<Cal.CalcFormula, FSharpFunc<FSharpList<Cal.Position>, result>>>> fCalcFormulaProperty, FSharpFunc<context, FSharpFunc<Cal.Property, FSharpFunc<string, FSharpFunc<FSharpList<Cal.Identifier>, FSharpFunc<FSharpList<Cal.Position>, result>>>>> fFieldListProperty, FSharpFunc<context, FSharpFunc<Cal.Property, FSharpFunc<string, FSharpFunc<Folded<Tuple<FSharpOption<Cal.VariableDeclarations>, Cal.Statement, FSharpList<Cal.Position>>, result>, FSharpFunc<FSharpList<Cal.Position>, result>>>>> fTrigger, FSharpFunc<context, FSharpFunc<Cal.Property, FSharpFunc<Folded<Cal.Permission, result>, FSharpFunc<FSharpList<Cal.Position>, result>>>> fPermissions, FSharpFunc<context, FSharpFunc<Cal.Property, FSharpFunc<string, FSharpFunc<Folded<Cal.Action, result>, FSharpFunc<FSharpList<Cal.Position>, result>>>>> fActions, FSharpFunc<context, FSharpFunc<int, FSharpFunc<FSharpOption<int>, FSharpFunc<string, FSharpFunc<Folded<Cal.Property, result>, FSharpFunc<FSharpList<Cal.Position>, result>>>>>> fAction, FSharpFunc<context, FSharpFunc<Folded<Cal.Action, result>, FSharpFunc<Folded<Cal.Action, result>, result>>> fActionSequence, FSharpFunc<context, FSharpFunc<Cal.Property, FSharpFunc<string, FSharpFunc<Folded<Cal.MenuItem, result>, FSharpFunc<FSharpList<Cal.Position>, result>>>>> fMenuItems, FSharpFunc<context, result> fMenuItemEmpty, FSharpFunc<context, FSharpFunc<Folded<Cal.MenuItem, result>, FSharpFunc<Folded<Cal.MenuItem, result>, result>>> fMenuItemSequence, FSharpFunc<context, FSharpFunc<Folded<Cal.Property, result>, FSharpFunc<FSharpList<Cal.Position>, result>>> fMenuItem, FSharpFunc<context, FSharpFunc<Folded<Cal.Property, result>, FSharpFunc<FSharpList<Cal.Position>, result>>> fObjectProperties, FSharpFunc<context, FSharpFunc<Folded<Cal.Property, result>, FSharpFunc<FSharpList<Cal.Position>, result>>> fProperties)
            {
                // The permission handlers: fPermissionEmpty needs only the context,
                // fPermissionSequence joins two folded permissions and then takes positions, and
                // fPermission receives one Cal.Property with its Cal.PermissionInfo.
                this.amo = fPermissionEmpty;
                this.amp = fPermissionSequence;
                this.amq = fPermission;
                // Same Empty/Sequence shape as the permission handlers, but over
                // Folded<Cal.Property, result>.
                this.amr = fPropertyEmpty;
                this.ams = fPropertySequence;
                // From here each property handler receives the Cal.Property first and then a
                // string, followed by the value of its kind. fTableRelationProperty,
                // fCalcFormulaProperty and fPermissions get no string. The curried types fix this
                // order, so a handler must take its arguments in exactly this sequence.
                this.amt = fPropertyNull;
                this.amu = fStringProperty;
                // fOptionStringProperty receives a list of strings after its two strings, where
                // fStringProperty stops at the two strings.
                this.amv = fOptionStringProperty;
                this.amw = fIntProperty;
                this.amx = fObjectReferenceProperty;
                this.amy = fSourceFieldProperty;
                this.amz = fPermissionProperty;
                // fExpressionProperty gets its expression as a Folded<Cal.Expression, result>
                // rather than a raw Cal.Expression, unlike the plain values handed to the handlers
                // above it.
                this.ana = fExpressionProperty;
                this.anb = fTableRelationProperty;
                this.anc = fViewProperty;
                this.ane = fLinkProperty;
                this.anf = fCalcFormulaProperty;
                this.ang = fFieldListProperty;
                // fTrigger's folded body is over a triple of an optional Cal.VariableDeclarations,
                // a Cal.Statement and a position list, so a trigger without declarations carries
                // None in the first item.
                this.anh = fTrigger;
                this.ani = fPermissions;
                this.anj = fActions;
                // fAction receives an int, an optional int and a string as separate curried
                // arguments before its folded properties. These are the same three values that
                // PageCombiners packs into one tuple for a page control.
                this.ank = fAction;
                // fActionSequence, like fMenuItemSequence, takes no position list, unlike
                // fPropertySequence and fPermissionSequence.
                this.anl = fActionSequence;
                this.anm = fMenuItems;
                this.ann = fMenuItemEmpty;
                this.ano = fMenuItemSequence;
                // fMenuItem gets only folded properties and positions, with no Cal.Property or
                // string before them.
                this.anp = fMenuItem;
                // fObjectProperties and fProperties have the identical type: context, then folded
                // properties, then positions. The compiler cannot catch these two arguments being
                // swapped, so check their order when calling this constructor.
                this.anq = fObjectProperties;
                this.anr = fProperties;
            }

            /// <summary>
            /// Formats the record with F# structured printing "%+A". The PrintfFormat type
            /// arguments describe a format that consumes exactly one PropertyCombiners value and
            /// yields a string, and Invoke(this) supplies that value. Stored functions are printed
            /// as values and never called.
            /// </summary>
            public override string ToString()
            {
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PropertyCombiners<context, result>, string>, Unit, string, string, PropertyCombiners<context, result>>("%+A")).Invoke(this);
            }
        }

        /// <summary>
        /// Holds the five handlers for a form: an empty and a sequence handler for control lists,
        /// one per control, one for a whole control list, and one for the request form.
        /// </summary>
        [Serializable]
        public sealed class FormCombiners<context, result>
        {
            /// <summary>
            /// Hiding each backing field from the debugger leaves only the matching public
            /// f-prefixed property visible, so each handler shows once when the record is
            /// inspected.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<context, result> formControlEmpty;
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<context, FSharpFunc<Folded<Cal.FormControl, result>, FSharpFunc<Folded<Cal.FormControl, result>, result>>> formControlSequence;
            /// <summary>
            /// The six-item tuple, an int followed by five strings, is passed whole as one argument
            /// after the Cal.FormControl. Its items have no names, so a handler must tell them
            /// apart by position.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<context, FSharpFunc<Cal.FormControl, FSharpFunc<Tuple<int, string, string, string, string, string>, FSharpFunc<Folded<Cal.Property, result>, FSharpFunc<FSharpList<Cal.Position>, result>>>>> formControl;
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<context, FSharpFunc<Folded<Cal.FormControl, result>, FSharpFunc<FSharpList<Cal.Position>, result>>> formControls;
            /// <summary>
            /// requestForm receives the folded Cal.Properties and then the folded Cal.FormControls,
            /// then positions. Both folded values share the result type, so that one type must
            /// stand for a property block as well as a control list.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<context, FSharpFunc<Folded<Cal.Properties, result>, FSharpFunc<Folded<Cal.FormControls, result>, FSharpFunc<FSharpList<Cal.Position>, result>>>> requestForm;

            /// <summary>
            /// These read-only properties return the stored fields unchanged. The fields are
            /// readonly, so a handler cannot be replaced after construction; changing one means
            /// building a new record.
            /// </summary>
            public FSharpFunc<context, result> fFormControlEmpty
            {
                get
                { return this.formControlEmpty; }
            }

            public FSharpFunc<context, FSharpFunc<Folded<Cal.FormControl, result>, FSharpFunc<Folded<Cal.FormControl, result>, result>>> fFormControlSequence
            {
                get
                { return this.formControlSequence; }
            }

            public FSharpFunc<context, FSharpFunc<Cal.FormControl, FSharpFunc<Tuple<int, string, string, string, string, string>, FSharpFunc<Folded<Cal.Property, result>, FSharpFunc<FSharpList<Cal.Position>, result>>>>> fFormControl
            {
                get
                { return this.formControl; }
            }

            public FSharpFunc<context, FSharpFunc<Folded<Cal.FormControl, result>, FSharpFunc<FSharpList<Cal.Position>, result>>> fFormControls
            {
                get
                { return this.formControls; }
            }

            public FSharpFunc<context, FSharpFunc<Folded<Cal.Properties, result>, FSharpFunc<Folded<Cal.FormControls, result>, FSharpFunc<FSharpList<Cal.Position>, result>>>> fRequestForm
            {
                get
                { return this.requestForm; }
            }

            /// <summary>
            /// Stores the five handlers in parameter order without checks. fFormControls takes one
            /// folded value plus positions, while fFormControlSequence joins two folded values and
            /// takes no positions.
            /// </summary>
            public FormCombiners(FSharpFunc<context, result> fFormControlEmpty, FSharpFunc<context, FSharpFunc<Folded<Cal.FormControl, result>, FSharpFunc<Folded<Cal.FormControl, result>, result>>> fFormControlSequence, FSharpFunc<context, FSharpFunc<Cal.FormControl, FSharpFunc<Tuple<int, string, string, string, string, string>, FSharpFunc<Folded<Cal.Property, result>, FSharpFunc<FSharpList<Cal.Position>, result>>>>> fFormControl, FSharpFunc<context, FSharpFunc<Folded<Cal.FormControl, result>, FSharpFunc<FSharpList<Cal.Position>, result>>> fFormControls, FSharpFunc<context, FSharpFunc<Folded<Cal.Properties, result>, FSharpFunc<Folded<Cal.FormControls, result>, FSharpFunc<FSharpList<Cal.Position>, result>>>> fRequestForm)
            {
                this.formControlEmpty = fFormControlEmpty;
                this.formControlSequence = fFormControlSequence;
                this.formControl = fFormControl;
                this.formControls = fFormControls;
                this.requestForm = fRequestForm;
            }

            public override string ToString()
            {
                // Same "%+A" structured formatting as PropertyCombiners.ToString, typed for
                // FormCombiners.
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<FormCombiners<context, result>, string>, Unit, string, string, FormCombiners<context, result>>("%+A")).Invoke(this);
            }
        }

        /// <summary>
        /// Mirrors FormCombiners for pages, with the same five roles and the same readonly,
        /// debugger-hidden fields behind public properties.
        /// </summary>
        [Serializable]
        public sealed class PageCombiners<context, result>
        {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<context, result> pageControlEmpty;
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<context, FSharpFunc<Folded<Cal.PageControl, result>, FSharpFunc<Folded<Cal.PageControl, result>, result>>> pageControlSequence;
            /// <summary>
            /// A page control's extra data is a three-item tuple of an int, an optional int (None
            /// when absent) and a string, narrower than the six-item tuple a form control gets.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<context, FSharpFunc<Cal.PageControl, FSharpFunc<Tuple<int, FSharpOption<int>, string>, FSharpFunc<Folded<Cal.Property, result>, FSharpFunc<FSharpList<Cal.Position>, result>>>>> pageControl;
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<context, FSharpFunc<Folded<Cal.PageControl, result>, FSharpFunc<FSharpList<Cal.Position>, result>>> pageControls;
            /// <summary>
            /// requestPage takes the folded Cal.Properties before the folded Cal.PageControls, the
            /// same order as requestForm, so handlers for both can be written alike.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            internal readonly FSharpFunc<context, FSharpFunc<Folded<Cal.Properties, result>, FSharpFunc<Folded<Cal.PageControls, result>, FSharpFunc<FSharpList<Cal.Position>, result>>>> requestPage;

            public FSharpFunc<context, result> fPageControlEmpty
            {
                get
                { return this.pageControlEmpty; }
            }

            public FSharpFunc<context, FSharpFunc<Folded<Cal.PageControl, result>, FSharpFunc<Folded<Cal.PageControl, result>, result>>> fPageControlSequence
            {
                get
                { return this.pageControlSequence; }
            }

            public FSharpFunc<context, FSharpFunc<Cal.PageControl, FSharpFunc<Tuple<int, FSharpOption<int>, string>, FSharpFunc<Folded<Cal.Property, result>, FSharpFunc<FSharpList<Cal.Position>, result>>>>> fPageControl
            {
                get
                { return this.pageControl; }
            }

            public FSharpFunc<context, FSharpFunc<Folded<Cal.PageControl, result>, FSharpFunc<FSharpList<Cal.Position>, result>>> fPageControls
            {
                get
                { return this.pageControls; }
            }

            public FSharpFunc<context, FSharpFunc<Folded<Cal.Properties, result>, FSharpFunc<Folded<Cal.PageControls, result>, FSharpFunc<FSharpList<Cal.Position>, result>>>> fRequestPage
            {
                get
                { return this.requestPage; }
            }

            /// <summary>
            /// Stores the five handlers in parameter order. A null is kept as is and only fails
            /// when that handler is called.
            /// </summary>
            public PageCombiners(FSharpFunc<context, result> fPageControlEmpty, FSharpFunc<context, FSharpFunc<Folded<Cal.PageControl, result>, FSharpFunc<Folded<Cal.PageControl, result>, result>>> fPageControlSequence, FSharpFunc<context, FSharpFunc<Cal.PageControl, FSharpFunc<Tuple<int, FSharpOption<int>, string>, FSharpFunc<Folded<Cal.Property, result>, FSharpFunc<FSharpList<Cal.Position>, result>>>>> fPageControl, FSharpFunc<context, FSharpFunc<Folded<Cal.PageControl, result>, FSharpFunc<FSharpList<Cal.Position>, result>>> fPageControls, FSharpFunc<context, FSharpFunc<Folded<Cal.Properties, result>, FSharpFunc<Folded<Cal.PageControls, result>, FSharpFunc<FSharpList<Cal.Position>, result>>>> fRequestPage)
            {
                this.pageControlEmpty = fPageControlEmpty;
                this.pageControlSequence = fPageControlSequence;
                this.pageControl = fPageControl;
                this.pageControls = fPageControls;
                this.requestPage = fRequestPage;
            }

            public override string ToString()
            {
                // Same "%+A" structured formatting, typed for PageCombiners; invoking it reads the
                // fields but calls none of the stored functions.
                return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<PageCombiners<context, result>, string>, Unit, string, string, PageCombiners<context, result>>("%+A")).Invoke(this);
            }
        }
    }
}
