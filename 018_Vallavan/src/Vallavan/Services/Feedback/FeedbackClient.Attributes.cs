using System.Linq;
using System.Xml.Linq;

namespace Vallavan.Services.Feedback
{
  public static partial class FeedbackClient
  {
    /// <summary>The value of the element's first attribute with that local name, or null when it has none.</summary>
    internal static string attr(XElement element, string name) =>
      element?.Attributes().Where(new AttributeNameMatcher(name).Invoke).Select(AttributeValueSelector.Invoke).FirstOrDefault();
  }
}
