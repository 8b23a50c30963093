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
            private object commentMarkers;
            private object fieldSeparators;

            /// <summary>
            /// The last row: its kind, the section name or key, the value, and its comment
            /// (hasPending tells whether it had one).
            /// </summary>
            internal ReaderState state;
            internal object wordBuilder;
            internal object fieldBuilder;
            internal object lineBuilder;
            internal bool hasPending;

            private int Peek()
            {
                return ((TextReader)source).Peek();
            }

            private int Read()
            {
                return ((TextReader)source).Read();
            }

            // The end of input ends a line too.
            private static bool IsLineEnd(int c)
            {
                return c == '\n' || c == -1;
            }

            private static bool IsWhiteSpace(int c)
            {
                return c == ' ' || c == '\t' || c == '\r';
            }

            private bool IsCommentStart(int c)
            {
                return Array.IndexOf((char[])commentMarkers, (char)c) >= 0;
            }

            private bool IsFieldSeparator(int c)
            {
                return Array.IndexOf((char[])fieldSeparators, (char)c) >= 0;
            }

            private void SkipWhiteSpace()
            {
                while (IsWhiteSpace(Peek()))
                {
                    Read();
                }
            }

            /// <summary>
            /// At '[': the section name runs to ']' or to the end of the line, and the rest of the
            /// line may hold a comment.
            /// </summary>
            private void ReadSection()
            {
                state = ReaderState.Section;
                Read();
                while (!IsLineEnd(Peek()) && Peek() != ']')
                {
                    ((StringBuilder)wordBuilder).Append((char)Read());
                }
                if (Peek() == ']')
                {
                    Read();
                }
                AppendField((StringBuilder)wordBuilder);
                FinishLine();
            }

            /// <summary>
            /// After a section name or a value: an optional comment, then the end of the line.
            /// </summary>
            private void FinishLine()
            {
                SkipWhiteSpace();
                if (IsCommentStart(Peek()))
                {
                    Read();
                    ReadToLineEnd();
                    return;
                }
                while (!IsLineEnd(Read()))
                {
                }
            }
        }

        /// <summary>
        /// Writes to a text writer: a field as a line of its own, raw text as it is.
        /// </summary>
        internal class RecordWriter
        {
            private readonly TextWriter target;

            public RecordWriter(TextWriter target)
            {
                this.target = target;
            }

            public void WriteLine(string text)
            {
                target.WriteLine(text);
            }

            public void Write(string text)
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
            public string GetName()
            {
                return (string)name;
            }
        }
    }
}
