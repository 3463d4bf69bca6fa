/*
 * Borderless, always-on-top popup that optionally plays the exclamation sound when it loads and
 * then moves itself to the bottom-right corner of the primary screen's working area. The header
 * image lets the user drag the popup. Mouse-down stores the cursor's offset from the form's
 * top-left corner in the shared GeneralUtil instance, mouse-move repositions the form while the
 * drag flag is set, and mouse-up clears the flag. The close picture swaps between normal and hover
 * images, and clicking it sets DataReceived.CloseCapture and hides the form rather than closing
 * it.
 */
using DesktopNotifier;
using Logger;
using CaldeNex.Properties;
using System;
using System.Drawing;
using System.Media;
using System.Windows.Forms;

namespace CaldeNex
{
    public partial class NotificationForm : Form
    {
        public NotificationForm()
        {
            InitializeComponent();
        }

        private void NotificationForm_Load(object sender, EventArgs e)
        {
            if (DesktopNotifier.GeneralUtil.getInstance().PlaySoundCheck)
            {
                SystemSounds.Exclamation.Play();
            }
            Refresh();
            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            int left = workingArea.Right - Width;
            // The position comes from the current Width and Height. For example, a 288x84 form on
            // a working area whose right and bottom edges are 1920 and 1040 lands at (1632, 956).
            int top = workingArea.Bottom - Height;
            Location = new Point(left, top);
        }

        private void Notification_headPanel_MouseUp(object sender, MouseEventArgs e)
        {
            DesktopNotifier.GeneralUtil.getInstance().drag = false;
            CausesValidation = true;
        }

        private void popup_close_Click(object sender, EventArgs e)
        {
            DataReceived.CloseCapture = true;
            // Hide keeps this form instance alive, so it can be shown again later.
            Hide();
        }

        private void popup_head_picBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (DesktopNotifier.GeneralUtil.getInstance().drag)
            {
                CausesValidation = false;
                // Subtracting the stored offset keeps the grab point under the cursor. For
                // example, an offset of (40,10) with the cursor at (500,300) puts the form at
                // (460,290).
                Left = Cursor.Position.X - DesktopNotifier.GeneralUtil.getInstance().mousex;
                Top = Cursor.Position.Y - DesktopNotifier.GeneralUtil.getInstance().mousey;
            }
        }

        private void popup_head_picBox_MouseDown(object sender, MouseEventArgs e)
        {
            DesktopNotifier.GeneralUtil.getInstance().drag = true;
            // The offset and drag flag live in the GeneralUtil singleton, so they are shared with
            // anything else that reads that instance.
            DesktopNotifier.GeneralUtil.getInstance().mousex = Cursor.Position.X - Left;
            DesktopNotifier.GeneralUtil.getInstance().mousey = Cursor.Position.Y - Top;
        }

        private void popup_head_picBox_MouseUp(object sender, MouseEventArgs e)
        {
            DesktopNotifier.GeneralUtil.getInstance().drag = false;
            CausesValidation = true;
        }

        private void popup_close_MouseHover(object sender, EventArgs e)
        {
            popup_close.Image = Resources.DN_Popup_Close_mover;
        }

        private void popup_close_MouseLeave(object sender, EventArgs e)
        {
            popup_close.Image = Resources.DN_Popup_Close;
        }

        private void popup_close_MouseMove(object sender, MouseEventArgs e)
        {
            popup_close.Image = Resources.DN_Popup_Close_mover;
        }
    }
}
