using Microsoft.FSharp.Core;

namespace Vallavan.Index
{
    public static partial class IndexExtensions
    {
        /// <summary>The obsolete state of the declaration (its ObsoleteState property).</summary>
        public static Vallavan.Syntax.ObsoleteState __naa968d9bff2cba51bbf7f49c<T>(IMetaContainerIndexNode<T> node) => GetObsoleteState(node);

        public static Vallavan.Syntax.ObsoleteState ObsoleteStateOrDefault<T>(IMetaContainerIndexNode<T> node) => GetObsoleteState(node);

        /// <summary>The value of the named boolean property of the declaration, if it is set.</summary>
        public static FSharpOption<bool> __nd38ed1b4286e31f4db85854a<T>(IMetaContainerIndexNode<T> node, string name) => TryFindBooleanProperty(node, name);
    }
}
