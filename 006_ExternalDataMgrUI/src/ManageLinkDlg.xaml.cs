using System.Windows;
using Autodesk.UI.Windows;
using Autodesk.Revit.UI;
using Autodesk.UI.Windows.WebOnDesktop.Controls;
using System.Reflection;
using System.Windows.Input;
using UserInterfaceUtility.Framework;
using UserInterfaceUtility.Framework.APIHandlers;
using Autodesk.Revit.DB;
using UserInterfaceUtility.UtilityMethod;

namespace ExternalDataMgrUI
{
  /// <summary>
  /// Interaction logic for ManageLinkDlg.xaml
  /// </summary>
  public partial class ManageLinkDlg : ChildWindow
  {
    /// <summary>
    /// This is a model window or not
    /// </summary>
    public bool IsModal { get; private set; } = true;
    WebBrowserControl m_browser;
    static ManageLinkDlg m_instance;

    #region public APIs
    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="uiApp"></param>
    private ManageLinkDlg(UIApplication uiApp)
    {
      InitializeComponent();
      Loaded += OnLoaded;
      Title = Properties.Resource.String_Tool_ManageLinks;

      // Dev tools are only enabled in debug mode.
      WebBrowserControl.EnableDevTools = App.IsDebugModeEnabled("EnableDebugToolsInWebBrowserControl");

      // Set the parent window of this dialog to be Revit window.
      SetParent(uiApp.MainWindowHandle);

      // Create WebBrowserControl
      m_browser = new WebBrowserControl(new WebBrowserControlSettings() { CefSharpCompatibleObjectHosting = false })
      {
        Name = "browser",
        Uid = "BrowserView",
        HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,
        VerticalAlignment = System.Windows.VerticalAlignment.Stretch,
        Margin = new Thickness(0)
      };

      // Register dialog call back to handle events issued via JavaScript
      if (ExternalDataMgrBrowserHost.Instance == null)
        new ExternalDataMgrBrowserHost(this, m_browser);
      else
        ExternalDataMgrBrowserHost.Instance.SetNewDialog(this, m_browser);

      // Register host objects
      m_browser.RegisterHostObjects +=
        (s, e) =>
        {
          // The page reaches the host under the name "browserHost", so this name must match what
          // the page script uses.
          e.RegisterHostObject("browserHost", ExternalDataMgrBrowserHost.Instance);
        };

      m_browser.FrameLoaded += (s, e) =>
      {
        // Sub-frame loads are ignored, so the journal gets one entry per page navigation.
        if (!e.IsMainFrame)
          return;

        m_browser.Dispatcher.Invoke(() =>
        {
          AddInJournalClient.JournalWriter.WriteAsyncEvent("ExternalDataMgr page navigation completed.", () => { });
        });
      };

      m_browser.IsBrowserInitializedChanged += BrowserOnIsBrowserInitializedChanged;

      // Set initial HTML page to display
      m_browser.Address = GetHomePageUrl();

      m_mainPanel.Children.Add(m_browser);
    }

    private void BrowserOnIsBrowserInitializedChanged(
      object sender, IsBrowerInitializedChangedEventArgs e)
    {
      // The background colour is set only once the browser is initialised, which is why it waits
      // for this event.
      if (e.IsBrowserInitialized)
      {
        ResetBrowserBackgroundColor();
      }
    }

    /// <summary>
    /// Refresh the HTML page
    /// </summary>
    public void Reload()
    {
      // Reassigning the address reloads the same page that GetHomePageUrl returns, whether that is
      // the dev server or the local file.
      m_browser.Address = GetHomePageUrl();
    }

    /// <summary>
    /// Change background color of the browser to fit into theme.
    /// </summary>
    public void ResetBrowserBackgroundColor()
    {
      var rvtBackGroundColor = UIThemeManager.GetCurrentFrameBackgroundColor();
      // Alpha is forced to 255, so the browser background is always opaque and follows the current
      // Revit frame colour.
      this.m_browser.BackgroundColor =
          System.Drawing.Color.FromArgb(255, rvtBackGroundColor.Red, rvtBackGroundColor.Green, rvtBackGroundColor.Blue);
    }
    #endregion

    #region private functions
    /// <summary>
    /// update host's data when the window load complete
    /// </summary>
    private void OnLoaded(object sender, RoutedEventArgs e)
    {
      // update data on UIThread
      ExternalDataMgrBrowserHost.Instance.UpdateData(true);

      run_Helplink.Text = Properties.Resource.String_Hyperlink_Help;
    }

    protected override bool OnContextHelp()
    {
      var help = new ContextualHelp(ContextualHelpType.ChmFile, "HID_LINKED_DWG");
      help?.Launch();
      return true;
    }

    private void OnHelpClick(object sender, RoutedEventArgs e)
    {
      OnContextHelp();
    }

    /// <summary>
    /// Show ManageLinkDlg as a modal window
    /// </summary>
    /// <param name="app">uiApp</param>
    public static void ShowDialog(UIApplication app)
    {
      // Only one dialog exists at a time. Its constructor rebinds the shared browser host, or
      // creates one if none exists.
      if (m_instance == null)
        m_instance = new ManageLinkDlg(app);

      m_instance.ShowDialog();
    }

