using System;
using System.Collections.Generic;
using CoreGraphics;
using UIKit;

namespace ProgLib.Controls.HorizontalPicker
{
    /// <summary>
    /// Horizontal picker view.
    /// </summary>
    public class HorizontalPickerView : UIView
    {
        #region Private Variables
        /// <summary>
        /// Data source and delegate are held weakly; when either is gone, the picker acts as if it
        /// has no items or no listener.
        /// </summary>
        private WeakReference<IHorizontalPickerViewDataSource> weakDataSource;
        private WeakReference<IHorizontalPickerViewDelegate> weakDelegate;
        private readonly UIScrollView contentView;
        private UIImage backgroundImage, glassImage, shadowImage;
        private List<UILabel> visibleViews, recycledViews;
        private UIFont itemFont;
        private UIColor itemColor;
        private int currentIndex, itemCount;
        private bool showGlass;
        #endregion
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="HorizontalPickerView" /> class.
        /// </summary>
        /// <param name="frame">Frame.</param>
        public HorizontalPickerView(CGRect frame) : base(frame)
        {
            // The scroll view must exist before Setup, because Setup styles it, adds it and
            // reloads through it.
            contentView = new UIScrollView(Bounds);
            Setup();
        }
        /// <summary>
        /// The draw method.
        /// </summary>
        /// <param name="rect">Rect.</param>
        public override void Draw(CGRect rect)
        {
            base.Draw(rect);

            // Images cover the whole bounds; a missing image is null and is skipped.
            var imageRect = new CGRect(0, 0, Bounds.Width, Bounds.Height);
            backgroundImage?.Draw(imageRect);
            if (showGlass)
            {

                glassImage?.Draw(imageRect);
                shadowImage?.Draw(imageRect);
            }
        }
        #endregion

        #region Public Accessors
        /// <summary>
        /// Gets or sets the data source.
        /// </summary>
        /// <value>The data source.</value>
        public IHorizontalPickerViewDataSource DataSource
        {
            // Setting the source reloads at once, so item count and labels follow the new source.
            set
            {
                weakDataSource = new WeakReference<IHorizontalPickerViewDataSource>(value);
                ReloadData();
            }
        }

        /// <summary>
        /// Gets or sets the delegate.
        /// </summary>
        /// <value>The delegate.</value>
        public IHorizontalPickerViewDelegate Delegate
        {
            set
            {
                weakDelegate = new WeakReference<IHorizontalPickerViewDelegate>(value);
            }
        }

        /// <summary>
        /// Gets or sets the item font.
        /// </summary>
        /// <value>The item font.</value>
        public UIFont ItemFont
        {
            // Null falls back to the 28-point system font set in Setup; the reload applies the
            // font to every label.
            set
            {
                itemFont = value;
                if (value == null)
                {
                    itemFont = UIFont.SystemFontOfSize(28);
                }
                ReloadData();
            }
        }

        /// <summary>
        /// Gets or sets the show glass.
        /// </summary>
        /// <value>The show glass.</value>
        public bool ShowGlass
        {
            // Glass only changes drawing, so a redraw is enough and no reload is done.
            set
            {
                showGlass = value;
                SetNeedsDisplay();
            }
        }

        /// <summary>
        /// Sets the color of the item.
        /// </summary>
        /// <value>The color of the item.</value>
        public UIColor ItemColor
        {
            // Null falls back to black before the reload.
            set
            {
                itemColor = value;
                if (value == null)
                {
                    itemColor = UIColor.Black;
                }
                ReloadData();
            }
        }

