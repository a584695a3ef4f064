// Stand-in für die API des CAD-Hosts (Namespace Inventor): Anwendung, Befehle, Ereignisse und
// Oberfläche als einfache .NET-Objekte im Speicher. Kein COM, kein Host; nur was das Add-In
// aufruft, dazu wenige Host-Methoden (Dokument aktivieren, Befehl ausführen).
using System;
using System.Collections.Generic;

namespace Inventor
{
    public enum DocumentTypeEnum { kUnknownDocumentObject, kDrawingDocumentObject }
    public enum CommandTypesEnum { kShapeEditCmdType, kQueryOnlyCmdType, kNonShapeEditCmdType }
    public enum EventTimingEnum { kBefore, kAfter, kAbort }
    public enum HandlingCodeEnum { kEventNotHandled, kEventHandled, kEventCanceled }
    public enum ButtonDisplayEnum { kDisplayTextInLearningMode, kAlwaysDisplayText, kNoTextWithIcon }
    public enum ValueTypeEnum { kStringType, kIntegerType, kDoubleType }
    public enum UnitsTypeEnum { kDatabaseLengthUnits, kMillimeterLengthUnits, kCentimeterLengthUnits, kMeterLengthUnits }

    public delegate void ButtonDefinitionSink_OnExecuteEventHandler(NameValueMap Context);
    public delegate void UserInputEventsSink_OnActivateCommandEventHandler(string CommandName, NameValueMap Context);
    public delegate void UserInputEventsSink_OnTerminateCommandEventHandler(string CommandName, NameValueMap Context);
    public delegate void DocumentEventsSink_OnChangeEventHandler(CommandTypesEnum ReasonsForChange, EventTimingEnum BeforeOrAfter, NameValueMap Context, out HandlingCodeEnum HandlingCode);
    public delegate void ApplicationEventsSink_OnActivateDocumentEventHandler(_Document DocumentObject, EventTimingEnum BeforeOrAfter, NameValueMap Context, out HandlingCodeEnum HandlingCode);

    /// <summary>
    /// Die Sitzung des Hosts mit dem aktiven Dokument.
    /// </summary>
    public class Application
    {
        public Document ActiveDocument { get; private set; }
        public DocumentTypeEnum ActiveDocumentType
        {
            get { return ActiveDocument is DrawingDocument ? DocumentTypeEnum.kDrawingDocumentObject : DocumentTypeEnum.kUnknownDocumentObject; }
        }
        public TransientGeometry TransientGeometry { get; } = new TransientGeometry();
        public TransientObjects TransientObjects { get; } = new TransientObjects();
        public TransactionManager TransactionManager { get; } = new TransactionManager();
        public CommandManager CommandManager { get; } = new CommandManager();
        public ApplicationEvents ApplicationEvents { get; } = new ApplicationEvents();
        public UserInterfaceManager UserInterfaceManager { get; } = new UserInterfaceManager();
        public int MainFrameHWND { get; set; }
        public View ActiveView { get; set; } = new View();
        public int Top { get; set; }
        public int Left { get; set; }

        /// <summary>
        /// Host: macht das Dokument aktiv und meldet das vorher und nachher.
        /// </summary>
        public void DokumentAktivieren(Document dokument)
        {
            ApplicationEvents.Melden(dokument, EventTimingEnum.kBefore);
            ActiveDocument = dokument;
            ApplicationEvents.Melden(dokument, EventTimingEnum.kAfter);
        }

        /// <summary>
        /// Host: führt einen Befehl des Benutzers aus wie der Host: Befehlsbeginn, Änderung am
        /// aktiven Dokument (vorher/nachher gemeldet), Befehlsende.
        /// </summary>
        public void BefehlAusführen(string internalName, Action änderung)
        {
            NameValueMap kontext = new NameValueMap();
            kontext.Add("InternalName", internalName);
            CommandManager.UserInputEvents.BefehlBeginnt(internalName, kontext);
            ActiveDocument.DocumentEvents.Geändert(EventTimingEnum.kBefore, kontext);
            änderung();
            ActiveDocument.DocumentEvents.Geändert(EventTimingEnum.kAfter, kontext);
            CommandManager.UserInputEvents.BefehlEndet(internalName, kontext);
        }
    }

    public class View
    {
        public int Top { get; set; }
        public int Left { get; set; }
    }

    public class ApplicationAddInSite
    {
        public ApplicationAddInSite(Application application) { Application = application; }
        public Application Application { get; }
    }

    public interface ApplicationAddInServer
    {
        void Activate(ApplicationAddInSite AddInSiteObject, bool FirstTime);
        void Deactivate();
        void ExecuteCommand(int CommandID);
        object Automation { get; }
    }

    public class NameValueMap
    {
        private readonly Dictionary<string, object> werte = new Dictionary<string, object>();
        public void Add(string Name, object Value) { werte[Name] = Value; }
        public object get_Value(string Name) { return werte[Name]; }
    }

    public class Transaction
    {
        /// <summary>
        /// End does nothing in this stub. In Inventor it closes the transaction, so the changes
        /// made since StartTransaction form one undo step.
        /// </summary>
        public void End() { }
    }

