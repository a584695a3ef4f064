namespace ITSurfaceTexture {

    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Windows;
    using System.Linq;
    using Inventor;
    using Microsoft.Win32;
    using stdole;
    using System.Runtime.InteropServices;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics;
    using System.Drawing;


    /// <summary>
    /// This is the primary AddIn Server class that implements the ApplicationAddInServer interface
    /// that all Inventor AddIns are required to implement. The communication between Inventor and
    /// the AddIn is via the methods on this interface.
    /// </summary>
    [GuidAttribute("84cd7a57-9cdf-40cf-9ca2-fa8a8f04f582")]
    public partial class StandardAddInServer : Inventor.ApplicationAddInServer {
        
        /// <summary>
        /// Held from activation until Deactivate releases the COM object and clears the field;
        /// every handler reads the active document through it.
        /// </summary>
        private Inventor.Application inventorApp;
        private string sAddInGUID;

        // Events
        private ApplicationEvents oAppEvents; // Anwendungsereignisse
        private DocumentEvents oDocumentEvents; // Dokumentereignisse
        private UserInputEvents oUIEvents;

        // Menü
        ButtonDefinition cmdBtnSrfTexture;
        ButtonDefinition cmdBtnFitsList;

        // Icons
        private Image imgBtnSrfTexture_S;
        private Image imgBtnSrfTexture_L;
        private Image imgBtnFitsList_S;
        private Image imgBtnFitsList_L;


        // Variablen
        private string activeCommand = "";
        /// <summary>
        /// Copy of the "tools" flag from the three-argument Activate, kept before the shared
        /// activation path runs.
        /// </summary>
        private bool ausToolsGestartet;
        /// <summary>
        /// True only while the toolbar command runs its own rebuild, so OnChange skips the document
        /// changes that rebuild causes.
        /// </summary>
        private bool cmdBtnSrfTexture_geklickt;
        /// <summary>
        /// Set when a delete command removes surface symbols; OnChange clears it on the next
        /// after-change event and treats that event as a rebuild trigger.
        /// </summary>
        private bool surfaceTextureSymbolGelöscht;
        /// <summary>
        /// Symbols picked for deletion, left out while the note is rebuilt because they may still
        /// be counted on the sheet. Reset to null at every command start.
        /// </summary>
        private List<SurfaceTextureSymbol> gelöschteSurfaceTextureSymbols;
        /// <summary>
        /// Blocks the rebuild in OnChange while a rebuild runs or a tagged symbol is being deleted.
        /// OnTerminateCommand always clears it again.
        /// </summary>
        private bool inBearbeitung;


#region ApplicationAddInServer Members

        public StandardAddInServer() {
        }
        // This method is called by Inventor when it loads the AddIn. The AddInSiteObject provides access 
        // to the Inventor Application object. The FirstTime flag indicates if the AddIn is loaded for
        // the first time. However, with the introduction of the ribbon this argument is always true.
        // The Tools-> AddIns... menu always uses this ApplicationAddInServer interface and calls activate
        // when the Inventor session is first loaded and whenever the user explicitly loads the AddIn
        // manually. The non-trivial AddIn should use the Tools->AddIns menu as its loader
        // and ignore the FirstTime argument.        
        public void Activate(ApplicationAddInSite addInSiteObject, bool firstTime, bool tools) {

            // Kept before delegating, so the flag is set when the two-argument Activate runs.
            ausToolsGestartet = tools;
            Activate(addInSiteObject, firstTime);

        }

        // This method can be called as a result of either the application or the user unloading the
        // AddIn. The client has 10 seconds to return, or it will be terminated.
        
        // There are a few rules you need to abide by when creating an AddIn that can unload:
        // 1) Implement the Deactivate method so that all objects, events, and UI elements are freed.
        // 2) Ensure that your AddIn does not maintain any references to the Inventor.Application object. 
        //    To be safe, you should release the Inventor.Application object in Deactivate as well.
        public void Deactivate() {
            // Release objects.
            Marshal.ReleaseComObject(inventorApp);
            this.inventorApp = null;

            // The forced collection runs before waiting for the finalizers, so COM wrappers left
            // over from events and buttons are released before unloading completes.
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
        }

        private void CmdBtnFitsList_OnExecute(NameValueMap Context) {
            // The button stays disabled while the fits window is open so only one window exists;
            // FormClosed turns it back on.
            cmdBtnFitsList.Enabled = false;
            CalsaTor.frmPassungsliste Frm = new CalsaTor.frmPassungsliste(inventorApp, cmdBtnFitsList);

            // The form may already have disposed itself in its constructor, for example when it
            // has nothing to show. In that case it is not shown and the button stays disabled.
            if (!Frm.IsDisposed) {
                Frm.Show();
                Frm.FormClosed += Frm_FormClosed;
            }
        }

        private void Frm_FormClosed(object sender, FormClosedEventArgs e) {
            cmdBtnFitsList.Enabled = true;
        }

        /// <summary>
        /// Turns the single selected surface symbol into the general symbol that the collective
        /// note is built beside. Any other selection only shows a message.
        /// </summary>
        private void cmdBtnSrfTexture_OnExecute(NameValueMap Context) {
            Document oDocument = inventorApp.ActiveDocument;
            SelectSet oSelSet = oDocument.SelectSet;

            // Eine Oberflächenangabe muss gewählt sein
            if (oSelSet.Count == 1) {
                object oSelected = oSelSet[1];

                // Ausgewähltes Obect holen.
                if (oSelected is SurfaceTextureSymbol) {
                    SurfaceTextureSymbol oAllgemeineAngabe = (SurfaceTextureSymbol)oSelected;

                    inBearbeitung = true;
                    // Casting throws if the active document is not a drawing; only drawings offer
                    // surface texture symbols.
                    DrawingDocument oDrawDoc = (DrawingDocument)oDocument;
                    Sheet oBlatt = oDrawDoc.ActiveSheet;

                    // Sammelangabe-Kennzeichnung aller Oberflächenangaben entfernen, um einen neuen Aufbau zu ermöglichen.
                    // Die Kopien der bisherigen Sammelangabe behalten sie, damit der Neuaufbau sie löscht,
                    // außer der gewählten allgemeinen Angabe.
                    foreach (object oItem in oBlatt.SurfaceTextureSymbols) {
                        SurfaceTextureSymbol oSurfaceTextureSymbol = (SurfaceTextureSymbol)oItem;
                        AttributeSets oAttributeSets = oSurfaceTextureSymbol.AttributeSets;
                        if (oAttributeSets.get_NameIsUsed("Sammelangabe") && (oSurfaceTextureSymbol == oAllgemeineAngabe || !oAttributeSets.get_Item("Sammelangabe").get_NameIsUsed("Sammelangabe"))) {
                            AttributeSet oAttributeSet = oAttributeSets.get_Item("Sammelangabe");
                            oAttributeSet.Delete();
                        }
                    }


                    AttributeSets oAllgemeineAngabenAttributeSets = oAllgemeineAngabe.AttributeSets;
                    AttributeSet oAllgemeineAngabenAttributeSet;

                    // Neuaufbau der Sammelangabe.
                    if (oAllgemeineAngabenAttributeSets.get_NameIsUsed("Sammelangabe") == false) {
                        oAllgemeineAngabenAttributeSet = oAllgemeineAngabenAttributeSets.Add("Sammelangabe", false);
                    } else {
                        oAllgemeineAngabenAttributeSet = oAllgemeineAngabenAttributeSets.get_Item("Sammelangabe");
                    }

                    // The general symbol is recognised by the "AllgemeineAngabe" attribute inside
                    // the set; only the presence of the name matters.
                    if (oAllgemeineAngabenAttributeSet.get_NameIsUsed("AllgemeineAngabe") == false) {
                        oAllgemeineAngabenAttributeSet.Add("AllgemeineAngabe", ValueTypeEnum.kStringType, "Joo");
                    }
                    inBearbeitung = false;

                    // Guards the rebuild so the document changes it makes do not start a second
                    // rebuild through OnChange.
                    cmdBtnSrfTexture_geklickt = true;
                    Oberflächensammelangabe(oAllgemeineAngabe);
                    cmdBtnSrfTexture_geklickt = false;
                } else {
                    MessageBoxEx.Show("Eine Oberflächenangabe muss ausgewählt sein (die allgemeine Oberflächenangabe).", "Sammelangabe für Oberflächenangaben", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                }

            } else {
                MessageBoxEx.Show("Eine Oberflächenangabe muss ausgewählt sein (die allgemeine Oberflächenangabe).", "Sammelangabe für Oberflächenangaben",MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
            }


        }
        /// <summary>
        /// At a delete command, remembers the selected surface symbols so a rebuild can skip them.
        /// When a selected symbol carries the marker, the rebuild is blocked until the command
        /// ends, and the loop stops early so later selected symbols go unrecorded.
        /// </summary>
        private void oUIEvents_OnActivateCommand(string CommandName, NameValueMap Context) {
            activeCommand = CommandName;
            gelöschteSurfaceTextureSymbols = null;

            if (CommandName == "AppDeleteCmd") {
                SelectSet oSelSet = inventorApp.ActiveDocument.SelectSet;
                if (oSelSet.Count > 0) {
                    gelöschteSurfaceTextureSymbols = new List<SurfaceTextureSymbol>();
                    foreach (object oItem in oSelSet) {
                        if (oItem is SurfaceTextureSymbol) {
                            SurfaceTextureSymbol oSurfaceTextureSymbol = (SurfaceTextureSymbol)oItem;
                            gelöschteSurfaceTextureSymbols.Add(oSurfaceTextureSymbol);
                            surfaceTextureSymbolGelöscht = true;
                            if (oSurfaceTextureSymbol.AttributeSets.get_NameIsUsed("Sammelangabe")) {
                                inBearbeitung = true;
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every command end lifts the block, including the one set for deleting tagged symbols.
        /// </summary>
        private void oUIEvents_OnTerminateCommand(string CommandName, NameValueMap Context) {
            inBearbeitung = false;
        }

        private void oDocumentEvents_OnChange(CommandTypesEnum ReasonsForChange, EventTimingEnum BeforeOrAfter, NameValueMap Context, out HandlingCodeEnum HandlingCode) {
            if (cmdBtnSrfTexture_geklickt) {
                HandlingCode = HandlingCodeEnum.kEventNotHandled;
                return;
            }
            // The internal name of the command that changed the document replaces the name stored
            // at command start.
            activeCommand = (string)Context.get_Value("InternalName");

            // Acts only on the after-change timing, so the sheet already holds the new symbol or
            // has lost the deleted ones.
            if (BeforeOrAfter == EventTimingEnum.kAfter) {
                if (activeCommand == "CreateSurfTXTSymbol" || surfaceTextureSymbolGelöscht) {
                    bool bGelöscht = surfaceTextureSymbolGelöscht;
                    surfaceTextureSymbolGelöscht = false;

                    if (!inBearbeitung) {

                        Document oDocument = inventorApp.ActiveDocument;
                        if (oDocument is DrawingDocument) {
                            DrawingDocument oDrawDoc = (DrawingDocument)oDocument;
                            Sheet oBlatt = oDrawDoc.ActiveSheet;
                            SurfaceTextureSymbols oSurfaceTextureSymbols = oBlatt.SurfaceTextureSymbols;
                            // The collection is 1-based, so index Count is the last symbol, taken
                            // as the newest. An empty newest symbol starts no rebuild unless symbols
                            // were deleted; none left on the sheet starts none.
                            SurfaceTextureSymbol oZuletztErstelltesSymbol = oSurfaceTextureSymbols.Count > 0 ? oSurfaceTextureSymbols[oSurfaceTextureSymbols.Count] : null;
                            if (oZuletztErstelltesSymbol != null && (bGelöscht || istLeer(oZuletztErstelltesSymbol) == false)) {
                                // Only the first symbol that holds the general marker drives the
                                // rebuild; the loop stops after it.
                                foreach (SurfaceTextureSymbol oSurfaceTextureSymbol in oSurfaceTextureSymbols) {
                                    AttributeSets oAttributeSets = oSurfaceTextureSymbol.AttributeSets;
                                    if (oAttributeSets.get_NameIsUsed("Sammelangabe") == true) {
                                        if (oAttributeSets.get_Item("Sammelangabe").get_NameIsUsed("AllgemeineAngabe") == true) {
                                            inBearbeitung = true;
                                            Oberflächensammelangabe(oSurfaceTextureSymbol);
                                            inBearbeitung = false;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            HandlingCode = HandlingCodeEnum.kEventNotHandled;
        }

        /// <summary>
        /// Rebuilds the collective note beside the general symbol within one transaction. Each
        /// distinct finish on the sheet gets one tagged copy between two bracket symbols, sorted by
        /// sampling length. Old tagged copies are deleted afterwards. If the set is unchanged,
        /// nothing is redrawn.
        /// </summary>
        private void Oberflächensammelangabe(SurfaceTextureSymbol oAllgemeineAngabe) {
            Transaction oTransaction = inventorApp.TransactionManager.StartTransaction(inventorApp.ActiveDocument, "Sammelangabe");
            try {
                DrawingDocument oDrawDoc = (DrawingDocument)inventorApp.ActiveDocument;
                Sheet oBlatt = oDrawDoc.ActiveSheet;
                AttributeSets oAttributeSets;

                List<SurfaceTextureSymbol> Sammelangaben_ListeEinzeln = new List<SurfaceTextureSymbol>();
                List<SurfaceTextureSymbol> Sammelangaben_ListeEinzelnZuLöschen = new List<SurfaceTextureSymbol>();

                // ALLE Symbole auflisten
                foreach (SurfaceTextureSymbol oTexturSymbol in oBlatt.SurfaceTextureSymbols) {
                    // Symbols picked for deletion are skipped so they do not return as copies in
                    // the note.
                    if (gelöschteSurfaceTextureSymbols != null && gelöschteSurfaceTextureSymbols.Contains(oTexturSymbol)) { // Es wurde ein Symbol gelöscht.
                        continue;
                    }

                    // Leere Symbole ignorieren
                    char[] Sampling = oTexturSymbol.SamplingLength.ToCharArray();
                    // A sampling length of a single letter marks a symbol as empty for this list.
                    if (Sampling.Length == 1 && char.IsLetter(Sampling[0])) {
                        continue;
                    }

                    // Bereits Sammelsymbole dürfen logischerweise ignoriert werden.
                    bool bSammelangabe = false;
                    oAttributeSets = oTexturSymbol.AttributeSets;

                    // Tagged symbols never enter the distinct list. Only copies from a former
                    // rebuild, which have the inner "Sammelangabe" value, go onto the delete list;
                    // the general symbol stays.
                    if (oAttributeSets.get_NameIsUsed("Sammelangabe") == true) {
                        AttributeSet SammelangabeAS = oAttributeSets.get_Item("Sammelangabe");
                        bSammelangabe = true;
                        // AALLE ANDEREN Sammelsymbole können nach wie vor im Listeneintrag verbleiben, diese werden logischerweise gelöscht
                        if (SammelangabeAS.get_NameIsUsed("Sammelangabe") == true) {
                            Sammelangaben_ListeEinzelnZuLöschen.Add(oTexturSymbol);
                        }
                    }
                    if (bSammelangabe == false) {
                        // Darf nicht zweimal im Listeneintrag sein: gleich der allgemeinen Angabe steht sie schon vor der Klammer.
                        bool Vorhanden = sindIdentisch(oTexturSymbol, oAllgemeineAngabe);
                        foreach (SurfaceTextureSymbol oSymbolCheck in Sammelangaben_ListeEinzeln) {
                            // Jeder Oberflächenangabe darf sichlogischerweise nur ein mal vorkommen.
                            if (sindIdentisch(oSymbolCheck, oTexturSymbol)) {
                                Vorhanden = true;
                                break;
                            }
                        }
                        if (Vorhanden == false) {
                            Sammelangaben_ListeEinzeln.Add(oTexturSymbol);
                        }
                    }
                }





                // Prüfung auf Handlungbedarf

                bool LöschenUndAufbau = false;
                // A rebuild is needed when the counts differ or a distinct finish has no equal old
                // copy. For example, 3 distinct finishes against 2 old copies always forces a
                // rebuild.
                if (Sammelangaben_ListeEinzeln.Count != Sammelangaben_ListeEinzelnZuLöschen.Count) {
                    LöschenUndAufbau = true;
                } else {
                    foreach (SurfaceTextureSymbol oEinzelnesSymbol in Sammelangaben_ListeEinzeln) {
                        bool gefunden = false;
                        foreach (SurfaceTextureSymbol oSammelSymbol in Sammelangaben_ListeEinzelnZuLöschen) {
                            if (sindIdentisch(oSammelSymbol, oEinzelnesSymbol)) { // Bereits aufgebaut, keine Änderung notwendig.
                                gefunden = true;
                                break;
                            }
                        }
                        if (gefunden == false) {
                            LöschenUndAufbau = true;
                        }
                    }
                }

                if (LöschenUndAufbau) {
                    // The first style in use, or null if none is in use. The TextStyle access
                    // below throws in that case and ends in the catch block.
                    SurfaceTextureStyle oStyle = GetActiveSurfaceTextureStyle(oDrawDoc);
                    // Ausgehend der allgemeinen Angabe aufbauen.

                    double BreiteAuseinander = 1;
                    double BreiteAP = 1;
                    BreiteVomSymbol(oAllgemeineAngabe, out BreiteAuseinander, out BreiteAP);


                    // Scales the brackets relative to a 0.35 font size: a 0.5 font gives a factor
                    // of about 1.43.
                    double TextGroesse = oStyle.TextStyle.FontSize / (0.35); // 0.35 = Schriftgröße im Originalsymbol
                    double Abstand = 0.2;
                    Point2d PositionKlammer = inventorApp.TransientGeometry.CreatePoint2d(0, oAllgemeineAngabe.Position.Y);
                    // The left bracket starts 0.2 to the right of the general symbol's right edge.
                    PositionKlammer.X = oAllgemeineAngabe.Position.X + BreiteAP + Abstand; // 0.2 = Abstand der Sammelklammern

                    // Öffnungsklammer
                    SketchedSymbolDefinition oKlammerAuf = KlammerAuf(oDrawDoc);
                    oBlatt.SketchedSymbols.Add(oKlammerAuf, (PositionKlammer), 0, TextGroesse);

                    // Moves past the 0.2 bracket width. The same Point2d object sits in
                    // oPunktColl, so every later X change also moves the point used to place the
                    // next copy.
                    PositionKlammer.X = PositionKlammer.X + 0.2; // 0.2 Platzhalter für Klammer

                    ObjectCollection oPunktColl = inventorApp.TransientObjects.CreateObjectCollection(null);
                    oPunktColl.Add(PositionKlammer);


                    // Jetzt alle einzelnen Oberflächensymbole mit neuer Anordung und Kennzeichnung erstellen.
                    Sammelangaben_ListeEinzeln.Sort(new SortOberflächenangaben());
                    foreach (SurfaceTextureSymbol oInhaltSammelangabe in Sammelangaben_ListeEinzeln) {
                        BreiteVomSymbol(oInhaltSammelangabe, out BreiteAuseinander, out BreiteAP);
                        // Each copy is placed at gap plus its own left overhang, then moved past
                        // its right overhang, so neighbours do not overlap.
                        PositionKlammer.X = PositionKlammer.X + Abstand + BreiteAuseinander;

                        SurfaceTextureSymbol oNeueOA = oBlatt.SurfaceTextureSymbols.Add(oPunktColl,
                                                  oInhaltSammelangabe.SurfaceTextureType,
                                                  oInhaltSammelangabe.ForceTail,
                                                  oInhaltSammelangabe.Majority,
                                                  oInhaltSammelangabe.AllAroundSymbol,
                                                  oInhaltSammelangabe.MaximumRoughness,
                                                  oInhaltSammelangabe.MinimumRoughness,
                                                  oInhaltSammelangabe.ProductionMethod,
                                                  oInhaltSammelangabe.AdditionalProductionMethod,
                                                  oInhaltSammelangabe.SamplingLength,
                                                  oInhaltSammelangabe.AdditionalSamplingLength,
                                                  oInhaltSammelangabe.LayDirection,
                                                  oInhaltSammelangabe.MachiningAllowance,
                                                  oInhaltSammelangabe.AdditionalRoughness,
                                                  oInhaltSammelangabe.SurfaceWaviness,
                                                  oInhaltSammelangabe.Style, oInhaltSammelangabe.Layer);
                        oAttributeSets = oNeueOA.AttributeSets;
                        // The inner "Sammelangabe" value marks this as a copy, so the next rebuild
                        // deletes and redraws it.
                        oAttributeSets.Add("Sammelangabe", false);
                        oAttributeSets.get_Item("Sammelangabe").Add("Sammelangabe", ValueTypeEnum.kStringType, "Joo");
                        PositionKlammer.X = PositionKlammer.X + BreiteAP;
                    }

                    // Schließungsklammer
                    SketchedSymbolDefinition oKlammerZu = KlammerZu(oDrawDoc);
                    // The closing bracket gets the same 0.2 gap as the opening one.
                    PositionKlammer.X = PositionKlammer.X + Abstand;
                    oBlatt.SketchedSymbols.Add(oKlammerZu, (PositionKlammer), 0, TextGroesse);



                    // Alten Listeneintrag löschen.
                    foreach (SurfaceTextureSymbol oListenEintrag in Sammelangaben_ListeEinzelnZuLöschen) {
                        try {
                            oListenEintrag.Delete();
                        } catch {
                        }

                    }
                }
            } catch { // Fehler
                // Any failure shows one generic message. The transaction still ends below, so the
                // changes made before the error stay.
                MessageBoxEx.Show("Unerwarteter Fehler.", "Oberflächen-Sammelangabe");
            }
            // The block is lifted and the transaction closed even after an error.
            inBearbeitung = false;
            oTransaction.End();
        }

        private SurfaceTextureStyle GetActiveSurfaceTextureStyle(DrawingDocument oDrawDoc) {
            SurfaceTextureStyle oSurfaceTextureStyle = null;
            foreach (SurfaceTextureStyle oStyle in oDrawDoc.StylesManager.SurfaceTextureStyles) {
                if (oStyle.InUse) {
                    oSurfaceTextureStyle = oStyle;
                    break;
                }
            }
            return oSurfaceTextureStyle;
        }

        /// <summary>
        /// Works out how far a symbol reaches left and right of its insertion point. Text widths
        /// are measured by placing a temporary note on the sheet and deleting it again, so this
        /// makes document changes.
        /// </summary>
        private void BreiteVomSymbol(SurfaceTextureSymbol oSurfaceTextureSymbol, out double ÜberstandLinksVomEinfügepunkt, out double ÜberstandRechtsVomEinfügepunkt) {
            // Parameter
            Sheet oBlatt = oSurfaceTextureSymbol.Parent;
            TextStyle oTextstyle = oSurfaceTextureSymbol.Style.TextStyle;
            Point2d oRechteckPos1 = inventorApp.TransientGeometry.CreatePoint2d(0, 0);
            Point2d oRechteckPos2 = inventorApp.TransientGeometry.CreatePoint2d(0.1, 0.1);
            GeneralNotes oAllgemeineNotizen = oBlatt.DrawingNotes.GeneralNotes;

            // Standardwerte im Falle einer komplett leeren Oberflächenangabe.
            ÜberstandLinksVomEinfügepunkt = 1;
            ÜberstandRechtsVomEinfügepunkt = 1;

            // Standard Spezifikation (Wegen Textausrichtung immer mit anzeigen).
            GeneralNote oMessNotiz;
            // Es wird "." zuerst als String gesetzt um die in Inventor gemessene Textlänge abzuziehen (gemessene Leerzeichen sind viel zu groß),
            // sollte allerdings der Betriebswert in Sampling.Len() grösser sein wird der Wert natürlich durch den Betriebswert überschrieben.
            string LängsterWert = ".";
            double TextLänge = 1;
            int Buchstaben = 0;
            if (oSurfaceTextureSymbol.ProductionMethod.Length > LängsterWert.Length) {
                LängsterWert = oSurfaceTextureSymbol.ProductionMethod;
            }
            if (oSurfaceTextureSymbol.AdditionalRoughness.Length > 0) {
                Buchstaben++;
                if (oSurfaceTextureSymbol.AdditionalRoughness.Length > LängsterWert.Length) {
                    LängsterWert = oSurfaceTextureSymbol.AdditionalRoughness;
                }
            }
            if (oSurfaceTextureSymbol.SamplingLength.Length > 0) {
                Buchstaben++;
                if (oSurfaceTextureSymbol.SamplingLength.Length > LängsterWert.Length) {
                    LängsterWert = oSurfaceTextureSymbol.SamplingLength;
                }
            }
            oMessNotiz = oAllgemeineNotizen.AddByRectangle(oRechteckPos1, oRechteckPos2, LängsterWert, oTextstyle);
            TextLänge = (oMessNotiz.RangeBox.MaxPoint.X - oMessNotiz.RangeBox.MinPoint.X);
            oMessNotiz.Delete();


            if (Buchstaben == 2) {
                // When both extra roughness and sampling length are set, adds a font-dependent
                // extra: 0.5 / 1.25 = 0.4 at font size 0.5.
                TextLänge += (oTextstyle.FontSize / 1.25);
            }




            double Linie1 = 0.875;
            // Base leg lengths are given for font 0.35 and scaled linearly: at font 0.7, 0.875
            // becomes 1.75.
            Linie1 = Linie1 / 0.35 * oTextstyle.FontSize;
            double Linie2 = 0.635;
            Linie2 = Linie2 / 0.35 * oTextstyle.FontSize;




            // Always true because LängsterWert starts as ".", so the right overhang always
            // includes the measured text. The 1 set above holds only if measuring throws.
            if (LängsterWert.Length > 0) {
                ÜberstandRechtsVomEinfügepunkt = Linie1 + TextLänge;
            } else {
                ÜberstandRechtsVomEinfügepunkt = Linie2;
            }
            // Left overhang 0.29 at font 0.35, scaled like the legs. A machining allowance adds
            // its text width plus 0.62 × font size.
            ÜberstandLinksVomEinfügepunkt = 0.29 / 0.35 * oTextstyle.FontSize;
            // Falls eine Bearbeitungszugabe vorhanden ist soll diese auch generalbeachtet werden.
            if (oSurfaceTextureSymbol.MachiningAllowance.Length > 0) {
                oMessNotiz = oAllgemeineNotizen.AddByRectangle(oRechteckPos1, oRechteckPos2, oSurfaceTextureSymbol.MachiningAllowance, oTextstyle);
                ÜberstandLinksVomEinfügepunkt += (oMessNotiz.RangeBox.MaxPoint.X - oMessNotiz.RangeBox.MinPoint.X);
                ÜberstandLinksVomEinfügepunkt += (0.62 * oTextstyle.FontSize);
                oMessNotiz.Delete();
            }
        }

        /// <summary>
        /// Returns the opening bracket definition and first deletes every placed instance of it on
        /// the active sheet, so rebuilding never leaves duplicate brackets. If the lookup by name
        /// throws, the definition is drawn as an arc 0.2 wide and about 1.05 high.
        /// </summary>
        private SketchedSymbolDefinition KlammerAuf(DrawingDocument oDrawDoc) {
            SketchedSymbolDefinition oKlammerAuf;
            try {
                oKlammerAuf = oDrawDoc.SketchedSymbolDefinitions["KlammerAuf"];
                // Alte Instanzen des Symbols löschen.
                foreach (SketchedSymbol oZeichensymbol in oDrawDoc.ActiveSheet.SketchedSymbols) {
                    if (oZeichensymbol.Name == "KlammerAuf") {
                        oZeichensymbol.Delete();
                    }
                }

                return oKlammerAuf;
            } catch {

                oKlammerAuf = oDrawDoc.SketchedSymbolDefinitions.Add("KlammerAuf");
                DrawingSketch Klammer;
                oKlammerAuf.Edit(out Klammer);

                Point2d First = inventorApp.TransientGeometry.CreatePoint2d(0.2, 0.05);
                Point2d Last = inventorApp.TransientGeometry.CreatePoint2d(0.2, 1.1);
                Point2d Second = inventorApp.TransientGeometry.CreatePoint2d(0, 0.55);
                Klammer.SketchArcs.AddByThreePoints(First, Second, Last);
                // Einfügepunkt setzen.
                SketchPoint EinfügePunkt = Klammer.SketchPoints.Add(inventorApp.TransientGeometry.CreatePoint2d(0, 0), true);
                EinfügePunkt.InsertionPoint = true;

                oKlammerAuf.ExitEdit(true, ""); // Vorlage fertiggestellt
            }
            return oKlammerAuf;
        }

        /// <summary>
        /// Mirror of KlammerAuf: same arc height with the bulge on the right, and old instances are
        /// removed the same way.
        /// </summary>
        private SketchedSymbolDefinition KlammerZu(DrawingDocument oDrawDoc) {
            SketchedSymbolDefinition oKlammerZu;
            try {
                oKlammerZu = oDrawDoc.SketchedSymbolDefinitions["KlammerZu"];
                // Alte Instanzen des Symbols löschen.
                foreach (SketchedSymbol oZeichensymbol in oDrawDoc.ActiveSheet.SketchedSymbols) {
                    if (oZeichensymbol.Name == "KlammerZu") {
                        oZeichensymbol.Delete();
                    }
                }
                return oKlammerZu;
            } catch {
                oKlammerZu = oDrawDoc.SketchedSymbolDefinitions.Add("KlammerZu");
                DrawingSketch Klammer2;
                oKlammerZu.Edit(out Klammer2);
                Point2d First = inventorApp.TransientGeometry.CreatePoint2d(0, 0.05);
                Point2d Last = inventorApp.TransientGeometry.CreatePoint2d(0, 1.1);
                Point2d Second = inventorApp.TransientGeometry.CreatePoint2d(0.2, 0.55);
                Klammer2.SketchArcs.AddByThreePoints(First, Second, Last);
                // Einfügepunkt setzen.
                SketchPoint EinfügePunkt = Klammer2.SketchPoints.Add(inventorApp.TransientGeometry.CreatePoint2d(0, 0), true);
                EinfügePunkt.InsertionPoint = true;
                oKlammerZu.ExitEdit(true, ""); // Vorlage fertiggestellt
            }
            return oKlammerZu;
        }

        /// <summary>
        /// Equality by value of every field shown on the symbol; Style and Layer are not compared.
        /// </summary>
        private bool sindIdentisch(SurfaceTextureSymbol o1, SurfaceTextureSymbol o2) {
            // Vergleich der einzelnen Angaben der beiden Oberflächensymbole.
            if (o1.SamplingLength != o2.SamplingLength) {
                return false;
            }
            if (o1.AdditionalProductionMethod != o2.AdditionalProductionMethod) {
                return false;
            }
            if (o1.AdditionalRoughness != o2.AdditionalRoughness) {
                return false;
            }
            if (o1.AdditionalSamplingLength != o2.AdditionalSamplingLength) {
                return false;
            }
            if (o1.AllAroundSymbol != o2.AllAroundSymbol) {
                return false;
            }
            if (o1.LayDirection != o2.LayDirection) {
                return false;
            }
            if (o1.MachiningAllowance != o2.MachiningAllowance) {
                return false;
            }
            if (o1.Majority != o2.Majority) {
                return false;
            }
            if (o1.MaximumRoughness != o2.MaximumRoughness) {
                return false;
            }
            if (o1.MinimumRoughness != o2.MinimumRoughness) {
                return false;
            }
            if (o1.ProductionMethod != o2.ProductionMethod) {
                return false;
            }
            if (o1.SurfaceTextureType != o2.SurfaceTextureType) {
                return false;
            }
            if (o1.SurfaceWaviness != o2.SurfaceWaviness) {
                return false;
            };
            return true;
        }

        /// <summary>
        /// Empty means no machining allowance, production method, sampling length or extra
        /// roughness, and no lay direction. Roughness values are not checked.
        /// </summary>
        private bool istLeer(SurfaceTextureSymbol oSurfaceTextureSymbol) {
            if (oSurfaceTextureSymbol.MachiningAllowance.Length > 0) {
                return false;
            }
            if (oSurfaceTextureSymbol.ProductionMethod.Length > 0) {
                return false;
            }
            if (oSurfaceTextureSymbol.SamplingLength.Length > 0) {
                return false;
            }
            if (oSurfaceTextureSymbol.AdditionalRoughness.Length > 0) {
                return false;
            }
            if (oSurfaceTextureSymbol.LayDirection != LayDirectionTypeEnum.kNoLayDirection) {
                return false;
            }
            return true;
        }







        public void ExecuteCommand(int commandID) {
        }

        public object Automation {
            // This property is provided to allow the AddIn to expose an API of its own to other 
            // programs. Typically, this  would be done by implementing the AddIn's API
            // interface in a class and returning that class object through this property.

            get {
                return null;
            }
        }
        #endregion


        [ComRegisterFunctionAttribute]
        public static void Register(System.Type t) {
            RegistryKey regKey = Registry.ClassesRoot;
            RegistryKey guidKey = null;
            RegistryKey subKey = null;

            try {
                // Create Inventor AddIn registry entries.
                guidKey = regKey.CreateSubKey("CLSID\\" + AddInGuid(t));
                guidKey.SetValue(null, "Oberflaechensammelangabe");

                // ApplicationAddInServer objects are loaded on Inventor startup.
                // Give the same treatment to the Standard.
                //
                subKey = guidKey.CreateSubKey("Implemented Categories\\{39AD2B5C-7A29-11D6-8E0A-0010B541CAA8}");
                subKey.Close();

                subKey = guidKey.CreateSubKey("Settings");
                subKey.SetValue("AddInType", "Standard");
                subKey.SetValue("LoadOnStartUp", "1");
                subKey.SetValue("SupportedSoftwareVersionGreaterThan", "13..");
                subKey.SetValue("Version", 0);
                subKey.Close();

                subKey = guidKey.CreateSubKey("Description");
                subKey.SetValue(null, "(c)www.addin-vendor.example - Sammelangabe für Oberflächenzeichen\r\n");

            } catch {
                Trace.Assert(false);
            } finally {
                if (subKey != null) {
                    subKey.Close();
                }
                if (guidKey != null) {
                    guidKey.Close();
                }
                if (regKey != null) {
                    regKey.Close();
                }
            }
        }

        [ComUnregisterFunctionAttribute]
        public static void Unregister(System.Type t) {
            RegistryKey regKey = Registry.ClassesRoot;
            RegistryKey guidKey = null;

            try {
                // Delete RegKey for AddIn.
                regKey = Registry.ClassesRoot;
                guidKey = regKey.OpenSubKey("CLSID\\" + AddInGuid(t), true);

                // Clears only the default value; the CLSID key itself stays.
                guidKey.SetValue(null, "");

                // Delete the key for loading when Inventor starts.
                guidKey.DeleteSubKeyTree("Implemented Categories\\{39AD2B5C-7A29-11D6-8E0A-0010B541CAA8}");

                // Delete the setting sub key.
                guidKey.DeleteSubKeyTree("Settings");

                // Delete the description sub key.
                guidKey.DeleteSubKeyTree("Description");
            } catch {
            }
            finally {
                if (guidKey != null) {
                    guidKey.Close();
                }
                if (regKey != null) {
                    regKey.Close();
                }
            }
        }

        // Get the class GUID as a string surrounded by {} chars as registry standard.
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "External comfort")]
        static private string AddInGuid(System.Type t) {
            string id = "";
            try {
                // Get the class GUID.
                System.Runtime.InteropServices.GuidAttribute[] customAttributes =
                          (System.Runtime.InteropServices.GuidAttribute[])t.GetCustomAttributes(
                                             typeof(System.Runtime.InteropServices.GuidAttribute), false);
                // Throws if the type has no GuidAttribute; the exception is swallowed and an empty
                // string is returned.
                System.Runtime.InteropServices.GuidAttribute attr = customAttributes[0];
                id = "{" + attr.Value.ToString() + "}";
            }
            catch {
            }

            return id;
        }

        // Needed for converting an image into an IPictureDisp (used for setting icons on ButtonDefinitions).
        [SuppressMessage("Usage", "CA1801:ReviewUnusedParameters", MessageId = "args")]
        public sealed class ImageToPictureConverter : AxHost {
            private ImageToPictureConverter() : base((string)null) {
                // cannot be instantiated, only provides static method
            }

            public static stdole.IPictureDisp Convert(System.Drawing.Image image) {
                // Uses the protected AxHost helper; the private constructor exists only to reach
                // it, because AxHost cannot be used directly.
                return (stdole.IPictureDisp)GetIPictureDispFromPicture(image);
            }
        }
    }
}