        /// <summary>
        /// Sets the peek insets.
        /// </summary>
        /// <value>The peek insets.</value>
        public UIEdgeInsets PeekInsets
        {
            // The bottom inset is taken off the height of labels created afterwards; recycled
            // labels keep their old height.
            set
            {

                contentView.ContentInset = value;
                TileViews();
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Selects the item at index.
        /// </summary>
        /// <param name="index">Index.</param>
        /// <param name="animated">Animated.</param>
        public void SelectItemAtIndex(int index, bool animated)
        {
            // Out-of-range indexes are ignored, so with no items nothing scrolls.
            if (index >= 0 && index < itemCount)
            {
                ScrollToIndex(index, animated);
            }
        }
        /// <summary>
        /// Determines the current item.
        /// </summary>
        public void DetermineCurrentItem()
        {
            var currentOffset = contentView.ContentOffset.X;
            // Page width in content units, never below 100: a 320-wide frame at zoom 1 gives 320,
            // an 80-wide frame gives 100.
            var viewSize = Math.Max(contentView.Frame.Width / contentView.ZoomScale, 100);
            var positions = new List<int>();
            foreach (var label in visibleViews)
            {
                var center = label.Center.X;
                var xPos = (int)Math.Abs(center - viewSize / 2 - currentOffset);
                // A label counts as current only when its centre lies half a page past the offset,
                // that is, when the picker rests on its page; with none currentIndex is kept.
                if (xPos == 0)
                {
                    positions.Add((int)label.Tag);
                    break;
                }
            }
            // A new current item is picked, as ScrollToIndex picks one.
            if (positions.Count > 0 && positions[0] != currentIndex)
            {
                currentIndex = positions[0];
                IHorizontalPickerViewDelegate pickerDelegate = null;
                weakDelegate?.TryGetTarget(out pickerDelegate);
                pickerDelegate?.DidSelectItem(this, currentIndex);
            }
        }
        /// <summary>
        /// Tiles the views.
        /// </summary>
        public void TileViews()
        {
            var currentOffset = contentView.ContentOffset.X;
            var viewSize = Math.Max(contentView.Frame.Width / contentView.ZoomScale, 100);
            var viewBounds = new CGRect(currentOffset, 0, viewSize, Bounds.Height);
            var positionSet = new List<int>();
            foreach (var label in visibleViews)
            {
                var center = label.Center.X;
                var xPos = (int)Math.Abs(center - viewSize / 2 - currentOffset);
                if (xPos == 0)
                {
                    positionSet.Add((int)label.Tag);
                    break;
                }
            }
            // With no exact match the last known index is the centre.
            var centerPosition = positionSet.Count > 0 ? positionSet[0] : currentIndex;
            // min and max positions
            var minPosition = centerPosition - 1; //displayFrom
            var maxPosition = centerPosition + 1; //toIndex

            // remove visible views out of bounds
            for (var i = visibleViews.Count - 1; i >= 0; i--)
            {
                var label = visibleViews[i];
                if ((int)label.Tag < minPosition || (int)label.Tag > maxPosition)
                {
                    var view = visibleViews[i];
                    visibleViews.Remove(view);
                    view.RemoveFromSuperview();
                    recycledViews.Add(view);
                }
            }

            // only needs 3 views

            // does the left side need any more views?
            var x = viewSize * ((minPosition < 0) ? 0 : minPosition);
            var pos = (minPosition < 0) ? 0 : minPosition;
            for (; pos <= maxPosition && pos < itemCount && x <= viewBounds.GetMaxX() + viewSize; pos++, x += viewSize)
            {
                // Positions that already have a label are skipped, so no tag is shown twice.
                if (visibleViews.TrueForAll(l => (int)l.Tag != pos))
                {
                    UILabel label;
                    if (recycledViews.Count == 0)
                    {
                        label = new UILabel(new CGRect(x, viewBounds.GetMinY(), viewSize, Bounds.Height - contentView.ContentInset.Bottom))
                        {
                            TextAlignment = UITextAlignment.Center,
                            Tag = pos,
                            BackgroundColor = UIColor.Clear
                        };
                    }
                    else
                    {
                        // Reuses the most recently recycled label and moves only its X; width and
                        // height stay from when it was created.
                        label = recycledViews[recycledViews.Count - 1];
                        recycledViews.RemoveAt(recycledViews.Count - 1);
                        var frame = label.Frame;
                        frame.X = (nfloat)x;
                        label.Frame = frame;
                        label.Hidden = false;
                        label.Tag = pos;
                    }
                    ConfigureView(label, pos);
                    contentView.AddSubview(label);
                    visibleViews.Add(label);
                }
            }

            // does the right side need any more views?
            x = viewSize * Math.Min(maxPosition, itemCount - 1);
            pos = Math.Min(maxPosition, itemCount - 1);
            // Full content width: 5 items at 320 points give 1600.
            var width = itemCount * viewSize;
            for (; x >= viewBounds.GetMinX() - viewSize && pos >= Math.Max(minPosition, 0); pos--, x -= viewSize)
            {
                if (visibleViews.TrueForAll(l => (int)l.Tag != pos))
                {
                    UILabel label;
                    if (recycledViews.Count == 0)
                    {
                        label = new UILabel(new CGRect(x, viewBounds.GetMinY(), viewSize, Bounds.Height - contentView.ContentInset.Bottom))
                        {
                            TextAlignment = UITextAlignment.Center,
                            Tag = pos,
                            BackgroundColor = UIColor.Clear
                        };
                    }
                    else
                    {
                        label = recycledViews[recycledViews.Count - 1];
                        recycledViews.RemoveAt(recycledViews.Count - 1);
                        var frame = label.Frame;
                        frame.X = (nfloat)x;
                        label.Frame = frame;
                        label.Hidden = false;
                        label.Tag = pos;
                    }
                    ConfigureView(label, pos);
                    contentView.AddSubview(label);
                    visibleViews.Add(label);
                }
            }
            // adjust our contentSize
            if (contentView.ContentSize.Width != width)
            {
                contentView.ContentSize = new CGSize(width, 1);
            }
        }
        /// <summary>
        /// Scrolls to index.
        /// </summary>
        /// <param name="index">Index.</param>
        /// <param name="animated">Animated.</param>
        private void ScrollToIndex(int index, bool animated)
        {
            // Uses the frame width, not the 100-point minimum, to match the paging width; the
            // delegate is told at once, even for an animated scroll.
            var viewSize = contentView.Frame.Width;
            contentView.SetContentOffset(new CGPoint(viewSize * index, 0), animated);
            // The item scrolled to is the current one, so a reload stays on it.
            currentIndex = index;
            IHorizontalPickerViewDelegate pickerDelegate = null;
            weakDelegate?.TryGetTarget(out pickerDelegate);
            pickerDelegate?.DidSelectItem(this, index);
            DetermineCurrentItem();
        }

        /// <summary>
        /// Reloads the data.
        /// </summary>
        public void ReloadData()
        {
            // Item count comes from the source and is 0 when there is none or it is gone.
            IHorizontalPickerViewDataSource dataSource = null;
            weakDataSource?.TryGetTarget(out dataSource);
            itemCount = dataSource?.NumberOfItems(this) ?? 0;
            // With fewer items than before, an index past the last item moves back to the last.
            currentIndex = Math.Min(currentIndex, Math.Max(itemCount - 1, 0));
            // Both pools are cleared and shown labels detached, so every label is rebuilt from the
            // current source and font.
            recycledViews?.Clear();
            foreach (var view in visibleViews)
            {
                view?.RemoveFromSuperview();
            }
            visibleViews?.Clear();
            TileViews();
            // Reloading scrolls back to the current index, which also reports the item to the
            // delegate (DidSelectItem).
            ScrollToIndex(currentIndex, false);
        }
        /// <summary>
        /// Configures the view.
        /// </summary>
        /// <param name="label">Label.</param>
        /// <param name="index">Index.</param>
        private void ConfigureView(UILabel label, int index)
        {
            // The title comes from the source, and is null with no source; the colour is ItemColor.
            IHorizontalPickerViewDataSource dataSource = null;
            weakDataSource?.TryGetTarget(out dataSource);
            label.Font = itemFont;
            label.TextColor = itemColor;
            label.Text = dataSource?.TitleForItem(this, index);
        }

        /// <summary>
        /// Setup this instance.
        /// </summary>

        private void Setup()
        {
            BackgroundColor = UIColor.Clear;

            // A missing bundle image loads as null, and Draw skips it.
            backgroundImage = UIImage.FromBundle("Images/PickerBackground.png");
            glassImage = UIImage.FromBundle("Images/PickerGlass.png");
            shadowImage = UIImage.FromBundle("Images/PickerShadow.png");

            contentView.BackgroundColor = UIColor.Clear;
            // Clips labels to the rounded corners.
            contentView.Layer.MasksToBounds = true;
            contentView.Layer.CornerRadius = 4;
            AddSubview(contentView);

            // The lists must be created before ReloadData below, which walks visibleViews.
            visibleViews = new List<UILabel>();
            recycledViews = new List<UILabel>();
            itemFont = UIFont.SystemFontOfSize(28);

            contentView.UserInteractionEnabled = true;
            // Paging snaps to whole frame widths, the same step ScrollToIndex uses.
            contentView.PagingEnabled = true;
            contentView.ScrollEnabled = true;
            contentView.ShowsHorizontalScrollIndicator = false;
            contentView.ShowsVerticalScrollIndicator = false;
            // Scrolling retiles the labels and picks the item the picker comes to rest on.
            contentView.Delegate = new ScrollViewDelegate(this);
            ReloadData();
        }
        #endregion
    }

    /// <summary>
    /// Scroll view delegate.
    /// </summary>
    public class ScrollViewDelegate : UIScrollViewDelegate
    {
        /// <summary>
        /// Weak reference so the scroll delegate does not keep the picker alive; scroll events are
        /// ignored once it is gone.
        /// </summary>
        private readonly WeakReference<HorizontalPickerView> weakHorizontalPicker;

        /// <summary>
        /// Gets the horizontal picker view.
        /// </summary>
        /// <value>The horizontal picker view.</value>
        public HorizontalPickerView HorizontalPickerView
        {
            get
            {
                if (weakHorizontalPicker.TryGetTarget(out HorizontalPickerView horizontalPicker))
                {
                    return horizontalPicker;
                }
                return null;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScrollViewDelegate"/> class.
        /// </summary>
        /// <param name="horizontalPicker">Horizontal picker.</param>
        public ScrollViewDelegate(HorizontalPickerView horizontalPicker)
        {
            weakHorizontalPicker = new WeakReference<HorizontalPickerView>(horizontalPicker);
        }

        /// <summary>
        /// Raises the scrolled event.
        /// </summary>
        /// <param name="scrollView">Scroll view.</param>
        public override void Scrolled(UIScrollView scrollView)
        {
            if (HorizontalPickerView != null)
            {
                // The current item is worked out first so tiling has a fresh fallback centre.
                HorizontalPickerView.DetermineCurrentItem();
                HorizontalPickerView.TileViews();
            }
        }

        /// <summary>
        /// Raises the deceleration ended event.
        /// </summary>
        /// <param name="scrollView">Scroll view.</param>
        public override void DecelerationEnded(UIScrollView scrollView)
        {
            if (HorizontalPickerView != null)
            {
                HorizontalPickerView.DetermineCurrentItem();
                HorizontalPickerView.TileViews();
            }
        }
    }
}
