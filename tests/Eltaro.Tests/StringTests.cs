/*
 * Pins the string and SecureString extensions with fixed examples: a SecureString round trip, HTML
 * entity conversion both ways, Base64, SQL escaping, MD5 hex and space collapsing.
 */
using Eltaro.Extensions.SecureStringExtensions;
using Eltaro.Extensions.StringExtensions;
using Xunit;

namespace Eltaro.Tests
{
    public class StringTests
    {
        [Fact]
        public void SecureStringRoundTrip()
        {
            var secure = "secret".ToSecureString();

            Assert.True(secure.IsReadOnly());
            Assert.Equal("secret", secure.GetString());
        }

        [Fact]
        public void HtmlSpecialCharactersBothWays()
        {
            string html = "Why? Köln ½ a|b ¤ &\r\nx".Convert_HTMLSpecialCaracters();

            // Non-ASCII letters, &, <, > and quotes become decimal entities, and CRLF becomes "<br
            // />". ASCII letters, ? and | stay as they are.
            Assert.Equal("Why? K&#246;ln &#189; a|b &#164; &#38;<br />x", html);
            // Converting back turns "<br />" into a lone \n, so the original CRLF does not come
            // back exactly.
            Assert.Equal("Why? Köln ½ a|b ¤ &\nx", html.ConvertBack_HTMLSpecialCaracters());

            string markup = "<b title=\"x\">a<br /></b>".Convert_HTMLSpecialCaracters();
            // A literal "<br />" in the input is escaped like any other markup, so converting back
            // restores it rather than producing a line break.
            Assert.Equal("&#60;b title=&#34;x&#34;&#62;a&#60;br /&#62;&#60;/b&#62;", markup);
            Assert.Equal("<b title=\"x\">a<br /></b>", markup.ConvertBack_HTMLSpecialCaracters());
        }

        [Fact]
        public void Base64RoundTrip()
        {
            Assert.Equal("aGVsbG8=", "hello".EncodeTo64());
            Assert.Equal("hello", "aGVsbG8=".DecodeFrom64());
            // The non-ASCII round trip shows that encoding and decoding agree on the same text
            // encoding.
            Assert.Equal("Köln", "Köln".EncodeTo64().DecodeFrom64());
        }

        [Fact]
        public void SqlEscapesQuotesAndBackslashes()
        {
            // Each single quote is doubled, and each backslash is doubled as well.
            Assert.Equal(@"it''s a\\b", @"it's a\b".ConvSpecCharForSql());
        }

        [Fact]
        public void Md5AsUpperCaseHex()
        {
            // The digest is written as uppercase hex with no separators: 16 bytes give 32
            // characters.
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", "abc".EncodeToMD5());
        }

        [Fact]
        public void DeleteSpaceCollapsesRuns()
        {
            Assert.Equal("a b c", "a  b   c".DeleteSpace());
            // Single leading and trailing spaces are kept; only runs of two or more spaces shrink
            // to one.
            Assert.Equal(" x ", " x ".DeleteSpace());
            Assert.Equal("abc", "abc".DeleteSpace());
        }
    }
}
