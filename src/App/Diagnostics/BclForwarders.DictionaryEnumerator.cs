/*
 * Walks an ArrayList, held as a plain object, through the IDictionaryEnumerator contract. Reset
 * puts a cursor field before the first item, and MoveNext advances it and compares it with a count
 * read through a static helper that casts the list to ArrayList. Because MoveNext increments
 * before comparing, the cursor must be at -1 for the first call to land on item 0. The same outer
 * class also declares ExportContext, a holder of fields with no behaviour of its own.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Security.Policy;
using System.Drawing;
using System.Media;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using System.Management;

namespace App.Diagnostics {
    internal sealed partial class BclForwarders
    {
        internal sealed partial class ArrayListDictionaryEnumerator : IDictionaryEnumerator, IEnumerator
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Reset()
            {
                // -1 sits just before the first item, so the next MoveNext moves to 0; with an
                // empty list that call returns false at once.
                index = -1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MoveNext()
            {
                // A list of 3 items gives true for index 0, 1 and 2, then false once index reaches
                // 3; later calls keep incrementing and keep returning false.
                index++;
                if (index >= GetListCount(list)) return false;
                return true;
            }
            /// <summary>
            /// Value reads the Value of Entry rather than the list directly, so it follows whatever
            /// Entry yields for the current cursor.
            /// </summary>
            public object Value {[MethodImpl(MethodImplOptions.NoInlining)] get { return Entry.Value; } }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void InitializeLibraryState()
            {
                // Static and tied to no enumerator instance; it only delegates to
                // RuntimeGuards.GuardChecks.Initialize.
                RuntimeGuards.GuardChecks.Initialize();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool IsTrue()
            {
                // NoInlining keeps this a real call, so the JIT does not replace it with the
                // constant at call sites.
                return true;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool IsFalse()
            {
                return false;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetListCount(object list)
            {
                // The cast throws InvalidCastException for a non-ArrayList, and a null list passes
                // the cast but throws NullReferenceException on Count.
                return ((ArrayList)list).Count;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetListItem(object list, int index)
            {
                // The ArrayList indexer throws ArgumentOutOfRangeException for an index outside 0 to
                // Count - 1.
                return ((ArrayList)list)[index];
            }
        }
        /// <summary>
        /// Has no constructor, so every field starts at its default: false, 0, null,
        /// default(DateTime) or Color.Empty, until callers assign it.
        /// </summary>
        internal sealed class ExportContext
        {
            public bool Option1;
            public bool Option2;
            public bool IsFinal;
            public bool Option3;
            public object SourcePath;
            public object TargetPath;
            public object BackupPath;
            public object Setting1;
            public bool Option4;
            public object Setting2;
            public bool Option5;
            public bool Option6;
            public bool Option7;
            public bool Option8;
            public bool Option9;
            public bool Option10;
            public bool Option11;
            public bool Option12;
            public bool Option13;
            public bool Option14;
            public bool Option15;
            public bool Option16;
            public bool Option17;
            public bool Option18;
            public bool Option19;
            public bool Option20;
            public bool Option21;
            public bool Option22;
            public bool Option23;
            public int Limit1;
            public bool Option24;
            public bool Option25;
            public object TempPath;
            public object LogPath;
            public bool Option26;
            public bool Option27;
            public bool Option28;
            public bool Option29;
            public bool Option30;
            public bool Option31;
            public bool Option32;
            public bool Option33;
            /// <summary>
            /// Owner and Buffer are internal, visible only inside this assembly, while the other
            /// fields are public.
            /// </summary>
            internal object Owner;
            public object Setting3;
            public object Setting4;
            public object Setting5;
            public object ConfigPath;
            public object Setting6;
            public object Setting7;
            public bool Option34;
            public bool Option35;
            public bool Option36;
            public bool Option37;
            public bool Option38;
            public bool Option39;
            public bool Option40;
            /// <summary>
            /// createdAt and CreatedOn are separate DateTime fields; assigning one leaves the other
            /// unchanged.
            /// </summary>
            public System.DateTime createdAt;
            public object Setting8;
            public bool Option41;
            public bool HasHeader;
            public bool IsTrialExpired;
            public bool Option42;
            public bool IsOffline;
            public bool Option43;
            public bool Option44;
            public int columnCount;
            public int selectedIndex;
            public bool Option45;
            /// <summary>
            /// Typed as TrialLicensing.TrialTimeUnit, the same type as Edition, so it holds that
            /// enum's values whatever the field name suggests.
            /// </summary>
            public TrialLicensing.TrialTimeUnit layoutMode;
            public int Limit2;
            public int Limit3;
            public int ItemCount;
            public int Level;
            public bool Option46;
            public object Setting9;
            public object Setting10;
            public bool Option47;
            public bool Option48;
            public bool Option49;
            public object Setting11;
            public object Setting12;
            public object Setting13;
            public object Setting14;
            public object Setting15;
            public object Setting16;
            /// <summary>
            /// An unassigned Color here is Color.Empty, which does not compare equal to named
            /// colours such as Black.
            /// </summary>
            public System.Drawing.Color titleColor;
            public System.Drawing.Color borderColor;
            public bool IsDirty;
            public bool IsSelected;
            public object Metadata;
            public bool IsDefault;
            public bool IsActive;
            public object Payload;
            public object SerialKey;
            public bool HasFeatures;
            public System.DateTime CreatedOn;
            public bool IsPublished;
            public TrialLicensing.TrialTimeUnit Edition;
            public int Priority;
            public object Content;
            public bool Option50;
            internal object Buffer;
        }
    }
}
