/*
 * Provides an abstract IToolbarAction base with one method per toolbar command, and each method
 * takes the tapped ToolbarButton. A screen's toolbar can hold an instance as its ToolbarDelegate.
 * PopupColorDatabase reaches that instance by casting and calls add with no button. No base method
 * reads its button, so a null button is harmless for any command a subclass does not override.
 */
using ProgLib.Interfaces;

namespace ProgLib.Generic
{
    /// <summary>
    /// Default IToolbarAction. Every command is a virtual no-op, so subclasses override only the
    /// buttons they handle and the rest are ignored.
    /// </summary>
    public abstract class ToolbarDelegate : IToolbarAction
	{
        /// <summary>
        /// The colour database popup calls this with a null button, so overrides must accept null.
        /// </summary>
        public virtual void add(Controls.ToolbarButton button)
        { return; }
        /// <summary>
        /// An override that shows a menu here can pass this button to PopupMenu.ShowAt. ShowAt
        /// anchors the popover at the button's CustomView and uses that view's width as the menu's
        /// minimum width, capped at 300.
        /// </summary>
        public virtual void addeditdelete(Controls.ToolbarButton button)
        { return; }
        public virtual void calendar(Controls.ToolbarButton button)
        { return; }
        public virtual void checkin(Controls.ToolbarButton button)
        { return; }
        public virtual void checkout(Controls.ToolbarButton button)
        { return; }
        public virtual void delete(Controls.ToolbarButton button)
        { return; }
        public virtual void dependent(Controls.ToolbarButton button)
        { return; }
        public virtual void detail(Controls.ToolbarButton button)
        { return; }
        public virtual void edit(Controls.ToolbarButton button)
        { return; }
        public virtual void expandcollapse(Controls.ToolbarButton button)
        { return; }
        public virtual void help(Controls.ToolbarButton button)
        { return; }
        public virtual void history(Controls.ToolbarButton button)
        { return; }
        public virtual void home(Controls.ToolbarButton button)
        { return; }
        public virtual void mail(Controls.ToolbarButton button)
        { return; }
        public virtual void next(Controls.ToolbarButton button)
        { return; }
        public virtual void note(Controls.ToolbarButton button)
        { return; }
        public virtual void open(Controls.ToolbarButton button)
        { return; }
        public virtual void pause(Controls.ToolbarButton button)
        { return; }
        public virtual void query(Controls.ToolbarButton button)
        { return; }
        public virtual void reference(Controls.ToolbarButton button)
        { return; }
        public virtual void refresh(Controls.ToolbarButton button)
        { return; }
        public virtual void restart(Controls.ToolbarButton button)
        { return; }
        public virtual void save(Controls.ToolbarButton button)
        { return; }
        public virtual void script(Controls.ToolbarButton button)
        { return; }
        public virtual void search(Controls.ToolbarButton button)
        { return; }
        public virtual void settings(Controls.ToolbarButton button)
        { return; }
        public virtual void size(Controls.ToolbarButton button)
        { return; }
        public virtual void start(Controls.ToolbarButton button)
        { return; }
        public virtual void stop(Controls.ToolbarButton button)
        { return; }
        public virtual void store(Controls.ToolbarButton button)
        { return; }
        public virtual void suspend(Controls.ToolbarButton button)
        { return; }
        public virtual void undo(Controls.ToolbarButton button)
        { return; }
        public virtual void unlock(Controls.ToolbarButton button)
        { return; }
        public virtual void apply(Controls.ToolbarButton button)
        { return; }
        /// <summary>
        /// The button is the anchor an override would hand to a popup such as PopupTable. The base
        /// ignores it, so a delegate that does not override this leaves the tap with no effect.
        /// </summary>
        public virtual void database(Controls.ToolbarButton button)
        { return; }
        public virtual void chart(Controls.ToolbarButton button)
        { return; }
	}
}
