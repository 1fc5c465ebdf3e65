/*
 * Makes each public property of a described type also appear as a "<Name>Changed" event of type
 * EventHandler. The provider wraps the default object provider and hands out a descriptor that
 * appends one synthetic event per property to the real events. Subscribing to such an event hooks
 * a PropertyChanged handler on the NotifyBase component, and that handler calls the subscriber
 * only when that property's name is raised. A per-component list remembers which wrapper belongs
 * to which subscriber, so unsubscribing detaches the right one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace MiraVik.Configuration
{
    /// <summary>
    /// Mono's WinForms Binding follows a data source only through a "&lt;Property&gt;Changed" event that it finds
    /// with TypeDescriptor.GetEvents, not through INotifyPropertyChanged. This provider gives every NotifyBase
    /// type one such event per property, raised when PropertyChanged names that property.
    /// </summary>
    public class NotifyTypeDescriptionProvider : TypeDescriptionProvider
    {
        /// <summary>
        /// Built on the default provider for object, so properties, attributes and real events
        /// still come from normal reflection.
        /// </summary>
        public NotifyTypeDescriptionProvider() : base(TypeDescriptor.GetProvider(typeof(object)))
        {
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance) =>
            new ChangedEventsTypeDescriptor(base.GetTypeDescriptor(objectType, instance), objectType);

        private class ChangedEventsTypeDescriptor : CustomTypeDescriptor
        {
            private readonly Type _type;

            public ChangedEventsTypeDescriptor(ICustomTypeDescriptor parent, Type type) : base(parent)
            {
                _type = type;
            }

            public override EventDescriptorCollection GetEvents() => GetEvents(null);

            /// <summary>
            /// The attribute filter applies only to the real events. One event per public property
            /// is always appended, read-only properties included, and a type that already declares
            /// an XChanged event gets a second event of that name.
            /// </summary>
            public override EventDescriptorCollection GetEvents(Attribute[] attributes) =>
                new EventDescriptorCollection(base.GetEvents(attributes).Cast<EventDescriptor>()
                    .Concat(_type.GetProperties().Select(p => new PropertyChangedEventDescriptor(_type, p.Name))).ToArray());
        }

        private class PropertyChangedEventDescriptor : EventDescriptor
        {
            /// <summary>
            /// The handlers added to each component, with the PropertyChanged handler that calls each.
            /// </summary>
            private static readonly ConditionalWeakTable<NotifyBase, List<KeyValuePair<EventHandler, PropertyChangedEventHandler>>> Handlers =
                new ConditionalWeakTable<NotifyBase, List<KeyValuePair<EventHandler, PropertyChangedEventHandler>>>();

            private readonly string _propertyName;

            /// <summary>
            /// A property named "Checked" gives the event name "CheckedChanged"; no attributes are
            /// attached.
            /// </summary>
            public PropertyChangedEventDescriptor(Type componentType, string propertyName) : base(propertyName + "Changed", null)
            {
                ComponentType = componentType;
                _propertyName = propertyName;
            }

            public override Type ComponentType { get; }
            public override Type EventType => typeof(EventHandler);
            public override bool IsMulticast => true;

            public override void AddEventHandler(object component, Delegate value)
            {
                // A component that is not a NotifyBase makes this cast throw InvalidCastException.
                var notify = (NotifyBase)component;
                var handler = (EventHandler)value;
                PropertyChangedEventHandler onChanged = (sender, e) =>
                {
                    if (e.PropertyName == _propertyName)
                        handler(sender, EventArgs.Empty);
                };
                // GetOrCreateValue creates the list on the first subscription, and the weak table
                // does not keep the component alive.
                Handlers.GetOrCreateValue(notify).Add(new KeyValuePair<EventHandler, PropertyChangedEventHandler>(handler, onChanged));
                notify.PropertyChanged += onChanged;
            }

            public override void RemoveEventHandler(object component, Delegate value)
            {
                var notify = (NotifyBase)component;
                var handlers = Handlers.GetOrCreateValue(notify);
                // Finds the first pair whose subscriber equals the given delegate, so a handler
                // added twice needs two removals; an unknown handler is ignored.
                var index = handlers.FindIndex(h => h.Key.Equals(value));
                if (index < 0)
                    return;
                notify.PropertyChanged -= handlers[index].Value;
                handlers.RemoveAt(index);
            }
        }
    }
}
