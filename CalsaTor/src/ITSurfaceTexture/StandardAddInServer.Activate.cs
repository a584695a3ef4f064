/*
 * Activates the add-in in the drawing environment. It registers two buttons and places them on a
 * new panel of the drawing ribbon's annotate tab. It subscribes to command start and end and to
 * document activation, and sets the button icons last. Document change events are moved to each
 * newly activated document, so the OnChange handler always listens to the active one.
 */
namespace ITSurfaceTexture {

    using System.Drawing;
    using Inventor;

    public partial class StandardAddInServer {

        /// <summary>
        /// Schaltflächen im Ribbon der Zeichnungsumgebung anlegen und die Ereignisse verbinden.
        /// Die Icons werden zuletzt umgewandelt, weil das COM braucht.
        /// </summary>
        public void Activate(ApplicationAddInSite addInSiteObject, bool firstTime) {
            inventorApp = addInSiteObject.Application;
            // This GUID is passed as ClientId to both buttons and to the panel, which ties them to
            // this add-in.
            sAddInGUID = AddInGuid(GetType());

            // Menü
            ControlDefinitions oControlDefs = inventorApp.CommandManager.ControlDefinitions;
            // The internal names are the keys under which the buttons are later found in
            // ControlDefinitions. The example host triggers both commands through these keys.
            cmdBtnSrfTexture = oControlDefs.AddButtonDefinition("Oberflächen-Sammelangabe", "ITSurfaceTexture_Sammelangabe", CommandTypesEnum.kShapeEditCmdType, sAddInGUID, "Sammelangabe für Oberflächenangaben", "Sammelangabe für Oberflächenangaben");
            cmdBtnSrfTexture.OnExecute += cmdBtnSrfTexture_OnExecute;
            cmdBtnFitsList = oControlDefs.AddButtonDefinition("Passungsliste", "ITSurfaceTexture_Passungsliste", CommandTypesEnum.kShapeEditCmdType, sAddInGUID, "Passungsliste des aktiven Blattes", "Passungsliste");
            cmdBtnFitsList.OnExecute += CmdBtnFitsList_OnExecute;

            // The panel goes on the "Drawing" ribbon, tab "id_TabAnnotate". Its internal name must
            // be unique among the host's panels.
            RibbonPanel oPanel = inventorApp.UserInterfaceManager.Ribbons["Drawing"].RibbonTabs["id_TabAnnotate"].RibbonPanels.Add("CalsaTor", "ITSurfaceTexture_Panel", sAddInGUID);
            oPanel.CommandControls.AddButton(cmdBtnSrfTexture, true);
            oPanel.CommandControls.AddButton(cmdBtnFitsList, true);

            // Events
            oUIEvents = inventorApp.CommandManager.UserInputEvents;
            // Keeping the event source in a field keeps it alive as long as the add-in, so these
            // handlers stay attached.
            oUIEvents.OnActivateCommand += oUIEvents_OnActivateCommand;
            oUIEvents.OnTerminateCommand += oUIEvents_OnTerminateCommand;
            oAppEvents = inventorApp.ApplicationEvents;
            // Only document activation is watched here. OnChange is attached per document in
            // oAppEvents_OnActivateDocument.
            oAppEvents.OnActivateDocument += oAppEvents_OnActivateDocument;

            // Icons
            imgBtnSrfTexture_S = new Bitmap(16, 16);
            imgBtnSrfTexture_L = new Bitmap(32, 32);
            imgBtnFitsList_S = new Bitmap(16, 16);
            imgBtnFitsList_L = new Bitmap(32, 32);
            // The conversion comes after all the other steps. If it throws, as in the example
            // host, the buttons, panel and events are already in place and only the icons are
            // missing.
            cmdBtnSrfTexture.StandardIcon = ImageToPictureConverter.Convert(imgBtnSrfTexture_S);
            cmdBtnSrfTexture.LargeIcon = ImageToPictureConverter.Convert(imgBtnSrfTexture_L);
            cmdBtnFitsList.StandardIcon = ImageToPictureConverter.Convert(imgBtnFitsList_S);
            cmdBtnFitsList.LargeIcon = ImageToPictureConverter.Convert(imgBtnFitsList_L);
        }

        /// <summary>
        /// Die Dokumentereignisse gehören immer zum aktiven Dokument.
        /// </summary>
        private void oAppEvents_OnActivateDocument(_Document DocumentObject, EventTimingEnum BeforeOrAfter, NameValueMap Context, out HandlingCodeEnum HandlingCode) {
            // Only the kAfter call is used, because during kBefore the old document is still
            // active.
            if (BeforeOrAfter == EventTimingEnum.kAfter) {
                if (oDocumentEvents != null) {
                    // Detaching from the previous document first stops its changes from reaching
                    // the handler. It also keeps the handler attached only once when the same
                    // document is activated twice in a row.
                    oDocumentEvents.OnChange -= oDocumentEvents_OnChange;
                }
                oDocumentEvents = DocumentObject.DocumentEvents;
                oDocumentEvents.OnChange += oDocumentEvents_OnChange;
            }
            // The host is told the event was not handled, so activation goes on normally.
            HandlingCode = HandlingCodeEnum.kEventNotHandled;
        }
    }
}
