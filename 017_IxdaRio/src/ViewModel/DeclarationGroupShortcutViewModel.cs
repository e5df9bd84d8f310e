/*
 * View model for one declaration group shortcut, exposing its name, node type and item count.
 * Hover and press state are forwarded to the matching declaration title of the current object,
 * looked up through the projection context on every change, and the go-to command navigates to
 * that title.
 */
using System.Windows.Input;

namespace IxdaRio.ViewModel
{
    [System.Serializable]
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.ObjectType)]
    [Microsoft.FSharp.Core.SealedAttribute()]
    public sealed class DeclarationGroupShortcutViewModel : ObjectElementViewModel
    {
        internal OutlineNodeTypes nodeType;
        internal int itemCount;
        /// <summary>
        /// Supplies the current object, through its fge member, for every title lookup and
        /// navigation below.
        /// </summary>
        internal ProjectionContextViewModel context;
        internal string name;
        internal bool isMouseOver;
        internal bool isMouseDown;

        public string Name
        {
            get => name;
        }

        public OutlineNodeTypes OutlineType
        {
            get => nodeType;
        }

        public int ItemCount
        {
            get => itemCount;
        }

        public bool IsMouseOver
        {
            get => isMouseOver;
            set
            {
                // The title is touched only when SetAndThen returns true. If the current object
                // has no title for this node type, the flag is still stored but nothing is
                // highlighted.
                if (SetAndThen<bool>(ref isMouseOver, value, "IsMouseOver"))
                {
                    var title = context.fge.CurrentObject.GetDeclarationTitle(nodeType);
                    if (title is null)
                    {
                        return;
                    }

                    // Uses the stored field, so the highlight mirrors the state just set.
                    title.Value.IsHighlighted = isMouseOver;
                }
            }
        }

        public bool IsMouseDown
        {
            get => isMouseDown;
            set
            {
                if (SetAndThen<bool>(ref isMouseDown, value, "IsMouseDown"))
                {
                    var title = context.fge.CurrentObject.GetDeclarationTitle(nodeType);
                    if (title is null)
                    {
                        return;
                    }

                    // Pressing marks the title as navigating, and releasing clears it.
                    title.Value.IsNavigating = isMouseDown;
                }
            }
        }

        // commands

        public ICommand GoToCommand
        {
            // A fresh command is built on each read, and its parameter is ignored.
            get => FuncCommand.New(
                    Microsoft.FSharp.Core.FSharpFunc<object, Microsoft.FSharp.Core.Unit>.FromConverter(
                            _ =>
                            {
                                var title = context.fge.CurrentObject.GetDeclarationTitle(nodeType);
                                if (title is null)
                                {
                                    // With no title for this node type, navigation is skipped and
                                    // null is returned as the unit result.
                                    return null;
                                }

                                context.fge.CurrentObject.GoToDeclarationTitle(nodeType);

                                return null;
                            }
                        )
                );
        }
    }
}
