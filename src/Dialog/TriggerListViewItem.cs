/*
 * A list view item that holds one trigger and its response, shown as two columns: the trigger's
 * text and the response's text.
 */
using System.Windows.Forms;
using OceanView.Model;

namespace OceanView.Dialog
{
    class TriggerListViewItem : ListViewItem
    {
        public TriggeredResponse<InPortPin, SendTelegramResponse> Content { get; set; }

        /// <summary>
        /// Leaves Content null and the text empty.
        /// </summary>
        public TriggerListViewItem()
        {
            
        }

        public TriggerListViewItem(TriggeredResponse<InPortPin, SendTelegramResponse> content)
        {
            Content = content;
            Text = content.Trigger.ToString();
            // Adds the response text as the second column.
            SubItems.Add(new ListViewSubItem(this, content.Response.ToString()));
        }
    }
}
