using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace CalsaTor.Tests
{
    /// <summary>
    /// Beantwortet die modalen Meldungen, die während einer Aktion erscheinen, und merkt sich ihre
    /// Texte: ein Timer, vor dem Aufruf gestartet, sucht das offene Meldungsfenster und schließt es.
    /// </summary>
    internal static class Meldungen
    {
        public static List<string> Beantworten(DialogResult antwort, Action aktion)
        {
            List<string> texte = new List<string>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.GetType().Name != "MessageBoxForm" || !form.Visible)
                        continue;
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    texte.Add((string)text.GetValue(form));
                    form.DialogResult = antwort;
                    break;
                }
            };
            timer.Start();
            try
            {
                aktion();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return texte;
        }
    }
}
