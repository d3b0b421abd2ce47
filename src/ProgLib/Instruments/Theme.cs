/*
 * Sets the look of the whole UIKit app: LoadStyle fills the appearance proxies of the navigation
 * bar, bar buttons, toolbar, labels, views, text fields and buttons with one blue bar colour
 * (components 0.22, 0.49, 0.61), white bar tints and black text on a pale grey background.
 * LoadStyle also stores white and the bar blue in tintColor and barColor, and TintColor and
 * BarColor read them back, so both return null until LoadStyle has run on that same instance. A
 * value assigned to MetroRowBackColor comes back out through TilesColor, and ImageColor reads and
 * writes one field. ThemeScheme, RowID and PropControlSpan give the names under which controls are
 * styled.
 */
using UIKit;

namespace ProgLib.Instruments
{
	/// <summary>
	/// Holds theme colors, fonts and a button image as private fields; LoadStyle sets the app-wide
	/// UIKit appearance defaults.
	/// </summary>
	public class Theme
	{
		UIColor backColor = null;
		/// <summary>
		/// Written only by the MetroRowBackColor setter and read only by TilesColor; it stays null
		/// until a caller assigns a metro row colour.
		/// </summary>
		UIColor metroRowBackColor = null;
		UIColor rowHighlightColor = null;
		UIColor animateColor = null;

		UIFont metroRowLabelFont = null;
		UIColor metroRowLabelBackColor = null;
		UIColor metroRowLabelForeColor = null;

        UIFont rowLabelHeaderFont = null;
		UIColor rowLabelHeaderBackColor = null;
		UIColor rowLabelHeaderForeColor = null;

        UIFont rowLabelFont = null;
		UIColor rowLabelBackColor = null;
		UIColor rowLabelForeColor = null;

		UIColor detailRowLabelBackColor = null;
		UIColor detailRowLabelForeColor = null;

		UIColor rowBorderColor = null;
		UIFont detailRowLabelFont = null;

		UIFont sectionHeaderFont = null;
		UIColor sectionHeaderBackColor = null;
		UIColor sectionHeaderForeColor = null;

		UIColor toolbarColor = null;

		UIColor rowHeaderBackColor = null;
		UIColor rowBackColor = null;
		UIColor rowAlternateBackColor = null;

		UIColor searchBarColor = null;

		UIImage buttonBackGround = null;
		UIColor dimmedToolbarColor = null;
		/// <summary>
		/// Backs ImageColor, which returns exactly the last value set, or null if none was.
		/// </summary>
		UIColor imageColor = null;

		UIColor buttonTitleColor = null;
		UIFont buttonTitleFont = null;

        UIFont inputFont = null;
        UIFont labelFont = null;
		UIFont rowLabelHeaderFont1 = null;
		UIFont subbuttonTitleFont = null;
		UIFont popupMenuFont = null;
		UIFont smallFont = null;

		UIColor toolbarButtonColor = null;
		UIColor metroRowSubLabelColor = null;

		/// <summary>
		/// Assigned in LoadStyle (white), so TintColor returns null on any instance whose LoadStyle
		/// has not been called.
		/// </summary>
		UIColor tintColor = null;
		/// <summary>
		/// Assigned in LoadStyle to the same bar blue that the appearance calls there use; BarColor
		/// returns it, null before LoadStyle.
		/// </summary>
		UIColor barColor = null;

        /// <summary>
        /// The style properties are set-only, ImageColor aside, so callers can assign a value but
        /// cannot read it back through the property.
        /// </summary>
        public UIColor BackColor
        {
			// NoInlining stops the JIT from inlining the accessor into its callers, so each call
			// stays a real method call; the attribute is repeated on every accessor in this class
			// and on LoadStyle.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        /// <summary>
        /// Its value has no getter of its own: it is kept in metroRowBackColor and read back
        /// through TilesColor, so setting it changes what TilesColor returns.
        /// </summary>
        public UIColor MetroRowBackColor
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
                // Assigning null here makes TilesColor return null again; no default colour is put
                // in its place.
                metroRowBackColor = value;
            }
        }

