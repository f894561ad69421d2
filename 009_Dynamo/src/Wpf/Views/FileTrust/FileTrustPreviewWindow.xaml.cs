namespace Dynamo.Wpf.Views.FileTrust
{
    using System;
    using System.IO;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Interop;
    using System.Windows.Media;
    using Dynamo.Exceptions;
    using Dynamo.Logging;
    using Dynamo.Wpf.ViewModels.FileTrust;
    using WinFormsScreen = System.Windows.Forms.Screen;

    /// <summary>
    /// A narrow dialog which shows a read-only visual preview of a graph
    /// before it is trusted, followed by an Accept/Decline prompt.
    /// Decline is the default action.
    /// </summary>
    internal partial class FileTrustPreviewWindow : Window
    {
        // Lower bound for the preview area when the window has to shrink to fit the screen.
        private const double MinPreviewHeight = 80;
        private readonly string filePath;
        private readonly ILogger logger;

        /// <summary>
        /// True when the user clicked Accept: trust the file and load it.
        /// </summary>
        internal bool Accepted { get; private set; }

        /// <summary>
        /// True when the "trust this location" checkbox is ticked; only meaningful if Accepted is true.
        /// </summary>
        internal bool TrustLocation => TrustLocationCheckBox.IsChecked == true;

        /// <summary>
        /// Hash of the exact file contents shown in the preview, computed from the same
        /// single read the preview is built from. Null if the file could not be read. The
        /// caller can compare this with a fresh hash before honoring a trust decision from
        /// this window, so that a change to the file in between does not go unreviewed.
        /// </summary>
        internal string ContentHash { get; private set; }

        internal FileTrustPreviewWindow(string filePath, ILogger logger)
        {
            InitializeComponent();
            this.filePath = filePath;
            this.logger = logger;

            FilePathTextBlock.Text = filePath;
            FilePathTextBlock.ToolTip = filePath;
            AcceptButton.IsEnabled = false;

            Loaded += OnLoaded;
        }

        private async void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Run once only; later Loaded events would re-read the file and resize the window
            // again.
            Loaded -= OnLoaded;
            FitToWorkArea();
            // Decline gets initial focus, keeping it the default action for keyboard input.
            DeclineButton.Focus();

            // Best-effort preview: reading the file and building the preview must not be
            // able to fail the dialog. Exceptions are logged, and the preview simply shows
            // "no preview available" instead of an image.
            string fileText;
            ImageSource imageSource = null;
            try
            {
                // Read on a threadpool thread rather than the UI thread, so a slow disk or
                // network share does not freeze the dialog. Continues on the UI thread, so
                // everything after the awaits below can still touch UI objects directly.
                fileText = await Task.Run(() => File.ReadAllText(filePath));

                // Hash exactly the text being shown, in the same read it is displayed from, so
                // the caller can compare it against a fresh read of the file (see ContentHash).
                ContentHash = FileChangedSincePreviewException.ComputeContentHash(fileText);

                // The window may have been closed while the file was read. Return before enabling
                // Accept on a dialog that is no longer shown.
                if (!IsLoaded)
                {
                    return;
                }

                // Accept stays disabled from construction until the text is read and hashed, so
                // the file cannot be trusted before its contents are available.
                AcceptButton.IsEnabled = true;

                // Capture the DPI scale while still on the UI thread and pass it down explicitly:
                // rendering happens off the UI thread, where VisualTreeHelper cannot be called.
                double pixelsPerDip = VisualTreeHelper.GetDpi(this).PixelsPerDip;
                imageSource = await Task.Run(() =>
                {
                    GraphPreview preview = GraphPreview.FromText(fileText);
                    return GraphPreviewRenderer.Render(preview, pixelsPerDip);
                });
            }
            catch (Exception ex)
            {
                // Best-effort preview: swallow, see the comment above.
                logger?.Log($"Could not build a preview for '{filePath}': {ex.Message}");
            }

            // The render is awaited too, so the window may have closed in the meantime.
            if (!IsLoaded)
            {
                return;
            }

            // Enabled only if the read and hash succeeded. A failed render still leaves Accept
            // enabled, but a failed read keeps it disabled.
            AcceptButton.IsEnabled = ContentHash != null;
            if (imageSource == null)
            {
                // No image to show; see the best-effort preview comment above.
                PreviewStatusTextBlock.Text = Dynamo.Wpf.Properties.Resources.FileTrustPreviewUnavailable;
                return;
            }
            PreviewImage.Source = imageSource;
            PreviewStatusTextBlock.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Sizes the window to fit the screen it is on: if the window's actual height won't
        /// fit in the working area, the excess is taken off the preview Border (floored at
        /// <see cref="MinPreviewHeight"/>) and the window is re-centered vertically.
        /// </summary>
        private void FitToWorkArea()
        {
            // Resolve the work area of the monitor of the owner window, or else of this window.
            IntPtr hwnd = new WindowInteropHelper(Owner ?? this).Handle;
            // With no native handle, no screen can be resolved, so the window keeps its size.
            if (hwnd == IntPtr.Zero)
            {
                return;
            }

            // Work in the same (DPI-independent) units as ActualHeight/Height/Top below; the
            // work area itself comes back in physical screen pixels.
            DpiScale dpiScale = VisualTreeHelper.GetDpi(this);
            System.Drawing.Rectangle workArea = WinFormsScreen.FromHandle(hwnd).WorkingArea;
            // For example, a 1040 px high work area at DpiScaleY 1.5 gives 693.3 units.
            double workTop = workArea.Top / dpiScale.DpiScaleY;
            double workHeight = workArea.Height / dpiScale.DpiScaleY;

            // Forces a layout pass so ActualHeight reflects the current content before it is
            // compared.
            UpdateLayout();
            double overhang = ActualHeight - workHeight;
            if (overhang <= 0)
            {
                return;
            }

            // For example, with a window 800 high, 700 available and a 300 preview, the preview
            // becomes 200. With a 150 preview the floor gives 80, and the window still overhangs.
            PreviewBorder.Height = System.Math.Max(
                MinPreviewHeight,
                PreviewBorder.ActualHeight - overhang);

            UpdateLayout();
            // Max(0, ...) pins a still-too-tall window to the work area top instead of placing it
            // above it.
            Top = workTop + System.Math.Max(0, (workHeight - ActualHeight) / 2);
        }

        private void AcceptButton_Click(object sender, RoutedEventArgs e)
        {
            Accepted = true;
            DialogResult = true;
        }

        private void DeclineButton_Click(object sender, RoutedEventArgs e)
        {
            Accepted = false;
            DialogResult = false;
        }

        /// <summary>
        /// Closing the window counts as an explicit Decline.
        /// </summary>
        private void OnCloseExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            DeclineButton_Click(sender, e);
        }

        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
    }
}
