// Stand-in for Windows Media Player (WMPLib), a Windows COM program that cannot run here.
// It holds only what CivPage calls: URL and controls.play(), which plays nothing.
namespace WMPLib
{
    public class WindowsMediaPlayer
    {
        public string URL { get; set; }
        public WindowsMediaPlayerControls controls { get; } = new WindowsMediaPlayerControls();
    }

    public class WindowsMediaPlayerControls
    {
        public void play() { }
    }
}
