/*
 * Each test feeds Phone.Run a newline-separated script of commands (set, start, wait, tap, sensor
 * readings, calibrate, show) and checks the text screen it returns. Splitting that screen on a
 * page's "== name ==" header puts the n-th show of that page in element n, because element 0 holds
 * whatever came before the first header. Phone.Run loads the platform, app and host afresh per
 * script, so settings made with set in one test never reach another.
 */
using Xunit;

namespace mobileInfo.Tests
{
    public class SensorTests
    {
        [Fact]
        public void CompassShowsHeadingsNeedlesAndOrientationUntilStopped()
        {
            string screen = Phone.Run(
                "start\nwait 300\ntap buttonToggleCompass\nwait 300\nshow compass\n" +
                "compass 90 95.5 5 10 -20 30\naccelerometer 0 -0.9 0.1\nwait 100\nshow compass\n" +
                "accelerometer 0 0 -1\ntap buttonToggleCompass\nwait 300\nshow compass");
            string[] shows = screen.Split("== compass ==");

            Assert.Contains("buttonToggleCompass: [Stop]\ncompassData_status: Starting\n", shows[1]);
            // Both heading needles start at 100,100 with length 100 and end at x = 100 -
            // 100·sin(h), y = 100 - 100·cos(h): 90 gives 0,100 and 95.5 gives 0.46,109.58. The x,
            // y and z bars grow from 200 at four pixels per unit, so 10, -20 and 30 end at 240,
            // 120 and 320.
            Assert.Contains("compassData_status: Receiving\ncompassData_heading_magnetic: 95.5\ncompassData_heading_true: 90\n" +
                "magneticLine: 100,100 -> 0.46,109.58\ntrueLine: 100,100 -> 0,100\ncompassData_accuracy: 5\ncompassData_orientation: Portrait\n" +
                "compassData_xTextBlock: 10\ncompassData_yTextBlock: -20\ncompassData_zTextBlock: 30\n" +
                "compassData_xLine: 200,10 -> 240,10\ncompassData_yLine: 200,30 -> 120,30\ncompassData_zLine: 200,50 -> 320,50\n", shows[2]);
            // The final accelerometer reading 0 0 -1 turns the orientation to Flat, where 0 -0.9
            // 0.1 gave Portrait.
            Assert.Contains("buttonToggleCompass: [Button]\ncompassData_status: Stopped\n", shows[3]);
            Assert.Contains("compassData_orientation: Flat\n", shows[3]);
        }

        [Fact]
        public void CompassThatFailsToStartCanBeStopped()
        {
            string screen = Phone.Run(
                "set Compass.Fails true\nstart\nwait 300\ntap buttonToggleCompass\nwait 300\nshow compass\n" +
                "tap buttonToggleCompass\nwait 300\nshow compass");
            string[] shows = screen.Split("== compass ==");

            // A compass whose start fails still shows Stop on its button, which lets the next tap
            // reach Stopped.
            Assert.Contains("buttonToggleCompass: [Stop]\ncompassData_status: Unable to start\n", shows[1]);
            Assert.Contains("buttonToggleCompass: [Button]\ncompassData_status: Stopped\n", shows[2]);
        }

        [Fact]
        public void CalibrationOverlayTakesTheReadingsUntilDone()
        {
            // The calibrate command opens the overlay. Readings that follow update only the
            // overlay's accuracy, so the heading stays at 95.5 from the reading before it, not 20.
            string screen = Phone.Run(
                "start\nwait 300\ntap buttonToggleCompass\nwait 300\ncompass 90 95.5 5 10 -20 30\ncalibrate\n" +
                "compass 10 20 23.5 1 2 3\nwait 100\nshow compass\ncompass 10 20 8 1 2 3\nwait 100\nshow compass\n" +
                "tap calibrationButton\nshow compass");
            string[] shows = screen.Split("== compass ==");

            Assert.Contains("compassData_heading_magnetic: 95.5\n", shows[1]);
            Assert.Contains("calibrationTextBlock: 23.5 [#FFFF0000]\ncalibrationButton: [done]\n", shows[1]);
            // An accuracy of 8 instead of 23.5 switches the overlay text to its completed message
            // and colour.
            Assert.Contains("calibrationTextBlock: Calibration Completed [#FF008000]\n", shows[2]);
            Assert.Contains("calibrationStackPanel: collapsed\n", shows[3]);
        }

