using IxdaRio.BcService;
using Xunit;

namespace Vallavan.Tests;

public class BcServiceTests
{
    [Fact]
    public void A_connection_string_gives_the_server_its_endpoints_and_the_credentials()
    {
        var onPrem = BcServiceInfo.ServiceInfo.TryParse("https://alice:secret@127.0.0.1:7046/BC?Tenant=default");
        Assert.True(onPrem.IsValueSome);
        var (service, credentials) = (onPrem.Item.Item1, onPrem.Item.Item2);
        Assert.Equal("OnPrem", service.ServiceType);
        Assert.Equal("127.0.0.1", service.Host);
        Assert.StartsWith("http://127.0.0.1:7049/BC/dev/packages", service.DevPackagesUrl.ToString());
        Assert.True(credentials.IsBasicCredentials);

        var cloud = BcServiceInfo.ServiceInfo.TryParse("https://businesscentral.dynamics.com/Production");
        Assert.Equal("Cloud", cloud.Item.Item1.ServiceType);
        Assert.True(BcServiceInfo.ServiceInfo.TryParse("ftp://server/x").IsValueNone);
    }
}
