using System;
using System.Runtime.Serialization;

namespace Agilent.B1500.Nls.Messages
{
  /// <summary>
  /// This exception is thrown by the MessageCatalog for a key it does not hold.
  /// </summary>
  [Serializable()]
  public class MessageCatalogException : ApplicationException
  {
    #region Instance constructors

    #region Internal

    /// <summary>
    /// Internal, so only this library creates it with a key.
    /// </summary>
    internal MessageCatalogException(string key)
      : base(CreateMessage(key)) { /* empty */ }

    #endregion

    #region Protected

    // This constructor NEEDs to be declared public for the .config
    public MessageCatalogException(SerializationInfo info, StreamingContext context)
      : base(info, context) { /* empty */ }

    #endregion

    #endregion

    #region Private

    /// <summary>
    /// A null key is shown as "(null)", so the message still tells which lookup failed.
    /// </summary>
    private static string CreateMessage(string key)
    {
      return "MessageCatalog holds no text for key '" + ((key == null) ? "(null)" : key) + "'.";
    }

    #endregion
  }
}
