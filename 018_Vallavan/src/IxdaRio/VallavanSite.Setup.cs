using System;
using Serilog;
using Vallavan.Services;

namespace IxdaRio
{
  public sealed partial class VallavanSite
  {
    /// <summary>Initialisation state of the shared site (2 while the first instance is built, 3 after).</summary>
    internal static int initializationState;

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
  /// The PRISM_SITE_URL setting (environment variable) points the vendor site at this machine, where
  /// the site stand-in answers; unset, the site is the vendor's own (SiteEnvironment.Root).
  /// </summary>
  public static class SiteAddress
  {
    public const string Setting = "PRISM_SITE_URL";

    /// <summary>The set address (with a trailing '/'), or null when the setting is not set.</summary>
    public static Uri Root
    {
      get
      {
        string text = Environment.GetEnvironmentVariable( Setting );
        if ( string.IsNullOrWhiteSpace( text ) )
          return null;
        return new Uri( text.EndsWith( "/", StringComparison.Ordinal ) ? text : text + "/" );
      }
    }
  }
}
