using System;
using System.Runtime.Serialization;

namespace Agilent.B1500.Nls.Messages
{
  /// <summary>
  /// This exception is thrown by the MessageIdCatalog for a key it does not hold.
  /// </summary>
  [Serializable()]
  public class MessageIdCatalogException : ApplicationException
  {
    #region Instance constructors

    #region Internal

    /// <summary>
    /// Internal, so only this library creates it with a key.
    /// </summary>
    internal MessageIdCatalogException(string key)
      : base(CreateMessage(key)) { /* empty */ }

    #endregion

    #region Protected

    // This constructor NEEDs to be declared public for the .config
    public MessageIdCatalogException(SerializationInfo info, StreamingContext context)
      : base(info, context) { /* empty */ }

    #endregion

    #endregion

    #region Private

    /// <summary>
    /// A null key is shown as "(null)", so the message still tells which lookup failed.
    /// </summary>
    private static string CreateMessage(string key)
    {
      return "MessageIdCatalog holds no id for key '" + ((key == null) ? "(null)" : key) + "'.";
    }

    #endregion
  }
}
