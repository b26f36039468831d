/*
 * Drives the real program end to end through its window. A shared fixture runs the program's entry
 * point on an STA thread of its own, waits for the first form to show, and from then on sends
 * every read or change of a control through Form.Invoke, so the work runs on that UI thread.
 * Clicks are posted rather than sent, which leaves the test thread free to close the message boxes
 * they open. WaitFor polls in 50 ms steps, up to 60 seconds, wherever a test must wait for the
 * program. Every test in the class shares one window, and each run's rows replace those of the
 * previous run.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Xunit;

namespace DownWeight.Tests
{
    /// <summary>
    /// The program, started once as Program.Main starts it, on a thread of its own. The README's
    /// test command starts the marketplace stand-in and sets http_proxy and MONO_BROWSER_ENGINE.
    /// </summary>
    public class ProgramWindow
    {
        public Form Form;

        public ProgramWindow()
        {
            // Main is invoked here, so its message loop and the form's handle belong to this
            // thread. The stub engine is loaded from this thread too, so it accepts Go only from
            // here.
            Thread ui = new Thread(delegate() { typeof(RadForm1).Assembly.EntryPoint.Invoke(null, null); });
            // WinForms expects its UI thread to be a single-threaded apartment, as the thread of a
            // normal Main would be.
            ui.SetApartmentState(ApartmentState.STA);
            // Main's message loop never returns during the tests, so a foreground thread would
            // keep the test process alive after they end.
            ui.IsBackground = true;
            ui.Start();
            // The form must be shown, and so have a handle, before Form.Invoke can be used on it.
            WaitFor(delegate { return Application.OpenForms.Count > 0 && Application.OpenForms[0].Visible; });
            Form = Application.OpenForms[0];
        }

        public T Ui<T>(Func<T> f)
        {
            // Invoke blocks until the delegate has run on the UI thread and returns its result as
            // object, hence the cast. Called from the UI thread itself, it runs the delegate
            // directly.
            return (T)Form.Invoke(f);
        }

        public T Find<T>(string name) where T : Control
        {
            // Find with true searches every nested container. If no control has the name, the
            // empty array makes [0] throw. This is also called from delegates already running on
            // the UI thread, as in Detect, where the nested Invoke just runs inline.
            return Ui(delegate { return (T)Form.Controls.Find(name, true)[0]; });
        }

        public static void WaitFor(Func<bool> done)
        {
            // The deadline is checked only between polls, so a done() that blocks is never cut
            // short.
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(50);
            }
        }

        /// <summary>Types the owner name and clicks 探测分析, as the user does.</summary>
        public void Detect(string name)
        {
            // BeginInvoke, not Invoke: the click may open a modal message box, and Invoke would
            // not return until that box closed. The test thread must stay free to run
            // CloseMessage.
            Form.BeginInvoke((MethodInvoker)delegate
            {
                Find<TextBox>("radtxt").Text = name;
                Find<Button>("radbtnAcl").PerformClick();
            });
        }

        /// <summary>Waits for the message box the program shows, closes it and returns its text.</summary>
        public string CloseMessage()
        {
            Form box = null;
            WaitFor(delegate
            {
                // Any open form other than the main window is taken as the message box; if several
                // are open, the last one listed wins.
                foreach (Form f in Application.OpenForms)
                    if (f != Form)
                        box = f;
                return box != null;
            });
            // The box's text is read from a private instance field of its form class. If that
            // field is absent, GetField gives null and the GetValue call throws.
            string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            // The box belongs to the UI thread, so it is closed there. Closing it ends its modal
            // loop and lets the click handler carry on.
            box.Invoke((MethodInvoker)box.Close);
            return text;
        }

        /// <summary>Waits until a run has filled the hidden-demotion grid and ended at 就绪.</summary>
        public void WaitForRun()
        {
            WaitFor(delegate
            {
                // All three must hold at once: the button enabled again, the state label back at
                // 就绪, and the hidden-demotion grid not empty.
                return Ui(delegate { return Find<Button>("radbtnAcl").Enabled && Find<Label>("lblstate").Text == "就绪" && Find<RadGridView>("dgvYXJQBB").RowCount > 0; });
            });
        }

        /// <summary>Column j of every row of a grid, in the order the user sees them.</summary>
        public List<string> Column(string grid, int j)
        {
            return Ui(delegate
            {
                RadGridView g = Find<RadGridView>(grid);
                List<string> values = new List<string>();
                for (int i = 0; i < g.RowCount; i++)
                    values.Add(Convert.ToString(g.Rows[i].Cells[j].Value));
                return values;
            });
        }
    }

    /// <summary>
    /// As a class fixture, one ProgramWindow, and so one running program, serves every test in this
    /// class.
    /// </summary>
    public class RadForm1Tests : IClassFixture<ProgramWindow>
    {
        private ProgramWindow w;

        public RadForm1Tests(ProgramWindow w)
        {
            this.w = w;
        }

        [Fact]
        public void StartShowsTitleSoftwareListAndGridLook()
        {
            Assert.Equal("店铺宝贝降权探测 (V" + typeof(RadForm1).Assembly.GetName().Version + ")", w.Ui(delegate { return w.Form.Text; }));
            Assert.Equal("就绪", w.Find<Label>("lblstate").Text);
            // Mono has no registered http program, so the fallback text shows.
            Assert.Equal("无法获取", w.Find<Label>("label1").Text);
            Assert.Equal(new[] { "1", "2", "3", "4", "5", "6", "7", "8" }, w.Column("gv_Soft", 0));
            Assert.DoesNotContain(w.Column("gv_Soft", 1), delegate(string s) { return s == ""; });
            Assert.Equal("http://www.veltevel.com/renqi.htm", w.Column("gv_Soft", 3)[7]);
            foreach (string name in new[] { "dgvAllBB", "dgvJQBB", "dgvYXJQBB", "gv_Soft" })
            {
                RadGridView g = w.Find<RadGridView>(name);
                Assert.True(w.Ui(delegate
                {
                    return g.ReadOnly && !g.MasterGridViewTemplate.ShowRowHeaderColumn && !g.MasterGridViewTemplate.AllowAddNewRow
                        && g.MasterGridViewTemplate.AutoSizeColumnsMode == GridViewAutoSizeColumnsMode.Fill;
                }), name);
            }
        }

        [Fact]
        public void BlankNameShowsPromptAndStartsNothing()
        {
            w.Detect("  ");
            Assert.Equal("请先输入掌柜的名称，再点击探测分析", w.CloseMessage());
            Assert.True(w.Find<Button>("radbtnAcl").Enabled);
        }

        [Fact]
        public void DetectFillsTheThreeGridsAndTheComboSortsRankDifference()
        {
            List<string> states = new List<string>();
            List<bool> enabled = new List<bool>();
            Label lblstate = w.Find<Label>("lblstate");
            Button button = w.Find<Button>("radbtnAcl");
            // These handlers run on the UI thread and record each change as it happens, so the
            // list catches brief intermediate states that polling could miss.
            EventHandler onState = delegate { states.Add(lblstate.Text); };
            EventHandler onButton = delegate { enabled.Add(button.Enabled); };
            w.Ui(delegate { lblstate.TextChanged += onState; button.EnabledChanged += onButton; return 0; });
            w.Detect("美美衣橱");
            w.WaitForRun();
            w.Ui(delegate { lblstate.TextChanged -= onState; button.EnabledChanged -= onButton; return 0; });
            // TextChanged fires only when the text actually changes, so each entry here is one
            // transition, in order.
            Assert.Equal(new[] { "正在查找对应店铺...", "正在获取网页cookie...", "正在获取店铺所有宝贝...", "正在获取店铺宝贝，第 1 页...",
                "正在获取店铺宝贝，第 2 页,共 3 页...", "正在获取店铺宝贝，第 3 页,共 3 页...", "正在获取搜索页面所有宝贝...",
                "正在获取店铺宝贝，第 1 页,共 1 页...", "就绪" }, states);
            // A single disable at the start of the run and a single enable at its end, with
            // nothing in between.
            Assert.Equal(new[] { false, true }, enabled);

            // List layout over three pages, the auto-recommended block skipped.
            Assert.Equal(new[] { "韩版修身连衣裙", "春季新款针织开衫", "纯棉白色T恤", "高腰牛仔短裤", "补拍差价专用链接", "雪纺碎花半身裙",
                "复古格子衬衫", "休闲运动套装", "蕾丝打底衫", "羊毛呢大衣", "真丝睡衣两件套", "棉麻阔腿裤" }, w.Column("dgvAllBB", 1));
            Assert.Equal(new[] { "356", "1204", "870", "45", "3", "512", "0", "230", "98", "640", "12", "301" }, w.Column("dgvAllBB", 2));
            Assert.Equal("39.9", w.Column("dgvAllBB", 3)[2]);
            Assert.Equal("http://item.taobao.com/item.htm?id=10012", w.Column("dgvAllBB", 4)[11]);

            // Missing from the listing, 补拍 left out, numbered from 1.
            Assert.Equal(new[] { "1", "2" }, w.Column("dgvJQBB", 0));
            Assert.Equal(new[] { "复古格子衬衫", "棉麻阔腿裤" }, w.Column("dgvJQBB", 1));

            // Listing rows by sales, with rank difference and verdict; the demoted top sellers in red.
            Assert.Equal(new[] { "春季新款针织开衫", "纯棉白色T恤", "羊毛呢大衣", "雪纺碎花半身裙", "韩版修身连衣裙", "休闲运动套装",
                "蕾丝打底衫", "高腰牛仔短裤", "真丝睡衣两件套" }, w.Column("dgvYXJQBB", 1));
            // Column 5 is the listing rank and column 6 is the sales position minus that rank. For
            // example, the top seller sits at position 1 with listing rank 8, giving 1 - 8 = -7;
            // 高腰牛仔短裤 sits at position 8 with rank 3, giving 5.
            Assert.Equal(new[] { "8", "2", "9", "4", "1", "5", "6", "3", "7" }, w.Column("dgvYXJQBB", 5));
            Assert.Equal(new[] { "-7", "0", "-6", "0", "4", "1", "1", "5", "2" }, w.Column("dgvYXJQBB", 6));
            Assert.Equal("重要宝贝被隐形降权", w.Column("dgvYXJQBB", 7)[0]);
            Assert.Equal("重要宝贝权重正常", w.Column("dgvYXJQBB", 7)[1]);
            Assert.Equal("http://item.taobao.com/item.htm?id=10002", w.Column("dgvYXJQBB", 8)[0]);
            Assert.Single(w.Find<RadGridView>("dgvYXJQBB").Columns["column8"].ConditionalFormattingObjectList);

            ComboBox combo = w.Find<ComboBox>("radComboBox1");
            // Index 1 orders rows by difference, descending. The two rows with difference 1 keep
            // their sales order, so 蕾丝打底衫 stays after 休闲运动套装, at index 4. Index 2 orders them
            // ascending, and index 0 restores the sales order.
            w.Ui(delegate { combo.SelectedIndex = 1; return 0; });
            Assert.Equal(new[] { "5", "4", "2", "1", "1", "0", "0", "-6", "-7" }, w.Column("dgvYXJQBB", 6));
            Assert.Equal("蕾丝打底衫", w.Column("dgvYXJQBB", 1)[4]);
            w.Ui(delegate { combo.SelectedIndex = 2; return 0; });
            Assert.Equal(new[] { "-7", "-6", "0", "0", "1", "1", "2", "4", "5" }, w.Column("dgvYXJQBB", 6));
            w.Ui(delegate { combo.SelectedIndex = 0; return 0; });
            Assert.Equal(new[] { "-7", "0", "-6", "0", "4", "1", "1", "5", "2" }, w.Column("dgvYXJQBB", 6));

            // A second run in the same window: the detail layout, and its rows replace the first.
            w.Detect("阿东数码");
            w.WaitForRun();
            Assert.Equal(9, w.Column("dgvAllBB", 1).Count);
            Assert.Equal("USB小风扇", w.Column("dgvAllBB", 1)[8]);
            Assert.Equal("159", w.Column("dgvAllBB", 3)[1]);
            Assert.Equal(new[] { "车载充电器" }, w.Column("dgvJQBB", 1));
            Assert.Equal(new[] { "0", "0", "-2", "1", "-2", "2", "1" }, w.Column("dgvYXJQBB", 6));
            // A second run must not add a second conditional formatting rule to column8.
            Assert.Single(w.Find<RadGridView>("dgvYXJQBB").Columns["column8"].ConditionalFormattingObjectList);
        }

        [Fact]
        public void LargeShopReadsEveryShopAndListingPageAndJudgesTheFirstTen()
        {
            w.Detect("大码T恤工厂");
            w.WaitForRun();
            List<string> names = w.Column("dgvAllBB", 1);
            Assert.Equal(130, names.Count);
            Assert.Equal("大码纯棉T恤130号款", names[129]);
            Assert.Empty(w.Column("dgvJQBB", 1));
            List<string> results = w.Column("dgvYXJQBB", 7);
            Assert.Equal(130, results.Count);
            Assert.DoesNotContain("", results.GetRange(0, 10));
            // Only the first ten rows get a verdict. The other 120 cells are empty, and Column
            // reads them as "".
            Assert.All(results.GetRange(10, 120), delegate(string r) { Assert.Equal("", r); });
        }

        [Fact]
        public void UnknownOwnerAndUnknownLayoutEachEndInTheirMessage()
        {
            w.Detect("没有这个掌柜");
            Assert.Equal("抱歉！没有找到您输入的掌柜名称对应的店铺，请确认后重新探测分析", w.CloseMessage());
            // This run fills no grid, so WaitForRun could never succeed; the test waits for the
            // button alone.
            ProgramWindow.WaitFor(delegate { return w.Find<Button>("radbtnAcl").Enabled; });

            // A shop in neither layout: the message, then the listing search still runs.
            w.Detect("老王杂货铺");
            Assert.Contains("装修模板我们无法识别", w.CloseMessage());
            w.WaitForRun();
            Assert.Empty(w.Column("dgvAllBB", 1));
            Assert.Equal(new[] { "不锈钢保温杯", "竹制砧板" }, w.Column("dgvYXJQBB", 1));

            // A list-layout shop with an empty list: the run ends at 就绪 with empty grids.
            w.Detect("空空小店");
            // The grids stay empty here, so WaitForRun, which needs rows, cannot be used.
            ProgramWindow.WaitFor(delegate { return w.Ui(delegate { return w.Find<Button>("radbtnAcl").Enabled && w.Find<Label>("lblstate").Text == "就绪"; }); });
            Assert.Empty(w.Column("dgvAllBB", 1));
            Assert.Empty(w.Column("dgvYXJQBB", 1));
        }
    }
}
