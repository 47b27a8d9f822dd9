using System;
using Autodesk.Revit.UI;

namespace JalleZa.Common.Excecutors.Implementations
{
    /// <summary>
    /// Runs actions in the host's API context through an external event, so that a modeless window
    /// can change the model.
    /// </summary>
    public class ActionExecutor : IExternalEventHandler
    {
        private readonly ExternalEvent _externalEvent;
        private Action<UIApplication> _pending;

        public ActionExecutor(UIApplication uiApp)
        {
            _externalEvent = ExternalEvent.Create(this);
        }

        public void Execute(Action<UIApplication> action)
        {
            _pending = action;
            _externalEvent.Raise();
        }

        void IExternalEventHandler.Execute(UIApplication app)
        {
            Action<UIApplication> action = _pending;
            _pending = null;
            action?.Invoke(app);
        }

        public string GetName() => nameof(ActionExecutor);
    }
}
