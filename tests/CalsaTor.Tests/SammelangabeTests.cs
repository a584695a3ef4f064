/*
 * Runs the add-in end to end against one drawing per test, driving it through its button
 * definitions and host commands the way a user would. The constructor places four surface texture
 * symbols, activates the add-in and then activates the document. Sammelangabe selects the general
 * symbol and runs the collective-note button. Kopien finds the copies the add-in made, sorted left
 * to right. The tests check which sampling lengths are copied, where copies and bracket symbols
 * sit, and how later creating or deleting symbols changes the note.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Inventor;
using ITSurfaceTexture;
using Microsoft.Win32;
using Xunit;

namespace CalsaTor.Tests
{
    /// <summary>
    /// Das Add-In, wie es der Host lädt (Activate), bedient über seine Schaltflächen und die
    /// Ereignisse des Hosts.
    /// </summary>
    public class SammelangabeTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so each test starts with its own drawing,
        /// selection and add-in.
        /// </summary>
        private readonly Zeichnung z = new Zeichnung();
        private readonly SurfaceTextureSymbol allgemein;
        private readonly SurfaceTextureSymbol fein;

        public SammelangabeTests()
        {
            // The general symbol has an empty sampling length, and the other three carry 2,5, 0,8
            // and 2,5, so the repeated 2,5 shows whether each length is copied only once.
            allgemein = z.Oberfläche(30, 8, "Rz 25", "");
            z.Oberfläche(5, 20, "Ra 3,2", "2,5");
            fein = z.Oberfläche(10, 15, "Ra 0,8", "0,8");
            z.Oberfläche(15, 10, "Ra 3,2", "2,5");
            try
            {
                // The second argument is the host's first-time flag, so the add-in loads as on its
                // first start.
                new StandardAddInServer().Activate(new ApplicationAddInSite(z.App), true);
            }
            catch (NotImplementedException)
            {
                // Die Icons brauchen COM, das Mono nicht hat; alles andere ist vorher verbunden.
            }
            // The document is activated only after the add-in is loaded, so the add-in sees this
            // activation like any other.
            z.App.DokumentAktivieren(z.Dokument);
        }

        private ButtonDefinition Knopf(string name)
        {
            // Buttons are looked up by the internal names the add-in registered while it was
            // activated in the constructor.
            return z.App.CommandManager.ControlDefinitions[name];
        }

        private List<string> Meldungen_Sammelangabe()
        {
            // Runs the button with OK as the answer to its message boxes and returns their texts,
            // so an empty list means the command ran without complaint.
            return Meldungen.Beantworten(DialogResult.OK, () => Knopf("ITSurfaceTexture_Sammelangabe").Execute());
        }

        private List<SurfaceTextureSymbol> Kopien()
        {
            // A copy is recognised by an attribute set named Sammelangabe that holds an attribute
            // of the same name; the set is checked with NameIsUsed before get_Item fetches it.
            return z.Blatt.SurfaceTextureSymbols.Cast<SurfaceTextureSymbol>()
                .Where(s => s.AttributeSets.get_NameIsUsed("Sammelangabe") && s.AttributeSets.get_Item("Sammelangabe").get_NameIsUsed("Sammelangabe"))
                .OrderBy(s => s.Position.X).ToList();
        }

        private SketchedSymbol Klammer(string name)
        {
            // Single fails the test unless exactly one sketched symbol has this name, so a
            // duplicated bracket is caught too.
            return z.Blatt.SketchedSymbols.Cast<SketchedSymbol>().Single(s => s.Name == name);
        }

        private void Sammelangabe()
        {
            // The general symbol must be the selection when the button runs; clearing afterwards
            // keeps later selections in the tests from mixing with it.
            z.Dokument.SelectSet.Select(allgemein);
            Assert.Empty(Meldungen_Sammelangabe());
            z.Dokument.SelectSet.Clear();
        }

        [Fact]
        public void SammelangabeNebenDerAllgemeinenAngabe()
        {
            Sammelangabe();

            List<SurfaceTextureSymbol> kopien = Kopien();
            // Only the distinct non-empty lengths of the other symbols appear, 0,8 at x 10 before
            // 2,5 at x 5 and 15, because Kopien sorts the copies themselves by position.
            Assert.Equal(new[] { "0,8", "2,5" }, kopien.Select(s => s.SamplingLength));
            Assert.All(kopien, s => Assert.Equal(allgemein.Position.Y, s.Position.Y));
            // The expected order from left to right is general symbol, opening bracket, copies,
            // then closing bracket, with every copy at the general symbol's height.
            Assert.True(allgemein.Position.X < Klammer("KlammerAuf").Position.X);
            Assert.True(Klammer("KlammerAuf").Position.X < kopien[0].Position.X);
            Assert.True(kopien[1].Position.X < Klammer("KlammerZu").Position.X);

            // Noch einmal: die bisherigen Kopien bleiben, es kommen keine dazu.
            Sammelangabe();
            // Equal compares the lists element by element, so the same copies must remain, and the
            // count stays at the four originals plus two copies.
            Assert.Equal(kopien, Kopien());
            Assert.Equal(4 + 2, z.Blatt.SurfaceTextureSymbols.Count);
        }

        [Fact]
        public void GleicheWieAllgemeineAngabeUndBezugsstreckeMitPunkt()
        {
            // A second Rz 25 symbol with an empty length adds nothing, and 4,0. is copied exactly
            // as written, trailing point included.
            z.Oberfläche(25, 25, "Rz 25", "");
            z.Oberfläche(26, 26, "Ra 1,6", "4,0.");
            Sammelangabe();
            Assert.Equal(new[] { "0,8", "2,5", "4,0." }, Kopien().Select(s => s.SamplingLength));
        }

        [Fact]
        public void NeueOberflächeErgänztDieSammelangabe()
        {
            Sammelangabe();
            // Creating the symbol inside the CreateSurfTXTSymbol command lets the add-in react as
            // it would to a user, and the new length 8 is appended last.
            z.App.BefehlAusführen("CreateSurfTXTSymbol", () => z.Oberfläche(20, 5, "Ra 1,6", "8"));
            List<SurfaceTextureSymbol> kopien = Kopien();
            Assert.Equal(new[] { "0,8", "2,5", "8" }, kopien.Select(s => s.SamplingLength));

            // Eine schon aufgeführte und eine leere Angabe lassen die Sammelangabe, wie sie ist.
            z.App.BefehlAusführen("CreateSurfTXTSymbol", () => z.Oberfläche(21, 5, "Ra 0,8", "0,8"));
            z.App.BefehlAusführen("CreateSurfTXTSymbol", () => z.Oberfläche(22, 5, "Ra 6,3", ""));
            Assert.Equal(kopien, Kopien());
        }

        [Fact]
        public void LöschenBautOhneDieOberflächeNeuAuf()
        {
            Sammelangabe();
            z.Dokument.SelectSet.Select(fein);
            // Deleting fein through AppDeleteCmd rebuilds the note without 0,8, which leaves one
            // copy for the two 2,5 symbols.
            z.App.BefehlAusführen("AppDeleteCmd", () => fein.Delete());
            z.Dokument.SelectSet.Clear();
            SurfaceTextureSymbol kopie = Assert.Single(Kopien());
            Assert.Equal("2,5", kopie.SamplingLength);

            // Eine gelöschte Kopie der Sammelangabe löst keinen Neuaufbau aus.
            z.Dokument.SelectSet.Select(kopie);
            z.App.BefehlAusführen("AppDeleteCmd", () => kopie.Delete());
            Assert.Empty(Kopien());

            // Löschen baut auch dann neu auf, wenn die neueste Angabe auf dem Blatt leer ist.
            z.Oberfläche(22, 5, "Ra 6,3", "");
            SurfaceTextureSymbol grob = z.Blatt.SurfaceTextureSymbols[2];
            z.Dokument.SelectSet.Clear();
            z.Dokument.SelectSet.Select(grob);
            z.App.BefehlAusführen("AppDeleteCmd", () => grob.Delete());
            // After this delete the rebuilt note holds an empty length and 2,5, in that order by
            // position.
            Assert.Equal(new[] { "", "2,5" }, Kopien().Select(s => s.SamplingLength));
        }

        [Fact]
        public void LetzteOberflächeLöschen()
        {
            List<SurfaceTextureSymbol> alle = z.Blatt.SurfaceTextureSymbols.Cast<SurfaceTextureSymbol>().ToList();
            // Every symbol is selected and removed inside one delete command, so the add-in must
            // end with an empty sheet and must not put copies back.
            alle.ForEach(z.Dokument.SelectSet.Select);
            z.App.BefehlAusführen("AppDeleteCmd", () => alle.ForEach(s => s.Delete()));
            Assert.Equal(0, z.Blatt.SurfaceTextureSymbols.Count);
        }

        [Fact]
        public void OhnePassendeAuswahlNurMeldung()
        {
            // Without a selection the command only shows this message.
            Assert.Equal(new[] { "Eine Oberflächenangabe muss ausgewählt sein (die allgemeine Oberflächenangabe)." }, Meldungen_Sammelangabe());
            // A selection that is not a surface texture symbol gets one message as well, and no
            // copies or brackets appear.
            z.Dokument.SelectSet.Select(z.Blatt.DrawingNotes);
            Assert.Single(Meldungen_Sammelangabe());
            Assert.Empty(Kopien());
            Assert.Equal(0, z.Blatt.SketchedSymbols.Count);
        }

        [Fact]
        public void PassungslisteSperrtDieSchaltflächeBisZumSchließen()
        {
            ButtonDefinition knopf = Knopf("ITSurfaceTexture_Passungsliste");
            // The test goes on while the fit-list dialog is visible, and the button stays disabled
            // until the dialog closes.
            knopf.Execute();
            Form dialog = Assert.Single(System.Windows.Forms.Application.OpenForms.OfType<frmPassungsliste>().Where(f => f.Visible));
            Assert.False(knopf.Enabled);
            dialog.Close();
            Assert.True(knopf.Enabled);
        }

        [Fact]
        public void RegistrierenUndAbmelden()
        {
            string schlüssel = @"CLSID\{84cd7a57-9cdf-40cf-9ca2-fa8a8f04f582}";
            // Register writes the class key under HKEY_CLASSES_ROOT with the display name as its
            // default value and a Settings subkey whose AddInType is Standard.
            StandardAddInServer.Register(typeof(StandardAddInServer));
            using (RegistryKey guid = Registry.ClassesRoot.OpenSubKey(schlüssel))
            {
                Assert.Equal("Oberflaechensammelangabe", guid.GetValue(null));
                Assert.Equal("Standard", guid.OpenSubKey("Settings").GetValue("AddInType"));
            }

            // After Unregister the key is still there, but its default value is empty and the
            // Settings and Description subkeys are gone.
            StandardAddInServer.Unregister(typeof(StandardAddInServer));
            using (RegistryKey guid = Registry.ClassesRoot.OpenSubKey(schlüssel))
            {
                Assert.Equal("", guid.GetValue(null));
                Assert.Null(guid.OpenSubKey("Settings"));
                Assert.Null(guid.OpenSubKey("Description"));
            }
        }
    }
}
