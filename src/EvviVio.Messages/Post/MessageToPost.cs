using System;
using System.Collections.Generic;

namespace EvviVio.Messages
{
    /// <summary>
    /// Posts a message, with what it carries, to the handlers registered for it, in the order
    /// they were registered; a message that no one handles is dropped.
    /// </summary>
    public static class MessageToPost
    {
        private static readonly List<KeyValuePair<ProgMessages, Action<object>>> handlers = new List<KeyValuePair<ProgMessages, Action<object>>>();

        /// <summary>
        /// The handler gets what each message of this kind carries.
        /// </summary>
        public static void Register(ProgMessages message, Action<object> handler)
        {
            lock (handlers)
                handlers.Add(new KeyValuePair<ProgMessages, Action<object>>(message, handler));
        }

        public static void Send(object content, ProgMessages message)
        {
            List<KeyValuePair<ProgMessages, Action<object>>> registered;
            lock (handlers)
                registered = handlers.FindAll(h => h.Key == message);
            registered.ForEach(h => h.Value(content));
        }

        public static void Send(ProgMessages message)
            => Send(null, message);

        public static void Send(DatabaseChangesPackage package)
            => Send(package, ProgMessages.DatabaseChanges);
    }
}
