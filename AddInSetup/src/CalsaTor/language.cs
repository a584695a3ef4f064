namespace CalsaTor
{
    /// <summary>
    /// Sprachen des Translators; die Namen entsprechen den Spalten der Übersetzungstabelle.
    /// </summary>
    public enum language
    {
        Undefined,
        de_DE,
        en_US
    }
}
