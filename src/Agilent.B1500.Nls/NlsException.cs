/*
 * Base for exceptions whose text comes from the message catalog instead of a stored string. The
 * catalog key is derived from the runtime type, so each subclass gets its own entry. Message and
 * ToString rebuild the text from an NlsMessage on every call. Subclasses that need placeholders
 * override CreateNlsMessage(string) to attach parameters.
 */
using System;
using System.Runtime.Serialization;

namespace Agilent.B1500.Nls
{
  [Serializable()]
  public class NlsException : ApplicationException
  {
    #region Instance constructors        

    #region Protected        

    protected NlsException()
    { /* empty */ }

    protected NlsException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    { /* empty */ }

    #endregion

    #region Protected        

    /// <summary>
    /// An empty string is passed because Message is overridden and never reads the base text.
    /// </summary>
    protected NlsException(SystemException e)
      : base(String.Empty, e)
    { /* empty */ }

    protected NlsException(NlsException e)
      : base(String.Empty, e)
    { /* empty */ }

    #endregion

    #endregion

    #region Static methods        

    public static string CreateNlsMessageKey(Type type)
    {
      return CreateKey(type);
    }

    #endregion


    #region Instance properties        

    // Note: Typed exceptions should resolve this property, in most cases 
    // implicitly, where parameters are expected during instantiation.
    // Otherwise the returned NlsMessage will be incomplete.
    public override string Message
    {
      get { return CreateMessage(); }
    }

    public NlsMessage NlsMessage
    {
      get { return CreateNlsMessage(); }
    }

    #endregion

    #region Instance methods        

    public override string ToString()
    {
      return CreateString();
    }

    #endregion

    #region Protected        

    /// <summary>
    /// The default carries no parameters. A catalog format with placeholders therefore makes
    /// String.Format fail inside NlsMessage, and Message falls back to the type name.
    /// </summary>
    protected virtual NlsMessage CreateNlsMessage(string key)
    {
      return new NlsMessage(key);
    }

    protected string Qualify(string memberName)
    {
      return GetType().FullName + Type.Delimiter + memberName;
    }

    #endregion

    #region Private

    #region Internal        
    #endregion

    #region Implementation

    /// <summary>
    /// Any failure, including an unknown key or a parameter mismatch, is swallowed, so reading
    /// Message does not throw.
    /// </summary>
    private string CreateMessage()
    {
      try
      {
        return CreateNlsMessage().Value;
      }
      catch
      {
        return CreateFallbackMessage();
      }
    }

    private string CreateString()
    {
      string s = GetType().FullName + ": ";
      try
      {
        s += CreateNlsMessage().Value;
      }
      catch (Exception e)
      {
        s += "NLS Message of this exception is not available for the following reason:\n" + e;
      }
      string st = StackTrace;
      if (st != null)
      {
        s += "\n\nStack trace:\n" + st;
      }
      Exception ie = InnerException;
      if (ie != null)
      {
        s += "\n\nInner exception:\n" + ie.ToString();
      }
      return s;
    }

    private string CreateFallbackMessage()
    {
      return GetType().FullName;
    }

    private NlsMessage CreateNlsMessage()
    {
      return CreateNlsMessage(CreateKey());
    }

    private string CreateKey()
    {
      return CreateKey(GetType());
    }

    /// <summary>
    /// Example: type Foo.BarException yields the key "Foo.BarException.NlsMessage". The static
    /// CreateNlsMessageKey and the instance path produce the same key.
    /// </summary>
    private static string CreateKey(Type type)
    {
      return type.FullName + Type.Delimiter + typeof(NlsMessage).Name;
    }

    #endregion

    #endregion
  }
}
