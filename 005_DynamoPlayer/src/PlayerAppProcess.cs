/*
 * Tracks an external player process through a three-step AppState and can nudge the host's window.
 * AcquireProcess looks up a process by id, marks it Started and subscribes to its Exited event so
 * the state falls back to None when it ends; Terminate also resets to None and kills it. StartApp
 * only moves the state to Starting, and StartNewProcess launches an app through a hidden cmd
 * "start" without keeping a handle. WakeUpHost posts an empty message to the current process's
 * main window and logs when that is not done.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;


namespace DynamoPlayer
{
    public class PlayerAppProcess
    {
        public enum AppState
        {
            None,       //nothing has been started, don't know about process
            Starting,   //start signal sent, waiting from process for confirmation
            Started     //the process has confirmed it has started ok
        }

        /// <summary>
        /// Win32 message id 0; posting it carries no action and only wakes the receiving window's
        /// message loop.
        /// </summary>
        private const uint WM_NULL = 0;

        public AppState State { get; private set; }
        /// <summary>
        /// PlayerServer.Start writes the listener's chosen port here once its server is running.
        /// </summary>
        public int Port { get; set; }
        private Process playerProcess;

        public PlayerAppProcess() :
            base()
        {
            State = AppState.None;
        }

        public void Terminate()
        {
            if (playerProcess != null)
            {
                // State is reset before Kill; the Exited handler sets None again when the exit
                // event arrives.
                State = AppState.None;
                playerProcess.Kill();
            }
        }
        protected virtual void OnPlayerAppProcessExited(object sender, EventArgs e)
        {
            State = AppState.None;
        }
        public void AcquireProcess(int pid)
        {
            playerProcess = Process.GetProcessById(pid);
            if (playerProcess != null)
            {
                State = AppState.Started;
                // Exited is only raised when EnableRaisingEvents is true, so it is set before
                // subscribing.
                playerProcess.EnableRaisingEvents = true;
                playerProcess.Exited += OnPlayerAppProcessExited;
            }
            else
            {
                State = AppState.None;
            }
        }
        protected void StartApp()
        {
            State = AppState.Starting;
        }

        protected static void StartNewProcess( string appName, string startOptions )
        {
            // The empty quoted "" is the window title for cmd's start, so the quoted app name is
            // treated as the program rather than the title; options follow unquoted.
            Process.Start(new ProcessStartInfo()
            {
                FileName = "cmd",
                Arguments = "/C start \"\" \"" + appName + "\" " + startOptions,
                WindowStyle = ProcessWindowStyle.Hidden
            });
        }

        public void WakeUpHost()
        {
            Process currentProcess = Process.GetCurrentProcess();
            bool success = false;
            if (currentProcess != null && !currentProcess.HasExited)
            {
                try
                {
                    IntPtr mainWindowhandle = currentProcess.MainWindowHandle;
                    // A zero handle means the process has no main window, so nothing is posted and
                    // the failure is logged below.
                    if (mainWindowhandle.ToInt64() != 0)
                    {
                        success = PostMessage(mainWindowhandle, WM_NULL, 0, 0);
                        return;
                    }
                }
                catch
                {
                }
            }
            if(!success)
            {
                Logger.reportError("wake up Revit failed");
            }
        }

        /// <summary>
        /// PostMessage queues the message and returns at once, without waiting for the window to
        /// handle it.
        /// </summary>
        [DllImport( "user32.dll" )]
        private static extern bool PostMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);
    }
}
