using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Data;

namespace CalsaTor
{
    /// <summary>
    /// Translate text messages
    /// </summary>
    public static class Translator
    {
        private static language _thisLanguage;
        private static DataTable dtTranslate;
        static public string inventorLanguage;

        /// <summary>
        /// Initialize translator
        /// </summary>
        /// <param name="_inventorLanguage">current inventor language</param>
        public static void Initialize(string _inventorLanguage)
        {
            inventorLanguage = _inventorLanguage;
            // An empty language falls back to German.
            if (string.IsNullOrEmpty(inventorLanguage)) inventorLanguage = "de-DE";
            inventorLanguage = inventorLanguage.Replace("-", "_");

            string path = System.Reflection.Assembly.GetAssembly(typeof(Translator)).CodeBase;
            String dllDirectoryName = Path.GetDirectoryName(new System.Uri(path).LocalPath);
            String ExcelFileName = dllDirectoryName + "\\ITLib_Translate.xlsx";
            if (File.Exists(ExcelFileName))
            {
                dtTranslate = new DataTable("Translate");

                // Importdatei einlesen
                List<string> tblnamen = OpenXmlImportHelper.TabellenblattNamen(ExcelFileName);

                // Erstes Tabellenblatt nach dtTranslate kopieren
                OpenXmlImportHelper.TabellenblattEinlesen(ExcelFileName, tblnamen[0], dtTranslate, true);

                // lang.inf lesen
                String LangInfFileName = dllDirectoryName + "\\lang.inf";
                // default setting: without a valid lang.inf the Inventor language below, else de_DE
                _thisLanguage = language.Undefined;

                if (File.Exists(LangInfFileName))
                {
                    string[] filecontent = System.IO.File.ReadAllLines(LangInfFileName, System.Text.Encoding.Default);
                    // The first line of lang.inf must equal both a sheet column name and an enum
                    // name, otherwise the Inventor language applies.
                    if (filecontent.Length > 0 && !string.IsNullOrEmpty(filecontent[0]) && dtTranslate.Columns.Contains(filecontent[0]))
                    {
                        foreach (language lang in Enum.GetValues(typeof(language)))
                        {
                            if (lang.ToString() == filecontent[0])
                            {
                                _thisLanguage = lang;
                                break;
                            }
                        }
                    }
                }
            }
            // Undefined when lang.inf chose no language or the spreadsheet is missing.
            if (_thisLanguage == language.Undefined)
            {
                // check thisLanguage
                foreach (language lang in Enum.GetValues(typeof(language)))
                {
                    // Inventor's language is matched against enum names only after dashes become
                    // underscores, e.g. "en-US" matches en_US.
                    if (lang.ToString() == inventorLanguage)
                    {
                        _thisLanguage = lang;
                        break;
                    }
                }
                if (_thisLanguage == language.Undefined && dtTranslate != null) _thisLanguage = language.de_DE;
            }
        }

        /// <summary>
        /// Translate text with given messageID
        /// </summary>
        /// <param name="original">original text for failure message</param>
        /// <param name="ID">message ID</param>
        /// <returns>translated text or original</returns>
        public static string Translate(string original, int ID)
        {
            // Without a loaded sheet or a column named after the chosen language, every call ends
            // in the error box below.
            if (dtTranslate != null && dtTranslate.Columns.Contains(_thisLanguage.ToString()))
            {
                // This skips lookups for IDs above the row count, so the sheet's IDs are expected
                // to run from 1 without gaps; a sheet of 50 rows never finds ID 60.
                if (ID <= dtTranslate.Rows.Count)
                {
                    // The ID is compared as text, so the ID column is matched by its string form.
                    DataRow[] foundRows = dtTranslate.Select("ID='" + ID.ToString() + "'");
                    //exactly one row should be found, with a text in the language's cell
                    if (foundRows.Length == 1 && !foundRows[0].IsNull(_thisLanguage.ToString()))
                    {
                        return (string)foundRows[0][_thisLanguage.ToString()];
                    }
                }
            }
            MessageBoxEx.Show("Translation not found:\r\n" + original, "CalsaTor Translator", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return original;
        }
    }
}
