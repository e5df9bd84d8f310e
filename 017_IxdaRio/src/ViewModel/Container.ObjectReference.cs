using Vallavan.Semantics;

namespace IxdaRio.ViewModel
{
    internal static partial class Container
    {
        /// <summary>Goes to the declaration a link of the object's view points at.</summary>
        internal static void gwn(ObjectReferenceViewModel @this, SemanticAnalysis.Link link) =>
            @this.context.Navigator.GoTo(new NavigatorOptions(link, null, ReloadPolicy.Load, NavigationErrorPolicy.Dialog));

        internal sealed partial class QuotedTextSequence
        {
            internal QuotedTextSequence(ObjectReferenceViewModel @this, string str, int pc, TextContent current)
            {
                this.@this = @this;
                this.str = str;
                this.pc = pc;
                this.current = current;
            }
        }
    }
}

namespace IxdaRio.ViewModel
{
    internal static partial class Container
    {
        internal sealed partial class UsageTypeLabels
        {
            internal UsageTypeLabels(ObjectUsageViewModel @this, int pc, string current)
            {
                this.@this = @this;
                this.pc = pc;
                this.current = current;
            }
        }
    }
}

namespace IxdaRio.ViewModel
{
    internal static partial class Container
    {
        internal sealed partial class UnqualifiedEquivalenceFilter
        {
            internal UnqualifiedEquivalenceFilter(ObjectUsedByViewModel @this) => this.@this = @this;
        }

        internal sealed partial class EquivalentTargetFilter
        {
            internal EquivalentTargetFilter(ObjectUsingViewModel @this) => this.@this = @this;
        }
    }
}
