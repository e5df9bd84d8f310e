using System;
using Vallavan.Base;
using Vallavan.Core;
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
