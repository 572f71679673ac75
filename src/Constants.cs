using System;

namespace mobileInfo
{
    /// <summary>
    /// constants shared by the page
    /// </summary>
    public static class Constants
    {
        // Timers
        #region timers

            /// <summary>
            /// The delay in ms between a tap, or the page load, and the work that it starts.
            /// </summary>
            public const int Timers_GenericButtonTappedMS = 100;

            /// <summary>
            /// The refresh interval of the network panel in ms.
            /// </summary>
            public const int Timers_NetworkMS = 5000;

        #endregion

        // Network
        #region network

            /// <summary>
            /// The web service that answers the phone's IP address, host name and user agent, one
            /// a line. It points at this machine, where stubs/NetworkData serves it.
            /// </summary>
            public const String NetworkDataURL = "http://localhost:8095/";

        #endregion
    }
}
