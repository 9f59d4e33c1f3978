// Stand-in for the customer-service chat server: the "ChatsonHub" SignalR 2 hub over long polling (negotiate, connect, start, send, poll, reconnect, abort, ping) with an advisor that answers from the data set.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Backend
{
	public sealed partial class ChatData
	{
		public string Opens { get; set; }
		public string Closes { get; set; }
		public string ClosedMessage { get; set; }
		public string AgentName { get; set; }
		public List<ChatReasonDef> Reasons { get; set; }
	}

	public sealed partial class ChatReasonDef
	{
		public int ReasonID { get; set; }
		public string Reason { get; set; }
		public string WorkgroupQueueName { get; set; }
		public string WAWelcomeTextFlag { get; set; }
	}

	public sealed partial class ChatConnection
	{
		public string Id;
		public long Cursor;
		public readonly List<JsonNode> Pending = new List<JsonNode>();
		public readonly SemaphoreSlim Signal = new SemaphoreSlim(0);
		public bool Started;
		public bool Aborted;
		public bool Ended;
		public string InteractionId;
		public string ConversationId;
		public string ReferenceId;
		public string FullName;
		public string Email;
		public ChatReasonDef Reason;
		public int MessageCount;
		public readonly HashSet<string> Seen = new HashSet<string>();
	}

	public static partial class Program
	{
		public static readonly ChatData ChatConfig = Load<ChatData>("chat.json");
		public static readonly Dictionary<string, ChatConnection> ChatConnections = new Dictionary<string, ChatConnection>();
		private static int chatReferenceCounter = 7000;
		private const string HubName = "ChatsonHub";

		public static string ChatOfflineText()
		{
			return Fill(ChatConfig.ClosedMessage, new Dictionary<string, string> { ["Opens"] = ChatConfig.Opens, ["Closes"] = ChatConfig.Closes });
		}

		private static bool ChatOpen()
		{
			var now = DateTime.Now.TimeOfDay;
			return now >= TimeSpan.Parse(ChatConfig.Opens) && now < TimeSpan.Parse(ChatConfig.Closes);
		}

		private static void MapChat(WebApplication app)
		{
			app.MapMethods("/chat/signalr/{action}", new[] { "GET", "POST" }, async (HttpContext c, string action) =>
			{
				switch (action.ToLowerInvariant())
				{
					case "negotiate":
						return Negotiate(c);
					case "ping":
						return Json(new { Response = "pong" });
				}
				var connection = FindChatConnection(c);
				if (connection == null)
				{
					return Results.BadRequest();
				}
				switch (action.ToLowerInvariant())
				{
					case "connect":
						return Json(new { C = Cursor(connection), S = 1, M = new object[0] });
					case "start":
						connection.Started = true;
						return Json(new { Response = "started" });
					case "poll":
					case "reconnect":
						return await Poll(c, connection);
					case "send":
						JsonNode data;
						try
						{
							data = JsonNode.Parse(await SendData(c));
						}
						catch (Exception)
						{
							return Results.BadRequest();
						}
						return Json(Invoke(c, connection, data));
					case "abort":
						// The token stays good, as a SignalR server checks it by itself: a poll that comes after the abort gets no messages, not an error.
						connection.Aborted = true;
						connection.Signal.Release();
						return Results.Ok();
					default:
						return Results.NotFound();
				}
			});
		}

		/// <summary>The "data" field of the send request (a form post; read from the raw body when the client sends no content type).</summary>
		private static async Task<string> SendData(HttpContext c)
		{
			if (c.Request.HasFormContentType)
			{
				return (await c.Request.ReadFormAsync())["data"].ToString();
			}
			using var reader = new System.IO.StreamReader(c.Request.Body);
			var body = await reader.ReadToEndAsync();
			var fields = Microsoft.AspNetCore.WebUtilities.QueryHelpers.ParseQuery(body);
			return fields.TryGetValue("data", out var value) ? value.ToString() : body;
		}

		private static IResult Negotiate(HttpContext c)
		{
			var hubs = Query(c, "connectionData");
			if (hubs == null || !hubs.Contains(HubName, StringComparison.OrdinalIgnoreCase))
			{
				return Results.BadRequest();
			}
			var connection = new ChatConnection { Id = Guid.NewGuid().ToString() };
			lock (Gate)
			{
				ChatConnections[connection.Id] = connection;
			}
			// The connection token is simply the connection id here, whereas a SignalR 2 server
			// hands out a protected token that is not the same string as the ConnectionId and must
			// unprotect it on each request.
			return Json(new
			{
				Url = c.Request.PathBase + "/chat/signalr",
				ConnectionToken = connection.Id,
				ConnectionId = connection.Id,
				KeepAliveTimeout = 20.0,
				DisconnectTimeout = 30.0,
				ConnectionTimeout = 110.0,
				TryWebSockets = false,
				ProtocolVersion = Query(c, "clientProtocol") ?? "1.4",
				TransportConnectTimeout = 5.0,
				LongPollDelay = 0.0
			});
		}

		private static ChatConnection FindChatConnection(HttpContext c)
		{
			var token = Query(c, "connectionToken");
			lock (Gate)
			{
				// Only the longPolling transport finds a connection, so any other transport gets
				// 400. A SignalR 2 server also serves serverSentEvents, foreverFrame and
				// webSockets for the same token.
				return token != null && ChatConnections.TryGetValue(token, out var connection) && Query(c, "transport") == "longPolling" ? connection : null;
			}
		}

		private static string Cursor(ChatConnection connection)
		{
			return "c-" + connection.Cursor;
		}

		/// <summary>Holds the poll until the hub has something for the client (or 20 s pass), then hands over everything queued.</summary>
		private static async Task<IResult> Poll(HttpContext c, ChatConnection connection)
		{
			// A poll is held for at most 20 s in this stub, whereas a SignalR 2 long-polling
			// server holds it for up to the connection timeout, which is the 110 s that negotiate
			// advertises.
			var deadline = DateTime.UtcNow.AddSeconds(20);
			while (true)
			{
				lock (connection.Pending)
				{
					if (connection.Pending.Count > 0)
					{
						var messages = connection.Pending.ToList();
						connection.Pending.Clear();
						connection.Cursor += messages.Count;
						return Json(new { C = Cursor(connection), M = messages });
					}
				}
				var left = deadline - DateTime.UtcNow;
				if (left <= TimeSpan.Zero || connection.Aborted)
				{
					break;
				}
				try
				{
					await connection.Signal.WaitAsync(left, c.RequestAborted);
				}
				catch (OperationCanceledException)
				{
					break;
				}
			}
			return Json(new { C = Cursor(connection), M = new object[0] });
		}

		private static void Push(ChatConnection connection, string method, object argument)
		{
			lock (connection.Pending)
			{
				connection.Pending.Add(new JsonObject { ["H"] = HubName, ["M"] = method, ["A"] = new JsonArray(System.Text.Json.JsonSerializer.SerializeToNode(argument)) });
			}
			connection.Signal.Release();
		}

		/// <summary>A hub invocation {"H","M","A","I"}: answered with {"I"} (or {"I","E"} for an unknown method), its callbacks queued for the next poll.</summary>
		private static object Invoke(HttpContext c, ChatConnection connection, JsonNode data)
		{
			var id = data?["I"]?.ToString() ?? "0";
			var method = (string)data?["M"];
			var args = data?["A"] as JsonArray ?? new JsonArray();
			if (!string.Equals((string)data?["H"], HubName, StringComparison.OrdinalIgnoreCase))
			{
				return new { I = id, E = "'" + (string)data?["H"] + "' Hub could not be resolved." };
			}
			var arg = args.Count > 0 ? args[0] : null;
			switch (method)
			{
				case "OnChatInitiate":
					connection.InteractionId = Guid.NewGuid().ToString();
					Push(connection, "OnChatInitiated", connection.InteractionId);
					break;
				case "IsChatAvailable":
					var open = ChatOpen();
					Push(connection, "OnIsChatAvailable", new
					{
						IsChatAvailable = open,
						MessageText = open ? $"You are chatting with {ChatConfig.AgentName}." : ChatOfflineText(),
						Date = DateTime.Now,
						TargetQueueName = (string)arg?["Department"]
					});
					break;
				case "GetChatReasons":
					Push(connection, "OnChatReasons", new { ChatReason = ChatConfig.Reasons.Select(r => new { Selected = false, r.ReasonID, r.Reason, r.WorkgroupQueueName, r.WAWelcomeTextFlag }).ToList() });
					break;
				case "SendChatUserInformation":
					connection.FullName = (string)arg?["FullName"];
					connection.Email = (string)arg?["EmailAddress"];
					connection.Reason = ChatConfig.Reasons.FirstOrDefault(r => r.ReasonID == ((int?)arg?["ReasonID"] ?? 0));
					connection.ReferenceId = "CR" + Interlocked.Increment(ref chatReferenceCounter);
					Push(connection, "OnChatUserInfoSave", connection.ReferenceId);
					break;
				case "SendMessage":
					Respond(connection, arg);
					break;
				case "AcknowledgeAgentMessage":
					var seen = (string)arg?["MessageID"];
					if (seen != null)
					{
						connection.Seen.Add(seen);
					}
					break;
				default:
					return new { I = id, E = $"'{method}' method could not be resolved." };
			}
			return new { I = id };
		}

		private static void Respond(ChatConnection connection, JsonNode message)
		{
			connection.ConversationId ??= "cv" + Guid.NewGuid().ToString("N").Substring(0, 12);
			var user = message?["ChatUser"];
			connection.FullName ??= (string)user?["FullName"];
			connection.Reason ??= ChatConfig.Reasons.FirstOrDefault(r => r.ReasonID == ((int?)user?["ReasonID"] ?? 0));
			var text = ((string)message?["Text"] ?? "").Trim();
			var firstName = (connection.FullName ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries).FirstOrDefault() ?? "there";
			object action = null;
			string reply;
			if ((string)message?["Action"] == "ExitChat")
			{
				connection.Ended = true;
				reply = $"Thanks for chatting, {firstName}. Your reference is {connection.ReferenceId ?? connection.ConversationId}.";
				action = new { type = "disconnect", isDisconnect = true, isClientAction = false };
			}
			else if (connection.Ended)
			{
				reply = "This chat has ended. Please start a new chat if you need more help.";
			}
			else if (connection.MessageCount == 0 && connection.Reason != null)
			{
				reply = $"Hi {firstName}, I'm {ChatConfig.AgentName} from the {connection.Reason.WorkgroupQueueName} team. You'd like help with \"{connection.Reason.Reason}\" - how can I help?";
			}
			else
			{
				reply = AdvisorAnswer(text, firstName);
			}
			connection.MessageCount++;
			// An advisor doesn't type to a customer who has left.
			if (!connection.Ended)
			{
				Push(connection, "typingStatusChange", new { isTyping = true, isOrderAwaiting = false, awaitingIndicatorFor = 0, typingUser = 2 });
			}
			Push(connection, "chatsonResponse", new
			{
				Text = reply,
				MessageId = "m" + connection.MessageCount,
				isUserMessage = false,
				ConversationId = connection.ConversationId,
				ChatInteractionId = connection.InteractionId,
				createdAt = DateTime.Now,
				MemberType = "Agent",
				action
			});
			if (!connection.Ended)
			{
				Push(connection, "typingStatusChange", new { isTyping = false, isOrderAwaiting = false, awaitingIndicatorFor = 0, typingUser = 2 });
			}
		}

		/// <summary>Answers stock questions (an item number), store questions (a town) and delivery questions from the data set.</summary>
		private static string AdvisorAnswer(string text, string firstName)
		{
			var lower = text.ToLowerInvariant();
			var code = Regex.Match(lower, "\\b(\\d{3})-?(\\d{3})\\b");
			if (code.Success && FindProduct(code.Groups[1].Value + code.Groups[2].Value) is { } p)
			{
				lock (Gate)
				{
					var inStock = p.Options.Where(o => o.Stock > 0).Select(o => o.Name).ToList();
					var soldOut = p.Options.Where(o => o.Stock <= 0).Select(o => o.Name).ToList();
					return $"{p.Name} in {p.Colour} ({p.Dashed}) is {PriceText(p)}. " + (inStock.Count > 0 ? $"In stock: {string.Join(", ", inStock)}." : "It is sold out.") + (soldOut.Count > 0 ? $" Sold out: {string.Join(", ", soldOut)} - you can ask to be emailed when it is back." : "");
				}
			}
			var store = Stores.Stores.FirstOrDefault(s => lower.Contains(s.Address["Town"].ToLowerInvariant()) || lower.Contains(s.BranchName));
			if (store != null)
			{
				var day = Days[(int)DateTime.Now.DayOfWeek];
				return store.IsComingSoon == 1 ? $"Our {store.Address["Town"]} store is opening soon." : $"Our {store.Address["Town"]} store ({store.Address["Centre"]}) is open {store.Hours[day][0]} to {store.Hours[day][1]} today. Call {store.Telephone}.";
			}
			if (lower.Contains("deliver") || lower.Contains("postage"))
			{
				return $"Standard delivery is {Money(Catalogue.Currency.Symbol, Catalogue.Delivery.Charge)}, free on orders over {Money(Catalogue.Currency.Symbol, Catalogue.Delivery.FreeOver)}.";
			}
			if (lower.Contains("order"))
			{
				return "You can follow every order in My Account under Order Tracking. If it hasn't arrived, tell me the order number.";
			}
			return $"Thanks {firstName}, I've noted: \"{text}\". An advisor will pick this up shortly.";
		}
	}
}
