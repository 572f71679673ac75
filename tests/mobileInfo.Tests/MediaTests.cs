/*
 * Checks the media panel against a library, player state and FM radio that the script sets: the
 * first test fills all three and reads the counts, the active song and the radio lines, the second
 * leaves them empty with the player paused.
 */
using Xunit;

namespace mobileInfo.Tests
{
    public class MediaTests
    {
        [Fact]
        public void PanelShowsTheLibraryTheSongPlayingAndTheRadio()
        {
            string screen = Phone.Run(
                "song Alpha|First|Ann|Rock\nsong Beta|First|Bob|Jazz\nsong Gamma|Second|Ann|Rock\n" +
                "playlist Morning\nplaylist Evening\npicture Roll|1.jpg\npicture Roll|2.jpg\npicture Saved|3.jpg\n" +
                "set MediaPlayer.State Playing\nset MediaPlayer.Queue.ActiveSongIndex 1\nset MediaPlayer.PlayPosition 00:01:05\n" +
                "set MediaPlayer.IsRepeating true\nset MediaPlayer.Volume 0.5\nset MediaPlayer.IsMuted true\n" +
                "set FMRadio.Instance.PowerMode On\nset FMRadio.Instance.Frequency 101.7\nset FMRadio.Instance.SignalStrength 0.75\n" +
                "start\nwait 300\nshow media");

            // ActiveSongIndex 1 counts from zero, so Beta, the second of three songs, shows as 2
            // of 3.
            Assert.Contains("mediaData_activeSong: Beta (2 of 3)\n", screen);
            // A play position of 1 minute 5 seconds prints unpadded as 0:1:5 and runs straight
            // into the repeat text.
            Assert.Contains("mediaData_songData: 0:1:5Repeated : Yes\n", screen);
            Assert.Contains("mediaData_restData: Volume (0-100) : .5Muted : Yes\n", screen);
            Assert.Contains("mediaData_FMpower: Radio on\n", screen);
            Assert.Contains("mediaData_FMfrequency: 101.7\n", screen);
            Assert.Contains("mediaData_FMstrength: .75\n", screen);
            Assert.Contains("mediaData_FMRegion: Europe\n", screen);
            // Albums, artists and genres count distinct values: Alpha and Beta share album First,
            // Alpha and Gamma share artist Ann and genre Rock, so each count is 2.
            Assert.Contains("mediaData_albumsCount: 2 Albums\nmediaData_artistsCount: 2 Artists\nmediaData_genreCount: 2 Genres\n" +
                "mediaData_songCount: 3 Songs\nmediaData_playlistCount: 2 Playlists\nmediaData_pictureAlbumsCount: 2 Albums\nmediaData_picturesCount: 3 Photos\n", screen);
        }

        [Fact]
        public void WithNoActiveSongThePlayerStateShows()
        {
            string screen = Phone.Run("set MediaPlayer.State Paused\nstart\nwait 300\nshow media");

            Assert.Contains("mediaData_activeSong: Paused\n", screen);
            Assert.Contains("mediaData_songData: \n", screen);
            Assert.Contains("mediaData_FMpower: Radio off\n", screen);
            Assert.Contains("mediaData_songCount: 0 Songs\n", screen);
            // No raw {0} may reach the screen, so every format placeholder has to be filled even
            // with no song.
            Assert.DoesNotContain("{0}", screen);
        }
    }
}
