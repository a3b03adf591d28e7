using System;

namespace Agilent.B1500.Nls.Example
{
  /// <summary>
  /// A typed exception: its message is read from the catalog under its key.
  /// </summary>
  [Serializable()]
  public class ChannelNotFoundException : NlsException
  {
    #region Instance constructors

    /// <summary>
    /// The channel is kept so CreateNlsMessage can pass it as the message parameter.
    /// </summary>
    public ChannelNotFoundException(string channel)
    {
      this.channel = channel;
    }

    #endregion

    #region Protected

    /// <summary>
    /// The channel is the only parameter, so the catalog text under this key must fit one
    /// parameter.
    /// </summary>
    protected override NlsMessage CreateNlsMessage(string key)
    {
      return new NlsMessage(key, channel);
    }

    #endregion

    #region Fields

    private string channel;

    #endregion
  }

  /// <summary>
  /// Prints an NlsMessage and a typed exception in the current culture.
  /// </summary>
  public class Program
  {
    public static void Main()
    {
      // The key and two parameters; Value and EnglishValue fill the catalog text for this key with
      // them.
      NlsMessage message = new NlsMessage("Example.SweepCompleted", "SMU1", 101);
      Console.WriteLine("Id: " + message.Id);
      Console.WriteLine("Value: " + message.Value);
      Console.WriteLine("EnglishValue: " + message.EnglishValue);
      try
      {
        throw new ChannelNotFoundException("SMU5");
      }
      catch (ChannelNotFoundException e)
      {
        Console.WriteLine("Message: " + e.Message);
        // Shows the message of the ApplicationException that this exception is marshalled to.
        Console.WriteLine("Marshalled: " + ExceptionMarshalling.CreateApplicationException(e).Message);
      }
    }
  }
}
