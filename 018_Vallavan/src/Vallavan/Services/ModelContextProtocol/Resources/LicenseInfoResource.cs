/*
 * Exposes the license state as a JSON MCP resource: each read calls the injected source's build
 * function and serializes the McpLicenseInfo it returns through ResourceSerializer.
 */
using System;
using ModelContextProtocol.Server;
using Vallavan.Services.ModelContextProtocol.Tools;

namespace Vallavan.Services.ModelContextProtocol.Resources;

[Serializable]
[McpServerResourceType]
public sealed class LicenseInfoResource
{
    internal McpLicenseInfoSource licenseInfo;

    public LicenseInfoResource(McpLicenseInfoSource licenseInfo) => this.licenseInfo = licenseInfo;

    [McpServerResource(UriTemplate = "mcp://license/status", Name = "license", Title = "License Information", MimeType = "application/json")]
    [System.ComponentModel.Description("Lists the tools and resources that need no license, and each gated feature with its enabled flag and the tools and resources it covers. Every tool and resource is registered whatever the license: a tool whose feature is disabled fails the call with code 'feature_not_licensed', and every resource stays readable in any session.")]
    public string GetLicenseInfo()
    {
        var licenseInfo = this.licenseInfo;

        // build is called with a null argument on every read rather than once in the constructor,
        // so this class keeps nothing from an earlier read.
        return ResourceSerializer.toJson<McpLicenseInfo>(licenseInfo.build.Invoke(null));
    }
}
