/*
 * Exercises NlsMessage against the test catalog entries. Value follows CultureInfo.CurrentCulture
 * with fallback to parent cultures, while EnglishValue ignores it, and Id reads the key's numeric
 * id. The other tests check which exception each kind of bad key or parameter raises. They also
 * check that Clone copies the parameter array and that XmlSerializer restores the key and typed
 * parameters. InCulture switches the current culture only around a single read.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using Xunit;

namespace Agilent.B1500.Nls.Tests
{
  /// <summary>
  /// NlsMessage read through the catalog file beside the tests.
  /// </summary>
  public class NlsMessageTests
  {
    #region Instance methods

    [Fact]
    public void ValueFollowsCurrentCultureAndFallsBack()
    {
      NlsMessage message = new NlsMessage("Test.ChannelVoltage", 1, 1.5);
      // The entry has no fr-FR text, so the lookup walks fr-FR, then fr, then the neutral text,
      // which is English here.
      Assert.Equal("チャネル 1 は 1.5 V です。", InCulture("ja-JP", () => message.Value));
      Assert.Equal("Channel 1 is at 1.5 V.", InCulture("fr-FR", () => message.Value));
    }

    [Fact]
    public void EnglishValueIgnoresCurrentCultureAndIdGivesKeyNumber()
    {
      NlsMessage message = new NlsMessage("Test.ChannelVoltage", 1, 1.5);
      Assert.Equal("Channel 1 is at 1.5 V.", InCulture("ja-JP", () => message.EnglishValue));
      // -241 is the entry's Id attribute, parsed with the invariant culture.
      Assert.Equal(-241, message.Id);
    }

    [Fact]
    public void KeyWithoutTextOrIdIsInvalid()
    {
      Assert.Throws<InvalidNlsMessageKeyException>(() => new NlsMessage("No.Such.Key").Value);
      Assert.Throws<InvalidNlsMessageKeyException>(() => new NlsMessage("No.Such.Key").Id);
      // A message with no key fails the same way as an unknown key.
      Assert.Throws<InvalidNlsMessageKeyException>(() => new NlsMessage().Value);
      Assert.Throws<InvalidNlsMessageKeyException>(() => new NlsMessage().Id);
      // The entry holds only Japanese text, so EnglishValue finds no English text for the key.
      Assert.Throws<InvalidNlsMessageKeyException>(() => new NlsMessage("Test.JapaneseOnly").EnglishValue);
    }

    [Fact]
    public void TooFewParametersAreInconsistent()
    {
      InconsistentNlsMessageParametersException e = Assert.Throws<InconsistentNlsMessageParametersException>(
          () => new NlsMessage("Test.ChannelVoltage", 1).EnglishValue);
      Assert.Equal("Test.ChannelVoltage", e.Key);
      Assert.Equal(1, e.Count);
    }

    [Fact]
    public void NullOrUnsupportedParameterIsInvalid()
    {
      Assert.Equal(1, Assert.Throws<InvalidNlsMessageParameterException>(
          () => new NlsMessage("Test.ChannelVoltage", 1, null)).Index);
      NlsMessage message = new NlsMessage("Test.ChannelVoltage");
      Assert.Equal(0, Assert.Throws<InvalidNlsMessageParameterException>(
          () => message.Parameters = new object[] { new NlsMessage() }).Index);
    }

    [Fact]
    public void CloneCopiesKeyAndParameters()
    {
      NlsMessage message = new NlsMessage("Test.ChannelVoltage", 1, 1.5);
      NlsMessage clone = (NlsMessage)message.Clone();
      Assert.Equal(message.Key, clone.Key);
      Assert.Equal(message.Parameters, clone.Parameters);
      // The clone gets its own array rather than sharing the original's.
      Assert.NotSame(message.Parameters, clone.Parameters);
    }

    [Fact]
    public void XmlSerializerRoundTripKeepsKeyAndTypedParameters()
    {
      XmlSerializer serializer = new XmlSerializer(typeof(NlsMessage));
      StringWriter writer = new StringWriter();
      serializer.Serialize(writer, new NlsMessage("Test.ChannelVoltage", "SMU1", 1.5));
      NlsMessage message = (NlsMessage)serializer.Deserialize(new StringReader(writer.ToString()));
      Assert.Equal("Test.ChannelVoltage", message.Key);
      // The parameters come back as a string and a double, not only as text.
      Assert.Equal(new object[] { "SMU1", 1.5 }, message.Parameters);
      Assert.Equal("Channel SMU1 is at 1.5 V.", message.EnglishValue);
    }

    #endregion

    #region Implementation

    private static string InCulture(string culture, Func<string> read)
    {
      CultureInfo saved = CultureInfo.CurrentCulture;
      try
      {
        CultureInfo.CurrentCulture = new CultureInfo(culture);
        return read();
      }
      finally
      {
        // Restoring the culture in finally stops a failing read from leaking the culture into
        // other tests.
        CultureInfo.CurrentCulture = saved;
      }
    }

    #endregion
  }
}
