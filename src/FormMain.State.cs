using System;
using System.Collections;
using System.ComponentModel;
using System.Data.OleDb;
using System.Windows.Forms;

namespace 备案批量查询
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Set by every constructor, so once more than one window is built it refers to the last
        /// one, not necessarily the one shown.
        /// </summary>
        internal static FormMain FM;
        /// <summary>
        /// Static, so every window and every check shares this one connection.
        /// </summary>
        internal static OleDbConnection Conn;

        internal string sUserName = "";

        // Filing check: the row and domain being checked, the loaded sources and the one in use,
        // how many answers the source in use has given, how many it gives before the next takes
        // over (0: no rotation), the delay in seconds, the stop flag, and whether only the
        // selected rows are checked.
        internal int iCurDomainPos;
        internal string sCurDomain;
        internal ArrayList ALClassBeiAn = new ArrayList();
        internal int iCurClassBeiAn;
        internal int iBeiAnNumberCount;
        internal int iBeiAnNumberCountLimted;
        internal int iBeiAnTimeCycle;
        internal bool bStopFlagBeiAn;
        internal bool bSingleBeianScann;

        // Registration, IP and title checks: row, domain, delay in seconds and stop flag each.
        internal int iCurDomainPosReg;
        internal string sCurDomainReg;
        internal int iRegTimeCycle;
        internal bool bStopFlagReg;
        internal int iCurDomainPosIP;
        internal string sCurDomainIP;
        internal int iIPTimeCycle;
        internal bool bStopFlagIP;
        internal int iCurDomainPosTitle;
        internal string sCurDomainTitle;
        internal int iTitleTimeCycle;
        internal bool bStopFlagTitle;

        /// <summary>
        /// The signature matches SetBeiAnInfo, so LV_TaskList.Invoke can pass the row and the seven
        /// texts straight through.
        /// </summary>
        private delegate void SetBeiAnInfoHandler(int iRow, string sOwnerName, string sType, string sICPNum, string sSiteName, string sSiteUrl, string sAddTime, string sBeiAn);
        private delegate void SetBeiAnInfoSubHandler(int iRow, int iColumn, string sText);

        // Invoked through LV_TaskList.Invoke, so the list is only touched on its own thread.
        private readonly SetBeiAnInfoHandler Set_BeiAnInfo;
        private readonly SetBeiAnInfoSubHandler Set_BeiAnInfoSub;
        private readonly MethodInvoker ChangeDomainPos, ChangeDomainPosReg, ChangeDomainPosIP, ChangeDomainPosTitle;

        public FormMain()
        {
            InitializeComponent();
            FM = this;
            Set_BeiAnInfo = SetBeiAnInfo;
            Set_BeiAnInfoSub = SetBeiAnInfoSub;
            // Only the filing check honours bSingleBeianScann and moves the progress bar; the
            // other three checks always walk every row.
            ChangeDomainPos = delegate
            {
                NextDomainPos(ref iCurDomainPos, ref sCurDomain, bSingleBeianScann);
                // -1 means the walk ended, so the bar shows full; a value below Minimum would
                // throw.
                PBarBeiAn.Value = iCurDomainPos < 0 ? PBarBeiAn.Maximum : iCurDomainPos;
            };
            ChangeDomainPosReg = delegate { NextDomainPos(ref iCurDomainPosReg, ref sCurDomainReg, false); };
            ChangeDomainPosIP = delegate { NextDomainPos(ref iCurDomainPosIP, ref sCurDomainIP, false); };
            ChangeDomainPosTitle = delegate { NextDomainPos(ref iCurDomainPosTitle, ref sCurDomainTitle, false); };
        }

        /// <summary>
        /// Moves to the row after iPos, or to the next selected row, and reads its domain; -1 past
        /// the last.
        /// </summary>
        private void NextDomainPos(ref int iPos, ref string sDomain, bool bSelectedOnly)
        {
            // The increment comes first, so the search starts after iPos, and -1 starts it at row
            // 0. With rows 0 to 3 and only 1 and 3 selected, iPos 1 gives 3, then -1.
            for (iPos++; iPos < LV_TaskList.Items.Count; iPos++)
            {
                if (!bSelectedOnly || LV_TaskList.Items[iPos].Selected)
                {
                    // Column 1 holds the domain. sDomain changes only when a row is found.
                    sDomain = LV_TaskList.Items[iPos].SubItems[1].Text;
                    return;
                }
            }
            // -1 ends the walk. sDomain keeps the last domain found, and a later start from -1
            // begins again at row 0.
            iPos = -1;
        }

        private void SetBeiAnInfo(int iRow, string sOwnerName, string sType, string sICPNum, string sSiteName, string sSiteUrl, string sAddTime, string sBeiAn)
        {
            // The order fixes the columns: owner goes to 2 and sBeiAn to 8 (i = 6 gives column 6 +
            // 2). Every row needs at least nine subitems.
            string[] ssValues = { sOwnerName, sType, sICPNum, sSiteName, sSiteUrl, sAddTime, sBeiAn };
            for (int i = 0; i < ssValues.Length; i++)
                SetBeiAnInfoSub(iRow, i + 2, ssValues[i]);
        }

        private void SetBeiAnInfoSub(int iRow, int iColumn, string sText)
        {
            // This touches the control directly, so callers on a worker thread go through
            // LV_TaskList.Invoke. A row or column out of range throws.
            LV_TaskList.Items[iRow].SubItems[iColumn].Text = sText;
        }

        /// <summary>
        /// Appends a line to the log from any thread. 高亮 selects the new line, 滚动 keeps it in
        /// view, 滚动行 keeps only the last 1000 lines.
        /// </summary>
        internal void AddLogInvok(string sLog)
        {
            // Invoke blocks the worker until the UI thread has added the line; the re-entered call
            // then takes the direct path.
            if (LB_Log.InvokeRequired)
            {
                LB_Log.Invoke(new MethodInvoker(delegate { AddLogInvok(sLog); }));
                return;
            }
            // Time of day only, so lines from different days read alike.
            LB_Log.Items.Add(DateTime.Now.ToString("HH:mm:ss") + " " + sLog);
            // A loop rather than one removal, so checking CB_Kilo with a long log trims it to 1000
            // on the next line. Example: 1006 lines lose the first 6.
            while (CB_Kilo.Checked && LB_Log.Items.Count > 1000)
                LB_Log.Items.RemoveAt(0);
            // The indexes are taken after trimming, so they point at the new last line, which is
            // at most 999 while CB_Kilo is checked.
            if (CB_SelLog.Checked)
                LB_Log.SelectedIndex = LB_Log.Items.Count - 1;
            if (CB_TxtLog.Checked)
                LB_Log.TopIndex = LB_Log.Items.Count - 1;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.ToolStripMenuItem 常用功能ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 添加任务ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 导出结果ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem 重新登陆LToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem 退出程序ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 备案接口ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 刷新接口数据ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 接口列表ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 接口设置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 每个接口查询ToolStripMenuItem;
        private System.Windows.Forms.ToolStripTextBox toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem 接口管理MToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 延时设置ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 查询域名WHOIS信息ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 注册查询延时ToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox TSM_iRegTimeCycle;
        private System.Windows.Forms.ToolStripMenuItem 备案查询延时ToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox TSM_iBeiAnTimeCycle;
        private System.Windows.Forms.ToolStripMenuItem iP地址查询延时ToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox TSM_iIPTimeCycle;
        private System.Windows.Forms.ToolStripMenuItem 标题检测延时ToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox TSM_iTitleTimeCycle;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem 程序帮助ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 压缩缓存数据ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 淘宝购买软件ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem 用户使用协议ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 检查更新ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 关于本程序AToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 作者很懒什么都不想写了ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 访问官方主页ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pING域名ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 打开网站ToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        internal System.Windows.Forms.NotifyIcon TrayIcon;
        private System.Windows.Forms.ContextMenuStrip Menu_Left;
        private System.Windows.Forms.ToolStripMenuItem 清空列表ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 刷新列表ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 清空查询结果ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 全选ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 反选ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除选定ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 重新扫描选定ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 爱站综合查询单条ToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Cells are read and written by index: 1 is the domain and 2 to 8 are the filing fields,
        /// so moving columns breaks those writes.
        /// </summary>
        private System.Windows.Forms.ListView LV_TaskList;
        private System.Windows.Forms.ColumnHeader CB_ID;
        private System.Windows.Forms.ColumnHeader CH_Domain;
        private System.Windows.Forms.ColumnHeader CH_Owner;
        private System.Windows.Forms.ColumnHeader CH_Type;
        private System.Windows.Forms.ColumnHeader CH_ICPNum;
        private System.Windows.Forms.ColumnHeader CH_SiteName;
        private System.Windows.Forms.ColumnHeader CH_SiteUrl;
        private System.Windows.Forms.ColumnHeader CH_Time;
        private System.Windows.Forms.ColumnHeader CH_BeiAn;
        private System.Windows.Forms.ColumnHeader CH_BeReg;
        private System.Windows.Forms.ColumnHeader CH_IP;
        private System.Windows.Forms.ColumnHeader CH_SiteTitle;
        private System.Windows.Forms.StatusStrip SBar;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        internal System.Windows.Forms.ToolStripStatusLabel TS_LoginInfo;
        /// <summary>
        /// Counts rows of the filing check only.
        /// </summary>
        private System.Windows.Forms.ToolStripProgressBar PBarBeiAn;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ListBox LB_Log;
        private System.Windows.Forms.CheckBox CB_SelLog;
        private System.Windows.Forms.CheckBox CB_TxtLog;
        private System.Windows.Forms.CheckBox CB_Kilo;
        private System.Windows.Forms.PictureBox PBQQ;
        private System.Windows.Forms.Button BTN_CheckReg;
        private System.Windows.Forms.Button BTN_CheckIP;
        private System.Windows.Forms.Button BTN_CheckTitle;
        private System.Windows.Forms.Button BTN_ScanBeiAn;
        private System.Windows.Forms.Button BtnAdd;
        private System.Windows.Forms.Button BTN_Exit;
        /// <summary>
        /// One worker per check, each with its own row, domain, delay and stop flag above, so no
        /// check moves another's position.
        /// </summary>
        private System.ComponentModel.BackgroundWorker BGBeiAn;
        private System.ComponentModel.BackgroundWorker BGReg;
        private System.ComponentModel.BackgroundWorker BGIP;
        private System.ComponentModel.BackgroundWorker BGTitle;
    }
}
