extern alias BeiAnApp;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using 备案批量查询;
using OleDbCommand = BeiAnApp::System.Data.OleDb.OleDbCommand;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BeiAn.Tests
{
    /// <summary>
    /// The main window as the program builds it, on a copy of the shipped cache database and a
    /// sources file of the test's own; the tests begin behind the sign-in dialog.
    /// </summary>
    public class FormMainTests : IDisposable
    {
        /// <summary>
        /// A fresh folder per test, so each test works on its own copy of the cache and the sources
        /// file.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "beian-" + Guid.NewGuid().ToString("N"));
        private readonly FormMain form;

        public FormMainTests()
        {
            Directory.CreateDirectory(dir);
            // These paths and Conn are static and shared by all tests, which is why the assembly
            // turns test parallelism off. They must be set before OpenCache runs and before the
            // form is built.
            FormMain.sCachePath = Path.Combine(dir, "Cache.mdb");
            // Copying keeps the shipped database unchanged between tests.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cache.mdb"), FormMain.sCachePath);
            FormMain.sBeiAnApiPath = Path.Combine(dir, "BeiAnApi.ini");
            FormMain.OpenCache();
            form = new FormMain();
            // Control.Invoke throws on a control without a handle, and the workers report through
            // Invoke, so the handles are made without showing the form.
            CreateHandles(form);
        }

        // Shown, every control has its window; the tests work on the window unshown.
        private static void CreateHandles(Control control)
        {
            // Reading Handle creates the window handle.
            _ = control.Handle;
            foreach (Control child in control.Controls)
                CreateHandles(child);
        }

        public void Dispose()
        {
            // Conn is static, so it is closed here before the next test opens its own copy.
            FormMain.Conn.Close();
            form.Dispose();
        }

        internal static T Get<T>(object target, string name)
        {
            // The field is looked up by name on the runtime type. A renamed field makes GetField
            // return null, and the test fails with a NullReferenceException.
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        internal static void Call(object target, string handler, EventArgs e = null)
        {
            // Handlers get a null sender, so any handler tested this way must not use it.
            target.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { null, e ?? EventArgs.Empty });
        }

        /// <summary>
        /// Answers the next modal window (a confirmation or the sign-in dialog) with the result.
        /// </summary>
        internal static void Answer(DialogResult result)
        {
            // Call this before the action that opens the dialog. ShowDialog blocks, and this timer
            // ticks inside its message loop, polling every 100 ms.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                Form modal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (modal == null)
                    return;
                timer.Dispose();
                // Setting DialogResult on a modal form closes it and makes ShowDialog return that
                // value.
                modal.DialogResult = result;
            };
            timer.Start();
        }

        internal static void PumpUntil(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            // Pumping lets the workers' Invoke calls run on this thread. After 30 seconds the
            // assert below fails instead of hanging.
            while (!done() && watch.Elapsed < TimeSpan.FromSeconds(30))
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            Assert.True(done());
        }

        private ListView List => Get<ListView>(form, "LV_TaskList");
        private string Cell(int row, int column) => List.Items[row].SubItems[column].Text;
        private string[] Log => Get<ListBox>(form, "LB_Log").Items.Cast<string>().ToArray();

        private void WaitIdle(string worker)
        {
            PumpUntil(() => !Get<BackgroundWorker>(form, worker).IsBusy);
            // Handles messages still queued when the worker went idle.
            Application.DoEvents();
        }

        private void AddTasks(params string[] domains)
        {
            string file = Path.Combine(dir, "tasks.txt");
            File.WriteAllLines(file, domains, Encoding.Default);
            form.AddTasks(file);
        }

        private string[] TableDomains()
        {
            var list = new System.Collections.Generic.List<string>();
            using (var command = new OleDbCommand("select FootPrintDomain from FootPrintTable order by FootPrintID", FormMain.Conn))
            using (var reader = command.ExecuteReader())
                while (reader.Read())
                    list.Add(reader.GetString(0));
            return list.ToArray();
        }

        private void WriteSources(params (string name, int errTimeCycle)[] sources)
        {
            // Sections are numbered from [1]. Nothing normally listens on port 9 of the loopback
            // address, so every query fails without touching the network.
            File.WriteAllLines(FormMain.sBeiAnApiPath, sources.SelectMany((s, i) => new[] { "[" + (i + 1) + "]", "SiteName=" + s.name, "Url=http://127.0.0.1:9/{domain}", "ErrTimeCycle=" + s.errTimeCycle }));
        }

        [Fact]
        public void StartFillsTheListFromTheCacheAndLoadsTheSources()
        {
            AddTasks("a.test", "b.test");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BeiAnApi.ini"), FormMain.sBeiAnApiPath);
            var started = new FormMain { sUserName = "tester" };
            // The shown window opens the sign-in dialog; Cancel closes it.
            Answer(DialogResult.Cancel);
            started.Show();
            Assert.Equal(new[] { "a.test", "b.test" }, Enumerable.Range(0, 2).Select(i => Get<ListView>(started, "LV_TaskList").Items[i].SubItems[1].Text));
            Assert.Equal(2, Get<ToolStripMenuItem>(started, "接口列表ToolStripMenuItem").DropDownItems.Count);
            started.Dispose();
        }

        [Fact]
        public void AddTasksMakesARowAndATableRowForEachNonBlankLine()
        {
            // Blank and whitespace-only lines are skipped and the rest are trimmed, so these four
            // lines give two rows.
            AddTasks("a.test", "  ", " b.test ", "");
            Assert.Equal(new[] { "a.test", "b.test" }, TableDomains());
            // A new row holds its number, the domain and ten empty cells, twelve in all.
            Assert.Equal(new[] { "1", "a.test", "", "", "", "", "", "", "", "", "", "" }, List.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            Assert.Equal("2", Cell(1, 0));
        }

        [Fact]
        public void DeleteSelectedRemovesTheDomainsRowsFromListAndTable()
        {
            AddTasks("a.test", "b.test", "c.test");
            List.Items[1].Selected = true;
            Answer(DialogResult.OK);
            Call(form, "删除选定ToolStripMenuItem_Click");
            Assert.Equal(new[] { "a.test", "c.test" }, TableDomains());
            Assert.Equal(2, List.Items.Count);
        }

        [Fact]
        public void ClearListAsksFirstThenEmptiesListAndTable()
        {
            AddTasks("a.test", "b.test");
            Answer(DialogResult.Cancel);
            Call(form, "清空列表ToolStripMenuItem_Click");
            Assert.Equal(2, List.Items.Count);
            Answer(DialogResult.OK);
            Call(form, "清空列表ToolStripMenuItem_Click");
            Assert.Empty(TableDomains());
            Assert.Empty(List.Items);
        }

        [Fact]
        public void RefreshReloadsTheRowsFromTheTable()
        {
            AddTasks("a.test");
            using (var command = new OleDbCommand("insert into FootPrintTable (FootPrintDomain) values (?)", FormMain.Conn))
            {
                command.Parameters.AddWithValue("@FootPrintDomain", "b.test");
                command.ExecuteNonQuery();
            }
            Call(form, "刷新列表ToolStripMenuItem_Click");
            Assert.Equal(new[] { "a.test", "b.test" }, List.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
        }

        [Fact]
        public void ListMenuChecksClearsResultsAndEnablesRowActionsOnlyForASelection()
        {
            AddTasks("a.test", "b.test");
            Call(form, "全选ToolStripMenuItem_Click");
            Assert.All(List.Items.Cast<ListViewItem>(), i => Assert.True(i.Checked));
            Call(form, "反选ToolStripMenuItem_Click");
            Assert.All(List.Items.Cast<ListViewItem>(), i => Assert.False(i.Checked));

            List.Items[0].SubItems[8].Text = "已备案";
            List.Items[1].SubItems[11].Text = "标题";
            Call(form, "清空查询结果ToolStripMenuItem_Click");
            // Clearing empties every cell from column 2 on and keeps the number and the domain.
            Assert.All(List.Items.Cast<ListViewItem>(), i => Assert.Equal("", string.Concat(i.SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(2).Select(s => s.Text))));
            Assert.Equal("a.test", Cell(0, 1));

            Call(form, "Menu_Left_Opening", new CancelEventArgs());
            Assert.False(Get<ToolStripMenuItem>(form, "删除选定ToolStripMenuItem").Enabled);
            List.Items[0].Selected = true;
            Call(form, "Menu_Left_Opening", new CancelEventArgs());
            Assert.True(Get<ToolStripMenuItem>(form, "重新扫描选定ToolStripMenuItem").Enabled);
        }

        [Fact]
        public void ColumnClickSortsByTheColumnAndASecondClickReverses()
        {
            // Ten domains make text order differ from number order: d1.test sorts before d10.test
            // because '.' comes before '0'.
            AddTasks(Enumerable.Range(1, 10).Select(i => "d" + i + ".test").ToArray());
            form.GetType().GetMethod("LV_TaskList_ColumnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, new ColumnClickEventArgs(1) });
            Assert.Equal("d1.test", Cell(0, 1));
            Assert.Equal("d10.test", Cell(1, 1));
            form.GetType().GetMethod("LV_TaskList_ColumnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, new ColumnClickEventArgs(1) });
            Assert.Equal("d9.test", Cell(0, 1));
            form.GetType().GetMethod("LV_TaskList_ColumnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, new ColumnClickEventArgs(0) });
            // The number column sorts as numbers: the last row holds 10, where text order would
            // put it third.
            Assert.Equal(new[] { "1", "2", "10" }, new[] { 0, 1, 9 }.Select(i => Cell(i, 0)));
        }

        [Fact]
        public void ChangeDomainPosWalksAllRowsOrOnlyTheSelectedOnes()
        {
            AddTasks("a.test", "b.test", "c.test", "d.test");
            var change = Get<MethodInvoker>(form, "ChangeDomainPos");
            var walk = new System.Collections.Generic.List<int>();
            // change() sets -1 after the last row, which ends the loop.
            for (form.iCurDomainPos = 0; form.iCurDomainPos >= 0; change())
                walk.Add(form.iCurDomainPos);
            Assert.Equal(new[] { 0, 1, 2, 3 }, walk);

            List.Items[1].Selected = List.Items[3].Selected = true;
            form.bSingleBeianScann = true;
            // Starting from row 1 with rows 1 and 3 selected, the walk skips row 2.
            form.iCurDomainPos = 1;
            change();
            Assert.Equal(3, form.iCurDomainPos);
            Assert.Equal("d.test", form.sCurDomain);
            change();
            Assert.Equal(-1, form.iCurDomainPos);
        }

        [Fact]
        public void FilingCheckRotatesToTheNextSourceOnFailureUntilStopped()
        {
            AddTasks("a.test", "b.test");
            WriteSources(("源一", 30), ("源二", 30));
            Call(form, "BTN_ScanBeiAn_Click");
            // Waits until the second source has been used twice, which shows the check moved on
            // from the first.
            PumpUntil(() => Log.Count(l => l.Contains("通过 源二")) >= 2);
            Call(form, "BTN_ScanBeiAn_Click");
            WaitIdle("BGBeiAn");
            Assert.Contains(Log, l => l.Contains("通过 源一 查询域名 a.test"));
            // Every query failed, so the check never left the first row.
            Assert.Equal(0, form.iCurDomainPos);
            Assert.Equal("中断检查", Get<Button>(form, "BTN_ScanBeiAn").Text);
        }

        [Fact]
        public void FilingCheckWithOneSourceAndNoRetryTimeStops()
        {
            AddTasks("a.test");
            // An ErrTimeCycle of 0 with one source leaves nothing to rotate to, so the first
            // failure stops the check.
            WriteSources(("源一", 0));
            Call(form, "BTN_ScanBeiAn_Click");
            WaitIdle("BGBeiAn");
            Assert.StartsWith("检查备案失败：源一", Cell(0, 8));
            Assert.Contains(Log, l => l.EndsWith("检查备案：查询失败，已停止检查"));
            Assert.True(form.bStopFlagBeiAn);
        }

        [Fact]
        public void RescanSelectedChecksOnlyTheSelectedRows()
        {
            AddTasks("a.test", "b.test", "c.test");
            WriteSources(("源一", 0));
            List.Items[2].Selected = true;
            Call(form, "重新扫描选定ToolStripMenuItem_Click");
            WaitIdle("BGBeiAn");
            Assert.StartsWith("检查备案失败", Cell(2, 8));
            Assert.Equal("", Cell(0, 8));

            // The stop kept row 2; with rows 1 and 2 deleted, a new start begins at the first row.
            List.Items[1].Selected = true;
            Answer(DialogResult.OK);
            Call(form, "删除选定ToolStripMenuItem_Click");
            Call(form, "BTN_ScanBeiAn_Click");
            WaitIdle("BGBeiAn");
            Assert.StartsWith("检查备案失败", Cell(0, 8));
        }

        [Fact]
        public void FilingSourceParsesEachFieldFromItsPattern()
        {
            // Section "1" of the shipped sources file supplies the field patterns.
            var source = new ClassBeiAn(new Ini(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BeiAnApi.ini")), "1");
            source.SetBeiAnInfo("<tr><td>主办单位名称</td><td> 某公司 </td></tr><tr><td>网站备案/许可证号</td><td>京ICP备1号-1</td></tr><p>已备案</p>");
            Assert.False(source.BeErr);
            Assert.Equal(("某公司", "京ICP备1号-1", "已备案", ""), (source.sOwnerName, source.sICPNum, source.sBeiAn, source.sAddTime));
            // A whitespace-only page yields no fields and sets BeErr.
            source.SetBeiAnInfo(" ");
            Assert.True(source.BeErr);
        }

        [Fact]
        public void ShippedSourcesReadTheSameUnderAChineseCodePage()
        {
            // Code page 936 is the Simplified Chinese one; the shipped file must decode to the
            // same names under it.
            string[] lines = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BeiAnApi.ini"), Encoding.GetEncoding(936));
            Assert.Equal("SiteName=站长之家", lines[Array.IndexOf(lines, "[1]") + 1]);
        }

        [Fact]
        public void SourcesMenuReloadsListsNamesAndTakesDigitsOnly()
        {
            WriteSources(("源一", 0), ("源二", 0), ("源三", 0));
            Call(form, "刷新接口数据ToolStripMenuItem_Click");
            Assert.EndsWith("共载入 3 个接口", Log.Last());
            Assert.Equal("源三", Get<ToolStripMenuItem>(form, "接口列表ToolStripMenuItem").DropDownItems[2].Text);

            var letter = new KeyPressEventArgs('a');
            var digit = new KeyPressEventArgs('5');
            Call(form, "toolStripMenuItem5_KeyPress", letter);
            Call(form, "toolStripMenuItem5_KeyPress", digit);
            Assert.True(letter.Handled);
            Assert.False(digit.Handled);
            // The limit follows the box's text at once, with no further step.
            Get<ToolStripTextBox>(form, "toolStripMenuItem5").Text = "5";
            Assert.Equal(5, form.iBeiAnNumberCountLimted);
        }

        [Fact]
        public void RegistrationCheckNeedsASignedInUser()
        {
            AddTasks("a.test");
            // sUserName is still empty here, so the worker must not start.
            Call(form, "BTN_CheckReg_Click");
            Assert.False(Get<BackgroundWorker>(form, "BGReg").IsBusy);
            Assert.Contains("请先登录", Log.Last());
        }

        [Fact]
        public void RegistrationCheckStopsAfterItsDelayInSecondsAndResumes()
        {
            form.sUserName = "tester";
            AddTasks("a.test", "b.test", "c.test");
            // Index 1 picks a delay, and the elapsed time checked below shows that it counts in
            // seconds.
            Get<ToolStripComboBox>(form, "TSM_iRegTimeCycle").SelectedIndex = 1;
            var watch = Stopwatch.StartNew();
            Call(form, "BTN_CheckReg_Click");
            // Stop is pressed while the worker waits at row 1, so the position stays 1 and the
            // next start resumes there.
            PumpUntil(() => form.iCurDomainPosReg == 1);
            Call(form, "BTN_CheckReg_Click");
            WaitIdle("BGReg");
            Assert.True(watch.Elapsed >= TimeSpan.FromSeconds(1));
            Assert.Equal(1, form.iCurDomainPosReg);
            Assert.Equal("s12628", Cell(0, 9));

            Get<ToolStripComboBox>(form, "TSM_iRegTimeCycle").SelectedIndex = 0;
            Call(form, "BTN_CheckReg_Click");
            WaitIdle("BGReg");
            Assert.Equal(new[] { "s12628", "s12628" }, new[] { Cell(1, 9), Cell(2, 9) });
            Assert.Equal(-1, form.iCurDomainPosReg);
            Assert.Equal("执行注册信息检查", Get<Button>(form, "BTN_CheckReg").Text);

            // Stopped at row 1 again, then rows 1 and 2 deleted: the next start begins at the first row.
            Get<ToolStripComboBox>(form, "TSM_iRegTimeCycle").SelectedIndex = 1;
            Call(form, "BTN_CheckReg_Click");
            PumpUntil(() => form.iCurDomainPosReg == 1);
            Call(form, "BTN_CheckReg_Click");
            WaitIdle("BGReg");
            List.Items[1].Selected = List.Items[2].Selected = true;
            Answer(DialogResult.OK);
            Call(form, "删除选定ToolStripMenuItem_Click");
            Get<ToolStripComboBox>(form, "TSM_iRegTimeCycle").SelectedIndex = 0;
            Call(form, "BTN_CheckReg_Click");
            WaitIdle("BGReg");
            Assert.Equal(-1, form.iCurDomainPosReg);
        }

        [Fact]
        public void IpCheckWritesTheAddressOfEachRow()
        {
            AddTasks("localhost", "no-such-host.invalid");
            Call(form, "BTN_CheckIP_Click");
            WaitIdle("BGIP");
            Assert.StartsWith("127.0.0.1s", Cell(0, 10));
            Assert.DoesNotContain("127.0.0.1", Cell(1, 10));
            Assert.Equal(-1, form.iCurDomainPosIP);
        }

        [Fact]
        public void TitleCheckStopsAndResumesWhereItStopped()
        {
            AddTasks("a.test", "b.test");
            // A stop flag left set from before must not keep the start button from running.
            form.bStopFlagTitle = true;
            Get<ToolStripComboBox>(form, "TSM_iTitleTimeCycle").SelectedIndex = 1;
            Call(form, "BTN_CheckTitle_Click");
            PumpUntil(() => form.iCurDomainPosTitle == 1);
            Call(form, "BTN_CheckTitle_Click");
            WaitIdle("BGTitle");
            Assert.Equal(("无法访问", 1), (Cell(0, 11), form.iCurDomainPosTitle));
            Get<ToolStripComboBox>(form, "TSM_iTitleTimeCycle").SelectedIndex = 0;
            Call(form, "BTN_CheckTitle_Click");
            WaitIdle("BGTitle");
            Assert.Equal(("无法访问", -1), (Cell(1, 11), form.iCurDomainPosTitle));
        }

        [Fact]
        public void TitleIsTakenFromThePage()
        {
            // The tag matches in any case and with attributes, and its text is trimmed; a page
            // without one gives 无标题.
            Assert.Equal("示例", ClassCheckTitle.GetTitle("<html><head><TITLE lang=\"zh\"> 示例 </TITLE></head>"));
            Assert.Equal("无标题", ClassCheckTitle.GetTitle("<html><body>x</body>"));
        }

        [Theory]
        [InlineData(".xls")]
        [InlineData(".txt")]
        public void ExportWritesAHeaderRowThenOneLineARow(string extension)
        {
            AddTasks("a.test", "b.test");
            List.Items[1].SubItems[8].Text = "已备案";
            string file = Path.Combine(dir, "result" + extension);
            form.ExportResult(file);
            // The text export is read in the system's default encoding and the .xls one as UTF-8.
            string[] lines = File.ReadAllLines(file, extension == ".txt" ? Encoding.Default : Encoding.UTF8);
            Assert.Equal(3, lines.Length);
            Assert.Equal("序号\t域名\t所属者", string.Join("\t", lines[0].Split('\t').Take(3)));
            // Each row has twelve tab-separated fields. Empty trailing cells are kept, so every
            // line has the same count.
            Assert.Equal("2\tb.test\t\t\t\t\t\t\t已备案\t\t\t", lines[2]);
        }

        [Fact]
        public void CompactingTheCacheKeepsTheRowsAndABackup()
        {
            AddTasks("a.test", "b.test");
            form.CompactCache();
            // The backup sits beside the cache, and only one .mdb file is left in the folder
            // afterwards.
            Assert.True(File.Exists(FormMain.sCachePath + ".bak"));
            Assert.Equal(new[] { "a.test", "b.test" }, TableDomains());
            Assert.Contains("压缩前", Log.Last());
            Assert.Single(Directory.GetFiles(dir, "*.mdb"));
        }

        [Fact]
        public void OleDbBindsQuestionMarksByPositionNotName()
        {
            // || is SQLite concatenation; the values land in the order they were added, whatever
            // their names say.
            using (var command = new OleDbCommand("select ? || ?", FormMain.Conn))
            {
                command.Parameters.AddWithValue("@Second", "a");
                command.Parameters.AddWithValue("@First", "b");
                Assert.Equal("ab", command.ExecuteScalar());
            }
        }

        [Fact]
        public void LogTakesLinesFromAnyThreadHighlightsAndKeepsTheLast1000()
        {
            // This runs off the UI thread, so the line goes through LB_Log.Invoke and shows up
            // only once messages are pumped.
            new Thread(() => form.AddLogInvok("from a worker")).Start();
            PumpUntil(() => Log.Length == 1);
            // With the line above, 1006 lines are added and the first 6 are trimmed. This relies
            // on CB_Kilo and CB_SelLog being checked by default.
            for (int i = 0; i < 1005; i++)
                form.AddLogInvok("line " + i);
            Assert.Equal(1000, Log.Length);
            Assert.EndsWith("line 1004", Log.Last());
            Assert.Equal(999, Get<ListBox>(form, "LB_Log").SelectedIndex);
        }

        [Fact]
        public void WindowComesBackFromTheTrayAndExitCloses()
        {
            var started = new FormMain { sUserName = "tester" };
            Answer(DialogResult.Cancel);
            started.Show();
            started.Hide();
            // A left click on the tray icon brings the hidden window back.
            Call(started, "TrayIcon_MouseClick", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.True(started.Visible);
            Call(started, "BTN_Exit_Click");
            Assert.True(started.IsDisposed);
        }

        [Fact]
        public void SignInRefusesEmptyOrUnsafeFieldsAndSendsTheRest()
        {
            var login = new FormLogin();
            Get<TextBox>(login, "TB_UserName").Text = "user";
            Call(login, "BTN_Login_Click");
            Assert.Equal("s976", Get<Label>(login, "LB_State").Text);
            Get<TextBox>(login, "TB_PassWord").Text = "p&ss";
            Call(login, "BTN_Login_Click");
            Assert.Equal("s1028", Get<Label>(login, "LB_State").Text);
            Get<TextBox>(login, "TB_PassWord").Text = "pass";
            Call(login, "BTN_Login_Click");
            Assert.Equal("s1218", Get<Label>(login, "LB_State").Text);
            Assert.True(Get<Button>(login, "BTN_Login").Enabled);
            // None of the attempts sets the main window's user.
            Assert.Equal("", form.sUserName);

            Get<CheckBox>(login, "CB_AutoLogin").Checked = true;
            login.SaveIni();
            Assert.Equal("1", new Ini(Directory.GetCurrentDirectory() + "s1624").ReadValue("s1738", "s1756"));
        }

        [Fact]
        public void PingOpensTheConsoleOnTheSelectedDomain()
        {
            string bin = Path.Combine(dir, "bin"), opened = Path.Combine(dir, "opened.txt");
            Directory.CreateDirectory(bin);
            // A fake cmd on PATH records its arguments, since Process.Start resolves cmd through
            // PATH on Linux.
            File.WriteAllText(Path.Combine(bin, "cmd"), "#!/bin/sh\necho \"$*\" > " + opened + "\n");
            Process.Start("chmod", "+x " + Path.Combine(bin, "cmd")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            AddTasks("a.test");
            List.Items[0].Selected = true;
            Call(form, "pING域名ToolStripMenuItem_Click");
            // Restored right after the click, since the process has already been started.
            Environment.SetEnvironmentVariable("PATH", path);
            PumpUntil(() => File.Exists(opened) && File.ReadAllText(opened) != "");
            Assert.Equal("/k ping a.test", File.ReadAllText(opened).Trim());
        }
    }
}
