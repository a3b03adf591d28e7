/*
 * Reports a rejected NlsMessage parameter by its position. NlsMessage throws it while checking
 * parameters, for the first one that is null or not among the supported built-in types. Its
 * constructors are public, and the index survives serialization.
 */
using System;
using System.Runtime.Serialization;

namespace Agilent.B1500.Nls
{
  [Serializable()]
  public class InvalidNlsMessageParameterException : ApplicationException
  {
    #region Instance constructors        

    #region Public

    public InvalidNlsMessageParameterException(int index)
      : this(index, null) { /* empty */ }

    public InvalidNlsMessageParameterException(int index, Exception e)
      : base(CreateMessage(index), e)
    {
      this.index = index;
    }

    #endregion

    #region Protected        

    // This constructor NEEDs to be declared public for the .config
    public InvalidNlsMessageParameterException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      this.index = info.GetInt32(Qualify("index"));
    }

    #endregion

    #endregion

    #region Instance properties        

    public int Index
    {
      get { return this.index; }
    }

    #endregion

    #region Instance methods        

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue(Qualify("index"), index);
    }

    #endregion

    #region Private

    /// <summary>
    /// Example: a null third parameter gives index 2 and "The parameter at index of 2 in the
    /// parameter list is null or its type is not supported.", which does not say which of the two
    /// causes applied.
    /// </summary>
    private static string CreateMessage(int index)
    {
      return "The parameter at index of " + index + " in the parameter list is " +
          "null or its type is not supported.";
    }

    #endregion

    #region Implementation

    private string Qualify(string memberName)
    {
      return GetType().FullName + Type.Delimiter + memberName;
    }

    #endregion

    #region Fields

    private int index;

    #endregion
  }
}
