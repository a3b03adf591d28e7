using System;
using System.Xml.Serialization;

namespace Agilent.B1500.Nls
{
  /// <summary>
  /// This class models an NLS message.
  /// </summary>
  /// <remarks>
  /// Note that the target and source type of 
  /// cast operations are qualified for the purpose of 
  /// future integration with Microsoft type resources 
  /// or ResGen utility.
  /// </remarks>
  [Serializable()]
  [XmlRoot("NlsMessage", Namespace = "Agilent.B1500.Nls")]
  public class NlsMessage : ICloneable
  {
    #region Instance constructors        

    /// <summary>
    /// XmlSerializer needs a parameterless constructor.
    /// </summary>
    public NlsMessage()
      : this(null, new object[0]) { /* empty */ }

    public NlsMessage(string key)
      : this(key, new object[0]) { /* empty */ }

    public NlsMessage(string key, params object[] parameters)
    {
      this.key = key;
      // The array is copied so later changes to the caller's array do not affect the message. A
      // shallow copy is enough because every accepted type is a primitive, decimal or string. A
      // null array becomes empty.
      this.parameters = (parameters == null) ?
          new object[0] : TestParameters((object[])parameters.Clone());
    }

    #endregion

    #region Instance properties        

    // With this property without the getter and setter methods, 
    // the serializer cannot serialize the public field! 

    public string Key
    {
      get { return key; }
      set { key = value; }
    }

    public object[] Parameters
    {
      get { return parameters; }
      set
      {
        // Same rule as the constructor: null becomes empty, and the value is copied and checked.
        parameters = (value == null) ? new object[0] :
            TestParameters((object[])value.Clone());
      }
    }

    // This property can be used to provide the numerical representation of the key,
    // e.g. to have the SCPI system return a key dependent SCPI error number. 
    public int Id
    {
      get { return GetMessageId(); }
    }

    // This property is the deliverer of the entire NlsMessage.
    public string Value
    {
      get { return GetMessage(System.Globalization.CultureInfo.CurrentCulture); }
    }

    // This property renders the resource catalog available regardless of current 
    // language settings. It is useful for troubleshooting.

    // The name of the property reflects the semantic of the NlsMessage.Value.
    public string EnglishValue
    {
      // Looks up the "en" culture whatever the current UI language is.
      get { return GetMessage(new System.Globalization.CultureInfo("en")); }
    }

    #endregion

    #region ICloneable implementation        

    public object Clone()
    {
      // Going through the constructor copies and rechecks the parameters, so the clone never
      // shares the array.
      return new NlsMessage(key, parameters);
    }

    #endregion

    #region Implementation

    private int GetMessageId()
    {
      try
      {
        return Agilent.B1500.Nls.Messages.MessageIdCatalog.GetItem(key);
      }
      catch (Agilent.B1500.Nls.Messages.MessageIdCatalogException e)
      {
        throw new InvalidNlsMessageKeyException(key, e);
      }
    }

    // Use of this method requires dependencies on the used catalog,
    // but not on its locales.
    private string GetMessage(System.Globalization.CultureInfo ci)
    {
      try
      {
        // Message resource is conceived to be independent of the language 
        // used when demand for message resource integration 
        // via .Net resource framework arises.
        string format = Agilent.B1500.Nls.Messages.MessageCatalog.GetItem(key, ci);
        // Parameters are formatted with the invariant culture, so only the format text varies by
        // language. For example, 1.5 prints as "1.5" even under a German culture.
        return String.Format(System.Globalization.CultureInfo.InvariantCulture, format, parameters);
      }
      catch (Agilent.B1500.Nls.Messages.MessageCatalogException e)
      {
        throw new InvalidNlsMessageKeyException(key, e);
      }
      catch (FormatException e)
      {
        // Raised when the format refers to a missing parameter or has malformed braces, for
        // example "{2}" with only two parameters.
        throw new InconsistentNlsMessageParametersException(key, parameters.Length, e);
      }
    }

    /// <summary>
    /// Inputs are rejected, never converted. The first bad index is reported, and the same array is
    /// returned.
    /// </summary>
    private static object[] TestParameters(object[] parameters)
    {
      for (int i = 0; i < parameters.Length; i++)
      {
        object p = parameters[i];
        // For the time being, do not support embedded NlsMessages in 
        // other NlsMessages! All parameters must be either of a built-in 
        // data type defined in the following function or be a string.
        if ((p == null) || !IsSupportedType(p))
        {
          // Test only input, do no normalization! Besides, the behavior of
          // normalization is not predictable.
          throw new InvalidNlsMessageParameterException(i);
        }
      }
      return parameters;
    }

    private static bool IsSupportedType(object parameter)
    {
      // Exact type comparison means enum values, nested NlsMessages and any other type are
      // rejected.
      Type type = parameter.GetType();
      return
          (type == typeof(Boolean)) ||
          (type == typeof(Byte)) ||
          (type == typeof(SByte)) ||
          (type == typeof(Char)) ||
          (type == typeof(Decimal)) ||
          (type == typeof(Double)) ||
          (type == typeof(Single)) ||
          (type == typeof(Int32)) ||
          (type == typeof(UInt32)) ||
          (type == typeof(Int64)) ||
          (type == typeof(UInt64)) ||
          (type == typeof(Int16)) ||
          (type == typeof(UInt16)) ||
          (type == typeof(String));
    }

    #endregion

    #region Fields

    private string key;
    private object[] parameters;

    #endregion
  }
}
