/*
 * Checks typed exceptions built on NlsException against the catalog file in the test's base
 * directory. A catalogued subclass reads its message from the entry under its type key, and an
 * uncatalogued one falls back to its type name. ExceptionMarshalling turns either kind into a
 * plain ApplicationException that carries the inner exception only as text. The serialization test
 * writes each exception's data into a SerializationInfo through GetData and rebuilds the exception
 * from it, so only what GetObjectData stores survives.
 */
using System;
using System.Runtime.Serialization;
using Xunit;

namespace Agilent.B1500.Nls.Tests
{
  /// <summary>
  /// A typed exception as a caller of the library defines it; the catalog holds its key.
  /// </summary>
  [Serializable()]
  public class ChannelNotFoundException : NlsException
  {
    /// <summary>
    /// The inner exception may be null, as the first test passes.
    /// </summary>
    public ChannelNotFoundException(string channel, SystemException e)
      : base(e)
    {
      this.channel = channel;
    }

    /// <summary>
    /// Called with the key derived from the type; the catalog entry for that key takes one
    /// parameter, the channel name.
    /// </summary>
    protected override NlsMessage CreateNlsMessage(string key)
    {
      return new NlsMessage(key, channel);
    }

    private string channel;
  }

  /// <summary>
  /// A typed exception whose key the catalog lacks.
  /// </summary>
  [Serializable()]
  public class UncataloguedException : NlsException
  {
  }

  /// <summary>
  /// Typed exceptions, their marshalling and their serialization data.
  /// </summary>
  public class NlsExceptionTests
  {
    #region Instance methods

    [Fact]
    public void MessageComesFromCatalogUnderTypeKey()
    {
      // The key is the type's full name followed by ".NlsMessage".
      Assert.Equal("Agilent.B1500.Nls.Tests.ChannelNotFoundException.NlsMessage",
          NlsException.CreateNlsMessageKey(typeof(ChannelNotFoundException)));
      Assert.Equal("Channel 'SMU1' is not found.", new ChannelNotFoundException("SMU1", null).Message);
    }

    [Fact]
    public void MessageWithoutCatalogEntryFallsBackToTypeName()
    {
      UncataloguedException e = new UncataloguedException();
      // Without a catalog entry, Message is the type's full name and ToString adds a notice
      // instead of throwing.
      Assert.Equal(typeof(UncataloguedException).FullName, e.Message);
      Assert.Contains("NLS Message of this exception is not available", e.ToString());
    }

    [Fact]
    public void ToStringShowsTypeMessageAndInnerException()
    {
      string s = new ChannelNotFoundException("SMU1", new InvalidOperationException("Bus is busy.")).ToString();
      Assert.StartsWith("Agilent.B1500.Nls.Tests.ChannelNotFoundException: Channel 'SMU1' is not found.", s);
      // The assertion expects the inner exception after a "\n" line break.
      Assert.Contains("Inner exception:\nSystem.InvalidOperationException: Bus is busy.", s);
    }

    [Fact]
    public void MarshallingGivesApplicationExceptionWithInnerExceptionAsText()
    {
      InvalidOperationException inner = new InvalidOperationException("Bus is busy.");
      ApplicationException nls = ExceptionMarshalling.CreateApplicationException(
          new ChannelNotFoundException("SMU1", inner));
      ApplicationException plain = ExceptionMarshalling.CreateApplicationException(
          new ApplicationException("Sweep failed.", inner));
      // The NLS message is prefixed with its numeric id from the catalog, here -100, while a plain
      // ApplicationException keeps its message unchanged.
      Assert.Equal("-100: Channel 'SMU1' is not found.", nls.Message);
      Assert.Equal("Sweep failed.", plain.Message);
      // Both results keep the inner exception only as its ToString text, held in the Message of a
      // new inner exception.
      Assert.Equal(inner.ToString(), nls.InnerException.Message);
      Assert.Equal(inner.ToString(), plain.InnerException.Message);
      // Null input to either overload gives an empty message rather than an exception.
      Assert.Equal(String.Empty, ExceptionMarshalling.CreateApplicationException((NlsException)null).Message);
      Assert.Equal(String.Empty, ExceptionMarshalling.CreateApplicationException((ApplicationException)null).Message);
    }

    [Fact]
    public void SerializationDataKeepsKeyCountAndIndex()
    {
      // The text needs two parameters but gets one; the thrown exception is rebuilt from its data,
      // and its Key and Count must come back.
      InconsistentNlsMessageParametersException inconsistent = new InconsistentNlsMessageParametersException(
          GetData(Assert.Throws<InconsistentNlsMessageParametersException>(
              () => new NlsMessage("Test.ChannelVoltage", 1).EnglishValue)), new StreamingContext());
      Assert.Equal("Test.ChannelVoltage", inconsistent.Key);
      Assert.Equal(1, inconsistent.Count);

      InvalidNlsMessageKeyException invalidKey = new InvalidNlsMessageKeyException(
          GetData(Assert.Throws<InvalidNlsMessageKeyException>(() => new NlsMessage("No.Such.Key").Id)),
          new StreamingContext());
      // The key is stored under the type's full name plus ".key".
      Assert.Equal("No.Such.Key", GetData(invalidKey).GetString(typeof(InvalidNlsMessageKeyException).FullName + ".key"));

      InvalidNlsMessageParameterException invalidParameter = new InvalidNlsMessageParameterException(
          GetData(new InvalidNlsMessageParameterException(3)), new StreamingContext());
      Assert.Equal(3, invalidParameter.Index);
    }

    #endregion

    #region Implementation

    /// <summary>
    /// Fills a fresh SerializationInfo for the exception's own type, as a formatter would before
    /// rebuilding it.
    /// </summary>
    private static SerializationInfo GetData(Exception e)
    {
      SerializationInfo info = new SerializationInfo(e.GetType(), new FormatterConverter());
      e.GetObjectData(info, new StreamingContext());
      return info;
    }

    #endregion
  }
}
