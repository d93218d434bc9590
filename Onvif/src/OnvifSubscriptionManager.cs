using Onvif.Event;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.Threading.Tasks;
using System.Xml;

namespace Onvif
{
    public class OnvifSubscriptionManager
    {
        // maximum number of simultaneous pull-point subscribers
        public int MaxPullPoints = 20;

        // number of active pull-point subscribers
        public int CurrentPullPoints
        {
            get
            {
                return Subscribers.Count(sub => sub.ConsumerEndpoint == null);
            }
        }

        public static List<OnvifSubscriber> Subscribers { get; set; }

        public OnvifSubscriptionManager()
        {
            Subscribers = new List<OnvifSubscriber>();
        }

        public void RemoveSubscription(OnvifSubscriber sub)
        {
            if (sub == null) return;
            Subscribers.Remove(sub);
        }

        // returns true if a notification matches a subscriber's filter
        public static bool FilterNotification(OnvifSubscriber subscriber, NotificationMessageHolderType notification)
        {
            if (subscriber.TopicFilters.Count > 0)
            {
                var incTopic = notification?.Topic?.Any?[0]?.InnerText;
                if (string.IsNullOrEmpty(incTopic)) return false;
                if (subscriber.TopicFilters.Any(topicFilter => incTopic.StartsWith(topicFilter)) == false) return false;
            }
            if (!string.IsNullOrEmpty(subscriber.MessageFilter))
            {
                try
                {
                    var nametable = (new XmlDocument()).NameTable;
                    var manager = new XmlNamespaceManager(nametable);
                    manager.AddNamespace("tns1", "http://www.onvif.org/ver10/topics");
                    manager.AddNamespace("tt", "http://www.onvif.org/ver10/schema");
                    var filter = new XPathMessageFilter(subscriber.MessageFilter, manager);
                    using (var buffer = Message.CreateMessage(MessageVersion.Soap12WSAddressing10, "", notification)
                        .CreateBufferedCopy(16777215))
                    {
                        if (filter.Match(buffer) == false)
                        {
                            return false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Plugin.Log.Error(ex.Message);
                }
            }
            return true;
        }

        // generate a new event in the onvif_service and add it to the matching subscribers
        public void AddEvent(string topic, string producerRef, string subscriptionRef, MessageType message, string propertyOperation = null)
        {
            if (Subscribers.Count <= 0) return;
            var notification = new NotificationMessageHolderType();
            if (!string.IsNullOrEmpty(topic))
            {
                notification.Topic = new TopicExpressionType
                {
                    Any = new XmlNode[1],
                    Dialect = "http://www.onvif.org/ver10/tev/topicExpression/ConcreteSet"
                };
                var doc = new XmlDocument();
                doc.LoadXml("<foo/>");
                notification.Topic.Any[0] = doc.CreateNode(XmlNodeType.Text, "", "");
                notification.Topic.Any[0].Value = topic;
            }

            if (!string.IsNullOrEmpty(producerRef))
            {
                notification.ProducerReference = new EndpointReferenceType() { Address = new AttributedURIType() { Value = producerRef } };
            }

            if (!string.IsNullOrEmpty(subscriptionRef))
            {
                notification.SubscriptionReference = new EndpointReferenceType() { Address = new AttributedURIType() { Value = subscriptionRef } };
            }

            if (message == null)
            {
                message = new MessageType { Message = { UtcTime = DateTime.UtcNow } };
            }

            if (!string.IsNullOrEmpty(propertyOperation))
            {
                message.Message.PropertyOperation = propertyOperation;
            }
            notification.Message = message;
            // list through all subscribers and add events to the subscribers' queue.
            foreach (var subscriber in Subscribers)
            {
                if (!FilterNotification(subscriber, notification)) continue; // notification type does not match this subscriber's filter.
                if (subscriber.ConsumerEndpoint != null)
                {
                    Task.Run(() =>
                    {
                        subscriber.SendNotification(new Notify1
                        {
                            Notify =
                                new Notify { NotificationMessage = new[] { notification } }
                        });
                    });
                }
                else
                {
                    if (subscriber.EventStorage.Count == 0)
                    {
                        subscriber.BufferStartUtc = message.Message.UtcTime;
                    }
                    subscriber.EventStorage.Add(notification);
                }
            }
            Plugin.Log.Debug("Event Added: {0}", notification.Topic?.Any?[0]?.Value);
        }


        // pull events from the subscriptions list that match the passed filters
        public List<NotificationMessageHolderType> GetEvents(OnvifSubscriber subscriber, int limit = -1, bool propertiesOnly = false)
        {
            var events = new List<NotificationMessageHolderType>();
            if (limit == 0) return events;
            var newPullTime = subscriber.LastPullTimeUtc;
            var orderedEvents = subscriber.EventStorage.OrderBy(evt => evt.Message.Message.UtcTime).ToList();
            if (subscriber.UseReverseOrder || propertiesOnly) // reverse the order if needed (descending order)
            {
                orderedEvents.Reverse();
            }
            foreach (var evt in orderedEvents)
            {
                // check the filter
                if (!FilterNotification(subscriber, evt)) continue;

                if (propertiesOnly && !string.IsNullOrEmpty(evt.Message.Message.PropertyOperation))
                {
                    // only return the most recent events (by topic name)
                    // do we already have an excerpt with this topic name ?
                    var topic = evt.Topic?.Any?[0]?.InnerText;
                    if (string.IsNullOrEmpty(topic)) continue;
                    if (events.Any(item => item.Topic.Any[0].InnerText == topic)) continue;

                    // otherwise, add the event to the list
                    events.Add(evt);
                }
                // a properties-only pull gives property events alone: the others stay for the next pull in order
                else if (!propertiesOnly)
                {
                    // only return the events not pulled yet
                    if (subscriber.UseReverseOrder)
                    {
                        if (evt.Message.Message.UtcTime > subscriber.LastPullTimeUtc)
                            continue; // skip the event if newer than last pull time (for reverse order)
                    }
                    else
                    {
                        if (evt.Message.Message.UtcTime < subscriber.LastPullTimeUtc)
                            continue; // skip the event if older than last pull time (for chronological order)
                    }

                    // otherwise, add the event to the list
                    events.Add(evt);
                    // update the new pull time
                    newPullTime = evt.Message.Message.UtcTime.AddMilliseconds(subscriber.UseReverseOrder ? -1 : 1);

                    // stop if the event limit count is reached.
                    if (limit > 0)
                    {
                        if (events.Count == limit)
                        {
                            break;
                        }
                    }
                }
            }
            // set the subscriber's new lastpulltimeutc
            subscriber.LastPullTimeUtc = newPullTime;


            return events;
        }
    }
}
