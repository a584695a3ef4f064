using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace CalsaTor
{
    /// <summary>
    /// Passungstabelle (Spalten Toleranz, von, bis, oben, unten): Grenzabmaße in µm je
    /// Toleranzklasse und Nennmaßbereich in mm.
    /// </summary>
    public static class Passung
    {
        private static readonly string[] SPALTEN = { "Toleranz", "von", "bis", "oben", "unten" };
        private static DataTable dtPassungen;

        /// <summary>
        /// Erstes Tabellenblatt der Datei (mit Überschriftenzeile) einlesen und behalten.
        /// </summary>
        public static bool PassungslisteEinlesen(string datei)
        {
            DataTable dt = new DataTable("Passungen");
            try
            {
                OpenXmlImportHelper.TabellenblattEinlesen(datei, OpenXmlImportHelper.TabellenblattNamen(datei)[0], dt, true);
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("Die Passungstabelle " + datei + " kann nicht gelesen werden:\r\n" + ex.Message, "Passungsliste", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            foreach (string spalte in SPALTEN)
            {
                if (!dt.Columns.Contains(spalte))
                {
                    MessageBoxEx.Show("In der Passungstabelle " + datei + " fehlt die Spalte \"" + spalte + "\".", "Passungsliste", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            dtPassungen = dt;
            return true;
        }

        /// <summary>
        /// Grenzabmaße in µm der Toleranzklasse (H7 Bohrung, h7 Welle) für ein Nennmaß über "von"
        /// bis einschließlich "bis".
        /// </summary>
        public static bool PassungAuslesen(double nennmassMM, string toleranz, out double abwOben, out double abwUnten)
        {
            abwOben = 0;
            abwUnten = 0;
            if (dtPassungen == null)
                return false;

            foreach (DataRow zeile in dtPassungen.Rows)
            {
                if (zeile["Toleranz"] as string == toleranz && Zahl(zeile["von"]) < nennmassMM && nennmassMM <= Zahl(zeile["bis"]))
                {
                    abwOben = Zahl(zeile["oben"]);
                    abwUnten = Zahl(zeile["unten"]);
                    return true;
                }
            }
            return false;
        }

        private static double Zahl(object zelle)
        {
            return double.Parse(Convert.ToString(zelle), CultureInfo.InvariantCulture);
        }
    }
}
