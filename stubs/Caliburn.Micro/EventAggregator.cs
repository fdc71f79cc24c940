// Stand-in for Caliburn.Micro 1.x: IHandle<T> and the EventAggregator that publishes messages to their handlers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace Caliburn.Micro
{
    /// <summary>
    /// Marks a message handler; subscribers implement IHandle&lt;TMessage&gt;.
    /// </summary>
    public interface IHandle
    {
    }

    public interface IHandle<TMessage> : IHandle
    {
        void Handle(TMessage message);
    }

    public interface IEventAggregator
    {
        /// <summary>
        /// Runs each publication; the default runs it on the UI thread.
        /// </summary>
        Action<System.Action> PublicationThreadMarshaller { get; set; }

        void Subscribe(object instance);

        void Unsubscribe(object instance);

        void Publish(object message);

        /// <summary>
        /// The typed form of Publish (Caliburn.Micro 1.0); handlers are chosen by the message's
        /// runtime type all the same.
        /// </summary>
        void Publish<TMessage>(TMessage message);

        void Publish(object message, Action<System.Action> marshal);
    }

    /// <summary>
    /// Publishes messages to subscribers: every subscriber implementing IHandle&lt;T&gt; for a T
    /// that the message's type is assignable to receives it. Subscribers are held weakly.
    /// </summary>
    public class EventAggregator : IEventAggregator
    {
        /// <summary>
        /// The marshaller that new aggregators start with: Execute.OnUIThread.
        /// </summary>
        public static Action<System.Action> DefaultPublicationThreadMarshaller = action => Execute.OnUIThread(action);

        private readonly List<Handler> handlers = new List<Handler>();

        public EventAggregator()
        {
            PublicationThreadMarshaller = DefaultPublicationThreadMarshaller;
        }

        public Action<System.Action> PublicationThreadMarshaller { get; set; }

        public virtual void Subscribe(object instance)
        {
            if (instance == null)
            {
                throw new ArgumentNullException("instance");
            }

            lock (handlers)
            {
                if (handlers.Any(x => x.Matches(instance)))
                {
                    return;
                }

                handlers.Add(new Handler(instance));
            }
        }

        public virtual void Unsubscribe(object instance)
        {
            lock (handlers)
            {
                handlers.RemoveAll(x => x.Matches(instance));
            }
        }

        public virtual void Publish(object message)
        {
            Publish(message, PublicationThreadMarshaller);
        }

        public virtual void Publish<TMessage>(TMessage message)
        {
            Publish((object)message, PublicationThreadMarshaller);
        }

        public virtual void Publish(object message, Action<System.Action> marshal)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            Handler[] toNotify;
            lock (handlers)
            {
                toNotify = handlers.ToArray();
            }

            (marshal ?? DefaultPublicationThreadMarshaller)(() =>
            {
                var messageType = message.GetType();
                var dead = toNotify.Where(handler => !handler.Handle(messageType, message)).ToList();
                if (dead.Count > 0)
                {
                    lock (handlers)
                    {
                        handlers.RemoveAll(dead.Contains);
                    }
                }
            });
        }

        private class Handler
        {
            private readonly WeakReference reference;
            private readonly List<KeyValuePair<Type, MethodInfo>> supportedHandlers = new List<KeyValuePair<Type, MethodInfo>>();

            public Handler(object handler)
            {
                reference = new WeakReference(handler);

                var interfaces = handler.GetType().GetInterfaces()
                    .Where(x => x.IsGenericType && x.GetGenericTypeDefinition() == typeof(IHandle<>));
                foreach (var handleInterface in interfaces)
                {
                    var messageType = handleInterface.GetGenericArguments()[0];
                    supportedHandlers.Add(new KeyValuePair<Type, MethodInfo>(messageType, handleInterface.GetMethod("Handle")));
                }
            }

            public bool Matches(object instance)
            {
                return ReferenceEquals(reference.Target, instance);
            }

            /// <summary>
            /// Hands the message to every matching Handle method; false when the subscriber is gone.
            /// </summary>
            public bool Handle(Type messageType, object message)
            {
                var target = reference.Target;
                if (target == null)
                {
                    return false;
                }

                foreach (var pair in supportedHandlers)
                {
                    if (pair.Key.IsAssignableFrom(messageType))
                    {
                        try
                        {
                            pair.Value.Invoke(target, new[] { message });
                        }
                        catch (TargetInvocationException e) when (e.InnerException != null)
                        {
                            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                        }
                    }
                }

                return true;
            }
        }
    }
}
