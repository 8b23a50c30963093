/*
 * Parses line-based key/value text from a file it opens or from a given TextReader, with ';'
 * starting a comment, '=' splitting a key from its value and '[' starting a section header. Each
 * ReadRow call clears the builders and state, then ReadField peeks one character to choose
 * comment, skip, section or entry parsing, so a row's results must be read before the next call.
 * Entry parsing reads the key up to a separator, then a value that may be double-quoted or joined
 * over lines by a trailing backslash. TryReadRow and PeekRow repeat ReadRow until they reach a
 * section or an entry.
 */
using System;
using System.Text;
using System.IO;

namespace App.Diagnostics {
	internal sealed partial class BclForwarders {
		internal partial class RecordReader : IDisposable {
			public RecordReader(string path) {
				phase = 1;
				depth = 1;
				state = ReaderState.None;
				wordBuilder = new StringBuilder();
				fieldBuilder = new StringBuilder();
				lineBuilder = new StringBuilder();
				token = TokenKind.Initial;
				quoteEnabled = true;
				commentMarkers = new char[1] { ';' };
				fieldSeparators = new char[1] { '=' };
				// The reader owns the opened stream, and Close or Dispose closes it.
				source = new StreamReader(path);
			}

			public RecordReader(TextReader reader) {
				phase = 1;
				depth = 1;
				state = ReaderState.None;
				wordBuilder = new StringBuilder();
				fieldBuilder = new StringBuilder();
				lineBuilder = new StringBuilder();
				token = TokenKind.Initial;
				quoteEnabled = true;
				commentMarkers = new char[1] { ';' };
				fieldSeparators = new char[1] { '=' };
				source = reader;
			}

			public bool ReadRow() {
				bool result = false;
				token = TokenKind.Reading;
				result = ReadField();
				return result;
			}

			/// <summary>
			/// Returns true when stopped on a section header and false at end of input; comments,
			/// blank lines and entries before the header are consumed.
			/// </summary>
			public bool TryReadRow() {
				bool result = false;
				do {
					result = ReadRow();
				}
				while (state != ReaderState.Section && result);
				return result;
			}

			/// <summary>
			/// Returns true at the next entry; a section header returns false even though that row
			/// was consumed, and so does end of input.
			/// </summary>
			public bool PeekRow() {
				bool result = false;
				do {
					result = ReadRow();
					if (state == ReaderState.Section) {
						return false;
					}
				}
				while (state != ReaderState.Entry && result);
				return result;
			}

			public void Close() {
				CommitField();
				token = TokenKind.Closed;
				if (source != null) {
					((TextReader)source).Close();
				}
			}

			public void Dispose() {
				Dispose(true);
			}

			public char[] GetEmptyBuffer() {
				return new char[0];
			}

			public void ResetBuffer(char[] buffer) {
			}

			public char[] GetFieldSeparators() {
				// A copy is returned, so callers cannot change the separators in use;
				// SetFieldSeparators instead keeps the caller's array itself.
				var array = (char[])fieldSeparators;
				var array2 = new char[array.Length];
				Array.Copy(array, 0, array2, 0, array.Length);
				return array2;
			}

			public void SetFieldSeparators(char[] separators) {
				// At least one separator is required because the missing-separator error message
				// shows the first one.
				if (separators.Length < 1) {
					throw new ArgumentException(StringResources.StringLookup.GetString(32990));
				}
				fieldSeparators = separators;
			}

			protected virtual void Dispose(bool disposing) {
				// isDisposed turns a second call into a no-op.
				if (!isDisposed) {
					((TextReader)source).Close();
					isDisposed = true;
					if (disposing) {
						GC.SuppressFinalize(this);
					}
				}
			}

			/// <summary>
			/// Because ReadField calls this first, the previous row's key, value and comment text
			/// are gone once the next row is read.
			/// </summary>
			private void CommitField() {
				((StringBuilder)wordBuilder).Length = 0;
				((StringBuilder)fieldBuilder).Length = 0;
				((StringBuilder)lineBuilder).Length = 0;
				state = ReaderState.None;
				hasPending = false;
			}

