using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using CoreGraphics;
using Foundation;
using ProgLib.Controllers.View;
using ProgLib.Enumerations;
using ProgLib.Extensions;
using ProgLib.Model;
using UIKit;

namespace ProgLib.Controllers.Screen
{
    [Register("MultiTabScreenController")]
    public partial class MultiTabScreenController : BaseScreenController
    {
        #region | Constructors |
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MultiTabScreenController() : base("MultiTabScreenController", null)
        {
            TabPages = new List<TabPage>();
        }
        #endregion

        #region | Properties, Variables |
        private MultiTabDataSource multiTabDataSource;
        private MultiTabDelegate multiTabDelegate;
        private List<TabPage> _TabPages;

        public List<TabPage> TabPages
        {
            get => _TabPages;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _TabPages = value;
        }

        private TabPage _ActiveTab;

        public TabPage ActiveTab
        {
            get => _ActiveTab;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _ActiveTab = value;
        }
        #endregion

        #region | Designer |
        [Foundation.Outlet]
        [System.CodeDom.Compiler.GeneratedCode("iOS Designer", "1.0")]
        UIKit.UIButton buttonAddTab { set; [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [Foundation.Outlet]
        [System.CodeDom.Compiler.GeneratedCode("iOS Designer", "1.0")]
        UIKit.UIView contentView { set; [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [Foundation.Outlet]
        [System.CodeDom.Compiler.GeneratedCode("iOS Designer", "1.0")]
        UIKit.UICollectionView tabView { set; [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [Foundation.Outlet]
        [System.CodeDom.Compiler.GeneratedCode("iOS Designer", "1.0")]
        UIKit.NSLayoutConstraint tabViewTopConstraint { set; [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReleaseDesignerOutlets()
        {
            if (contentView != null)
            {
                contentView.Dispose();
                contentView = null;
            }

            if (tabView != null)
            {
                tabView.Dispose();
                tabView = null;
            }

            if (buttonAddTab != null)
            {
                buttonAddTab.Dispose();
                buttonAddTab = null;
            }

            if (tabViewTopConstraint != null)
            {
                tabViewTopConstraint.Dispose();
                tabViewTopConstraint = null;
            }
        }
        #endregion

        #region | Overrides |
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewDidLayoutSubviews()
        {
            base.ViewDidLayoutSubviews();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void AfterViewDidLoad() => SetupTab();
        #endregion

        #region | Private methods |
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetupTab()
        {
            multiTabDataSource = new MultiTabDataSource(this){ DisplayAddButton = DisplayAddButton, StickFirstTab = StickFirstTab };
            multiTabDelegate = new MultiTabDelegate(this);
            tabView.RegisterNibForCell(TabPageCollectionViewCell.Nib, TabPageCollectionViewCell.Key);
            buttonAddTab.TouchUpInside += (sender, e) => AddTab();
            tabView.DataSource = multiTabDataSource;
            tabView.Delegate = multiTabDelegate;
            if (TabPages != null)
                foreach (var tabPage in TabPages)
                    tabPage.TabButton.HighlightColor = Theme.VeryDarkGray;

            if (ActiveTab != null)
                tabView.ReloadData();
        }
        #endregion

        #region | Public properties |
        /// <summary>The look of the active tab's title.</summary>
        public UIColor LabelTitleActiveColor => Theme.FontColor;

        public UIFont LabelTitleActiveFont => UIFont.SystemFontOfSize(UIFont.LabelFontSize);

        public UIColor TitleBackgroundActiveColor => Theme.VeryLightGray;

        public virtual Type ContentType { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        private bool _DisplayAddButton;
        public bool DisplayAddButton
        {
            get => _DisplayAddButton;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _DisplayAddButton = value;
                buttonAddTab.Hidden = !value;
                if (tabViewTopConstraint != null)
                    tabViewTopConstraint.Constant = value ? StickFirstTab ? TabView.AddButtonWidth + TabView.OffSetSpace
                            : TabView.AddButtonWidth : StickFirstTab ? TabView.StickTabWidth : 0;
            }
        }

        private bool _StickFirstTab;
        public bool StickFirstTab
        {
            get => _StickFirstTab;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _StickFirstTab = value;
                if (tabViewTopConstraint != null)
                    tabViewTopConstraint.Constant = DisplayAddButton ? value ? TabView.AddButtonWidth + TabView.OffSetSpace
                            : TabView.AddButtonWidth : value ? TabView.StickTabWidth : 0;
            }
        }
        #endregion

        #region | Public methods |
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddTab(string title = null)
        {
            var tabPages = TabPages.Where(i => i.TabPageType == ContentType.Name).ToList();
            if (multiTabDataSource.MaximumTabPageCount.HasValue && multiTabDataSource.MaximumTabPageCount > 0 && tabPages.Count >= multiTabDataSource.MaximumTabPageCount) return;
            var tabPage = new TabPage
            {
                TabButton = new TabButton(),
                TabPageType = ContentType.Name,
                ScreenControllerType = ContentType
            };
            tabPage.TabButton.Title = title ?? $"{Strings.New} {ContentType.Name}";
            tabPage.TabButton.Click += (sender, e) => SelectTab(tabPage);
            tabPage.TabButton.Delete += (sender, e) => RemoveTab(tabPage);
            tabPage.TabButton.Rename += (sender, e) =>
            {
                tabPage.Title = tabPage.TabButton.TextField.Text;
                var activeTab = ActiveTab;
                ActiveTab = activeTab;
                RefreshTab();
                multiTabDataSource.Selected(tabView, activeTab);
                if (activeTab != null)
                {
                    contentView.AddSubview(activeTab.ScreenController.View);
                    activeTab.ScreenController.View.FillParent();
                }
                multiTabDataSource.Selected(tabView, ActiveTab);
                RefreshTitle();
            };
            TabPages.Add(tabPage);
            SelectTab(tabPage);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SelectTab(TabPage tabPage)
        {
            ActiveTab = tabPage;
            RefreshTab();
            multiTabDataSource.Selected(tabView, ActiveTab);
            RefreshTitle();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshTab()
        {
            RemoveCurrentPage();
            for (int i = 0; i < TabPages.Count; i++)
                TabPages[i].Index = i;
            tabView.ReloadData();

            tabView.SelectItem(NSIndexPath.Create(0, ActiveTab?.Index ?? -1), false, UICollectionViewScrollPosition.None);
            tabView.ScrollToItem(NSIndexPath.Create(0, 0), UICollectionViewScrollPosition.Bottom, true);
            if (ActiveTab == null) return;
            if (ActiveTab.ScreenController == null)
            {
                ActiveTab.ScreenController = (TabScreenController)Activator.CreateInstance(ActiveTab.ScreenControllerType);
                ActiveTab.ScreenController.MultiTabScreenController = this;
                AddChildViewController(ActiveTab.ScreenController);
            }
            contentView.AddSubview(ActiveTab.ScreenController.View);
            ActiveTab.ScreenController.View.FillParent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveTab(TabPage tabPage)
        {
            TabPages.Remove(tabPage);
            SelectTab(TabPages.LastOrDefault(i => i.TabPageType == ContentType.Name));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HighlightCurrentTab()
        {
            if (TabPages == null) return;
            foreach (var tabPage in TabPages)
            {
                tabPage.TabButton.SelectedTabBorderColor = tabPage.Index == ActiveTab?.Index ? Theme.VeryLightGray : Theme.LightGray;
                tabPage.TabButton.BackgroundColor = tabPage.Index == ActiveTab?.Index ? Theme.VeryDarkGray : Theme.ContentBackgroundColor;
                tabPage.TabButton.DeleteButtonImage = tabPage.Index == ActiveTab?.Index ? "Close" : "CloseSelected";
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveCurrentPage()
        {
            foreach (var subView in contentView.Subviews)
                subView.RemoveFromSuperview();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshTitle()
        {
            Title = $"{ContentType.Name}{(ActiveTab != null ? $" - {ActiveTab.Title}" : string.Empty)}";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void BeforeViewWillTransitionToSize(CGSize toSize, IUIViewControllerTransitionCoordinator coordinator)
        {
            coordinator.AnimateAlongsideTransition(obj => tabView.ReloadData(), null);
        }
        #endregion
    }
}
