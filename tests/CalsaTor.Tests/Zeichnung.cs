/*
 * Builds one drawing document with an active 42 by 29.7 sheet, a title block area and one surface
 * texture style in use. Its helpers add dimensions and surface texture symbols directly to that
 * sheet's collections, and every symbol gets the same style.
 */
using Inventor;

namespace CalsaTor.Tests
{
    /// <summary>
    /// Eine Zeichnung im Stand-in des Hosts: Blatt "Blatt1" (42 x 29,7 cm) mit Schriftfeld und
    /// einem Oberflächenstil.
    /// </summary>
    internal class Zeichnung
    {
        public readonly Application App = new Application();
        public readonly DrawingDocument Dokument = new DrawingDocument();
        public readonly Sheet Blatt;
        public readonly SurfaceTextureStyle Stil = new SurfaceTextureStyle { InUse = true };

        public Zeichnung()
        {
            Blatt = new Sheet("Blatt1", 42, 29.7);
            Dokument.ActiveSheet = Blatt;
            // The title block takes the box from (24, 1) to (41, 6.5), at the bottom right of the
            // sheet.
            Blatt.TitleBlock = new TitleBlock { RangeBox = new Box2d { MinPoint = Punkt(24, 1), MaxPoint = Punkt(41, 6.5) } };
            Dokument.StylesManager.SurfaceTextureStyles.Hinzufügen(Stil);
        }

        public Point2d Punkt(double x, double y)
        {
            return App.TransientGeometry.CreatePoint2d(x, y);
        }

        public void Bemaßung(DrawingDimension bemaßung, double wertMM, string bohrung, string welle, string text = "<DimensionValue/>")
        {
            // The value is given in millimetres and stored as a tenth, so 25 becomes 2.5.
            bemaßung.ModelValue = wertMM / 10;
            bemaßung.Text.FormattedText = text;
            // A fit tolerance is set only if the hole or shaft tolerance is non-empty; with both
            // empty the tolerance is left unchanged.
            if (bohrung.Length + welle.Length > 0)
            {
                bemaßung.Tolerance.ToleranceType = DimensionToleranceTypeEnum.kFitTolerance;
                bemaßung.Tolerance.HoleTolerance = bohrung;
                bemaßung.Tolerance.ShaftTolerance = welle;
            }
            Blatt.DrawingDimensions.Hinzufügen(bemaßung);
        }

        public SurfaceTextureSymbol Oberfläche(double x, double y, string rauheit, string bezugsstrecke)
        {
            // The symbol is attached at one point, and only roughness and sampling length are
            // filled; the other texts are empty and there is no lay direction.
            ObjectCollection punkte = App.TransientObjects.CreateObjectCollection();
            punkte.Add(Punkt(x, y));
            return Blatt.SurfaceTextureSymbols.Add(punkte, SurfaceTextureTypeEnum.kMaterialRemovalRequiredSurfaceType, false, false, false,
                rauheit, "", "", "", bezugsstrecke, "", LayDirectionTypeEnum.kNoLayDirection, "", "", "", Stil);
        }
    }
}
