/*
 * A StringWriter whose Encoding property reports a chosen encoding instead of the base class's
 * UTF-16. The text itself is still kept as .NET strings in a StringBuilder, so only what readers
 * of Encoding see changes. Writers such as XmlWriter read that property to fill in the encoding
 * declaration.
 */
using System;
using System.Text;

namespace Syvotro.IO
{
    /// <summary>
    /// This class extends StringWriter so that you can set the encoding for
    /// the string that gets written through this class.
    /// </summary>
    public class StringWriterEx : System.IO.StringWriter
    {
        /// <summary>
        /// Returned by the Encoding override and read nowhere else.
        /// </summary>
        private Encoding encoding;

        /// <summary>
        /// Constructors without an Encoding argument default to UTF-8.
        /// </summary>
        public StringWriterEx() : base()
        {
            this.encoding = Encoding.UTF8;
        }

        public StringWriterEx(IFormatProvider formatProvider) : base(formatProvider)
        {
            this.encoding = Encoding.UTF8;
        }

        public StringWriterEx(StringBuilder sb) : base(sb)
        {
            this.encoding = Encoding.UTF8;
        }

        public StringWriterEx(StringBuilder sb, IFormatProvider formatProvider) : base(sb, formatProvider)
        {
            this.encoding = Encoding.UTF8;
        }

        /// <summary>
        /// Stores the argument as given. A null encoding is not rejected, so Encoding would then
        /// return null.
        /// </summary>
        public StringWriterEx(Encoding encoding)
            : base()
        {
            this.encoding = encoding;
        }

        public StringWriterEx(IFormatProvider formatProvider, Encoding encoding) : base(formatProvider)
        {
            this.encoding = encoding;
        }

        public StringWriterEx(StringBuilder sb, Encoding encoding)
            : base(sb)
        {
            this.encoding = encoding;
        }

        public StringWriterEx(StringBuilder sb, IFormatProvider formatProvider, Encoding encoding) : base(sb, formatProvider)
        {
            this.encoding = encoding;
        }

        /// <summary>
        /// Overrides the base property, so code holding this object as a TextWriter sees the stored
        /// encoding.
        /// </summary>
        public override Encoding Encoding
        {
            get
            {
                return this.encoding;
            }
        }
    }
}
