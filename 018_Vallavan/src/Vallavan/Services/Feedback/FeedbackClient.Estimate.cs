namespace Vallavan.Services.Feedback
{
  public static partial class FeedbackClient
  {
    /// <summary>Characters of the feedback element, the product, version, machine-id and sender lines.</summary>
    internal const long envelopeAllowance = 400L;

    /// <summary>Characters of one element's tags, indentation, line break and (for a sample) filename attribute.</summary>
    internal const long elementAllowance = 100L;

    /// <summary>Base64 text length of n bytes: four characters for every started three bytes.</summary>
    internal static long base64Length(long bytes) => bytes <= 0L ? 0L : 4L * ((bytes + 2L) / 3L);

    /// <summary>
    /// The length of the XML text toXml builds, estimated before it is built, in the same unit
    /// as MaxPayloadLength: the message as text, the log, attachment, screenshot and diagnostics
    /// each as base64 in its own element (a part of zero bytes adds no element).
    /// </summary>
    public static long estimatePayloadLength(long messageLength, long logBytes, long attachmentBytes, long screenshotBytes, long diagnosticsBytes)
    {
      long length = envelopeAllowance + elementAllowance + (messageLength > 0L ? messageLength : 0L);
      foreach (long part in new[] { logBytes, attachmentBytes, screenshotBytes, diagnosticsBytes })
        if (part > 0L)
          length += elementAllowance + base64Length(part);
      return length;
    }
  }
}
