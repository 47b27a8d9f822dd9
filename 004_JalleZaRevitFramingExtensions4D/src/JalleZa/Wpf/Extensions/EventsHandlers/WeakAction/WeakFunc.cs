using System;

namespace JalleZa.Wpf.Extensions.EventsHandlers.WeakAction
{
    /// <summary>
    /// A function that holds its target weakly unless keepTargetAlive is set; with the target
    /// gone it gives the default value.
    /// </summary>
    public class WeakFunc<TResult> : WeakDelegate
    {
        public WeakFunc(Func<TResult> func, bool keepTargetAlive = false)
            : base(func, keepTargetAlive)
        {
        }

        public TResult Execute() => Invoke() is TResult result ? result : default;
    }
}
