/*
 * Menu and button handlers for the task list view, whose second column holds a domain name. The
 * handlers that act on a selection read only the first selected row, launch an external browser or
 * command window for it, and ignore any launch error. Deletion removes rows from both
 * FootPrintTable and the view, but only when none of the four background workers is running. The
 * scan button toggles the BeiAn worker: it resets counters and the start position before
 * launching, and sets a stop flag plus a cancel request to end it.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Runtime.CompilerServices;

namespace 备案批量查询
{
    public partial class FormMain : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 反选ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each row's check state is flipped on its own, so checked rows become unchecked and
            // the reverse; an empty list does nothing.
            for (int iTotalIndex = 0; iTotalIndex < this.LV_TaskList.Items.Count; iTotalIndex++)
            {
                this.LV_TaskList.Items[iTotalIndex].Checked = !this.LV_TaskList.Items[iTotalIndex].Checked;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 删除选定ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Deletion is blocked while any of the four workers is busy, and the user is told to
            // stop the tasks first.
            if (this.BGReg.IsBusy || this.BGIP.IsBusy || this.BGBeiAn.IsBusy || this.BGTitle.IsBusy)
            {
                AddLogInvok("请先停止任务！");
                return;
            }
            if (MessageBox.Show("你确定要删除选定task吗？", "提示：", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;
            // This placeholder command exists so the first Dispose inside the loop and the final
            // Dispose always have an object; each row then gets a fresh parameterized command.
            OleDbCommand Command = new OleDbCommand("", Conn);
            for (int iTotalIndex = 0; iTotalIndex < this.LV_TaskList.SelectedItems.Count; iTotalIndex++)
            {
                string szDomainName = this.LV_TaskList.SelectedItems[iTotalIndex].SubItems[1].Text;
                try
                {
                    Command.Dispose();
                    Command = new OleDbCommand("delete from FootPrintTable where FootPrintDomain = ?", FormMain.Conn);
                    // The domain is bound to the positional ? placeholder, since OleDb matches
                    // parameters by order rather than by name.
                    Command.Parameters.AddWithValue("@FootPrintDomain", szDomainName);
                    Command.ExecuteScalar();
                }
                catch (Exception tException)
                {
                    // A failed delete shows the domain and the exception, and the loop goes on to
                    // the next selected row.
                    MessageBox.Show("Domain:" + szDomainName + "\n" + "错误信息：" + tException, "错误：", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            // Rows leave the view only after all deletes have run. Removing the first selected
            // item repeatedly works because each removal shrinks SelectedItems, whereas a forward
            // index loop would skip every other row.
            while (this.LV_TaskList.SelectedItems.Count > 0)
            {
                this.LV_TaskList.Items.RemoveAt(this.LV_TaskList.SelectedItems[0].Index);
            }
            Command.Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 打开网站ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.LV_TaskList.SelectedItems.Count <= 0)
                return;
            try
            {
                System.Diagnostics.Process.Start("http://" + this.LV_TaskList.SelectedItems[0].SubItems[1].Text);
            }
            catch
            {

            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void pING域名ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.LV_TaskList.SelectedItems.Count <= 0)
                return;
            try
            {
                string szHost = this.LV_TaskList.SelectedItems[0].SubItems[1].Text.Trim();
                // Only text recognized as a DNS name or IP address reaches cmd, and /k keeps the
                // window open after ping finishes.
                if (Uri.CheckHostName(szHost) == UriHostNameType.Unknown)
                    return;
                System.Diagnostics.Process.Start("cmd", "/k ping " + szHost);
            }
            catch
            {

            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 查询域名WHOIS信息ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.LV_TaskList.SelectedItems.Count <= 0)
                return;
            try
            {
                // The lookup URL is built from the current file time, an equals sign and the first
                // selected domain.
                System.Diagnostics.Process.Start("http://domain.sweb.cn/whois/default.html?q=" + DateTime.Now.ToFileTime() + "=" + this.LV_TaskList.SelectedItems[0].SubItems[1].Text + "&review=2");
            }
            catch
            {

            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void 爱站综合查询单条ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.LV_TaskList.SelectedItems.Count <= 0)
                return;
            try
            {
                // The first selected domain goes into the ranking page URL as a path segment
                // ending in a slash.
                System.Diagnostics.Process.Start("http://baidurank.aizhan.com/baidu/" + this.LV_TaskList.SelectedItems[0].SubItems[1].Text + "/");
            }
            catch
            {

            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BTN_ScanBeiAn_Click(object sender, EventArgs e)
        {
            if (this.LV_TaskList.Items.Count <= 0)
            {
                MessageBox.Show("没有任务！", "提示：", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // One button both starts and stops the scan, and which action runs depends on whether
            // the worker is busy.
            if (!this.BGBeiAn.IsBusy)
            {
                // Each full run clears single-domain mode and the result counter.
                this.bSingleBeianScann = false;
                this.iBeiAnNumberCount = 0;
                // If initialization fails, nothing starts and the button keeps its label.
                if (this.ClassBeiAn_Refresh() == false)
                {
                    MessageBox.Show("备案查询初始化失败！", "错误：", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // A negative position, or one past rows since deleted, is reset to 0 so the start
                // reads a real row; the position is otherwise kept, letting a later start resume
                // where the last one stopped.
                if (this.iCurDomainPos < 0 || this.iCurDomainPos >= this.LV_TaskList.Items.Count)
                    this.iCurDomainPos = 0;
                this.bStopFlagBeiAn = false;
                this.sCurDomain = this.LV_TaskList.Items[this.iCurDomainPos].SubItems[1].Text;
                // The progress bar spans the whole list, so 50 rows give a maximum of 50.
                this.PBarBeiAn.Maximum = this.LV_TaskList.Items.Count;
                this.BGBeiAn.RunWorkerAsync();
                this.BTN_ScanBeiAn.Text = "停止查询";
            }
            else
            {
                // Stopping is cooperative. The button is disabled and the flag and cancel request
                // are set, and the worker ends when it next checks them.
                this.BTN_ScanBeiAn.Text = "停止中...";
                this.BTN_ScanBeiAn.Enabled = false;
                this.bStopFlagBeiAn = true;
                this.BGBeiAn.CancelAsync();
            }
        }
    }
}
