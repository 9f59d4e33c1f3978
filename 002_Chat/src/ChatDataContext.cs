/*
 * Holds the whole state of one customer chat session in static members and drives it over a
 * SignalR hub connection that uses long polling. InitializeAsync builds the connection, registers
 * the server callbacks in ProxySetUp and starts the session. The server then reports availability,
 * and the user's text moves through a scripted intake: full name, then email, then a reason picked
 * from a multiple-choice list. After that, free text is forwarded with the hub's SendMessage
 * method. Typed, scripted and server messages are all appended to the shared Messages collection,
 * which the views observe. CloseViewAsync sends a close message, clears the session fields and
 * disposes the connection so the next InitializeAsync starts fresh.
 */
using System;
using Android.App;
using Android.Content;
using Android.Net;
using Chat.Helpers;
using Chat.Models;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.AspNet.SignalR.Client.Transports;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using TelmeZo.Extensions;
using static Microsoft.AspNet.SignalR.Client.Transports.LongPollingTransport;

namespace Chat
{
    public static class ChatDataContext
    {
        /// <summary>
        /// The single live connection. SetUpHubConnectionUrl replaces it on each start and
        /// CloseViewAsync sets it to null, so members that read hubConnection.State expect
        /// InitializeAsync to have run first.
        /// </summary>
        private static HubConnection hubConnection;
        public static IHubProxy chatsonHubProxy { get; set; }
        public static string MobileAppDeviceType { get; set; }

        /// <summary>
        /// Public field that is null until InitializeAsync or RequestFullName creates it.
        /// CloseViewAsync replaces it with a new collection, so anything attached to one instance
        /// does not see the next.
        /// </summary>
        public static ObservableCollection<BotMessage> Messages;
        public static ChatUser ChatUser { get; set; }
        public static ChatAvailable ChatAvailability { get; set; }
        public static ChatReasonsResponse ChatReasons { get; set; }
        /// <summary>
        /// Gates whether OnChatReasons shows the reason list; within this class it is only ever
        /// cleared.
        /// </summary>
        public static bool HasPassedID { get; set; }
        /// <summary>
        /// Set when a server message says the agent left, on a hub error containing StatusCode 400,
        /// or on close. While it is set, typed text is not sent and incoming server messages are
        /// dropped.
        /// </summary>
        public static bool HasChatEnded { get; set; }
        /// <summary>
        /// Copied from each incoming server message and sent back with every user message and with
        /// the close message.
        /// </summary>
        private static string conversationId;
        public static ChatReason SelectedReason { get; set; }

        /// <summary>
        /// Uses LINQ Count, and gives 0 while Messages is null.
        /// </summary>
        public static int TotalMessages => Messages?.Count() ?? 0;
        /// <summary>
        /// Counts the rows not yet read, for example 5 messages with 2 marked read gives 3; it
        /// gives 0 while Messages is null.
        /// </summary>
        public static int UnreadMessages => Messages?.Where(x => !x.MessageRead)?.Count() ?? 0;
        /// <summary>
        /// Needs both the Connected state and a non-empty connection id, and gives false when there
        /// is no connection.
        /// </summary>
        public static bool IsConnected => hubConnection?.State == ConnectionState.Connected && !string.IsNullOrEmpty(hubConnection?.ConnectionId);

        /// <summary>
        /// Filled by the server's OnChatInitiated callback. While it holds a value, InitializeAsync
        /// treats the session as running and does not reconnect.
        /// </summary>
        private static string ChatInteractionId { get; set; }
        public static string FullName { get; set; }
        public static string CustomerEmail { get; set; }
        public static string CustomerPostCode { get; set; }
        public static string CustomerReferenceId { get; set; }
        /// <summary>
        /// When this is null, SetUpHubConnectionUrl falls back to a built-in address.
        /// </summary>
        public static string HubConnectionUrl { get; set; }
        /// <summary>
        /// Compared by text in ErrorReportingMessage so the offline notice is added at most once.
        /// </summary>
        public static string OfflineMessage { get; set; }

        /// <summary>
        /// Raised for each hub state change, and also with a Disconnected change built by hand on a
        /// 400 error.
        /// </summary>
        public static Action<StateChange> ChatStatusUpdate;
        public static Action<TypingStatus> ChatTypingUpdate;
        public static bool IsMinimised { get; set; }

