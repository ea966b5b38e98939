// Stand-in for the Windows Media Player ActiveX control (AxWMPLib, WMPLib): a plain control
// that keeps the URL, volume and play state; play, pause and stop change the state and raise
// PlayStateChange. Nothing is decoded or played.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WMPLib;

namespace WMPLib
{
    public enum WMPPlayState { wmppsUndefined, wmppsStopped, wmppsPaused, wmppsPlaying }

    public class WMPSettings
    {
        public int volume { get; set; } = 50;
    }
}

namespace AxWMPLib
{
    public class _WMPOCXEvents_PlayStateChangeEvent
    {
        public int newState;
        public _WMPOCXEvents_PlayStateChangeEvent(int newState) { this.newState = newState; }
    }

    public delegate void _WMPOCXEvents_PlayStateChangeEventHandler(object sender, _WMPOCXEvents_PlayStateChangeEvent e);

    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        public AxWindowsMediaPlayer() { Ctlcontrols = new Controls(this); }

        public event _WMPOCXEvents_PlayStateChangeEventHandler PlayStateChange;

        public string URL { get; set; } = "";
        public WMPSettings settings { get; } = new WMPSettings();
        public WMPPlayState playState { get; private set; } = WMPPlayState.wmppsUndefined;
        public Controls Ctlcontrols { get; }
        public AxHost.State OcxState { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        private void SetState(WMPPlayState state)
        {
            playState = state;
            PlayStateChange?.Invoke(this, new _WMPOCXEvents_PlayStateChangeEvent((int)state));
        }

        public class Controls
        {
            private readonly AxWindowsMediaPlayer _player;
            internal Controls(AxWindowsMediaPlayer player) { _player = player; }
            public void play() => _player.SetState(WMPPlayState.wmppsPlaying);
            public void pause() => _player.SetState(WMPPlayState.wmppsPaused);
            public void stop() => _player.SetState(WMPPlayState.wmppsStopped);
        }
    }
}
