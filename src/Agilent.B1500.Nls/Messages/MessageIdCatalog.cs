using System;
using System.Globalization;
using System.Xml.Linq;

namespace Agilent.B1500.Nls.Messages
{
  /// <summary>
  /// This class delivers the numerical ids of NLS message keys, read from
  /// the same file as the MessageCatalog.
  /// </summary>
  public class MessageIdCatalog
  {
    #region Static methods

    /// <summary>
    /// Uses the same Message elements as MessageCatalog; a known key without an Id attribute throws
    /// like an unknown key.
    /// </summary>
    public static int GetItem(string key)
    {
      XElement message = MessageCatalog.FindMessage(key);
      XAttribute id = (message == null) ? null : message.Attribute("Id");
      if (id == null)
      {
        throw new MessageIdCatalogException(key);
      }
      // Invariant culture, so a value such as "-241" parses the same under any current culture.
      return Int32.Parse(id.Value, CultureInfo.InvariantCulture);
    }

    #endregion
  }
}
