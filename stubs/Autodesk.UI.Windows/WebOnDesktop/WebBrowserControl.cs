// Stand-in of the host UI library's web view control: a plain WPF control with no web engine behind it. It keeps the
// page's address, the objects registered for its script and the messages posted to it.
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace Autodesk.UI.Windows.WebOnDesktop.Controls
{
    public class WebBrowserControlSettings
    {
        public bool CefSharpCompatibleObjectHosting { get; set; }
    }

    public class IsBrowerInitializedChangedEventArgs : EventArgs
    {
        public IsBrowerInitializedChangedEventArgs(bool isBrowserInitialized)
        {
            IsBrowserInitialized = isBrowserInitialized;
        }

        public bool IsBrowserInitialized { get; }
    }

    public class FrameLoadedEventArgs : EventArgs
    {
        public FrameLoadedEventArgs(bool isMainFrame)
        {
            IsMainFrame = isMainFrame;
        }

        public bool IsMainFrame { get; }
    }

    public class RegisterHostObjectsEventArgs : EventArgs
    {
        private readonly IDictionary<string, object> m_hostObjects;

        internal RegisterHostObjectsEventArgs(IDictionary<string, object> hostObjects)
        {
            m_hostObjects = hostObjects;
        }

        /// <summary>Makes the object reachable from the page's script under the name.</summary>
        public void RegisterHostObject(string name, object hostObject)
        {
            m_hostObjects[name] = hostObject;
        }
    }

    public class WebBrowserControl : ContentControl
    {
        private string m_address;
        private bool m_initialized;

        public WebBrowserControl(WebBrowserControlSettings settings)
        {
        }

        public static bool EnableDevTools { get; set; }

        public System.Drawing.Color BackgroundColor { get; set; }

        public IDictionary<string, object> HostObjects { get; } = new Dictionary<string, object>();

        public IList<string> PostedMessages { get; } = new List<string>();

        public event EventHandler<RegisterHostObjectsEventArgs> RegisterHostObjects;
        public event EventHandler<FrameLoadedEventArgs> FrameLoaded;
        public event EventHandler<IsBrowerInitializedChangedEventArgs> IsBrowserInitializedChanged;

        /// <summary>Setting it loads the page: the first load starts the browser and registers the host objects.</summary>
        public string Address
        {
            get => m_address;
            set
            {
                m_address = value;
                if (!m_initialized)
                {
                    m_initialized = true;
                    RegisterHostObjects?.Invoke(this, new RegisterHostObjectsEventArgs(HostObjects));
                    IsBrowserInitializedChanged?.Invoke(this, new IsBrowerInitializedChangedEventArgs(true));
                }
                FrameLoaded?.Invoke(this, new FrameLoadedEventArgs(true));
            }
        }

        /// <exception cref="InvalidOperationException">No page was loaded yet.</exception>
        public void PostWebMessage(string message)
        {
            if (!m_initialized)
            {
                throw new InvalidOperationException("The browser has not loaded a page.");
            }
            PostedMessages.Add(message);
        }
    }
}
