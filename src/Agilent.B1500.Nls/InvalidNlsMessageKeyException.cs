/*
 * Reports that NlsMessage could not resolve a key in its message catalog or id catalog, and keeps
 * the catalog's exception as the inner exception. The message is fixed at construction. The key is
 * written to serialization and read back under a name qualified by the runtime type.
 */
using System;
using System.Runtime.Serialization;

namespace Agilent.B1500.Nls
{
  [Serializable()]
  public class InvalidNlsMessageKeyException : ApplicationException
  {
    #region Instance constructors        

    #region Internal

    internal InvalidNlsMessageKeyException(string key)
      : this(key, null) { /* empty */ }

    internal InvalidNlsMessageKeyException(string key, Exception e)
      : base(CreateMessage(key), e)
    {
      this.key = key;
    }

    #endregion

    #region Protected

    // This constructor NEEDs to be declared public for the .config
    public InvalidNlsMessageKeyException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      this.key = info.GetString(Qualify("key"));
    }

    #endregion

    #endregion

    #region Instance methods        

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue(Qualify("key"), key);
    }

    #endregion

    #region Private

    /// <summary>
    /// Example: key "X" gives "NlsMessage.Key 'X' is invalid.", and a null key is shown as (null)
    /// rather than as empty quotes.
    /// </summary>
    private static string CreateMessage(string key)
    {
      return "NlsMessage.Key '" + ((key == null) ? "(null)" : key) + "' is invalid.";
    }

    #endregion

    #region Implementation        

    private string Qualify(string memberName)
    {
      return GetType().FullName + Type.Delimiter + memberName;
    }

    #endregion

    #region Fields

    private string key;

    #endregion
  }
}
