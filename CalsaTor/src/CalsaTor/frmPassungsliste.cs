/*
 * Builds a fit table for the active sheet of an open Inventor drawing and places it as a sketched
 * symbol. A constructor first loads the fit data from "Passungen.xlsx" beside the assembly; Load
 * then checks that a drawing is active, positions the window, and restores the saved settings into
 * the controls. The place button scans the sheet's linear and diameter dimensions for fit
 * tolerances, sorts them by size, draws the table into a newly created symbol definition, and
 * inserts it at the title block. Settings are written back on close once they have been loaded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Inventor;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;

/// <summary>
/// Skizzensymbol "Passungsliste" für aktives Blatt einer Inventor-Zeichnung erstellen
/// </summary>

namespace CalsaTor
{
    public partial class frmPassungsliste : Form
    {
		/// <summary>
		/// Index passed to SetWindowLong so that it changes the owner window rather than a style.
		/// </summary>
		public static readonly int GWL_HWNDPARENT = -8;

		/// <summary>
		/// Taken from the constructor, or looked up through COM in Load when the parameterless
		/// constructor was used.
		/// </summary>
		private Inventor.Application oApp;
        /// <summary>
        /// Unit conversion and display precision of the active document, set in Load and used to
        /// parse every size field and round every value.
        /// </summary>
        private UnitsOfMeasure oUOM;
        private TransientGeometry oTG;
        private ButtonDefinition cmdBtnFitsList;
        private string symbolname;
        private bool bEinstellungenGeladen; // erst nach PropertiesLoad werden die Einstellungen beim Schließen gespeichert

        [DllImport("user32.dll")]
		public static extern IntPtr SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

		public frmPassungsliste()
		{
			InitializeComponent();

			// Passungsliste einlesen
			string passungstabelle = System.IO.Path.GetDirectoryName(new Uri(Assembly.GetAssembly(typeof(frmPassungsliste)).CodeBase).LocalPath) + "\\Passungen.xlsx";
			if (File.Exists(passungstabelle))
			{
				if (!Passung.PassungslisteEinlesen(passungstabelle))
				{
					Close();
					return;
				}
			}
			else
			{
				MessageBox.Show("Die Passungstabelle " + passungstabelle + " nicht vorhanden!");
				Close();
				return;
			}
		}


		public frmPassungsliste(Inventor.Application _oApp, ButtonDefinition _BtnFitsList)
		{
			// Fenster vorbereiten
			InitializeComponent();
			oApp = _oApp;
			cmdBtnFitsList = _BtnFitsList;

			// Passungsliste einlesen
			string passungstabelle = System.IO.Path.GetDirectoryName(new Uri(Assembly.GetAssembly(typeof(frmPassungsliste)).CodeBase).LocalPath) + "\\Passungen.xlsx";
			if (File.Exists(passungstabelle))
			{
				if (!Passung.PassungslisteEinlesen(passungstabelle))
				{
					cmdBtnFitsList.Enabled = true;
					Close();
					return;
				}
			}
			else
			{
				MessageBox.Show("Die Passungstabelle " + passungstabelle + " nicht vorhanden!");
				cmdBtnFitsList.Enabled = true;
				Close();
				return;
			}
		}

		private void frmPassungsliste_Load(object sender, EventArgs e)
        {
            // Vorbereitung: Null-Referenzen überpfüfen
            if (oApp == null)
            {
                // Any COM failure here means no running Inventor instance could be obtained, so
                // the form closes before anything else touches oApp.
                try { oApp = Marshal.GetActiveObject("Inventor.Application") as Inventor.Application; }
                catch { MessageBoxEx.Show(this, "Inventor starten!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk); Close(); return; }
            }

            // sind wir in einem Blatt (der einzige Fall, bei dem wir ein Symbol platzieren können)?
            if (oApp.ActiveDocumentType != DocumentTypeEnum.kDrawingDocumentObject)
            {
                // Only a drawing has sheets to carry the symbol, so part and assembly documents
                // end the dialog here.
                MessageBoxEx.Show(this, "Eine Zeichnung muss geöffnet sein!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk); Close(); return;
            }
            oUOM = oApp.ActiveDocument.UnitsOfMeasure;
            oTG = oApp.TransientGeometry;

            // Vorbereitung: Symbolname bilden, der über die Eckenbedingungen des Symbols zum aktuellen Bauteil identifiziert werden kann
            DrawingDocument oDDoc = (DrawingDocument)oApp.ActiveDocument;
            Sheet oSheet = oDDoc.ActiveSheet;
			// The name includes the sheet name, so each sheet has its own symbol. It starts from
			// the saved name, which PropertiesLoad puts into the name field below;
			// btnPlatzieren_Click builds it again from that field to find and replace it.
			symbolname = CalsaTor.Properties.Settings.Default.NameSymbol + "_" + oSheet.Name;
			// Set only when the definition exists and an instance with the same name sits on this
			// sheet; a missing definition throws from the indexer, and the empty catch leaves it
			// false.
			bool bExists = false;
            try
            {
                SketchedSymbolDefinition oTstSymboldef = oDDoc.SketchedSymbolDefinitions[symbolname];
                foreach (SketchedSymbol oSymbol in oSheet.SketchedSymbols)
                {
                    if (oSymbol.Name == symbolname)
                    {
                        bExists = true;
                        break;
                    }
                }
            }
            catch { }
			if (bExists)
			{
				// The place button then deletes and replaces the existing table, so the caption
				// says update instead of place.
				this.btnPlatzieren.Text = "Aktualisieren";
			}

			// Fenster unabhängig eines geöffneten Zeichnungsbaumes
			SetWindowLong(this.Handle, GWL_HWNDPARENT, oApp.MainFrameHWND);
			try
			{
				// With no active view the property access throws, and the application window's
				// position is used instead.
				Top = oApp.ActiveView.Top;
			}
			catch
			{
				Top = oApp.Top;
			}
			try
			{
				Left = oApp.ActiveView.Left;
			}
			catch
			{
				Left = oApp.Left;
			}


			// Each size field is handed to InventorInput together with the document's units; these
			// instances are not kept in any field.
			new InventorInput(oUOM, tbTexthöheSpaltenkopf);
			new InventorInput(oUOM, tbTexthöheMaß);
			new InventorInput(oUOM, tbTexthöheToleranz);
			new InventorInput(oUOM, tbSpaltenbreiteMaß);
			new InventorInput(oUOM, tbSpaltenbreiteTol);
			
			// Runs last, so the saved settings overwrite the designer defaults only after the
			// checks above have passed.
			PropertiesLoad();
        }

		private void btnPlatzieren_Click(object sender, EventArgs e)
		{
			// Variablen, Objekte
			DrawingDocument oDDoc = (DrawingDocument)oApp.ActiveDocument;
			Sheet oSheet = oDDoc.ActiveSheet;
			// The name is rebuilt from the field rather than from the setting, so a name typed in
			// the dialog applies at once.
			symbolname = tbNameSymbol.Text + "_" + oSheet.Name;

			// Toleranzen auslesen
			List<Toleranz> ltol = new List<Toleranz>();
			// Problematisch: jede Bemaßung kann mit Textüberschreibung versehen sein. Dabei ist nicht
			// eindeutig zu ermitteln, welcher Teil der Bemaßungstext die Nennmaßes (z.B. "Ø 95 k6 (Ø95,015 / Ø95,002)") ist
			// und welcher aus Inventor generiert wird (z.B. "Ø <DimensionValue/> k6 (Ø95,015 / Ø95,002)").
			string sDimValue = "<DimensionValue/>";
			// Equals 17, the length of the tag, used to skip past it in override texts.
			int iLengthDimValue = sDimValue.Length;

			// ermittle alle Bemaßungen auf dem Blatt
			foreach (Inventor.DrawingDimension oDime in oSheet.DrawingDimensions)
			{
				// die Bemaßungen auf die oberen und unteren Grenzmaße prüfen
				try
				{
					// wenn wir eine Längenbemaßung oder eine Durchmesserbemaßung haben...
					if (oDime is LinearGeneralDimension || oDime is DiameterGeneralDimension)
					{
						double dAbw_o = 0.0;
						double dAbw_u = 0.0;
						// erstmal alles auf Millimeter runden. Grund: Umrechnung aus mm oder in/cm, mm,  m-Bemaßungen ungenau, wenn später
						//	wieder ein Wert (z.B. m auf Zoll) umgerechnet wird
						double dBemasstungswertIstMM = Math.Round(oDime.ModelValue * 10, oUOM.LengthDisplayPrecision);
						string sTolsymbol = "";

						// ist eine Toleranz überhaupt gesetzt und ausgewählt?
						if (oDime.Tolerance.ToleranceType == DimensionToleranceTypeEnum.kFitTolerance || oDime.Tolerance.ToleranceType == DimensionToleranceTypeEnum.kStackFitTolerance)
						{
							// Length > 1 skips single-character or empty entries; the hole value
							// wins when both sides of a fit are set.
							if (oDime.Tolerance.HoleTolerance.Length > 1)
							{
								// z.B. bei H6/k6 wird HoleTolerance als H6 gewählt
								sTolsymbol = oDime.Tolerance.HoleTolerance;
							}
							else if (oDime.Tolerance.ShaftTolerance.Length > 1)
							{
								sTolsymbol = oDime.Tolerance.ShaftTolerance;
							}

							// The table lookup yields the upper and lower deviations for this size
							// and fit; a failed lookup clears the symbol so the dimension is left
							// out of the list.
							if (!Passung.PassungAuslesen(dBemasstungswertIstMM, sTolsymbol, out dAbw_o, out dAbw_u))
							{
								// "tol." leeren, wenn ein Fehler zurück kommt
								sTolsymbol = "";
							}

						}
						else if (oDime.Text.FormattedText.Length > iLengthDimValue)
						{
							// hat der Bemaßungstext viele Zeichen, dann vielleicht Toleranzangabe nach "<DimensionValue/>"? Machen wir mal lieber trotzdem.
							string smTest = oDime.Text.FormattedText;
							// Keeps only what follows the tag, e.g. "<DimensionValue/> k6" gives
							// "k6"; the entry is accepted only if the table knows that fit.
							smTest = smTest.Substring(smTest.IndexOf(sDimValue) + iLengthDimValue);
							smTest = smTest.Trim();
							if (Passung.PassungAuslesen(dBemasstungswertIstMM, smTest, out dAbw_o, out dAbw_u))
							{
								sTolsymbol = smTest;
							}

						}

						// gab es einen Eintrag? Dann ab in die Toleranzliste...
						if (sTolsymbol.Length > 0)
						{
							// The deviations from the lookup are divided by 1000 before they are
							// stored; a dimension that throws anywhere above is skipped by the
							// empty catch.
							Toleranz tol = new Toleranz();
							tol.valMM = dBemasstungswertIstMM;
							tol.obererGrenzwert = dAbw_o / 1000;
							tol.untererGrenzwert = dAbw_u / 1000;
							tol.Toleranzangabe = sTolsymbol;
							ltol.Add(tol);
						}
					}
				}
				catch
				{
				}
			}

			// Liste sortieren...
			ltol.Sort(delegate (Toleranz t1, Toleranz t2){ return t1.valMM.CompareTo(t2.valMM);});
			 
			
			// Symbol konstruieren
			double dCenterX = oSheet.Width / 2;
            double dCenterY = oSheet.Height / 2;
            SketchedSymbolDefinition oSymboldef = null;
            Inventor.Point2d p1, p2;
            try
            {
                // Removes every placed instance of the old table before its definition, because
                // the definition is deleted after its instances; if nothing exists yet, the
                // indexer throws and the catch ignores it.
                oSymboldef = oDDoc.SketchedSymbolDefinitions[symbolname];
                foreach (SketchedSymbol oSymbol in oSheet.SketchedSymbols)
                {
                    if (oSymbol.Name == symbolname)
                    {
                        oSymbol.Delete();
                    }
                }
                oSymboldef.Delete();
            }
            catch { }
            try
            {
                oSymboldef = oDDoc.SketchedSymbolDefinitions.Add(symbolname);
                DrawingSketch oSketch;
                oSymboldef.Edit(out oSketch);

                // Sizes are parsed from the text fields (e.g. "3,5 mm") and rounded to the display
                // precision; a field that cannot be parsed throws into the catch below, and no
                // table is made.
                double dTxtSpaltenkopfHeight = Math.Round((double)oUOM.GetValueFromExpression(tbTexthöheSpaltenkopf.Text, UnitsTypeEnum.kMillimeterLengthUnits), oUOM.LengthDisplayPrecision);
                double dTxtMasseHeight = Math.Round((double)oUOM.GetValueFromExpression(tbTexthöheMaß.Text, UnitsTypeEnum.kMillimeterLengthUnits), oUOM.LengthDisplayPrecision);
                double dTxtTolHeight = Math.Round((double)oUOM.GetValueFromExpression(tbTexthöheToleranz.Text, UnitsTypeEnum.kMillimeterLengthUnits), oUOM.LengthDisplayPrecision);
                // The row height is the larger of 2.8 times the tolerance text height and 2.8
                // times the size text height, e.g. 1.8 and 3.5 give max(5.04, 9.8) = 9.8; the
                // header is twice its text height.
                double dZeilenhöhe = 2 * dTxtTolHeight * 1.4;
                if (dTxtMasseHeight * 2.8 > dZeilenhöhe)
                    dZeilenhöhe = dTxtMasseHeight * 2.8;
                double dSpaltenhöhe = dTxtSpaltenkopfHeight * 2;

                if (rbObenUnten.Checked)
                {
                    // Negative heights make posY move down the sheet, so the rows grow downward
                    // from the top line.
                    dZeilenhöhe *= -1;
                    dSpaltenhöhe *= -1;
                }
                double dTxtMasseBreite = Math.Round((double)oUOM.GetValueFromExpression(tbSpaltenbreiteMaß.Text, UnitsTypeEnum.kMillimeterLengthUnits), oUOM.LengthDisplayPrecision);
                double dTxtTolBreite = Math.Round((double)oUOM.GetValueFromExpression(tbSpaltenbreiteTol.Text, UnitsTypeEnum.kMillimeterLengthUnits), oUOM.LengthDisplayPrecision);


                double posX = dCenterX, posY = dCenterY;
                TextBoxes oText = oSketch.TextBoxes;
                SketchLines oLines = oSketch.SketchLines;
                // Top border across both columns, with a width of size column plus tolerance
                // column.
                p1 = oTG.CreatePoint2d(posX, posY); p2 = oTG.CreatePoint2d(posX + dTxtMasseBreite + dTxtTolBreite, posY);
                oLines.AddByTwoPoints(p1, p2);

                // Maß
                p1 = oTG.CreatePoint2d(posX, posY); p2 = oTG.CreatePoint2d(posX + dTxtMasseBreite, posY + dSpaltenhöhe);
                Inventor.TextBox oTxt = oText.AddByRectangle(p1, p2, "<StyleOverride FontSize='" + dTxtSpaltenkopfHeight + "'  Bold='" + cbSpaltenkopfBold.Checked.ToString() + "'>" + tbTextSpaltenkopfMaß.Text + "</StyleOverride>");
                oTxt.HorizontalJustification = HorizontalTextAlignmentEnum.kAlignTextLeft;
                oTxt.VerticalJustification = VerticalTextAlignmentEnum.kAlignTextMiddle;

                // Toleranz
                p1.X += dTxtMasseBreite; p2.X = p1.X + dTxtTolBreite;
                Inventor.TextBox oTxt2 = oText.AddByRectangle(p1, p2, "<StyleOverride FontSize='" + dTxtSpaltenkopfHeight + "'  Bold='" + cbSpaltenkopfBold.Checked.ToString() + "'>"+ tbTextSpaltenkopfTol.Text + "</StyleOverride>");
                oTxt2.HorizontalJustification = HorizontalTextAlignmentEnum.kAlignTextLeft;
                oTxt2.VerticalJustification = VerticalTextAlignmentEnum.kAlignTextMiddle;

                // Linie über dem Maß/Tol
                p1.X = posX; p1.Y = posY + dSpaltenhöhe; oLines.AddByTwoPoints(p1, p2);

                posY += dSpaltenhöhe;
                string sText;
                for (int i = 0; i < ltol.Count; i++)
                {
                    // Maß
                    p1 = oTG.CreatePoint2d(posX, posY); p2 = oTG.CreatePoint2d(posX + dTxtMasseBreite, posY + dZeilenhöhe);
                    // The left cell shows the rounded size followed by the fit symbol, e.g. "95
                    // k6"; the font size comes from the size text height.
                    Inventor.TextBox oTxtM = oText.AddByRectangle(p1, p2, "<StyleOverride FontSize='" + dTxtMasseHeight + "'>" + ltol[i].valMM.ToString() + " " + ltol[i].Toleranzangabe + "</StyleOverride>");
                    oTxtM.HorizontalJustification = HorizontalTextAlignmentEnum.kAlignTextLeft;
                    oTxtM.VerticalJustification = VerticalTextAlignmentEnum.kAlignTextMiddle;

                    // Toleranz
                    sText = ltol[i].obererGrenzwert.ToString() + "\r\n" + ltol[i].untererGrenzwert.ToString();
                    p1.X += dTxtMasseBreite; p2.X = p1.X + dTxtTolBreite;
                    Inventor.TextBox oTxtT = oText.AddByRectangle(p1, p2, "<StyleOverride FontSize='" + dTxtTolHeight + "'>" + sText + "</StyleOverride>");
                    oTxtT.HorizontalJustification = HorizontalTextAlignmentEnum.kAlignTextLeft;
                    oTxtT.VerticalJustification = VerticalTextAlignmentEnum.kAlignTextMiddle;

                    // Linie unter dem Maß/Tol
                    p1.X = posX; p1.Y = posY + dZeilenhöhe;
                    oLines.AddByTwoPoints(p1, p2);
                    // Rows stack in the ascending size order of the sorted list; an empty list
                    // leaves just the header.
                    posY += dZeilenhöhe;
                }

                // Abschlusslinien des Rechteckes
                p1.X = dCenterX; p1.Y = dCenterY;
                p2.X = dCenterX; p2.Y = posY;
                oLines.AddByTwoPoints(p1, p2);
                p1.X += dTxtMasseBreite; p2.X = p1.X;
                oLines.AddByTwoPoints(p1, p2);
                p1.X += dTxtTolBreite; p2.X = p1.X;
                oLines.AddByTwoPoints(p1, p2);

                // Saving the sketch (true) is required before the definition can be inserted on
                // the sheet.
                oSymboldef.ExitEdit(true);
            }
            catch
            {
                MessageBoxEx.Show(this, "Skizzensymbol \"" + symbolname + "\" konnte nicht erstellt werden.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Discards the half-drawn sketch; if editing never began this call throws and is
                // ignored.
                try { oSymboldef.ExitEdit(false); }
                catch { }
                return;
            }

            double sbWidth, sbHeight;

            // After the closing lines p2 sits at the bottom-right corner, so these give the full
            // width and the absolute height for either direction.
            sbWidth = p2.X - dCenterX;
            sbHeight = Math.Abs(p2.Y - dCenterY);
            // Position am Schriftfeld bestimmen...
            TitleBlock tb = oSheet.TitleBlock;
            Inventor.Point2d pt = oTG.CreatePoint2d(0, 0);
            if (tb != null)
            {
                // Position 1 uses the title block's left x and top y, position 2 its right x and
                // top y, position 3 its left and bottom edges with x moved left; each is shifted
                // by half the table's width and height.
                if (rbPosition1.Checked)
                {
                    pt.X = tb.RangeBox.MinPoint.X + 0.5 * sbWidth;
                    pt.Y = tb.RangeBox.MaxPoint.Y + 0.5 * sbHeight;
                }
                else if (rbPosition2.Checked)
                {
                    pt.X = tb.RangeBox.MaxPoint.X - 0.5 * sbWidth;
                    pt.Y = tb.RangeBox.MaxPoint.Y + 0.5 * sbHeight;
                }
                else if (rbPosition3.Checked)
                {
                    pt.X = tb.RangeBox.MinPoint.X - 0.5 * sbWidth;
                    pt.Y = tb.RangeBox.MinPoint.Y + 0.5 * sbHeight;
                }
            }
            // Without a title block, or with the hidden position 4 checked, pt stays at (0,0).
            oSheet.SketchedSymbols.Add(oSymboldef, pt);


            // Closing here also triggers FormClosing, which saves the current settings.
            this.Close();
        }

        private void btnSchließen_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmPassungsliste_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Settings are saved on every close once they were loaded, cancels included; an early
            // close in Load keeps the stored settings.
            if (bEinstellungenGeladen)
                PropertiesSave();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the address with the shell's default handler for web links.
            Process.Start("http://www.passungsliste.example");
        }
        private void PropertiesLoad()
        {
            // The stored value is a suffix matched against the radio button names, e.g. "2" checks
            // rbPosition2 and unchecks the others; the picture box is skipped by the type test.
            string sName = CalsaTor.Properties.Settings.Default.Position;
            foreach (Control ctrl in this.groupBoxPos.Controls)
            {
                if (ctrl is RadioButton)
                {
                    RadioButton rb = (RadioButton)ctrl;
                    if (rb.Name.EndsWith( sName))
                        rb.Checked = true;
                    else
                        rb.Checked = false;
                }
            }

			// Both buttons are set explicitly so exactly one direction is active whatever the
			// designer default was.
			if (CalsaTor.Properties.Settings.Default.ObenUnten)
			{
				rbObenUnten.Checked = true;
				rbUntenOben.Checked = false;
			}
			else
			{
				rbObenUnten.Checked = false;
				rbUntenOben.Checked = true;
			}
            tbNameSymbol.Text = CalsaTor.Properties.Settings.Default.NameSymbol;
			tbTexthöheSpaltenkopf.Text = CalsaTor.Properties.Settings.Default.TexthöheSpaltenkopf;
            cbSpaltenkopfBold.Checked = CalsaTor.Properties.Settings.Default.SpaltenkopfBold;
			tbTexthöheMaß.Text = CalsaTor.Properties.Settings.Default.TexthöheMaß;
			tbTexthöheToleranz.Text = CalsaTor.Properties.Settings.Default.TexthöheToleranz;
			tbSpaltenbreiteMaß.Text = CalsaTor.Properties.Settings.Default.SpaltenbreiteMaß;
			tbSpaltenbreiteTol.Text = CalsaTor.Properties.Settings.Default.SpaltenbreiteTol;
			tbTextSpaltenkopfMaß.Text = CalsaTor.Properties.Settings.Default.TextSpaltenkopfMaß;
			tbTextSpaltenkopfTol.Text = CalsaTor.Properties.Settings.Default.TextSpaltenkopfTol;
			// Flag set only after every control is filled, so an early close in Load cannot save
			// the designer defaults over the stored settings.
			bEinstellungenGeladen = true;

		}

		private void PropertiesSave()
		{
			// Stores the last character of the first checked button's name, the same suffix
			// PropertiesLoad matches; if none is checked, the stored position stays as it was.
			foreach (Control ctrl in this.groupBoxPos.Controls)
			{
				if (ctrl is RadioButton)
				{
					RadioButton rb = (RadioButton)ctrl;
					if (rb.Checked)
					{
						CalsaTor.Properties.Settings.Default.Position = rb.Name.Substring(rb.Name.Length - 1);
						break;
					}
				}
			}

			CalsaTor.Properties.Settings.Default.ObenUnten = rbObenUnten.Checked;
			CalsaTor.Properties.Settings.Default.NameSymbol = tbNameSymbol.Text;
			CalsaTor.Properties.Settings.Default.TexthöheSpaltenkopf = tbTexthöheSpaltenkopf.Text;
            CalsaTor.Properties.Settings.Default.SpaltenkopfBold = cbSpaltenkopfBold.Checked;
			CalsaTor.Properties.Settings.Default.TexthöheMaß = tbTexthöheMaß.Text;
			CalsaTor.Properties.Settings.Default.TexthöheToleranz = tbTexthöheToleranz.Text;
			CalsaTor.Properties.Settings.Default.SpaltenbreiteMaß = tbSpaltenbreiteMaß.Text;
			CalsaTor.Properties.Settings.Default.SpaltenbreiteTol = tbSpaltenbreiteTol.Text;
			CalsaTor.Properties.Settings.Default.TextSpaltenkopfMaß = tbTextSpaltenkopfMaß.Text;
			CalsaTor.Properties.Settings.Default.TextSpaltenkopfTol = tbTextSpaltenkopfTol.Text;

			// Writes all settings to the user's settings file, so the next dialog opens with these
			// values.
			CalsaTor.Properties.Settings.Default.Save();

		}



		/// <summary>
		/// One table row: the rounded size in millimetres, the fit symbol, and the deviations
		/// already divided by 1000.
		/// </summary>
		private struct Toleranz
        {
            public double valMM;
            public string Toleranzangabe;
            public double obererGrenzwert;
            public double untererGrenzwert;
        }
	}
}
