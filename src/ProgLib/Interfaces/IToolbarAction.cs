/*
 * One handler for each kind of toolbar button: 36 void methods, each taking the ToolbarButton that
 * was touched. There are no default bodies, so every implementing class must write all 36, even
 * ones it leaves empty. The lower-case names stand as they are.
 */
using System.Runtime.CompilerServices;
using ProgLib.Controls;

namespace ProgLib.Interfaces
{
	public interface IToolbarAction
    {
		[MethodImpl(MethodImplOptions.NoInlining)]
		void add(ToolbarButton button);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void edit(ToolbarButton button);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void delete(ToolbarButton button);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void refresh(ToolbarButton button);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void next(ToolbarButton button);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void search(ToolbarButton button);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void query(ToolbarButton button);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void script(ToolbarButton button);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void mail(ToolbarButton button);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void home(ToolbarButton button);

		[MethodImpl(MethodImplOptions.NoInlining)]
        void dependent(ToolbarButton button);

		[MethodImpl(MethodImplOptions.NoInlining)]
        void reference(ToolbarButton button);

		/// <summary>
		/// start, stop, pause, restart and suspend are five separate handlers, each with its own
		/// implementation.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void start(ToolbarButton button);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void stop(ToolbarButton button);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void history(ToolbarButton button);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void note(ToolbarButton button);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void unlock(ToolbarButton button);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void undo(ToolbarButton button);

		/// <summary>
		/// checkin and checkout are separate handlers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void checkin(ToolbarButton button);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void checkout(ToolbarButton button);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void pause(ToolbarButton button);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void restart(ToolbarButton button);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void suspend(ToolbarButton button);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void help(ToolbarButton button);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void size(ToolbarButton button);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void calendar(ToolbarButton button);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void detail(ToolbarButton button);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void settings(ToolbarButton button);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void store(ToolbarButton button);

		/// <summary>
		/// addeditdelete is a handler of its own, apart from add, edit and delete.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void addeditdelete(ToolbarButton button);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void save(ToolbarButton button);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void open(ToolbarButton button);

		/// <summary>
		/// expandcollapse is one handler for both directions.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		void expandcollapse(ToolbarButton button);

		[MethodImpl(MethodImplOptions.NoInlining)]
		void apply(ToolbarButton button);
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		void database(ToolbarButton button);

		[MethodImpl(MethodImplOptions.NoInlining)]
        void chart(ToolbarButton button);
    }
}