    public class TransactionManager
    {
        /// <summary>
        /// The document and display name are ignored here, and no undo history is kept.
        /// </summary>
        public Transaction StartTransaction(_Document DocumentObject, string DisplayName) { return new Transaction(); }
    }

    public class ApplicationEvents
    {
        public event ApplicationEventsSink_OnActivateDocumentEventHandler OnActivateDocument;

        internal void Melden(_Document dokument, EventTimingEnum zeitpunkt)
        {
            HandlingCodeEnum code;
            OnActivateDocument?.Invoke(dokument, zeitpunkt, new NameValueMap(), out code);
        }
    }

    public class DocumentEvents
    {
        public event DocumentEventsSink_OnChangeEventHandler OnChange;

        internal void Geändert(EventTimingEnum zeitpunkt, NameValueMap kontext)
        {
            HandlingCodeEnum code;
            OnChange?.Invoke(CommandTypesEnum.kShapeEditCmdType, zeitpunkt, kontext, out code);
        }
    }

    public class UserInputEvents
    {
        public event UserInputEventsSink_OnActivateCommandEventHandler OnActivateCommand;
        public event UserInputEventsSink_OnTerminateCommandEventHandler OnTerminateCommand;

        internal void BefehlBeginnt(string name, NameValueMap kontext) { OnActivateCommand?.Invoke(name, kontext); }
        internal void BefehlEndet(string name, NameValueMap kontext) { OnTerminateCommand?.Invoke(name, kontext); }
    }

    public class CommandManager
    {
        public ControlDefinitions ControlDefinitions { get; } = new ControlDefinitions();
        public UserInputEvents UserInputEvents { get; } = new UserInputEvents();
    }

    public class ButtonDefinition
    {
        public string InternalName { get; internal set; }
        public bool Enabled { get; set; } = true;
        public object StandardIcon { get; set; }
        public object LargeIcon { get; set; }
        public event ButtonDefinitionSink_OnExecuteEventHandler OnExecute;

        /// <summary>
        /// Wie ein Klick auf die Schaltfläche im Ribbon.
        /// </summary>
        public void Execute() { OnExecute?.Invoke(new NameValueMap()); }
    }

    public class ControlDefinitions
    {
        private readonly List<ButtonDefinition> definitionen = new List<ButtonDefinition>();

        /// <summary>
        /// Only the internal name and the icons are kept. The display name, classification, client
        /// id, texts and display mode are dropped, whereas in Inventor they drive the ribbon entry
        /// and its tooltip.
        /// </summary>
        public ButtonDefinition AddButtonDefinition(string DisplayName, string InternalName, CommandTypesEnum Classification, object ClientId = null, string DescriptionText = "", string ToolTipText = "", object StandardIcon = null, object LargeIcon = null, ButtonDisplayEnum ButtonDisplay = ButtonDisplayEnum.kDisplayTextInLearningMode)
        {
            ButtonDefinition definition = new ButtonDefinition { InternalName = InternalName, StandardIcon = StandardIcon, LargeIcon = LargeIcon };
            definitionen.Add(definition);
            return definition;
        }

        public ButtonDefinition this[string InternalName] { get { return definitionen.Find(d => d.InternalName == InternalName); } }
    }

    public class UserInterfaceManager
    {
        public Ribbons Ribbons { get; } = new Ribbons();
    }

    public class Ribbons
    {
        /// <summary>
        /// Any name gives a new, empty Ribbon. In Inventor the name selects one of the host's
        /// existing ribbons.
        /// </summary>
        public Ribbon this[string InternalName] { get { return new Ribbon(); } }
    }

    public class Ribbon
    {
        public RibbonTabs RibbonTabs { get; } = new RibbonTabs();
    }

    public class RibbonTabs
    {
        /// <summary>
        /// Any tab name likewise gives a new, empty tab.
        /// </summary>
        public RibbonTab this[string InternalName] { get { return new RibbonTab(); } }
    }

    public class RibbonTab
    {
        public RibbonPanels RibbonPanels { get; } = new RibbonPanels();
    }

    public class RibbonPanels
    {
        /// <summary>
        /// The panel is created but not stored on any tab. Inventor adds it to the tab's panels.
        /// </summary>
        public RibbonPanel Add(string DisplayName, string InternalName, string ClientId, string TargetPanelInternalName = "", bool InsertBeforeTargetPanel = false)
        {
            return new RibbonPanel();
        }
    }

    public class RibbonPanel
    {
        public CommandControls CommandControls { get; } = new CommandControls();
    }

    public class CommandControl
    {
    }

    public class CommandControls
    {
        /// <summary>
        /// Nothing is recorded, so the button is not placed anywhere. In this stub it is reached
        /// only through the ControlDefinitions indexer and Execute.
        /// </summary>
        public CommandControl AddButton(ButtonDefinition ButtonDefinition, bool UseLargeIcon = false, bool ShowText = true, string TargetControlInternalName = "", bool InsertBeforeTargetControl = false)
        {
            return new CommandControl();
        }
    }
}
