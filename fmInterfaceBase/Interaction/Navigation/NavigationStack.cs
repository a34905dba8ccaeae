/*
 * Keeps one last-in-first-out stack of handlers for each of seven input events, so a command can
 * take over an event by pushing its handler and give it back by popping. A view offers each event
 * to the matching dispatch method, which calls only the topmost handler and returns whether one
 * ran, leaving the view to its own handling on false. The controller uses this by pushing its
 * navigation move handler on mouse down and popping it on mouse up. Pushes and pops must pair in
 * reverse order, since a pop removes whatever is on top.
 */
using System.Collections.Generic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Events;

namespace fmInterfaceBase.Interaction.Navigation
{
    /// <summary>
    /// The mouse and key handlers of the running commands, one stack per event: a view hands
    /// each event to the handler on top, and to its own navigation when the stack is empty.
    /// </summary>
    public class NavigationStack : INavigationStack
    {
        private readonly Stack<KeyEventHandler> mKeyDown = new Stack<KeyEventHandler>();
        private readonly Stack<KeyEventHandler> mKeyUp = new Stack<KeyEventHandler>();
        private readonly Stack<MouseButtonEventHandler> mMouseDown = new Stack<MouseButtonEventHandler>();
        private readonly Stack<MouseButtonEventHandler> mMouseUp = new Stack<MouseButtonEventHandler>();
        private readonly Stack<MouseButtonEventHandler> mMouseDoubleClick = new Stack<MouseButtonEventHandler>();
        private readonly Stack<MouseEventHandler> mMouseMove = new Stack<MouseEventHandler>();
        private readonly Stack<MouseWheelEventHandler> mMouseWheel = new Stack<MouseWheelEventHandler>();

        /// <summary>
        /// Same as Dispose: empties every stack.
        /// </summary>
        public void Destroy()
        {
            Dispose();
        }

        /// <summary>
        /// Clears all seven stacks, so afterwards every dispatch method returns false until new
        /// handlers are pushed.
        /// </summary>
        public void Dispose()
        {
            mKeyDown.Clear();
            mKeyUp.Clear();
            mMouseDown.Clear();
            mMouseUp.Clear();
            mMouseDoubleClick.Clear();
            mMouseMove.Clear();
            mMouseWheel.Clear();
        }

        /// <summary>
        /// Both command hooks do nothing here; handlers change only through the push and pop
        /// methods.
        /// </summary>
        public void CommandStart(Command cmd)
        {
        }

        public void CommandEnd(Command cmd)
        {
        }

        public void PushKeyDownHandler(KeyEventHandler handler) => mKeyDown.Push(handler);
        public void PopKeyDownHandler() => Pop(mKeyDown);
        public void PushKeyUpHandler(KeyEventHandler handler) => mKeyUp.Push(handler);
        public void PopKeyUpHandler() => Pop(mKeyUp);
        public void PushMouseDownHandler(MouseButtonEventHandler handler) => mMouseDown.Push(handler);
        public void PopMouseDownHandler() => Pop(mMouseDown);
        public void PushMouseUpHandler(MouseButtonEventHandler handler) => mMouseUp.Push(handler);
        public void PopMouseUpHandler() => Pop(mMouseUp);
        public void PushMouseDoubleClickHandler(MouseButtonEventHandler handler) => mMouseDoubleClick.Push(handler);
        public void PopMouseDoubleClickHandler() => Pop(mMouseDoubleClick);
        public void PushMouseMoveHandler(MouseEventHandler handler) => mMouseMove.Push(handler);
        public void PopMouseMoveHandler() => Pop(mMouseMove);
        public void PushMouseWheelHandler(MouseWheelEventHandler handler) => mMouseWheel.Push(handler);
        public void PopMouseWheelHandler() => Pop(mMouseWheel);

        /// <summary>
        /// Removes the top handler, whichever it is. Popping an empty stack is ignored rather than
        /// throwing, so an extra pop is harmless, but a pop out of order removes another command's
        /// handler.
        /// </summary>
        private static void Pop<T>(Stack<T> stack)
        {
            if (stack.Count > 0)
                stack.Pop();
        }

        /// <summary>
        /// Hands the event to the top handler; false when there is none.
        /// </summary>
        public bool KeyDown(object sender, KeyEventArgs e) => Raise(mKeyDown, h => h(sender, e));
        public bool KeyUp(object sender, KeyEventArgs e) => Raise(mKeyUp, h => h(sender, e));
        public bool MouseDown(object sender, MouseButtonEventArgs e) => Raise(mMouseDown, h => h(sender, e));
        public bool MouseUp(object sender, MouseButtonEventArgs e) => Raise(mMouseUp, h => h(sender, e));
        public bool MouseDoubleClick(object sender, MouseButtonEventArgs e) => Raise(mMouseDoubleClick, h => h(sender, e));
        public bool MouseMove(object sender, MouseEventArgs e) => Raise(mMouseMove, h => h(sender, e));
        public bool MouseWheel(object sender, MouseWheelEventArgs e) => Raise(mMouseWheel, h => h(sender, e));

        /// <summary>
        /// Only the top handler runs, so handlers lower down stay hidden until those above them are
        /// popped. A null pushed on top counts as no handler: the call returns false and the view
        /// falls back to its own handling, even if real handlers lie beneath.
        /// </summary>
        private static bool Raise<T>(Stack<T> stack, System.Action<T> call) where T : class
        {
            if (stack.Count == 0 || stack.Peek() == null)
                return false;
            call(stack.Peek());
            return true;
        }
    }
}
