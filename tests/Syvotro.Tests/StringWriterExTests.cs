/*
 * Checks that an XML declaration written through StringWriterEx says utf-8 by default and utf-16
 * when given Encoding.Unicode, by writing a one-element document and searching its text.
 */
using System.Text;
using System.Xml;
using Syvotro.IO;
using Xunit;

namespace Syvotro.Tests
{
    public class StringWriterExTests
    {
        private static string Declaration(StringWriterEx writer)
        {
            // Disposing the XmlWriter flushes it, so the writer holds the full document before
            // ToString reads it.
            using (XmlWriter xml = XmlWriter.Create(writer))
            {
                xml.WriteStartDocument();
                xml.WriteElementString("root", "");
            }

            return writer.ToString();
        }

        [Fact]
        public void XmlDeclarationNamesTheEncodingGiven()
        {
            Assert.Contains("encoding=\"utf-8\"", Declaration(new StringWriterEx()));
            Assert.Contains("encoding=\"utf-16\"", Declaration(new StringWriterEx(Encoding.Unicode)));
        }
    }
}
