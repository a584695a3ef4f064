/*
 * Passes through to System.Windows.Forms.MessageBox. Each overload hands its arguments unchanged
 * to the matching MessageBox.Show and returns the button the user chose as a DialogResult.
 */
using System.Windows.Forms;

/// <summary>
/// Meldungsfenster: zeigt die Standard-MessageBox mit denselben Argumenten und liefert ihr Ergebnis.
/// </summary>
public static class MessageBoxEx
{
    public static DialogResult Show(string text, string caption)
    {
        return MessageBox.Show(text, caption);
    }

    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
        return MessageBox.Show(text, caption, buttons, icon);
    }

    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxOptions options)
    {
        return MessageBox.Show(text, caption, buttons, icon, defaultButton, options);
    }

    /// <summary>
    /// The overloads with an owner show the box modal to that window.
    /// </summary>
    public static DialogResult Show(IWin32Window owner, string text, string caption)
    {
        return MessageBox.Show(owner, text, caption);
    }

    public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
        return MessageBox.Show(owner, text, caption, buttons, icon);
    }
}
