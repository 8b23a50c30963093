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
		/// <summary>
		/// Each helper takes its arguments as object and casts inside, so a wrong type fails only
		/// here, with InvalidCastException. NoInlining keeps every helper a separate call frame.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetListItemText(object a)
		{
			return ((ListViewItem)a).Text;
		}

		/// <summary>
		/// ExecuteScalar returns the first column of the first row. It returns null when there are
		/// no rows and DBNull when that cell is empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ExecuteCommandScalar(object a)
		{
			return ((DbCommand)a).ExecuteScalar();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetSelectedListItemCount(object a)
		{
			return ((ListView.SelectedListViewItemCollection)a).Count;
		}

		/// <summary>
		/// Index is -1 once the item is no longer in a list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetListItemIndex(object a)
		{
			return ((ListViewItem)a).Index;
		}

		/// <summary>
		/// RemoveAt shifts every later item down by one. When removing several items, go from the
		/// highest index to the lowest.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveListItemAt(object a, int d)
		{
			((ListView.ListViewItemCollection)a).RemoveAt(d);
		}

		/// <summary>
		/// Process.Start can return null when no new process is started, for example when the
		/// document opens in a program that is already running.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object StartProcess(object a)
		{
			return Process.Start((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlEnabled(object a, bool d)
		{
			((Control)a).Enabled = d;
		}

		/// <summary>
		/// CancelAsync only sets CancellationPending, and the work loop has to check it. It throws
		/// if WorkerSupportsCancellation is false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CancelBackgroundWork(object a)
		{
			((BackgroundWorker)a).CancelAsync();
		}

		/// <summary>
		/// If the current Value is above the new Maximum, the bar lowers Value to match.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetProgressBarMaximum(object a, int d)
		{
			((ToolStripProgressBar)a).Maximum = d;
		}

		/// <summary>
		/// RunWorkerAsync throws InvalidOperationException while the worker is still busy.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RunBackgroundWork(object a)
		{
			((BackgroundWorker)a).RunWorkerAsync();
		}

		/// <summary>
		/// An index outside 0..Count-1 throws ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetArrayListItem(object a, int d)
		{
			return ((ArrayList)a)[d];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void QueryFilingInfo(object a, object d)
		{
			((ClassBeiAn)a).GetBeinAnInfo((string)d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SleepThread(int a)
		{
			// This blocks whichever thread calls it. On the UI thread the form stops repainting
			// and takes no input for a milliseconds.
			Thread.Sleep(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object InvokeOnControl(object a, object d)
		{
			// Control.Invoke runs the delegate on the thread that owns the control and blocks the
			// caller until it returns. It throws if the control's handle has not been created yet.
			// Called from the UI thread itself, it runs the delegate directly.
			return ((Control)a).Invoke((Delegate)d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RunRegistrationCheck(object a)
		{
			return ClassCheckReg.CheckReg(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlWidth(object a, int d)
		{
			((Control)a).Width = d;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetControlTop(object a)
		{
			return ((Control)a).Top;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetControlHeight(object a)
		{
			return ((Control)a).Height;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlHeight(object a, int d)
		{
			((Control)a).Height = d;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetControlWidth(object a)
		{
			return ((Control)a).Width;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlTop(object a, int d)
		{
			((Control)a).Top = d;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RunIpCheck(object a)
		{
			return ClassCheckIP.CheckIP(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RunTitleCheck(object a)
		{
			return ClassCheckTitle.CheckTitle(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static char GetKeyPressChar(object a)
		{
			return ((KeyPressEventArgs)a).KeyChar;
		}

		/// <summary>
		/// char.IsDigit also accepts non-ASCII decimal digits, such as full-width ones, not only
		/// '0' to '9'.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsDigitChar(char a)
		{
			return char.IsDigit(a);
		}

		/// <summary>
		/// Handled = true stops the typed character from reaching the text box.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetKeyPressHandled(object a, bool d)
		{
			((KeyPressEventArgs)a).Handled = d;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ShowControl(object a)
		{
			((Control)a).Show();
		}

		/// <summary>
		/// Value outside Minimum..Maximum throws ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetProgressValue(object a, int d)
		{
			((ProgressBar)a).Value = d;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void PumpMessages()
		{
			// DoEvents handles queued window messages right away, so click handlers can run again
			// before the current handler finishes.
			System.Windows.Forms.Application.DoEvents();
		}

		/// <summary>
		/// Automation Excel starts hidden unless this is set to true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetExcelVisible(object a, bool d)
		{
			((_Application)a).Visible = d;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExcelWorkbooks(object a)
		{
			return ((_Application)a).Workbooks;
		}

		/// <summary>
		/// Passing Type.Missing as the template gives a new workbook with default sheets.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AddExcelWorkbook(object a, object d)
		{
			return ((Workbooks)a).Add(d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExcelCells(object a)
		{
			return ((_Application)a).Cells;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumnHeaderText(object a)
		{
			return ((ColumnHeader)a).Text;
		}

		/// <summary>
		/// Excel's Cells indexer is 1-based, so row 1, column 1 is the top-left cell.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetExcelRangeValue(object a, object d, object e, object i)
		{
			((Range)a)[d, e] = i;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetProgressValue(object a)
		{
			return ((ProgressBar)a).Value;
		}

		/// <summary>
		/// Null parts become empty strings in the concatenation.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object a, object d, object e)
		{
			return string.Concat(new object[]
			{
				a,
				d,
				e
			});
		}

		/// <summary>
		/// SaveCopyAs writes a copy to d and leaves the open workbook's own path unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SaveWorkbookCopy(object a, object d)
		{
			((_Workbook)a).SaveCopyAs(d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseForm(object a)
		{
			((Form)a).Close();
		}

		/// <summary>
		/// Encoding.Default is the system's ANSI code page, so text written with it depends on the
		/// machine's regional settings.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDefaultEncoding()
		{
			return Encoding.Default;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteText(object a, object d)
		{
			((TextWriter)a).Write((string)d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDialogTitle(object a, object d)
		{
			((FileDialog)a).Title = (string)d;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDialogFileName(object a, object d)
		{
			((FileDialog)a).FileName = (string)d;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDialogFilter(object a, object d)
		{
			((FileDialog)a).Filter = (string)d;
		}

		/// <summary>
		/// ShowDialog blocks until the dialog closes. Only DialogResult.OK means a file was picked.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowCommonDialog(object a)
		{
			return ((CommonDialog)a).ShowDialog();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDialogFileName(object a)
		{
			return ((FileDialog)a).FileName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDialogTag(object a)
		{
			return ((CommonDialog)a).Tag;
		}

		/// <summary>
		/// Convert.ToString(null) returns an empty string, not null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConvertToText(object a)
		{
			return Convert.ToString(a);
		}

		/// <summary>
		/// ToLower follows the current culture's casing rules.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToLowerText(object a)
		{
			return ((string)a).ToLower();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetStringLength(object a)
		{
			return ((string)a).Length;
		}

		/// <summary>
		/// Substring throws if d + e is past the end. For "abc", (1, 2) gives "bc" and (2, 2)
		/// throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SubstringOf(object a, int d, int e)
		{
			return ((string)a).Substring(d, e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDialogTag(object a, object d)
		{
			((CommonDialog)a).Tag = d;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetConnectionDataSource(object a)
		{
			return ((DbConnection)a).DataSource;
		}

		/// <summary>
		/// Length throws FileNotFoundException if the file does not exist. The value is cached from
		/// the first read until Refresh.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long GetFileLength(object a)
		{
			return ((FileInfo)a).Length;
		}

		/// <summary>
		/// This compares ordinally and throws NullReferenceException if a is null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringEquals(object a, object d)
		{
			return ((string)a).Equals((string)d);
		}

		/// <summary>
		/// GetDirectoryName returns null for a root such as "C:\".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDirectoryPath(object a)
		{
			return Path.GetDirectoryName((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Guid NewGuid()
		{
			return Guid.NewGuid();
		}

		/// <summary>
		/// If d is an absolute path, Combine returns d and drops a.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CombinePaths(object a, object d)
		{
			return Path.Combine((string)a, (string)d);
		}

		/// <summary>
		/// d fills the {0} placeholder. With "{0}.bak" and "x" the result is "x.bak".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FormatText(object a, object d)
		{
			return string.Format((string)a, d);
		}

		/// <summary>
		/// CompactDatabase writes a compacted copy from the source connection string to the target
		/// one. The target file must not already exist.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CompactAccessDatabase(object a, object d, object e)
		{
			((JetEngineClass)a).CompactDatabase((string)d, (string)e);
		}

		/// <summary>
		/// File.Delete does not throw when the file is already missing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DeleteFile(object a)
		{
			File.Delete((string)a);
		}

		/// <summary>
		/// File.Move throws IOException if the destination already exists, so a file at the target
		/// path has to be deleted first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void MoveFile(object a, object d)
		{
			File.Move((string)a, (string)d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LongToText(long a)
		{
			return Convert.ToString(a);
		}

		/// <summary>
		/// Same rule for arrays: null entries add nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatObjectArray(object a)
		{
			return string.Concat((object[])a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object a)
		{
			((IDisposable)a).Dispose();
		}

		/// <summary>
		/// Dispose(true) releases managed components as well as unmanaged ones.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeForm(object a, bool d)
		{
			((FormMain)a).Dispose(d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			return RuntimeHelpersX.TokenResolver.SAGRPhUHkrTOO(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetTypeFromHandle(RuntimeTypeHandle a)
		{
			return Type.GetTypeFromHandle(a);
		}

		/// <summary>
		/// SuspendLayout has to be matched by ResumeLayout, or layout stays frozen.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SuspendControlLayout(object a)
		{
			((Control)a).SuspendLayout();
		}

		/// <summary>
		/// BeginInit has to be matched by EndInit before the control is used.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void BeginInitialize(object a)
		{
			((ISupportInitialize)a).BeginInit();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SuspendLayoutOfControl(object a)
		{
			((Control)a).SuspendLayout();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddColumnHeaders(object a, object d)
		{
			((ListView.ColumnHeaderCollection)a).AddRange((ColumnHeader[])d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetContextMenu(object a, object d)
		{
			((Control)a).ContextMenuStrip = (ContextMenuStrip)d;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFullRowSelect(object a, bool d)
		{
			((ListView)a).FullRowSelect = d;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGridLines(object a, bool d)
		{
			((ListView)a).GridLines = d;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHideSelection(object a, bool d)
		{
			((ListView)a).HideSelection = d;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlLocation(object a, System.Drawing.Point d)
		{
			((Control)a).Location = d;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlName(object a, object d)
		{
			((Control)a).Name = (string)d;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetShowItemToolTips(object a, bool d)
		{
			((ListView)a).ShowItemToolTips = d;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlSize(object a, Size d)
		{
			((Control)a).Size = d;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlTabIndex(object a, int d)
		{
			((Control)a).TabIndex = d;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetUseCompatibleStateImageBehavior(object a, bool d)
		{
			((ListView)a).UseCompatibleStateImageBehavior = d;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetListView(object a, View d)
		{
			((ListView)a).View = d;
		}

		/// <summary>
		/// Handlers add up, so attaching the same one twice makes it run twice per click.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddColumnClickHandler(object a, object d)
		{
			((ListView)a).ColumnClick += (ColumnClickEventHandler)d;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetToolStripItems(object a)
		{
			return ((ToolStrip)a).Items;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddToolStripItems(object a, object d)
		{
			((ToolStripItemCollection)a).AddRange((ToolStripItem[])d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddOpeningHandler(object a, object d)
		{
			((ToolStripDropDown)a).Opening += (CancelEventHandler)d;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemName(object a, object d)
		{
			((ToolStripItem)a).Name = (string)d;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemSize(object a, Size d)
		{
			((ToolStripItem)a).Size = d;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlControls(object a)
		{
			return ((Control)a).Controls;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddChildControl(object a, object d)
		{
			((Control.ControlCollection)a).Add((Control)d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetGroupBoxTabStop(object a, bool d)
		{
			((System.Windows.Forms.GroupBox)a).TabStop = d;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Image GetMoviesFolderIcon()
		{
			return Resources.movies_folder;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemImage(object a, object d)
		{
			((ToolStripItem)a).Image = (Image)d;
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
		internal static void AddKeyPressHandler(object a, object d)
		{
			((ToolStripControlHost)a).KeyPress += (KeyPressEventHandler)d;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddTextChangedHandler(object a, object d)
		{
			((ToolStripItem)a).TextChanged += (EventHandler)d;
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
		internal static void SetComboBoxDropDownStyle(object a, ComboBoxStyle d)
		{
			((ToolStripComboBox)a).DropDownStyle = d;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetComboBoxItems(object a)
		{
			return ((ToolStripComboBox)a).Items;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddComboBoxItems(object a, object d)
		{
			((ComboBox.ObjectCollection)a).AddRange((object[])d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddSelectedIndexChangedHandler(object a, object d)
		{
			((ToolStripComboBox)a).SelectedIndexChanged += (EventHandler)d;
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
			return Color.Blue;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color GetLoginInfoForeColor()
		{
			return Color.Red;
		}
	}
}
