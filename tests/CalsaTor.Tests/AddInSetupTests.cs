/*
 * Checks that the translator takes its target language from a lang.inf file beside the assembly
 * and otherwise uses the host culture, that an unknown or empty translation returns the input text
 * after one message, and that the add-in name table maps an .addin file name to its German name.
 */
using System.IO;
using System.Windows.Forms;
using AddInSetup;
using Xunit;

namespace CalsaTor.Tests
{
    public class AddInSetupTests
    {
        [Fact]
        public void TranslatorÜbersetztInDieSpracheAusLangInf()
        {
            string ordner = Path.GetDirectoryName(typeof(Translator).Assembly.Location);
            Xlsx.Schreiben(Path.Combine(ordner, "ITLib_Translate.xlsx"), Xlsx.Blatt("Translate",
                new object[] { "ID", "de_DE", "en_US" },
                new object[] { 1, "Zeichnung öffnen!", "Open a drawing!" },
                new object[] { 2, "Fertig", "Done" },
                new object[] { 3, "Leer", null }));
            // lang.inf names en_US, so it overrides the de-DE host culture passed to Initialize on
            // the next line.
            File.WriteAllText(Path.Combine(ordner, "lang.inf"), "en_US");

            Translator.Initialize("de-DE");
            Assert.Equal("Open a drawing!", Translator.Translate("Zeichnung öffnen!", 1));

            string ergebnis = null;
            // No row has ID 9, so Translate returns the input text unchanged and shows exactly one
            // message box.
            var meldungen = Meldungen.Beantworten(DialogResult.OK, () => ergebnis = Translator.Translate("Unbekannt", 9));
            Assert.Equal("Unbekannt", ergebnis);
            Assert.Equal(new[] { "Translation not found:\r\nUnbekannt" }, meldungen);
            // Row 3 exists, but its en_US cell is empty. This is treated like a missing
            // translation: the text comes back as given, with a message.
            meldungen = Meldungen.Beantworten(DialogResult.OK, () => ergebnis = Translator.Translate("Leer", 3));
            Assert.Equal("Leer", ergebnis);
            Assert.Single(meldungen);

            // Ohne lang.inf gilt die Sprache des Hosts.
            File.Delete(Path.Combine(ordner, "lang.inf"));
            // With lang.inf deleted, the host culture en-US selects the en_US column.
            Translator.Initialize("en-US");
            Assert.Equal("Done", Translator.Translate("Fertig", 2));
        }

        [Fact]
        public void AddInNamenAufDeutsch()
        {
            Assert.Equal("TAG-Manager", AddInNamenÜbersetzung.Übersetze("TagManagerAddIn.Inventor.addin", AddInNamenÜbersetzung.lang.DE));
            // A file name that is not in the table gives null, not the input name.
            Assert.Null(AddInNamenÜbersetzung.Übersetze("Unbekannt.addin", AddInNamenÜbersetzung.lang.DE));
        }
    }
}
