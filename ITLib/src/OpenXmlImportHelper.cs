/*
 * Reads .xlsx workbooks through the Open XML SDK into DataTables and DataSets, opening each file
 * read-only. The file-name overloads open the document, find the sheet by name and pass the
 * WorkbookPart and Sheet to the core TabellenblattEinlesen, which walks the rows and places each
 * cell's text by the column index parsed from its reference. GetCellText looks shared-string cells
 * up in the workbook's shared string table and otherwise returns the stored cell value.
 * OpenXmlSharedFunctions converts between column letters and numbers: GetColumnIndexFromName gives
 * zero-based indexes, while GetExcelColumnName takes one-based numbers. Read errors are shown in
 * message boxes, not thrown, except where a method has no catch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

/// <summary>
/// Exceldateien (.xlsx) mittels OPENXML lesen.
/// </summary>
public static class OpenXmlImportHelper 
{
    /// <summary>
    /// Alle Tabellennamen aus einer Excel-Datei lesen
    /// </summary>
    /// <param name="fileName">Datei mit Pfad</param>
    public static List<string> TabellenblattNamen(string fileName)
    {
        // The sheet name is taken by position from the workbook's worksheets (chart sheets left
        // out) while counting worksheet parts, so the result has one entry per worksheet part, in
        // sheet-list order rather than part order.
        List<string> list = new List<string>();
        using (var excelDok = SpreadsheetDocument.Open(fileName, false))
        {
            WorkbookPart workbookPart = excelDok.WorkbookPart;
            int i = 0;
            foreach (WorksheetPart worksheetPart in workbookPart.WorksheetParts)
            {
                // The filter keeps only sheet entries whose relationship id resolves to a
                // WorksheetPart, so the i-th such entry is paired with the i-th part.
                var sheet = workbookPart.Workbook.Descendants<Sheet>().Where(s => workbookPart.GetPartById(s.Id) is WorksheetPart).ElementAt(i);
                string sheetname = sheet.Name;
                i++;
                list.Add(sheetname);
            }
        
        }
        return list;
    }



    /// <summary>
    /// Adds columns to the given table and then fills rows, so the table is expected to have no
    /// columns yet; with a header row, a repeated non-empty header text makes Columns.Add throw,
    /// which the catch below reports.
    /// </summary>
    public static void TabellenblattEinlesen(WorkbookPart workbookPart, Sheet sheet, DataTable datatable, bool ersteZeileIstÜberschrift = true)
    {
        // The sheet's Id is the relationship id that links the workbook entry to its worksheet
        // part.
        WorksheetPart worksheetPart = (WorksheetPart) workbookPart.GetPartById(sheet.Id);
        Worksheet worksheet = worksheetPart.Worksheet;
        try
        {
            string word;
            bool alsColumnsEintragen = true;
            List<string> spalten = new List<string>();

            // Counts data rows only; every tenth row DoEvents lets the window process pending
            // messages during a long read.
            int zaehler = 0;
            foreach (SheetData sData in worksheet.Elements<SheetData>())
            {
                if (sData.HasChildren)
                {
                    
                    foreach (DocumentFormat.OpenXml.Spreadsheet.Row row in sData.Elements<Row>())
                    {
                        // With a header row, the first row only defines the columns: each cell's
                        // trimmed text becomes a string column at its reference's column index, as
                        // the data cells are placed; gaps, empty cells and the columns right of the
                        // last header get empty names. The row is not added as data.
                        if ((ersteZeileIstÜberschrift) & (alsColumnsEintragen))
                        {
                            foreach (Cell cell in row.Elements<Cell>())
                            {
                                word = GetCellText(workbookPart, cell);
                                while (spalten.Count < OpenXmlSharedFunctions.GetColumnIndexFromName(OpenXmlSharedFunctions.GetColumnName(cell.CellReference)).Value) spalten.Add("");
                                // Example: header cells A1 "Name" and C1 "Wert" with D as the
                                // sheet's widest column give Name, an empty name for B, Wert and
                                // an empty name for D, four columns in all.
                                spalten.Add((word ?? "").Trim());
                            }
                            while (spalten.Count <= GetMaxColIndex(worksheet)) spalten.Add("");

                            foreach (string spalte in spalten)
                            {
                                datatable.Columns.Add(spalte, typeof(String));
                            }
                            
                            alsColumnsEintragen = false;
                        }
                        else
                        {
                            int spaltenindex = 0;
                            // Without a header row the columns Spalte0 to SpalteN are created
                            // once, before the first data row, where N is the widest zero-based
                            // column index found anywhere in the sheet.
                            if(alsColumnsEintragen)
                            {
                                int maxSpaltenindex = GetMaxColIndex(worksheet);
                                for(int i=0; i<=maxSpaltenindex; i++)
                                {
                                    datatable.Columns.Add("Spalte" + i.ToString(), typeof(String));
                                }
                                alsColumnsEintragen = false;
                            }

                            DataRow datarow = datatable.NewRow();
                            
                            foreach (Cell cell in row.Elements<Cell>())
                            {
                                word = GetCellText(workbookPart, cell);
                                // The index is zero-based, so it matches the DataTable's column
                                // positions; cells absent from the row leave their column unset.
                                spaltenindex = OpenXmlSharedFunctions.GetColumnIndexFromName(OpenXmlSharedFunctions.GetColumnName(cell.CellReference)).Value;
                                datarow[spaltenindex] = word;
                             
                            }
                            datatable.Rows.Add(datarow);

                            zaehler++;
                            if (zaehler % 10 == 0)
                            {
                                System.Windows.Forms.Application.DoEvents();
                            }
                        }
                    }
                }
            }

        }
        catch(Exception ex)
        {
            // A failure ends the read, and the columns and rows added before it stay in the table.
            MessageBoxEx.Show("Tabellenblatt einlesen:\r\n" + ex.Message, "CalsaTor 2017",System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }
    }
    
    /// <param name="fileName">Datei mit Pfad</param>
    public static void TabellenblattEinlesen(string fileName, string tabellenblattName , DataTable datatable, bool ersteZeileIstÜberschrift = true)
    {
        // The using block disposes the document after the sheet has been read or the error shown.
        using(var excelDok = SpreadsheetDocument.Open(fileName, false))
        { 
            try
            {

                WorkbookPart workbookPart = excelDok.WorkbookPart;

                // First throws when no sheet has this name; the catch below shows that, and the
                // table is left unchanged.
                Sheet sheet = workbookPart.Workbook.Descendants<Sheet>().Where(s => s.Name == tabellenblattName).First();
                TabellenblattEinlesen(workbookPart, sheet, datatable, ersteZeileIstÜberschrift);
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("Tabellenblatt einlesen:\r\n" + ex.Message, "CalsaTor 2017", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }

    /// <param name="fileName">Datei mit Pfad</param>
    public static void TabellenblätterEinlesen(string fileName, DataSet ds, bool ersteZeileIstÜberschrift = true)
    {
        using (var excelDok = SpreadsheetDocument.Open(fileName, false))
        {   
            try
            {
                WorkbookPart workbookPart = excelDok.WorkbookPart;
                // Each sheet is read through the file-name overload, which reports its own errors,
                // so a sheet that fails still adds its empty or partly filled table, named after
                // the sheet, to the DataSet.
                List<string> tabellenblätter = TabellenblattNamen(fileName);
                foreach (string tabellenblattName in tabellenblätter)
                {
                    DataTable datatable = new DataTable(tabellenblattName);
                    TabellenblattEinlesen(fileName, tabellenblattName, datatable, ersteZeileIstÜberschrift);
                    ds.Tables.Add(datatable);
                }
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// This overload has no catch, so an unknown sheet name or a read error reaches the caller.
    /// </summary>
    public static void TabellenblattEinlesen(WorkbookPart workbookPart, string tabellenblattName, DataTable datatable, bool ersteZeileIstÜberschrift = true)
    {
        Sheet sheet = workbookPart.Workbook.Descendants<Sheet>().Where(s => s.Name == tabellenblattName).First();
        TabellenblattEinlesen(workbookPart, sheet, datatable, ersteZeileIstÜberschrift);
    }
    
    /// <summary>
    /// Returns null for a null cell or a cell without a value; non-shared cells return the stored
    /// text as is, so numbers and dates come back in their stored form.
    /// </summary>
    public static string GetCellText(WorkbookPart workbookPart, Cell cell)
    {
        string Resultat = null;
        if (cell != null)
        {
            if ((cell.DataType != null) && (cell.DataType == CellValues.SharedString))
            {
                int Id;

                // For a shared-string cell the stored value is the zero-based position in the
                // shared string table.
                if (Int32.TryParse(cell.InnerText, out Id))
                {
                    SharedStringItem RstType = GetSharedStringItemById(workbookPart, Id);
                    // Text is the item's single text element; items built from formatted runs have
                    // none, so InnerText, which joins all their text, is used instead.
                    if (RstType.Text != null)
                    {
                        Resultat = RstType.Text.Text;
                    }
                    else if (RstType.InnerText != null)
                    {
                        Resultat = RstType.InnerText;
                    }
                    else if (RstType.InnerXml != null)
                    {
                        Resultat = RstType.InnerXml;
                    }
                }
            }
            else if (cell.CellValue != null)
            {
                Resultat = cell.CellValue.Text;
            }
        }
        return Resultat;
    }

    /// <summary>
    /// spalte is one-based and zeile is the row number as it appears in the reference, so (3, 5)
    /// reads cell C5; null when that cell is absent.
    /// </summary>
    public static string GetCellText(WorkbookPart workbookPart, Worksheet worksheet, uint spalte, uint zeile)
    {
        string Resultat = null;
        // The column number becomes its letters, so 1 gives A, 3 gives C and 27 gives AA.
        Cell cell = GetCell(worksheet, OpenXmlSharedFunctions.GetExcelColumnName((int)spalte), zeile);
        if (cell != null)
        {
            Resultat = GetCellText(workbookPart, cell);
        }
        return Resultat;
    }

    /// <summary>
    /// Compares each reference case-insensitively with column letters plus row number, for example
    /// C and 5 give C5; any exception, such as no matching row or cell, gives null.
    /// </summary>
    public static Cell GetCell(Worksheet worksheet, string columnName, uint rowIndex)
    {
        {
            try
            {
                var row = GetRow(worksheet, rowIndex);
                if (row == null)
                    return null;
                return row.Elements<Cell>().Where(c => String.Compare(c.CellReference.Value, columnName + rowIndex, true) == 0).First();
            }
            catch { }
        }
        return null;
    }

    /// <summary>
    /// Returns the largest zero-based column index used by any cell in the sheet, 0 for an empty
    /// sheet, by scanning every cell on each call.
    /// </summary>
    public static int GetMaxColIndex(Worksheet worksheet)
    {
        int lastCellIndex = 0;
        foreach (SheetData sData in worksheet.Elements<SheetData>())
        {
            if (sData.HasChildren)
            {
                foreach (DocumentFormat.OpenXml.Spreadsheet.Row row in sData.Elements<Row>())
                {
                    foreach (Cell cell in row.Elements<Cell>())
                    {
                        int colindex = OpenXmlSharedFunctions.GetColumnIndexFromName(OpenXmlSharedFunctions.GetColumnName(cell.CellReference)).Value;
                        if (colindex > lastCellIndex) lastCellIndex = colindex;
                    }
                }
            }
        }
        return lastCellIndex;
    }

    private static DocumentFormat.OpenXml.Spreadsheet.Row GetRow(DocumentFormat.OpenXml.Spreadsheet.Worksheet worksheet, uint rowIndex)
    {
        // Only the first SheetData is searched, and First throws when no row has this index.
        return worksheet.GetFirstChild<SheetData>().Elements<DocumentFormat.OpenXml.Spreadsheet.Row>().Where(r => r.RowIndex == rowIndex).First();
    }

    public static SharedStringItem GetSharedStringItemById(WorkbookPart workbookPart, int id)
    {
        // id is the zero-based position in the shared string table; ElementAt walks the items from
        // the start on each call.
        return workbookPart.SharedStringTablePart.SharedStringTable.Elements<DocumentFormat.OpenXml.Spreadsheet.SharedStringItem>().ElementAt(id);
    }
}

public static class OpenXmlSharedFunctions
{
    public static int? GetColumnIndexFromName(string columnName)
    {
        int? columnIndex = null;
        // Splitting on each captured letter keeps the letters as their own entries; the empty
        // strings around them are removed next, so AB gives the entries A and B.
        String[] colLetters = System.Text.RegularExpressions.Regex.Split(columnName, @"([A-Z])");
        colLetters = colLetters.Where(s => !string.IsNullOrEmpty(s)).ToArray();

        // Only one- or two-letter names are converted, so names from AAA onward give null.
        if (colLetters.Count() <= 2)
        {
            int count = 0;
            foreach (string colLetter in colLetters)
            {
                List<char> colLetterCharList = colLetters.ElementAt(count).ToCharArray().ToList();
                // Each entry holds one letter; indexes are zero-based, so A gives 0, Z gives 25
                // and AA gives 26.
                int? indexChar = Letters.IndexOf(colLetterCharList.ElementAt(0));
                if (indexChar != -1)
                {
                    int? cLetterValue;
                    // Example: AB gives A first, weighted as (0 + 1) * 26 = 26, then B adds 1,
                    // giving 27; ZZ gives 26 * 26 + 25 = 701.
                    if (count == 0 && colLetters.Count() == 2)
                        cLetterValue = columnIndex != null ? columnIndex + ((indexChar + 1) * 26) : ((indexChar + 1) * 26);
                    else
                        cLetterValue = columnIndex != null ? columnIndex + indexChar : indexChar;
                    columnIndex = cLetterValue;
                }
                count++;
            }
        }
        return columnIndex;
    }



    public static string GetColumnName(string cellReference)
    {

        // Create a regular expression to match the column name portion of the cell name.
        System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("[A-Za-z]+");
        System.Text.RegularExpressions.Match match = regex.Match(cellReference);

        return match.Value;
    }

    /// <summary>
    /// A letter's position in this list is its zero-based value.
    /// </summary>
    private static List<char> Letters = new List<char> { 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z', ' ' };


    /// <summary>
    /// Enter excel column number (Max value of 16384) and this will return Alphabetical column Name
    /// </summary>
    /// <param name="columnNumber">Column Number</param>
    public static string GetExcelColumnName(int columnNumber)
    {
        // Example: 28 gives modulo 27 % 26 = 1, so B, then dividend (28 - 1) / 26 = 1, giving
        // modulo 0, so A, and the result AB; zero or a negative number gives an empty string.
        int dividend = columnNumber;
        string columnName = String.Empty;
        while (dividend > 0)
        {
            int modulo = (dividend - 1) % 26;
            columnName = Convert.ToChar(65 + modulo).ToString() + columnName;
            dividend = (dividend - modulo) / 26;
        }
        return columnName;
    }

   
}
