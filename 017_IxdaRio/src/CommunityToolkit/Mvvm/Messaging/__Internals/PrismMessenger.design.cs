#pragma warning disable
namespace CommunityToolkit.Mvvm.Messaging.__Internals
{
    /// <inheritdoc cref="CommunityToolkit.Mvvm.Messaging.IMessengerExtensions"/>
    [global::System.CodeDom.Compiler.GeneratedCode("CommunityToolkit.Mvvm.SourceGenerators.IMessengerRegisterAllGenerator", "8.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    [global::System.Obsolete("This type is not intended to be used directly by user code")]
    [global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMembers(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicMethods)]
    internal static class __IMessengerExtensions
    {
        /// <summary>
        /// Creates an action to perform batch registrations for <see cref="global::IxdaRio.ObjectPage"/>.
        /// </summary>
        /// <param name="_"><see cref="global::CommunityToolkit.Mvvm.Messaging.IMessengerExtensions"/></param>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Obsolete("This method is not intended to be called directly by user code")]
        public static global::System.Action<global::CommunityToolkit.Mvvm.Messaging.IMessenger, object> CreateAllMessagesRegistrator(this global::IxdaRio.ObjectPage _)
        {
            /* Global syntax is omitted to avoid conflicts in case the
             * "CommunityToolkit.Mvvm.Messaging" namespace is imported.
             * https://github.com/CommunityToolkit/dotnet/issues/621 */
            void RegisterAll(global::CommunityToolkit.Mvvm.Messaging.IMessenger messenger, object recipient)
            {
                // The cast throws if the recipient is not an ObjectPage, so callers must pass the
                // same kind of object the registrator was built for.
                global::IxdaRio.ObjectPage @this = (global::IxdaRio.ObjectPage)recipient;

                /* Global syntax is omitted to avoid possible collisions with
                 * methods imported via "using static" directives.
                 * https://github.com/CommunityToolkit/dotnet/issues/620 */
                CommunityToolkit.Mvvm.Messaging.IMessengerExtensions.Register<global::IxdaRio.Mvvm.Messaging.Messages.RevealSelectedObjectIndexNodeMessage>(messenger, @this);
                // This overload sends each message to the recipient's own Receive method, so
                // ObjectPage must handle both message types. Registering one recipient twice for
                // the same type throws, so run this action at most once per recipient.
                CommunityToolkit.Mvvm.Messaging.IMessengerExtensions.Register<global::IxdaRio.Mvvm.Messaging.Messages.WorkspaceClosingMessage>(messenger, @this);
            }

            // The local function captures no state, so one delegate can serve every ObjectPage
            // instance.
            return RegisterAll;
        }

        /// <summary>
        /// Creates an action to perform batch registrations for <see cref="global::IxdaRio.ObjectPage"/>.
        /// </summary>
        /// <typeparam name="TToken">The type of token to identify the recipient that published a message.</typeparam>
        /// <param name="_"><see cref="global::CommunityToolkit.Mvvm.Messaging.IMessengerExtensions"/></param>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Obsolete("This method is not intended to be called directly by user code")]
        public static global::System.Action<global::CommunityToolkit.Mvvm.Messaging.IMessenger, object, TToken> CreateAllMessagesRegistratorWithToken<TToken>(this global::IxdaRio.ObjectPage _)
            where TToken : global::System.IEquatable<TToken>
        {
            /* Global syntax is omitted to avoid conflicts in case the
             * "CommunityToolkit.Mvvm.Messaging" namespace is imported.
             * https://github.com/CommunityToolkit/dotnet/issues/621 */
            void RegisterAll(global::CommunityToolkit.Mvvm.Messaging.IMessenger messenger, object recipient, TToken token)
            {
                // Same cast rule as the tokenless form: a recipient of another type throws here.
                global::IxdaRio.ObjectPage @this = (global::IxdaRio.ObjectPage)recipient;

                /* Global syntax is omitted to avoid possible collisions with
                 * methods imported via "using static" directives.
                 * https://github.com/CommunityToolkit/dotnet/issues/620 */
                CommunityToolkit.Mvvm.Messaging.IMessengerExtensions.Register<global::IxdaRio.Mvvm.Messaging.Messages.RevealSelectedObjectIndexNodeMessage, TToken>(messenger, @this, token);
                // These registrations are tied to the token. A message sent with a different
                // token, or with none, does not reach them.
                CommunityToolkit.Mvvm.Messaging.IMessengerExtensions.Register<global::IxdaRio.Mvvm.Messaging.Messages.WorkspaceClosingMessage, TToken>(messenger, @this, token);
            }

            // Like the tokenless form, the delegate holds no state of its own; only the token
            // passed per call differs.
            return RegisterAll;
        }
    }
}
#pragma warning restore
