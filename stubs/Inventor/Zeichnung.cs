// Stand-in für die API des CAD-Hosts (Namespace Inventor): Zeichnung, Blatt, Bemaßungen,
// Symbole, Notizen, Geometrie und Einheiten als einfache .NET-Objekte im Speicher.
// Zählung der Sammlungen ab 1 wie im Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Inventor
{
    public enum DimensionToleranceTypeEnum { kDefaultTolerance, kFitTolerance, kStackFitTolerance }
    public enum HorizontalTextAlignmentEnum { kAlignTextLeft, kAlignTextCenter, kAlignTextRight }
    public enum VerticalTextAlignmentEnum { kAlignTextUpper, kAlignTextMiddle, kAlignTextLower }
    public enum LayDirectionTypeEnum { kNoLayDirection, kParallelLayDirection, kPerpendicularLayDirection, kCrossedLayDirection, kMultiDirectionalLayDirection, kCircularLayDirection, kRadialLayDirection, kParticulateLayDirection }
    public enum SurfaceTextureTypeEnum { kBasicSurfaceType, kMaterialRemovalRequiredSurfaceType, kMaterialRemovalProhibitedSurfaceType }

    /// <summary>
    /// Sammlung mit Index ab 1; die Aufzählung läuft über eine Kopie, damit Löschen in der
    /// Schleife geht.
    /// </summary>
    public class InventorSammlung<T> : IEnumerable
    {
        internal readonly List<T> elemente = new List<T>();
        public int Count { get { return elemente.Count; } }
        public T this[int Index] { get { return elemente[Index - 1]; } }
        public IEnumerator GetEnumerator() { return new List<T>(elemente).GetEnumerator(); }

        /// <summary>
        /// Host: ein Element so einfügen, wie es der Benutzer im Host anlegt.
        /// </summary>
        public void Hinzufügen(T element) { elemente.Add(element); }
    }

    public class Point2d
    {
        public double X { get; set; }
        public double Y { get; set; }
    }

    public class Box2d
    {
        public Point2d MinPoint { get; set; }
        public Point2d MaxPoint { get; set; }
    }

    public class TransientGeometry
    {
        public Point2d CreatePoint2d(double XCoord = 0, double YCoord = 0) { return new Point2d { X = XCoord, Y = YCoord }; }
    }

    public class ObjectCollection : InventorSammlung<object>
    {
        public void Add(object Item) { elemente.Add(Item); }
    }

    public class TransientObjects
    {
        public ObjectCollection CreateObjectCollection(object Collection = null) { return new ObjectCollection(); }
    }

    public abstract class _Document
    {
        public SelectSet SelectSet { get; } = new SelectSet();
        public DocumentEvents DocumentEvents { get; } = new DocumentEvents();
        public UnitsOfMeasure UnitsOfMeasure { get; } = new UnitsOfMeasure();
    }

    public class Document : _Document
    {
    }

    public class DrawingDocument : Document
    {
        public Sheet ActiveSheet { get; set; }
        public SketchedSymbolDefinitions SketchedSymbolDefinitions { get; } = new SketchedSymbolDefinitions();
        public DrawingStylesManager StylesManager { get; } = new DrawingStylesManager();
    }

    public class SelectSet : InventorSammlung<object>
    {
        public void Select(object Entity) { elemente.Add(Entity); }
        public void Clear() { elemente.Clear(); }
    }

    public class DrawingStylesManager
    {
        public InventorSammlung<SurfaceTextureStyle> SurfaceTextureStyles { get; } = new InventorSammlung<SurfaceTextureStyle>();
    }

    public class TextStyle
    {
        public double FontSize { get; set; } = 0.35;
    }

    public class SurfaceTextureStyle
    {
        public bool InUse { get; set; }
        public TextStyle TextStyle { get; set; } = new TextStyle();
    }

    public class Layer
    {
    }

    /// <summary>
    /// Ein Blatt der Zeichnung; Maße in cm wie im Host.
    /// </summary>
    public class Sheet
    {
        public Sheet(string name, double width, double height)
        {
            Name = name;
            Width = width;
            Height = height;
            SurfaceTextureSymbols = new SurfaceTextureSymbols(this);
        }

        public string Name { get; }
        public double Width { get; }
        public double Height { get; }
        public TitleBlock TitleBlock { get; set; }
        public InventorSammlung<DrawingDimension> DrawingDimensions { get; } = new InventorSammlung<DrawingDimension>();
        public SketchedSymbols SketchedSymbols { get; } = new SketchedSymbols();
        public SurfaceTextureSymbols SurfaceTextureSymbols { get; }
        public DrawingNotes DrawingNotes { get; } = new DrawingNotes();
    }

    public class TitleBlock
    {
        public Box2d RangeBox { get; set; }
    }

    public class Tolerance
    {
        public DimensionToleranceTypeEnum ToleranceType { get; set; }
        public string HoleTolerance { get; set; } = "";
        public string ShaftTolerance { get; set; } = "";
    }

    public class DimensionText
    {
        public string FormattedText { get; set; } = "<DimensionValue/>";
    }

    public class DrawingDimension
    {
        /// <summary>
        /// Wert im Modell in cm.
        /// </summary>
        public double ModelValue { get; set; }
        public Tolerance Tolerance { get; } = new Tolerance();
        public DimensionText Text { get; } = new DimensionText();
    }

    public class LinearGeneralDimension : DrawingDimension
    {
    }

    public class DiameterGeneralDimension : DrawingDimension
    {
    }

    /// <summary>
    /// Benannte Attributsätze an einem Objekt.
    /// </summary>
    public class AttributeSets
    {
        private readonly Dictionary<string, AttributeSet> sätze = new Dictionary<string, AttributeSet>();

        public bool get_NameIsUsed(string AttributeSetName) { return sätze.ContainsKey(AttributeSetName); }
        public AttributeSet get_Item(string Index) { return sätze[Index]; }

        /// <summary>
        /// CopyWithOwner is ignored here. In Inventor it decides whether the set is copied along
        /// with its owner.
        /// </summary>
        public AttributeSet Add(string AttributeSetName, bool CopyWithOwner = false)
        {
            AttributeSet satz = new AttributeSet(() => sätze.Remove(AttributeSetName));
            sätze.Add(AttributeSetName, satz);
            return satz;
        }
    }

    public class AttributeSet
    {
        private readonly Dictionary<string, object> attribute = new Dictionary<string, object>();
        private readonly Action entfernen;

        internal AttributeSet(Action entfernen) { this.entfernen = entfernen; }

        public bool get_NameIsUsed(string AttributeName) { return attribute.ContainsKey(AttributeName); }
        public void Add(string AttributeName, ValueTypeEnum ValueType, object Value) { attribute.Add(AttributeName, Value); }
        public void Delete() { entfernen(); }
    }

    public class SurfaceTextureSymbol
    {
        public Sheet Parent { get; internal set; }
        public Point2d Position { get; internal set; }
        public SurfaceTextureTypeEnum SurfaceTextureType { get; set; }
        public bool ForceTail { get; set; }
        public bool Majority { get; set; }
        public bool AllAroundSymbol { get; set; }
        public string MaximumRoughness { get; set; } = "";
        public string MinimumRoughness { get; set; } = "";
        public string ProductionMethod { get; set; } = "";
        public string AdditionalProductionMethod { get; set; } = "";
        public string SamplingLength { get; set; } = "";
        public string AdditionalSamplingLength { get; set; } = "";
        public LayDirectionTypeEnum LayDirection { get; set; }
        public string MachiningAllowance { get; set; } = "";
        public string AdditionalRoughness { get; set; } = "";
        public string SurfaceWaviness { get; set; } = "";
        public SurfaceTextureStyle Style { get; set; }
        public Layer Layer { get; set; }
        public AttributeSets AttributeSets { get; } = new AttributeSets();

        public void Delete() { Parent.SurfaceTextureSymbols.elemente.Remove(this); }
    }

    public class SurfaceTextureSymbols : InventorSammlung<SurfaceTextureSymbol>
    {
        private readonly Sheet blatt;

        internal SurfaceTextureSymbols(Sheet blatt) { this.blatt = blatt; }

        /// <summary>
        /// Legt ein Symbol am ersten Punkt der Sammlung an; die Koordinaten werden jetzt gelesen.
        /// </summary>
        public SurfaceTextureSymbol Add(ObjectCollection Points, SurfaceTextureTypeEnum SurfaceType, bool ForceTail, bool Majority, bool AllAroundSymbol,
            string MaximumRoughness, string MinimumRoughness, string ProductionMethod, string AdditionalProductionMethod, string SamplingLength,
            string AdditionalSamplingLength, LayDirectionTypeEnum LayDirection, string MachiningAllowance, string AdditionalRoughness,
            string SurfaceWaviness, SurfaceTextureStyle Style = null, Layer Layer = null)
        {
            Point2d punkt = (Point2d)Points[1];
            SurfaceTextureSymbol symbol = new SurfaceTextureSymbol
            {
                Parent = blatt, Position = new Point2d { X = punkt.X, Y = punkt.Y }, SurfaceTextureType = SurfaceType, ForceTail = ForceTail,
                Majority = Majority, AllAroundSymbol = AllAroundSymbol, MaximumRoughness = MaximumRoughness, MinimumRoughness = MinimumRoughness,
                ProductionMethod = ProductionMethod, AdditionalProductionMethod = AdditionalProductionMethod, SamplingLength = SamplingLength,
                AdditionalSamplingLength = AdditionalSamplingLength, LayDirection = LayDirection, MachiningAllowance = MachiningAllowance,
                AdditionalRoughness = AdditionalRoughness, SurfaceWaviness = SurfaceWaviness, Style = Style, Layer = Layer
            };
            elemente.Add(symbol);
            return symbol;
        }
    }

    public class DrawingNotes
    {
        public GeneralNotes GeneralNotes { get; } = new GeneralNotes();
    }

    public class GeneralNote
    {
        internal GeneralNotes notizen;
        public Box2d RangeBox { get; internal set; }
        public void Delete() { notizen.elemente.Remove(this); }
    }

    public class GeneralNotes : InventorSammlung<GeneralNote>
    {
        /// <summary>
        /// Die Breite der Notiz ergibt sich aus Zeichenzahl und Schrifthöhe (Zeichenbreite 0,7 der Höhe).
        /// </summary>
        public GeneralNote AddByRectangle(Point2d Corner, Point2d OppositeCorner, string FormattedText, TextStyle TextStyle = null)
        {
            // The size is estimated, not measured from the font as in Inventor. Only the left x
            // and the top y of the two corners are used, and the box is always one line high.
            // Example: 10 characters at 0.35 cm give a box 2.45 cm wide and 0.35 cm high.
            double höhe = (TextStyle ?? new TextStyle()).FontSize;
            double x = Math.Min(Corner.X, OppositeCorner.X), y = Math.Max(Corner.Y, OppositeCorner.Y);
            GeneralNote notiz = new GeneralNote
            {
                notizen = this,
                RangeBox = new Box2d { MinPoint = new Point2d { X = x, Y = y - höhe }, MaxPoint = new Point2d { X = x + FormattedText.Length * höhe * 0.7, Y = y } }
            };
            elemente.Add(notiz);
            return notiz;
        }
    }

    public class TextBox
    {
        public string FormattedText { get; internal set; }
        public HorizontalTextAlignmentEnum HorizontalJustification { get; set; }
        public VerticalTextAlignmentEnum VerticalJustification { get; set; }
    }

    public class TextBoxes : InventorSammlung<TextBox>
    {
        /// <summary>
        /// Both corners and the style are ignored, so the text box has no position or size in this
        /// stub.
        /// </summary>
        public TextBox AddByRectangle(Point2d Corner, Point2d OppositeCorner, string FormattedText, object Style = null)
        {
            TextBox text = new TextBox { FormattedText = FormattedText };
            elemente.Add(text);
            return text;
        }
    }

    public class SketchLine
    {
    }

    public class SketchLines : InventorSammlung<SketchLine>
    {
        /// <summary>
        /// The returned line stores neither point, unlike Inventor, where the sketch line keeps its
        /// geometry.
        /// </summary>
        public SketchLine AddByTwoPoints(Point2d StartPoint, Point2d EndPoint)
        {
            SketchLine linie = new SketchLine();
            elemente.Add(linie);
            return linie;
        }
    }

    public class SketchArc
    {
    }

    public class SketchArcs : InventorSammlung<SketchArc>
    {
        /// <summary>
        /// The three points are dropped, unlike Inventor, where the arc is built through them.
        /// </summary>
        public SketchArc AddByThreePoints(Point2d StartPoint, Point2d PointOnArc, Point2d EndPoint)
        {
            SketchArc bogen = new SketchArc();
            elemente.Add(bogen);
            return bogen;
        }
    }

    public class SketchPoint
    {
        public bool InsertionPoint { get; set; }
    }

    public class SketchPoints : InventorSammlung<SketchPoint>
    {
        /// <summary>
        /// The point's coordinates and the hole flag are ignored.
        /// </summary>
        public SketchPoint Add(Point2d Point, bool HolePoint = false)
        {
            SketchPoint punkt = new SketchPoint();
            elemente.Add(punkt);
            return punkt;
        }
    }

    public class DrawingSketch
    {
        public TextBoxes TextBoxes { get; } = new TextBoxes();
        public SketchLines SketchLines { get; } = new SketchLines();
        public SketchArcs SketchArcs { get; } = new SketchArcs();
        public SketchPoints SketchPoints { get; } = new SketchPoints();
    }

    /// <summary>
    /// Vorlage eines Skizzensymbols; Edit öffnet eine neue Skizze, ExitEdit(true) übernimmt sie.
    /// </summary>
    public class SketchedSymbolDefinition
    {
        internal SketchedSymbolDefinitions definitionen;
        private DrawingSketch inBearbeitung;
        public string Name { get; internal set; }
        public DrawingSketch Sketch { get; private set; } = new DrawingSketch();

        /// <summary>
        /// A new, empty sketch is handed out. In Inventor, Edit opens the definition's existing
        /// sketch with its content, so here saving replaces whatever the definition held before.
        /// </summary>
        public void Edit(out DrawingSketch DrawingSketch)
        {
            inBearbeitung = new DrawingSketch();
            DrawingSketch = inBearbeitung;
        }

        public void ExitEdit(bool SaveChanges, string Description = "")
        {
            if (SaveChanges && inBearbeitung != null) Sketch = inBearbeitung;
            inBearbeitung = null;
        }

        public void Delete() { definitionen.elemente.Remove(this); }
    }

    public class SketchedSymbolDefinitions : InventorSammlung<SketchedSymbolDefinition>
    {
        /// <summary>
        /// Wirft, wenn keine Vorlage diesen Namen hat.
        /// </summary>
        public SketchedSymbolDefinition this[string Name]
        {
            get
            {
                SketchedSymbolDefinition definition = elemente.Find(d => d.Name == Name);
                if (definition == null) throw new ArgumentException("Keine Skizzensymbol-Vorlage " + Name);
                return definition;
            }
        }

        public SketchedSymbolDefinition Add(string Name)
        {
            SketchedSymbolDefinition definition = new SketchedSymbolDefinition { Name = Name, definitionen = this };
            elemente.Add(definition);
            return definition;
        }
    }

    public class SketchedSymbol
    {
        internal SketchedSymbols symbole;
        public SketchedSymbolDefinition Definition { get; internal set; }
        public string Name { get { return Definition.Name; } }
        public Point2d Position { get; internal set; }
        public void Delete() { symbole.elemente.Remove(this); }
    }

    public class SketchedSymbols : InventorSammlung<SketchedSymbol>
    {
        /// <summary>
        /// Rotation, scale and prompt strings are ignored. Only the definition and a copy of the
        /// position are kept.
        /// </summary>
        public SketchedSymbol Add(SketchedSymbolDefinition SketchedSymbolDefinition, Point2d Position, double Rotation = 0, double Scale = 1, object PromptStrings = null)
        {
            SketchedSymbol symbol = new SketchedSymbol { symbole = this, Definition = SketchedSymbolDefinition, Position = new Point2d { X = Position.X, Y = Position.Y } };
            elemente.Add(symbol);
            return symbol;
        }
    }

    /// <summary>
    /// Längenausdrücke wie "3,5 mm", "1.8 mm", "2 cm" oder eine Zahl in der gegebenen Einheit;
    /// das Ergebnis ist in cm.
    /// </summary>
    public class UnitsOfMeasure
    {
        private static readonly Dictionary<string, double> zentimeterJe = new Dictionary<string, double> { { "mm", 0.1 }, { "cm", 1 }, { "m", 100 } };
        public int LengthDisplayPrecision { get; set; } = 3;

        /// <summary>
        /// Only a single number with an optional mm, cm or m is understood. Inventor also evaluates
        /// arithmetic, other units and parameter names, so expressions it accepts can fail here.
        /// </summary>
        public double GetValueFromExpression(string Expression, object UnitsSpecifier)
        {
            Match m = Regex.Match(Expression ?? "", @"^\s*(\d+(?:[.,]\d+)?)\s*(mm|cm|m)?\s*$");
            if (!m.Success) throw new ArgumentException("Ungültiger Ausdruck: " + Expression);
            double wert = double.Parse(m.Groups[1].Value.Replace(',', '.'), CultureInfo.InvariantCulture);
            string einheit = m.Groups[2].Success ? m.Groups[2].Value : Einheit(UnitsSpecifier);
            return wert * zentimeterJe[einheit];
        }

        public bool IsExpressionValid(string Expression, object UnitsSpecifier)
        {
            try { GetValueFromExpression(Expression, UnitsSpecifier); return true; }
            catch (ArgumentException) { return false; }
        }

        /// <summary>
        /// A unit given as a string falls back to cm here, whereas Inventor also accepts unit names
        /// as strings.
        /// </summary>
        private static string Einheit(object einheit)
        {
            switch (einheit as UnitsTypeEnum?)
            {
                case UnitsTypeEnum.kMillimeterLengthUnits: return "mm";
                case UnitsTypeEnum.kMeterLengthUnits: return "m";
                default: return "cm";
            }
        }
    }
}
