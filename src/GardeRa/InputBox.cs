/*
 * Shows frmInputBox as a modal dialog with a label, caption, default text and length limit,
 * optionally at given screen coordinates. It returns the entered text with newlines removed and
 * writes the cancel state through a pointer.
 */
using System;

namespace GardeRa
{
    public class InputBox
    {
        /// <summary>
        /// p_cancelled must point to a writable bool, which is set on both the OK and cancel paths.
        /// </summary>
        unsafe public static string GetInput(
            string p_label, 
            string p_caption, 
            string p_default, 
            int p_maxLength, 
            int p_x,
            int p_y,
            bool p_useCoords,
            bool *p_cancelled)
        {
            frmInputBox msgbox = null;
            string result = null;

            result = p_default;
            msgbox = new frmInputBox();
            msgbox.txtInput.Text = p_default;
            msgbox.txtInput.MaxLength = p_maxLength;
            msgbox.Text = p_caption;
            msgbox.label.Text = p_label;
            if (p_useCoords)
            {
                msgbox.Left = p_x;
                msgbox.Top = p_y;
            }

            // OK comes from the OK button or Enter (AcceptButton). Any other result, such as
            // Cancel, Esc or closing the window, returns "" rather than the default text.
            if (msgbox.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                result = msgbox.txtInput.Text.Replace(Environment.NewLine, "");
                (*p_cancelled) = false;
            }
            else
            {
                result = "";
                (*p_cancelled) = true;
            }

            // The text has already been read, so the form can be released here.
            msgbox.Dispose();

            return result;
        }

        unsafe public static string GetInput(
            string p_label,
            string p_caption,
            string p_default,
            int p_maxLength,
            bool *p_cancelled)
        {
            // The coordinates are ignored because p_useCoords is false.
            return InputBox.GetInput(p_label, p_caption, p_default, p_maxLength, 0, 0, false, p_cancelled );
        }

    }
}
