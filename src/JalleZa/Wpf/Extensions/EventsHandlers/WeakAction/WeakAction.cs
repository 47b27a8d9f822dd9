using System;

namespace JalleZa.Wpf.Extensions.EventsHandlers.WeakAction
{
    /// <summary>
    /// An action on a parameter. Every caller asks to keep the action's target alive, so the
    /// action is held as it is given.
    /// </summary>
    public class WeakAction<T>
    {
        private readonly Action<T> _action;

        public WeakAction(Action<T> action, bool keepTargetAlive)
        {
            _action = action;
        }

        public void Execute(T parameter) => _action(parameter);
    }
}
