/*
 * Gives .NET collection, text and stream calls a fixed object-typed shape and builds two classes
 * on top of them. Each forwarding helper casts its arguments to one library type and makes a
 * single call. CsvWriter joins looked-up strings with its delimiter, buffer and pending fields,
 * and writes the result to its target writer. FieldTable is an IDictionary that keeps insertion
 * order: a Hashtable answers key lookups and an ArrayList of DictionaryEntry keeps the order, and
 * each change updates both. ArrayListDictionaryEnumerator walks that ArrayList by position.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

namespace App.Diagnostics;

internal sealed partial class BclForwarders
{
    /// <summary>
    ///     Функции конструирования строк
    /// </summary>
    internal partial class CsvWriter : IDisposable
    {
        /// <summary>
        /// Null input gives an empty string. Otherwise four pieces are joined in order: a looked-up
        /// string, the delimiter, a second looked-up string, then text. ConcatAll passes the array
        /// to string.Concat(object[]), which treats a null delimiter as empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string BuildLine(string text)
        {
            if (text == null)
            {
                return "";
            }

            var parts = new object[4];
            parts[0] = StringResources.StringLookup.GetString(33586);
            parts[1] = delimiter;
            parts[2] = StringResources.StringLookup.GetString(33592);
            parts[3] = text;
            return (string)ConcatAll(parts);
        }

        /// <summary>
        /// Writes buffer's text followed by text to target in one Write call. The buffer is only
        /// read, not cleared, so every call repeats the same prefix. WriteText casts target, so
        /// target must be a TextWriter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WritePrefixed(string text)
        {
            WriteText(target, Concat2(buffer.ToString(), text));
        }

        /// <summary>
        /// The written string is buffer, then text, then pending. For example, buffer "a", text "b"
        /// and pending ";" write "ab;". Concat2 uses string +, so a null pending adds nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WriteSuffixed(string text)
        {
            WritePrefixed((string)Concat2(text, pending));
        }

        /// <summary>
        /// Removes every occurrence of one looked-up token by replacing it with an empty string. A
        /// null text throws when Replace is called on it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string RemoveToken(string text)
        {
            return (string)ReplaceText(text, StringResources.StringLookup.GetString(33598), "");
        }

        #region INVOKE

        /// <summary>
        /// Each helper below casts its object arguments to a specific library type and makes one
        /// call. An argument of the wrong type fails at the cast with InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetBuilderLength(object builder)
        {
            return ((StringBuilder)builder).Length;
        }


        /// <summary>
        /// StringBuilder.Remove returns the same builder instance, so callers get back the builder
        /// they passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RemoveRange(object builder, int start, int length)
        {
            return ((StringBuilder)builder).Remove(start, length);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendChar(object builder, char value)
        {
            return ((StringBuilder)builder).Append(value);
        }


        /// <summary>
        /// Makes the same initializer call as FieldTable.RunSetup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunInitializer()
        {
            RuntimeGuards.GuardChecks.Initialize();
        }


        /// <summary>
        /// Needs a StreamWriter, not just any TextWriter, because BaseStream is declared on
        /// StreamWriter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBaseStream(object writer)
        {
            return ((StreamWriter)writer).BaseStream;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseWriter(object writer)
        {
            ((TextWriter)writer).Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FlushWriter(object writer)
        {
            ((TextWriter)writer).Flush();
        }


        /// <summary>
        /// String + treats null as empty, so Concat3(null, "x", null) gives "x". A non-string
        /// argument throws at the cast. ConcatObjects, by contrast, accepts any objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Concat3(object first, object second, object third)
        {
            return (string)first + (string)second + (string)third;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Concat4(object first, object second, object third, object fourth)
        {
            return (string)first + (string)second + (string)third + (string)fourth;
        }

        /// <summary>
        /// values must be an object[]. Each element is turned into text by string.Concat, and null
        /// elements add nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatAll(object values)
        {
            return string.Concat((object[])values);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatObjects(object first, object second, object third)
        {
            return string.Concat(first, second, third);
        }

        /// <summary>
        /// instance must be a CsvWriter. The disposing flag is passed through unchanged to its
        /// Dispose(bool).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeInstance(object instance, bool disposing)
        {
            ((CsvWriter)instance).Dispose(disposing);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseStream(object stream)
        {
            ((Stream)stream).Close();
        }


        /// <summary>
        /// GC.SuppressFinalize throws ArgumentNullException when given null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SuppressFinalization(object instance)
        {
            GC.SuppressFinalize(instance);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Concat2(object first, object second)
        {
            return (string)first + (string)second;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteText(object writer, object text)
        {
            ((TextWriter)writer).Write((string)text);
        }


        /// <summary>
        /// string.Replace throws if oldValue is null or empty. A null newValue acts like an empty
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceText(object text, object oldValue, object newValue)
        {
            return ((string)text).Replace((string)oldValue, (string)newValue);
        }

        #endregion
    }


    internal sealed partial class FieldTable : IDictionary
    {
        /// <summary>
        /// Both fields must hold the same key/value pairs: lookup is the Hashtable used for finding
        /// keys, and entries is the ArrayList of DictionaryEntry in order. Every mutating member
        /// below updates both.
        /// </summary>
        private readonly object lookup;
        private readonly object entries;

        /// <summary>
        /// Count comes from the ordered list, not from the hash table.
        /// </summary>
        public int Count
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => GetCount(entries);
        }

        public bool IsFixedSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }

        public bool IsReadOnly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }

        public bool IsSynchronized
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => false;
        }

        /// <summary>
        /// Reads the value at a list position. An index out of range throws from the ArrayList
        /// indexer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public object ValueAt(int index)
        {
            return ((DictionaryEntry)GetEntryAt(entries, index)).Value;
        }


        /// <summary>
        /// Keeps the key already stored at index and writes the new value into both the list entry
        /// and the hash table. Position and key stay the same, so setting index 1 of [a=1, b=2] to
        /// 5 gives [a=1, b=5].
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public void SetValueAt(int index, object value)
        {
            if (index < 0 || index >= Count)
            {
                throw new ArgumentOutOfRangeException(StringResources.StringLookup.GetString(33604));
            }

            var key = ((DictionaryEntry)GetEntryAt(entries, index)).Key;
            SetEntryAt(entries, index, new DictionaryEntry(key, value));
            SetHashEntry(lookup, key, value);
        }


        /// <summary>
        /// The Hashtable indexer returns null for a missing key, so a missing key reads the same as
        /// a stored null value.
        /// </summary>
        public object this[object key]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => GetHashValue(lookup, key);

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // A new key goes through Add and is appended at the end. An existing key is
                // updated in place at its current position, which IndexOfKey finds with a linear
                // scan.
                if (!HashContainsKey(lookup, key))
                {
                    Add(key, value);
                    return;
                }

                SetHashEntry(lookup, key, value);
                SetEntryAt(entries, IndexOfKey(key), new DictionaryEntry(key, value));
            }
        }


        /// <summary>
        /// Builds a new ArrayList of keys in insertion order on each read. Later changes to the
        /// table do not show up in it.
        /// </summary>
        public ICollection Keys
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                var keys = new ArrayList();
                for (var i = 0; i < GetCount(entries); i++)
                {
                    AddToList(keys, ((DictionaryEntry)GetEntryAt(entries, i)).Key);
                }

                return keys;
            }
        }

        /// <summary>
        /// Builds a new snapshot of the values in insertion order, in the same way as Keys.
        /// </summary>
        public ICollection Values
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                var values = new ArrayList();
                for (var i = 0; i < GetCount(entries); i++)
                {
                    AddToList(values, ((DictionaryEntry)GetEntryAt(entries, i)).Value);
                }

                return values;
            }
        }

        public object SyncRoot
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this;
        }

        /// <summary>
        /// The hash table is updated first. Hashtable.Add throws on a duplicate or null key before
        /// the list is touched, so the list gets no extra entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(object key, object value)
        {
            AddToHash(lookup, key, value);
            AddToList(entries, new DictionaryEntry(key, value));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            ClearHash(lookup);
            ClearList(entries);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Contains(object key)
        {
            return HashContainsKey(lookup, key);
        }

        /// <summary>
        /// Copies from the hash table, so the array receives entries in the table's internal order,
        /// not insertion order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(Array array, int index)
        {
            CopyHashTo(lookup, array, index);
        }


        /// <summary>
        /// Also copies from the hash table, with the same ordering as CopyTo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyEntriesTo(DictionaryEntry[] array, int index)
        {
            CopyHashTo(lookup, array, index);
        }


        /// <summary>
        /// index equal to Count is allowed and appends. The hash add comes first, so a duplicate
        /// key throws before the list changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InsertAt(int index, object key, object value)
        {
            if (index > Count)
            {
                throw new ArgumentOutOfRangeException(StringResources.StringLookup.GetString(33618));
            }

            AddToHash(lookup, key, value);
            InsertIntoList(entries, index, new DictionaryEntry(key, value));
        }


        /// <summary>
        /// Hashtable.Remove ignores a missing key, and IndexOfKey then returns -1. Removing an
        /// absent key therefore changes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Remove(object key)
        {
            RemoveFromHash(lookup, key);
            var index = IndexOfKey(key);
            if (index >= 0)
            {
                RemoveFromList(entries, index);
            }
        }


        /// <summary>
        /// The key must be read from the list before the list entry is removed. After RemoveAt,
        /// that index holds the next entry, whose key would be the wrong one to remove from the
        /// hash table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveAt(int index)
        {
            if (index >= Count)
            {
                throw new ArgumentOutOfRangeException(StringResources.StringLookup.GetString(33632));
            }

            RemoveFromHash(lookup, ((DictionaryEntry)GetEntryAt(entries, index)).Key);
            RemoveFromList(entries, index);
        }


        /// <summary>
        /// All three enumerator methods wrap the live entries list, so they yield DictionaryEntry
        /// items in insertion order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerator GetEntryEnumerator()
        {
            return new ArrayListDictionaryEnumerator((ArrayList)entries);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        IDictionaryEnumerator IDictionary.GetEnumerator()
        {
            return new ArrayListDictionaryEnumerator((ArrayList)entries);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        IEnumerator IEnumerable.GetEnumerator()
        {
            return new ArrayListDictionaryEnumerator((ArrayList)entries);
        }


        /// <summary>
        /// Compares with Equals on each stored key and returns the first match, or -1 if none. Keys
        /// added through Add or InsertAt are never null, because the Hashtable rejects null keys
        /// first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int IndexOfKey(object key)
        {
            for (var i = 0; i < GetCount(entries); i++)
            {
                var entry = (DictionaryEntry)GetEntryAt(entries, i);
                if (entry.Key.Equals(key))
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Runs the setup call before the two collections are created.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FieldTable()
        {
            RunSetup();
            lookup = new Hashtable();
            entries = new ArrayList();
        }

        #region INVOKE

        /// <summary>
        /// Helpers below cast to ArrayList or Hashtable and make one call on it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCount(object list)
        {
            return ((ArrayList)list).Count;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEntryAt(object list, int index)
        {
            return ((ArrayList)list)[index];
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEntryAt(object list, int index, object value)
        {
            ((ArrayList)list)[index] = value;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHashEntry(object table, object key, object value)
        {
            ((Hashtable)table)[key] = value;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHashValue(object table, object key)
        {
            return ((Hashtable)table)[key];
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HashContainsKey(object table, object key)
        {
            return ((Hashtable)table).Contains(key);
        }


        /// <summary>
        /// Returns the index the new element was given, which is the list's count before the add.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddToList(object list, object value)
        {
            return ((ArrayList)list).Add(value);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddToHash(object table, object key, object value)
        {
            ((Hashtable)table).Add(key, value);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearHash(object table)
        {
            ((Hashtable)table).Clear();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearList(object list)
        {
            ((ArrayList)list).Clear();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopyHashTo(object table, object array, int index)
        {
            ((Hashtable)table).CopyTo((Array)array, index);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InsertIntoList(object list, int index, object value)
        {
            ((ArrayList)list).Insert(index, value);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveFromHash(object table, object key)
        {
            ((Hashtable)table).Remove(key);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveFromList(object list, int index)
        {
            ((ArrayList)list).RemoveAt(index);
        }


        /// <summary>
        /// Makes the same initializer call as CsvWriter.RunInitializer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunSetup()
        {
            RuntimeGuards.GuardChecks.Initialize();
        }

        #endregion
    }

    internal sealed partial class ArrayListDictionaryEnumerator : IDictionaryEnumerator
    {
        /// <summary>
        /// Holds the list passed in, not a copy, so changes made through FieldTable show up during
        /// enumeration.
        /// </summary>
        private object list;

        /// <summary>
        /// Position in the list. -1 means before the first element.
        /// </summary>
        private int index;

        /// <summary>
        /// The index starts at -1, so Current and CurrentEntry throw InvalidOperationException
        /// until the position is moved onto an element.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ArrayListDictionaryEnumerator(ArrayList items)
        {
            InitializeLibraryState();
            index = -1;
            list = items;
        }

        /// <summary>
        /// Returns the raw list item without converting it.
        /// </summary>
        object IEnumerator.Current
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (index < 0 || index >= GetListCount(list))
                    throw new InvalidOperationException();
                return GetListItem(list, index);
            }
        }

        /// <summary>
        /// Uses the same range check as Current, then unboxes to DictionaryEntry. An item of
        /// another type throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public DictionaryEntry CurrentEntry()
        {
            if (index < 0 || index >= GetListCount(list))
                throw new InvalidOperationException();
            return (DictionaryEntry)GetListItem(list, index);
        }

        public DictionaryEntry Entry
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => CurrentEntry();
        }

        /// <summary>
        /// Reads through Entry and CurrentEntry, so the same position check applies to Key.
        /// </summary>
        public object Key
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Entry.Key;
        }
    }
}
