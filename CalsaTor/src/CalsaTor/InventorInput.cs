using System;
using System.Drawing;
using System.Windows.Forms;
using Inventor;

namespace CalsaTor
{
    /// <summary>
    /// Überwacht eine TextBox mit einer Länge: solange der Text kein gültiger Ausdruck für die
    /// Einheiten ist (ohne Einheit Millimeter), wird er rot angezeigt.
    /// </summary>
    public class InventorInput
    {
        private UnitsOfMeasure oUOM;
        private System.Windows.Forms.TextBox tb;
        private Color normaleFarbe;

        public InventorInput(UnitsOfMeasure _oUOM, System.Windows.Forms.TextBox _tb)
        {
            oUOM = _oUOM;
            tb = _tb;
            normaleFarbe = tb.ForeColor;
            tb.TextChanged += tb_TextChanged;
            Prüfen();
        }

        private void tb_TextChanged(object sender, EventArgs e)
        {
            Prüfen();
        }

        private void Prüfen()
        {
            tb.ForeColor = oUOM.IsExpressionValid(tb.Text, UnitsTypeEnum.kMillimeterLengthUnits) ? normaleFarbe : Color.Red;
        }
    }
}
