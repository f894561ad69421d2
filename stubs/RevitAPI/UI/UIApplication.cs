// Plain stand-in of the host's UI session: the application an add-in is started with and the one its commands and
// events get, the document shown (its active view), the add-ins' bindings of the host's commands, the main window,
// the theme and help.
using System;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Events;

namespace Autodesk.Revit.UI
{
    public class UIApplication
    {
        public UIApplication(Application application)
        {
            Application = application;
        }

        public Application Application { get; }

        /// <summary>The document the host shows; null when none is open.</summary>
        public UIDocument ActiveUIDocument => Application.ActiveDocument == null ? null : new UIDocument(Application.ActiveDocument);

        /// <summary>The host's main window: none here.</summary>
        public IntPtr MainWindowHandle => IntPtr.Zero;
    }

    public partial class UIControlledApplication
    {
        private readonly Application m_application = new Application();
        private ControlledApplication m_controlledApplication;

        public UIControlledApplication(UIApplication application)
        {
            m_application = application.Application;
        }

        public ControlledApplication ControlledApplication => m_controlledApplication ??= new ControlledApplication(m_application);

        public event EventHandler<ViewActivatedEventArgs> ViewActivated
        {
            add => m_application.ViewActivated += value;
            remove => m_application.ViewActivated -= value;
        }

        public event EventHandler<IdlingEventArgs> Idling
        {
            add => m_application.Idling += value;
            remove => m_application.Idling -= value;
        }

        /// <summary>Raised by the host when the user picks another theme.</summary>
        public event EventHandler<ThemeChangedEventArgs> ThemeChanged;

        public UIApplication getUIApplication() => new UIApplication(m_application);

        /// <summary>Takes the host's command over for the add-in.</summary>
        /// <exception cref="ArgumentNullException">No command was given.</exception>
        /// <exception cref="Autodesk.Revit.Exceptions.ApplicationException">An add-in has bound the command already.</exception>
        public AddInCommandBinding CreateAddInCommandBinding(RevitCommandId commandId)
        {
            if (commandId == null)
            {
                throw new ArgumentNullException(nameof(commandId));
            }
            if (m_application.CommandBindings.ContainsKey(commandId.Id))
            {
                throw new Autodesk.Revit.Exceptions.ApplicationException("The command " + commandId.Name + " is bound by an add-in already.");
            }
            var binding = new AddInCommandBinding(commandId);
            m_application.CommandBindings.Add(commandId.Id, binding);
            return binding;
        }

        internal int RaiseThemeChanged()
        {
            Delegate[] handlers = ThemeChanged?.GetInvocationList() ?? Array.Empty<Delegate>();
            ThemeChanged?.Invoke(this, new ThemeChangedEventArgs());
            return handlers.Length;
        }
    }

    public partial class UIDocument
    {
        public UIApplication Application => new UIApplication(Document.Application);

        public View ActiveGraphicalView => Document.ActiveView;

        /// <summary>Setting it shows the view and tells the add-ins (ViewActivated).</summary>
        public View ActiveView
        {
            get => Document.ActiveView;
            set
            {
                Document.ActiveView = value;
                Document.Application?.RaiseViewActivated(new ViewActivatedEventArgs(Document));
            }
        }
    }

    public enum UITheme
    {
        Light,
        Dark
    }

    public static class UIThemeManager
    {
        public static UITheme CurrentTheme { get; set; } = UITheme.Light;

        /// <summary>The colour of the host's window frames in the current theme.</summary>
        public static Color GetCurrentFrameBackgroundColor()
        {
            return CurrentTheme == UITheme.Dark ? new Color(46, 52, 64) : new Color(238, 238, 238);
        }
    }

    public enum ContextualHelpType
    {
        Url,
        ChmFile
    }

    public class ContextualHelp
    {
        public ContextualHelp(ContextualHelpType helpType, string helpPath)
        {
            HelpType = helpType;
            HelpPath = helpPath;
        }

        public ContextualHelpType HelpType { get; }
        public string HelpPath { get; }

        /// <summary>Opens the help topic; the host logs which.</summary>
        public void Launch()
        {
            StandInHost.Log.Add("help: " + HelpType + " " + HelpPath);
        }
    }
}

namespace Autodesk.Revit.DB
{
    public class Color
    {
        public Color(byte red, byte green, byte blue)
        {
            Red = red;
            Green = green;
            Blue = blue;
        }

        public byte Red { get; }
        public byte Green { get; }
        public byte Blue { get; }
    }
}
