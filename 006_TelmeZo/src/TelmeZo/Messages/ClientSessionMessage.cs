using TinyMessenger;

namespace TelmeZo.Messages
{
    public class ClientSessionMessage : ITinyMessage
    {
        public enum MessageDetail
        {
            /// <summary>
            /// Values start at 1, so a default MessageDetail (0) matches no named member.
            /// </summary>
            ChurnDetectRequiresRestart = 1
        }

        /// <summary>
        /// This is a flag to inform listener whether the dialog will be displayed 
        /// by the message publisher. Set to false by default 
        /// </summary>
        public bool DisplayPopup;

        ClientSessionMessage.MessageDetail _detail;
        public ClientSessionMessage.MessageDetail Detail
        {
            get
            {
                return this._detail;
            }
        }

        public object Sender { get; private set; }

        /// <summary>
        /// This overload leaves DisplayPopup false.
        /// </summary>
        public ClientSessionMessage(ClientSessionMessage.MessageDetail detail)
        {
            this._detail = detail;
        }

        public ClientSessionMessage(ClientSessionMessage.MessageDetail detail, bool displayPopup)
        {
            this._detail = detail;
            this.DisplayPopup = displayPopup;
        }


    }
}
