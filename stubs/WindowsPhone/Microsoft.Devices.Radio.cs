// Stand-in of the phone platform's Microsoft.Devices.Radio namespace: the FM radio, set by the
// phone host's set command.
namespace Microsoft.Devices.Radio
{
    public enum RadioPowerMode { Off, On }

    public enum RadioRegion { Europe, Japan, UnitedStates }

    public sealed class FMRadio
    {
        static FMRadio()
        {
            Instance = new FMRadio();
        }

        public static FMRadio Instance { get; private set; }

        public RadioPowerMode PowerMode { get; set; }
        public double Frequency { get; set; }
        public double SignalStrength { get; set; }
        public RadioRegion CurrentRegion { get; set; }
    }
}
