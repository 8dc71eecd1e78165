using System.Collections.Generic;
using RE434Manager.Logic;

namespace RE434Manager
{
    /// <summary>
    /// Receiver radio mode.
    /// </summary>
    public enum ReceiverMode { Keeloq, Daimonion };
}
