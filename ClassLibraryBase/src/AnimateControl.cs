/*
 * Shows an animated image as the control's stretched background. StartAnimate registers
 * OnFrameChanged with ImageAnimator, which then calls it as frames advance. Each call moves to the
 * UI thread, advances the frame and installs a copy of it as BackgroundImage. StopAnimate
 * unregisters the handler. IsAnimating is shared by all three: it stops the handler being
 * registered twice and makes frame calls that arrive after a stop do nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ClassLibraryBase
{
    [ToolboxItem(true)]
    public partial class AnimateControl : UserControlBase
    {
        bool IsAnimating = false;

        /// <summary>
        /// Loaded once per instance from the application's startup folder, so creating the control
        /// fails if this file can't be read.
        /// </summary>
        Bitmap BitmapAnimationImage = new Bitmap(Application.StartupPath + @"\status_anim.gif");

        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        public AnimateControl()
        {
            InitializeComponent();
            
        }

        public void StopAnimate()
        {
            if (IsAnimating)
            {
                IsAnimating = !IsAnimating;
                // The last frame shown stays as BackgroundImage after stopping.
                System.Drawing.ImageAnimator.StopAnimate(BitmapAnimationImage, new EventHandler(this.OnFrameChanged));
            }
        }
        public void StartAnimate()
        {
            if (!IsAnimating)
            {
                IsAnimating = !IsAnimating;
                this.BackgroundImageLayout = ImageLayout.Stretch;
                System.Drawing.ImageAnimator.Animate(BitmapAnimationImage, new EventHandler(this.OnFrameChanged));
            }

        }

        private void OnFrameChanged(object o, EventArgs e)
        {
            // ImageAnimator calls this from its own thread, so the handler queues itself again on
            // the UI thread and touches BackgroundImage only there.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(this.OnFrameChanged), o, e);
                return;
            }
            // Checked after marshalling, so a call queued just before StopAnimate does nothing.
            if (IsAnimating)
            {
                ImageAnimator.UpdateFrames(BitmapAnimationImage);
                // The frame is copied into a new GDI bitmap, and the handle must be freed with
                // DeleteObject, since FromHbitmap copies the pixels. Each frame replaces
                // BackgroundImage and disposes the previous image.
                IntPtr hBitmap = this.BitmapAnimationImage.GetHbitmap();
                try
                {
                    // The old image is disposed only after the new one is assigned, so the control
                    // never paints a disposed image.
                    Image previousImage = this.BackgroundImage;
                    this.BackgroundImage = System.Drawing.Image.FromHbitmap(hBitmap);
                    if (previousImage != null)
                        previousImage.Dispose();
                }
                finally
                {
                    DeleteObject(hBitmap);
                }
            }
        }
    }

}
