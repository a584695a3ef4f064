/*
 * Keeps the fit list dialog's choices as per-user application settings in one shared instance.
 * These are the symbol name, the column header texts and two flags, plus text heights and column
 * widths stored as length strings. Values come from the DefaultSettingValue attributes until the
 * user has stored others. Assignments stay in memory until Save is called on Default.
 */
using System.Configuration;

namespace CalsaTor.Properties
{
    /// <summary>
    /// Benutzereinstellungen des Dialogs Passungsliste; Vorgaben wie im Designer.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that calls from several threads are serialised, and
        /// every caller of Default gets this one object.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting, DefaultSettingValue("1")]
        public string Position
        {
            // The indexer returns the stored value, or the attribute's default converted to the
            // property type, so the cast always matches the declared type.
            get { return (string)this["Position"]; }
            set { this["Position"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ObenUnten
        {
            get { return (bool)this["ObenUnten"]; }
            set { this["ObenUnten"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("Passungsliste")]
        public string NameSymbol
        {
            get { return (string)this["NameSymbol"]; }
            set { this["NameSymbol"] = value; }
        }

        /// <summary>
        /// Heights and widths are kept as length expressions with a unit and a comma decimal, so
        /// they are parsed as a units expression rather than with double.Parse. With the
        /// UnitsOfMeasure in this document, "3,5 mm" gives 0.35 cm.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("3,5 mm")]
        public string TexthöheSpaltenkopf
        {
            get { return (string)this["TexthöheSpaltenkopf"]; }
            set { this["TexthöheSpaltenkopf"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool SpaltenkopfBold
        {
            get { return (bool)this["SpaltenkopfBold"]; }
            set { this["SpaltenkopfBold"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("3,5 mm")]
        public string TexthöheMaß
        {
            get { return (string)this["TexthöheMaß"]; }
            set { this["TexthöheMaß"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("1,8 mm")]
        public string TexthöheToleranz
        {
            get { return (string)this["TexthöheToleranz"]; }
            set { this["TexthöheToleranz"] = value; }
        }

        /// <summary>
        /// The column widths follow the same rule: "25 mm" gives 2.5 cm, and "15 mm" gives 1.5 cm.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("25 mm")]
        public string SpaltenbreiteMaß
        {
            get { return (string)this["SpaltenbreiteMaß"]; }
            set { this["SpaltenbreiteMaß"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("15 mm")]
        public string SpaltenbreiteTol
        {
            get { return (string)this["SpaltenbreiteTol"]; }
            set { this["SpaltenbreiteTol"] = value; }
        }

        /// <summary>
        /// These are the header texts of the two columns. They are plain strings, not lengths.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("Maß")]
        public string TextSpaltenkopfMaß
        {
            get { return (string)this["TextSpaltenkopfMaß"]; }
            set { this["TextSpaltenkopfMaß"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("Tol.")]
        public string TextSpaltenkopfTol
        {
            get { return (string)this["TextSpaltenkopfTol"]; }
            set { this["TextSpaltenkopfTol"] = value; }
        }
    }
}
