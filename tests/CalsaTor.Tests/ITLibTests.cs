/*
 * Tests three ITLib helpers. The first reads xlsx sheets into DataTables and looks up single cells
 * and column letters. The second is GuiManager, which reads GUI_<form>.txt files beside the
 * assembly to set control captions and tooltips. For controls without an entry it adds marker
 * labels and asks whether to export a template. The third is a key filter that keeps a TextBox to
 * digits. Message boxes are answered through Meldungen, which also returns the texts they showed.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using ITLib;
using Xunit;

namespace CalsaTor.Tests
{
    public class OpenXmlImportHelperTests
    {
        private static string Datei()
        {
            // The workbook is rewritten in the temp folder on every call, so each test opens a
            // fresh copy with the same two sheets.
            string datei = Path.Combine(Path.GetTempPath(), "ITLib_Import.xlsx");
            Xlsx.Schreiben(datei,
                Xlsx.Blatt("Kopf", new object[] { " Name ", "Wert" }, new object[] { "Welle", 12.5 }),
                Xlsx.Blatt("Ohne", new object[] { "a", "b", "c" }, new object[] { "x", null, 7 }));
            return datei;
        }

        [Fact]
        public void TabellenblätterMitUndOhneÜberschrift()
        {
            string datei = Datei();
            // Names come back in workbook order.
            Assert.Equal(new List<string> { "Kopf", "Ohne" }, OpenXmlImportHelper.TabellenblattNamen(datei));

            DataTable kopf = new DataTable();
            // With true, the first row supplies the column names and only the second row becomes
            // data.
            OpenXmlImportHelper.TabellenblattEinlesen(datei, "Kopf", kopf, true);
            Assert.Equal(new[] { "Name", "Wert" }, kopf.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Single(kopf.Rows);
            Assert.Equal("Welle", kopf.Rows[0]["Name"]);
            // The numeric cell 12.5 is returned as the string "12.5", not as a double.
            Assert.Equal("12.5", kopf.Rows[0]["Wert"]);

            // Ohne Überschrift: Spalten Spalte0..2, die Zelle C2 landet in Spalte2, obwohl B2 fehlt.
            DataTable ohne = new DataTable();
            // With false, no row is taken as a header. Columns are named Spalte0, Spalte1, … by
            // position, and both rows are data.
            OpenXmlImportHelper.TabellenblattEinlesen(datei, "Ohne", ohne, false);
            Assert.Equal(new[] { "Spalte0", "Spalte1", "Spalte2" }, ohne.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(2, ohne.Rows.Count);
            Assert.Equal("x", ohne.Rows[1]["Spalte0"]);
            // The missing B2 cell leaves DBNull in the row. C2 is placed by its own reference
            // rather than by counting cells, so it still lands in Spalte2.
            Assert.Equal(System.DBNull.Value, ohne.Rows[1]["Spalte1"]);
            Assert.Equal("7", ohne.Rows[1]["Spalte2"]);
        }

        [Fact]
        public void ZellenLesen()
        {
            using (SpreadsheetDocument dok = SpreadsheetDocument.Open(Datei(), false))
            {
                WorkbookPart wb = dok.WorkbookPart;
                // Takes the first sheet, Kopf, through the relationship id stored on the Sheet
                // element.
                var ws = ((WorksheetPart)wb.GetPartById(wb.Workbook.Descendants<DocumentFormat.OpenXml.Spreadsheet.Sheet>().First().Id)).Worksheet;
                // GetCellText takes a 1-based column and then a row: (1, 2) is A2.
                Assert.Equal("Welle", OpenXmlImportHelper.GetCellText(wb, ws, 1, 2));
                Assert.Equal("12.5", OpenXmlImportHelper.GetCellText(wb, ws, 2, 2));
                // The column letter is matched regardless of case: "b" finds B2.
                Assert.Equal("B2", OpenXmlImportHelper.GetCell(ws, "b", 2).CellReference.Value);
                // C2 does not exist in the Kopf sheet, and row 9 does not exist at all. Both
                // lookups give null instead of throwing.
                Assert.Null(OpenXmlImportHelper.GetCell(ws, "C", 2));
                Assert.Null(OpenXmlImportHelper.GetCell(ws, "A", 9));
            }
            Assert.Equal("A", OpenXmlSharedFunctions.GetExcelColumnName(1));
            Assert.Equal("Z", OpenXmlSharedFunctions.GetExcelColumnName(26));
            // 28 = 1·26 + 2, which gives the letters A and B.
            Assert.Equal("AB", OpenXmlSharedFunctions.GetExcelColumnName(28));
        }

        [Fact]
        public void DiagrammblattLückenLeereZellenUndSpalteAA()
        {
            string datei = Path.Combine(Path.GetTempPath(), "ITLib_Breit.xlsx");
            object[] kopf = new object[28], daten = new object[28];
            // kopf[1] stays null, so B1 is a gap with no cell. Xlsx.Leer at C1 writes a cell
            // without a value. The last header sits at index 26, which is column AA. Index 27 has
            // data but no header.
            kopf[0] = "a"; kopf[2] = Xlsx.Leer; kopf[3] = "d"; kopf[26] = "aa";
            for (int i = 0; i < 28; i++) daten[i] = "w" + i;
            // The sheet built with null content is expected not to appear among the sheet names on
            // the next line.
            Xlsx.Schreiben(datei, Xlsx.Blatt("Diagramm", null), Xlsx.Blatt("Breit", kopf, daten));
            Assert.Equal(new List<string> { "Breit" }, OpenXmlImportHelper.TabellenblattNamen(datei));

            // Die Überschriften stehen in den Spalten ihrer Zellen, auch hinter einer Lücke und einer
            // Zelle ohne Wert; rechts der letzten Überschrift gehen keine Daten verloren.
            DataTable dt = new DataTable();
            // The import must finish without showing any message box.
            Assert.Empty(Meldungen.Beantworten(DialogResult.OK, () => OpenXmlImportHelper.TabellenblattEinlesen(datei, "Breit", dt, true)));
            // One column is created for every data cell: the gap, the empty header and the column
            // right of the last header each still get one, 28 in all.
            Assert.Equal(28, dt.Columns.Count);
            // "d" is at index 3 because headers keep the column of their cell rather than closing
            // up the gap.
            Assert.Equal("d", dt.Columns[3].ColumnName);
            Assert.Equal("aa", dt.Columns[26].ColumnName);
            // All 28 values arrive in order, including w27, which has no header.
            Assert.Equal(daten, dt.Rows.Cast<DataRow>().Single().ItemArray);

            using (SpreadsheetDocument dok = SpreadsheetDocument.Open(datei, false))
            {
                WorkbookPart wb = dok.WorkbookPart;
                // Column 27 is AA, so row 2 there holds daten[26], "w26".
                Assert.Equal("w26", OpenXmlImportHelper.GetCellText(wb, wb.WorksheetParts.Single().Worksheet, 27, 2));
            }
        }
    }

    public class GuiManagerTests
    {
        private static string GuiDatei(string formName)
        {
            // GUI files are looked up next to the assembly as GUI_<formName>.txt. The tests write
            // them there before calling Init.
            return Path.Combine(Path.GetDirectoryName(typeof(GuiManager).Assembly.Location), "GUI_" + formName + ".txt");
        }

        private static Form Formular(string name, params Control[] controls)
        {
            Form form = new Form { Name = name, Text = name };
            form.Controls.AddRange(controls);
            return form;
        }

        private static List<Label> Markierungen(Form form)
        {
            return form.Controls.OfType<Label>().Where(l => l.Name.StartsWith("NichtVorhandenMarkieren")).ToList();
        }

        [Fact]
        public void BeschriftungHinweistextUndFehlendeEinträge()
        {
            // Lines starting with ** are kept as comments. A [name] line opens the block for one
            // control, and Beschriftung= and Hinweistext= set its caption and tooltip. lblOhne has
            // no block.
            File.WriteAllLines(GuiDatei("frmGuiA"), new[] { "** Kommentar", "Breite=60", "[btnOk]", "Beschriftung=Übernehmen", "Hinweistext=Übernimmt die Werte", "**", "[ende]" });
            Button btnOk = new Button { Name = "btnOk" };
            Label lblOhne = new Label { Name = "lblOhne" };
            ToolTip toolTip = new ToolTip();
            Form form = Formular("frmGuiA", btnOk, lblOhne);

            // Answering No to the export question leaves the file as it was, as the next asserts
            // show.
            List<string> meldungen = Meldungen.Beantworten(DialogResult.No, () => GuiManager.Init(form, toolTip));

            Assert.Equal("Übernehmen", btnOk.Text);
            Assert.Equal("Übernimmt die Werte", toolTip.GetToolTip(btnOk).Trim());
            Assert.Equal(new[] { "lblOhne" }, Markierungen(form).Select(l => l.Text));
            Assert.Equal(new[] { "Fehlende GUI-Einträge exportieren?" }, meldungen);
            Assert.Contains("[btnOk]", File.ReadAllText(GuiDatei("frmGuiA")));

            // Ja hängt die Vorlage der fehlenden Einträge an die GUI-Datei an.
            meldungen = Meldungen.Beantworten(DialogResult.Yes, () => GuiManager.Init(Formular("frmGuiA", new Label { Name = "lblNeu" }), toolTip));
            Assert.Equal(2, meldungen.Count);
            string[] vorlage = File.ReadAllLines(GuiDatei("frmGuiA"));
            Assert.Equal("** Kommentar", vorlage[0]);
            Assert.Contains("Beschriftung=Übernehmen", vorlage);
            // The file had seven lines before the append, so everything from index 7 on is the
            // appended template for lblNeu.
            Assert.Equal(new[] { "[lblNeu]", "**", "Beschriftung=", "Hinweistext=", "**", "**" }, vorlage.Skip(7));
        }

        [Fact]
        public void LeereEinträgeUndBlöckeAmDateiende()
        {
            // [lblLeer] is directly followed by another block, and neither file ends with [ende].
            File.WriteAllLines(GuiDatei("frmGuiD"), new[] { "[lblLeer]", "[btnB]", "Beschriftung=B" });
            File.WriteAllLines(GuiDatei("frmGuiE"), new[] { "[btnH]", "Hinweistext=Hinweis", "[lblEnde]" });
            Label lblLeer = new Label { Name = "lblLeer", Text = "leer" };
            Button btnB = new Button { Name = "btnB" }, btnH = new Button { Name = "btnH" };
            ToolTip toolTip = new ToolTip();

            Assert.Empty(Meldungen.Beantworten(DialogResult.No, () => GuiManager.Init(Formular("frmGuiD", lblLeer, btnB), toolTip)));
            // A block with no keys leaves both the caption and the tooltip untouched.
            Assert.Equal("leer", lblLeer.Text);
            Assert.Equal("", toolTip.GetToolTip(lblLeer));
            // btnB still gets its caption even though the file has no closing [ende].
            Assert.Equal("B", btnB.Text);

            Form formE = Formular("frmGuiE", btnH, new Label { Name = "lblEnde" });
            Assert.Empty(Meldungen.Beantworten(DialogResult.No, () => GuiManager.Init(formE, toolTip)));
            Assert.Equal("Hinweis", toolTip.GetToolTip(btnH).Trim());
            // [lblEnde] as the very last line counts as an entry, so nothing is marked and no
            // question is asked.
            Assert.Empty(Markierungen(formE));
        }

        [Fact]
        public void ZweitesFormularOhneEinträgeDesErsten()
        {
            File.WriteAllLines(GuiDatei("frmGuiB"), new[] { "[btnB]", "Beschriftung=B", "[ende]" });
            // Deleting the file makes sure formC has no entries, so btnC gets marked and the
            // question is answered with No.
            if (File.Exists(GuiDatei("frmGuiC"))) File.Delete(GuiDatei("frmGuiC"));
            Form formC = Formular("frmGuiC", new Button { Name = "btnC" });
            Meldungen.Beantworten(DialogResult.No, () => GuiManager.Init(formC, new ToolTip()));

            Form formB = Formular("frmGuiB", new Button { Name = "btnB" });
            List<string> meldungen = Meldungen.Beantworten(DialogResult.Yes, () => GuiManager.Init(formB, new ToolTip()));

            // Every control of formB has an entry. So even when the answer is Yes nothing is
            // asked, and btnC from the earlier form does not reach formB's list of missing
            // entries.
            Assert.Empty(meldungen);
            Assert.Empty(Markierungen(formB));
            Assert.Single(Markierungen(formC));
            Assert.Equal(new[] { "[btnB]", "Beschriftung=B", "[ende]" }, File.ReadAllLines(GuiDatei("frmGuiB")));
        }
    }

    public class TextBoxNumbersOnlyTests
    {
        private class Eingabe : TextBox
        {
            /// <summary>
            /// Raises KeyPress directly. A true result means the filter rejected the key; the text
            /// is not changed by the key itself.
            /// </summary>
            public bool Taste(char c)
            {
                KeyPressEventArgs e = new KeyPressEventArgs(c);
                OnKeyPress(e);
                return e.Handled;
            }
        }

        [Fact]
        public void NurZiffernUndVolleBoxErsetzt()
        {
            Eingabe tb = new Eingabe();
            // The third argument, 3, matches the length at which the box below counts as full.
            new TextBoxNumbersOnly(tb, true, 3);
            Assert.True(tb.Taste('a'));
            Assert.False(tb.Taste('5'));

            // Volle Box: ein Buchstabe und Backspace löschen nichts; bei einer Ziffer wird das
            // Zeichen hinter dem Cursor gelöscht, die Ziffer darf hinein.
            tb.Text = "123";
            tb.SelectionStart = 1;
            Assert.True(tb.Taste('a'));
            // Backspace is let through but deletes nothing, because Taste only raises the event.
            Assert.False(tb.Taste('\b'));
            Assert.Equal("123", tb.Text);
            Assert.False(tb.Taste('9'));
            // With the cursor at 1, a digit in a full box removes the character after the cursor
            // ('2'). The box is left at "13" so the digit fits, and the cursor stays at 1.
            Assert.Equal("13", tb.Text);
            Assert.Equal(1, tb.SelectionStart);
        }
    }
}
