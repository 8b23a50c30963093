using System;
using System.IO;
using System.Text;

namespace App.Diagnostics
{
    internal sealed partial class BclForwarders
    {
        /// <summary>
        /// What the last row read was: nothing to report (a comment or a blank line), a section or
        /// a key with its value.
        /// </summary>
        internal enum ReaderState
        {
            None,
            Section,
            Entry
        }

        internal enum TokenKind
        {
            Initial,
            Reading,
            EndOfFile,
            Closed
        }

        internal enum WriterState
        {
            Start,
            Comments,
            Section,
            Closed
        }

        internal class RecordParseException : Exception
        {
            public RecordParseException(RecordReader reader, string message)
                : base(message)
            {
            }
        }

        internal partial class RecordReader
        {
            private int phase;
            private int depth;
            private TokenKind token;
            private object source;
            private bool quoteEnabled;
            private bool trimSpaces;
            private bool isDisposed;
            // The characters that start a comment, and those between a key and its value.
            private object recordSeparators;
            private object e3pRRafkO9;

            /// <summary>
            /// The last row: its kind, the section name or key, the value, and its comment
            /// (hasPending tells whether it had one).
            /// </summary>
            internal ReaderState state;
            internal object wordBuilder;
            internal object fieldBuilder;
            internal object lineBuilder;
            internal bool hasPending;

            // The character steps keep the names the reader's code calls them by: peek, read, end of
            // line, whitespace, comment start, key separator, and skipping whitespace.
            private int eyfoEZwu0()
            {
                return ((TextReader)source).Peek();
            }

            private int ec4eXn0Ar()
            {
                return ((TextReader)source).Read();
            }

            // The end of input ends a line too.
            private static bool etowlLY5b(int c)
            {
                return c == '\n' || c == -1;
            }

            private static bool ed60qrcR0(int c)
            {
                return c == ' ' || c == '\t' || c == '\r';
            }

            private bool eccZPpE0H(int c)
            {
                return Array.IndexOf((char[])recordSeparators, (char)c) >= 0;
            }

            private bool eNfieGfit(int c)
            {
                return Array.IndexOf((char[])e3pRRafkO9, (char)c) >= 0;
            }

            private void eOnl1Cw7e()
            {
                while (ed60qrcR0(eyfoEZwu0()))
                {
                    ec4eXn0Ar();
                }
            }

            /// <summary>
            /// At '[': the section name runs to ']' or to the end of the line, and the rest of the
            /// line may hold a comment.
            /// </summary>
            private void eJSAWZWUx()
            {
                state = ReaderState.Section;
                ec4eXn0Ar();
                while (!etowlLY5b(eyfoEZwu0()) && eyfoEZwu0() != ']')
                {
                    ((StringBuilder)wordBuilder).Append((char)ec4eXn0Ar());
                }
                if (eyfoEZwu0() == ']')
                {
                    ec4eXn0Ar();
                }
                AppendField((StringBuilder)wordBuilder);
                ecxQ9SjmY();
            }

            /// <summary>
            /// After a section name or a value: an optional comment, then the end of the line.
            /// </summary>
            private void ecxQ9SjmY()
            {
                eOnl1Cw7e();
                if (eccZPpE0H(eyfoEZwu0()))
                {
                    ec4eXn0Ar();
                    ReadToLineEnd();
                    return;
                }
                while (!etowlLY5b(ec4eXn0Ar()))
                {
                }
            }
        }

        /// <summary>
        /// Writes to a text writer: a field (eskuhvkO8) as a line of its own, raw text (eJJYfr2i0)
        /// as it is.
        /// </summary>
        internal class RecordWriter
        {
            private readonly TextWriter target;

            public RecordWriter(TextWriter target)
            {
                this.target = target;
            }

            public void eskuhvkO8(string text)
            {
                target.WriteLine(text);
            }

            public void eJJYfr2i0(string text)
            {
                target.Write(text);
            }
        }

        /// <summary>
        /// A named section; its keys and values keep the order they were added in.
        /// </summary>
        internal sealed partial class ReportSection
        {
            private readonly object name;
            internal readonly object entries = new FieldTable();

            public ReportSection(string name)
            {
                this.name = name;
            }

            // The section's name.
            public string eJJYfr2i0()
            {
                return (string)name;
            }
        }
    }
}
