/*
 * Helpers for the main window. It defines small data holders for files and search or EmuMovies
 * results, and a WebClient subclass whose timeout is applied to each request it creates. It also
 * loads a banner image from a URL stored in the settings file into a tile, falling back to a
 * built-in image chosen by theme when a web error occurs. The remaining methods switch status
 * labels between the style color and gray, driven by the _hyperbase and _emumovies flags.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Speech.Synthesis;
using System.Web;
using System.Windows.Forms;
using HyperSync.Forms.Secondary;
using HyperSync.Properties;
using Newtonsoft.Json;

namespace HyperSync.Forms.Primary
{
    public partial class MainWindow : MetroFramework.Forms.MetroForm
    {
        public class LocalFileInfo
        {
            /// <summary>
            /// The name is the path's last segment without its directory. The size is read once
            /// here, so later changes to the file are not reflected, and FileInfo.Length throws if
            /// the file does not exist.
            /// </summary>
            public LocalFileInfo(string path)
            {
                FileName = Path.GetFileName(path);
                FileSize = new FileInfo(path).Length;
            }

            public string FileName { get; set; }
            public long FileSize { get; set; }
        }

        public class WebDownload : WebClient
        {
            #region Properties

            /// <summary>
            /// Milliseconds. GetWebRequest reads it for every request, so a change to Timeout
            /// affects only requests created afterwards.
            /// </summary>
            private int _timeout = 0;

            public int Timeout
            {
                get => _timeout;
                set => _timeout = value;
            }

            #endregion

            #region Constructors

            /// <summary>
            /// The default of 30000 ms is 30 seconds.
            /// </summary>
            public WebDownload() => _timeout = 30000;

            public WebDownload(int timeout) => _timeout = timeout;

            #endregion

            #region Methods

            protected override WebRequest GetWebRequest(Uri address)
            {
                WebRequest request = base.GetWebRequest(address);
                // A null request from the base class is passed on unchanged rather than
                // configured.
                if (request == null) return null;

                request.Timeout = _timeout;
                return request;
            }

            #endregion
        }

        public class SearchResult
        {
            public string DownloadUrl;
            public string FileName;
            public bool Located;
            public long Size;
            public string Extension;
        }

        public class EmuMoviesTranslate
        {
            public bool Found { get; set; }
            public string FileName { get; set; }
            public string Crc { get; set; }
            public long FileSize { get; set; }
            public string Url { get; set; }
        }

        public class EmuMoviesResults : List<EmuMoviesTranslate>
        {
        }

        /// <summary>
        /// Modal, so the caller waits until the dialog is closed.
        /// </summary>
        private void ShowSubscribe() => _subscribe.ShowDialog();

        private void LoadBannerImage()
        {
            IniFile settings = new IniFile();
            settings.Load(_settingsFile);
            // The banner is loaded only when the stored setting is non-null and differs from the
            // tab136 value; otherwise the tile is left as it is.
            if (settings.GetKeyValue(SkodpcksdP2394ffcasldfjkJKJASDifj.tabs, SkodpcksdP2394ffcasldfjkJKJASDifj.tab137) != SkodpcksdP2394ffcasldfjkJKJASDifj.tab136 && settings.GetKeyValue(SkodpcksdP2394ffcasldfjkJKJASDifj.tabs, SkodpcksdP2394ffcasldfjkJKJASDifj.tab137) != null)
            {
                try
                {
                    WebRequest request = WebRequest.Create(settings.GetKeyValue(SkodpcksdP2394ffcasldfjkJKJASDifj.tabs, SkodpcksdP2394ffcasldfjkJKJASDifj.tab137));
                    using (WebResponse response = request.GetResponse())
                    {
                        using (Stream stream = response.GetResponseStream())
                        {
                            // A copy, because an image read from a stream needs that stream open.
                            if (stream != null) metroTile5.Image = new Bitmap(Image.FromStream(stream));
                            // Logged whenever the response stream was opened, even if it was null
                            // and no image was set.
                            Gurock.SmartInspect.SiAuto.Main.LogMessage(SkodpcksdP2394ffcasldfjkJKJASDifj.tab175);
                        }
                    }
                    // The tile takes the downloaded image's pixel size. For example, a 468×60
                    // image gives a 468×60 tile.
                    if (metroTile5.Image != null)
                    {
                        metroTile5.Width = metroTile5.Image.Width;
                        metroTile5.Height = metroTile5.Image.Height;
                    }
                }
                catch (WebException)
                {
                    // Only WebException is handled here; any other exception from creating the
                    // request or decoding the image propagates.
                    Gurock.SmartInspect.SiAuto.Main.LogMessage(SkodpcksdP2394ffcasldfjkJKJASDifj.tab267);
                    // Light theme uses bcamera and every other theme uses camera. The tile keeps
                    // its current size.
                    metroTile5.Image = Theme == MetroFramework.MetroThemeStyle.Light ? Resources.bcamera : Resources.camera;
                }
            }
        }

        /// <summary>
        /// ProgressBar throws if Value would exceed Maximum, so callers must not increment more
        /// times than Maximum allows.
        /// </summary>
        private void IncrementTotalProgress() => totalProgress.Value++;

        /// <summary>
        /// Sets the color of the EmuMovies label to the style color.
        /// </summary>
        private void EnableEmuMoviesLabel() => labelEM.ForeColor = StyleColor();

        /// <summary>
        /// Sets the color of the EmuMovies label to gray.
        /// </summary>
        private void DisableEmuMoviesLabel() => labelEM.ForeColor = Color.Gray;

        /// <summary>
        /// Both the color and the tooltip follow _hyperbase, so call this again whenever the flag
        /// changes.
        /// </summary>
        private void UpdateHyperBaseLabel()
        {
            labelHB.ForeColor =_hyperbase ? StyleColor() : Color.Gray;
            metroToolTip1.SetToolTip(labelHB, _hyperbase ? SkodpcksdP2394ffcasldfjkJKJASDifj.tab269 :SkodpcksdP2394ffcasldfjkJKJASDifj.tab271);
        }

        private void UpdateEmuMoviesLabel()
        {
            labelEM.ForeColor = _emumovies ? StyleColor() : Color.Gray;
            metroToolTip1.SetToolTip(labelEM, _emumovies ?SkodpcksdP2394ffcasldfjkJKJASDifj.tab273 :SkodpcksdP2394ffcasldfjkJKJASDifj.tab275);
        }

        private void EnableHyperBaseLabel() => labelHB.ForeColor = StyleColor();

        /// <summary>
        /// Sets the color of the HyperBase label to gray.
        /// </summary>
        private void DisableHyperBaseLabel() => labelHB.ForeColor = Color.Gray;
    }
}
