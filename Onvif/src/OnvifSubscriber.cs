/*
 * Holds the state of one ONVIF event subscription. The constructor parses topic and message
 * filters from the subscribe request, adds the instance to the shared
 * OnvifSubscriptionManager.Subscribers list, and starts a one-shot timer whose expiry removes it
 * from that list unless Renew restarts the countdown first. AddBufferEvent builds an
 * EventBuffer/Begin notification and runs it through the manager's filter. It then either pushes
 * the notification to the consumer endpoint via SendNotification on a background task, or queues
 * it in EventStorage to be pulled later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Threading.Tasks;
using System.Timers;
using System.Xml;
using Onvif.Behaviors;
using Onvif.Device;
using Onvif.Event;
using Onvif.Imaging;
using Onvif.Media;
using Onvif.Ptz;
using DateTime = System.DateTime;

namespace Onvif
{
	public partial class OnvifService : IDevice, IImaging, IMedia, IPTZ, IEventService, EventPortType, NotificationProducer, PullPointSubscription, SubscriptionManager, PullSubscriptionManager
	{
	}

	public class OnvifSubscriber : IDisposable
	{
		public System.Timers.Timer  SubscriberTimeoutTimer { get; set; }            

		public List<string>         TopicFilters           { get; set; }             
		public string               MessageFilter          { get; set; }            

		public EndpointReferenceType ConsumerEndpoint      { get; set; }            
		public bool                  UseReverseOrder       { get; set; }            

		public List<NotificationMessageHolderType> EventStorage { get; set; }       
		public DateTime              BufferStartUtc        { get; set; }            

		public Guid                  Id                    { get; }                 

		public DateTime              LastPullTimeUtc       { get; set; }            

		public DateTime              TimeoutUtc            { get; set; }            
		public TimeSpan              TimeoutLength         { get; }                 

		/// <summary>
		/// A null filters argument or a missing TopicExpression element leaves TopicFilters empty,
		/// and a missing MessageContent element leaves MessageFilter null.
		/// </summary>
		public OnvifSubscriber(FilterType filters, TimeSpan timeout, EndpointReferenceType refEndpoint)
		{
			var currentTime      = DateTime.UtcNow;

			Id                   = Guid.NewGuid();
			BufferStartUtc       = currentTime;

			TimeoutLength        = timeout;
			ConsumerEndpoint     = refEndpoint;
			UseReverseOrder      = false;
			EventStorage         = new List<NotificationMessageHolderType>();

			// Only the first TopicExpression element is used. Its inner XML loses newlines and
			// every "//." sequence, has runs of spaces collapsed to one, and is split on '|'; for
			// example "tns1:A//.|tns1:B" becomes ["tns1:A", "tns1:B"].
			var topicFiltersItem = filters?.Any?.FirstOrDefault(item => item.LocalName == "TopicExpression");

			if (topicFiltersItem is not null)
			{
				string topicEx   = topicFiltersItem.InnerXml.Replace("\n", "").Trim().Replace("//.", "");
				topicEx          = System.Text.RegularExpressions.Regex.Replace(topicEx, " {2,}", " ");

				TopicFilters     = topicEx.Split('|').ToList();
			}
			else
				TopicFilters = new List<string>();

			var msgFilterItem = filters?.Any?.FirstOrDefault(item => item.LocalName == "MessageContent");
			if (msgFilterItem is not null)
				MessageFilter = msgFilterItem.InnerText.Trim();

			//the timer interval cannot exceed int.MaxValue milliseconds
			if (TimeoutLength.TotalMilliseconds > int.MaxValue)
				TimeoutLength = new TimeSpan(0, 0, 0, 0, int.MaxValue);

			// The interval is the clamped TimeoutLength, so TimeoutUtc below and the timer both
			// count down from the same span.
			SubscriberTimeoutTimer                       = new System.Timers.Timer(TimeoutLength.TotalMilliseconds);
			SubscriberTimeoutTimer.Elapsed               += SubscriberTimeoutTimerOnElapsed;

			TimeoutUtc                                   = currentTime.Add(TimeoutLength);
			LastPullTimeUtc                              = currentTime;

			// With AutoReset false the timer fires once per start; only Renew starts it again
			// after an expiry or before one.
			SubscriberTimeoutTimer.Enabled               = true;
			SubscriberTimeoutTimer.AutoReset             = false;
			SubscriberTimeoutTimer.SynchronizingObject   = null;

			// Construction itself registers the subscriber, so every new instance becomes visible
			// to the manager at once.
			OnvifSubscriptionManager.Subscribers.Add(this);

			Plugin.Log.Debug("New Subsription Endpoint Created: {0}", Id);
		}

		public void Dispose()
		{
			// Releases only the timer.
			SubscriberTimeoutTimer?.Dispose();
		}


		private void SubscriberTimeoutTimerOnElapsed(object           sender,
		                                             ElapsedEventArgs elapsedEventArgs)
		{
			Plugin.Log.Debug("Subsription Timed Out: {0}", Id);
			// SynchronizingObject is null, so this runs on a thread-pool thread.
			OnvifSubscriptionManager.Subscribers.Remove(this);
		}


		public void Renew()
		{
			// Stopping then starting resets the countdown to the full interval; TimeoutUtc is
			// recomputed to match.
			SubscriberTimeoutTimer.Stop();
			SubscriberTimeoutTimer.Start();

			TimeoutUtc = DateTime.UtcNow.Add(TimeoutLength);
		}

		public void AddBufferEvent()
		{
			var buffEvent = new NotificationMessageHolderType();

			buffEvent.Topic = new TopicExpressionType
			                  {
				                  Any = new XmlNode[1]
					                  ,
				                  Dialect = "http://www.onvif.org/ver10/tev/topicExpression/ConcreteSet" //ONVIF specific dialect
			                  };
			// The document serves only as a node factory; the created text node carries the topic
			// string as its value.
			var msg = new XmlDocument();
			msg.LoadXml("<foo/>");

			buffEvent.Topic.Any[0] = msg.CreateNode(XmlNodeType.Text, "", "");
			buffEvent.Topic.Any[0].Value = "tns1:EventBuffer/Begin";

			//the producer reference as this endpoint
			buffEvent.ProducerReference = new EndpointReferenceType
			                              {
				                              Address = new AttributedURIType
				                                        {
					                                        Value = OnvifService.EventServiceAddress
				                                        }
			                              };
			//the message contents
			buffEvent.Message = new MessageType
			                    {
				                    Message = new MessageData
				                              {
					                              UtcTime = DateTime.UtcNow
				                              }
			                    };

			//apply filters
			if (OnvifSubscriptionManager.FilterNotification(this, buffEvent) == false)
				return;

			//if use reference endpoint propagate message via notify otherwise store message
			if (ConsumerEndpoint != null)
			{
				// Fire-and-forget, so AddBufferEvent returns before delivery; failures are caught
				// and logged inside SendNotification.
				_ = Task.Run(() =>
				{
					var notify = new Notify1()
					{
						Notify = new Notify()
						{
							NotificationMessage = new[]
							{
								buffEvent
							}
						}
					};

					SendNotification(notify);
				});
			}
			else
			{
				// BufferStartUtc is moved to the first event's time only when the store is empty,
				// so it marks the oldest stored event.
				if (EventStorage.Count == 0)
					BufferStartUtc = buffEvent.Message.Message.UtcTime;

				EventStorage.Add(buffEvent);
			}
		}

		public void SendNotification(Notify1 notification)
		{
			try
			{
				var httpBinding = new HttpTransportBindingElement()
				{
					KeepAliveEnabled = false
				};
				// Messages are SOAP 1.2 with WS-Addressing 1.0 in UTF-8. Keep-alive is off, so
				// each notification uses its own HTTP connection.
				var msgEncoding = new TextMessageEncodingBindingElement(MessageVersion.Soap12WSAddressing10,
				                                                        Encoding.UTF8);

				// A new channel factory is built for every notification and disposed by the using
				// block.
				using (ChannelFactory<NotificationConsumer> httpClient = new ChannelFactory<NotificationConsumer>(new CustomBinding(msgEncoding, httpBinding), new EndpointAddress(ConsumerEndpoint.Address.Value)))
				{
					// The inspector must be added before CreateChannel for the channel to use it.
					httpClient.Endpoint.Behaviors.Add(new OnvifClientMessageInspector());
					NotificationConsumer subscriber = httpClient.CreateChannel();

					subscriber.Notify(notification);

					((IClientChannel)subscriber).Close();
					httpClient.Close();
				}
			}
			catch (Exception ex)
			{
				// The exception is swallowed after logging its message, so callers get no sign
				// that delivery failed.
				Plugin.Log.Error("Error Sending Message During Notify: {0}", ex.Message);
			}
		}
	}
}
