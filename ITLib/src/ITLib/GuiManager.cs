using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Reflection;
using ITLib;
using System.Drawing;
using System.Collections.Generic;

/// <summary>
/// Klasse, die die GUI von Programmen per Textdatei 
/// beschriftet und mit Hinweistexten versieht.
/// 
/// in der Form.cs oder im Form_Load so definieren:
/// 
/// ITLib.GuiManager.Init(this, toolTip1)
/// </summary>
namespace ITLib
{
    public static class GuiManager
    {
        #region ----------------------fields----------------------

        private static List<NichtGefundenLabel> nichtGefundene = new List<NichtGefundenLabel>();
        private static string guiTxt; //Pfad und Name
        private const string HEADER ="" +
"** Kommantarzeilen beginnen mit 2 Sternen.\r\n" +
"**\r\n" +
"** Breite= -> max. Breite des Hinweisfensters\r\n" +
"** Anzeigedauer= -> Dauer in Sek. während der das Hinweisfenster gezeigt wird, wenn sich die Maus nicht bewegt.\r\n" +
"**\r\n" +
"** Jeder Block beginnt mit dem Namen des Elements in []\r\n" +
"** Beschriftung= -> Text, den das Element selber anzeigt\r\n" +
"** Hinweistext= -> Text, der beim überfahren mit der Maus angezeigt wird\r\n" +
"**\r\n" +
"** Zu jedem Elementr muss es einen [Eintrag] geben, dieser darf jedoch leer sein\r\n" +
"** (ohne Angabe von Beschriftung / Hinweistext).\r\n" +
"**\r\n" +
"**\r\n" +
"Breite=60\r\n" +
"Anzeigedauer=5\r\n" +
"**";

        private static Form thisForm;
        private static ToolTip toolTip;
        
        /// <summary>
        /// Länge des ToolTip-Textes in einer Zeile in Zeichen
        /// </summary>
        public static int maximumSingleLineTooltipLength = 60; //Zeichen
        #endregion ----------------------fields----------------------

        #region ----------------------init----------------------
        /// <summary>
        /// initialisieren und GUI-Datei einlesen
        /// 
        /// </summary>
        public static void Init(Form _frm, ToolTip _toolTip)
        {
            thisForm = _frm;
            toolTip = _toolTip;
            nichtGefundene.Clear();

            //GUI.txt liegt neben ITLib_Dll.dll
            guiTxt = Path.GetDirectoryName(new Uri(Assembly.GetAssembly(typeof(ITLib.GuiManager)).CodeBase).LocalPath) + @"\GUI_" + thisForm.Name + ".txt";
            string[] inhaltGuiTxt;

            ImportGuiInit(out inhaltGuiTxt);
            // An empty line array is passed on when the file is missing or unreadable, so every
            // handled control is then marked as missing.
            TraverseControls(_frm.Controls, inhaltGuiTxt);

            FehlendeGuiEinträgeExportieren(_frm);
        }

        #region ----------------------GUI positionieren----------------------


        private static void TraverseControls(Control.ControlCollection controls, string[] inhaltGuiTxt)
        {
            foreach (Control ctrl in controls)
            {
                // Marker labels added by an earlier Init are skipped so they are not themselves
                // marked as missing.
                if ((ctrl is Label) && ctrl.Name.StartsWith("NichtVorhandenMarkieren"))
                    continue;

                // Plain panels only hold other controls and get no entry of their own; group
                // boxes, tab pages and split panels do.
                if (ctrl is Panel)
                {
                    TraverseControls(ctrl.Controls, inhaltGuiTxt);
                }
                else if (ctrl is GroupBox)
                {
                    TraverseControls(ctrl.Controls, inhaltGuiTxt);
                    ImportGui(ctrl, inhaltGuiTxt);
                }
                else if (ctrl is TabControl)
                {
                    foreach (TabPage tabpage in ((TabControl)ctrl).TabPages)
                    {
                        TraverseControls(tabpage.Controls, inhaltGuiTxt);
                        ImportGui(tabpage, inhaltGuiTxt);
                    }
                    continue;
                }
                else if (ctrl is SplitContainer)
                {
                    SplitContainer splitContainer = (SplitContainer)ctrl;
                    TraverseControls(splitContainer.Panel1.Controls, inhaltGuiTxt);
                    TraverseControls(splitContainer.Panel2.Controls, inhaltGuiTxt);
                    ImportGui(splitContainer.Panel1, inhaltGuiTxt);
                    ImportGui(splitContainer.Panel2, inhaltGuiTxt);
                }else if((ctrl is Label) ||
                            (ctrl is Button) ||
                            (ctrl is CheckBox) ||
                            (ctrl is RadioButton) ||
                            (ctrl is TextBox) ||
                            (ctrl is NumericUpDown)
                    )
                {
                    ImportGui(ctrl, inhaltGuiTxt);
                }
                
            }
        }

