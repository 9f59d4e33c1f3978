using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Chat.Models;

namespace Chat.Adapters
{
    /// <summary>
    /// The message list of the chat screen, a copy of ChatDataContext.Messages taken on the UI
    /// thread: the customer's messages on one side, the bot's and advisor's replies on the other. A
    /// reply that asks for a chat reason lists the reasons under its text; tapping one answers the
    /// question, once.
    /// </summary>
    public class ChatAdapter : RecyclerView.Adapter
    {
        private const int CustomerMessageViewType = 0;
        private const int ResponseMessageViewType = 1;
        private const string TimeFormat = "HH:mm";

        private List<BotMessage> messages = ChatDataContext.Messages?.ToList() ?? new List<BotMessage>();

        public override int ItemCount => messages.Count;

        /// <summary>
        /// Copies the messages as they stand; called on the UI thread, as the hub's thread changes them.
        /// </summary>
        public void Refresh()
        {
            messages = ChatDataContext.Messages?.ToList() ?? new List<BotMessage>();
            NotifyDataSetChanged();
        }

        public override int GetItemViewType(int position)
        {
            return messages[position].isUserMessage ? CustomerMessageViewType : ResponseMessageViewType;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var inflater = LayoutInflater.From(parent.Context);
            if (viewType == CustomerMessageViewType)
            {
                var view = inflater.Inflate(Resource.Layout.customer_chat_message, parent, false);
                return new ChatMessageViewHolder(view, view.FindViewById<TextView>(Resource.Id.messageChatBodyText), view.FindViewById<TextView>(Resource.Id.messageChatTimeText), null);
            }
            else
            {
                var view = inflater.Inflate(Resource.Layout.response_chat_message, parent, false);
                return new ChatMessageViewHolder(view, view.FindViewById<TextView>(Resource.Id.responseChatBodyText), view.FindViewById<TextView>(Resource.Id.responseChatTimeText), view.FindViewById<LinearLayout>(Resource.Id.responseChatBubble));
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var messageHolder = (ChatMessageViewHolder)holder;
            var message = messages[position];

            messageHolder.BodyTextView.Text = message.IsTypingIdentifier ? ChatTextConstants.TypingText : message.Text;
            if (messageHolder.TimeTextView != null)
            {
                messageHolder.TimeTextView.Text = message.createdAt.ToString(TimeFormat);
            }

            messageHolder.ClearChoices();
            // The reasons come either with the question (ChatReasons) or as the reply to the
            // reasons request (Attribute).
            var reasons = message.IsMultipleChoiceQuestion
                ? (message.ChatReasons ?? message.Attribute as ChatReasonsResponse)?.ChatReason
                : null;
            if (reasons != null && messageHolder.ChoicesLayout != null)
            {
                foreach (var reason in reasons)
                {
                    messageHolder.AddChoice(reason.Reason, () => ReasonSelected(reason));
                }
            }
        }

        private static async void ReasonSelected(ChatReason reason)
        {
            // Only the latest question can be answered, and only once.
            if (ChatDataContext.HasMultipleChoiceMessageAlreadyBeenSelected(null))
            {
                return;
            }

            ChatDataContext.SelectMultipleChoiceItem();
            reason.Selected = true;
            await ChatDataContext.OnChatReasonSelected(reason);
        }

        private class ChatMessageViewHolder : RecyclerView.ViewHolder
        {
            private readonly List<View> choiceViews = new List<View>();

            public TextView BodyTextView { get; }
            public TextView TimeTextView { get; }
            public LinearLayout ChoicesLayout { get; }

            public ChatMessageViewHolder(View itemView, TextView bodyTextView, TextView timeTextView, LinearLayout choicesLayout) : base(itemView)
            {
                BodyTextView = bodyTextView;
                TimeTextView = timeTextView;
                ChoicesLayout = choicesLayout;
            }

            public void AddChoice(string text, Action selected)
            {
                var choice = new TextView(ItemView.Context) { Text = text, Clickable = true };
                choice.Click += (sender, e) => selected();
                choiceViews.Add(choice);
                ChoicesLayout.AddView(choice);
            }

            /// <summary>
            /// A recycled cell loses the choices of the message it showed before.
            /// </summary>
            public void ClearChoices()
            {
                foreach (var choice in choiceViews)
                {
                    ChoicesLayout?.RemoveView(choice);
                }
                choiceViews.Clear();
            }
        }
    }
}
