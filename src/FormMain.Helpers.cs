/*
 * Most methods here take their target as a plain object, cast it to the concrete type (list view
 * items, database commands, background workers, Excel interop objects, file dialogs, files,
 * strings, layout properties) and make one call on it. The result comes back boxed or as a plain
 * value, so callers must cast it back themselves. If the argument is the wrong type, the cast
 * throws InvalidCastException, and a null target throws NullReferenceException when the member is
 * used. The methods share no state, and the only call order that matters is the one the wrapped
 * APIs impose, such as activating an Excel workbook before reading cells. NoInlining keeps each
 * wrapper as its own stack frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Management;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using JRO;
using Microsoft.Office.Interop.Excel;
using 备案批量查询.Properties;
using _Application = Microsoft.Office.Interop.Excel._Application;

namespace 备案批量查询
{
	public partial class FormMain : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetListItemText(object item)
		{
			// The text is the item's first-column text, boxed as object, so callers cast it back
			// to string.
			return ((ListViewItem)item).Text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ExecuteCommandScalar(object command)
		{
			// ExecuteScalar returns the first column of the first row. It returns null when the
			// query yields no rows and DBNull.Value when that cell is empty, so callers must
			// handle both before converting.
			return ((DbCommand)command).ExecuteScalar();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetSelectedListItemCount(object items)
		{
			// The count is zero when nothing is selected, so code that indexes into the selection
			// must check it first.
			return ((ListView.SelectedListViewItemCollection)items).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetListItemIndex(object item)
		{
			// Index is the item's position in its ListView's Items collection, or -1 if the item
			// has not been added to a list.
			return ((ListViewItem)item).Index;
		}

		/// <summary>
		/// RemoveAt shifts every later item down by one, so several removals by index must go from
		/// the highest index down. With five items, removing 1 and then 3 actually deletes original
		/// items 1 and 4.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveListItemAt(object items, int index)
		{
			((ListView.ListViewItemCollection)items).RemoveAt(index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object StartProcess(object fileName)
		{
			// Process.Start opens the named file with its associated program. It returns null when
			// no new process is started.
			return Process.Start((string)fileName);
		}

		/// <summary>
		/// A disabled control ignores input, and disabling a container also disables the controls
		/// inside it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlEnabled(object control, bool value)
		{
			((Control)control).Enabled = value;
		}

		/// <summary>
		/// CancelAsync only sets CancellationPending, so the work stops only if the DoWork handler
		/// checks that flag. It throws InvalidOperationException when WorkerSupportsCancellation is
		/// false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CancelBackgroundWork(object worker)
		{
			((BackgroundWorker)worker).CancelAsync();
		}

		/// <summary>
		/// This sets the maximum on a ToolStripProgressBar, while SetProgressValue and
		/// GetProgressValue act on a ProgressBar, so they do not set the same bar.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetProgressBarMaximum(object progressBar, int value)
		{
			((ToolStripProgressBar)progressBar).Maximum = value;
		}

		/// <summary>
		/// RunWorkerAsync throws InvalidOperationException if the worker is still busy, so a new
		/// run may start only after the previous one has completed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RunBackgroundWork(object worker)
		{
			((BackgroundWorker)worker).RunWorkerAsync();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetArrayListItem(object list, int index)
		{
			// The indexer returns object and throws ArgumentOutOfRangeException for an index
			// outside 0..Count-1.
			return ((ArrayList)list)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void QueryFilingInfo(object beiAn, object domain)
		{
			((ClassBeiAn)beiAn).GetBeinAnInfo((string)domain);
		}

		/// <summary>
		/// The domain is cast to string and passed to ClassBeiAn.GetBeinAnInfo, and any value that
		/// call returns is dropped here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SleepThread(int milliseconds)
		{
			// This blocks whichever thread calls it. On the UI thread the form stops repainting
			// and takes no input for that many milliseconds.
			Thread.Sleep(milliseconds);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object InvokeOnControl(object control, object method)
		{
			// Invoke runs the delegate on the thread that owns the control's handle, blocks the
			// caller until it finishes and returns the delegate's result. If that owning thread is
			// itself waiting on the caller, Invoke never returns.
			return ((Control)control).Invoke((Delegate)method);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RunRegistrationCheck(object domain)
		{
			// The domain is passed through uncast and ClassCheckReg.CheckReg's result is returned
			// unchanged.
			return ClassCheckReg.CheckReg(domain);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlWidth(object control, int value)
		{
			((Control)control).Width = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetControlTop(object control)
		{
			// Top is measured in pixels from the top of the parent's client area.
			return ((Control)control).Top;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetControlHeight(object control)
		{
			return ((Control)control).Height;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlHeight(object control, int value)
		{
			((Control)control).Height = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetControlWidth(object control)
		{
			return ((Control)control).Width;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlTop(object control, int value)
		{
			((Control)control).Top = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RunIpCheck(object domain)
		{
			// The domain is passed through uncast and ClassCheckIP.CheckIP's result is returned
			// unchanged.
			return ClassCheckIP.CheckIP(domain);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RunTitleCheck(object domain)
		{
			// The domain is passed through uncast and ClassCheckTitle.CheckTitle's result is
			// returned unchanged.
			return ClassCheckTitle.CheckTitle(domain);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static char GetKeyPressChar(object args)
		{
			return ((KeyPressEventArgs)args).KeyChar;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsDigitChar(char c)
		{
			// char.IsDigit accepts any Unicode decimal digit, so full-width digits pass as well as
			// '0'-'9'. Backspace ('\b') is not a digit, so a key filter that blocks every
			// non-digit also blocks Backspace.
			return char.IsDigit(c);
		}

		/// <summary>
		/// Setting Handled to true stops the control from taking the typed character.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetKeyPressHandled(object args, bool value)
		{
			((KeyPressEventArgs)args).Handled = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ShowControl(object control)
		{
			((Control)control).Show();
		}

		/// <summary>
		/// A value outside Minimum..Maximum throws ArgumentOutOfRangeException. With Maximum 100, a
		/// value of 101 throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetProgressValue(object progressBar, int value)
		{
			((ProgressBar)progressBar).Value = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void PumpMessages()
		{
			// DoEvents processes the queued window messages so the form can repaint during a long
			// loop on the UI thread. Click handlers can also run again inside this call.
			System.Windows.Forms.Application.DoEvents();
		}

		/// <summary>
		/// With Visible false the Excel window stays hidden while cells are filled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetExcelVisible(object excel, bool value)
		{
			((_Application)excel).Visible = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExcelWorkbooks(object excel)
		{
			return ((_Application)excel).Workbooks;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AddExcelWorkbook(object workbooks, object template)
		{
			// The template may be a file name, an XlWBATemplate value or Type.Missing for a blank
			// workbook. The new workbook becomes the active one.
			return ((Workbooks)workbooks).Add(template);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExcelCells(object excel)
		{
			// Application.Cells refers to the cells of the active sheet, so read it after
			// AddExcelWorkbook or it points at another workbook.
			return ((_Application)excel).Cells;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumnHeaderText(object column)
		{
			return ((ColumnHeader)column).Text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetExcelRangeValue(object cells, object row, object column, object value)
		{
			((Range)cells)[row, column] = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetProgressValue(object progressBar)
		{
			return ((ProgressBar)progressBar).Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object first, object second, object third)
		{
			// Concat calls ToString on each part and treats null parts as empty, so ("a", null, 3)
			// gives "a3".
			return string.Concat(new object[]
			{
				first,
				second,
				third
			});
		}

		/// <summary>
		/// SaveCopyAs writes a copy to fileName and leaves the open workbook's own path unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SaveWorkbookCopy(object workbook, object fileName)
		{
			((_Workbook)workbook).SaveCopyAs(fileName);
		}

		/// <summary>
		/// Close raises FormClosing, and a handler there can cancel the close.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseForm(object form)
		{
			((Form)form).Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDefaultEncoding()
		{
			// On .NET Framework, Encoding.Default is the system ANSI code page, so the bytes
			// written depend on the machine's locale settings.
			return Encoding.Default;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteText(object writer, object text)
		{
			((TextWriter)writer).Write((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDialogTitle(object dialog, object value)
		{
			((FileDialog)dialog).Title = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDialogFileName(object dialog, object value)
		{
			((FileDialog)dialog).FileName = (string)value;
		}

		/// <summary>
		/// The filter is pairs of description and pattern separated by '|', such as
		/// "Excel|*.xls|All|*.*". An odd number of parts throws ArgumentException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDialogFilter(object dialog, object value)
		{
			((FileDialog)dialog).Filter = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowCommonDialog(object dialog)
		{
			// Callers must check for DialogResult.OK before using FileName, because a cancelled
			// dialog keeps its earlier file name.
			return ((CommonDialog)dialog).ShowDialog();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDialogFileName(object dialog)
		{
			return ((FileDialog)dialog).FileName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDialogTag(object dialog)
		{
			// Tag holds whatever object SetDialogTag stored, and nothing here gives it a meaning.
			return ((CommonDialog)dialog).Tag;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConvertToText(object value)
		{
			// Convert.ToString formats with the current culture, so 1.5 becomes "1,5" under a
			// culture that uses a decimal comma.
			return Convert.ToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToLowerText(object text)
		{
			// ToLower uses the current culture, so under a Turkish culture "I" becomes a dotless
			// i.
			return ((string)text).ToLower();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetStringLength(object text)
		{
			// Length counts UTF-16 code units, so a character outside the Basic Multilingual Plane
			// counts as 2.
			return ((string)text).Length;
		}

		/// <summary>
		/// Substring throws if start + length is past the end. For "abc", (1, 2) gives "bc" and (2, 2)
		/// throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SubstringOf(object text, int start, int length)
		{
			return ((string)text).Substring(start, length);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDialogTag(object dialog, object tag)
		{
			((CommonDialog)dialog).Tag = tag;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetConnectionDataSource(object connection)
		{
			// DataSource is the Data Source part of the connection string, which for an OleDb
			// Access connection is the database file path.
			return ((DbConnection)connection).DataSource;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long GetFileLength(object file)
		{
			// Length throws FileNotFoundException if the file does not exist, and it reflects the
			// file as it was when the FileInfo was created or last refreshed.
			return ((FileInfo)file).Length;
		}

		/// <summary>
		/// This compares ordinally and throws NullReferenceException if first is null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringEquals(object first, object second)
		{
			return ((string)first).Equals((string)second);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDirectoryPath(object path)
		{
			// "C:\a\b.mdb" gives "C:\a", and a root path such as "C:\" gives null.
			return Path.GetDirectoryName((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Guid NewGuid()
		{
			// Each call returns a new random GUID.
			return Guid.NewGuid();
		}

		/// <summary>
		/// If second is an absolute path, Combine returns second and drops first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CombinePaths(object first, object second)
		{
			return Path.Combine((string)first, (string)second);
		}

		/// <summary>
		/// The argument fills the {0} placeholder. With "{0}.bak" and "x" the result is "x.bak".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FormatText(object format, object argument)
		{
			return string.Format((string)format, argument);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CompactAccessDatabase(object engine, object source, object target)
		{
			((JetEngineClass)engine).CompactDatabase((string)source, (string)target);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DeleteFile(object path)
		{
			// File.Delete does not throw when the file is missing, as long as its directory
			// exists.
			File.Delete((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void MoveFile(object source, object target)
		{
			// File.Move throws IOException if the target file already exists, so the target must
			// be removed first.
			File.Move((string)source, (string)target);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LongToText(long value)
		{
			// The value is written as invariant digits with a leading minus sign when negative, so
			// -42 gives "-42".
			return Convert.ToString(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatObjectArray(object parts)
		{
			// Null elements are written as empty text.
			return string.Concat((object[])parts);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object disposable)
		{
			((IDisposable)disposable).Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeForm(object form, bool disposing)
		{
			((FormMain)form).Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			// The int token is handed to RuntimeHelpersX.TokenResolver.SAGRPhUHkrTOO, and its
			// handle is returned for GetTypeFromHandle.
			return RuntimeHelpersX.TokenResolver.SAGRPhUHkrTOO(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
		{
			// This turns the handle from ResolveTypeHandle into a Type object.
			return Type.GetTypeFromHandle(handle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SuspendControlLayout(object control)
		{
			((Control)control).SuspendLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void BeginInitialize(object component)
		{
			((ISupportInitialize)component).BeginInit();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SuspendLayoutOfControl(object control)
		{
			((Control)control).SuspendLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddColumnHeaders(object columns, object headers)
		{
			((ListView.ColumnHeaderCollection)columns).AddRange((ColumnHeader[])headers);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetContextMenu(object control, object menu)
		{
			((Control)control).ContextMenuStrip = (ContextMenuStrip)menu;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFullRowSelect(object listView, bool value)
		{
			((ListView)listView).FullRowSelect = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGridLines(object listView, bool value)
		{
			((ListView)listView).GridLines = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHideSelection(object listView, bool value)
		{
			((ListView)listView).HideSelection = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlLocation(object control, System.Drawing.Point value)
		{
			((Control)control).Location = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlName(object control, object value)
		{
			((Control)control).Name = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetShowItemToolTips(object listView, bool value)
		{
			((ListView)listView).ShowItemToolTips = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlSize(object control, Size value)
		{
			((Control)control).Size = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlTabIndex(object control, int value)
		{
			((Control)control).TabIndex = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetUseCompatibleStateImageBehavior(object listView, bool value)
		{
			((ListView)listView).UseCompatibleStateImageBehavior = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetListView(object listView, View value)
		{
			((ListView)listView).View = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddColumnClickHandler(object listView, object handler)
		{
			((ListView)listView).ColumnClick += (ColumnClickEventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetToolStripItems(object toolStrip)
		{
			return ((ToolStrip)toolStrip).Items;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddToolStripItems(object items, object newItems)
		{
			((ToolStripItemCollection)items).AddRange((ToolStripItem[])newItems);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddOpeningHandler(object dropDown, object handler)
		{
			((ToolStripDropDown)dropDown).Opening += (CancelEventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemName(object item, object value)
		{
			((ToolStripItem)item).Name = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemSize(object item, Size value)
		{
			((ToolStripItem)item).Size = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlControls(object control)
		{
			return ((Control)control).Controls;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddChildControl(object controls, object control)
		{
			((Control.ControlCollection)controls).Add((Control)control);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGroupBoxTabStop(object groupBox, bool value)
		{
			((System.Windows.Forms.GroupBox)groupBox).TabStop = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Image GetMoviesFolderIcon()
		{
			// These getters return images from the project's Resources, read through the names as
			// they stand.
			return Resources.movies_folder;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemImage(object item, object image)
		{
			((ToolStripItem)item).Image = (Image)image;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Image GetResourceImageD()
		{
			return Resources.d;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Image GetResourceImageA()
		{
			return Resources.a;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Image GetResourceImageDd()
		{
			return Resources.dd;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Image GetResourceImageTt()
		{
			return Resources.tt;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Image GetLimeIBookIcon()
		{
			return Resources.lime_iBook;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Image GetOmniWebIcon()
		{
			return Resources.OmniWeb;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Image GetFinderIcon()
		{
			return Resources.Finder;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddKeyPressHandler(object host, object handler)
		{
			((ToolStripControlHost)host).KeyPress += (KeyPressEventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddTextChangedHandler(object item, object handler)
		{
			((ToolStripItem)item).TextChanged += (EventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Image GetToolbarMoviesAlternativeIcon()
		{
			return Resources.Toolbar___Movies___alternative;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Image GetComputerIBookIcon()
		{
			return Resources.Computer___iBook;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetComboBoxDropDownStyle(object comboBox, ComboBoxStyle value)
		{
			((ToolStripComboBox)comboBox).DropDownStyle = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetComboBoxItems(object comboBox)
		{
			return ((ToolStripComboBox)comboBox).Items;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddComboBoxItems(object items, object newItems)
		{
			((ComboBox.ObjectCollection)items).AddRange((object[])newItems);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddSelectedIndexChangedHandler(object comboBox, object handler)
		{
			((ToolStripComboBox)comboBox).SelectedIndexChanged += (EventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Image GetComputerIMacOffIcon()
		{
			return Resources.Computer___iMac___Off;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Image GetComputerIMacIcon()
		{
			return Resources.Computer___iMac;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Image GetComputerCinemaDisplayOffIcon()
		{
			return Resources.Computer___Cinema_Display___Off;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Image GetToolbarGetInfoIcon()
		{
			return Resources.Toolbar___Get_info;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Image GetResourceImage8()
		{
			return Resources._8;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Image GetResourceImageE()
		{
			return Resources.e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Image GetResourceImage3()
		{
			return Resources._3;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Image GetResourceImage1()
		{
			return Resources._1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Image GetScanButtonImage()
		{
			return Resources.ScanButton;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Image GetCheckRegButtonImage()
		{
			return Resources.CheckRegButton;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Image GetCheckIPButtonImage()
		{
			return Resources.CheckIPButton;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Image GetAddButtonImage()
		{
			return Resources.AddButton;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Image GetExitButtonImage()
		{
			return Resources.ExitButton;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Image GetPictureBoxImage()
		{
			return Resources.QQ;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetStatusLabelForeColor()
		{
			// Blue is the fore color returned for the status label.
			return Color.Blue;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetLoginInfoForeColor()
		{
			// Red is the fore color returned for the login info.
			return Color.Red;
		}
	}
}
