/*
 * Read-only window that lists remote-device events in a grid, one row per event, with columns
 * bound by property name.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using RE434Manager.Logic;
using RE434Manager.Properties;

namespace RE434Manager
{
    public partial class EventsForUserForm : Form
    {
        #region Constructors

        /// <summary>
        /// Inicjalizuje obiekt klasy <see cref="EventsForUserForm"/>.
        /// </summary>
        /// <param name="events">Lista zdarzeń.</param>
        public EventsForUserForm(IEnumerable<RemoteDeviceEvent> events)
        {
            InitializeComponent();
            
            // Only the designer's five bound columns are shown.
            dataGridViewEvents.AutoGenerateColumns = false;

            // A DataGridView data source needs a list, not a plain sequence.
            var eventsList = new List<RemoteDeviceEvent>(events);

            dataGridViewEvents.DataSource = eventsList;
            this.Text = Resources.EventsForRemoteDevices;
        }

        #endregion Constructors
    }
}
