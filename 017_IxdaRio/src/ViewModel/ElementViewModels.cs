/*
 * Element view models that each pin one source Position, reported by TryPosition as Some, never
 * None. TabularViewModel carries a key, a value and an optional tooltip as plain strings.
 * GenericTabularViewModel instead builds its key and value UI elements from functions applied to
 * the context, wrapped in LazyCache. SortingViewModel exposes a key and a cached UI element. Both
 * constructors shown store the context through the ObjectElementViewModel base field and end by
 * setting initState to 1.
 */
using Vallavan.Basis;
using Vallavan.Syntax;
using Microsoft.FSharp.Core;
using System;
using System.Windows;

namespace IxdaRio.ViewModel
{
    [Serializable]
    public sealed class TabularViewModel : ObjectElementViewModel
    {
        internal string value;
        internal string tooltip;
        internal Position position;
        internal string key;

        public TabularViewModel(ProjectionContextViewModel context, Position position, string key, string value, string tooltip = null)
        {
            ((ObjectElementViewModel)this).context = context;
            this.position = position;
            this.key = key;
            this.value = value;
            this.tooltip = tooltip;
            this.initState = 1;
        }

        public string Key => key;
        
        public string Value => value;
        
        public string ToolTipLabel => tooltip;

        public override FSharpOption<Position> TryPosition => FSharpOption<Position>.Some(position);
    }

    [Serializable]
    public sealed class GenericTabularViewModel : ObjectElementViewModel
    {
        internal Position position;
        internal FSharpOption<bool> emptyKey;
        internal LazyCache<UIElement> keyUI;
        internal LazyCache<UIElement> valueUI;

        public GenericTabularViewModel(ProjectionContextViewModel context, Position position, FSharpFunc<ProjectionContextViewModel, UIElement> key, FSharpFunc<ProjectionContextViewModel, UIElement> value, FSharpOption<bool> emptyKey)
        {
            ((ObjectElementViewModel)this).context = context;
            this.position = position;
            this.emptyKey = emptyKey;
            // Each lambda captures the constructor's context and the given function, so the key
            // and value functions are not called in the constructor itself, only when LazyCache
            // invokes the wrapped function.
            this.keyUI = new LazyCache<UIElement>(FuncConvert.FromFunc(() => key.Invoke(context)));
            this.valueUI = new LazyCache<UIElement>(FuncConvert.FromFunc(() => value.Invoke(context)));
            this.initState = 1;
        }

        public UIElement KeyUI => keyUI.Value;

        /// <summary>
        /// F# represents None as null, so the type pattern fails for None. HasKey is therefore true
        /// for None or Some(false), and only Some(true) hides the key.
        /// </summary>
        public bool HasKey =>
            emptyKey is not FSharpOption<bool> p || p.Value == false;

        public UIElement ValueUI => valueUI.Value;

        public override FSharpOption<Position> TryPosition => FSharpOption<Position>.Some(position);
    }

    [Serializable]
    public sealed class SortingViewModel : ObjectElementViewModel
    {
        internal Position position;
        internal string key;
        internal LazyCache<UIElement> ui;

        public string Key => key;

        public UIElement UI => ui.Value;

        public override FSharpOption<Position> TryPosition => FSharpOption<Position>.Some(position);
    }
}
