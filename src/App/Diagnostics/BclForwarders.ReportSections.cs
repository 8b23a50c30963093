/*
 * Holds three nested helpers of BclForwarders that route work to collection and writer types
 * through object-typed parameters. ReportSection offers static one-line forwarders that cast their
 * arguments to ArrayList, RecordWriter or FieldTable and make a single call. RowCollection keeps
 * report sections in a FieldTable keyed by each section's name, and reads them by position, by
 * name and through the ICollection members. CsvWriter writes section headers, key-value entries
 * and comment lines to a wrapped TextWriter. A state field makes entries follow a section header
 * and stops all writes after Close. Every method, accessor and constructor is marked NoInlining,
 * so each stays a separate call.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

namespace App.Diagnostics
{
    internal sealed partial class BclForwarders
    {
        internal sealed partial class ReportSection
        {
            /// <summary>
            /// Casts list to ArrayList, so any other type throws InvalidCastException. The result
            /// is the zero-based index the item was stored at, for example 0 for the first item
            /// added to an empty list.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int AddItem(object list, object item)
            {
                return ((ArrayList)list).Add(item);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetItemCount(object list)
            {
                return ((ArrayList)list).Count;
            }

            /// <summary>
            /// Copies every item into array starting at index. The array needs room from index
            /// onward for all of them, or ArrayList.CopyTo throws.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void CopyItemsTo(object list, object array, int index)
            {
                ((ArrayList)list).CopyTo((Array)array, index);
            }

            /// <summary>
            /// WriteField calls WriteLine on the writer, while WriteRaw below calls Write. The two
            /// differ only in which writer method receives the text.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void WriteField(object writer, object text)
            {
                ((RecordWriter)writer).WriteLine((string)text);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void WriteRaw(object writer, object text)
            {
                ((RecordWriter)writer).Write((string)text);
            }

            /// <summary>
            /// Makes the same FieldTable.Add call as RowCollection.InsertEntry, but without the
            /// duplicate check that RowCollection.Add performs first.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void AddToTable(object table, object key, object value)
            {
                ((FieldTable)table).Add(key, value);
            }

            /// <summary>
            /// string.Concat treats a null argument as an empty string, so Concatenate(null, "x")
            /// returns "x". The return type is object, but the value is always a string.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object Concatenate(object first, object second)
            {
                return string.Concat(first, second);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void RemoveKey(object table, object key)
            {
                ((FieldTable)table).Remove(key);
            }
        }

        internal partial class RowCollection : ICollection, IEnumerable
        {
            /// <summary>
            /// The FieldTable holding the sections, created once in the constructor. Every
            /// RowCollection member reads or changes the collection only through this field.
            /// </summary>
            private object store;

            /// <summary>
            /// Looks a section up by position through FieldTable.ValueAt. The string indexer below
            /// looks it up by key instead.
            /// </summary>
            public ReportSection this[int a]
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return (ReportSection)GetRowAt(store, a);
                }
            }

            /// <summary>
            /// The key is the section name read when the section was added, not its current name.
            /// </summary>
            public ReportSection this[string a]
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return (ReportSection)GetEntry(store, a);
                }
            }

            public int Count
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetCount(store);
                }
            }

            /// <summary>
            /// SyncRoot and IsSynchronized are passed through from the store unchanged, so locking
            /// on SyncRoot locks on whatever the FieldTable returns.
            /// </summary>
            public object SyncRoot
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetSyncRoot(store);
                }
            }

            public bool IsSynchronized
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return GetIsSynchronized(store);
                }
            }

            /// <summary>
            /// Rejects a section whose name is already a key before anything is inserted, so a
            /// failed Add leaves the collection unchanged. GetSectionName is called once for the
            /// check and again for the insert.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Add(ReportSection section)
            {
                if (ContainsEntry(store, GetSectionName(section)))
                {
                    throw new ArgumentException(StringResources.StringLookup.GetString(33262));
                }

                // The key is read from the section at insert time only. Changing that value
                // afterwards does not re-key the entry, so Remove and the string indexer still
                // use the old key.
                InsertEntry(store, GetSectionName(section), section);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Remove(string name)
            {
                RemoveEntry(store, name);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void CopyTo(Array array, int index)
            {
                CopyEntriesTo(store, array, index);
            }

            /// <summary>
            /// Unlike CopyTo above, this goes through CopyCollectionTo, which casts the store to
            /// ICollection rather than FieldTable. The store must implement ICollection for this
            /// call to succeed.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void CopyToArray(ReportSection[] array, int index)
            {
                CopyCollectionTo(store, array, index);
            }

            /// <summary>
            /// Returns the store's entry enumerator cast to IEnumerator, so the items seen while
            /// enumerating are whatever GetEntryEnumerator yields.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public IEnumerator GetEnumerator()
            {
                return (IEnumerator)GetEnumeratorOf(store);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public RowCollection()
            {
                // The startup initialization runs before the store is created, so it has happened
                // before any instance holds a table.
                ResetStorage();
                store = new FieldTable();
            }

            /// <summary>
            /// The static helpers below take the table as object and cast it back, so passing
            /// anything other than a FieldTable throws InvalidCastException.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetRowAt(object table, int index)
            {
                return ((FieldTable)table).ValueAt(index);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetEntry(object table, object key)
            {
                return ((FieldTable)table)[key];
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetCount(object table)
            {
                return ((FieldTable)table).Count;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetSyncRoot(object table)
            {
                return ((FieldTable)table).SyncRoot;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool GetIsSynchronized(object table)
            {
                return ((FieldTable)table).IsSynchronized;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool ContainsEntry(object table, object key)
            {
                return ((FieldTable)table).Contains(key);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetSectionName(object section)
            {
                return ((ReportSection)section).GetName();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void InsertEntry(object table, object key, object value)
            {
                ((FieldTable)table).Add(key, value);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void RemoveEntry(object table, object key)
            {
                ((FieldTable)table).Remove(key);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void CopyEntriesTo(object table, object array, int index)
            {
                ((FieldTable)table).CopyTo((Array)array, index);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void CopyCollectionTo(object collection, object array, int index)
            {
                ((ICollection)collection).CopyTo((Array)array, index);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetEnumeratorOf(object table)
            {
                return ((FieldTable)table).GetEntryEnumerator();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void ResetStorage()
            {
                Bootstrap.Startup.Initialize();
            }
        }

        internal partial class CsvWriter : IDisposable
        {
            /// <summary>
            /// The number of spaces last set through SetIndent. The buffer holds that many space
            /// characters.
            /// </summary>
            private int indent;
            private bool alwaysQuote;
            /// <summary>
            /// Changes from Start to Comments on a comment or empty line, to Section on a section
            /// header, and to Closed on Close. EnsureCanWrite and EnsureNotClosed read it to decide
            /// which writes are allowed.
            /// </summary>
            private WriterState state;
            /// <summary>
            /// Set to ';' by the constructor. It is also the first character of every non-null
            /// comment line that WriteComment writes.
            /// </summary>
            private char delimiter;
            /// <summary>
            /// Set to '=' by the constructor. It is placed between the key and the value in
            /// WriteAssignment and WriteEntry.
            /// </summary>
            private char marker;
            private object target;
            private object pending;
            private object buffer;

            /// <summary>
            /// Set only when the wrapped writer is a StreamWriter and null otherwise. In that case
            /// GetBaseStream returns null and Dispose skips closing a stream.
            /// </summary>
            private object baseStream;

            /// <summary>
            /// Makes Dispose(bool) run its closing steps only once. Close does not set this flag.
            /// </summary>
            private bool disposed;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public int GetIndent()
            {
                return indent;
            }

            /// <summary>
            /// A negative value throws before indent or buffer change. Otherwise the buffer is
            /// rebuilt from scratch: all current characters are removed and value spaces appended.
            /// SetIndent(3) after SetIndent(5) leaves exactly three spaces, and SetIndent(0) leaves
            /// it empty.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void SetIndent(int value)
            {
                if (value < 0)
                {
                    throw new ArgumentException(StringResources.StringLookup.GetString(33316));
                }

                indent = value;
                RemoveRange(buffer, 0, GetBuilderLength(buffer));
                for (int num = 0; num < value; num++)
                {
                    AppendChar(buffer, ' ');
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool GetAlwaysQuote()
            {
                return alwaysQuote;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void SetAlwaysQuote(bool value)
            {
                alwaysQuote = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public WriterState GetState()
            {
                return state;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public char GetDelimiter()
            {
                return delimiter;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void SetDelimiter(char value)
            {
                delimiter = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public char GetMarker()
            {
                return marker;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void SetMarker(char value)
            {
                marker = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public Stream GetBaseStream()
            {
                return (Stream)baseStream;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public CsvWriter(TextWriter a)
            {
                // RunInitializer runs before any field is assigned. The TextWriter argument is
                // stored as target without a null check and is used by Close, Flush, ToString and
                // Dispose.
                RunInitializer();
                delimiter = ';';
                marker = '=';
                pending = StringResources.StringLookup.GetString(33374);
                buffer = new StringBuilder();
                target = a;
                // A StringWriter, or any TextWriter that is not a StreamWriter, takes the early
                // return, so baseStream stays null.
                StreamWriter streamWriter = a as StreamWriter;
                if (streamWriter == null)
                {
                    return;
                }

                baseStream = GetBaseStream(streamWriter);
            }

            /// <summary>
            /// Closes the wrapped writer and then sets the state to Closed. After that, every write
            /// method throws InvalidOperationException through EnsureNotClosed. Close does not set
            /// disposed.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Close()
            {
                CloseWriter(target);
                state = WriterState.Closed;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Flush()
            {
                FlushWriter(target);
            }

            /// <summary>
            /// Returns the wrapped writer's own ToString. For a StringWriter that is the text
            /// written so far; for a StreamWriter it is only the type name.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public override string ToString()
            {
                return target.ToString();
            }

            /// <summary>
            /// Allowed in any state except Closed, including after another section. It always
            /// switches to Section, which is the state that allows WriteAssignment and WriteEntry.
            /// The name is placed between two looked-up strings.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void WriteSection(string name)
            {
                EnsureNotClosed();
                state = WriterState.Section;
                WriteSuffixed((string)Concat3(StringResources.StringLookup.GetString(33382), name, StringResources.StringLookup.GetString(33388)));
            }

            /// <summary>
            /// Works like WriteSection, with text built by BuildLine from the comment appended
            /// after the closing part.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void WriteSectionWithComment(string name, string comment)
            {
                EnsureNotClosed();
                state = WriterState.Section;
                WriteSuffixed((string)Concat4(StringResources.StringLookup.GetString(33394), name, StringResources.StringLookup.GetString(33400), BuildLine(comment)));
            }

            /// <summary>
            /// Builds the line from five parts in order: key, a looked-up string, the marker
            /// character (default '='), another looked-up string, and the value after Quote.
            /// EnsureCanWrite runs first, so no line is built outside a section.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void WriteAssignment(string key, string value)
            {
                EnsureCanWrite();
                object[] array = new object[5]
                {
                        key,
                        StringResources.StringLookup.GetString(33406),
                        marker,
                        StringResources.StringLookup.GetString(33412),
                        Quote(value)
                };
                WriteSuffixed((string)ConcatAll(array));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void WriteEntry(string key, string value, string comment)
            {
                EnsureCanWrite();
                // This is the same layout as WriteAssignment, with a trailing part built from the
                // comment and appended after the quoted value.
                object[] array = new object[6]
                {
                        key,
                        StringResources.StringLookup.GetString(33418),
                        marker,
                        StringResources.StringLookup.GetString(33424),
                        Quote(value),
                        BuildLine(comment)
                };
                WriteSuffixed((string)ConcatAll(array));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void WriteEmptyLine()
            {
                // Only a Start state changes, to Comments. In Section the state stays Section, so
                // entries can still follow a blank line.
                EnsureNotClosed();
                if (state == WriterState.Start)
                {
                    state = WriterState.Comments;
                }

                WriteSuffixed("");
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void WriteComment(string text)
            {
                EnsureNotClosed();
                if (state == WriterState.Start)
                {
                    state = WriterState.Comments;
                }

                // A null comment writes the same empty text as WriteEmptyLine. Otherwise the line
                // is the delimiter, a looked-up string, then the text, so with the default
                // delimiter it starts with ';'.
                if (text != null)
                {
                    WriteSuffixed((string)ConcatObjects((object)delimiter, StringResources.StringLookup.GetString(33430), text));
                }
                else
                {
                    WriteSuffixed("");
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Dispose()
            {
                // Passes true, so Dispose(bool) also suppresses finalization.
                DisposeInstance(this, true);
            }

            /// <summary>
            /// Closes the writer, then the underlying stream if there is one, then sets disposed so
            /// a second call returns at once. Finalization is suppressed only when disposing is
            /// true.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected virtual void Dispose(bool disposing)
            {
                if (disposed)
                {
                    return;
                }

                CloseWriter(target);
                if (baseStream != null)
                {
                    CloseStream(baseStream);
                }

                disposed = true;
                if (disposing)
                {
                    SuppressFinalization(this);
                }
            }

            /// <summary>
            /// With alwaysQuote set, the value is wrapped in double quotes before RemoveToken runs.
            /// For the value abc, RemoveToken then receives abc with a quote character on each
            /// side; otherwise it receives the value unchanged.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private string Quote(string value)
            {
                string result;
                if (alwaysQuote)
                {
                    result = RemoveToken((string)ConcatObjects((object)'\"', value, (object)'\"'));
                }
                else
                {
                    result = RemoveToken(value);
                }

                return result;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private void EnsureCanWrite()
            {
                // Every entry write must come after a section header. Start and Comments both
                // throw here, so only Section passes; WriteSection and WriteSectionWithComment are
                // the only calls shown that move the state to Section.
                EnsureNotClosed();
                switch (state)
                {
                    case WriterState.Start:
                    case WriterState.Comments:
                        throw new InvalidOperationException(StringResources.StringLookup.GetString(33436));
                    case WriterState.Closed:
                        throw new InvalidOperationException(StringResources.StringLookup.GetString(33498));
                    case WriterState.Section:
                        break;
                }
            }

            /// <summary>
            /// The only guard for WriteSection, WriteSectionWithComment, WriteEmptyLine and
            /// WriteComment, so those are allowed in Start, Comments and Section. EnsureCanWrite
            /// also calls it before its own checks.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void EnsureNotClosed()
            {
                if (state == WriterState.Closed)
                {
                    throw new InvalidOperationException(StringResources.StringLookup.GetString(33542));
                }
            }
        }
    }
}
