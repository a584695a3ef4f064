/*
 * Console example that drives the add-in without the CAD host, using the in-memory object model.
 * It builds one sheet with four dimensions and four surface texture symbols, then activates the
 * add-in server. Three steps follow, and the sheet is printed after each: the "Sammelangabe"
 * button with the first symbol selected, a host command that adds a symbol, and the
 * "Passungsliste" button with the dialog's place button clicked.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Inventor;

namespace AddInHost
{
    /// <summary>
    /// Beispiel-Host: übernimmt den Teil des CAD-Hosts (Zeichnung, Aktivieren des Add-Ins, Befehle
    /// des Benutzers) gegen den Stand-in und druckt nach jedem Schritt, was auf dem Blatt steht.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// These static fields are shared by the helper methods. blatt must be set before Bemaßung,
        /// Oberfläche or Drucken is called.
        /// </summary>
        private static Inventor.Application app;
        private static Sheet blatt;

        [STAThread]
        private static void Main()
        {
            app = new Inventor.Application();
            DrawingDocument zeichnung = new DrawingDocument();
            // Sizes are in cm: 42 × 29.7 is an A3 sheet in landscape. The title block spans (24;
            // 1) to (41; 6.5) at the lower right.
            blatt = new Sheet("Blatt1", 42, 29.7);
            zeichnung.ActiveSheet = blatt;
            blatt.TitleBlock = new TitleBlock { RangeBox = new Box2d { MinPoint = app.TransientGeometry.CreatePoint2d(24, 1), MaxPoint = app.TransientGeometry.CreatePoint2d(41, 6.5) } };
            SurfaceTextureStyle stil = new SurfaceTextureStyle { InUse = true };
            // The style is registered with InUse set to true in the drawing's style manager. Every
            // symbol below uses it.
            zeichnung.StylesManager.SurfaceTextureStyles.Hinzufügen(stil);

            // Values are in cm. 9.5 is a 95 mm shaft with fit k6, and 4 is a 40 mm hole with H7.
            // The 25 mm dimension carries its fit only as text ("g6"), and the 60 mm dimension has
            // no fit at all.
            Bemaßung(new LinearGeneralDimension(), 9.5, "k6", "<DimensionValue/>");
            Bemaßung(new DiameterGeneralDimension(), 4, "H7", "Ø <DimensionValue/>");
            Bemaßung(new LinearGeneralDimension(), 2.5, "", "Ø <DimensionValue/> g6");
            Bemaßung(new LinearGeneralDimension(), 6, "", "<DimensionValue/>");

            // The Rz 25 symbol is kept so it can be selected as the general indication in the
            // first step.
            SurfaceTextureSymbol allgemein = Oberfläche(stil, 30, 8, "Rz 25", "");
            Oberfläche(stil, 5, 20, "Ra 3,2", "2,5");
            Oberfläche(stil, 10, 15, "Ra 0,8", "0,8");
            Oberfläche(stil, 15, 10, "Ra 3,2", "2,5");

            // The add-in must be active before the drawing is activated. Only then does its
            // OnActivateDocument handler see the kAfter event and attach to the drawing's
            // DocumentEvents. In the reverse order, OnChange is never bound and the
            // CreateSurfTXTSymbol step does not reach the add-in.
            StandardAddInServer_Aktivieren();
            app.DokumentAktivieren(zeichnung);

            Console.WriteLine("== Sammelangabe aus der allgemeinen Oberflächenangabe");
            // The button acts on the current selection. The selection is cleared afterwards so
            // that the later steps start with nothing selected.
            zeichnung.SelectSet.Select(allgemein);
            app.CommandManager.ControlDefinitions["ITSurfaceTexture_Sammelangabe"].Execute();
            zeichnung.SelectSet.Clear();
            Drucken();

            Console.WriteLine("== Befehl CreateSurfTXTSymbol: neue Oberfläche Ra 1,6 / 8");
            // BefehlAusführen raises command start, then the before-change event, runs the lambda,
            // then raises the after-change event and command end. The add-in therefore sees the
            // new Ra 1,6 symbol inside a complete command.
            app.BefehlAusführen("CreateSurfTXTSymbol", () => Oberfläche(stil, 20, 5, "Ra 1,6", "8"));
            Drucken();

            Console.WriteLine("== Passungsliste: Platzieren");
            app.CommandManager.ControlDefinitions["ITSurfaceTexture_Passungsliste"].Execute();
            // For this lookup to find the form, Execute must leave it open and shown modelessly.
            // With ShowDialog, control would not return here until the dialog closed. If no form
            // has this name, dialog is null and the next line throws.
            Form dialog = System.Windows.Forms.Application.OpenForms["frmPassungsliste"];
            ((Button)dialog.Controls.Find("btnPlatzieren", true)[0]).PerformClick();
            // Processes pending window messages, so work posted by the click is done before the
            // sheet is printed.
            System.Windows.Forms.Application.DoEvents();
            Drucken();
        }

        private static void StandardAddInServer_Aktivieren()
        {
            ITSurfaceTexture.StandardAddInServer addIn = new ITSurfaceTexture.StandardAddInServer();
            try
            {
                addIn.Activate(new ApplicationAddInSite(app), true);
            }
            catch (NotImplementedException ex)
            {
                // Only NotImplementedException is caught, and the run continues without icons. The
                // buttons and events set up before the icon conversion stay in place.
                Console.WriteLine("Icons: die Umwandlung in IPictureDisp braucht COM, das Mono nicht hat (" + ex.Message + ")");
            }
        }

        /// <summary>
        /// wertCm is in cm. An empty passung leaves the tolerance at kDefaultTolerance.
        /// </summary>
        private static void Bemaßung(DrawingDimension bemaßung, double wertCm, string passung, string text)
        {
            bemaßung.ModelValue = wertCm;
            bemaßung.Text.FormattedText = text;
            if (passung.Length > 0)
            {
                bemaßung.Tolerance.ToleranceType = DimensionToleranceTypeEnum.kFitTolerance;
                // The case of the first letter chooses the side. "H7" becomes a hole tolerance and
                // "k6" a shaft tolerance.
                if (char.IsUpper(passung[0]))
                    bemaßung.Tolerance.HoleTolerance = passung;
                else
                    bemaßung.Tolerance.ShaftTolerance = passung;
            }
            blatt.DrawingDimensions.Hinzufügen(bemaßung);
        }

        private static SurfaceTextureSymbol Oberfläche(SurfaceTextureStyle stil, double x, double y, string rauheit, string bezugsstrecke)
        {
            ObjectCollection punkte = app.TransientObjects.CreateObjectCollection();
            punkte.Add(app.TransientGeometry.CreatePoint2d(x, y));
            // Each symbol is placed at one point and requires material removal. Only maximum
            // roughness and sampling length are filled in, plus the given style.
            return blatt.SurfaceTextureSymbols.Add(punkte, SurfaceTextureTypeEnum.kMaterialRemovalRequiredSurfaceType, false, false, false,
                rauheit, "", "", "", bezugsstrecke, "", LayDirectionTypeEnum.kNoLayDirection, "", "", "", stil);
        }

        private static void Drucken()
        {
            foreach (SurfaceTextureSymbol s in blatt.SurfaceTextureSymbols)
            {
                string kennung = "";
                // A symbol with the attribute set "Sammelangabe" is marked. It is labelled as the
                // general indication if the set also holds "AllgemeineAngabe", and as a collective
                // indication otherwise.
                if (s.AttributeSets.get_NameIsUsed("Sammelangabe"))
                    kennung = s.AttributeSets.get_Item("Sammelangabe").get_NameIsUsed("AllgemeineAngabe") ? " [allgemeine Angabe]" : " [Sammelangabe]";
                Console.WriteLine("  Oberfläche {0,-7} {1,-4} bei ({2:0.00}; {3:0.00}){4}", s.MaximumRoughness, s.SamplingLength, s.Position.X, s.Position.Y, kennung);
            }
            foreach (SketchedSymbol s in blatt.SketchedSymbols)
            {
                // For each sketched symbol, its name and position are printed, then its text
                // boxes. Line breaks in the text are printed as " / " so each text stays on one
                // line.
                Console.WriteLine("  Symbol {0} bei ({1:0.00}; {2:0.00})", s.Name, s.Position.X, s.Position.Y);
                foreach (Inventor.TextBox t in s.Definition.Sketch.TextBoxes)
                    Console.WriteLine("    " + t.FormattedText.Replace("\r\n", " / "));
            }
        }
    }
}
