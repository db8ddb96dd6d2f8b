// Stand-in for Windows Mobile's Microsoft.WindowsMobile.Forms.CameraCaptureDialog: there is no
// camera here, so the user picks an existing picture or video, which is left at
// InitialDirectory + DefaultFileName, where the camera would have saved it.
using System;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.WindowsMobile.Forms
{
    public enum CameraCaptureMode { Still, VideoOnly, VideoWithAudio }

    public enum CameraCaptureStillQuality { Default, Low, Normal, High }

    public enum CameraCaptureVideoTypes { Default, Messaging, All }

    public class CameraCaptureDialog : IDisposable
    {
        public string DefaultFileName { get; set; }
        public string InitialDirectory { get; set; }
        public string Title { get; set; }
        public Form Owner { get; set; }
        public CameraCaptureMode Mode { get; set; }
        public CameraCaptureStillQuality StillQuality { get; set; }
        public CameraCaptureVideoTypes VideoTypes { get; set; }

        public DialogResult ShowDialog()
        {
            using (OpenFileDialog open = new OpenFileDialog())
            {
                open.Title = Title;
                open.Filter = Mode == CameraCaptureMode.Still ? "Imagens|*.jpg;*.jpeg;*.bmp;*.png|Todos|*.*" : "Vídeos|*.3gp;*.mp4;*.wmv;*.avi|Todos|*.*";
                DialogResult result = Owner != null ? open.ShowDialog(Owner) : open.ShowDialog();
                if (result != DialogResult.OK) return result;
                string folder = (InitialDirectory ?? "").Replace('\\', Path.DirectorySeparatorChar);
                if (folder.Length > 0) Directory.CreateDirectory(folder);
                System.IO.File.Copy(open.FileName, Path.Combine(folder, DefaultFileName), true);
                return DialogResult.OK;
            }
        }

        public void Dispose() { }
    }
}
