using System;

namespace Agilent.B1500.Nls
{
  public class ExceptionMarshalling
  {
    /// <summary>
    /// Creates an ApplicationException from an NlsException.
    /// </summary>
    /// <param name="e">The NlsException to be marshalled.</param>
    /// <returns>An ApplicationException.</returns>        
    public static ApplicationException CreateApplicationException(NlsException e)
    {
      // A null input yields an exception with an empty message and no inner exception.
      if (e == null)
      {
        return new ApplicationException(String.Empty, e);
      }
      // The inner exception is reduced to its ToString text, so the result holds no reference to
      // the original inner exception object.
      ApplicationException inner = (e.InnerException != null) ?
          new ApplicationException(e.InnerException.ToString()) : null;
      // Reading Id throws InvalidNlsMessageKeyException when the key has no entry in the id
      // catalog; this method lets it propagate.
      return new ApplicationException(e.NlsMessage.Id + ": " + e.Message, inner);
    }

    /// <summary>
    /// Creates an ApplicationException from an ApplicationException.
    /// </summary>
    /// <remarks>
    /// This handler has been implemented in addition to the handler that casts 
    /// an ApplicationException to an NlsException, because it allows a more 
    /// straightforward catch handler, instead of including 
    /// an exception type test.
    /// </remarks>
    /// <param name="e">The ApplicationException to be marshalled.</param>
    /// <returns>An ApplicationException.</returns>        
    public static ApplicationException CreateApplicationException(ApplicationException e)
    {
      if (e == null)
      {
        return new ApplicationException(String.Empty, e);
      }
      ApplicationException inner = (e.InnerException != null) ?
          new ApplicationException(e.InnerException.ToString()) : null;
      return new ApplicationException(e.Message, inner);
    }
  }
}
