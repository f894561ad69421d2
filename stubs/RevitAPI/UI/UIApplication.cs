// Plain stand-in of the host's running session as commands see it (active document, main window), its theme and help.
using System;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public class UIApplication
    {
        public UIApplication(Autodesk.Revit.ApplicationServices.Application application)
        {
            Application = application;
        }

        public Autodesk.Revit.ApplicationServices.Application Application { get; }

        /// <summary>The document the user works in; null when none is open. The host sets it.</summary>
        public UIDocument ActiveUIDocument { get; set; }

        /// <summary>The host's main window; the plain host has none on screen.</summary>
        public IntPtr MainWindowHandle => IntPtr.Zero;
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