        #region Interactions for the Notification Views

        /// <summary>
        /// Used when opening up the window, if there is a chat in progress it will mark all messages as read to remove the badge indicator
        /// </summary>
        public static void ReadAllMessages()
        {
            // Enumerates Messages directly, so it expects the collection to exist, as it does
            // after InitializeAsync.
            foreach (var msg in Messages)
            {
                msg.MessageRead = true;
            }
            // Refreshing the badge after the loop lets it reflect UnreadMessages, which is now 0.
            ChatService.MinimisedChatWindowView?.UpdateNotificationBadge(null, null);
        }

        #endregion

        #region ChatWindow interactions

        public static async Task OnChatReasonSelected(ChatReason selectedReason)
        {
            await OnChatReasonSelectedAsync(selectedReason);
        }

        public static bool HasMultipleChoiceMessageAlreadyBeenSelected(BotMessage botMessage)
        {
            // The newest multiple-choice question in Messages decides the answer. Last throws when
            // there is no such question.
            var multiMessage = Messages.Where(a => a.IsMultipleChoiceQuestion).Last();
            return multiMessage.SelectionConfirmed;
        }

        public static void SelectMultipleChoiceItem()
        {
            // Marks the newest question as confirmed, so
            // HasMultipleChoiceMessageAlreadyBeenSelected returns true for it afterwards.
            var multiMessage = Messages.Where(a => a.IsMultipleChoiceQuestion).Last();
            multiMessage.SelectionConfirmed = true;
        }

        public static async Task OnStringMessageSelected(string store)
        {
            // The text is echoed into Messages before the connection is checked, so the user sees
            // it even when sending fails, with the not-sent notice below it.
            SendMessageToServer(store);
            if (IsHubConnectionConnectedAsync())
            {
                try
                {
                    // Reads SelectedReason, which OnChatReasonSelectedAsync sets. If it is null
                    // the call throws, and the catch reports the message as not sent.
                    await SendMessageAsync(SelectedReason.ReasonID, SelectedReason.WorkgroupQueueName, SelectedReason, store);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    ErrorMessageNotSent();
                }
            }
            else
            {
                ErrorMessageNotSent();
            }
        }

