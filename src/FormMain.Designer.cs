using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace 备案批量查询
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Builds the main window's menus, task list, log, status bar and four background workers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.常用功能ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.添加任务ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.导出结果ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.重新登陆LToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.退出程序ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.备案接口ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.刷新接口数据ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.接口列表ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.接口设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.每个接口查询ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripTextBox();
            this.接口管理MToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.延时设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.查询域名WHOIS信息ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.注册查询延时ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TSM_iRegTimeCycle = new System.Windows.Forms.ToolStripComboBox();
            this.备案查询延时ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TSM_iBeiAnTimeCycle = new System.Windows.Forms.ToolStripComboBox();
            this.iP地址查询延时ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TSM_iIPTimeCycle = new System.Windows.Forms.ToolStripComboBox();
            this.标题检测延时ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TSM_iTitleTimeCycle = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.程序帮助ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.压缩缓存数据ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.淘宝购买软件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.用户使用协议ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.检查更新ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.关于本程序AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.作者很懒什么都不想写了ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.访问官方主页ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pING域名ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.打开网站ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.TrayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.Menu_Left = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.清空列表ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.刷新列表ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.清空查询结果ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.全选ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.反选ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除选定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.重新扫描选定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.爱站综合查询单条ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.LV_TaskList = new System.Windows.Forms.ListView();
            this.CB_ID = new System.Windows.Forms.ColumnHeader();
            this.CH_Domain = new System.Windows.Forms.ColumnHeader();
            this.CH_Owner = new System.Windows.Forms.ColumnHeader();
            this.CH_Type = new System.Windows.Forms.ColumnHeader();
            this.CH_ICPNum = new System.Windows.Forms.ColumnHeader();
            this.CH_SiteName = new System.Windows.Forms.ColumnHeader();
            this.CH_SiteUrl = new System.Windows.Forms.ColumnHeader();
            this.CH_Time = new System.Windows.Forms.ColumnHeader();
            this.CH_BeiAn = new System.Windows.Forms.ColumnHeader();
            this.CH_BeReg = new System.Windows.Forms.ColumnHeader();
            this.CH_IP = new System.Windows.Forms.ColumnHeader();
            this.CH_SiteTitle = new System.Windows.Forms.ColumnHeader();
            this.SBar = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.TS_LoginInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.PBarBeiAn = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.LB_Log = new System.Windows.Forms.ListBox();
            this.CB_SelLog = new System.Windows.Forms.CheckBox();
            this.CB_TxtLog = new System.Windows.Forms.CheckBox();
            this.CB_Kilo = new System.Windows.Forms.CheckBox();
            this.PBQQ = new System.Windows.Forms.PictureBox();
            this.BTN_CheckReg = new System.Windows.Forms.Button();
            this.BTN_CheckIP = new System.Windows.Forms.Button();
            this.BTN_CheckTitle = new System.Windows.Forms.Button();
            this.BTN_ScanBeiAn = new System.Windows.Forms.Button();
            this.BtnAdd = new System.Windows.Forms.Button();
            this.BTN_Exit = new System.Windows.Forms.Button();
            this.BGBeiAn = new System.ComponentModel.BackgroundWorker();
            this.BGReg = new System.ComponentModel.BackgroundWorker();
            this.BGIP = new System.ComponentModel.BackgroundWorker();
            this.BGTitle = new System.ComponentModel.BackgroundWorker();
            this.menuStripMain.SuspendLayout();
            this.Menu_Left.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SBar.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBQQ)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStripMain
            // 
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.常用功能ToolStripMenuItem1,
            this.备案接口ToolStripMenuItem,
            this.延时设置ToolStripMenuItem,
            this.程序帮助ToolStripMenuItem});
            this.menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(938, 25);
            this.menuStripMain.TabIndex = 12;
            this.menuStripMain.Text = "menuStripMain";
            // 
            // 常用功能ToolStripMenuItem1
            // 
            this.常用功能ToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.添加任务ToolStripMenuItem,
            this.导出结果ToolStripMenuItem,
            this.toolStripMenuItem4,
            this.重新登陆LToolStripMenuItem,
            this.toolStripMenuItem3,
            this.退出程序ToolStripMenuItem1});
            this.常用功能ToolStripMenuItem1.Image = GetMoviesFolderIcon();
            this.常用功能ToolStripMenuItem1.Name = "常用功能ToolStripMenuItem1";
            this.常用功能ToolStripMenuItem1.Size = new System.Drawing.Size(98, 21);
            this.常用功能ToolStripMenuItem1.Text = "常用功能(&F)";
            // 
            // 添加任务ToolStripMenuItem
            // 
            this.添加任务ToolStripMenuItem.Image = GetResourceImageD();
            this.添加任务ToolStripMenuItem.Name = "添加任务ToolStripMenuItem";
            this.添加任务ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.添加任务ToolStripMenuItem.Text = "添加任务(&A)";
            this.添加任务ToolStripMenuItem.Click += new System.EventHandler(this.添加任务ToolStripMenuItem_Click);
            // 
            // 导出结果ToolStripMenuItem
            // 
            this.导出结果ToolStripMenuItem.Image = GetMoviesFolderIcon();
            this.导出结果ToolStripMenuItem.Name = "导出结果ToolStripMenuItem";
            this.导出结果ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.导出结果ToolStripMenuItem.Text = "导出结果(&S)";
            this.导出结果ToolStripMenuItem.Click += new System.EventHandler(this.导出结果ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(149, 6);
            // 
            // 重新登陆LToolStripMenuItem
            // 
            this.重新登陆LToolStripMenuItem.Image = GetResourceImageA();
            this.重新登陆LToolStripMenuItem.Name = "重新登陆LToolStripMenuItem";
            this.重新登陆LToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.重新登陆LToolStripMenuItem.Text = "重新登陆(&L)";
            this.重新登陆LToolStripMenuItem.Click += new System.EventHandler(this.重新登陆LToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(149, 6);
            // 
            // 退出程序ToolStripMenuItem1
            // 
            this.退出程序ToolStripMenuItem1.Image = GetResourceImageDd();
            this.退出程序ToolStripMenuItem1.Name = "退出程序ToolStripMenuItem1";
            this.退出程序ToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.退出程序ToolStripMenuItem1.Text = "退出程序(&E)";
            this.退出程序ToolStripMenuItem1.Click += new System.EventHandler(this.退出程序ToolStripMenuItem1_Click);
            // 
            // 备案接口ToolStripMenuItem
            // 
            this.备案接口ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.刷新接口数据ToolStripMenuItem,
            this.接口列表ToolStripMenuItem,
            this.接口设置ToolStripMenuItem,
            this.接口管理MToolStripMenuItem});
            this.备案接口ToolStripMenuItem.Image = GetResourceImageTt();
            this.备案接口ToolStripMenuItem.Name = "备案接口ToolStripMenuItem";
            this.备案接口ToolStripMenuItem.Size = new System.Drawing.Size(127, 21);
            this.备案接口ToolStripMenuItem.Text = "备案接口(&B)";
            // 
            // 刷新接口数据ToolStripMenuItem
            // 
            this.刷新接口数据ToolStripMenuItem.Image = GetLimeIBookIcon();
            this.刷新接口数据ToolStripMenuItem.Name = "刷新接口数据ToolStripMenuItem";
            this.刷新接口数据ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.刷新接口数据ToolStripMenuItem.Text = "刷新接口数据(&F)";
            this.刷新接口数据ToolStripMenuItem.Click += new System.EventHandler(this.刷新接口数据ToolStripMenuItem_Click);
            // 
            // 接口列表ToolStripMenuItem
            // 
            this.接口列表ToolStripMenuItem.Image = GetOmniWebIcon();
            this.接口列表ToolStripMenuItem.Name = "接口列表ToolStripMenuItem";
            this.接口列表ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.接口列表ToolStripMenuItem.Text = "接口列表(&T)";
            // 
            // 接口设置ToolStripMenuItem
            // 
            this.接口设置ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.每个接口查询ToolStripMenuItem});
            this.接口设置ToolStripMenuItem.Image = GetFinderIcon();
            this.接口设置ToolStripMenuItem.Name = "接口设置ToolStripMenuItem";
            this.接口设置ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.接口设置ToolStripMenuItem.Text = "接口设置(&S)";
            // 
            // 每个接口查询ToolStripMenuItem
            // 
            this.每个接口查询ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem5});
            this.每个接口查询ToolStripMenuItem.Name = "每个接口查询ToolStripMenuItem";
            this.每个接口查询ToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.每个接口查询ToolStripMenuItem.Text = "接口查询(&J)";
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(100, 23);
            this.toolStripMenuItem5.Text = "接口1";
            this.toolStripMenuItem5.ToolTipText = "";
            this.toolStripMenuItem5.TextChanged += new System.EventHandler(this.toolStripMenuItem5_TextChanged);
            this.toolStripMenuItem5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toolStripMenuItem5_KeyPress);
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // 接口管理MToolStripMenuItem
            // 
            this.接口管理MToolStripMenuItem.Image = GetResourceImageTt();
            this.接口管理MToolStripMenuItem.Name = "接口管理MToolStripMenuItem";
            this.接口管理MToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.接口管理MToolStripMenuItem.Text = "接口管理(&M)";
            this.接口管理MToolStripMenuItem.Click += new System.EventHandler(this.接口管理MToolStripMenuItem_Click);
            // 
            // 延时设置ToolStripMenuItem
            // 
            this.延时设置ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.备案查询延时ToolStripMenuItem,
            this.注册查询延时ToolStripMenuItem,
            this.iP地址查询延时ToolStripMenuItem,
            this.标题检测延时ToolStripMenuItem});
            this.延时设置ToolStripMenuItem.Image = GetToolbarMoviesAlternativeIcon();
            this.延时设置ToolStripMenuItem.Name = "延时设置ToolStripMenuItem";
            this.延时设置ToolStripMenuItem.Size = new System.Drawing.Size(99, 21);
            this.延时设置ToolStripMenuItem.Text = "延时设置(&O)";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(177, 6);
            // 
            // 查询域名WHOIS信息ToolStripMenuItem
            // 
            this.查询域名WHOIS信息ToolStripMenuItem.Name = "查询域名WHOIS信息ToolStripMenuItem";
            this.查询域名WHOIS信息ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.查询域名WHOIS信息ToolStripMenuItem.Text = "WHOIS查询";
            this.查询域名WHOIS信息ToolStripMenuItem.Click += new System.EventHandler(this.查询域名WHOIS信息ToolStripMenuItem_Click);
            // 
            // 注册查询延时ToolStripMenuItem
            // 
            this.注册查询延时ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSM_iRegTimeCycle});
            this.注册查询延时ToolStripMenuItem.Image = GetComputerIMacOffIcon();
            this.注册查询延时ToolStripMenuItem.Name = "注册查询延时ToolStripMenuItem";
            this.注册查询延时ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.注册查询延时ToolStripMenuItem.Text = "查询域名延时";
            // 
            // TSM_iRegTimeCycle
            // 
            this.TSM_iRegTimeCycle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TSM_iRegTimeCycle.Items.AddRange(new object[] {
            "基本延时",
            "百度权重",
            "PR值",
            "ALEXA流量排名",
            "PING值",
            "丢包率",
            "死链数量",
            "外链数量",
            "收录数量"});
            this.TSM_iRegTimeCycle.Name = "TSM_iRegTimeCycle";
            this.TSM_iRegTimeCycle.Size = new System.Drawing.Size(152, 25);
            this.TSM_iRegTimeCycle.SelectedIndexChanged += new System.EventHandler(this.TSM_iRegTimeCycle_SelectedIndexChanged);
            // 
            // 备案查询延时ToolStripMenuItem
            // 
            this.备案查询延时ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSM_iBeiAnTimeCycle});
            this.备案查询延时ToolStripMenuItem.Image = GetComputerIBookIcon();
            this.备案查询延时ToolStripMenuItem.Name = "备案查询延时ToolStripMenuItem";
            this.备案查询延时ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.备案查询延时ToolStripMenuItem.Text = "ICP查询延时";
            // 
            // TSM_iBeiAnTimeCycle
            // 
            this.TSM_iBeiAnTimeCycle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TSM_iBeiAnTimeCycle.Items.AddRange(new object[] {
            "基本延时",
            "百度权重",
            "PR值",
            "同IP网站数量",
            "反链数量",
            "PING值",
            "死链数量",
            "丢包率",
            "添加次数"});
            this.TSM_iBeiAnTimeCycle.Name = "TSM_iBeiAnTimeCycle";
            this.TSM_iBeiAnTimeCycle.Size = new System.Drawing.Size(152, 25);
            this.TSM_iBeiAnTimeCycle.SelectedIndexChanged += new System.EventHandler(this.TSM_iBeiAnTimeCycle_SelectedIndexChanged);
            this.TSM_iBeiAnTimeCycle.Click += new System.EventHandler(this.TSM_iBeiAnTimeCycle_Click);
            // 
            // iP地址查询延时ToolStripMenuItem
            // 
            this.iP地址查询延时ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSM_iIPTimeCycle});
            this.iP地址查询延时ToolStripMenuItem.Image = GetComputerIMacIcon();
            this.iP地址查询延时ToolStripMenuItem.Name = "iP地址查询延时ToolStripMenuItem";
            this.iP地址查询延时ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.iP地址查询延时ToolStripMenuItem.Text = "IP地址延时";
            // 
            // TSM_iIPTimeCycle
            // 
            this.TSM_iIPTimeCycle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TSM_iIPTimeCycle.Items.AddRange(new object[] {
            "基本延时",
            "百度权重",
            "PR值",
            "同IP网站数量",
            "反链数量",
            "网站状态",
            "PING值",
            "死链数量",
            "丢包率"});
            this.TSM_iIPTimeCycle.Name = "TSM_iIPTimeCycle";
            this.TSM_iIPTimeCycle.Size = new System.Drawing.Size(152, 25);
            this.TSM_iIPTimeCycle.SelectedIndexChanged += new System.EventHandler(this.TSM_iIPTimeCycle_SelectedIndexChanged);
            // 
            // 标题检测延时ToolStripMenuItem
            // 
            this.标题检测延时ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSM_iTitleTimeCycle});
            this.标题检测延时ToolStripMenuItem.Image = GetComputerCinemaDisplayOffIcon();
            this.标题检测延时ToolStripMenuItem.Name = "标题检测延时ToolStripMenuItem";
            this.标题检测延时ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.标题检测延时ToolStripMenuItem.Text = "网站状态延时";
            // 
            // TSM_iTitleTimeCycle
            // 
            this.TSM_iTitleTimeCycle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TSM_iTitleTimeCycle.Items.AddRange(new object[] {
            "基本延时",
            "百度权重",
            "PR值",
            "标题",
            "网站状态",
            "ALEXA流量排名",
            "反链数量",
            "外链数量",
            "收录数量"});
            this.TSM_iTitleTimeCycle.Name = "TSM_iTitleTimeCycle";
            this.TSM_iTitleTimeCycle.Size = new System.Drawing.Size(152, 25);
            this.TSM_iTitleTimeCycle.SelectedIndexChanged += new System.EventHandler(this.TSM_iTitleTimeCycle_SelectedIndexChanged);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(177, 6);
            // 
            // 程序帮助ToolStripMenuItem
            // 
            this.程序帮助ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.压缩缓存数据ToolStripMenuItem,
            this.淘宝购买软件ToolStripMenuItem,
            this.用户使用协议ToolStripMenuItem,
            this.检查更新ToolStripMenuItem,
            this.关于本程序AToolStripMenuItem,
            this.访问官方主页ToolStripMenuItem});
            this.程序帮助ToolStripMenuItem.Image = GetToolbarGetInfoIcon();
            this.程序帮助ToolStripMenuItem.Name = "程序帮助ToolStripMenuItem";
            this.程序帮助ToolStripMenuItem.Size = new System.Drawing.Size(101, 21);
            this.程序帮助ToolStripMenuItem.Text = "程序帮助(&H)";
            // 
            // 压缩缓存数据ToolStripMenuItem
            // 
            this.压缩缓存数据ToolStripMenuItem.Image = GetResourceImage8();
            this.压缩缓存数据ToolStripMenuItem.Name = "压缩缓存数据ToolStripMenuItem";
            this.压缩缓存数据ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.压缩缓存数据ToolStripMenuItem.Text = "备份缓存数据";
            this.压缩缓存数据ToolStripMenuItem.Click += new System.EventHandler(this.压缩缓存数据ToolStripMenuItem_Click);
            // 
            // 淘宝购买软件ToolStripMenuItem
            // 
            this.淘宝购买软件ToolStripMenuItem.Image = GetResourceImageE();
            this.淘宝购买软件ToolStripMenuItem.Name = "淘宝购买软件ToolStripMenuItem";
            this.淘宝购买软件ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.淘宝购买软件ToolStripMenuItem.Text = "购买软件(&D)";
            this.淘宝购买软件ToolStripMenuItem.Click += new System.EventHandler(this.淘宝购买软件ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(177, 6);
            // 
            // 用户使用协议ToolStripMenuItem
            // 
            this.用户使用协议ToolStripMenuItem.Image = GetResourceImage3();
            this.用户使用协议ToolStripMenuItem.Name = "用户使用协议ToolStripMenuItem";
            this.用户使用协议ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.用户使用协议ToolStripMenuItem.Text = "用户使用协议(&P)";
            this.用户使用协议ToolStripMenuItem.Click += new System.EventHandler(this.用户使用协议ToolStripMenuItem_Click);
            // 
            // 检查更新ToolStripMenuItem
            // 
            this.检查更新ToolStripMenuItem.Image = GetToolbarGetInfoIcon();
            this.检查更新ToolStripMenuItem.Name = "检查更新ToolStripMenuItem";
            this.检查更新ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.检查更新ToolStripMenuItem.Text = "检查更新(&G)";
            this.检查更新ToolStripMenuItem.Click += new System.EventHandler(this.检查更新ToolStripMenuItem_Click);
            // 
            // 关于本程序AToolStripMenuItem
            // 
            this.关于本程序AToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.作者很懒什么都不想写了ToolStripMenuItem});
            this.关于本程序AToolStripMenuItem.Image = GetResourceImage1();
            this.关于本程序AToolStripMenuItem.Name = "关于本程序AToolStripMenuItem";
            this.关于本程序AToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.关于本程序AToolStripMenuItem.Text = "关于本程序(&A)";
            // 
            // 作者很懒什么都不想写了ToolStripMenuItem
            // 
            this.作者很懒什么都不想写了ToolStripMenuItem.Image = GetResourceImageE();
            this.作者很懒什么都不想写了ToolStripMenuItem.Name = "作者很懒什么都不想写了ToolStripMenuItem";
            this.作者很懒什么都不想写了ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.作者很懒什么都不想写了ToolStripMenuItem.Text = "作者很懒什么都不想写了。";
            // 
            // 访问官方主页ToolStripMenuItem
            // 
            this.访问官方主页ToolStripMenuItem.Image = GetOmniWebIcon();
            this.访问官方主页ToolStripMenuItem.Name = "访问官方主页ToolStripMenuItem";
            this.访问官方主页ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.访问官方主页ToolStripMenuItem.Text = "访问本站主页";
            this.访问官方主页ToolStripMenuItem.Click += new System.EventHandler(this.访问官方主页ToolStripMenuItem_Click);
            // 
            // pING域名ToolStripMenuItem
            // 
            this.pING域名ToolStripMenuItem.Name = "pING域名ToolStripMenuItem";
            this.pING域名ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.pING域名ToolStripMenuItem.Text = "访问备案信息(&G)";
            this.pING域名ToolStripMenuItem.Click += new System.EventHandler(this.pING域名ToolStripMenuItem_Click);
            // 
            // 打开网站ToolStripMenuItem
            // 
            this.打开网站ToolStripMenuItem.Name = "打开网站ToolStripMenuItem";
            this.打开网站ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.打开网站ToolStripMenuItem.Text = "打开网站(&O)";
            this.打开网站ToolStripMenuItem.Click += new System.EventHandler(this.打开网站ToolStripMenuItem_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog1_FileOk);
            // 
            // TrayIcon
            // 
            this.TrayIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.TrayIcon.BalloonTipText = "";
            this.TrayIcon.BalloonTipTitle = "";
            this.TrayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("TrayIcon.Icon")));
            this.TrayIcon.Text = "备案批量查询";
            this.TrayIcon.Visible = true;
            this.TrayIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TrayIcon_MouseClick);
            this.TrayIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.TrayIcon_MouseDoubleClick);
            // 
            // Menu_Left
            // 
            this.Menu_Left.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.刷新列表ToolStripMenuItem,
            this.清空列表ToolStripMenuItem,
            this.清空查询结果ToolStripMenuItem,
            this.toolStripMenuItem6,
            this.全选ToolStripMenuItem,
            this.反选ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.删除选定ToolStripMenuItem,
            this.重新扫描选定ToolStripMenuItem,
            this.toolStripMenuItem2,
            this.打开网站ToolStripMenuItem,
            this.pING域名ToolStripMenuItem,
            this.查询域名WHOIS信息ToolStripMenuItem,
            this.爱站综合查询单条ToolStripMenuItem});
            this.Menu_Left.Name = "Menu_Left";
            this.Menu_Left.Size = new System.Drawing.Size(181, 264);
            this.Menu_Left.Opening += new System.ComponentModel.CancelEventHandler(this.Menu_Left_Opening);
            // 
            // 清空列表ToolStripMenuItem
            // 
            this.清空列表ToolStripMenuItem.Name = "清空列表ToolStripMenuItem";
            this.清空列表ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.清空列表ToolStripMenuItem.Text = "清空列表";
            this.清空列表ToolStripMenuItem.Click += new System.EventHandler(this.清空列表ToolStripMenuItem_Click);
            // 
            // 刷新列表ToolStripMenuItem
            // 
            this.刷新列表ToolStripMenuItem.Name = "刷新列表ToolStripMenuItem";
            this.刷新列表ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.刷新列表ToolStripMenuItem.Text = "刷新列表";
            this.刷新列表ToolStripMenuItem.Click += new System.EventHandler(this.刷新列表ToolStripMenuItem_Click);
            // 
            // 清空查询结果ToolStripMenuItem
            // 
            this.清空查询结果ToolStripMenuItem.Name = "清空查询结果ToolStripMenuItem";
            this.清空查询结果ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.清空查询结果ToolStripMenuItem.Text = "清空查询结果";
            this.清空查询结果ToolStripMenuItem.Click += new System.EventHandler(this.清空查询结果ToolStripMenuItem_Click);
            // 
            // 全选ToolStripMenuItem
            // 
            this.全选ToolStripMenuItem.Name = "全选ToolStripMenuItem";
            this.全选ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.全选ToolStripMenuItem.Text = "全选(&A)";
            this.全选ToolStripMenuItem.Click += new System.EventHandler(this.全选ToolStripMenuItem_Click);
            // 
            // 反选ToolStripMenuItem
            // 
            this.反选ToolStripMenuItem.Name = "反选ToolStripMenuItem";
            this.反选ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.反选ToolStripMenuItem.Text = "反选(&F)";
            this.反选ToolStripMenuItem.Click += new System.EventHandler(this.反选ToolStripMenuItem_Click);
            // 
            // 删除选定ToolStripMenuItem
            // 
            this.删除选定ToolStripMenuItem.Name = "删除选定ToolStripMenuItem";
            this.删除选定ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.删除选定ToolStripMenuItem.Text = "删除选定";
            this.删除选定ToolStripMenuItem.Click += new System.EventHandler(this.删除选定ToolStripMenuItem_Click);
            // 
            // 重新扫描选定ToolStripMenuItem
            // 
            this.重新扫描选定ToolStripMenuItem.Name = "重新扫描选定ToolStripMenuItem";
            this.重新扫描选定ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.重新扫描选定ToolStripMenuItem.Text = "重新扫描选定";
            this.重新扫描选定ToolStripMenuItem.Click += new System.EventHandler(this.重新扫描选定ToolStripMenuItem_Click);
            // 
            // 爱站综合查询单条ToolStripMenuItem
            // 
            this.爱站综合查询单条ToolStripMenuItem.Name = "爱站综合查询单条ToolStripMenuItem";
            this.爱站综合查询单条ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.爱站综合查询单条ToolStripMenuItem.Text = "站长工具综合查询单条";
            this.爱站综合查询单条ToolStripMenuItem.Click += new System.EventHandler(this.爱站综合查询单条ToolStripMenuItem_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.LV_TaskList);
            this.groupBox1.Location = new System.Drawing.Point(2, 90);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(924, 254);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "列表";
            // 
            // LV_TaskList
            // 
            this.LV_TaskList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.CB_ID,
            this.CH_Domain,
            this.CH_Owner,
            this.CH_Type,
            this.CH_ICPNum,
            this.CH_SiteName,
            this.CH_SiteUrl,
            this.CH_Time,
            this.CH_BeiAn,
            this.CH_BeReg,
            this.CH_IP,
            this.CH_SiteTitle});
            this.LV_TaskList.ContextMenuStrip = this.Menu_Left;
            this.LV_TaskList.FullRowSelect = true;
            this.LV_TaskList.GridLines = true;
            this.LV_TaskList.HideSelection = false;
            this.LV_TaskList.Location = new System.Drawing.Point(6, 20);
            this.LV_TaskList.Name = "LV_TaskList";
            this.LV_TaskList.ShowItemToolTips = true;
            this.LV_TaskList.Size = new System.Drawing.Size(912, 228);
            this.LV_TaskList.TabIndex = 0;
            this.LV_TaskList.UseCompatibleStateImageBehavior = false;
            this.LV_TaskList.View = System.Windows.Forms.View.Details;
            this.LV_TaskList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.LV_TaskList_ColumnClick);
            // 
            // CB_ID
            // 
            this.CB_ID.Text = "序号";
            this.CB_ID.Width = 45;
            // 
            // CH_Domain
            // 
            this.CH_Domain.Text = "域名";
            this.CH_Domain.Width = 53;
            // 
            // CH_Owner
            // 
            this.CH_Owner.Text = "所属者";
            this.CH_Owner.Width = 84;
            // 
            // CH_Type
            // 
            this.CH_Type.Text = "备案类型";
            this.CH_Type.Width = 91;
            // 
            // CH_ICPNum
            // 
            this.CH_ICPNum.Text = "备案号";
            this.CH_ICPNum.Width = 122;
            // 
            // CH_SiteName
            // 
            this.CH_SiteName.Text = "网站名称";
            this.CH_SiteName.Width = 74;
            // 
            // CH_SiteUrl
            // 
            this.CH_SiteUrl.Text = "备案网址";
            this.CH_SiteUrl.Width = 100;
            // 
            // CH_Time
            // 
            this.CH_Time.Text = "审核时间";
            this.CH_Time.Width = 75;
            // 
            // CH_BeiAn
            // 
            this.CH_BeiAn.Text = "备案状态";
            // 
            // CH_BeReg
            // 
            this.CH_BeReg.Text = "域名状态";
            this.CH_BeReg.Width = 80;
            // 
            // CH_IP
            // 
            this.CH_IP.Text = "IP地址";
            this.CH_IP.Width = 80;
            // 
            // CH_SiteTitle
            // 
            this.CH_SiteTitle.Text = "网站状态";
            this.CH_SiteTitle.Width = 94;
            // 
            // SBar
            // 
            this.SBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.TS_LoginInfo,
            this.PBarBeiAn,
            this.toolStripStatusLabel3});
            this.SBar.Location = new System.Drawing.Point(0, 493);
            this.SBar.Name = "SBar";
            this.SBar.Size = new System.Drawing.Size(938, 22);
            this.SBar.TabIndex = 16;
            this.SBar.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(152, 17);
            this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolStripStatusLabel2.ForeColor = GetStatusLabelForeColor();
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(112, 17);
            this.toolStripStatusLabel2.Text = "授权用户: 全城启用";
            this.toolStripStatusLabel2.Click += new System.EventHandler(this.toolStripStatusLabel2_Click);
            // 
            // TS_LoginInfo
            // 
            this.TS_LoginInfo.ForeColor = GetLoginInfoForeColor();
            this.TS_LoginInfo.Name = "TS_LoginInfo";
            this.TS_LoginInfo.Size = new System.Drawing.Size(250, 17);
            this.TS_LoginInfo.Text = "TS_LoginInfo";
            // 
            // PBarBeiAn
            // 
            this.PBarBeiAn.Name = "PBarBeiAn";
            this.PBarBeiAn.Size = new System.Drawing.Size(100, 16);
            this.PBarBeiAn.Step = 1;
            this.PBarBeiAn.ToolTipText = "";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.ForeColor = GetStatusLabelForeColor();
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(229, 17);
            this.toolStripStatusLabel3.Text = "toolStripStatusLabel3";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.CB_TxtLog);
            this.groupBox2.Controls.Add(this.CB_Kilo);
            this.groupBox2.Controls.Add(this.CB_SelLog);
            this.groupBox2.Controls.Add(this.LB_Log);
            this.groupBox2.Location = new System.Drawing.Point(2, 350);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(699, 155);
            this.groupBox2.TabIndex = 13;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "日志";
            // 
            // LB_Log
            // 
            this.LB_Log.FormattingEnabled = true;
            this.LB_Log.ItemHeight = 12;
            this.LB_Log.Location = new System.Drawing.Point(6, 20);
            this.LB_Log.Name = "LB_Log";
            this.LB_Log.Size = new System.Drawing.Size(687, 124);
            this.LB_Log.TabIndex = 0;
            // 
            // CB_SelLog
            // 
            this.CB_SelLog.AutoSize = true;
            this.CB_SelLog.Checked = true;
            this.CB_SelLog.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB_SelLog.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CB_SelLog.Location = new System.Drawing.Point(76, -3);
            this.CB_SelLog.Name = "CB_SelLog";
            this.CB_SelLog.Size = new System.Drawing.Size(75, 21);
            this.CB_SelLog.TabIndex = 36;
            this.CB_SelLog.Text = "高亮";
            this.CB_SelLog.UseVisualStyleBackColor = true;
            // 
            // CB_TxtLog
            // 
            this.CB_TxtLog.AutoSize = true;
            this.CB_TxtLog.Checked = true;
            this.CB_TxtLog.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB_TxtLog.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CB_TxtLog.Location = new System.Drawing.Point(244, -3);
            this.CB_TxtLog.Name = "CB_TxtLog";
            this.CB_TxtLog.Size = new System.Drawing.Size(99, 21);
            this.CB_TxtLog.TabIndex = 38;
            this.CB_TxtLog.Text = "滚动";
            this.CB_TxtLog.UseVisualStyleBackColor = true;
            // 
            // CB_Kilo
            // 
            this.CB_Kilo.AutoSize = true;
            this.CB_Kilo.Checked = true;
            this.CB_Kilo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CB_Kilo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CB_Kilo.Location = new System.Drawing.Point(154, -3);
            this.CB_Kilo.Name = "CB_Kilo";
            this.CB_Kilo.Size = new System.Drawing.Size(91, 21);
            this.CB_Kilo.TabIndex = 37;
            this.CB_Kilo.Text = "滚动行";
            this.CB_Kilo.UseVisualStyleBackColor = true;
            // 
            // PBQQ
            // 
            this.PBQQ.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.PBQQ.Image = GetPictureBoxImage();
            this.PBQQ.ImageLocation = "";
            this.PBQQ.Location = new System.Drawing.Point(429, 4);
            this.PBQQ.Name = "PBQQ";
            this.PBQQ.Size = new System.Drawing.Size(21, 21);
            this.PBQQ.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PBQQ.TabIndex = 37;
            this.PBQQ.TabStop = false;
            this.PBQQ.Click += new System.EventHandler(this.PBQQ_Click);
            // 
            // BTN_CheckReg
            // 
            this.BTN_CheckReg.Image = GetCheckRegButtonImage();
            this.BTN_CheckReg.Location = new System.Drawing.Point(204, 28);
            this.BTN_CheckReg.Name = "BTN_CheckReg";
            this.BTN_CheckReg.Size = new System.Drawing.Size(93, 56);
            this.BTN_CheckReg.TabIndex = 17;
            this.BTN_CheckReg.Text = "检测";
            this.BTN_CheckReg.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BTN_CheckReg.UseVisualStyleBackColor = true;
            this.BTN_CheckReg.Click += new System.EventHandler(this.BTN_CheckReg_Click);
            // 
            // BTN_CheckIP
            // 
            this.BTN_CheckIP.Image = GetCheckIPButtonImage();
            this.BTN_CheckIP.Location = new System.Drawing.Point(303, 28);
            this.BTN_CheckIP.Name = "BTN_CheckIP";
            this.BTN_CheckIP.Size = new System.Drawing.Size(93, 56);
            this.BTN_CheckIP.TabIndex = 18;
            this.BTN_CheckIP.Text = "检测";
            this.BTN_CheckIP.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BTN_CheckIP.UseVisualStyleBackColor = true;
            this.BTN_CheckIP.Click += new System.EventHandler(this.BTN_CheckIP_Click);
            // 
            // BTN_CheckTitle
            // 
            this.BTN_CheckTitle.Image = GetResourceImageE();
            this.BTN_CheckTitle.Location = new System.Drawing.Point(402, 28);
            this.BTN_CheckTitle.Name = "BTN_CheckTitle";
            this.BTN_CheckTitle.Size = new System.Drawing.Size(93, 56);
            this.BTN_CheckTitle.TabIndex = 19;
            this.BTN_CheckTitle.Text = "检测";
            this.BTN_CheckTitle.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BTN_CheckTitle.UseVisualStyleBackColor = true;
            this.BTN_CheckTitle.Click += new System.EventHandler(this.BTN_CheckTitle_Click);
            // 
            // BTN_ScanBeiAn
            // 
            this.BTN_ScanBeiAn.Image = GetScanButtonImage();
            this.BTN_ScanBeiAn.Location = new System.Drawing.Point(105, 28);
            this.BTN_ScanBeiAn.Name = "BTN_ScanBeiAn";
            this.BTN_ScanBeiAn.Size = new System.Drawing.Size(93, 56);
            this.BTN_ScanBeiAn.TabIndex = 15;
            this.BTN_ScanBeiAn.Text = "检测";
            this.BTN_ScanBeiAn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BTN_ScanBeiAn.UseVisualStyleBackColor = true;
            this.BTN_ScanBeiAn.Click += new System.EventHandler(this.BTN_ScanBeiAn_Click);
            // 
            // BtnAdd
            // 
            this.BtnAdd.Image = GetAddButtonImage();
            this.BtnAdd.Location = new System.Drawing.Point(6, 28);
            this.BtnAdd.Name = "BtnAdd";
            this.BtnAdd.Size = new System.Drawing.Size(93, 56);
            this.BtnAdd.TabIndex = 7;
            this.BtnAdd.Text = "添加";
            this.BtnAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BtnAdd.UseVisualStyleBackColor = true;
            this.BtnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
            // 
            // BTN_Exit
            // 
            this.BTN_Exit.Image = GetExitButtonImage();
            this.BTN_Exit.Location = new System.Drawing.Point(501, 28);
            this.BTN_Exit.Name = "BTN_Exit";
            this.BTN_Exit.Size = new System.Drawing.Size(93, 56);
            this.BTN_Exit.TabIndex = 38;
            this.BTN_Exit.Text = "退出";
            this.BTN_Exit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BTN_Exit.UseVisualStyleBackColor = true;
            this.BTN_Exit.Click += new System.EventHandler(this.BTN_Exit_Click);
            // 
            // BGBeiAn
            // 
            this.BGBeiAn.WorkerSupportsCancellation = true;
            this.BGBeiAn.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BGBeiAn_DoWork);
            this.BGBeiAn.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BGBeiAn_RunWorkerCompleted);
            // 
            // BGReg
            // 
            this.BGReg.WorkerSupportsCancellation = true;
            this.BGReg.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BGReg_DoWork);
            this.BGReg.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BGReg_RunWorkerCompleted);
            // 
            // BGIP
            // 
            this.BGIP.WorkerSupportsCancellation = true;
            this.BGIP.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BGIP_DoWork);
            this.BGIP.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BGIP_RunWorkerCompleted);
            // 
            // BGTitle
            // 
            this.BGTitle.WorkerSupportsCancellation = true;
            this.BGTitle.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BGTitle_DoWork);
            this.BGTitle.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BGTitle_RunWorkerCompleted);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(938, 515);
            this.Controls.Add(this.BTN_Exit);
            this.Controls.Add(this.BTN_CheckTitle);
            this.Controls.Add(this.BTN_CheckIP);
            this.Controls.Add(this.BTN_CheckReg);
            this.Controls.Add(this.PBQQ);
            this.Controls.Add(this.SBar);
            this.Controls.Add(this.BTN_ScanBeiAn);
            this.Controls.Add(this.menuStripMain);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.BtnAdd);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "备案批量查询";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Resize += new System.EventHandler(this.FormMain_Resize);
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.Menu_Left.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.SBar.ResumeLayout(false);
            this.SBar.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBQQ)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
