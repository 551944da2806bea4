// Stand-in for DevExpress.XtraTab (DevExpress WinForms): a tab control whose pages can be hidden
// (PageVisible) and shown again in their place.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
        private bool _pageVisible = true;
        internal XtraTabControl Owner;

        public bool PageVisible
        {
            get { return _pageVisible; }
            set
            {
                _pageVisible = value;
                Owner?.ShowPages();
            }
        }
    }

    public class XtraTabPageCollection : List<XtraTabPage>
    {
        private readonly XtraTabControl _owner;

        internal XtraTabPageCollection(XtraTabControl owner) { _owner = owner; }

        /// <summary>
        /// Only AddRange sets a page's owner and shows it. A page passed to the inherited Add or
        /// Insert stays off the tab strip, unlike in DevExpress, where any added page appears.
        /// </summary>
        public new void AddRange(IEnumerable<XtraTabPage> pages)
        {
            foreach (XtraTabPage page in pages)
            {
                page.Owner = _owner;
                Add(page);
            }
            _owner.ShowPages();
        }
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public XtraTabControl() { TabPages = new XtraTabPageCollection(this); }

        /// <summary>All pages, shown or hidden.</summary>
        public new XtraTabPageCollection TabPages { get; }

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { SelectedTab = value; }
        }

        public int SelectedTabPageIndex
        {
            get { return SelectedTabPage == null ? -1 : TabPages.IndexOf(SelectedTabPage); }
            set { SelectedTabPage = TabPages[value]; }
        }

        internal void ShowPages()
        {
            TabPage selected = SelectedTab;
            base.TabPages.Clear();
            foreach (XtraTabPage page in TabPages.Where(p => p.PageVisible))
                base.TabPages.Add(page);
            if (selected != null && base.TabPages.Contains(selected))
                SelectedTab = selected;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