			private bool ReadField() {
				bool result = true;
				int next = Peek();
				CommitField();
				if (IsCommentStart(next)) {
					state = ReaderState.None;
					Read();
					ReadToLineEnd();
					return result;
				}
				int num = next;
				// A tab (9) or carriage return (13) is skipped past and the line parsed again, and
				// a bare line feed (10) is consumed as an empty row that still returns true. Other
				// control characters fall through to entry parsing.
				if (num <= 13) {
					if (num == -1) {
						token = TokenKind.EndOfFile;
						result = false;
						return result;
					}
					switch (num) {
					case 9:
					case 13:
						SkipWhiteSpace();
						result = ReadField();
						break;
					case 10:
						Read();
						break;
					default:
						ReadQuotedField();
						break;
					}
				} else if (num == 32) {
					SkipWhiteSpace();
					result = ReadField();
				} else if (num == 91) {
					// 91 is '[', which begins a section header.
					ReadSection();
				} else {
					ReadQuotedField();
				}
				return result;
			}

			private void ReadToLineEnd() {
				int num = -1;
				SkipWhiteSpace();
				hasPending = true;
				// The line end character is appended too, and the final trim removes it along with
				// surrounding white space.
				do {
					num = Read();
					((StringBuilder)lineBuilder).Append((char)num);
				}
				while (!IsLineEnd(num));
				AppendField((StringBuilder)lineBuilder);
			}

			private void AppendField(StringBuilder builder) {
				string text = builder.ToString();
				builder.Length = 0;
				builder.Append(text.Trim(null));
			}

			private void ReadQuotedField() {
				int num = -1;
				state = ReaderState.Entry;
				while (true) {
					num = Peek();
					// A line end before any separator raises RecordParseException, so every entry
					// line must contain a separator.
					if (IsFieldSeparator(num)) {
						break;
					}
					if (IsLineEnd(num)) {
						throw new RecordParseException(this, string.Format(StringResources.StringLookup.GetString(33062), ((char[])fieldSeparators)[0]));
					}
					((StringBuilder)wordBuilder).Append((char)Read());
				}
				// Consumes the separator so that value parsing starts after it.
				Read();
				ReadQuotedText();
				FinishLine();
				AppendField((StringBuilder)wordBuilder);
			}

			private void ReadQuotedText() {
				int num = -1;
				bool flag = false;
				int count = 0;
				StringBuilder stringBuilder = null;
				SkipWhiteSpace();
				while (true) {
					num = Peek();
					// Only characters for which IsWhiteSpace is false are counted, so count == 1
					// means the quote is the first such character of the value.
					if (!IsWhiteSpace(num)) {
						count++;
					}
					// A quote opens a quoted value only as the first counted character, and a
					// second quote closes it. In a = x"y the quote has count 2, so it is consumed
					// and ends the value, leaving x.
					if (num == 34) {
						Read();
						if (flag || count != 1) {
							break;
						}
						flag = true;
						continue;
					}
					// Inside quotes, a line end before the closing quote is an error.
					if (flag && IsLineEnd(num)) {
						throw new RecordParseException(this, StringResources.StringLookup.GetString(33134));
					}
					// A backslash followed on the same line only by characters for which IsWhiteSpace
					// is true, then a line feed, joins the next line to this value; carriage
					// returns in between are dropped.
					if (trimSpaces && num == 92) {
						stringBuilder = new StringBuilder();
						stringBuilder.Append((char)Read());
						while (Peek() != 10 && IsWhiteSpace(Peek())) {
							if (Peek() == 13) {
								Read();
							} else {
								stringBuilder.Append((char)Read());
							}
						}
						// Without a following line feed, the backslash and the white space kept in
						// stringBuilder are added to the value unchanged.
						if (Peek() == 10) {
							Read();
							continue;
						}
						((StringBuilder)fieldBuilder).Append(stringBuilder.ToString());
						continue;
					}
					// With quoteEnabled, a comment marker ends the value wherever it appears,
					// including inside quotes.
					if (quoteEnabled && IsCommentStart(num)) {
						break;
					}
					if (IsLineEnd(num)) {
						break;
					}
					((StringBuilder)fieldBuilder).Append((char)Read());
				}
				// Quoted values keep their spaces, while unquoted ones are trimmed.
				if (flag) {
					return;
				}
				AppendField((StringBuilder)fieldBuilder);
			}
		}
	}
}
