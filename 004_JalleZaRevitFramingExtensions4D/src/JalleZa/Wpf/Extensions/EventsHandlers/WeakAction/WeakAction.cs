using System;

namespace JalleZa.Wpf.Extensions.EventsHandlers.WeakAction
{
    /// <summary>
    /// An action on a parameter that holds its target weakly unless keepTargetAlive is set.
    /// </summary>
    public class WeakAction<T> : WeakDelegate
    {
        public WeakAction(Action<T> action, bool keepTargetAlive = false)
            : base(action, keepTargetAlive)
        {
        }

        public void Execute(T parameter) => Invoke(parameter);
    }
}