        /// <summary>
        /// Routes typed text by stage. Empty text is ignored and an unavailable chat gets the
        /// disconnected notice. A chosen reason means normal conversation; otherwise the text
        /// belongs to the name and email intake.
        /// </summary>
        public static async Task SubmitTextMessageAsync(string messageText)
        {
            try
            {
                if (!string.IsNullOrEmpty(messageText))
                {
                    if (ChatAvailability?.IsChatAvailable == true)
                    {
                        if (SelectedReason != null)
                        {
                            await OnChatMessageSentAsync(messageText);
                        }
                        else
                        {
                            await PromptForEmail(messageText);
                        }
                    }
                    else
                    {
                        // SendRequestMessageAsync adds this bot line only while the hub is
                        // connected; otherwise nothing is shown.
                        await SendRequestMessageAsync("Sorry, your chat has disconnected. Please end the chat and start again.", false);
                    }
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        #endregion

        #region Chat Background operations

        public static void MinimizeView()
        {
            // AttemptChatDataContextSessionAsync reads this flag, so a later start only reopens
            // the connection and does not initiate a new chat.
            IsMinimised = true;
            // if we need to call anything down from the Droid Project we can do it here.
            MinimizeViewExt();
        }

        internal static async Task InitializeAsync(string mobileDeviceType)
        {
            // A chat interaction id means a session is already running, so a second call does not
            // open another connection. CloseViewAsync clears the id so the welvalin call starts fresh.
            if (string.IsNullOrEmpty(ChatInteractionId))
            {
                // Clears the end flag left by an earlier session, so sends and server messages are
                // accepted again.
                HasChatEnded = false;
                // An existing collection is kept rather than replaced.
                if (Messages == null)
                {
                    Messages = new ObservableCollection<BotMessage>();
                }

                MobileAppDeviceType = mobileDeviceType;
                // TryConnectToHubSessionsAsync catches every exception and shows a disconnected
                // notice instead, so this await does not throw for connection failures.
                await TryConnectToHubSessionsAsync();
            }
        }

        private static async Task TryConnectToHubSessionsAsync()
        {
            try 
            {
                // Order matters here. The connection must exist before the proxy, the network
                // proxy and the handlers are attached, and all of them are set before Start so no
                // early callback or state change is missed.
                SetUpHubConnectionUrl();

                ProxySetUp();

                ApplyNetworkProxySettings();

                hubConnection.StateChanged += HubConnection_StateChanged;

                hubConnection.Error += async delegate (Exception obj)
                {
                    // Only an error whose message contains "StatusCode: 400" ends the chat; other
                    // errors get no handling here.
                    if (obj.Message.Contains("StatusCode: 400"))
                    {
                        ErrorReportingMessage();
                        // A Disconnected change is raised by hand so listeners are told before the
                        // connection is stopped and disposed.
                        HubConnection_StateChanged(new StateChange(hubConnection.State, ConnectionState.Disconnected));
                        hubConnection.Stop();
                        hubConnection.Dispose();
                        HasChatEnded = true;
                    }
                };

                hubConnection.Reconnecting += async () =>
                    {
                        // Each reconnecting event starts the connection again with a new long
                        // polling transport.
                        await hubConnection.Start(new LongPollingTransport());
                    };

                // A false result means Start threw. The notice added then is the disconnected one,
                // not the offline one.
                if (!await AttemptChatDataContextSessionAsync())
                {
                    ErrorReportingMessage();
                }
            }
            catch(Exception ex)
            {
                ErrorReportingMessage();
            }
        }

        private static async Task OnChatMessageSentAsync(string messageText)
        {
            try
            {
                // The local echo comes first and the server send second; failures are caught and
                // only written to the console.
                SendMessageToServer(messageText);
                await SendMessageAsync(SelectedReason.ReasonID, SelectedReason.WorkgroupQueueName, SelectedReason, messageText);
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Wraps the text with the user, conversation id, target queue and interaction id, and
        /// sends it with the hub's SendMessage method.
        /// </summary>
        private static async Task SendMessageAsync(int reasonId, string targetQueueName, ChatReason chatReason, string messageText = "")
        {
            if (ChatUser == null)
            {
                // ChatUser is built only once. After that, the reasonId and chatReason arguments
                // no longer change the user that is sent.
                ChatUser = new ChatUser(CustomerReferenceId, CustomerEmail, FullName, reasonId, chatReason);
            }
            var message = new UserMessage(ChatUser, conversationId, targetQueueName, messageText, ChatInteractionId);

            // When the hub is disconnected or the chat has ended, nothing is sent and the not-sent
            // notice is added instead.
            if (IsHubConnectionConnectedAsync() && !HasChatEnded)
            {
                try
                {
                    await chatsonHubProxy.Invoke("SendMessage", message);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    ErrorMessageNotSent();
                }
            }
            else
            {
                ErrorMessageNotSent();
            }
        }

        /// <summary>
        /// Only adds a local row to Messages; it makes no hub call.
        /// </summary>
        private static void SendMessageToServer(string message)
        {
            BotMessage botMessage = new BotMessage();
            botMessage.createdAt = System.DateTime.Now;
            botMessage.ChatInteractionId = ChatInteractionId;
            // A row is flagged as the user's only when it has text and the chat is live. The ended
            // notice is shown as a non-user row.
            botMessage.isUserMessage = !string.IsNullOrEmpty(message) && !HasChatEnded;
            if (!string.IsNullOrEmpty(message) && !HasChatEnded)
            {
                botMessage.Text = message;
                Messages.Add(botMessage);
            }
            else if (HasChatEnded)
            {
                botMessage.Text = "This chat has ended. Please close the window and reopen to restart chat.";
                Messages.Add(botMessage);
            }
        }

        private static async Task SendRequestMessageAsync(string Message, bool IsMultipleChoice)
        {
            try
            {
                if (IsHubConnectionConnectedAsync())
                {
                    // Waits one second before adding the scripted reply. Nothing is added when the
                    // hub is not connected.
                    await Task.Delay(1000);
                    BotMessage botMessage = new BotMessage
                    {
                        createdAt = System.DateTime.Now,
                        Text = Message,
                        IsMultipleChoiceQuestion = IsMultipleChoice,
                        ChatReasons = IsMultipleChoice ? ChatReasons : null
                    };
                    botMessage.ChatInteractionId = ChatInteractionId;
                    Messages.Add(botMessage);
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        private static void ErrorMessageNotSent()
        {
            // Adds a retry notice to Messages; the failed message itself is not resent.
            PopulateServerChatMessageAndSend(new BotMessage(new ChatAvailable() { IsChatAvailable = true, MessageText = "Sorry, it seems your chat message hasn't sent. Please try again." }));
        }

        /// <summary>
        /// Synchronous despite its name. Only Connected counts as connected, so Connecting and
        /// Reconnecting give false. It reads hubConnection.State, so it needs a connection object.
        /// </summary>
        private static bool IsHubConnectionConnectedAsync()
        {
            switch (hubConnection.State)
            {
                case ConnectionState.Connected: return true;
                case ConnectionState.Connecting:
                case ConnectionState.Reconnecting:
                case ConnectionState.Disconnected:
                default: return false;
            }
        }

        /// <summary>
        /// First text with no FullName stored becomes the name and triggers the email prompt; later
        /// text goes to email validation.
        /// </summary>
        private static async Task PromptForEmail(string messageText)
        {
            try
            {
                SendMessageToServer(messageText);
                if (!string.IsNullOrEmpty(FullName))
                {
                    await RequestEmailAddressOrContinueJourney(messageText);
                }
                else
                {
                    // Any non-empty text is accepted as the name, without checks.
                    FullName = messageText;
                    await RequestEmailAddress(messageText);
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        private static async Task RequestEmailAddressOrContinueJourney(string messageText)
        {
            try
            {
                // Once an email is stored, further text sent before a reason is picked is echoed
                // but gets no reply.
                if (string.IsNullOrEmpty(CustomerEmail))
                {
                    // A valid address is stored and followed by the reason question; otherwise the
                    // user is asked again.
                    if (messageText.IsValidEmail())
                    {
                        CustomerEmail = messageText;
                        await DisplayHowCanIHelpMessage(messageText);
                    }
                    else
                    {
                        await SendRequestMessageAsync("Sorry that email is not valid, please provide your email address.", false);
                    }
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Uses an exact text match, and keeps the scripted prompts from being added twice.
        /// </summary>
        private static bool DoesMessageExist(string messagesText)
        {
            return Messages.Any(a => a.Text == messagesText);
        }

        private static async Task RequestEmailAddress(string messageText)
        {
            try
            {
                if (!DoesMessageExist("Can I also take your email?"))
                {
                    await SendRequestMessageAsync("Can I also take your email?", false);
                }
            }catch(Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        private static void ShowChatUnavailableMessage(string message)
        {
            // The same unavailable text is shown at most once per Messages collection.
            if (Messages.Count(a => a.Text == message) == 0)
            {
                PopulateServerChatMessageAndSend(new BotMessage(new ChatAvailable() { IsChatAvailable = false, MessageText = message }));
            }
        }

        private static void ErrorReportingMessage(bool chatIsOffline = false)
        {
            // Adds at most one disconnected or offline notice. If either text is already in
            // Messages, nothing is added; for example, once the offline notice is shown, a later
            // disconnect adds nothing.
            if (Messages.Count(a => a.Text == OfflineMessage) == 0)
            {
                if (Messages.Count(a => a.Text == "Sorry, your chat has disconnected. Please end the chat and start again.") == 0)
                {
                    PopulateServerChatMessageAndSend(new BotMessage(new ChatAvailable() { IsChatAvailable = false, MessageText = chatIsOffline ? OfflineMessage : "Sorry, your chat has disconnected. Please end the chat and start again." }));
                }
            }
        }

        private static void SetUpHubConnectionUrl()
        {
            // A null URL uses the built-in address, while an empty string is passed to
            // HubConnection as it stands.
            hubConnection = HubConnectionUrl != null ?
                            new HubConnection(HubConnectionUrl) :
                            new HubConnection("https://chat.retailer.example/");
        }

        private static async Task<bool> AttemptChatDataContextSessionAsync()
        {
            try
            {
                // Only a start that is not minimised asks the server to initiate a chat and check
                // availability.
                if (!IsMinimised)
                {
                    await hubConnection.Start(new LongPollingTransport());
                    await ChatInitiateAsync();
                }
                else
                {
                    // Hub connection needs to stay alive if chat is minimised, but the chat is not initiated again.
                    await hubConnection.Start(new LongPollingTransport());
                }
                // Returns true once Start has succeeded. ChatInitiateAsync catches its own errors,
                // so they do not change this result.
                return true;
            }
            catch(Exception)
            {
                // Failed
                return false;
            }
        }

        private static void HubConnection_StateChanged(StateChange obj)
        {
            ChatStatusUpdate?.Invoke(obj);
        }

        private static void CreateTypingIndicator(TypingStatus typingStatus)
        {
            // Adds one "Typing" row only when the server says typing and no such row exists yet.
            if (typingStatus.isTyping && !Messages.Any(a => a.IsTypingIdentifier))
            {
                BotMessage botTypingIdentifier = new BotMessage();
                botTypingIdentifier.IsTypingIdentifier = true;
                botTypingIdentifier.isUserMessage = false;
                botTypingIdentifier.Text = "Typing";
                Messages.Add(botTypingIdentifier);
            }
            else if (!typingStatus.isTyping)
            {
                // At most one typing row is added. A stop event removes every typing row, and
                // does nothing when there is none.
                foreach (var typingRow in Messages.Where(a => a.IsTypingIdentifier).ToList())
                {
                    Messages.Remove(typingRow);
                }
            }
        }

        #endregion

        #region Chat proxy interactions

        private static void ProxySetUp()
        {
            // Each On call maps a server event name to a handler. The names have to match what the
            // hub sends, or the handler is never called.
            chatsonHubProxy = hubConnection.CreateHubProxy("ChatsonHub");
            // Availability starts the intake, reasons are stored, the saved-user callback records
            // the reference id, and the initiated callback supplies the interaction id.
            chatsonHubProxy.On<ChatAvailable>("OnIsChatAvailable", async (chatAvailable) => await OnChatAvailableResponse(chatAvailable));
            chatsonHubProxy.On<ChatReasonsResponse>("OnChatReasons", OnChatReasons);
            chatsonHubProxy.On<string>("OnChatUserInfoSave", (refId) => OnChatUserInfoSave(refId));
            chatsonHubProxy.On<string>("OnChatInitiated", ChatInitFinished);
            chatsonHubProxy.On<TypingStatus>("typingStatusChange", (typingStatus) =>
            {
                CreateTypingIndicator(typingStatus);
            });
            chatsonHubProxy.On<BotMessage>("chatsonResponse", async (message) => await OnChatsonResponseAsync(message));
        }

        private static void ChatInitFinished(string refId)
        {
            // While this id is set, InitializeAsync does not open another connection.
            ChatInteractionId = refId;
        }

        private static void OnChatUserInfoSave(string refId)
        {
            CustomerReferenceId = refId;
            if (ChatUser == null)
            {
                // Builds the user only when none exists, reading SelectedReason, which is set
                // before SendChatUserInformation is invoked.
                ChatUser = new ChatUser(CustomerReferenceId, CustomerEmail, FullName, SelectedReason.ReasonID, SelectedReason);
            }
            // Makes sure an existing ChatUser also carries the new reference id.
            ChatUser.ReferenceID = CustomerReferenceId;
        }

        private static async Task ChatInitiateAsync()
        {
            try
            {
                // Initiation is awaited before the availability request; the answer comes back
                // through OnIsChatAvailable.
                await chatsonHubProxy.Invoke("OnChatInitiate");
                await chatsonHubProxy.Invoke("IsChatAvailable", new ChatAvailableParam() { Department = "Enquiries", ChatInteractionId = new Guid().ToString(), MobileAppDevice = MobileAppDeviceType });
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        private static async Task OnChatAvailableResponse(ChatAvailable chatAvailable)
        {
            // An available chat is stored, then reasons are requested if connected and the name is
            // asked once. When the chat is unavailable and has no text, the offline notice is
            // shown; when it has text, that text is shown once.
            if (chatAvailable?.IsChatAvailable == true)
            {
                ChatAvailability = chatAvailable;

                if (IsHubConnectionConnectedAsync())
                {
                    // The reasons arrive later through OnChatReasons.
                    await chatsonHubProxy.Invoke("GetChatReasons");
                }

                // A name already given skips the prompt.
                if (FullName == null)
                {
                    RequestFullName();
                }
            }
            else if (string.IsNullOrEmpty(chatAvailable.MessageText))
            {
                ErrorReportingMessage(true);
            }
            else
            {
                ShowChatUnavailableMessage(chatAvailable.MessageText);
            }
        }

        private static void RequestFullName()
        {
            try
            {
                // Creates Messages if the availability callback runs before the collection exists.
                if (Messages == null)
                {
                    Messages = new ObservableCollection<BotMessage>();
                }
                if (Messages?.Count(a => a.Text == "Hi, please can I take your full name?") == 0)
                {
                    BotMessage message = new BotMessage();
                    message.createdAt = System.DateTime.Now;
                    message.Text = "Hi, please can I take your full name?";
                    Messages.Add(message);
                }
            }
            catch (Exception)
            {
                // If the duplicate check throws, the prompt is added without it.
                BotMessage message = new BotMessage();
                message.createdAt = System.DateTime.Now;
                message.Text = "Hi, please can I take your full name?";
                Messages.Add(message);
            }
        }

        private static void OnChatReasons(ChatReasonsResponse reasonsResponse)
        {
            ChatReasons = reasonsResponse;
            // A non-empty list is shown only while HasPassedID is true, and an empty list gives
            // the offline notice. A null response is only stored.
            if (reasonsResponse?.ChatReason.Count > 0 && HasPassedID)
            {
                PopulateServerChatMessageAndSend(new BotMessage(reasonsResponse));
            }
            else if (reasonsResponse?.ChatReason.Count == 0)
            {
                ErrorReportingMessage(true);
            }
        }

        private static ChatUser PrepareUser(ChatReason selectedReason)
        {
            // Builds a new user on each call, unlike SendMessageAsync, which reuses ChatUser.
            return new ChatUser(CustomerReferenceId, CustomerEmail, FullName, selectedReason.ReasonID, selectedReason);
        }

        private static async Task OnChatReasonSelectedAsync(ChatReason selectedReason)
        {
            // Set before any send, because SendMessageAsync, OnStringMessageSelected and
            // OnChatUserInfoSave all read it.
            SelectedReason = selectedReason;
            // The reason text is echoed as the user's own reply.
            SendMessageToServer(selectedReason.Reason);
            if (IsHubConnectionConnectedAsync())
            {
                try
                {
                    await PrepareUserAndSendMessageAsync(selectedReason);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    ErrorMessageNotSent();
                }
            }
            else
            {
                ErrorMessageNotSent();
            }
        }

        private static async Task PrepareUserAndSendMessageAsync(ChatReason selectedReason)
        {
            try
            {
                // User details are sent first, then the reason text goes as the first message to
                // the reason's queue.
                await chatsonHubProxy.Invoke("SendChatUserInformation", PrepareUser(selectedReason));
                await SendMessageAsync(selectedReason.ReasonID, selectedReason.WorkgroupQueueName, selectedReason, selectedReason.Reason);
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex);
                ErrorMessageNotSent();
            }
        }

        private static async Task NotifyChatMessageSeenAsync(BotMessage botMessage)
        {
            try
            {
                // Acknowledges the received server message by its message id and conversation id.
                await chatsonHubProxy?.Invoke("AcknowledgeAgentMessage", new UserMessageSeen(botMessage.MessageId, botMessage.ConversationId));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        private static void DisplayMultipleChoiceQuestion(BotMessage botMessage)
        {
            if (!HasChatEnded)
            {
                // Replaces the empty text so the options row has a caption.
                botMessage.Text = "Please select from the following";
                PopulateServerChatMessageAndSend(botMessage);
            }
        }

        private static async Task OnChatsonResponseAsync(BotMessage botMessage)
        {
            try
            {
                // Messages that arrive after the end are dropped and not acknowledged.
                if (HasChatEnded)
                {
                    return;
                }

                // Keeps the latest conversation id for later sends and for the close message.
                conversationId = botMessage.ConversationId;

                await NotifyChatMessageSeenAsync(botMessage);

                // Any action at all makes the message a choice message.
                botMessage.IsMultipleChoiceQuestion = botMessage.action != null;
                // Manually adding YES/NO for thumbs up / down, so do not expose message text to the customer
                if (botMessage?.action?.type == "DisplayThumbs")
                {
                    botMessage.action.options = new System.Collections.Generic.List<string>()
                {"YES", "NO"};
                }

                // Display multiple choice options and do not display message.
                if (string.IsNullOrEmpty(botMessage.Text))
                {
                    DisplayMultipleChoiceQuestion(botMessage);
                }
                else
                {
                    PopulateServerChatMessageAndSend(botMessage);
                    // Reassigned on every text message. A text containing "has left the chat
                    // conversation" ends the chat, and any other text sets the flag back to false.
                    HasChatEnded = botMessage.Text.Contains("has left the chat conversation");
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        private static void PopulateServerChatMessageAndSend(BotMessage botMessage)
        {
            // Marks the row unread so it counts in UnreadMessages, and stamps it with the current
            // interaction id and local time.
            botMessage.MessageRead = false;
            botMessage.ChatInteractionId = ChatInteractionId;
            botMessage.createdAt = System.DateTime.Now;
            Messages.Add(botMessage);
        }

        private static async Task DisplayHowCanIHelpMessage(string messageText)
        {
            try
            {
                if (!DoesMessageExist("What can we help you with today?"))
                {
                    await SendRequestMessageAsync("What can we help you with today?", true);
                }
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        private static async Task SendChatCloseMessage(ChatUser closedChatUser, string closedConversationId, string closedChatInteractionid)
        {
            // Uses the three-argument UserMessage on the same SendMessage hub method. When the hub
            // is not connected, nothing is sent and nothing is shown.
            var message = new UserMessage(closedChatUser, closedConversationId, closedChatInteractionid);
            if (IsHubConnectionConnectedAsync())
            {
                try
                {
                    await chatsonHubProxy.Invoke("SendMessage", message);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }

        public static async Task CloseViewAsync()
        {
            try
            {
                // Set first, so a server message that arrives during the close is dropped.
                HasChatEnded = true;
                // Sent before the fields are cleared, because it needs the current user and ids.
                await SendChatCloseMessage(ChatUser, conversationId, ChatInteractionId);
                ChatUser = null;
                ChatReasons = null;
                // A new collection rather than Clear, so views bound to the old instance stop
                // receiving updates.
                Messages = new ObservableCollection<BotMessage>();               
                HasPassedID = false;
                SelectedReason = null;
                conversationId = null;
                FullName = null;
                CustomerEmail = null;
                CustomerPostCode = null;
                // Clearing the id lets the next InitializeAsync open a new connection.
                ChatInteractionId = null;
                IsMinimised = false;
                ChatService.MinimisedChatWindowView?.Hide();
                // After this, members that read hubConnection.State need InitializeAsync again
                // before use.
                hubConnection.Dispose();
                hubConnection = null;
                // if we need to call anything down from the Droid Project we can do it here.
                CloseViewExt();
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        private static void CloseViewExt()
        {
            ChatService.NotificationviewContainer.CheckMinimiseVisual();
        }

        private static void MinimizeViewExt()
        {
            // Minimising marks every message read before the notification visual is refreshed.
            ReadAllMessages();
            ChatService.NotificationviewContainer.CheckMinimiseVisual();
        }

        #endregion

        #region Network Proxy Configuration

        private static void ApplyNetworkProxySettings()
        {
            // Android proxy settings are managed on the host. If a proxy host and port are
            // defined there then we pass that through to the hub connection on startup
            var connManager = Application.Context.GetSystemService(Context.ConnectivityService) as ConnectivityManager;
            if (connManager != null)
            {
                // With no default proxy, the host becomes an empty string and the port 0.
                var proxyHost = connManager?.DefaultProxy?.Host ?? string.Empty;
                var proxyPort = connManager?.DefaultProxy?.Port ?? 0;
                // Only a non-empty host sets a WebProxy; otherwise the connection keeps its
                // default settings.
                if (!string.IsNullOrEmpty(proxyHost))
                {
                    hubConnection.Proxy = new WebProxy(proxyHost, proxyPort);
                }
            }
        }

        #endregion
    }
}
