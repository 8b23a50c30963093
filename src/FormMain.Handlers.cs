using System;
using System.Collections;
using System.ComponentModel;
using System.Data.Common;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using JRO;
using Excel = Microsoft.Office.Interop.Excel;

namespace 备案批量查询
{
    public partial class FormMain : Form
    {
        // The program's own pages, opened in the browser from the help menu, the QQ picture and
        // the licensed-user label.
        private const string sHomePageUrl = "http://www.example.com/";
        private const string sBuyUrl = sHomePageUrl + "buy.html";
        private const string sAgreementUrl = sHomePageUrl + "agreement.html";
        private const string sUpdateUrl = sHomePageUrl + "update.html";
        private const string sContactUrl = sHomePageUrl + "contact.html";

        /// <summary>
        /// Both files are resolved beside the executable. This is unlike FormLogin's ini, which
        /// uses the current directory.
        /// </summary>
        internal static string sCachePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cache.mdb");
        internal static string sBeiAnApiPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BeiAnApi.ini");

        #region 窗口
        /// <summary>
        /// The cache must be open before 刷新列表 reads it. The login dialog is modal and comes last.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            OpenCache();
            刷新列表ToolStripMenuItem_Click(sender, e);
            刷新接口数据ToolStripMenuItem_Click(sender, e);
            new FormLogin().ShowDialog(this);
        }

        internal static void OpenCache()
        {
            Conn = new OleDbConnection(CacheConnectionString(sCachePath));
            Conn.Open();
        }

        private static string CacheConnectionString(string sPath)
        {
            return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sPath;
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Setting the flags lets each worker loop leave at its next flag check.
            bStopFlagBeiAn = bStopFlagReg = bStopFlagIP = bStopFlagTitle = true;
            TrayIcon.Visible = false;
        }

        private void 退出程序ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void BTN_Exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void TrayIcon_MouseClick(object sender, MouseEventArgs e)
        {
            Show();
            WindowState = FormWindowState.Normal;
            Activate();
        }

