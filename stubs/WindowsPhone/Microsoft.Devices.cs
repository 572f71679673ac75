// Stand-in of the phone platform's Microsoft.Devices namespace: the camera, set by the phone
// host's set and resolution commands.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;

namespace Microsoft.Devices
{
    public enum CameraType { Primary, FrontFacing }

    public class CameraOperationCompletedEventArgs : EventArgs
    {
        public CameraOperationCompletedEventArgs(bool succeeded)
        {
            Succeeded = succeeded;
        }

        public bool Succeeded { get; private set; }
    }

    public abstract class Camera : IDisposable
    {
        static Camera()
        {
            IsPrimarySupported = true;
        }

        /// <summary>
        /// Whether the phone has a primary camera: it has one unless the script says not.
        /// </summary>
        public static bool IsPrimarySupported { get; set; }

        public static bool IsCameraTypeSupported(CameraType type)
        {
            return type == CameraType.Primary && IsPrimarySupported;
        }

        public event EventHandler<CameraOperationCompletedEventArgs> Initialized;

        protected void RaiseInitialized(bool succeeded)
        {
            if (Initialized != null) Initialized(this, new CameraOperationCompletedEventArgs(succeeded));
        }

        public void Dispose() { }
    }

    public sealed class PhotoCamera : Camera
    {
        /// <summary>
        /// The resolutions that the phone's camera offers, from the host's resolution commands.
        /// </summary>
        internal static List<Size> resolutions = new List<Size>();

        public static bool Fails { get; set; }
        public static bool FocusSupported { get; set; }
        public static bool FocusAtPointSupported { get; set; }

        /// <summary>
        /// The camera initializes once it is created, and says so through the dispatcher.
        /// </summary>
        public PhotoCamera()
        {
            Dispatcher.Current.BeginInvoke(() => RaiseInitialized(!Fails));
        }

        public IEnumerable<Size> AvailableResolutions { get { return resolutions.ToArray(); } }
        public bool IsFocusSupported { get { return FocusSupported; } }
        public bool IsFocusAtPointSupported { get { return FocusAtPointSupported; } }
    }

    public static class CameraVideoBrushExtensions
    {
        public static void SetSource(this VideoBrush brush, Camera camera)
        {
            brush.Source = camera;
        }
    }
}
