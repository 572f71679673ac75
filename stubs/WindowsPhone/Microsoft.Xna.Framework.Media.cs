// Stand-in of the phone platform's Microsoft.Xna.Framework.Media namespace: the media player and
// the phone's library, filled by the phone host's song, playlist and picture commands.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Xna.Framework.Media
{
    public enum MediaState { Stopped, Playing, Paused }

    public sealed class Song
    {
        public Song(string name, string album, string artist, string genre)
        {
            Name = name;
            Album = album;
            Artist = artist;
            Genre = genre;
        }

        public string Name { get; private set; }
        internal string Album { get; private set; }
        internal string Artist { get; private set; }
        internal string Genre { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }

    public sealed class Picture
    {
        public Picture(string album)
        {
            Album = album;
        }

        internal string Album { get; private set; }
    }

    public sealed class PictureAlbum
    {
        public List<string> Albums { get; internal set; }
    }

    /// <summary>
    /// The player's queue is the library's songs.
    /// </summary>
    public sealed class MediaQueue
    {
        public MediaQueue()
        {
            ActiveSongIndex = -1;
        }

        public int ActiveSongIndex { get; set; }
        public int Count { get { return MediaLibrary.songs.Count; } }
        public Song ActiveSong { get { return ActiveSongIndex >= 0 && ActiveSongIndex < Count ? MediaLibrary.songs[ActiveSongIndex] : null; } }
    }

    public static class MediaPlayer
    {
        static MediaPlayer()
        {
            Queue = new MediaQueue();
        }

        public static MediaState State { get; set; }
        public static MediaQueue Queue { get; private set; }
        public static TimeSpan PlayPosition { get; set; }
        public static bool IsRepeating { get; set; }
        public static bool IsShuffled { get; set; }
        public static float Volume { get; set; }
        public static bool IsMuted { get; set; }
    }

    public sealed class MediaSource
    {
        /// <summary>
        /// The phone has one source, its own library.
        /// </summary>
        public static IList<MediaSource> GetAvailableMediaSources()
        {
            return new List<MediaSource> { new MediaSource() };
        }
    }

    /// <summary>
    /// The counts come from the phone's songs, playlists and pictures: albums, artists and genres
    /// are the distinct names among the songs, picture albums the distinct albums of the pictures.
    /// </summary>
    public sealed class MediaLibrary : IDisposable
    {
        internal static List<Song> songs = new List<Song>();
        internal static List<string> playlists = new List<string>();
        internal static List<Picture> pictures = new List<Picture>();

        public MediaLibrary(MediaSource mediaSource) { }

        public List<Song> Songs { get { return songs.ToList(); } }
        public List<string> Albums { get { return songs.Select(s => s.Album).Distinct().ToList(); } }
        public List<string> Artists { get { return songs.Select(s => s.Artist).Distinct().ToList(); } }
        public List<string> Genres { get { return songs.Select(s => s.Genre).Distinct().ToList(); } }
        public List<string> Playlists { get { return playlists.ToList(); } }
        public List<Picture> Pictures { get { return pictures.ToList(); } }
        public PictureAlbum RootPictureAlbum { get { return new PictureAlbum { Albums = pictures.Select(p => p.Album).Distinct().ToList() }; } }

        public void Dispose() { }
    }
}