        private void TrayIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            TrayIcon_MouseClick(sender, e);
        }

        private void 重新登陆LToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new FormLogin().ShowDialog(this);
        }

        /// <summary>
        /// The registration check is for signed-in users; only FormLogin signs one in.
        /// </summary>
        private bool CheckReg()
        {
            if (sUserName != "")
                return true;
            AddLogInvok("请先登录后再检查域名注册信息！");
            return false;
        }

        private bool WorkersBusy()
        {
            return BGReg.IsBusy || BGIP.IsBusy || BGBeiAn.IsBusy || BGTitle.IsBusy;
        }
        #endregion

        #region 任务列表
        private void 添加任务ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = "添加任务：每行一个域名";
                dialog.Filter = "文本文件(*.txt)|*.txt|所有文件(*.*)|*.*";
                if (dialog.ShowDialog() == DialogResult.OK)
                    AddTasks(dialog.FileName);
            }
        }

        private void BtnAdd_Click(object sender, EventArgs e)
        {
            添加任务ToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Each non-blank line of the file becomes a row and a FootPrintTable row.
        /// </summary>
        internal void AddTasks(string sFileName)
        {
            int iAdded = 0;
            LV_TaskList.BeginUpdate();
            // Blank lines are skipped. Duplicates are inserted again. Each row is inserted before
            // it is shown, so the list keeps the FootPrintID order that 刷新列表 reloads.
            foreach (string sLine in File.ReadAllLines(sFileName, Encoding.Default))
            {
                string sDomain = sLine.Trim();
                if (sDomain == "")
                    continue;
                // OleDb parameters are positional, so the "?" takes the single value and the
                // parameter name is ignored.
                using (OleDbCommand Command = new OleDbCommand("insert into FootPrintTable (FootPrintDomain) values (?)", Conn))
                {
                    Command.Parameters.AddWithValue("@FootPrintDomain", sDomain);
                    Command.ExecuteNonQuery();
                }
                AddTaskRow(sDomain);
                iAdded++;
            }
            LV_TaskList.EndUpdate();
            AddLogInvok("添加任务：共添加 " + iAdded.ToString() + " 个域名");
        }

        private void AddTaskRow(string sDomain)
        {
            ListViewItem item = new ListViewItem((LV_TaskList.Items.Count + 1).ToString());
            item.SubItems.Add(sDomain);
            // The row is padded to the column count, so later writes by column index always find a
            // sub-item.
            while (item.SubItems.Count < LV_TaskList.Columns.Count)
                item.SubItems.Add("");
            LV_TaskList.Items.Add(item);
        }

        private void ResetDomainPos()
        {
            // Positions index list rows, so they are reset whenever the list is rebuilt or
            // cleared.
            iCurDomainPos = iCurDomainPosReg = iCurDomainPosIP = iCurDomainPosTitle = 0;
        }

        private void 刷新列表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (WorkersBusy())
            {
                AddLogInvok("请先停止任务！");
                return;
            }
            LV_TaskList.BeginUpdate();
            LV_TaskList.Items.Clear();
            using (OleDbCommand Command = new OleDbCommand("select FootPrintDomain from FootPrintTable order by FootPrintID", Conn))
            using (DbDataReader reader = Command.ExecuteReader())
            {
                while (reader.Read())
                    AddTaskRow(reader.GetString(0));
            }
            LV_TaskList.EndUpdate();
            ResetDomainPos();
        }

        private void 清空列表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (WorkersBusy())
            {
                AddLogInvok("请先停止任务！");
                return;
            }
            if (MessageBox.Show("你确定要清空列表吗？", "提示：", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;
            using (OleDbCommand Command = new OleDbCommand("delete from FootPrintTable", Conn))
                Command.ExecuteNonQuery();
            LV_TaskList.Items.Clear();
            ResetDomainPos();
        }

        private void 清空查询结果ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in LV_TaskList.Items)
            {
                for (int iColumn = 2; iColumn < item.SubItems.Count; iColumn++)
                    item.SubItems[iColumn].Text = "";
            }
        }

        private void 全选ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in LV_TaskList.Items)
                item.Checked = true;
        }

        private void Menu_Left_Opening(object sender, CancelEventArgs e)
        {
            bool bSelected = LV_TaskList.SelectedItems.Count > 0;
            foreach (ToolStripItem item in new ToolStripItem[] { 删除选定ToolStripMenuItem, 重新扫描选定ToolStripMenuItem, 打开网站ToolStripMenuItem, pING域名ToolStripMenuItem, 查询域名WHOIS信息ToolStripMenuItem, 爱站综合查询单条ToolStripMenuItem })
                item.Enabled = bSelected;
        }

        /// <summary>
        /// A click sorts by the column; a second click on the same column reverses the order.
        /// </summary>
        private void LV_TaskList_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ListViewColumnSorter sorter = LV_TaskList.ListViewItemSorter as ListViewColumnSorter;
            if (sorter != null && sorter.iColumn == e.Column)
                sorter.bDescending = !sorter.bDescending;
            else
                sorter = new ListViewColumnSorter { iColumn = e.Column };
            LV_TaskList.ListViewItemSorter = sorter;
            LV_TaskList.Sort();
        }

        private class ListViewColumnSorter : IComparer
        {
            public int iColumn;
            public bool bDescending;

            // Numbers, such as 序号, compare by value; other texts compare as text.
            public int Compare(object x, object y)
            {
                string sX = ((ListViewItem)x).SubItems[iColumn].Text, sY = ((ListViewItem)y).SubItems[iColumn].Text;
                // The comparison is numeric only when both texts parse as long. A number against a
                // non-number compares as text.
                int iResult = long.TryParse(sX, out long lX) && long.TryParse(sY, out long lY) ? lX.CompareTo(lY) : string.Compare(sX, sY, StringComparison.CurrentCulture);
                return bDescending ? -iResult : iResult;
            }
        }

        private string[] GetRowTexts(ListViewItem item)
        {
            return item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(subItem => subItem.Text).ToArray();
        }
        #endregion

        #region 备案接口
        /// <summary>
        /// Loads the filing sources from the sources file: sections "1", "2", ... up to the first
        /// one without a SiteName. 接口列表 lists their names.
        /// </summary>
        private bool ClassBeiAn_Refresh()
        {
            Ini ini = new Ini(sBeiAnApiPath);
            ALClassBeiAn.Clear();
            接口列表ToolStripMenuItem.DropDownItems.Clear();
            // Loading stops at the first section without a SiteName, so a gap in the numbering
            // hides every section after it.
            for (int iSection = 1; ini.ReadValue(iSection.ToString(), "SiteName") != ""; iSection++)
            {
                ClassBeiAn beiAn = new ClassBeiAn(ini, iSection.ToString());
                ALClassBeiAn.Add(beiAn);
                接口列表ToolStripMenuItem.DropDownItems.Add(beiAn.SiteName);
            }
            // This keeps the current source index in range when fewer sources load than before.
            if (iCurClassBeiAn >= ALClassBeiAn.Count)
                iCurClassBeiAn = 0;
            return ALClassBeiAn.Count > 0;
        }

        private void 刷新接口数据ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (BGBeiAn.IsBusy)
            {
                AddLogInvok("请先停止备案查询！");
                return;
            }
            ClassBeiAn_Refresh();
            AddLogInvok("刷新接口数据：共载入 " + ALClassBeiAn.Count.ToString() + " 个接口");
        }

        private void 接口管理MToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenUrl(sBeiAnApiPath);
        }

        private void toolStripMenuItem5_KeyPress(object sender, KeyPressEventArgs e)
        {
            char cKey = GetKeyPressChar(e);
            // Only digits and backspace can be typed. Pasted text still reaches TextChanged.
            if (!IsDigitChar(cKey) && cKey != '\b')
                SetKeyPressHandled(e, true);
        }

        /// <summary>
        /// How many answers a source gives before the next takes over; 0 (or no number) keeps one
        /// source.
        /// </summary>
        private void toolStripMenuItem5_TextChanged(object sender, EventArgs e)
        {
            // TryParse stores 0 when the text is not a number.
            int.TryParse(toolStripMenuItem5.Text, out iBeiAnNumberCountLimted);
        }

        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The filing check over the selected rows only.
        /// </summary>
        private void 重新扫描选定ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (LV_TaskList.SelectedItems.Count <= 0)
                return;
            if (BGBeiAn.IsBusy)
            {
                AddLogInvok("请先停止备案查询！");
                return;
            }
            if (ClassBeiAn_Refresh() == false)
            {
                MessageBox.Show("备案查询初始化失败！", "错误：", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            bSingleBeianScann = true;
            iBeiAnNumberCount = 0;
            bStopFlagBeiAn = false;
            iCurDomainPos = -1;
            NextDomainPos(ref iCurDomainPos, ref sCurDomain, true);
            PBarBeiAn.Maximum = LV_TaskList.Items.Count;
            BGBeiAn.RunWorkerAsync();
            BTN_ScanBeiAn.Text = "停止查询";
        }
        #endregion

        #region IP地址与网站状态
        private void BTN_CheckIP_Click(object sender, EventArgs e)
        {
            StartOrStopCheck(BGIP, BTN_CheckIP, ref iCurDomainPosIP, ref sCurDomainIP, ref bStopFlagIP, "中断IP地址检查", "执行IP地址检查");
        }

        private void BTN_CheckTitle_Click(object sender, EventArgs e)
        {
            StartOrStopCheck(BGTitle, BTN_CheckTitle, ref iCurDomainPosTitle, ref sCurDomainTitle, ref bStopFlagTitle, "中断网站状态检查", "执行网站状态检查");
        }

        /// <summary>
        /// Starts the worker from its kept position (a finished list, or one cut short since, restarts
        /// from the first row), or asks a running one to stop; the button stays disabled until it
        /// has stopped.
        /// </summary>
        private void StartOrStopCheck(BackgroundWorker bgWorker, Button btnCheck, ref int iPos, ref string sDomain, ref bool bStopFlag, string sStopText, string sRunText)
        {
            if (LV_TaskList.Items.Count <= 0)
            {
                MessageBox.Show("任务列表中没有域名，请先添加域名后重试", "没有可检查的域名", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            if (bgWorker.IsBusy == false)
            {
                // A position below 0, as left by a finished run, or past the end restarts from row
                // 0.
                if (iPos < 0 || iPos >= LV_TaskList.Items.Count)
                    iPos = 0;
                bStopFlag = false;
                sDomain = LV_TaskList.Items[iPos].SubItems[1].Text;
                bgWorker.RunWorkerAsync();
                btnCheck.Text = sStopText;
            }
            else
            {
                btnCheck.Text = sRunText;
                // The button stays disabled until RunWorkerCompleted re-enables it, so a second
                // start cannot happen while the worker is still finishing.
                btnCheck.Enabled = false;
                bStopFlag = true;
                bgWorker.CancelAsync();
            }
        }

        private void BGIP_DoWork(object sender, DoWorkEventArgs e)
        {
            RunCheck(BGIP, 10, "IP地址", RunIpCheck, ChangeDomainPosIP, ref iCurDomainPosIP, ref sCurDomainIP, ref bStopFlagIP, ref iIPTimeCycle);
        }

        private void BGTitle_DoWork(object sender, DoWorkEventArgs e)
        {
            RunCheck(BGTitle, 11, "网站状态", RunTitleCheck, ChangeDomainPosTitle, ref iCurDomainPosTitle, ref sCurDomainTitle, ref bStopFlagTitle, ref iTitleTimeCycle);
        }

        /// <summary>
        /// Checks row after row into one column until the list ends or a stop is asked for; a
        /// failing domain writes its error and the position advances all the same.
        /// </summary>
        private void RunCheck(BackgroundWorker bgWorker, int iColumn, string sName, Func<object, object> check, MethodInvoker changePos, ref int iPos, ref string sDomain, ref bool bStopFlag, ref int iTimeCycle)
        {
            // iPos and bStopFlag are refs to the fields. Changes made by changePos on the UI
            // thread, or by a stop click, are seen on the next pass.
            while (iPos >= 0 && bStopFlag == false)
            {
                // The worker thread cannot touch the ListView, so every write goes through Invoke.
                LV_TaskList.Invoke(Set_BeiAnInfoSub, iPos, iColumn, "准备检查" + sName + "。。。。");
                try
                {
                    LV_TaskList.Invoke(Set_BeiAnInfoSub, iPos, iColumn, check(sDomain));
                }
                catch (Exception ex)
                {
                    LV_TaskList.Invoke(Set_BeiAnInfoSub, iPos, iColumn, "检查" + sName + "：获取失败：" + ex.Message);
                }
                LV_TaskList.Invoke(changePos);

                // The countdown is written to the row just moved to. The stop flag is read only
                // after the sleep, so a stop can wait up to iTimeCycle seconds.
                if (iTimeCycle > 0 && iPos >= 0)
                {
                    LV_TaskList.Invoke(Set_BeiAnInfoSub, iPos, iColumn, "检查" + sName + "进度 " + iTimeCycle.ToString() + " 秒后重新开始");
                    Thread.Sleep(iTimeCycle * 1000);
                }
            }
            bgWorker.CancelAsync();
        }

        private void BGIP_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            BTN_CheckIP.Text = "执行IP地址检查";
            BTN_CheckIP.Enabled = true;
        }

        private void BGTitle_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            BTN_CheckTitle.Text = "执行网站状态检查";
            BTN_CheckTitle.Enabled = true;
        }
        #endregion

        #region 延时设置
        // Each delay menu sets its worker's delay in whole seconds: the n-th entry is n seconds.
        private void TSM_iBeiAnTimeCycle_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex doubles as the number of seconds. With nothing selected it is -1,
            // which the > 0 test treats as no delay.
            iBeiAnTimeCycle = TSM_iBeiAnTimeCycle.SelectedIndex;
        }

        private void TSM_iBeiAnTimeCycle_Click(object sender, EventArgs e)
        {
        }

        private void TSM_iRegTimeCycle_SelectedIndexChanged(object sender, EventArgs e)
        {
            iRegTimeCycle = TSM_iRegTimeCycle.SelectedIndex;
        }

        private void TSM_iIPTimeCycle_SelectedIndexChanged(object sender, EventArgs e)
        {
            iIPTimeCycle = TSM_iIPTimeCycle.SelectedIndex;
        }

        private void TSM_iTitleTimeCycle_SelectedIndexChanged(object sender, EventArgs e)
        {
            iTitleTimeCycle = TSM_iTitleTimeCycle.SelectedIndex;
        }
        #endregion

        #region 导出与缓存
        private void 导出结果ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (LV_TaskList.Items.Count <= 0)
            {
                MessageBox.Show("没有任务！", "提示：", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            SetDialogTitle(saveFileDialog1, "导出结果");
            SetDialogFileName(saveFileDialog1, "备案查询结果");
            SetDialogFilter(saveFileDialog1, "Excel文件(*.xls)|*.xls|文本文件(*.txt)|*.txt");
            if (ShowCommonDialog(saveFileDialog1) == DialogResult.OK)
                ExportResult((string)GetDialogFileName(saveFileDialog1));
        }

        private void saveFileDialog1_FileOk(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// A ".xls" name is written through Excel, any other as text in Encoding.Default; both
        /// start with a header row of the column titles, then one line a row.
        /// </summary>
        internal void ExportResult(string sFileName)
        {
            string[] ssHeader = LV_TaskList.Columns.Cast<ColumnHeader>().Select(column => (string)GetColumnHeaderText(column)).ToArray();
            // Only ".xls" goes through Excel. Every other extension, ".xlsx" included, is written
            // as text.
            if (Path.GetExtension(sFileName).ToLower() == ".xls")
            {
                Excel._Application excel = new Excel.ApplicationClass();
                SetExcelVisible(excel, false);
                object workbook = AddExcelWorkbook(GetExcelWorkbooks(excel), Type.Missing);
                object cells = GetExcelCells(excel);
                // Excel cells are 1-based. Row 1 holds the header, and list row i goes to Excel
                // row i + 2.
                for (int iColumn = 0; iColumn < ssHeader.Length; iColumn++)
                    SetExcelRangeValue(cells, 1, iColumn + 1, ssHeader[iColumn]);
                for (int iRow = 0; iRow < LV_TaskList.Items.Count; iRow++)
                {
                    string[] ssRow = GetRowTexts(LV_TaskList.Items[iRow]);
                    for (int iColumn = 0; iColumn < ssRow.Length; iColumn++)
                        SetExcelRangeValue(cells, iRow + 2, iColumn + 1, ssRow[iColumn]);
                }
                SaveWorkbookCopy(workbook, sFileName);
            }
            else
            {
                using (StreamWriter writer = new StreamWriter(sFileName, false, (Encoding)GetDefaultEncoding()))
                {
                    WriteText(writer, string.Join("\t", ssHeader) + "\r\n");
                    foreach (ListViewItem item in LV_TaskList.Items)
                        WriteText(writer, string.Join("\t", GetRowTexts(item)) + "\r\n");
                }
            }
            AddLogInvok("导出结果：共导出 " + LV_TaskList.Items.Count.ToString() + " 条到 " + sFileName);
        }

        private void 压缩缓存数据ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (WorkersBusy())
            {
                AddLogInvok("请先停止任务！");
                return;
            }
            try
            {
                CompactCache();
            }
            catch (Exception ex)
            {
                AddLogInvok("备份缓存数据失败：" + ex.Message);
            }
        }

        /// <summary>
        /// Compacts the cache into a new file beside it, keeps the old file as "*.bak", puts the
        /// new one in its place and reopens the connection.
        /// </summary>
        internal void CompactCache()
        {
            string sPath = (string)GetConnectionDataSource(Conn);
            string sBackup = (string)FormatText("{0}.bak", sPath);
            // The temporary file gets a unique name in the cache's own folder, so the later moves
            // stay on one volume.
            string sTemp = (string)CombinePaths(GetDirectoryPath(sPath), NewGuid().ToString() + ".mdb");
            long lBefore = GetFileLength(new FileInfo(sPath));
            // The connection must be closed for compaction. The finally block reopens it with the
            // same connection string, even when compaction fails.
            Conn.Close();
            try
            {
                CompactAccessDatabase(new JetEngineClass(), Conn.ConnectionString, CacheConnectionString(sTemp));
                // Only one backup is kept, and it is removed before the current file takes its
                // name.
                DeleteFile(sBackup);
                MoveFile(sPath, sBackup);
                MoveFile(sTemp, sPath);
            }
            finally
            {
                Conn.Open();
            }
            AddLogInvok((string)ConcatObjectArray(new object[] { "备份缓存数据：压缩前 ", LongToText(lBefore), " 字节，压缩后 ", LongToText(GetFileLength(new FileInfo(sPath))), " 字节，原文件备份为 ", sBackup }));
        }
        #endregion

        #region 链接
        private void OpenUrl(string sUrl)
        {
            // A failure to launch the target is ignored without a message.
            try
            {
                StartProcess(sUrl);
            }
            catch
            {

            }
        }

        private void 访问官方主页ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenUrl(sHomePageUrl);
        }

        private void 淘宝购买软件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenUrl(sBuyUrl);
        }

        private void 用户使用协议ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenUrl(sAgreementUrl);
        }

        private void 检查更新ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenUrl(sUpdateUrl);
        }

        private void PBQQ_Click(object sender, EventArgs e)
        {
            OpenUrl(sContactUrl);
        }

        private void toolStripStatusLabel2_Click(object sender, EventArgs e)
        {
            OpenUrl(sHomePageUrl);
        }
        #endregion
    }
}
