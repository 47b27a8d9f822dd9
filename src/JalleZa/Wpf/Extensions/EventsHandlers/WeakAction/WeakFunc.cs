using System;

namespace JalleZa.Wpf.Extensions.EventsHandlers.WeakAction
{
    /// <summary>
    /// A function without parameters, held as it is given.
    /// </summary>
    public class WeakFunc<TResult>
    {
        private readonly Func<TResult> _func;

        public WeakFunc(Func<TResult> func)
        {
            _func = func;
        }

        public TResult Execute() => _func();
    }
}
