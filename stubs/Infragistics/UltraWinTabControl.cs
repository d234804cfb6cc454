// Stands in for Infragistics.Win.UltraWinTabControl (a commercial control suite no registry serves):
// a tab control on WinForms' TabControl whose tabs show the UltraTabPageControl pages the designer fills.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
    public enum UltraTabControlStyle { Default, ExcelWithoutHotTrack }

    public class UltraTabPageControl : TabPage
    {
    }

    /// <summary>
    /// The page of controls shared by every tab; no control is placed on it here, so it is not shown.
    /// </summary>
    public class UltraTabSharedControlsPage : Panel
    {
    }

    public class UltraTab
    {
        private UltraTabPageControl _tabPage;
        private string _text;

        public UltraTabPageControl TabPage
        {
            get => _tabPage;
            set
            {
                _tabPage = value;
                if (_text != null)
                    _tabPage.Text = _text;
            }
        }

        public string Text
        {
            get => _text;
            set
            {
                _text = value;
                if (_tabPage != null)
                    _tabPage.Text = value;
            }
        }
    }

    public class UltraTabsCollection
    {
        private readonly UltraTabControl _owner;
        private readonly List<UltraTab> _tabs = new List<UltraTab>();

        internal UltraTabsCollection(UltraTabControl pOwner)
        {
            _owner = pOwner;
        }

        public UltraTab this[int pIndex] => _tabs[pIndex];

        internal UltraTab Find(TabPage pPage) => _tabs.Find(t => t.TabPage == pPage);

        public void AddRange(UltraTab[] pTabs)
        {
            // The tab pages are shown in the order of the tabs.
            foreach (UltraTab oTab in pTabs)
            {
                _tabs.Add(oTab);
                _owner.TabPages.Remove(oTab.TabPage);
                _owner.TabPages.Add(oTab.TabPage);
            }
        }
    }

    public class UltraTabControl : TabControl, ISupportInitialize
    {
        public UltraTabControl()
        {
            Tabs = new UltraTabsCollection(this);
        }

        public UltraTabsCollection Tabs { get; }
        public UltraTabSharedControlsPage SharedControlsPage { get; set; }
        public UltraTabControlStyle Style { get; set; }

        public new UltraTab SelectedTab
        {
            get => Tabs.Find(base.SelectedTab);
            set => base.SelectedTab = value?.TabPage;
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        protected override Control.ControlCollection CreateControlsInstance() => new TabControls(this);

        /// <summary>
        /// Takes the tab pages as TabControl does and keeps the shared controls page off the tab strip.
        /// </summary>
        private class TabControls : ControlCollection
        {
            public TabControls(TabControl pOwner) : base(pOwner)
            {
            }

            public override void Add(Control pValue)
            {
                if (pValue is TabPage)
                    base.Add(pValue);
            }
        }
    }
}