        [Fact]
        public void AccelerometerShowsTheReadingUntilStopped()
        {
            string screen = Phone.Run(
                "start\nwait 300\ntap buttonToggleAccelerometer\nwait 300\naccelerometer 0.1 -0.5 -0.8\nwait 100\nshow accelerometer\n" +
                "tap buttonToggleAccelerometer\nwait 300\nshow accelerometer");
            string[] shows = screen.Split("== accelerometer ==");

            // X and Y bars start at 150,150 at a hundred pixels per unit, with Y drawn downward
            // for a negative value: 0.1 ends at 160 and -0.5 at 200.
            Assert.Contains("buttonToggleAccelerometer: [Stop]\naccelometerData_status: Receiving\n" +
                "accelometerData_xTextBlock: X: 0.1\naccelometerData_yTextBlock: Y: -0.5\naccelometerData_zTextBlock: Z: -0.8\n" +
                "accelometerData_xLine: 150,150 -> 160,150\naccelometerData_yLine: 150,150 -> 150,200\naccelometerData_zLine: 150,150 -> 140,160\n", shows[1]);
            Assert.Contains("buttonToggleAccelerometer: [Button]\naccelometerData_status: Stopped\n", shows[2]);
        }

        [Fact]
        public void GyroscopeSumsFromItsFirstReadingAndKeepsTheSumAcrossStops()
        {
            // The first reading at 1000 only sets the start time and adds nothing. The second, at
            // 1500, adds 1 × 0.5 s = 0.5 radian to Z, shown as 28.65. The needle for that sum is
            // 100 long from 200,100, ending at 200 - 100·sin(0.5), 100 - 100·cos(0.5), which is
            // 152.06,12.24.
            string screen = Phone.Run(
                "start\nwait 300\ntap buttonToggleGyroscope\nwait 300\ngyroscope 0 0 1 1000\nwait 100\nshow gyroscope\n" +
                "gyroscope 0 0 1 1500\nwait 100\nshow gyroscope\ntap buttonToggleGyroscope\nwait 300\nshow gyroscope\n" +
                "tap buttonToggleGyroscope\nwait 300\ngyroscope 0 0 1 61500\ngyroscope 0 0 1 61600\nwait 100\nshow gyroscope");
            string[] shows = screen.Split("== gyroscope ==");

            // Before any reading arrives, the current and cumulative fields are blank rather than
            // zero.
            Assert.Contains("gyroscopeData_status: Starting\ngyroscopeData_currentX: \n", shows[1]);
            Assert.Contains("gyroscopeData_cumulativeZ: \n", shows[1]);
            Assert.Contains("gyroscopeData_status: Receiving\ngyroscopeData_currentX: 0\ngyroscopeData_currentY: 0\ngyroscopeData_currentZ: 1\n" +
                "gyroscopeData_currentXLine: 200,10 -> 200,10\ngyroscopeData_currentYLine: 200,30 -> 200,30\ngyroscopeData_currentZLine: 200,50 -> 300,50\n" +
                "gyroscopeData_cumulativeX: 0.00\ngyroscopeData_cumulativeY: 0.00\ngyroscopeData_cumulativeZ: 28.65\n" +
                "gyroscopeData_cumulativeXLine: 200,100 -> 200,0\ngyroscopeData_cumulativeYLine: 200,100 -> 200,0\ngyroscopeData_cumulativeZLine: 200,100 -> 152.06,12.24\n", shows[2]);
            Assert.Contains("buttonToggleGyroscope: [Button]\ngyroscopeData_status: Stopped\n", shows[3]);
            // The minute while stopped is not summed: only the 100 ms after the restart.
            Assert.Contains("gyroscopeData_cumulativeZ: 34.38\n", shows[4]);
        }

        [Fact]
        public void UnsupportedSensorsDisableTheirButtons()
        {
            string screen = Phone.Run(
                "set Compass.IsSupported false\nset Accelerometer.IsSupported false\nset Gyroscope.IsSupported false\nstart\nwait 300\n" +
                "tap buttonToggleCompass\ntap buttonToggleAccelerometer\ntap buttonToggleGyroscope\nwait 300\nshow");

            // The disabled button text is the same for all three sensors, but each status line
            // words unsupported differently.
            Assert.Contains("buttonToggleCompass: [Service not supported] (disabled)\ncompassData_status: Not supported\n", screen);
            Assert.Contains("buttonToggleAccelerometer: [Service not supported] (disabled)\naccelometerData_status: Accelerometer not supported\n", screen);
            Assert.Contains("buttonToggleGyroscope: [Service not supported] (disabled)\ngyroscopeData_status: Gyroscope not supported\n", screen);
        }
    }
}
