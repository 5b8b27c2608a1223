/*
 * Maps each concrete alert message type to a function that builds its list view item; callers
 * register builders in Methods, then call Create once per message.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OceanView.Control;

namespace OceanView.Dialog
{
    public class AlertMessageListViewItemFactory
    {
        public readonly IDictionary<System.Type, Func<AlertMessage,ListViewItem>> Methods = new Dictionary<System.Type, Func<AlertMessage, ListViewItem>>();

        public ListViewItem Create(AlertMessage message)
        {
            Func<AlertMessage, ListViewItem> method;
            var messageType = message.GetType();
            // The lookup uses the exact runtime type, so an unregistered type, even a subclass of
            // a registered one, yields null.
            if (!Methods.TryGetValue(messageType, out method))
                return null;

            return method(message);
        }
    }
}
