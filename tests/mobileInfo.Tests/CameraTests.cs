/*
 * Checks the camera panel through scripted phone runs: each script sets the camera's resolutions
 * and support flags, taps buttonToggleCamera and prints the panel, and the assertions read each
 * printed copy.
 */
using Xunit;

namespace mobileInfo.Tests
{
    public class CameraTests
    {
        [Fact]
        public void CameraStartsReportsAndStops()
        {
            string screen = Phone.Run(
                "resolution 640 480\nresolution 1280 720\nset PhotoCamera.FocusSupported true\nstart\nwait 300\n" +
                "tap buttonToggleCamera\nwait 300\nshow camera\ntap buttonToggleCamera\nwait 300\nshow camera");
            // Takes any value, unlike the platform's GeoCoordinate, which throws
            // ArgumentOutOfRangeException for a latitude outside -90 to 90.
            string[] shows = screen.Split("== camera ==");

            Assert.Matches("buttonToggleCamera: \\[Stop\\]\ncameraData_status: Initialized\ncameraData_resolutions: 640x480, 1280x720\n" +
                "cameraData_Focus: Yes\ncameraData_FocusAtPoint: No\ncameraData_timestamp: .+\ncameraData_viewfinderBrush: source camera\n", shows[1]);
            Assert.Contains("buttonToggleCamera: [Button]\ncameraData_status: Stopped\n", shows[2]);
        }

        [Fact]
        public void FailedOrMissingCameraIsShown()
        {
            string screen = Phone.Run(
                "set PhotoCamera.Fails true\nstart\nwait 300\ntap buttonToggleCamera\nwait 300\nshow camera\n" +
                "set Camera.IsPrimarySupported false\ntap buttonToggleCamera\nshow camera");
            string[] shows = screen.Split("== camera ==");

            Assert.Contains("cameraData_status: Failed\n", shows[1]);
            Assert.Contains("buttonToggleCamera: [Service not supported] (disabled)\ncameraData_status: Camera not supported\n", shows[2]);
        }
    }
}
