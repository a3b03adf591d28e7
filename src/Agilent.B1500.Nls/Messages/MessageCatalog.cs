using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Linq;

namespace Agilent.B1500.Nls.Messages
{
  /// <summary>
  /// This class delivers the format strings of NLS messages, read once from
  /// the file Agilent.B1500.Nls.Messages.xml in the application's base directory.
  /// </summary>
  public class MessageCatalog
  {
    #region Static methods

    /// <summary>
    /// Returns the text of the key in the culture, else in its parent cultures,
    /// else the neutral text.
    /// </summary>
    public static string GetItem(string key, CultureInfo ci)
    {
      XElement message = FindMessage(key);
      // Walks ci, its parent, and so on, e.g. "ja-JP", "ja", then the invariant culture. An
      // unknown or null key skips the loop and throws.
      for (CultureInfo c = ci; message != null; c = c.Parent)
      {
        foreach (XElement text in message.Elements("Text"))
        {
          // A Text without a Culture attribute is the neutral text, matched by the invariant
          // culture's empty name.
          if (((string)text.Attribute("Culture") ?? String.Empty) == c.Name)
          {
            return text.Value;
          }
        }
        // The invariant culture is its own parent, so without this break the loop never ends.
        if (c.Name == String.Empty)
        {
          break;
        }
      }
      throw new MessageCatalogException(key);
    }

    #endregion

    #region Internal

    internal static XElement FindMessage(string key)
    {
      XElement message;
      // The null check comes first because TryGetValue throws on a null key.
      return ((key != null) && messages.TryGetValue(key, out message)) ? message : null;
    }

    #endregion

    #region Implementation

    private static Dictionary<string, XElement> Load()
    {
      Dictionary<string, XElement> messages = new Dictionary<string, XElement>();
      string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName);
      // Without the file the catalog stays empty and every lookup throws; loading does not fail.
      if (File.Exists(path))
      {
        foreach (XElement message in XDocument.Load(path).Root.Elements("Message"))
        {
          // A duplicate Key keeps the last Message. A Message without Key gives a null key, which
          // the dictionary rejects.
          messages[(string)message.Attribute("Key")] = message;
        }
      }
      return messages;
    }

    #endregion

    #region Fields

    private const string FileName = "Agilent.B1500.Nls.Messages.xml";
    /// <summary>
    /// Loaded once when the class is first used; later changes to the file are not seen.
    /// </summary>
    private static readonly Dictionary<string, XElement> messages = Load();

    #endregion
  }
}
