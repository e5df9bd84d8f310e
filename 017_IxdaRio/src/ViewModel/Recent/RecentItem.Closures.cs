/*
 * Constructors of the closure classes behind the recent-item commands; each one stores the item
 * view model it acts on in its @this field.
 */
namespace IxdaRio.ViewModel.Recent {
  internal static partial class RecentItem {
    internal sealed partial class OpenAction<TArg> {
      /// <summary>
      /// The same item is captured by every closure built from it.
      /// </summary>
      internal OpenAction(RecentItemViewModel @this) { this.@this = @this; }
    }
    internal sealed partial class RemoveAction<TArg> {
      internal RemoveAction(RecentItemViewModel @this) { this.@this = @this; }
    }
    internal sealed partial class ClearAllAction<TArg> {
      internal ClearAllAction(RecentItemViewModel @this) { this.@this = @this; }
    }
    internal sealed partial class ExistsPredicate<TArg> {
      internal ExistsPredicate(RecentItemViewModel @this) { this.@this = @this; }
    }
    internal sealed partial class RevealAction<TArg> {
      internal RevealAction(RecentItemViewModel @this) { this.@this = @this; }
    }
  }
}
