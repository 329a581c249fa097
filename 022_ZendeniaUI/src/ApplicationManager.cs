/*
 * Holds the application status, setup flag and context, and publishes an ApplicationMessage
 * carrying all three through EventManager when any of them changes. Each setter ignores a value
 * equal to the current one, so a repeated assignment sends nothing. The parameterless
 * OnApplicationEvent takes the current property values. The virtual overload does the publishing,
 * so a subclass can intercept every message there.
 */
using Zendenia.UI.Messaging;

namespace Zendenia.UI
{
    public class ApplicationManager : IApplicationManager
    {
        private ApplicationStatus _Status;
        private bool _SetupCompleted;
        private string _Context;

        public ApplicationStatus Status
        {
            get { return _Status; }
            set
            {
                if (_Status == value)
                    return;
                _Status = value;
                // CreateView and ViewCreated are stored without publishing; any other new status
                // sends a message.
                switch (_Status)
                {
                    case ApplicationStatus.CreateView:
                    case ApplicationStatus.ViewCreated:
                        break;
                    default:
                        this.OnApplicationEvent();
                        break;
                }
            }
        }
        public bool SetupCompleted
        {
            get { return _SetupCompleted; }
            set
            {
                if (_SetupCompleted == value)
                    return;
                _SetupCompleted = value;
                // A completed setup starts the application; the status goes out in the same message.
                if (_SetupCompleted)
                    _Status = ApplicationStatus.Started;
                // The setter writes _Status directly instead of going through Status, so only this
                // one message goes out. Turning setup off still publishes, with the status left as
                // it was.
                this.OnApplicationEvent();
            }
        }
        public string Context
        {
            get { return _Context; }
            set
            {
                if (_Context == value)
                    return;
                _Context = value;
                this.OnApplicationEvent();
            }
        }

        protected void OnApplicationEvent()
        {
            this.OnApplicationEvent(this.Status, this.Context, this.SetupCompleted);
        }
        protected void OnApplicationEvent(ApplicationStatus status, string context, bool setupCompleted)
        {
            var message = new ApplicationMessage(this)
            {
                Status = status,
                Context = context,
                SetupCompleted = setupCompleted
            };
            this.OnApplicationEvent(message);
        }
        protected virtual void OnApplicationEvent(ApplicationMessage message)
        {
            EventManager.Publish<ApplicationMessage>(message);
        }
    }
}