        private static bool ImportGuiInit(out string[] inhaltGuiTxt)
        {
            inhaltGuiTxt = new string[0];

            if (!File.Exists(guiTxt))
            {
                MessageBoxEx.Show(new WindowWrapper(thisForm.Handle), "GUI-Datei fehlt:\r\n" + guiTxt + "\r\n\r\nWenn die GUI-Datei fehlt, werden rote \"Nicht Vorhanden\"-Labels angezeigt!", thisForm.Text);
                return false;
            }
            try
            {
                inhaltGuiTxt = File.ReadAllLines(guiTxt, Encoding.UTF8);

                for (int i = 0; i < inhaltGuiTxt.Length; i++)
                {
                    string zeile = inhaltGuiTxt[i];
                    // Breite and Anzeigedauer are read from any non-comment line in the file, even
                    // inside a control block; only positive numbers are taken.
                    if (!zeile.StartsWith("**")) //Kommentarzeile
                    {
                        if (zeile.StartsWith("Breite="))
                        {
                            int breite = 0;

                            if (int.TryParse(zeile.Replace("Breite=", ""), out breite))
                            {
                                if (breite > 0)
                                {
                                    maximumSingleLineTooltipLength = breite;
                                }
                            }
                        }

                        if (zeile.StartsWith("Anzeigedauer="))
                        {
                            int anzeigedauer = 0;

                            if (int.TryParse(zeile.Replace("Anzeigedauer=", ""), out anzeigedauer))
                            {
                                if (anzeigedauer > 0)
                                {
                                    // The file gives seconds, while AutoPopDelay is in
                                    // milliseconds: 5 gives 5000.
                                    toolTip.AutoPopDelay = anzeigedauer * 1000;
                                }
                            }
                        }
                    }
                }

                return true;
            }
            catch (Exception ex1)
            {
                MessageBoxEx.Show(new WindowWrapper(thisForm.Handle), ex1.GetType().ToString() + "\r\n" + ex1.Message, thisForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        private static void ImportGui(Control ctrl, string[] inhaltGuiTxt)
        {
            // Controls without a name cannot be matched to a [Name] line, so they are neither
            // labelled nor marked.
            if (ctrl.Name.Length == 0)
                return;

            //wird der aktuelle NAME in der Datei gefunden?
            bool bVorhanden = false;
            for (int i = 0; i < inhaltGuiTxt.Length; i++)
            {
                string zeile = inhaltGuiTxt[i];
                if (!zeile.StartsWith("**")) //Kommentarzeile
                {
                    // The match is exact and case-sensitive; the first block with that name wins.
                    if (zeile == "[" + ctrl.Name + "]")
                    {
                        bVorhanden = true;
                        GuiBlockEinlesen(inhaltGuiTxt, ctrl, i);
                        break;
                    }
                }
            }
            if (!bVorhanden)
            {
                NichtVorhandenMarkieren(ctrl);
            }
        }

        /// <summary>
        /// das [Name]-Element mit Beschriftung und Hinweistext versehen.
        /// 
        /// Aufbau ab [Name]
        ///     Beschriftung=Ein Text (darf leer sein)
        ///     Hinweistext=Ein Text (darf leer sein)
        ///         einzeilig
        /// oder
        ///     Hinweistext=fängt auf einer Zeile an.
        ///         und geht über mehrere Zeilen
        ///         bis eine neue Zeile mit [... beginnt
        /// </summary>
        private static void GuiBlockEinlesen(string[] inhaltGuiTxt, Control ctrl, int zeilenindex)
        {
            //erste Zeile des GUI-Blockes [Name] überspringen
            zeilenindex++;
            //Standard-Einträge
            string beschriftung = "";
            string hinweistext = "";
            //Blockzeilen durchsuchen, bis ein neuer Block mit [ beginnt oder die Datei endet
            while ((zeilenindex < inhaltGuiTxt.Length) && (!inhaltGuiTxt[zeilenindex].StartsWith("[")))
            {
                string zeile = inhaltGuiTxt[zeilenindex];// wieder einlesen, da i verändert wurde
                if (!zeile.StartsWith("**")) //Kommentarzeile
                {
                    if (zeile.StartsWith("Beschriftung="))
                    {
                        beschriftung = zeile.Replace("Beschriftung=", "");
                    }
                    else if (zeile.StartsWith("Hinweistext="))
                    {
                        if (zeile.Length > "Hinweistext=".Length)
                        {
                            // A tooltip text runs from Hinweistext= to the next line starting with
                            // [, so every following line, blank lines included, is added with its
                            // own line break.
                            hinweistext = AddNewLinesForTooltip(zeile.Replace("Hinweistext=", "")) + Environment.NewLine;
                        }
                        //zeile eins weiter
                        zeilenindex++;
                        //ALLE restlichen zeilen = hinweistext, bis ["beginnt dann neuer Block] oder die Datei endet
                        while ((zeilenindex < inhaltGuiTxt.Length) && (!inhaltGuiTxt[zeilenindex].StartsWith("[")))
                        {
                            zeile = inhaltGuiTxt[zeilenindex];// wieder einlesen, da i verändert wurde
                            if (!zeile.StartsWith("**")) //Kommentarzeile
                            {
                                hinweistext += AddNewLinesForTooltip(zeile) + Environment.NewLine;
                            }

                            zeilenindex++;
                        }
                        break; //damit Endbedingung nicht greift
                    }
                }
                zeilenindex++;
            }

            // NumericUpDown keeps its value in Text, so a caption would overwrite the number.
            if ((beschriftung.Length > 0) && (!(ctrl is NumericUpDown)))
            {
                ctrl.Text = beschriftung;
            }
            //	ToolTip übernehmen
            if (hinweistext.Length > 0)
            {
                toolTip.SetToolTip(ctrl, hinweistext);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="ctrl">Control, das nicht gefunden wurde.</param>
        private static void NichtVorhandenMarkieren(Control ctrl)
        {
            Point pt = ctrl.Location;
            TabPage prt = ParentIsTabPage(ctrl);
            // Controls outside a tab page are given form-relative coordinates, because the marker
            // is added to the form itself.
            if (prt == null) //damit TabPage nicht positioniert wird => ist jetzt im Tab-Block
            {
                //Steuerelement liegt im Form.Panlel oder GroupBox?, 
                //dann neu positionieren
                pt = ctrl.FindForm().PointToClient(ctrl.Parent.PointToScreen(ctrl.Location));
            }

            if (ctrl is TabPage)
            {
                TabPage tp = (TabPage)ctrl;
                TabControl tc = (TabControl)tp.Parent;

                int index = tc.TabPages.IndexOf(tp);

                // A tab page header is approached by shifting right by the tab's index times the
                // header width and up by the header height; this assumes equal-width tabs.
                pt.X = pt.X + index * tc.ItemSize.Width;
                pt.Y = pt.Y - tc.ItemSize.Height;
            }

            //ein Label neu in das Steuerelement einfügen.
            Label lbl1 = new Label();
            lbl1.AutoSize = true;
            lbl1.BorderStyle = BorderStyle.FixedSingle;
            lbl1.Font = new Font("Arial", 9, FontStyle.Bold, GraphicsUnit.Point, 0);
            lbl1.ForeColor = Color.Red;
            lbl1.Location = new Point(pt.X + 5, pt.Y + 5);
            lbl1.Text = ctrl.Name;
            // Ticks make the name unique and the prefix lets TraverseControls skip these labels.
            lbl1.Name = "NichtVorhandenMarkieren" + DateTime.Now.Ticks.ToString();
            lbl1.Click += new EventHandler(Label1_Click);

            NichtGefundenLabel nichtGefunden;

            if (prt != null) //Controls auf einem TabPage
            {
                nichtGefunden.lblNeu = lbl1;
                nichtGefunden.parentCtrl = ctrl.Parent;
            }
            else
            {
                nichtGefunden.lblNeu = lbl1;
                nichtGefunden.parentCtrl = thisForm;
            }

            // Markers are only collected here and added to their parents in
            // FehlendeGuiEinträgeExportieren, after the whole tree has been walked, so the
            // collections being enumerated are not changed.
            nichtGefundene.Add(nichtGefunden);
        }

        /// <summary>
        /// liefert den Parent vom Typ TabPage, null wenn nicht vorhanden
        /// </summary>
        private static TabPage ParentIsTabPage(Control ctrl)
        {
            if (ctrl.Parent is Form)
                return null;
            else if (ctrl.Parent is TabPage)
                return (TabPage)ctrl.Parent;
            else
                return ParentIsTabPage(ctrl.Parent);
        }

        /// <summary>
        /// bringt das angeklickte Label nach vorne
        /// </summary>
        private static void Label1_Click(object sender, EventArgs e)
        {
            ((Label)sender).BringToFront();
        }
        #endregion ----------------------GUI positionieren----------------------


        /// <summary>
        /// Macht Zeilen mit Zeilenumbruch an den entsprechenden Stellen im Hinweistext,
        /// da das Multiline vom TooltoltBox/Control nicht funktioniert
        /// </summary>
        public static string AddNewLinesForTooltip(string text)
        {
            //Zeilenlänge muss länger sein als die minimale einer Zeile ohne Zeilenumbruch
            if (text.Length < maximumSingleLineTooltipLength)
                return text;

            // Lines break at the first whitespace after at least this many characters, so words
            // are never split and lines can run longer than the limit.
            int breite = maximumSingleLineTooltipLength;

            // create a new StringBuilder using that for capacity and new lines roughly every length chars
            StringBuilder newText = new StringBuilder();
            for (int index = 0, lastLineBreak = 0; index < text.Length; index++)
            {
                // move to next length boundary or word
                if (lastLineBreak >= breite && char.IsWhiteSpace(text[index]))
                {
                    newText.Append(Environment.NewLine);
                    lastLineBreak = 0;
                }

                // move past leading space
                if (lastLineBreak == 0 && index < text.Length)
                {
                    // Whitespace at the start of each new line is skipped, so lines do not begin
                    // with a space.
                    while (index < text.Length && char.IsWhiteSpace(text[index]))
                        index++;
                }

                if (index < text.Length)
                {
                    newText.Append(text[index]);
                }
                lastLineBreak++;
            }
            return newText.ToString();
        }


        /// <summary>
        /// Fehlende GUi-Einträge in Datei schreiben
        /// </summary>
        private static void FehlendeGuiEinträgeExportieren(Form _frm)
        {
            List<string> ausgabe = new List<string>();

            foreach (NichtGefundenLabel lbl in nichtGefundene)
            {
                //Zielcontrol, in das das rote Label eingefügt werden soll.
                try
                {
                    lbl.parentCtrl.Controls.Add(lbl.lblNeu);
                    // Each entry becomes an empty template block with Beschriftung and Hinweistext
                    // ready to be filled in.
                    ausgabe.Add("[" + lbl.lblNeu.Text + "]\r\n**\r\nBeschriftung=\r\nHinweistext=\r\n**\r\n**");

                    lbl.lblNeu.BringToFront();
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.GetType().ToString() + "\r\n" + ex.Message, "FehlendeGuiEinträgeExportieren");
                }
            }
            if (ausgabe.Count > 0)
            {
                // Answering yes appends the missing entries to the existing file, or writes them
                // after the header into a new one.
                if (MessageBoxEx.Show(new WindowWrapper(thisForm.Handle), "Fehlende GUI-Einträge exportieren?", thisForm.Text, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    //alphabetisch sortieren
                    ausgabe.Sort();

                    // Header bzw. bestehende Einträge voranstellen
                    ausgabe.Insert(0, File.Exists(guiTxt) ? string.Join("\r\n", File.ReadAllLines(guiTxt, Encoding.UTF8)) : HEADER);

                    //Abspeichern
                    File.WriteAllLines(guiTxt, ausgabe.ToArray(), Encoding.UTF8);

                    MessageBoxEx.Show(new WindowWrapper(thisForm.Handle), "Fehlende GUI-Einträge exportiert:\r\n" + guiTxt, thisForm.Text);

                }
            }
        }
        

        #endregion ----------------------init----------------------


        /// <summary>
        /// Handle ist protected, daher diese Klasse
        /// </summary>
        public class WindowWrapper : System.Windows.Forms.IWin32Window
        {
            /// <summary>
            /// The handle lets a message box be owned by the form without passing the form itself.
            /// </summary>
            private IntPtr _hwnd;

            public WindowWrapper(IntPtr handle)
            {
                _hwnd = handle;
            }

            public IntPtr Handle
            {
                get { return _hwnd; }
            }
        }

        /// <summary>
        /// rotes Label und das Control, in das es eingefügt wird
        /// </summary>
        private struct NichtGefundenLabel
        {
            /// <summary>
            /// The label and its target parent are kept together so the label can be added once
            /// traversal is finished.
            /// </summary>
            public Label lblNeu;
            public Control parentCtrl;
        }
    }
    
}
