using System;
using Serilog;
using Vallavan.Services;

namespace IxdaRio
{
  public sealed partial class VallavanSite
  {
    /// <summary>Initialisation state of the shared site (2 while the first instance is built, 3 after).</summary>
    internal static int ast;

    internal ILogger logger;

    static VallavanSite()
    {
      // The bootstrap holder creates the event and the first (Production) instance.
      _ = ReloadWorkspaceTasks.SiteBootstrap.BootstrapState;
    }

    internal VallavanSite( SiteEnvironment environment, ILogger logger )
    {
      this.environment = environment;
      this.logger = logger;
    }
  }
}

namespace Vallavan.Services
{
  /// <summary>
  /// Where the vendor site is reached: the PRISM_SITE_URL setting (environment variable), by
  /// default a service on this machine, so no run reaches a remote host unless told to.
  /// </summary>
  public static class SiteAddress
  {
    public const string Setting = "PRISM_SITE_URL";

    public const string DefaultRoot = "http://localhost:5780/";

    public static Uri Root
    {
      get
      {
        string text = Environment.GetEnvironmentVariable( Setting );
        if ( string.IsNullOrWhiteSpace( text ) )
          text = DefaultRoot;
        return new Uri( text.EndsWith( "/", StringComparison.Ordinal ) ? text : text + "/" );
      }
    }
  }
}
