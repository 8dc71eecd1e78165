using log4net;
using System.Reflection;

namespace RE434Manager.Logic.Logger
{
    /// <summary>
    /// Logger used throughout the application
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// A single logger named after this class is shared by the whole application.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Gets the actual static logger
        /// </summary>
        public static ILog Log
        {
            get
            {
                return log;
            }
        }
    }
}
