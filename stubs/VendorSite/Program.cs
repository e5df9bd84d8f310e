// Entry of the vendor-site stand-in (see Site.cs): answers at PRISM_SITE_URL (default http://localhost:5780/) until
// Ctrl+C. Options: --release-file FILE (default release.xml beside the program), --feedback-file FILE (default
// feedback.log beside the program).
using System;
using System.IO;
using System.Threading;

namespace VendorSite {

  public static class Program {
    public const string SiteSetting = "PRISM_SITE_URL";
    public const string DefaultRoot = "http://localhost:5780/";

    public static int Main(string[] args) {
      string url = Environment.GetEnvironmentVariable(SiteSetting);
      string releaseFile = Path.Combine(AppContext.BaseDirectory, "release.xml");
      string feedbackFile = Path.Combine(AppContext.BaseDirectory, "feedback.log");
      for (int i = 0; i < args.Length; i++) {
        if (args[i] == "--release-file" && i + 1 < args.Length)
          releaseFile = Path.GetFullPath(args[++i]);
        else if (args[i] == "--feedback-file" && i + 1 < args.Length)
          feedbackFile = Path.GetFullPath(args[++i]);
        else {
          Console.Error.WriteLine($"Unknown argument {args[i]}. Usage: VendorSite [--release-file FILE] [--feedback-file FILE]");
          return 1;
        }
      }
      Site site;
      try {
        site = new Site(new Uri(string.IsNullOrWhiteSpace(url) ? DefaultRoot : url), releaseFile, feedbackFile);
        site.Start();
      }
      catch (Exception ex) {
        Console.Error.WriteLine($"The site stand-in cannot start: {ex.Message}");
        return 1;
      }
      using (site) {
        var stop = new ManualResetEventSlim();
        Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.Set(); };
        Console.WriteLine($"Site stand-in listening at {site.Root} (Ctrl+C stops it)");
        Console.WriteLine($"Release document: {site.ReleaseFile}");
        Console.WriteLine($"Feedback is appended to: {site.FeedbackFile}");
        stop.Wait();
      }
      return 0;
    }
  }
}