    protected override void OnClosed(System.EventArgs e)
    {
      base.OnClosed(e);

      // The host's dialog and browser references are cleared before any pending worker runs, so
      // nothing is sent back to the closed browser.
      ExternalDataMgrBrowserHost.Instance?.SetNewDialog(null, null);

      // IExternalEventWorker.Execute() method must be called from Revit API Main Thread. 
      // Normally it is not needed if the worker is added forcely when the dialog is visible. 
      // But the worker may be added by accident when closing the dialog. In such case, 
      // the worker should be executed explicitly.
      if (ExternalDataMgrBrowserHost.Instance.m_cmdWorker != null)
      {
        // The pending worker is deferred through the dispatcher, so it runs after the close has
        // finished. It is cleared afterwards so it executes only once.
        Dispatcher.BeginInvoke(new System.Action(() =>
        {
          ExternalDataMgrBrowserHost.Instance.m_cmdWorker.Execute(App.UIApp);
          ExternalDataMgrBrowserHost.Instance.m_cmdWorker = null;
        }));
      }

      // Clearing the singleton makes the next ShowDialog build a new window, because a closed WPF
      // window cannot be shown again.
      m_instance = null;
    }

    private void OnKeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Escape)
      {
        Close();
      }
    }

    /// <summary>
    /// get HTML file url
    /// </summary>
    /// <returns></returns>
    private string GetHomePageUrl()
    {
      // for debug purpose, load html from the dev server running at default port 3000 with the command 'npm run start'
      if (App.IsDebugModeEnabled("Debug"))
        return @"http://localhost:3000/";

      // The page is looked up in the "resource" folder next to this assembly, so that folder must
      // be deployed alongside the DLL.
      return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), @"resource\index.html");
    }
    #endregion
  }

  /// <summary>
  /// Class TableColumnInfo
  /// </summary>
  public class TableColumnInfo : System.ICloneable
  {
    /// <summary>
    /// Property Header
    /// </summary>
    public string Header { get; set; }
    /// <summary>
    /// Property Accessor
    /// </summary>

    public string Accessor { get; set; }
    /// <summary>
    /// Property Width
    /// </summary>

    public double? Width { get; set; }
    /// <summary>
    /// Property IsVisible
    /// </summary>

    public bool? IsVisible { get; set; }
    /// <summary>
    /// Property DisableFilters
    /// </summary>
    public bool? DisableFilters { get; set; }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="header"></param>
    /// <param name="accessor"></param>
    /// <param name="width"></param>
    /// <param name="isVisible"></param>
    /// <param name="disableFilters"></param>
    public TableColumnInfo(string header, string accessor, double? width,
        bool? isVisible, bool? disableFilters)
    {
      Header = header;
      Accessor = accessor;
      Width = width;
      IsVisible = isVisible;
      DisableFilters = disableFilters;
    }

    /// <summary>
    /// Function Clone
    /// </summary>
    /// <returns></returns>
    public object Clone()
    {
      // Every field is either a string, a nullable value type or a bool, so a shallow copy gives a
      // clone that is independent of the original.
      return new TableColumnInfo(Header, Accessor, Width, IsVisible, DisableFilters);
    }
  }

  #region Private helper class

  class ThumbnailUpdateWorker : IExternalEventWorker
  {
    readonly ElementId m_rowId = ElementId.InvalidElementId;
    private string m_imageThumbnail = "";

    static int THUMBNAIL_WIDTH = 256;
    static int THUMBNAIL_HEIGHT = 192;

    public ThumbnailUpdateWorker(string rowIdIn)
    {
      ElementId.TryParse(rowIdIn, out m_rowId);
    }

    public string GetImageThumbnail()
    {
      return m_imageThumbnail;
    }

    /// <summary>
    /// Runs as an external event so the Revit document is read on the API thread. The thumbnail
    /// stays an empty string when the id is not an ImageType, has no image, or Revit throws.
    /// </summary>
    public void Execute(UIApplication uiApp)
    {
      try
      {
        if (App.UIApp.ActiveUIDocument.Document.GetElement(m_rowId) is ImageType imageType)
        {
          var rawImage = imageType.GetImage();
          if (rawImage != null)
          {
            var w = imageType.Width;
            var h = imageType.Height;
            // Scales the longer side to the thumbnail box and keeps the aspect ratio. For example,
            // 1024x512 becomes 256x128 and 600x800 becomes 144x192. A square image takes the
            // height branch, so 500x500 becomes 192x192.
            var new_w = (w > h) ? THUMBNAIL_WIDTH : (w * THUMBNAIL_HEIGHT / h);
            var new_h = (w > h) ? (h * THUMBNAIL_WIDTH / w) : THUMBNAIL_HEIGHT;

            // The bitmap is encoded to PNG and then to Base64, so the page can show it without a
            // file.
            var new_img = new System.Drawing.Bitmap(rawImage, (int)new_w, (int)new_h);
            var stream = new System.IO.MemoryStream();
            new_img.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
            var bytes = stream.ToArray();
            m_imageThumbnail = System.Convert.ToBase64String(bytes);
            stream.Close();
          }
        }
      }
      catch (Autodesk.Revit.Exceptions.ApplicationException ex)
      {
        uiApp.Application.WriteJournalComment(ex.Message, false);
      }
    }

    public string GetName()
    {
      return "ThumbnailUpdateWorker";
    }
  }

  /// <summary>
  /// Helper class to be called from Revit API's idle event
  /// </summary>
  class UpdateDataWorker : IExternalEventWorker
  {
    /// <summary>
    /// constructor
    /// </summary>
    public UpdateDataWorker()
    {
    }

    public void Execute(UIApplication revitApp)
    {
      ExternalDataMgrBrowserHost.Instance?.UpdateData();
    }

    public string GetName()
    {
      return "UpdateDataWorker";
    }
  }
  #endregion
}
