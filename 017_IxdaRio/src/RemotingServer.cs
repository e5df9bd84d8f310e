using System;
using Vallavan.Remoting.Interface.Services;

namespace IxdaRio
{
    [Serializable]
    public partial class RemotingServer : IPrismForALServer
    {
        // fields
        internal IApp app;
    }
}
