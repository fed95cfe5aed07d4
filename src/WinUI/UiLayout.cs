/*
 * Places a control with its text and bounds on a parent; the designer parts use it to lay out
 * their controls in one line each.
 */
using System.Windows.Forms;

namespace EldeTix.MelvaLio.WinUI
{
    internal static class UiLayout
    {
        public static T Put<T>(Control parent, T control, string text, int x, int y, int width, int height = 0) where T : Control
        {
            if (text.Length > 0)
            {
                control.Text = text; // an empty text would blank a number box's value
            }
            control.SetBounds(x, y, width, height > 0 ? height : control.Height);
            parent.Controls.Add(control);
            return control;
        }
    }
}
