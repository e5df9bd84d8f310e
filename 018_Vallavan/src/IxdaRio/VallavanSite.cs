/*
 * Turns the selected SiteEnvironment into the product's web and service addresses through one
 * process-wide instance. SetCurrent replaces that instance wholesale and raises EnvironmentChanged
 * only when the environment really differs. Every address member resolves a relative path against
 * the environment's Root, so callers that read Current after a switch get the new host.
 */
using System;
using System.Net.Http;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Serilog;
using Serilog.Events;
using Serilog.Parsing;
using static Microsoft.FSharp.Core.ExtraTopLevelOperators;
using static Microsoft.FSharp.Core.OptionModule;

using Vallavan.Basis;
using Vallavan.Basis.Net;
using Vallavan.Services;

namespace IxdaRio
{
  // Immutable.

  [Serializable, Sealed]
  [CompilationMapping( SourceConstructFlags.ObjectType )]
  public sealed partial class VallavanSite
  {
    /// <summary>
    /// Set once in the constructor. SetCurrent replaces the whole VallavanSite rather than mutating
    /// this field.
    /// </summary>
    internal SiteEnvironment environment;
    /// <summary>
    /// Static event source behind EnvironmentChanged; SetCurrent triggers it with the new
    /// environment only after Current already points at the new instance.
    /// </summary>
    internal static FSharpEvent<SiteEnvironment> environmentChanged;
    internal static VallavanSite current;

    public static VallavanSite Current => current;

    public static event FSharpHandler<SiteEnvironment> EnvironmentChanged
    {
      add { environmentChanged.Publish.AddHandler( value ); }
      remove { environmentChanged.Publish.RemoveHandler( value ); }
    }

    public SiteEnvironment Environment => environment;

    public static void SetCurrent( SiteEnvironment env, ILogger logger )
    {
      // Once Production is current, any switch away from it is only logged and refused, while
      // Staging to Production goes through. This dereferences current, so current must be set
      // before the first call. The == here compares references, which matches by case because each
      // case is one shared instance.
      if ( VallavanSite.current.environment == SiteEnvironment.Production && env != SiteEnvironment.Production )
        logger.Warning( "Refused site environment switch to {Environment} on an end-user build.", env );
      else
      {
        // Computed before the instance is replaced, so a Production to Production call still
        // rebuilds Current but raises no event.
        var changed = VallavanSite.current.environment != env;
        VallavanSite.current = new VallavanSite( env, logger );
        if ( changed )
        {
          logger.Warning( "Changed target site environment to {Environment}", env );
          // Raised after the assignment, so handlers that read Current see the new site.
          environmentChanged.Trigger( env );
        }
      }
    }

    /// <summary>
    /// Each address is resolved again on every read from this instance's environment; none is
    /// cached.
    /// </summary>
    public Uri FeedbackService => Environment.Resolve(@"feedback/post.cshtml");
    public Uri TrialLicenseService => Environment.Resolve(@"api/license/trial-request/create");
    
    public Uri PrivacyPolicy => Environment.Resolve(@"privacy-policy.pdf");
    public Uri Download => Environment.Resolve(@"PrismForCAL/Download");
    public Uri Learn => Environment.Resolve(@"learn.html");
    public Uri Troubleshoot => Environment.Resolve(@"PrismForCAL/Learn#TroubleshootingMirrors");
    public Uri UpgradeToStandardEdition => Environment.Resolve(@"PrismForCAL/Upgrade");
    
    public Uri LicenseServiceCheck => Environment.Resolve(@"api/license/check");
    /// <summary>The release document that ProductVersionClient.Check reads (the update check).</summary>
    public Uri ProductVersionService => Environment.Resolve(@"release.xml");
    public string LicenseServiceAuthKey => @"<license-service-auth-key>";
    public string LicenseServiceUserName => @"<license-service-user>";
    public string LicenseServicePassword => @"<license-service-password>";

    public Uri LicenseIssue( string licenseHash )
    {
        try
        {
            var env = environment;
            // The hash is percent-escaped before it goes into the query. A null hash makes
            // EscapeDataString throw, and that lands in the fallback below.
            var path = "license-issue?license=" + Uri.EscapeDataString(licenseHash);
            return new Uri(env.Root(), path);
        }
        catch (Exception ex)
        {
            Log.Error(ex, "Error getting license issue address");
            // The fallback keeps the same root and page but drops the query string.
            return new Uri(environment.Root(), "license-issue"); // fallback
        }
    }

    public HttpClient CreateHttpClient( string descriptor )
    {
      // Potential end-user environments get a plain client with no request logging; either way the
      // caller owns the returned client.
      if (PrismEnv.IsPotentialEndUserEnvironment)
        return new HttpClient();

      // Everywhere else, requests are logged at Debug level through the global Serilog logger,
      // tagged with the given descriptor.
      var logging = new HttpClientLogging( Log.Logger, LogEventLevel.Debug );
      logging.SetDescriptors( descriptor );
      return new HttpClient( logging.CreateHttpHandler( null ) );
    }

    /// <summary>
    /// Built and falls back in the same way as LicenseIssue, but for the license-invalid page.
    /// </summary>
    public Uri InvalidLicense(string licenseHash)
    {
        try
        {
            var env = environment;
            var path = "license-invalid?license=" + Uri.EscapeDataString(licenseHash);
            return new Uri(env.Root(), path);
        }
        catch (Exception ex)
        {
            Log.Error(ex, "Error getting invalid license address");
            return new Uri(environment.Root(), "license-invalid"); // fallback
        }
    }
  }
}
