/*
 * Takes a seller name, finds that seller's shop on a shop-search page, collects the shop's items
 * from its own listing pages and from a cookie-bearing search listing, and compares the two sets.
 * Clicking the button starts run1 on a background thread. run1 fetches pages through getHtml or
 * getHtml1 and parses them with HtmlAgilityPack or by splitting strings. It sends status text and
 * results back to the UI thread through Invoke and the private delegates. The cookies field is
 * shared state: webBrowser3_DocumentCompleted fills it while run1 waits, getHtml1 sends it, and
 * run1 clears it at the end. Results go into three grids: all shop items, shop items that the
 * search listing does not contain, and the search listing re-sorted with each item's rank change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using System.Net;
using System.IO;
using System.Text;
using System.Threading;
using HtmlAgilityPack;
using YingLuo.Common;

namespace DownWeight
{
    public partial class RadForm1 : RadForm
    {
        private Panel panel1;
        private RadButton radbtnAcl;
        /// <summary>
        /// Seller name input; run1 reads it trimmed and compares it exactly with the anchor text of
        /// each shop found.
        /// </summary>
        private RadTextBox radtxt;
        private RadLabel radLabel1;
        private Panel panel2;
        private LinkLabel linkLabel1;
        /// <summary>
        /// Status line, written only by setlabelstate so that every status text comes from one
        /// place.
        /// </summary>
        private Label lblstate;
        private Panel panel3;
        private RadTabStrip radtab;
        private TabItem tabItem1;
        private TabItem tabItem2;
        /// <summary>
        /// Filled one row at a time by initdgvallbb with shop items that no search-listing entry
        /// matched; cell 4 holds the item link.
        /// </summary>
        private RadGridView dgvJQBB;
        private TabItem tabItem3;
        /// <summary>
        /// Sort choice for dgvYXJQBB: index 0 clears sorting, 1 sorts column7 descending, 2 sorts
        /// it ascending.
        /// </summary>
        private RadComboBox radComboBox1;
        /// <summary>
        /// Bound by initsdgv to the re-sorted search listing; column7 drives the combo-box sort and
        /// column8 holds the result text that turns a row red.
        /// </summary>
        private RadGridView dgvYXJQBB;
        private TabItem tabItem4;
        private TabItem tabItem5;
        private TabItem tabItem6;
        /// <summary>
        /// Bound to every item scraped from the shop's own pages; cell 4 is the link opened on
        /// double-click.
        /// </summary>
        private RadGridView dgvAllBB;
        /// <summary>
        /// Holds the eight fixed rows built in setControls: number, picture, description text and a
        /// link that a double-click opens.
        /// </summary>
        private RadGridView gv_Soft;
        private RadComboBoxItem radComboBoxItem1;
        private RadComboBoxItem radComboBoxItem2;
        private RadComboBoxItem radComboBoxItem3;
        private WebBrowser webBrowser2;
        private WebBrowser webBrowser1;
        /// <summary>
        /// Receives the failure text when setLLQ cannot read the default browser.
        /// </summary>
        private Label label1;
        private Label label3;
        /// <summary>
        /// Shows the executable name of the default browser found by setLLQ.
        /// </summary>
        private Label label2;
        /// <summary>
        /// Loads the search listing once per run so that its document cookie can be copied into
        /// cookies.
        /// </summary>
        private WebBrowser webBrowser3;

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-created container; it can be null, so Dispose checks it first.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Cookie string shared between the UI thread and the worker thread: empty means not yet
        /// captured; run1 waits on it, getHtml1 sends it, and run1 resets it to empty at the end.
        /// </summary>
        string cookies = "";
        /// <summary>
        /// Grids get their common read-only look before setControls fills gv_Soft; the version text
        /// is appended to the title, so "2.1" gives " (V2.1)".
        /// </summary>
        public RadForm1(string verId)
        {
            InitializeComponent();
            setThemes(dgvAllBB);
            setThemes(dgvJQBB);
            setThemes(dgvYXJQBB);
            setControls();
            setThemes(gv_Soft);
            this.Text += " (V" + verId + ")";
        }

        /// <summary>
        /// 设置界面相关事件
        /// </summary>
        private void setControls()
        {
            // Starts with no sort on dgvYXJQBB and with the first tab shown.
            radComboBox1.SelectedIndex = 0;
            radtab.SelectedTab = radtab.Items[0];
            // Creates exactly the eight rows, indices 0 to 7, that the blocks below fill by index.
            gv_Soft.RowCount = 8;
            gv_Soft.CellDoubleClick += new GridViewCellEventHandler(gv_Soft_CellDoubleClick);
            // Pictures are looked up by file name in an img folder next to the executable.
            string path = Application.StartupPath + "/img/";
            Bitmap img = null;
            // Every row gets the same fixed height of 132; cells are 0 number, 1 picture, 2
            // description, 3 link.
            gv_Soft.Rows[0].Height = 132;
            gv_Soft.Rows[0].Cells[0].Value = 1;
            gv_Soft.Rows[0].Cells[2].Value = "逐鹿隐形降权软件，逐鹿全网首家推出，探测淘宝店铺宝贝是否被隐形降权或者降权，是目前此领域最好的一款软件！";
            gv_Soft.Rows[0].Cells[3].Value = "http://www.veltevel.com/yinxing.htm";
            // A picture is loaded only when its file exists; otherwise the picture cell stays
            // empty.
            if (File.Exists(path + "隐性降权大.png"))
                img = new Bitmap(path + "隐性降权大.png");
            if (img != null)
            {
                gv_Soft.Rows[0].Cells[1].Value = img;
            }
            gv_Soft.Rows[1].Height = 132;
            gv_Soft.Rows[1].Cells[0].Value = 2;
            gv_Soft.Rows[1].Cells[2].Value = "逐鹿人气宝贝分析师，逐鹿全网首家推出，分析和直击一个爆款宝贝的成长过程数据，来参考和学习别人打造爆款的经验！";
            gv_Soft.Rows[1].Cells[3].Value = "www.veltevel.com";
            // img is reset before each lookup so that a missing file leaves the row without a
            // picture rather than reusing the previous row's Bitmap.
            img = null;
            if (File.Exists(path + "人气宝贝分析师大.png"))
                img = new Bitmap(path + "人气宝贝分析师大.png");
            if (img != null)
            {
                gv_Soft.Rows[1].Cells[1].Value = img;
            }
            gv_Soft.Rows[2].Height = 132;
            gv_Soft.Rows[2].Cells[0].Value = 3;
            gv_Soft.Rows[2].Cells[2].Value = "逐鹿直通车逐词工具，非常全面的直通车关键词挖掘和筛选关键词软件，软件很有效率，一键轻松搞定800关键词！";
            gv_Soft.Rows[2].Cells[3].Value = "http://www.veltevel.com/guanjianci.htm";
            img = null;
            if (File.Exists(path + "逐词大.png"))
                img = new Bitmap(path + "逐词大.png");
            if (img != null)
            {
                gv_Soft.Rows[2].Cells[1].Value = img;
            }
            gv_Soft.Rows[3].Height = 132;
            gv_Soft.Rows[3].Cells[0].Value = 4;
            gv_Soft.Rows[3].Cells[2].Value = "逐鹿淘宝SEO军刀，软件遵循了逐鹿淘宝SEO的理念，很迅速的筛选出宝贝对应的合适的关键词进行标题SEO优化，带来的流量增加效果很明显！";
            gv_Soft.Rows[3].Cells[3].Value = "www.veltevel.com";
            img = null;
            if (File.Exists(path + "军刀大.png"))
                img = new Bitmap(path + "军刀大.png");
            if (img != null)
            {
                gv_Soft.Rows[3].Cells[1].Value = img;
            }
            gv_Soft.Rows[4].Height = 132;
            gv_Soft.Rows[4].Cells[0].Value = 5;
            gv_Soft.Rows[4].Cells[2].Value = "逐鹿卖家工具箱，提供淘宝买家信誉查询+独家DSR计算+关键词挖掘组合筛选，淘宝防降权、淘宝小号查询，是卖家日常使用必备软件！";
            gv_Soft.Rows[4].Cells[3].Value = "www.veltevel.com";
            img = null;
            if (File.Exists(path + "工具箱大.png"))
                img = new Bitmap(path + "工具箱大.png");
            if (img != null)
            {
                gv_Soft.Rows[4].Cells[1].Value = img;
            }
            gv_Soft.Rows[5].Height = 132;
            gv_Soft.Rows[5].Cells[0].Value = 6;
            gv_Soft.Rows[5].Cells[2].Value = "逐鹿直通车助手，帮助卖家快速的对直通车进行设置和优化排名锁定，对直通车关键词转化成本分析等，直通车优化和省钱必备软件！";
            gv_Soft.Rows[5].Cells[3].Value = "http://www.veltevel.com/zhitongche.htm";
            img = null;
            if (File.Exists(path + "直通车助手大.png"))
                img = new Bitmap(path + "直通车助手大.png");
            if (img != null)
            {
                gv_Soft.Rows[5].Cells[1].Value = img;
            }
            gv_Soft.Rows[6].Height = 132;
            gv_Soft.Rows[6].Cells[0].Value = 7;
            gv_Soft.Rows[6].Cells[2].Value = "逐鹿黄金关键词软件，逐鹿全网首家推出，早期的淘宝SEO软件，主要是VIP内部使用，根据逐鹿的算法来筛选最黄金的关键词来优化标题带来流量！";
            gv_Soft.Rows[6].Cells[3].Value = "http://www.veltevel.com/huangjin.htm";
            img = null;
            if (File.Exists(path + "黄金关键词大.png"))
                img = new Bitmap(path + "黄金关键词大.png");
            if (img != null)
            {
                gv_Soft.Rows[6].Cells[1].Value = img;
            }
            gv_Soft.Rows[7].Height = 132;
            gv_Soft.Rows[7].Cells[0].Value = 8;
            gv_Soft.Rows[7].Cells[2].Value = "逐鹿人气排名监控软件，逐鹿全网首家推出，全面挖掘出宝贝所有的关键词人气排名，并进行监控跟踪变动和数据分析，打造爆款必备软件！";
            gv_Soft.Rows[7].Cells[3].Value = "http://www.veltevel.com/renqi.htm";
            img = null;
            if (File.Exists(path + "人气排名监控大.png"))
                img = new Bitmap(path + "人气排名监控大.png");
            if (img != null)
            {
                gv_Soft.Rows[7].Cells[1].Value = img;
            }
            // Fills the browser label once at startup; the click handler refreshes it before each
            // run.
            setLLQ();
        }

        /// <summary>
        /// 设置浏览器
        /// </summary>
        private void setLLQ()
        {
            try
            {
                // The executable name is derived from the path, e.g. C:\apps\browser.exe gives
                // browser.exe after the last backslash and then browser before the first dot.
                string str = DefaultWebBrowserFilePath();
                int index = str.LastIndexOf("\\");
                string str1 = str.Substring(index + 1);
                string name = str1.Split('.')[0];
                label2.Text = name;
            }
            catch
            {
                // Any failure, such as a missing registry key or value, lands here and leaves
                // label2 unchanged.
                label1.Text = "无法获取";
            }
        }
        /// <summary>
        /// 设置Rad控件样式
        /// </summary>
        /// <param name="rgv"></param>
        private void setThemes(RadGridView rgv)
        {
            // Exceptions are swallowed, so a grid that rejects a setting keeps whatever was
            // applied before that setting.
            try
            {
                // Applies the same read-only layout to each grid: no row header, no new-row line,
                // no context menus, no group panel, and columns filling the width.
                rgv.MasterGridViewTemplate.ShowRowHeaderColumn = false;
                rgv.MasterGridViewTemplate.AllowAddNewRow = false;
                rgv.MasterGridViewTemplate.AllowCellContextMenu = false;
                rgv.MasterGridViewTemplate.AllowColumnHeaderContextMenu = false;
                rgv.MasterGridViewTemplate.AllowRowResize = true;
                rgv.ShowGroupPanel = false;
                rgv.ReadOnly = true;
                rgv.MasterGridViewTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            }
            catch
            {
            }
        }

        /// <summary>
        /// 获取浏览器用户使用的浏览器
        /// </summary>
        /// <returns></returns>
        private static string DefaultWebBrowserFilePath()
        {
            // Opens the command that opens http links, read-only, under HKEY_CLASSES_ROOT.
            Microsoft.Win32.RegistryKey regKEY =
            Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"http\shell\open\command", false);
            // Passing an empty name reads the key's default value, which holds the full command
            // line.
            string str = regKEY.GetValue("").ToString();
            // A quoted command such as "C:\apps\browser.exe" -- "%1" becomes C:\apps\browser.exe
            // once the leading quote is trimmed and the text is cut at the next quote.
            if (str.Contains("\""))
            {
                str = str.TrimStart('"');
                str = str.Substring(0, str.IndexOf('"'));
            }
            regKEY.Close();
            return str;
        }


        private void radbtnAcl_Click(object sender, EventArgs e)
        {
            // Re-reads the default browser on each click so the label reflects the current
            // setting.
            setLLQ();
            // Trim means input made only of spaces is treated as empty.
            if (radtxt.Text.Trim() != "")//当输入框输入值不为空时
            {
                // The button stays disabled until run1 sends status 0, which is what re-enables
                // it.
                radbtnAcl.Enabled = false;
                // Bound grids are unbound before Rows.Clear; dgvJQBB must start empty because
                // initdgvallbb appends to it by RowCount.
                dgvAllBB.DataSource = null; dgvJQBB.DataSource = null; dgvYXJQBB.DataSource = null;
                dgvAllBB.Rows.Clear(); dgvJQBB.Rows.Clear(); dgvYXJQBB.Rows.Clear();
                // Old sort expressions are dropped so the new data first appears in the order it
                // was bound.
                dgvAllBB.MasterGridViewTemplate.SortExpressions.Clear();
                dgvJQBB.MasterGridViewTemplate.SortExpressions.Clear();
                dgvYXJQBB.MasterGridViewTemplate.SortExpressions.Clear();
                // The scrape runs off the UI thread to keep the window responsive; as a background
                // thread it does not keep the process alive after the form closes.
                Thread th = new Thread(run1);
                th.IsBackground = true;
                th.Start();
            }
            else
            {
                RadMessageBox.Show("请先输入掌柜的名称，再点击探测分析", "提醒", MessageBoxButtons.OK, RadMessageIcon.Info);
            }
        }
        /// <summary>
        /// Runs the full scrape: find the shop, capture a cookie, read every page of the shop's own
        /// listing, read every page of the search listing, then bind both results. Each exit path
        /// ends with status 0 so the button is enabled again.
        /// </summary>
        public void run1()
        {
            SetLabelState ss = new SetLabelState(setlabelstate);
            // Marshals to the UI thread; a null page argument selects the fixed status texts in
            // setlabelstate.
            Invoke(ss, 1, null);
            // EscapeDataString percent-encodes the name as UTF-8, so non-ASCII seller names
            // survive in the query.
            string url = "http://shopsearch.taobao.com/search?q=" + Uri.EscapeDataString(radtxt.Text.Trim()) + "&commend=all&ssid=s5-e&search_type=shop";
            string html = getHtml(url);
            int a = 0;
            // One first attempt plus at most three retries 20 ms apart; getHtml returns an empty
            // string on any failure, which is what the loop tests.
            while (string.IsNullOrEmpty(html) && a < 3)//获取到正确的信息为止
            {
                Thread.Sleep(20);
                html = getHtml(url);
                a++;
            }
            HtmlAgilityPack.HtmlDocument hap = new HtmlAgilityPack.HtmlDocument();
            hap.LoadHtml(html);
            HtmlAgilityPack.HtmlNode htmlroot = hap.DocumentNode;
            // Each span of this class is one shop result; a null collection means the page listed
            // no shops, or could not be fetched at all.
            HtmlNodeCollection ina = htmlroot.SelectNodes("//span[@class='shop-info-list']");
            if (ina != null)//搜索页面正常，出现了符合条件的店铺
            {
                //判断符合条件的店铺里面是否有输入框里的值的那个店铺
                //先在某一页找，找到，打开这个链接
                bool bz = false;
                string jjhref = "";//记录推荐店铺的URL
                // The first shop whose link text equals the input wins; later results are not
                // examined.
                for (int i = 0; i < ina.Count; i++)
                {
                    try
                    {
                        HtmlAgilityPack.HtmlNode node = ina[i].SelectSingleNode("./a");
                        if (node != null && node.InnerText.Trim() == radtxt.Text.Trim())
                        {
                            bz = true;
                            jjhref = node.Attributes["href"].Value;
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.StackTrace);
                    }
                }
                // jjhref is the matched shop's own address and serves as the base for the listing
                // pages.
                if (bz)//找到符合条件的店铺，执行后续工作
                {
                    Invoke(ss, 5, null);
                    // Navigate must run on the UI thread, so it goes through Invoke; the nick is
                    // inserted twice, once in the query and once in the fragment.
                    Invoke(new Action<string>(webBrowser3.Navigate), "http://list.taobao.com/itemlist/default.htm?q=&admarket=%2Fitemlist%2Fdefault.htm&nick=" + Uri.EscapeDataString(radtxt.Text.Trim()) + "&olu=&pricefrom=&priceto=&ratesumfrom=0&ratesumto=20&isprepay=&user_type=&bsq=&promoted_service4=&promoted_service2=&third_qc=&zk=&location=&some_name=&loc=+&yfxian=&ps32=&promoted_service8=&viewIndex=1&support_cod=&support_xcard=&is_oncharity=&promote=&fromPage=adSearch&spm=a2106.ad1.1000572.d2#!cat=0&sort=coefp&viewIndex=1&as=0&commend=all&atype=b&nick=" + Uri.EscapeDataString(radtxt.Text.Trim()) + "&style=list&same_info=1&tid=0&isnew=2&filter=reserve_price%5B0%2C100000000%5D&json=on&tid=0");
                    // Spins until webBrowser3_DocumentCompleted stores a non-empty cookie;
                    // getHtml1 depends on it, so the search listing below must not be fetched
                    // earlier.
                    while (cookies == "")
                    {
                    }
                    Invoke(ss, 2, null);
                    if (jjhref != "")//用之前保存的店铺链接，来获取这个店铺所有宝贝
                    {
                        // Appending ?search=y requests the shop's full item listing.
                        string h1 = getHtml(jjhref + "?search=y");//模特秀页面
                        int retry = 0;
                        // Retries up to three more times if the page is empty or contains the
                        // congestion text, 20 ms apart.
                        while ((string.IsNullOrEmpty(h1) || h1.IndexOf("你要前往的页面暂时拥堵") > -1) && retry < 3)//如果模特秀页面在线程启动后 获取不到稳定数据的话，暂停20，再次获取
                        {
                            Thread.Sleep(20); h1 = getHtml(jjhref + "?search=y");
                            retry++;
                        }
                        // The same HtmlDocument is reused; LoadHtml replaces the previous page, so
                        // htmlroot must be re-read after it.
                        hap.LoadHtml(h1);
                        htmlroot = hap.DocumentNode;
                        BindingList<BbXx> blist = new BindingList<BbXx>();
                        BbXx bb = null;
                        // Two page layouts are supported: ul.shop-list lists and dd.detail
                        // entries; the ul layout is tried first and the dd layout only when no
                        // such ul exists.
                        HtmlAgilityPack.HtmlNodeCollection up = htmlroot.SelectNodes("//ul[@class='shop-list']");
                        HtmlAgilityPack.HtmlNodeCollection down = htmlroot.SelectNodes("//dd[@class='detail']");
                        if (up != null)//上面三行排列的宝贝列表
                        {
                            ina = null;
                            for (int i = 0; i < up.Count; i++)
                            {
                                // Of several shop-list blocks, the first one whose text lacks 自动推荐
                                // and whose parent mentions 列表模式 is taken as the real item list.
                                if (up[i].InnerText.IndexOf("自动推荐") == -1 && up[i].ParentNode.InnerText.IndexOf("列表模式") > -1)
                                {
                                    ina = up[i].SelectNodes("./li");
                                    break;
                                }
                            }
                            Invoke(ss, 3, null);
                            // The null check skips the loop when no block qualified, leaving blist
                            // empty for this page.
                            for (int i = 0; ina != null && i < ina.Count; i++)
                            {
                                try
                                {
                                    bb = new BbXx();
                                    // bbNum is 1-based and is assigned from the list size before
                                    // Add; an item whose parsing throws is never added, so
                                    // numbering stays contiguous.
                                    bb.bbNum = blist.Count + 1;
                                    HtmlAgilityPack.HtmlNode hno = ina[i].SelectSingleNode("./div/div[@class='desc']/a");
                                    if (hno != null)
                                    {
                                        string href = hno.Attributes["href"].Value;
                                        bb.url = href;
                                        // The item id is the text after ?id=, e.g. a href ending
                                        // ?id=12345& yields 12345 once the trailing & is trimmed.
                                        bb.bbID = ConvertHelper.GetLong(href.Split(new string[] { "?id=" }, StringSplitOptions.None)[1].Trim().TrimEnd('&').Trim());
                                        // Costs one extra request per item, up to four with
                                        // retries, so large shops take proportionally longer.
                                        bb.bbSale = getBBSale(href, bb.bbID.ToString());
                                        bb.bbName = hno.InnerText.Trim();
                                    }
                                    HtmlAgilityPack.HtmlNode hn = ina[i].SelectSingleNode("./div/div[@class='price']/strong");
                                    HtmlAgilityPack.HtmlNode hn2 = ina[i].SelectSingleNode("./div/div[@class='price']/div/strong");
                                    // Price sits either directly under div.price or one div
                                    // deeper; 元 is removed before conversion.
                                    if (hn != null)
                                    {
                                        bb.bbPrice = ConvertHelper.GetDouble(hn.InnerText.Trim().Replace("元", ""));
                                    }
                                    else
                                    {
                                        bb.bbPrice = ConvertHelper.GetDouble(hn2.InnerText.Trim().Replace("元", ""));
                                    }
                                    blist.Add(bb);
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show(ex.StackTrace);
                                }
                            }
                            // Further pages are fetched only when the first page contains the 下一页
                            // text.
                            if (h1.IndexOf("下一页") > -1)//还有下一页
                            {
                                string nextPageUrl = "";
                                int maxPage = 0;
                                // The first anchor reading exactly 下一页 supplies the template
                                // address for all later pages.
                                System.Collections.Generic.IList<HtmlNode> a1 = htmlroot.SelectNodes("//a");
                                for (int i = 0; i < a1.Count; i++)
                                {
                                    if (a1[i].InnerText.Trim() == "下一页")
                                    {
                                        try
                                        {
                                            nextPageUrl = a1[i].Attributes["href"].Value;
                                        }
                                        catch
                                        {
                                        }
                                        break;
                                    }
                                }
                                // The XPath accepts either of the two pagination class names.
                                HtmlNode maxPageNode = htmlroot.SelectSingleNode("//div[@class='pagination pagination-mini' or @class='page-top page-mini']/span");
                                if (maxPageNode != null)//获取到最大页
                                {
                                    // The span reads like 1/12; the part after the slash, 12, is
                                    // the last page number.
                                    maxPage = ConvertHelper.GetInteger(maxPageNode.InnerText.Trim().Split('/')[1]);//最大页为
                                    string[] trurlStr = null;//剩余链接截取成数组
                                    string divWay = "";
                                    // The next-page link is split on whichever page parameter it
                                    // uses; with neither present trurlStr stays null.
                                    if (nextPageUrl.IndexOf("pageNum=") > -1)
                                    {
                                        trurlStr = nextPageUrl.Split(new string[] { "pageNum=" }, StringSplitOptions.None);
                                        divWay = "pageNum=";
                                    }
                                    else if (nextPageUrl.IndexOf("pageNo=") > -1)
                                    {
                                        trurlStr = nextPageUrl.Split(new string[] { "pageNo=" }, StringSplitOptions.None);
                                        divWay = "pageNo=";
                                    }
                                    // Pages 2 to maxPage are fetched in order, and the status line
                                    // shows, for example, page 3 of 12.
                                    for (int i = 2; i <= maxPage; i++)
                                    {
                                        try
                                        {
                                            Invoke(ss, i, maxPage.ToString());
                                            string html2 = "";
                                            // For a link ending pageNum=2&search=y, the remainder
                                            // 2&search=y loses its first character, so page 5
                                            // becomes pageNum=5&search=y; only one character is
                                            // dropped, so this relies on the next-page number
                                            // being a single digit.
                                            if (trurlStr[1].Length != 1)
                                                html2 = trurlStr[0] + divWay + i + trurlStr[1].Substring(1);
                                            else html2 = trurlStr[0] + divWay + i;
                                            string p = getHtml(html2);
                                            int ab = 0;
                                            while (string.IsNullOrEmpty(p) && ab < 3)
                                            {
                                                Thread.Sleep(20);
                                                p = getHtml(html2);
                                                ab++;
                                            }
                                            hap.LoadHtml(p);
                                            htmlroot = hap.DocumentNode;
                                            up = htmlroot.SelectNodes("//ul[@class='shop-list']");
                                            ina = null;
                                            // Each later page goes through the same list selection
                                            // as the first page, because the block order can
                                            // differ from page to page.
                                            for (int j = 0; j < up.Count; j++)
                                            {
                                                if (up[j].InnerText.IndexOf("自动推荐") == -1 && up[j].ParentNode.InnerText.IndexOf("列表模式") > -1)
                                                {
                                                    ina = up[j].SelectNodes("./li");
                                                    break;
                                                }
                                            }
                                            bb = null;
                                            if (ina != null)
                                            {
                                                for (int t = 0; t < ina.Count; t++)
                                                {
                                                    bb = new BbXx();
                                                    bb.bbNum = blist.Count + 1;
                                                    HtmlAgilityPack.HtmlNode hno = ina[t].SelectSingleNode("./div/div[@class='desc']/a");
                                                    if (hno != null)
                                                    {
                                                        string href = hno.Attributes["href"].Value;
                                                        bb.url = href;
                                                        bb.bbID = ConvertHelper.GetLong(href.Split(new string[] { "?id=" }, StringSplitOptions.None)[1].Trim().TrimEnd('&').Trim());
                                                        bb.bbSale = getBBSale(href, bb.bbID.ToString());
                                                        bb.bbName = hno.InnerText.Trim();
                                                    }
                                                    HtmlAgilityPack.HtmlNode hn = ina[t].SelectSingleNode("./div/div[@class='price']/strong");
                                                    HtmlAgilityPack.HtmlNode hn2 = ina[t].SelectSingleNode("./div/div[@class='price']/div/strong");
                                                    if (hn != null)
                                                    {
                                                        bb.bbPrice = ConvertHelper.GetDouble(hn.InnerText.Trim().Replace("元", ""));
                                                    }
                                                    else
                                                    {
                                                        bb.bbPrice = ConvertHelper.GetDouble(hn2.InnerText.Trim().Replace("元", ""));
                                                    }
                                                    blist.Add(bb);
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            MessageBox.Show(ex.StackTrace);
                                        }
                                    }
                                }
                            }
                        }
                        else//第三行都排列的宝贝列表
                        {
                            // Fallback layout: each dd.detail element is one item, with its link
                            // directly under it.
                            if (down != null)
                            {
                                Invoke(ss, 3, null);
                                for (int i = 0; i < down.Count; i++)
                                {
                                    try
                                    {
                                        bb = new BbXx();
                                        bb.bbNum = blist.Count + 1;
                                        HtmlAgilityPack.HtmlNode hno = down[i].SelectSingleNode("./a");
                                        if (hno != null)
                                        {
                                            string href = hno.Attributes["href"].Value;
                                            bb.url = href;
                                            bb.bbID = ConvertHelper.GetLong(href.Split(new string[] { "?id=" }, StringSplitOptions.None)[1].Trim().TrimEnd('&').Trim());
                                            bb.bbSale = getBBSale(href, bb.bbID.ToString());
                                            bb.bbName = hno.InnerText.Trim();
                                        }
                                        // Price comes from span.c-price; when it is missing the
                                        // item keeps the default price of a new BbXx.
                                        HtmlAgilityPack.HtmlNode hn = down[i].SelectSingleNode("./div[@class='attribute']/div/span[@class='c-price']");
                                        if (hn != null)
                                        {
                                            bb.bbPrice = ConvertHelper.GetDouble(hn.InnerText.Replace("元", "").Trim());
                                        }
                                        blist.Add(bb);
                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBox.Show(ex.StackTrace);
                                    }
                                }
                                if (h1.IndexOf("下一页") > -1)//还有下一页
                                {
                                    string nextPageUrl = "";
                                    int maxPage = 0;
                                    System.Collections.Generic.IList<HtmlNode> a1 = htmlroot.SelectNodes("//a");
                                    for (int i = 0; i < a1.Count; i++)
                                    {
                                        if (a1[i].InnerText.Trim() == "下一页")
                                        {
                                            try
                                            {
                                                nextPageUrl = a1[i].Attributes["href"].Value;
                                            }
                                            catch
                                            {
                                            }
                                            break;
                                        }
                                    }
                                    HtmlNode maxPageNode = htmlroot.SelectSingleNode("//div[@class='pagination pagination-mini' or @class='page-top page-mini']/span");
                                    if (maxPageNode != null)//获取到最大页
                                    {
                                        maxPage = ConvertHelper.GetInteger(maxPageNode.InnerText.Trim().Split('/')[1]);//最大页为
                                        string[] trurlStr = null;//剩余链接截取成数组
                                        string divWay = "";
                                        if (nextPageUrl.IndexOf("pageNum=") > -1)
                                        {
                                            trurlStr = nextPageUrl.Split(new string[] { "pageNum=" }, StringSplitOptions.None);
                                            divWay = "pageNum=";
                                        }
                                        else if (nextPageUrl.IndexOf("pageNo=") > -1)
                                        {
                                            trurlStr = nextPageUrl.Split(new string[] { "pageNo=" }, StringSplitOptions.None);
                                            divWay = "pageNo=";
                                        }
                                        for (int i = 2; i <= maxPage; i++)
                                        {
                                            try
                                            {
                                                Invoke(ss, i, maxPage.ToString());
                                                string html2 = "";
                                                if (trurlStr[1].Length != 1)
                                                    html2 = trurlStr[0] + divWay + i + trurlStr[1].Substring(1);
                                                else html2 = trurlStr[0] + divWay + i;
                                                string p = getHtml(html2);
                                                int ab = 0;
                                                while (string.IsNullOrEmpty(p) && ab < 3)
                                                {
                                                    Thread.Sleep(20);
                                                    p = getHtml(html2);
                                                    ab++;
                                                }
                                                hap.LoadHtml(p);
                                                htmlroot = hap.DocumentNode;
                                                down = htmlroot.SelectNodes("//dd[@class='detail']");
                                                bb = null;
                                                if (down != null)
                                                {
                                                    for (int t = 0; t < down.Count; t++)
                                                    {
                                                        bb = new BbXx();
                                                        bb.bbNum = blist.Count + 1;
                                                        HtmlAgilityPack.HtmlNode hno = down[t].SelectSingleNode("./a");
                                                        if (hno != null)
                                                        {
                                                            string href = hno.Attributes["href"].Value;
                                                            bb.url = href;
                                                            bb.bbID = ConvertHelper.GetLong(href.Split(new string[] { "?id=" }, StringSplitOptions.None)[1].Trim().TrimEnd('&').Trim());
                                                            bb.bbSale = getBBSale(href, bb.bbID.ToString());
                                                            bb.bbName = hno.InnerText.Trim();
                                                        }
                                                        HtmlAgilityPack.HtmlNode hn = down[t].SelectSingleNode("./div[@class='attribute']/div/span[@class='c-price']");
                                                        if (hn != null)
                                                        {
                                                            bb.bbPrice = ConvertHelper.GetDouble(hn.InnerText.Replace("元", "").Trim());
                                                        }
                                                        blist.Add(bb);
                                                    }
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                MessageBox.Show(ex.StackTrace);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Neither layout was found, so the run ends with status 0 and an
                                // explanation box.
                                Invoke(ss, 0, null);
                                SetBtnDele ss6 = new SetBtnDele(setbtndele);
                                Invoke(ss6, "抱歉！\r\n" + "您输入的店铺的装修模板我们无法识别 或者 您的店铺宝贝为零," + "\r\n" + "若为前者，请联系企业QQ100000000，我们将继续完善");
                            }
                        }
                        // Second phase: the search listing, fetched with the captured cookie, is
                        // compared with the shop items.
                        try
                        {
                            Invoke(ss, 4, null);
                            string url2 = "";
                            string nick = "";
                            string s = "0";
                            List<BbXx> li = new List<BbXx>();
                            nick = Uri.EscapeDataString(radtxt.Text.Trim());
                            // y is sent as the _ksTS value and grows with each later page.
                            long y = 1357715363769;
                            if (nick != "")
                            {
                                url2 = "http://list.taobao.com/itemlist/default.htm?cat=0&sort=coefp&viewIndex=1&as=0&commend=all&atype=b&style=list&nick=" + nick + "&same_info=1&tid=0&isnew=2&filter=reserve_price%5B0%2C100000000%5D&tid=0&_input_charset=utf-8&json=on&_ksTS=" + y + "_212&callback=jsonp213";
                                // getHtml1 attaches the cookie; the response is JSONP text and is
                                // read by splitting strings, not by a JSON parser.
                                string hh = getHtml1(url2);
                                int aa = 0;
                                while (string.IsNullOrEmpty(hh) && aa < 3)
                                {
                                    Thread.Sleep(20);
                                    hh = getHtml1(url2);
                                    aa++;
                                }
                                int cs = 0;
                                // Takes the quoted value after "totalNumber":", e.g.
                                // "totalNumber":"250" gives 250.
                                string qu1 = hh.Split(new string[] { "\"totalNumber\":\"" }, StringSplitOptions.None)[1].Split(new string[] { "\"" }, StringSplitOptions.None)[0];
                                // 96 items per page: 250 gives 2 full pages with a remainder of
                                // 34, so cs becomes 3; 96 gives exactly 1; fewer than 96,
                                // including 0, gives 1.
                                cs = ConvertHelper.GetInteger(qu1) / 96;
                                int cs1 = ConvertHelper.GetInteger(qu1) % 96;
                                if (cs != 0)
                                {
                                    if (cs1 > 0)
                                        cs++;
                                }
                                else
                                    cs++;
                                // After the adjustment above cs is at least 1, so the first page
                                // is always parsed here.
                                if (cs != 0)
                                {
                                    Invoke(ss, 1, cs.ToString());
                                    // Each segment after the first starts with one item's title,
                                    // so segment count minus one is the item count.
                                    string[] st = hh.Split(new string[] { "fullTitle\":\"" }, StringSplitOptions.None);
                                    for (int j = 1; j < st.Length; j++)
                                    {
                                        BbXx b1 = new BbXx();
                                        int ii = st[j].IndexOf("\"");
                                        // In a segment such as
                                        // abc","itemId":"123","currentPrice":"9.90", the title is
                                        // abc, the id 123 and the price 9.90.
                                        b1.bbName = st[j].Substring(0, ii);
                                        b1.bbID = ConvertHelper.GetLong(st[j].Split(new string[] { "itemId\":\"" }, StringSplitOptions.None)[1].Split(new string[] { "\"" }, StringSplitOptions.None)[0].Trim());
                                        b1.bbPrice = ConvertHelper.GetDouble(st[j].Split(new string[] { "currentPrice\":\"" }, StringSplitOptions.None)[1].Split(new string[] { "\"" }, StringSplitOptions.None)[0].Trim());
                                        // Linear search for the same id among shop items; a hit
                                        // marks the shop item with tagJ 1 and copies its sales and
                                        // link into the listing item.
                                        for (int i = 0; i < blist.Count; i++)
                                        {
                                            if (blist[i].bbID == b1.bbID)
                                            {
                                                blist[i].tagJ = 1;
                                                b1.bbSale = blist[i].bbSale;
                                                b1.url = blist[i].url;
                                                break;
                                            }
                                        }
                                        // bbNum records the position in the listing as returned,
                                        // before any re-sorting; initsdgv compares it with the
                                        // sorted position.
                                        b1.bbNum = li.Count + 1;
                                        li.Add(b1);
                                    }
                                }
                                if (cs != 1 && cs != 0)
                                {
                                    // Pages 1 to cs-1 use offsets of 96 each, e.g. s=96 and s=192
                                    // when cs is 3.
                                    for (int i = 1; i < cs; i++)
                                    {
                                        try
                                        {
                                            Invoke(ss, i + 1, cs.ToString());
                                            s = (i * 96).ToString();
                                            // The increment is cumulative: page 1 adds 120 and
                                            // page 2 adds a further 240.
                                            y += i * 120;
                                            string url1 = "http://list.taobao.com/itemlist/default.htm?cat=0&sort=coefp&viewIndex=1&as=0&commend=all&atype=b&s=" + s + "&nick=" + nick + "&style=list&same_info=1&tid=0&isnew=2&filter=reserve_price%5B0%2C100000000%5D&tid=0&_input_charset=utf-8&json=on&_ksTS=" + y + "_212&callback=jsonp213";
                                            string hh1 = getHtml1(url1);
                                            int ab = 0;
                                            while (string.IsNullOrEmpty(hh1) && ab < 3)
                                            {
                                                Thread.Sleep(20);
                                                hh1 = getHtml1(url1);
                                                ab++;
                                            }
                                            string[] st = hh1.Split(new string[] { "fullTitle\":\"" }, StringSplitOptions.None);
                                            for (int j = 1; j < st.Length; j++)
                                            {
                                                BbXx b1 = new BbXx();
                                                int ii = st[j].IndexOf("\"");
                                                b1.bbName = st[j].Substring(0, ii);
                                                b1.bbID = ConvertHelper.GetLong(st[j].Split(new string[] { "itemId\":\"" }, StringSplitOptions.None)[1].Split(new string[] { "\"" }, StringSplitOptions.None)[0].Trim());
                                                b1.bbPrice = ConvertHelper.GetDouble(st[j].Split(new string[] { "currentPrice\":\"" }, StringSplitOptions.None)[1].Split(new string[] { "\"" }, StringSplitOptions.None)[0].Trim());
                                                for (int ii1 = 0; ii1 < blist.Count; ii1++)
                                                {
                                                    if (blist[ii1].bbID == b1.bbID)
                                                    {
                                                        blist[ii1].tagJ = 1;
                                                        b1.bbSale = blist[ii1].bbSale;
                                                        b1.url = blist[ii1].url;
                                                        break;
                                                    }
                                                }
                                                b1.bbNum = li.Count + 1;
                                                li.Add(b1);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            MessageBox.Show(ex.StackTrace);
                                        }
                                    }
                                }
                            }
                            // The shop grid is bound first; initdgvallbb also relies on the tagJ
                            // marks set during the listing pass.
                            InitDgvAllBB idd1 = new InitDgvAllBB(initdgvallbb);
                            Invoke(idd1, blist);
                            // The order comes from TaobaoSEO.ComparerClass1; the original listing
                            // positions stay in bbNum for comparison.
                            li.Sort(new TaobaoSEO.ComparerClass1());
                            myInitsdgvDele dele = new myInitsdgvDele(initsdgv);
                            Invoke(dele, li);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.StackTrace);
                        }
                        // Returns the status to ready and re-enables the button after both phases,
                        // whether or not they raised an error.
                        Invoke(ss, 0, null);
                    }
                    else
                    {
                        // Reached when a shop matched but its link text gave an empty address.
                        Invoke(ss, 0, null);
                        SetBtnDele ss6 = new SetBtnDele(setbtndele);
                        Invoke(ss6, "抱歉！您输入的店铺的装修模板我们无法获取这个店铺的所有宝贝,请提交您输入的店铺名称，我们将继续完善");
                    }
                }
                else
                {
                    Invoke(ss, 0, null);
                    SetBtnDele ss6 = new SetBtnDele(setbtndele);
                    Invoke(ss6, "抱歉！没有找到您输入的掌柜名称对应的店铺，请确认后重新探测分析");
                }
            }
            else
            {
                // Reached when the search page had no shop results at all, including when every
                // fetch came back empty.
                Invoke(ss, 0, null);
                SetBtnDele ss6 = new SetBtnDele(setbtndele);
                Invoke(ss6, "抱歉！没有找到您输入的掌柜名称对应的店铺，请确认后重新探测分析");
            }
            // Cleared so that the next run waits for a fresh cookie from webBrowser3 again.
            cookies = "";
        }
        /// <summary>
        /// Fetches the item's detail JSONP by id and reads the sales count from it; the first
        /// argument is not used in building the request.
        /// </summary>
        private int getBBSale(string strID, string BBID)
        {
            string strSale = "";
            try
            {
                string url1 = "http://detailskip.taobao.com/json/ifq.htm?id=" + BBID + "&sid=67099832&callback=TShop.mods.SKU.GetItemInfo.fire&shid=&at=b&arc=&ct=1&q=1&ex=0&exs=0";
                strSale = getHtml(url1);
                int a = 0;
                // Up to three immediate retries, without any pause, while the response is empty.
                while (string.IsNullOrEmpty(strSale) && a < 3)
                {
                    strSale = getHtml(url1);
                    a++;
                }
                // Takes the text after the second {, up to the first comma, then after the first
                // colon: f({"x":{"q":17,... gives 17.
                return ConvertHelper.GetInteger(strSale.Split('{')[2].Split(',')[0].Split(':')[1].Trim());
            }
            catch
            {
                // On any parsing or network failure the raw response is shown and the item gets a
                // sales count of 0.
                MessageBox.Show("销量错误了\r\n" + strSale);
                return 0;
            }
        }

        /// <summary>
        /// Target of SetBtnDele, so that run1 can show a message box on the UI thread.
        /// </summary>
        private void setbtndele(string strMeg)
        {
            RadMessageBox.Show(strMeg, "提醒", MessageBoxButtons.OK, RadMessageIcon.Info);
        }
        /// <summary>
        /// With a null page, tag selects a fixed text and tag 0 also re-enables the button; with a
        /// page, the text reads "page tag of page", so (3, "12") means page 3 of 12.
        /// </summary>
        private void setlabelstate(int tag, string page)
        {
            if (page == null)
            {
                if (tag == 0)
                {
                    radbtnAcl.Enabled = true;
                    radtxt.Focus();
                    lblstate.Text = "就绪";
                }
                if (tag == 1)
                {
                    lblstate.Text = "正在查找对应店铺...";
                }
                if (tag == 2)
                {
                    lblstate.Text = "正在获取店铺所有宝贝...";
                }
                if (tag == 3)
                {
                    lblstate.Text = "正在获取店铺宝贝，第 1 页...";
                }
                if (tag == 4)
                {
                    lblstate.Text = "正在获取搜索页面所有宝贝...";
                }
                if (tag == 5)
                {
                    lblstate.Text = "正在获取网页cookie...";
                }
            }
            else
                lblstate.Text = "正在获取店铺宝贝，第 " + tag + " 页,共 " + page + " 页...";
        }
        /// <summary>
        /// Builds the comparison grid from the sorted listing. For each row i, cz is the new
        /// position i+1 minus the original position: an item that moved from 3 to 1 gets -2, one
        /// that moved from 1 to 4 gets 3.
        /// </summary>
        private void initsdgv(List<BbXx> list)
        {
            try
            {
                BindingList<BbXx> blist = new BindingList<BbXx>();
                for (int i = 0; i < list.Count; i++)
                {
                    try
                    {
                        BbXx b1 = new BbXx();
                        int cz = (i + 1) - list[i].bbNum;
                        b1.bbName = list[i].bbName;
                        b1.bbNum = i + 1;
                        b1.tag = i + 1;
                        // The original listing position is stored in the bbID field of the display
                        // row, so in this grid that field shows the former rank, not the item id.
                        b1.bbID = list[i].bbNum;
                        b1.bbSale = list[i].bbSale;
                        b1.bbPrice = list[i].bbPrice;
                        b1.url = list[i].url;
                        b1.CZ = cz;
                        // Only the first ten rows get a verdict: cz of 0 or more means normal, a
                        // negative cz means the item was placed lower in the listing than the sort
                        // says.
                        if (i < 10)
                        {
                            if (cz >= 0)
                                b1.result = "重要宝贝权重正常";
                            else
                                b1.result = "重要宝贝被隐形降权";
                        }
                        blist.Add(b1);
                    }
                    catch
                    {
                    }
                }
                dgvYXJQBB.DataSource = blist;
            }
            catch
            {
            }
            // The red-row rule is added only while the column has none, so repeated runs do not
            // stack duplicate rules.
            if (dgvYXJQBB.Columns["column8"].ConditionalFormattingObjectList.Count == 0)
            {
                // Applies to the whole row when column8 equals the demoted verdict text.
                ConditionalFormattingObject obj = new ConditionalFormattingObject("Red, applied to the whole row", ConditionTypes.Equal, "重要宝贝被隐形降权", "", true);
                obj.RowForeColor = Color.Red;
                obj.CellForeColor = Color.Red;
                dgvYXJQBB.Columns["column8"].ConditionalFormattingObjectList.Add(obj);
            }
        }
        /// <summary>
        /// Binds every shop item, then appends to dgvJQBB each item the search listing did not
        /// match (tagJ still 0) whose name lacks 补拍, numbering them 1, 2, 3 in order.
        /// </summary>
        private void initdgvallbb(BindingList<BbXx> bind)
        {
            dgvAllBB.DataSource = bind;
            for (int i = 0; i < bind.Count; i++)
            {
                if (bind[i].tagJ == 0 && bind[i].bbName.IndexOf("补拍") == -1)
                {
                    int n = dgvJQBB.RowCount;
                    // Raising RowCount by one creates the new row at index n, which the following
                    // lines fill.
                    dgvJQBB.RowCount += 1;
                    dgvJQBB.Rows[n].Cells[0].Value = n + 1;
                    dgvJQBB.Rows[n].Cells[1].Value = bind[i].bbName;
                    dgvJQBB.Rows[n].Cells[2].Value = bind[i].bbSale;
                    dgvJQBB.Rows[n].Cells[3].Value = bind[i].bbPrice;
                    dgvJQBB.Rows[n].Cells[4].Value = bind[i].url;
                }
            }
        }
        /// <summary>
        /// Plain GET without cookies; any failure returns an empty string, which the callers treat
        /// as the signal to retry.
        /// </summary>
        public string getHtml(string url)
        {
            string _tmp = "";
            // Raises the process-wide connection limit on every call so that many requests to the
            // same host are not held back.
            ServicePointManager.DefaultConnectionLimit = 512;
            if (!string.IsNullOrEmpty(url))
            {
                try
                {
                    #region http请求
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                    request.KeepAlive = false;
                    // Two-second timeout; a slow page counts as a failure and returns empty.
                    request.Timeout = 2000;
                    request.UserAgent = "Mozilla/5.0 (Windows NT 5.1) AppleWebKit/537.1 (KHTML, like Gecko) Chrome/21.0.1180.89 Safari/537.1";
                    request.Method = "GET";
                    request.Headers.Set("Pragma", "no-cache");
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    Stream myResponseStream = response.GetResponseStream();
                    // Decodes with the system's default ANSI code page rather than with any
                    // charset sent by the server.
                    StreamReader myStreamReader = new StreamReader(myResponseStream, Encoding.Default);
                    _tmp = myStreamReader.ReadToEnd();
                    #endregion
                    //关闭流
                    myStreamReader.Close();
                    myResponseStream.Close();
                    response.Close();
                }
                catch
                {
                }
            }
            return _tmp;
        }
        /// <summary>
        /// Same as getHtml but sends the captured cookie and uses keep-alive; it must run after
        /// cookies has been filled.
        /// </summary>
        public string getHtml1(string url)
        {
            string _tmp = "";
            ServicePointManager.DefaultConnectionLimit = 512;
            if (!string.IsNullOrEmpty(url))
            {
                try
                {
                    #region http请求
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                    request.KeepAlive = false;
                    request.Timeout = 2000;
                    request.UserAgent = "Mozilla/5.0 (Windows NT 5.1) AppleWebKit/537.1 (KHTML, like Gecko) Chrome/21.0.1180.89 Safari/537.1";
                    request.Method = "GET";
                    // Adds the raw header line; with cookies empty the header carries no cookie
                    // value.
                    request.Headers.Add("cookie:" + cookies);
                    // Overrides the earlier KeepAlive setting, so this request keeps its
                    // connection open.
                    request.KeepAlive = true;
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    Stream myResponseStream = response.GetResponseStream();
                    StreamReader myStreamReader = new StreamReader(myResponseStream, Encoding.Default);
                    _tmp = myStreamReader.ReadToEnd();
                    #endregion
                    //关闭流
                    myStreamReader.Close();
                    myResponseStream.Close();
                    response.Close();
                }
                catch
                {
                }
            }
            return _tmp;
        }

        /// <summary>
        /// Each change first drops the current sort; index 0 therefore leaves the grid in bound
        /// order.
        /// </summary>
        private void radComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            dgvYXJQBB.MasterGridViewTemplate.SortExpressions.Clear();
            if (radComboBox1.SelectedIndex == 2)
            {
                // BeginUpdate and EndUpdate wrap the change so the grid redraws once after the new
                // sort order is set.
                dgvYXJQBB.GridElement.BeginUpdate();
                dgvYXJQBB.Columns["column7"].SortOrder = RadSortOrder.Ascending;
                dgvYXJQBB.GridElement.EndUpdate();
            }
            if (radComboBox1.SelectedIndex == 1)
            {
                dgvYXJQBB.GridElement.BeginUpdate();
                dgvYXJQBB.Columns["column7"].SortOrder = RadSortOrder.Descending;
                dgvYXJQBB.GridElement.EndUpdate();
            }
        }
        /// <summary>
        /// The link target is read from the label's Tag and handed to the shell to open.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel llNN = (LinkLabel)sender;
            System.Diagnostics.Process.Start(llNN.Tag.ToString());
        }
        /// <summary>
        /// Row index -1 is the header row, so header clicks are ignored.
        /// </summary>
        private void dgvAllBB_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            if (e.RowIndex != -1)
            {
                openWebPage(dgvAllBB.Rows[e.RowIndex].Cells[4].Value.ToString());
            }
        }

        private void dgvJQBB_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            if (e.RowIndex != -1)
            {
                openWebPage(dgvJQBB.Rows[e.RowIndex].Cells[4].Value.ToString());
            }
        }

        private void dgvYXJQBB_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            if (e.RowIndex != -1)
            {
                // This grid keeps the item link in cell 8, unlike the other two grids, which use
                // cell 4.
                openWebPage(dgvYXJQBB.Rows[e.RowIndex].Cells[8].Value.ToString());
            }
        }

        /// <summary>
        /// Only absolute http or https addresses are opened; anything else, including an empty
        /// link, is ignored without a message.
        /// </summary>
        private static void openWebPage(string url)
        {
            Uri uri;
            if (Uri.TryCreate(url, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                System.Diagnostics.Process.Start(uri.AbsoluteUri);
            }
        }

        /// <summary>
        /// Opens the link text from cell 3 of the fixed rows, passing it to the shell unchanged.
        /// </summary>
        private void gv_Soft_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            if (e.RowIndex != -1)
            {
                System.Diagnostics.Process.Start(gv_Soft.Rows[e.RowIndex].Cells[3].Value.ToString());
            }
        }

        /// <summary>
        /// Sets a 10-point 宋体 font on every cell each time the cell is formatted.
        /// </summary>
        private void dgvHj_CellFormatting(object sender, CellFormattingEventArgs e)
        {
            e.CellElement.Font = new System.Drawing.Font("宋体", 10.0F);
        }

        /// <summary>
        /// Captures the cookie only on the first completed load of a run; the following navigation
        /// to about:blank fires this handler again, but by then cookies is non-empty and nothing
        /// changes.
        /// </summary>
        private void webBrowser3_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (cookies == "")
            {
                System.Windows.Forms.HtmlDocument hd = webBrowser3.Document;
                cookies = hd.Cookie;
                webBrowser3.Navigate("about:blank");
            }
        }

        /// <summary>
        /// These delegates match the UI methods run1 calls through Invoke, so those updates run on
        /// the UI thread.
        /// </summary>
        private delegate void InitDgvAllBB(BindingList<BbXx> bind);
        private delegate void SetBtnDele(string strMeg);
        private delegate void SetLabelState(int tag, string page);
        private delegate void myInitsdgvDele(List<BbXx> list);
    }
}