        public UIColor RowHighlightColor
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public UIColor AnimateColor
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public UIFont MetroRowLabelFont
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public UIColor MetroRowLabelBackColor
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public UIColor MetroRowLabelForeColor
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public UIFont RowLabelHeaderFont
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public UIColor RowLabelHeaderBackColor
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public UIColor RowLabelHeaderForeColor
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public UIFont RowLabelFont
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public UIColor RowLabelBackColor
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public UIColor RowLabelForeColor
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public UIColor DetailRowLabelBackColor
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public UIColor DetailRowLabelForeColor
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public UIColor RowBorderColor
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public UIFont DetailRowLabelFont
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public UIFont SectionHeaderFont
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public UIColor SectionHeaderBackColor
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public UIColor SectionHeaderForeColor
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public UIColor ToolbarColor
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public UIColor RowHeaderBackColor
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public UIColor RowBackColor
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public UIColor RowAlternateBackColor
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public UIColor SearchBarColor
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public UIImage ButtonBackGround
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public UIColor DimmedToolbarColor
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        /// <summary>
        /// A plain read-write wrapper over imageColor with no fallback: for example, reading before
        /// any assignment gives null, and after ImageColor = UIColor.Red it gives that same
        /// instance.
        /// </summary>
        public UIColor ImageColor
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
            {
                return imageColor;
            }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
                imageColor = value;
            }
        }

        public UIColor ButtonTitleColor
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public UIFont ButtonTitleFont
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public UIFont InputFont
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public UIFont LabelFont
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public UIFont RowLabelHeaderFont1
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public UIFont SubbuttonTitleFont
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public UIFont PopupMenuFont
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public UIFont SmallFont
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public UIColor ToolbarButtonColor
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }

        public UIColor MetroRowSubLabelColor
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
            {
            }
        }
        
        /// <summary>
        /// The tint and bar colours are the ones LoadStyle gives the bars; the tiles are the metro
        /// rows, so their colour is MetroRowBackColor.
        /// </summary>
        /// <summary>
        /// The scheme a server kind's controls are styled by, and the styles' names: a grid's row
        /// (RowID) and a field's span (PropControlSpan) (UIViewExtension.SetStyle).
        /// </summary>
        public static string ThemeScheme => nameof(EvviVio.Enumeration.ProgTheme.Default);
        /// <summary>
        /// nameof makes each constant's value its own identifier, so RowID is the string "RowID"
        /// and PropControlSpan is "PropControlSpan"; renaming either constant changes the style
        /// name that code matching on it receives.
        /// </summary>
        public const string RowID = nameof(RowID);
        public const string PropControlSpan = nameof(PropControlSpan);

        /// <summary>
        /// Returns the white that LoadStyle stored; appearance settings are not consulted, so the
        /// value is the field's even if a proxy tint is later changed elsewhere.
        /// </summary>
        public UIColor TintColor
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
            {
                return tintColor;
            }
        }

        /// <summary>
        /// Returns the colour built in LoadStyle from 0.22, 0.49, 0.61, not the instance given to
        /// the proxies, which each build their own UIColor from the same components.
        /// </summary>
        public UIColor BarColor
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
            {
                return barColor;
            }
        }

        /// <summary>
        /// Reads the metro row background field: with MetroRowBackColor set to a colour, TilesColor
        /// returns that colour; with it never set, null.
        /// </summary>
        public UIColor TilesColor
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
            {
                return metroRowBackColor;
            }
        }

        /// <summary>
        /// TitleColor and LabelColor are get-only auto properties, so only an initializer or a
        /// constructor of Theme can assign them.
        /// </summary>
        public UIColor TitleColor
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get;
		}

        public UIColor LabelColor
        {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get;
		}

        /// <summary>
        /// Appearance proxies apply to views created after this call, and views already on screen
        /// keep their old look. Call this before the first screen is built.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void LoadStyle()
        {
            // Stored before the proxy calls so that TintColor reports the same white as the
            // navigation bar, bar button and toolbar tints set below.
            tintColor = UIColor.White;
            // Float literals are cast to float for these parameters; this colour object is the one
            // BarColor hands out afterwards.
            barColor = new UIColor(red: (float)0.22, green: (float)0.49, blue: (float)0.61, alpha: (float)1);

            // Passes white to an extension on UIColor before any proxy is touched; the bar tints
            // below also use white, keeping bar content one colour.
            UIColor.White.SetStatusBarColor();
            UINavigationBar.Appearance.TintColor = UIColor.White;
            // Float components run from 0 to 1, so 0.22, 0.49, 0.61 is about RGB 56, 125, 156 out
            // of 255. The toolbar and button background use the same value.
            UINavigationBar.Appearance.BackgroundColor = new UIColor(red: (float)0.22, green: (float)0.49, blue: (float)0.61, alpha: (float)1);
            // The title uses the same LabelFontSize as text fields, so changing that size changes
            // both.
            UINavigationBar.Appearance.TitleEx(color: UIColor.White, font: UIFont.BoldSystemFontOfSize(ResourceManager.LabelFontSize));

            // Bar button items get a white tint and a white normal title to match the white
            // navigation bar tint.
            UIBarButtonItem.Appearance.TintColor = UIColor.White;
            // The Normal state is white here and Selected is set on the next line to a different
            // colour, so a bar button's title changes colour when selected.
            UIBarButtonItem.Appearance.SetTitleColor(color: UIColor.White, forState: UIControlState.Normal);
            // FromRGBA takes components from 0 to 255, so alpha 128 is about half opacity (128 /
            // 255 ≈ 0.5) for selected titles.
            UIBarButtonItem.Appearance.SetTitleColor(color: UIColor.FromRGBA(0, 255, 0, 128), forState: UIControlState.Selected);


            // The toolbar gets the same blue as the navigation bar, and with the white tint on the
            // next line its items match the navigation bar's white items.
            UIToolbar.Appearance.BackgroundColor = new UIColor(red: (float)0.22, green: (float)0.49, blue: (float)0.61, alpha: (float)1);
            UIToolbar.Appearance.TintColor = UIColor.White;

            // Labels use the smaller SmallFontSize, while text fields and the navigation title use
            // LabelFontSize.
            UILabel.Appearance.Font = UIFont.BoldSystemFontOfSize(ResourceManager.SmallFontSize);
            // Labels get black text; their background comes from the UIView proxy set next,
            // because a base class's appearance also reaches its subclasses unless a subclass
            // proxy sets its own value.
            UILabel.Appearance.TextColor = UIColor.Black;

            // 0.93, 0.93, 0.95 is about RGB 237, 237, 242 out of 255.
            UIView.Appearance.BackgroundColor = new UIColor(red: (float)0.93, green: (float)0.93, blue: (float)0.95, alpha: (float)1);

            // Text fields set no background of their own, so like labels they take the pale grey
            // given to UIView; only their font, text colour and tint are set here.
            UITextField.Appearance.Font = UIFont.BoldSystemFontOfSize(ResourceManager.LabelFontSize);
            // Black text on the pale grey background; the tint set after it also makes the caret
            // and selection black instead of the system default.
            UITextField.Appearance.TextColor = UIColor.Black;
            // The tint colors the caret and text selection in text fields.
            UITextField.Appearance.TintColor = UIColor.Black;

            // Normal and Selected both use black, so selecting a button does not change its title
            // color.
            UIButton.Appearance.SetTitleColor(color: UIColor.Black, forState: UIControlState.Normal);
            // The background set next on UIButton's own proxy is more specific than UIView's, so
            // buttons show the bar blue rather than the pale grey behind other views.
            UIButton.Appearance.SetTitleColor(color: UIColor.Black, forState: UIControlState.Selected);
            // The button background reuses the bar color (about RGB 56, 125, 156) behind black
            // titles.
            UIButton.Appearance.BackgroundColor = new UIColor(red: (float)0.22, green: (float)0.49, blue: (float)0.61, alpha: (float)1);

        }
	}
}
