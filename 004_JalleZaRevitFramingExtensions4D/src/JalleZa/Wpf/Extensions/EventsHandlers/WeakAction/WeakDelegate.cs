using System;
using System.Reflection;

namespace JalleZa.Wpf.Extensions.EventsHandlers.WeakAction
{
    /// <summary>
    /// A delegate that does not keep its target alive unless asked to: once the target is
    /// collected, a call does nothing and gives the default value.
    /// </summary>
    public abstract class WeakDelegate
    {
        private readonly Delegate _strong;
        private readonly WeakReference _target;
        private readonly MethodInfo _method;

        protected WeakDelegate(Delegate action, bool keepTargetAlive)
        {
            if (keepTargetAlive || action.Target == null)
            {
                _strong = action;
            }
            else
            {
                _target = new WeakReference(action.Target);
                _method = action.Method;
            }
        }

        protected object Invoke(params object[] args)
        {
            if (_strong != null)
            {
                return _strong.DynamicInvoke(args);
            }

            object target = _target.Target;
            return target == null ? null : _method.Invoke(target, args);
        }
    }
}
