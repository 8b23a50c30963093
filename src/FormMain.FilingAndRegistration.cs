/*
 * Runs two background loops over the domain rows of the task list. One queries filing information
 * through a rotating list of query sources and writes its status to sub-item 8. The other runs a
 * registration check for each domain and writes its result to sub-item 9. Neither loop moves its
 * own position or domain; each relies on ChangeDomainPos or ChangeDomainPosReg, invoked on the
 * list view's thread, and ends when the position goes negative or its stop flag is set. The button
 * handler seeds the registration position and domain before RunWorkerAsync, and the completion
 * handlers restore the buttons.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace 备案批量查询
{
    public partial class FormMain : Form
    {
        private void BGBeiAn_DoWork(object sender, DoWorkEventArgs e)
        {
            while (iCurDomainPos >= 0 && bStopFlagBeiAn == false)
            {
                // The source is picked by iCurClassBeiAn, which must stay within ALClassBeiAn's
                // range; the rotation below wraps it back to 0.
                ClassBeiAn curBeiAn = (ClassBeiAn)ALClassBeiAn[iCurClassBeiAn];
                AddLogInvok("检查备案：通过 " + curBeiAn.SiteName + " 查询域名 " + sCurDomain);
                LV_TaskList.Invoke(Set_BeiAnInfoSub, iCurDomainPos, 8, "检查备案：等待检查网站 " + curBeiAn.SiteName + " 的最新备案");

                // The query reports through curBeiAn itself: BeErr and the s* fields are read
                // right after it returns.
                QueryFilingInfo(curBeiAn, sCurDomain);

                if (!curBeiAn.BeErr)
                {
                    AddLogInvok("执行单位：" + sCurDomain + "；网站/栏目名称：" + curBeiAn.sBeiAn);
                    LV_TaskList.Invoke(Set_BeiAnInfo, iCurDomainPos, curBeiAn.sOwnerName, curBeiAn.sType, curBeiAn.sICPNum, curBeiAn.sSiteName, curBeiAn.sSiteUrl, curBeiAn.sAddTime, curBeiAn.sBeiAn);
                    // The loop depends on this call to move iCurDomainPos and sCurDomain; without
                    // it the same domain would be queried forever.
                    LV_TaskList.Invoke(ChangeDomainPos);

                    // Switches source after a set number of successes. With a limit of 3, the
                    // third success resets the count to 0 and moves to the next source, wrapping
                    // to 0 past the last one. A limit of 0 or less never rotates.
                    if (iBeiAnNumberCountLimted > 0)
                    {
                        iBeiAnNumberCount++;
                        if (iBeiAnNumberCount >= iBeiAnNumberCountLimted)
                        {
                            iBeiAnNumberCount = 0;
                            iCurClassBeiAn++;
                            if (iCurClassBeiAn >= ALClassBeiAn.Count)
                            {
                                iCurClassBeiAn = 0;
                            }
                        }
                    }

                    // The pause is skipped once the position is negative, so the loop does not
                    // wait after the last row.
                    if (iBeiAnTimeCycle > 0 && iCurDomainPos >= 0)
                    {
                        LV_TaskList.Invoke(Set_BeiAnInfoSub, iCurDomainPos, 8, "检查备案：一轮检查结束，等待 " + iBeiAnTimeCycle.ToString() + " 秒后重新开始一轮新的检查");
                        Thread.Sleep(iBeiAnTimeCycle * 1000);
                    }
                }
                else
                {
                    AddLogInvok("检查备案信息：获取网站/栏目 " + curBeiAn.SiteName + " 最新备案的核验单失败，请检查网络是否接通");

                    // With several sources, a failure only moves to the next source. The position
                    // is unchanged, so the same domain is retried at once.
                    if (ALClassBeiAn.Count > 1)
                    {
                        iCurClassBeiAn++;
                        if (iCurClassBeiAn >= ALClassBeiAn.Count)
                        {
                            iCurClassBeiAn = 0;
                        }
                    }
                    else
                    {
                        AddLogInvok("检查备案：网站 " + curBeiAn.SiteName + " 最新的备案正在审核中，" + curBeiAn.ErrTimeCycle.ToString() + " 秒后重试下一次核验");

                        // With a single source and no retry interval, one failure stops the whole
                        // run.
                        if (curBeiAn.ErrTimeCycle <= 0)
                        {
                            LV_TaskList.Invoke(Set_BeiAnInfoSub, iCurDomainPos, 8, "检查备案失败：" + curBeiAn.SiteName + " 最新的备案失败，请检查网络是否接通");
                            AddLogInvok("检查备案：查询失败，已停止检查");
                            bStopFlagBeiAn = true;
                            break;
                        }

                        curBeiAn.ErrTimeCycleCount = 0;
                        // Counts from 0 through ErrTimeCycle inclusive, so a value of 5 gives
                        // about six one-second ticks. The stop flag is checked every second, so an
                        // interrupt takes effect within a second. The same domain is then retried.
                        while (curBeiAn.ErrTimeCycleCount <= curBeiAn.ErrTimeCycle && bStopFlagBeiAn == false)
                        {
                            LV_TaskList.Invoke(Set_BeiAnInfoSub, iCurDomainPos, 8, "检查备案：网站 " + curBeiAn.SiteName + " 最新的备案正在审核中，" + (curBeiAn.ErrTimeCycle - curBeiAn.ErrTimeCycleCount).ToString() + " 秒后重试下一次核验");
                            curBeiAn.ErrTimeCycleCount++;
                            Thread.Sleep(1000);
                        }
                    }
                }
            }
            BGBeiAn.CancelAsync();
        }
        
        private void BGReg_DoWork(object sender, DoWorkEventArgs e)
        {
            while (iCurDomainPosReg >= 0 && bStopFlagReg == false)
            {
                LV_TaskList.Invoke(Set_BeiAnInfoSub, iCurDomainPosReg, 9, "准备检查域名注册信息。。。。");
                // Any exception from the check becomes a failure message in the row, and the loop
                // still moves on to the next domain.
                try
                {
                    string sRegStatus = (string)RunRegistrationCheck(sCurDomainReg);
                    LV_TaskList.Invoke(Set_BeiAnInfoSub, iCurDomainPosReg, 9, sRegStatus);
                    
                }
                catch (Exception ex)
                {
                    LV_TaskList.Invoke(Set_BeiAnInfoSub, iCurDomainPosReg, 9, "检查域名注册信息：获取失败：" + ex.Message);
                }
                LV_TaskList.Invoke(ChangeDomainPosReg);

                if (iRegTimeCycle > 0 && iCurDomainPosReg >= 0)
                {
                    LV_TaskList.Invoke(Set_BeiAnInfoSub, iCurDomainPosReg, 9, "检查域名注册信息进度 " + iRegTimeCycle.ToString() + " 秒后重新开始");
                    Thread.Sleep(iRegTimeCycle * 1000);
                }
            }
            BGReg.CancelAsync();
        }

        #region 事件
        private void BGBeiAn_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            // A negative position means the list was finished, so the button offers a fresh run.
            // Otherwise the run was stopped midway.
            if (iCurDomainPos < 0)
            {
                BTN_ScanBeiAn.Invoke(new MethodInvoker(delegate
                {
                    BTN_ScanBeiAn.Text = "执行检查";
                }));
            }
            else
            {
                BTN_ScanBeiAn.Invoke(new MethodInvoker(delegate
                {
                    BTN_ScanBeiAn.Text = "中断检查";
                }));
            }


            BTN_ScanBeiAn.Invoke(new MethodInvoker(delegate
            {
                BTN_ScanBeiAn.Enabled = true;
            }));

        }
       
        private void FormMain_Resize(object sender, EventArgs e)
        {
            // The first group box takes whatever height is left after the second group box, the
            // status bar and a 50-pixel margin. The second group box is then placed 10 pixels
            // below it.
            groupBox1.Width = this.Width - 20;
            groupBox1.Height = this.Height - groupBox1.Top - groupBox2.Height - SBar.Height - 50;

            LV_TaskList.Width = groupBox1.Width - 15;
            LV_TaskList.Height = groupBox1.Height - 30;
            groupBox2.Top = groupBox1.Top + groupBox1.Height + 10;
            groupBox2.Width = groupBox1.Width;
            LB_Log.Width = groupBox2.Width - 15;
        }
        #endregion

        #region 调度算法
        private void BTN_CheckReg_Click(object sender, EventArgs e)
        {
            if (!CheckReg())
            {
                return;
            }

            if (LV_TaskList.Items.Count <= 0)
            {
                MessageBox.Show("任务列表中没有域名，请先添加域名后重试", "没有可检查的域名", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (BGReg.IsBusy == false)
            {
                // A position still in the list is kept, so a new run resumes where the last one
                // stopped. A finished list, or one cut short since, restarts from the first row.
                if (iCurDomainPosReg < 0 || iCurDomainPosReg >= LV_TaskList.Items.Count)
                {
                    iCurDomainPosReg = 0;
                }

                bStopFlagReg = false;
                // Sub-item 1 of each row holds the domain text that the worker checks.
                sCurDomainReg = LV_TaskList.Items[iCurDomainPosReg].SubItems[1].Text;
                BGReg.RunWorkerAsync();
                BTN_CheckReg.Text = "中断注册信息检查";
            }
            else
            {
                // The button stays disabled until BGReg_RunWorkerCompleted re-enables it, so a
                // second click cannot start a new run before the old one exits.
                BTN_CheckReg.Text = "执行注册信息检查";
                BTN_CheckReg.Enabled = false;
                bStopFlagReg = true;
                BGReg.CancelAsync();
            }
        }

        private void BGReg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs whether the loop ended by finishing the list or by a stop request.
            BTN_CheckReg.Text = "执行注册信息检查";
            BTN_CheckReg.Enabled = true;
        }
        #endregion
    }
}
