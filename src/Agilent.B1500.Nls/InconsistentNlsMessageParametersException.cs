/*
 * Reports that a message format for a key could not be filled with the supplied parameters.
 * NlsMessage throws it when String.Format raises FormatException, and passes the key and the
 * parameter count. The text is fixed at construction from the key and count. Both values travel
 * through serialization under names qualified by the runtime type.
 */
using System;
using System.Runtime.Serialization;

namespace Agilent.B1500.Nls
{
  [Serializable()]
  public class InconsistentNlsMessageParametersException : ApplicationException
  {
    #region Instance constructors        

    #region Internal

    internal InconsistentNlsMessageParametersException(string key, int count)
      : this(key, count, null) { /* empty */ }

    /// <summary>
    /// The base message is built before the fields are assigned, so CreateMessage must be static
    /// and take the arguments directly. A null key appears as "(null)".
    /// </summary>
    internal InconsistentNlsMessageParametersException(string key, int count, Exception e)
      : base(CreateMessage(key, count), e)
    {
      this.key = key;
      this.count = count;
    }

    #endregion

    #region Protected        

    // This constructor NEEDs to be declared public for the .config
    public InconsistentNlsMessageParametersException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      this.key = info.GetString(Qualify("key"));
      this.count = info.GetInt32(Qualify("count"));
    }

    #endregion

    #endregion

    #region Instance properties        

    public string Key
    {
      get { return this.key; }
    }

    public int Count
    {
      get { return this.count; }
    }

    #endregion

    #region Instance methods        

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue(Qualify("key"), key);
      info.AddValue(Qualify("count"), count);
    }

    #endregion

    #region Private

    private static string CreateMessage(string key, int count)
    {
      return "Place-holder sequence of message for key '" +
          ((key == null) ? "(null)" : key) +
          "' is invalid, or parameter count '" +
          count + "' is insufficient.";
    }

    #endregion

    #region Implementation        

    /// <summary>
    /// Example: "count" becomes
    /// "Agilent.B1500.Nls.InconsistentNlsMessageParametersException.count". GetObjectData and the
    /// deserializing constructor must build the same names, or reading the value back fails.
    /// </summary>
    private string Qualify(string memberName)
    {
      return GetType().FullName + Type.Delimiter + memberName;
    }

    #endregion

    #region Fields

    private string key;
    private int count;

    #endregion
  }
}
