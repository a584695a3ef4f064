/*
 * Tests the dialog that places a fit list on a drawing sheet as a sketched symbol, and the
 * fit-table reader behind it. Each test gets a fresh drawing holding four dimensions, three of
 * them with a fit. The tests open the dialog with the button definition, press its buttons and
 * check the symbol definitions and placed symbols that result. Some dialog settings persist
 * between openings, so tests that change them set them back before closing. One test moves
 * Passungen.xlsx away and restores it in a finally block.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Inventor;
using Xunit;

namespace CalsaTor.Tests
{
    public class PassungslisteTests
    {
        /// <summary>
        /// xUnit creates a new class instance for every test, so each test starts from its own
        /// drawing and button definition.
        /// </summary>
        private readonly Zeichnung z = new Zeichnung();
        private readonly ButtonDefinition knopf;

        public PassungslisteTests()
        {
            knopf = z.App.CommandManager.ControlDefinitions.AddButtonDefinition("Passungsliste", "Passungsliste", CommandTypesEnum.kShapeEditCmdType);
            // Three dimensions carry a fit: 95 k6, 40 H7, and 25 g6 given only through its text
            // override. The fourth, 60, has none and must not appear in the list.
            z.Bemaßung(new LinearGeneralDimension(), 95, "", "k6");
            z.Bemaßung(new DiameterGeneralDimension(), 40, "H7", "");
            z.Bemaßung(new LinearGeneralDimension(), 25, "", "", "Ø <DimensionValue/> g6");
            z.Bemaßung(new LinearGeneralDimension(), 60, "", "");
        }

        private frmPassungsliste Öffnen()
        {
            frmPassungsliste dialog = new frmPassungsliste(z.App, knopf);
            dialog.Show();
            return dialog;
        }

        /// <summary>
        /// Searches nested controls and takes the first match. A missing name throws
        /// IndexOutOfRangeException.
        /// </summary>
        private static T Feld<T>(Form dialog, string name) where T : Control
        {
            return (T)dialog.Controls.Find(name, true)[0];
        }

        private static string Zahlen(double oben, double unten)
        {
            // Builds the two-line text that a tolerance cell is expected to hold, with the values
            // formatted in the current culture.
            return oben.ToString() + "\r\n" + unten.ToString();
        }

        [Fact]
        public void PlatzierenUndAktualisieren()
        {
            // The document must be active, otherwise the dialog reports that no drawing is open,
            // as in the last dialog test.
            z.App.DokumentAktivieren(z.Dokument);
            frmPassungsliste dialog = Öffnen();
            Feld<RadioButton>(dialog, "rbPosition1").Checked = true;
            Feld<Button>(dialog, "btnPlatzieren").PerformClick();
            // A successful placement closes and disposes the dialog.
            Assert.True(dialog.IsDisposed);

            SketchedSymbolDefinition definition = z.Dokument.SketchedSymbolDefinitions["Passungsliste_Blatt1"];
            string[] texte = definition.Sketch.TextBoxes.Cast<Inventor.TextBox>()
                .Select(t => t.FormattedText.Substring(t.FormattedText.IndexOf('>') + 1).Replace("</StyleOverride>", "")).ToArray();
            // Rows are in ascending order of size, each as a dimension text followed by its upper
            // and lower limit. For example, 25 g6 gives -0.007 and -0.02.
            Assert.Equal(new[] { "Maß", "Tol.", "25 g6", Zahlen(-0.007, -0.02), "40 H7", Zahlen(0.025, 0), "95 k6", Zahlen(0.025, 0.003) }, texte);
            Assert.Equal(5 + 3, definition.Sketch.SketchLines.Count);

            // Neben der linken oberen Ecke des Schriftfeldes: 4 cm breit, 0,7 + 3 x 0,98 cm hoch.
            SketchedSymbol symbol = Assert.Single(z.Blatt.SketchedSymbols.Cast<SketchedSymbol>());
            Assert.Equal("Passungsliste_Blatt1", symbol.Name);
            // The position is the symbol's centre. With the corner at (24, 6.5), the 4 cm width
            // puts the centre at X = 26. The height is 0.7 + 2.94 = 3.64, which puts it at Y = 6.5
            // + 1.82 = 8.32.
            Assert.Equal(24 + 2, symbol.Position.X, 6);
            Assert.Equal(6.5 + (0.7 + 3 * 0.98) / 2, symbol.Position.Y, 6);

            dialog = Öffnen();
            // An existing symbol for the sheet turns the button into an update: the definition is
            // reused and no second symbol is added.
            Assert.Equal("Aktualisieren", Feld<Button>(dialog, "btnPlatzieren").Text);
            Feld<Button>(dialog, "btnPlatzieren").PerformClick();
            Assert.Single(z.Dokument.SketchedSymbolDefinitions.Cast<SketchedSymbolDefinition>());
            Assert.Same(z.Dokument.SketchedSymbolDefinitions["Passungsliste_Blatt1"], Assert.Single(z.Blatt.SketchedSymbols.Cast<SketchedSymbol>()).Definition);
        }

        [Fact]
        public void EingabenBleibenErhalten()
        {
            z.App.DokumentAktivieren(z.Dokument);
            frmPassungsliste dialog = Öffnen();
            Feld<System.Windows.Forms.TextBox>(dialog, "tbSpaltenbreiteMaß").Text = "30 mm";
            Feld<RadioButton>(dialog, "rbPosition2").Checked = true;
            dialog.Close();

            // Schließt sich der Dialog ohne Zeichnung gleich wieder, bleiben die Einstellungen.
            Meldungen.Beantworten(DialogResult.OK, () => new frmPassungsliste(new Zeichnung().App, knopf).Show());

            dialog = Öffnen();
            Assert.Equal("30 mm", Feld<System.Windows.Forms.TextBox>(dialog, "tbSpaltenbreiteMaß").Text);
            Assert.True(Feld<RadioButton>(dialog, "rbPosition2").Checked);
            Assert.False(Feld<RadioButton>(dialog, "rbPosition1").Checked);
            // Settings persist, so this writes back 25 mm and position 1 before closing. Otherwise
            // later tests would open with 30 mm and position 2.
            Feld<System.Windows.Forms.TextBox>(dialog, "tbSpaltenbreiteMaß").Text = "25 mm";
            Feld<RadioButton>(dialog, "rbPosition1").Checked = true;
            dialog.Close();
        }

        [Fact]
        public void SymbolnameAusDemNamensfeld()
        {
            z.App.DokumentAktivieren(z.Dokument);
            frmPassungsliste dialog = Öffnen();
            Feld<System.Windows.Forms.TextBox>(dialog, "tbNameSymbol").Text = "Passungen";
            Feld<Button>(dialog, "btnPlatzieren").PerformClick();
            // The symbol name is the name field plus _Blatt1.
            Assert.Equal("Passungen_Blatt1", Assert.Single(z.Blatt.SketchedSymbols.Cast<SketchedSymbol>()).Name);

            dialog = Öffnen();
            Assert.Equal("Aktualisieren", Feld<Button>(dialog, "btnPlatzieren").Text);
            // The changed name would persist, so it is set back before closing.
            Feld<System.Windows.Forms.TextBox>(dialog, "tbNameSymbol").Text = "Passungsliste";
            dialog.Close();
        }

        [Fact]
        public void UngültigerAusdruckGibtFehlerUndKeinSymbol()
        {
            z.App.DokumentAktivieren(z.Dokument);
            frmPassungsliste dialog = Öffnen();
            System.Windows.Forms.TextBox texthöhe = Feld<System.Windows.Forms.TextBox>(dialog, "tbTexthöheMaß");
            Color normal = texthöhe.ForeColor;
            texthöhe.Text = "abc";
            // An invalid expression turns the field red as soon as the text changes.
            Assert.Equal(Color.Red, texthöhe.ForeColor);

            var meldungen = Meldungen.Beantworten(DialogResult.OK, () => Feld<Button>(dialog, "btnPlatzieren").PerformClick());
            // Placing with the invalid height shows an error naming the symbol and adds nothing to
            // the sheet.
            Assert.Equal(new[] { "Skizzensymbol \"Passungsliste_Blatt1\" konnte nicht erstellt werden." }, meldungen);
            Assert.Equal(0, z.Blatt.SketchedSymbols.Count);

            // A comma decimal with a unit is accepted, and the normal colour comes back.
            texthöhe.Text = "3,5 mm";
            Assert.Equal(normal, texthöhe.ForeColor);
            dialog.Close();
        }

        [Fact]
        public void OhneZeichnungUndOhnePassungstabelle()
        {
            frmPassungsliste dialog = null;
            var meldungen = Meldungen.Beantworten(DialogResult.OK, () => dialog = Öffnen());
            Assert.Equal(new[] { "Eine Zeichnung muss geöffnet sein!" }, meldungen);
            Assert.False(dialog.Visible);

            string ordner = Path.GetDirectoryName(typeof(frmPassungsliste).Assembly.Location);
            string datei = Path.Combine(ordner, "Passungen.xlsx");
            // The table is moved away and restored in finally, so other tests still find it.
            File.Move(datei, datei + ".weg");
            try
            {
                // The button is disabled first to show that the dialog enables it again when it
                // closes on a missing table.
                knopf.Enabled = false;
                meldungen = Meldungen.Beantworten(DialogResult.OK, () => dialog = new frmPassungsliste(z.App, knopf));
                Assert.Equal(new[] { "Die Passungstabelle " + ordner + "\\Passungen.xlsx nicht vorhanden!" }, meldungen);
                Assert.True(dialog.IsDisposed);
                Assert.True(knopf.Enabled);
            }
            finally
            {
                File.Move(datei + ".weg", datei);
            }
        }

        [Fact]
        public void PassungAuslesen()
        {
            string datei = Path.Combine(Path.GetDirectoryName(typeof(frmPassungsliste).Assembly.Location), "Passungen.xlsx");
            Assert.True(Passung.PassungslisteEinlesen(datei));
            double oben, unten;
            // The limits come back as the table's numbers, for example 30 and 0 for 80 H7. The
            // dialog shows 0.025 for 40 H7.
            Assert.True(Passung.PassungAuslesen(80, "H7", out oben, out unten));
            Assert.Equal(new[] { 30.0, 0 }, new[] { oben, unten });
            // H7 and h7 are different entries, so the lookup treats letter case as meaningful.
            Assert.True(Passung.PassungAuslesen(80, "h7", out oben, out unten));
            Assert.Equal(new[] { 0.0, -30 }, new[] { oben, unten });
            // 80.5 gives 35 instead of the 30 for 80, so the two sizes fall in different rows.
            Assert.True(Passung.PassungAuslesen(80.5, "H7", out oben, out unten));
            Assert.Equal(35, oben);
            // An unknown tolerance gives false.
            Assert.False(Passung.PassungAuslesen(80, "Z9", out oben, out unten));
        }

        [Fact]
        public void PassungstabelleOhneSpalteWirdAbgelehnt()
        {
            string datei = Path.Combine(Path.GetTempPath(), "Passungen_ohne_bis.xlsx");
            // The table has every required column except "bis". Reading it shows a message naming
            // that column and returns false.
            Xlsx.Schreiben(datei, Xlsx.Blatt("Passungen", new object[] { "Toleranz", "von", "oben", "unten" }, new object[] { "H7", 0, 10, 0 }));
            bool gelesen = true;
            var meldungen = Meldungen.Beantworten(DialogResult.OK, () => gelesen = Passung.PassungslisteEinlesen(datei));
            Assert.False(gelesen);
            Assert.Equal(new[] { "In der Passungstabelle " + datei + " fehlt die Spalte \"bis\"." }, meldungen);
        }
    }
}
