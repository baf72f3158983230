/*
 * Wraps one child control in a frame: whenever this control is resized, the child is placed at the
 * border offset and shrunk by the border on every side, so this control's own background shows
 * around it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

class BorderControl : UserControl
{
    private Control _userControl;
    private int _borderWidth = 3;
    /// <summary>
    /// Always kept at twice _borderWidth; the BorderWidth setter updates both together.
    /// </summary>
    private int _borderDoubleWidth = 6;

    public BorderControl(Control userControl)
    {
        _userControl = userControl;
        this.Controls.Add(_userControl);
    }

    public int BorderWidth
    {
        set
        {
            if (_borderWidth != value)
            {
                _borderWidth = value;
                _borderDoubleWidth = _borderWidth + _borderWidth;
                OnResize(EventArgs.Empty);    // The size of the control doesn't change with the border, so the child is placed again for the new border width.
            }
        }
        get
        {
            return _borderWidth;
        }
    }

    protected override void OnResize(EventArgs e)
    {
        if (_userControl != null)
        {
            Size thisControlSize = this.Size;
            _userControl.Location = new Point(_borderWidth, _borderWidth);
            // With a 100x50 control and a width of 3, the child sits at (3,3) and is sized 94x44.
            _userControl.Size = new Size(thisControlSize.Width - _borderDoubleWidth, thisControlSize.Height - _borderDoubleWidth);
        }
        base.OnResize(e);
    }
}
