using System.Collections.Generic;
using RE434Manager.Logic;

namespace RE434Manager
{
    /// <summary>
    /// Receiver radio mode and callbacks for raw data, remote presses and transmissions.
    /// </summary>
    public enum ReceiverMode { Keeloq, Daimonion };
    public delegate void DataReceivedEvent(List<byte> bytes);
    public delegate void KeeloqEvent(RemoteDevice device);
    public delegate void TransmissionEvent(Transmission transmission);
}
