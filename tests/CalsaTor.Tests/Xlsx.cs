/*
 * Schreiben creates the package, one workbook part and one shared string part for the whole
 * workbook. It then walks the given sheets in order, adding a chart sheet part or a worksheet part
 * built row by row. It appends a sheet entry for each part it adds. Blatt only pairs a name with
 * its rows so calls can pass sheets as params. Disposing the document at the end of the using
 * block writes the package to the file.
 */
using System.Collections.Generic;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace CalsaTor.Tests
{
    /// <summary>
    /// Schreibt .xlsx-Dateien für die Tests: Texte als gemeinsame Zeichenfolgen, Zahlen als Werte,
    /// null lässt die Zelle aus, Leer gibt eine Zelle ohne Wert; ein Blatt ohne Zeilen (null) ist
    /// ein Diagrammblatt.
    /// </summary>
    internal static class Xlsx
    {
        /// <summary>
        /// Compared by reference, so only this exact object gives an empty cell; any other object
        /// is written as a value.
        /// </summary>
        public static readonly object Leer = new object();

        public static void Schreiben(string datei, params KeyValuePair<string, object[][]>[] blätter)
        {
            using (SpreadsheetDocument dok = SpreadsheetDocument.Create(datei, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart wb = dok.AddWorkbookPart();
                wb.Workbook = new Workbook(new Sheets());
                SharedStringTable texte = new SharedStringTable();
                wb.AddNewPart<SharedStringTablePart>().SharedStringTable = texte;
                // Ids start at 1 and count chart sheets and worksheets alike, so they follow the
                // order of the arguments.
                uint id = 1;
                foreach (KeyValuePair<string, object[][]> blatt in blätter)
                {
                    if (blatt.Value == null)
                    {
                        ChartsheetPart diagramm = wb.AddNewPart<ChartsheetPart>();
                        diagramm.Chartsheet = new Chartsheet();
                        wb.Workbook.Sheets.AppendChild(new Sheet { Id = wb.GetIdOfPart(diagramm), SheetId = id++, Name = blatt.Key });
                        continue;
                    }
                    SheetData daten = new SheetData();
                    for (int z = 0; z < blatt.Value.Length; z++)
                    {
                        // Arrays are 0-based and the file is 1-based, so the value at [1][2]
                        // becomes cell C2 in row 2.
                        Row zeile = new Row { RowIndex = (uint)z + 1 };
                        for (int s = 0; s < blatt.Value[z].Length; s++)
                        {
                            object wert = blatt.Value[z][s];
                            if (wert == null)
                                continue;
                            // Null values were skipped just above, so a row can have gaps without
                            // shifting the later cells.
                            Cell zelle = new Cell { CellReference = OpenXmlSharedFunctions.GetExcelColumnName(s + 1) + (z + 1) };
                            if (wert == Leer)
                            {
                                // Such a cell keeps its reference and default style but carries no
                                // value.
                                zelle.StyleIndex = 0;
                            }
                            else if (wert is string)
                            {
                                texte.AppendChild(new SharedStringItem(new Text((string)wert)));
                                zelle.DataType = CellValues.SharedString;
                                // The index is the position of the text just appended, so repeated
                                // texts get separate entries instead of sharing one.
                                zelle.CellValue = new CellValue((texte.ChildElements.Count - 1).ToString());
                            }
                            else
                            {
                                // Invariant culture keeps the decimal point, so 1.5 is written as
                                // 1.5 whatever the machine's culture is.
                                zelle.CellValue = new CellValue(System.Convert.ToString(wert, System.Globalization.CultureInfo.InvariantCulture));
                            }
                            zeile.AppendChild(zelle);
                        }
                        daten.AppendChild(zeile);
                    }
                    // The worksheet part is created after its rows are built, and its relationship
                    // id links it to the sheet entry.
                    WorksheetPart ws = wb.AddNewPart<WorksheetPart>();
                    ws.Worksheet = new Worksheet(daten);
                    wb.Workbook.Sheets.AppendChild(new Sheet { Id = wb.GetIdOfPart(ws), SheetId = id++, Name = blatt.Key });
                }
            }
        }

        public static KeyValuePair<string, object[][]> Blatt(string name, params object[][] zeilen)
        {
            return new KeyValuePair<string, object[][]>(name, zeilen);
        }
    }
}
