/*
 * Looks up a German display name for an Inventor add-in manifest file name; the table is rebuilt
 * on every call and filled only for DE, so ENG or an unknown name yields null.
 */
using System.Collections.Generic;

namespace AddInSetup
{
    public static class AddInNamenÜbersetzung
    {


        public enum lang { DE, ENG };
        private static Dictionary<string, string> dict;
        public static string Übersetze(string text, lang sprache)
        {
            // A fresh dictionary is needed on each call, because Add on the same keys again would
            // throw for duplicates.
            dict = new Dictionary<string, string>();
            if (sprache == lang.DE)
            {
                dict.Add("ZendeVik2017.ITAutoRename_AddIn.Inventor.addin", "Auto-Umbenennen");
                dict.Add("ZendeVik2017.ITSurfaceTextureFitsList.Inventor.addin", "Oberflächensammelangaben");
                dict.Add("ZendeVik2017.ITSofortOeffnen.Inventor.addin", "Sofort-Öffnen");
                dict.Add("ZendeVik2017.ITMultiInsert.Inventor.addin", "Multi-Einfügen");
                dict.Add("ZendeVik2017.ITKonfig.Inventor.addin", "Konfiguration");
                dict.Add("ZendeVik2017.ITDimFav.Inventor.addin", "Bemassungsfavoriten");
                dict.Add("ZendeVik2017.ITCore_AddIn.Inventor.addin", "Basispaket");
                dict.Add("ZendeVik2017.ITiPropertyBrowser.Inventor.addin", "iProperty-Browser");
                dict.Add("ZendeVik2017.ITBrowsernamenIAM_AddIn.Inventor.addin", "BrowsernamenIAM");
                dict.Add("ZendeVik2017.ITEigenschaften_AddIn.Inventor.addin", "Eigenschaften-Anzeigen");
                dict.Add("ZendeVik2017.ITParameterBrowser.Inventor.addin", "Parameter-Browser");
                dict.Add("TagManagerAddIn.Inventor.addin", "TAG-Manager");
            }

            string retVal;
            // The match is exact and case-sensitive; a missing key leaves retVal null, and a null
            // text throws ArgumentNullException.
            dict.TryGetValue(text, out retVal);
            return retVal;                        

        }
    }
}
