using System.Windows.Forms;



/// <summary>
/// Beschränkt die Eingabe in die TextBox auf Zahlen.
/// </summary>
public class TextBoxNumbersOnly
{
    private TextBox _tb;
    private bool _intOnly;

    /// <summary>
    /// max. Stellen
    /// </summary>
    private int _digits;

    public TextBoxNumbersOnly(TextBox textBox, bool intOnly , int digits)
    {
        _tb = textBox;
        _intOnly = intOnly;
        _digits = digits;

        if (intOnly)
        {
            // Only integer boxes get the key filter; with intOnly false the instance does nothing.
            _tb.KeyPress += keyPressCheckInt;
        }
    }

    private void keyPressCheckInt(object sender, KeyPressEventArgs e)
    {
        // When the box already holds the maximum number of digits and a digit is typed, the
        // selection, or else the character after the cursor, is deleted first, so the new digit
        // replaces it instead of being rejected.
        if (_tb.Text.Length == _digits && char.IsDigit(e.KeyChar))
        {
            //zuerst schauen, wo der Cursor steht
            int cursorPos = _tb.SelectionStart;
            int selectionlen = _tb.SelectionLength;
            if(selectionlen == 0)
            {
                selectionlen++; //einen Charakter neben dem Cursor löschen
                if(_tb.SelectionStart + selectionlen > _tb.Text.Length)
                {
                    // At the end of the text there is no character after the cursor, so nothing is
                    // removed.
                    selectionlen--; //außerhalb des Indexbereichs? dann -1
                }
            }
            _tb.Text = _tb.Text.Remove(_tb.SelectionStart, selectionlen);
            _tb.SelectionStart = cursorPos;               
            //statt Fehlermeldung, dass TextBox schon voll ist: ein Zeichen löschen
        }
        if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
        {
            //Verwerfung, wenn nicht Number und nicht ControlTaste
            e.Handled = true;

        }
        else
        { //die eigentlichen Tests
            // Backspace is always let through; any other digit or control key is dropped while the
            // text is at or above the limit.
            if (e.KeyChar != (char)Keys.Back)
            {     //nicht Backspace-Taste
                if (_tb.Text.Length >= _digits)
                {
                    e.Handled = true;
                }
            }
        }
    }
}
