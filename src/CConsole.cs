/*
 * Runs a console window: an editable command line, commands that run on a background thread, and a
 * colour-coded log with a scroll position. Key handlers edit cmdBuffer, CursorPosition and
 * Selection on the UI thread. Enter queues the trimmed line under SyncObj_exec, and the listener
 * thread dequeues it and runs ExecuteCommand, which echoes it, records history and dispatches
 * through CommandManager. Log writes lines to LogStorage and updates LogBufferSize and LineIndex
 * under SyncObj_logbuffer, and the scroll keys move LineIndex inside the same lock. Most state
 * changes end with a Render.Pulse call.
 */
#define debug
#define release
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;

namespace xrServerManager
{
    public partial class CConsole : Form
    {

        const int LOG_BUFFER_INIT_SIZE = 8;
         const int CHUNK_MAX_LINES = 512;
        /// <summary>
        /// When true, Clear reports how long it took and the change in working set, and each Left
        /// or Right key press logs the cursor and selection values.
        /// </summary>
        public bool LogDbgInfo = false;

        /// <summary>
        /// Count of lines logged since the last clear. Internal_Log increments it and Clear resets
        /// it to 0.
        /// </summary>
        internal int LogBufferSize;
        /// <summary>
        /// Line the view is positioned on. It starts at -1 so that the first auto-scrolled line
        /// moves it to 0. The scroll methods clamp it to 0 .. LogBufferSize - 1.
        /// </summary>
        internal int LineIndex;

        /// <summary>
        /// Fixed buffer for the "[N]" label. Sixteen chars hold '[' plus any int, including its
        /// sign, plus ']', which is at most 13 chars. logLengthLabel_Len says how many chars are
        /// valid.
        /// </summary>
        internal char[] logLengthLabel = new char[ 16 ];
        internal int logLengthLabel_Len = 15;

        /// <summary>
        /// Current input line. Every edit method keeps cmdBuffer_Len equal to cmdBuffer.Length, and
        /// the cursor and selection logic compare against cmdBuffer_Len.
        /// </summary>
        internal string cmdBuffer = "";
        internal int cmdBuffer_Len = 0;
        /// <summary>
        /// Insertion point in cmdBuffer, from 0 to cmdBuffer_Len. It is volatile so that a read on
        /// another thread sees the latest write.
        /// </summary>
        public volatile int CursorPosition;
        
        private Main main;

        private CRender Render;
        
        public CCommandManager CommandManager;
        
        public CLogStorage LogStorage;
        
        private Thread ConsoleListener;
        /// <summary>
        /// Commands waiting for the listener thread. It is only touched while SyncObj_exec is held.
        /// </summary>
        private Queue<string> CommandQueue = new Queue<string>( 8 );
        
        
        public bool AutoScroll = true;
        /// <summary>
        /// Lines moved per PageUp or PageDown. IncrementScrollSession raises it while the key
        /// repeats, and KeyUp resets it to 1.
        /// </summary>
        private int scrollDelta = 1;
        private int scrollSession = 0;
        
        /// <summary>
        /// Entered commands, oldest first. OnCommand caps the list at 64 entries and skips an entry
        /// that repeats the newest one.
        /// </summary>
        private List<string> CmdHistory = new List<string>( 128 );
        /// <summary>
        /// Position while browsing history with Up and Down, or -1 before any command has been
        /// entered. OnCommand resets it to the newest entry.
        /// </summary>
        private int CmdHistoryIndex = -1;
        private int CmdHistoryCount = 0;
                
        /// <summary>
        /// Set only by Destroy. Until it is set, CConsole_FormClosing cancels every close.
        /// </summary>
        private bool Shutdown = false;
                
        /// <summary>
        /// Guards LogStorage, LogBufferSize and LineIndex between the UI thread, the listener
        /// thread and any other caller of Log.
        /// </summary>
        internal object SyncObj_logbuffer = new object();
        /// <summary>
        /// Guards CommandQueue and also serves as the Monitor that the listener waits on and
        /// Execute_cmd pulses.
        /// </summary>
        internal object SyncObj_exec = new object();
        
        private bool fullScreen = false;
        private Point previousLocation;
        
        Stopwatch timer;
        
        
        /// <summary>
        /// Selected span of cmdBuffer as StartIndex plus Length. The cursor sits at one end of it,
        /// and the arrow handlers check CursorPosition == StartIndex to tell which end.
        /// </summary>
        public SelectionRange Selection = new SelectionRange( 0, 0 );
        /// <summary>
        /// Cleared on the first Tab KeyDown and set again on Tab KeyUp, so that auto-repeat
        /// triggers only one completion per physical press.
        /// </summary>
        private bool Tab_KeyUp = true;

        private bool acceptClose;
        private bool closed;
        
        /// <summary>
        /// Turns a close into a hide while AcceptClose is false. It is subscribed after
        /// CConsole_FormClosing, so it runs second on the same event.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        private void ConsoleWindow_FormClosing( object sender, FormClosingEventArgs e )
        {
         if ( !AcceptClose )
         {
          Hide();
          e.Cancel = true;
          return;
         }
         _Closed = true;
        }
          
        /// <summary>
        /// Steps run in dependency order. InitializeComponent comes first, and the Resize handler
        /// tolerates the null Render during it. LogStorage is created before Render and the thread,
        /// and CLogStorage opens its file with FileMode.Create, which truncates an existing log at
        /// Root.SelfPath + Root.LogFileName. The listener thread starts last, so any command it
        /// runs finds LogStorage, Render and CommandManager already set.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public CConsole( ref CCommandManager manager )
        {
            Icon = xrServerManager.Properties.Resources.xrServerManager;
         AcceptClose = false;
         _Closed = false;
            
            main = Root.g_Main;
         
         InitializeComponent();
            timer = new Stopwatch();
         // Owner-drawn, double-buffered painting. Together with the empty OnPaintBackground, the
         // window is never erased to its BackColor between frames.
         this.SetStyle( ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true );            
         InitializeLogBuffer();
         
         LogStorage = new CLogStorage( Root.SelfPath + Root.LogFileName );
         
         fullScreen = false;
         
            CommandManager = manager;
         Render = new CRender( this );
         Render.StartRendering();
        
            // Background thread, so this endless loop does not keep the process alive after the
            // main thread ends.
            ConsoleListener = new Thread( ConsoleListenerProc );
         ConsoleListener.Name = "ConsoleListenerThread";
         ConsoleListener.IsBackground = true;
         ConsoleListener.Start();
        }

        /// <summary>
        /// Consumer side of the command queue. Every command therefore runs on this thread, not on
        /// the UI thread.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        private void ConsoleListenerProc()
        {
            while ( true )
         {
          string command;

          lock ( SyncObj_exec )
          {
           // Waiting inside a loop covers a pulse that arrives while the queue is still empty and
           // any wakeup with nothing queued.
           while ( CommandQueue.Count == 0 )
           {
            Monitor.Wait( SyncObj_exec );
           }

           command = CommandQueue.Dequeue();
          }
      
          // The command runs after the lock is released, so Enter can queue further commands while
          // a long one is running.
          ExecuteCommand( command );
         }
        }    
    
    
        /// <summary>
        /// Resets the log counters to their empty state and writes "[0]" into the label buffer by
        /// hand.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        private void InitializeLogBuffer()
        {
         LogBufferSize = 0;
         LineIndex = -1;
         
         logLengthLabel[ 0 ] = '[';
         logLengthLabel[ 1 ] = '0';
         logLengthLabel[ 2 ] = ']';
         logLengthLabel_Len = 3;
        }

        /// <summary>
        /// Writes "[N]", N the number of logged lines, into the label that CRender draws. It is
        /// called under the log lock.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        internal void UpdateLogLenLabel()
        {
         string label = "[" + LogBufferSize + "]";
         // Writes into the existing array instead of replacing it. Chars past the new length
         // remain, and logLengthLabel_Len marks the valid part.
         label.CopyTo( 0, logLengthLabel, 0, label.Length );
         logLengthLabel_Len = label.Length;
        }

        /// <summary>
        /// Claims every key as input, so the arrow keys and Tab reach CConsole_KeyDown instead of
        /// being used for focus navigation.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        protected override bool IsInputKey( Keys keyData )
        {
         return true;
        }
    
        /// <summary>
        /// Shutdown must be set before Close so that CConsole_FormClosing lets the close through
        /// and stops rendering. The log file is closed before that.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public void Destroy()
        {
            Shutdown = true;
         LogStorage.Close();
         Close();
        }
        
        [MethodImpl( MethodImplOptions.NoInlining )]
        private void CConsole_FormClosing( object sender, FormClosingEventArgs e )
        {
         // Leaves fullscreen first, so that the hidden tray window is shown again and the border
         // is restored.
         if ( fullScreen )
         {
          ToggleFullscreen();
         }
         
            if ( Shutdown )
         {
          Render.StopRendering();
          return;
         }
         
            e.Cancel = true;
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        private void CConsole_ResizeBegin( object sender, EventArgs e )
        {

        }
        
        [MethodImpl( MethodImplOptions.NoInlining )]
        private void CConsole_ResizeEnd( object sender, EventArgs e )
        {
         Render.Pulse( true );
        }
        
        [MethodImpl( MethodImplOptions.NoInlining )]
        private void CConsole_Resize( object sender, EventArgs e )
        {
         // Mono scales the form inside InitializeComponent, before Render exists.
         if ( Render == null )
          return;
         Render.UpdateRenderingRegion();
         Render.Pulse( true );
        }        
        
        /// <summary>
        /// Empty on purpose, so the background is not erased before each paint.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        protected override void OnPaintBackground( PaintEventArgs pevent )
        {
            
        }
    
        /// <summary>
        /// Hides Form.Show with new. Only calls made through a CConsole-typed reference get the
        /// extra Render.Pulse.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        new public void Show()
        {
         base.Show();
         Render.Pulse( true );
        }
        
        /// <summary>
        /// Called from Enter on the UI thread. It clears the selection and the input line, then
        /// hands the trimmed text to the listener. An empty or whitespace-only line only triggers a
        /// redraw.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        private void Execute_cmd()
        {
         Selection.Length = 0;
         Selection.StartIndex = 0;
         
            string command = cmdBuffer.Trim();
            
            CursorPosition = 0;
         cmdBuffer_Len = 0;
            cmdBuffer = "";

         if ( command == "" )
         {
          Render.Pulse( false );
          return;
         }
         
         lock ( SyncObj_exec )
         {
          CommandQueue.Enqueue( command );
          // Wakes the listener if it is blocked in Monitor.Wait. The Pulse has to happen while the
          // lock is held.
          Monitor.Pulse( SyncObj_exec );
         }
        }
        
        /// <summary>
        /// Marks the command as user input, so it is echoed to the log and stored in history before
        /// it runs.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public void ExecuteCommand( string command )
        {
         Execute( command, true );
        }
        
        /// <summary>
        /// Dispatches a command line. The text before the first space is the command name and the
        /// rest is the argument string. For example, "kick 5 now" calls
        /// CommandManager.Execute("kick", "5 now"), while "status" calls Execute("status", null).
        /// When userinput is false, the echo and history are skipped.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public void Execute( string command, bool userinput )
        {
         if ( userinput )
         {
          OnCommand( command );
         }
         
                
         // A line whose first char is one of the colour prefixes in GetLineColor, such as '!', is
         // reported as unknown without any lookup.
         if ( GetLineColor( ref command ) == ConsoleBrushes.iDefault )
         {
          int spaceBarIndex = command.IndexOf(' ');
                
          if ( spaceBarIndex == -1 )
          {
           // The returned flags are tested as bits. EXIST decides whether the command is known at
           // all, and ENABLED decides between running it and printing the disabled message.
           CCommandManager.CommandFlags flag = CommandManager.GetExist( command );
                        
           if ( (flag & CCommandManager.CommandFlags.EXIST) == CCommandManager.CommandFlags.EXIST )
           {
            if ( (flag & CCommandManager.CommandFlags.ENABLED) == CCommandManager.CommandFlags.ENABLED )
            {
             CommandManager.Execute( command, null );
            }
            else
            {
             OnDisabledCommand();
            }
                         
            return;
           }
           else
           {
            OnUnknownCommand( command ); 
            return;
           }
          }
          else
          {
           // Only the first space splits the line, so the argument string keeps any further
           // spaces.
           string cmdName = command.Substring( 0, spaceBarIndex );
                                
           CCommandManager.CommandFlags flag = CommandManager.GetExist( cmdName );
                
           if ( (flag & CCommandManager.CommandFlags.EXIST) == CCommandManager.CommandFlags.EXIST )
           { 
            if ( (flag & CCommandManager.CommandFlags.ENABLED) == CCommandManager.CommandFlags.ENABLED )
            {
             CommandManager.Execute( cmdName, command.Substring( spaceBarIndex + 1 ) );
            }
            else
            {
             OnDisabledCommand();
            }
                      
            return;
           }
           else
           {
            OnUnknownCommand( cmdName ); 
            return;
           }
          }
         }
         else
         {
          OnUnknownCommand( command );
         }
        }
        
        /// <summary>
        /// Echoes the command with a "&gt; " prefix and appends it to history. The history index
        /// then points at the newest entry, so Up starts from there.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public void OnCommand( string command )
        {
         Log( "> " + command );
         
         if ( CmdHistoryCount > 0 )  
         {
          if ( CmdHistory[ CmdHistoryCount - 1 ] == command )    // this prevents from saving spamming commands
          {                                                      // when player repeates last command trying to remember something
           return;
          }
         }
         
         CmdHistoryCount++;
         
         const int CMD_HISTORY_BUFFER = 64;
         
         // When the list is full, the oldest entry is dropped. For example, with 64 entries,
         // CmdHistoryCount briefly becomes 65 and is set back to 64, the new command becomes index
         // 63, and the list stays at 64.
         if ( CmdHistory.Count == CMD_HISTORY_BUFFER )
         {
          CmdHistory.RemoveAt( 0 );
          CmdHistoryCount = CMD_HISTORY_BUFFER;
         }

         CmdHistory.Add( command );
         CmdHistoryIndex = CmdHistoryCount - 1;
        }
        
        [MethodImpl( MethodImplOptions.NoInlining )]
        public void OnUnknownCommand( string command )
        {
         Log( "Unknown command: " + command );
        }
        
        [MethodImpl( MethodImplOptions.NoInlining )]
        public void OnDisabledCommand()
        {
         Log( "Command is disabled." );
        }
        
        [MethodImpl( MethodImplOptions.NoInlining )]
        public void OnInvalidSyntax( string command, string validArgs )
        {
         Log( "Invalid syntax of command '" + command + "'" );
         Log( "Use: " + validArgs );
        }
        
        /// <summary>
        /// Switches between a borderless maximized window and a sizable normal one. The target
        /// screen is the one containing the client area. The location from before fullscreen is
        /// saved and restored.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public void ToggleFullscreen()
        {
            Screen screen = Screen.FromRectangle( this.RectangleToScreen( this.ClientRectangle ));

            if ( !fullScreen )
            {
                previousLocation = this.Location;
                
                if ( screen.Primary )
                {
                    // On the primary screen, the window found by class name "Shell_traywnd" is
                    // hidden so that it does not overlap the maximized window.
                    IntPtr hTrayWnd = WinAPI.FindWindow( "Shell_traywnd", "" );
                    WinAPI.ShowWindow( hTrayWnd, WinAPI.SW_HIDE );
                    
                    FormBorderStyle = FormBorderStyle.None;
                    Location = new Point( 0, 0 );
                    WindowState = FormWindowState.Maximized;
                }
                else
                {
                    FormBorderStyle = FormBorderStyle.None;
                    // On another screen, the form maximizes first and then moves to that screen's
                    // origin.
                    WindowState = FormWindowState.Maximized;

                    Location = new Point( screen.Bounds.X, screen.Bounds.Y );
                }
                
                fullScreen = true;
            }
            else
            {
                FormBorderStyle = FormBorderStyle.Sizable;
                
                if ( screen.Primary )
                {
                    IntPtr hTrayWnd = WinAPI.FindWindow( "Shell_traywnd", "" );
                    // Shows the tray window again when leaving fullscreen on the primary screen.
                    WinAPI.ShowWindow( hTrayWnd, 1 );
                }
                
                WindowState = FormWindowState.Normal;                    
                Location = previousLocation;
                
                fullScreen = false;
            }
            
            // Calls the resize handler directly so that the rendering region is recomputed for the
            // new window size.
            CConsole_Resize( null, null );
        }
        
 
    
        /// <summary>
        /// Public entry for logging. It can be called from any thread, because Internal_Log takes
        /// the log lock, and the pulse happens after the lock is released.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public void Log( string message )
        {
         Internal_Log( message );
         Render.Pulse( true );
        }
    
        /// <summary>
        /// Stores one line with its prefix-derived colour and updates the line count and view
        /// position together under one lock.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        private void Internal_Log( string message )
        {
         
            lock ( SyncObj_logbuffer )
         {
          LogStorage.WriteLine( message, GetLineColor( ref message ) );
                
                ++LogBufferSize;
                    
          // Auto-scroll advances the view by one line per logged line rather than jumping to the
          // end. For example, with LineIndex 3 and 10 lines, one more line gives LineIndex 4.
          if ( AutoScroll )
          {
           ++LineIndex;
          }

          // Clamp to the last line. For example, with LineIndex -1 at start, the first line makes
          // LogBufferSize 1 and LineIndex 0.
          if ( LineIndex >= LogBufferSize )
          {
           LineIndex = LogBufferSize - 1;
          }
         }
        }

        /// <summary>
        /// Empties the log storage and resets the counters under the log lock, then forces a
        /// collection. In debug mode, the stopwatch covers the reset plus GC.Collect, and the
        /// reported memory is the working-set drop in KB, which can be negative.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
    public void Clear()
    {
     if ( LogDbgInfo )
     {
      long prevSize = Process.GetCurrentProcess().WorkingSet64;
      long curSize = 0;
      
      lock ( SyncObj_logbuffer )
      {
       timer.Start();
       
       LogBufferSize = 0;
       LogStorage.ClearLogFile();
       LineIndex = 0;
      }
      
      // Run outside the lock, so that other threads can keep logging during the collection.
      GC.Collect();
      
      timer.Stop();
      
      curSize = Process.GetCurrentProcess().WorkingSet64;
      
      Log( "ClearLogFile: " + timer.ElapsedMilliseconds + " ms" );
      Log( "Memory released: " + ((prevSize - curSize)/1024) + " Kb, current = " + curSize/1024 + " Kb" );
      timer.Reset();
     }
     else
     {
            lock ( SyncObj_logbuffer )
         {   
                LogBufferSize = 0;
                        
                LogStorage.ClearLogFile();
                LineIndex = 0;      
         }
      GC.Collect();
     }
     
      Log( "Console Cleared." );
    }    
    
    /// <summary>
    /// One stored log line: its text, which keeps any prefix char, and the colour value picked by
    /// GetLineColor.
    /// </summary>
    public struct LogLine
    {
     public string line;
     public uint color;
     
     public LogLine( string line, uint color )
     {
      this.line = line;
      this.color = color;
     }
    }
    
    /// <summary>
    /// Picks a colour value from the line's first char and uses the default for an empty line or an
    /// unlisted char. The line is passed by ref but never changed, so the prefix stays in the text.
    /// </summary>
    [MethodImpl( MethodImplOptions.NoInlining )]
    public static uint GetLineColor( ref string line )
    {
     if ( line.Length == 0 )
      return ConsoleBrushes.iDefault;
     
     uint color;
     
     switch ( line[ 0 ] )
     {
      case '~': color = 0x00E4FF; break;    
      case '!': color = 0x0000FF; break;    
      case '@': color = 0xFF6464; break;
      case '#': color = 0xCDDE00; break;     
      case '$': color = 0xFF00FF; break;     
      case '%': color = 0xAA379B; break;     
      case '^': color = 0x32C819; break;    
      case '&': color = 0x00FFFF; break;    
      case '*': color = 0x808080; break;     
      case '-': color = 0x00FF00; break;     
      case '+': color = 0x8C9B37; break;     
      case '=': color = 0x69CDCD; break;    
      case '/': color = 0xFA8080; break;    
      default : color = ConsoleBrushes.iDefault; break;
     }
     
     return color;
    }
    
    
    /// <summary>
    /// Speeds up repeated PageUp and PageDown. The 16th press sets the step to 2, the 32nd to 3 and
    /// the 64th to 4. The caller scrolls before incrementing, so the new step applies from the
    /// following press.
    /// </summary>
    [MethodImpl( MethodImplOptions.NoInlining )]
    private void IncrementScrollSession()
    {
     ++scrollSession;
     
     switch ( scrollSession )
     {
         case 16:  scrollDelta = 2;
                   break;
                   
         case 32:  scrollDelta = 3;
                   break;
                   
         case 64:  scrollDelta = 4;
                   break;
     }
    }
    
    /// <summary>
    /// Each wheel event moves 4 lines in the direction of the delta's sign, no matter its size. A
    /// delta of 0 counts as up.
    /// </summary>
    [MethodImpl( MethodImplOptions.NoInlining )]
    private void Window_MouseWheel( object sender, MouseEventArgs e )
    {
     if ( e.Delta < 0 )
     {
      ScrollDown( 4 );
     }
     else
     {
      ScrollUp( 4 );
     }
    }
    
    /// <summary>
    /// Moves the view toward newer lines and clamps it. With an empty log, the index ends at -1,
    /// the same value InitializeLogBuffer starts from.
    /// </summary>
    [MethodImpl( MethodImplOptions.NoInlining )]
    private void ScrollDown( int amount )
    {
     lock ( SyncObj_logbuffer )
     {
      LineIndex += amount;
      
      if ( LineIndex < 0 )
      {
       LineIndex = 0;
      }
      else if ( LineIndex >= LogBufferSize )
      {
       LineIndex = LogBufferSize - 1;
      }
     }
     
     Render.Pulse( true );
    }
    
    [MethodImpl( MethodImplOptions.NoInlining )]
    private void ScrollDown()
    {
     ScrollDown( 1 );
    }
    
    /// <summary>
    /// Moves the view toward older lines. The lower clamp is checked first, so the result is never
    /// below 0 unless the log is empty.
    /// </summary>
    [MethodImpl( MethodImplOptions.NoInlining )]
    private void ScrollUp( int amount )
    {
     lock ( SyncObj_logbuffer )
     {
      LineIndex -= amount;
      
      if ( LineIndex < 0 )
      {
       LineIndex = 0;
      }
      else if ( LineIndex >= LogBufferSize )
      {
       LineIndex = LogBufferSize - 1;
      }
     }
     
     Render.Pulse( true );
    }
    
    [MethodImpl( MethodImplOptions.NoInlining )]
    private void ScrollUp()
    {
     ScrollUp( 1 );
    }

    [MethodImpl( MethodImplOptions.NoInlining )]
    private void ScrollHome()
    {

    }
    
    [MethodImpl( MethodImplOptions.NoInlining )]
    private void ScrollEnd()
    {

    }

    /// <summary>
    /// Down arrow: steps toward newer history entries and stops at the newest one without wrapping.
    /// The cursor goes to the end, and the selection collapses there.
    /// </summary>
    [MethodImpl( MethodImplOptions.NoInlining )]
    private void ShowNextEnteredCommand()
    {
     if ( CmdHistoryCount == 0 )
      return;
     
     if ( CmdHistoryIndex == -1 )
     {
      return;
     }
     
     if ( CmdHistoryIndex < ( CmdHistoryCount - 1 ) ) 
        {
      
         Selection.Length = 0;
         
      ++CmdHistoryIndex;
      
      cmdBuffer = CmdHistory[ CmdHistoryIndex ];
      cmdBuffer_Len = cmdBuffer.Length;
      CursorPosition = cmdBuffer_Len;
      Selection.StartIndex = CursorPosition;
     }
    }

    /// <summary>
    /// Up arrow. With history [a, b, c] after entering c, the index is 2 and the input is empty, so
    /// Up shows "c". The next presses show "b" and then "a", and further presses stay on "a".
    /// </summary>
    [MethodImpl( MethodImplOptions.NoInlining )]
        private void ShowPrevEnteredCommand()
        {
     if ( CmdHistoryCount == 0 )
      return;
     
     if ( CmdHistoryIndex == -1 )
     {
      CmdHistoryIndex = 0;
     }
     else
     {
            // An empty input line restarts browsing at the newest entry. Otherwise, each press
            // steps one entry older, down to 0.
            if ( cmdBuffer_Len == 0 )
            {
             CmdHistoryIndex = CmdHistoryCount - 1;
            }
            else
            {
                if ( CmdHistoryIndex > 0 )
                {
                    --CmdHistoryIndex;
                }
            }
     }
     
         Selection.Length = 0;
      
      cmdBuffer = CmdHistory[ CmdHistoryIndex ];
      cmdBuffer_Len = cmdBuffer.Length;
      CursorPosition = cmdBuffer_Len;
      Selection.StartIndex = CursorPosition;
        }

    /// <summary>
    /// Handles editing, history, scrolling and completion keys. Handlers that consume a key set
    /// SuppressKeyPress, so KeyPress does not also insert its char.
    /// </summary>
    [MethodImpl( MethodImplOptions.NoInlining )]
        private void CConsole_KeyDown( object sender, KeyEventArgs e )
        {
         switch ( e.KeyCode )
         {
          case Keys.A:
           
           // Without Ctrl, this returns without suppressing, so KeyPress inserts the plain letter.
           if ( !e.Control )
           {
            return;
           }
           
           e.SuppressKeyPress = true;
           Input_SelectAll();
     Render.Pulse( false );
           break;
        
          case Keys.C: 

             if ( !e.Control )
             {
              return;
             }
             
             e.SuppressKeyPress = true;
             Input_Copy();
     Render.Pulse( false );
           break;
     
          case Keys.X: 
           
           if ( !e.Control )
           {
            return;
           }
           
           e.SuppressKeyPress = true;
           Input_Cut();
           Render.Pulse( false );
           break;
     
          case Keys.V:  
           
           if ( !e.Control )
           {
            return;
           }
           
           e.SuppressKeyPress = true;
           Input_Paste();
     Render.Pulse( false );
           break;
                
          case Keys.Up:    
           e.SuppressKeyPress = true;
     ShowPrevEnteredCommand(); 
           Render.Pulse( false );
           break;
     
          case Keys.Down:          
           e.SuppressKeyPress = true;
     ShowNextEnteredCommand(); 
           Render.Pulse( false );
           break;
     
          case Keys.Left:          
           
           // Shift+Left grows or shrinks the selection from the cursor's end. For example, with
           // "abc", the cursor at 3 and no selection, one press gives start 2, length 1, cursor 2,
           // and a second gives start 1, length 2, cursor 1.
           if ( e.Shift )
           {
            if ( CursorPosition > Selection.StartIndex )
            {
             --Selection.Length;
                MoveCursorLeft();
            }
            else
            {
             if ( Selection.StartIndex > 0 )
             {
                                --Selection.StartIndex;
              ++Selection.Length;
              MoveCursorLeft();
             } 
            }
                  }
     else
     {
            // Without Shift, a selection collapses to its left edge. If the cursor was at the
            // right edge, it jumps back by the selection length.
            if ( Selection.Length > 0 )
            {
                if ( CursorPosition == Selection.StartIndex )
                {
                    Selection.Length = 0;
                } 
                else
                {
                 MoveCursorLeft( Selection.Length );
                        Selection.Length = 0;
                }
            }
            else
            {
             MoveCursorLeft();
            }
                
            Selection.StartIndex = CursorPosition;
     }
                 
     if ( LogDbgInfo )
     {
                Log( "CP: " + CursorPosition + " SI: " + Selection.StartIndex + " L:" + Selection.Length );
     }
     
              Render.Pulse( false );
           break;
     
          case Keys.Right:         
           
           // Shift+Right. When the cursor sits at the selection start, the selection shrinks from
           // the left. For example, start 1, length 2, cursor 1 becomes start 2, length 1, cursor
           // 2. Otherwise the selection grows to the right, up to the end of the buffer.
           if ( e.Shift )
           {
            if ( CursorPosition == Selection.StartIndex && Selection.Length > 0 )
            {
             ++Selection.StartIndex;
             --Selection.Length;
             MoveCursorRight();
            }
            else
            {
             if ( Selection.StartIndex + Selection.Length < cmdBuffer_Len )
                 {
                     ++Selection.Length;
                     MoveCursorRight();
                 }
                }
           }
           else
           {
                // Without Shift, a selection collapses to its right edge. The cursor jumps forward
                // by the length only when it was at the left edge.
                if ( Selection.Length > 0 )
                {   
                 if ( CursorPosition == Selection.StartIndex )
                 {
                        MoveCursorRight( Selection.Length );
                        Selection.Length = 0;
                 }
                 else
                 {
                        Selection.Length = 0;
                 }
                }
                else
                {
                 MoveCursorRight();
                }
                
                Selection.StartIndex = CursorPosition;
           }
                       
           if ( LogDbgInfo )
     {
                Log( "CP: " + CursorPosition + " SI: " + Selection.StartIndex + " L:" + Selection.Length );
     }
     Render.Pulse( false );
           break;
     
          case Keys.PageUp:
           
           // Scrolls by the current step before counting the press, then redraws.
           ScrollUp( scrollDelta );
           IncrementScrollSession();
           Render.Pulse( true ); 
           break;
        
          case Keys.PageDown:
           
           ScrollDown( scrollDelta );
           IncrementScrollSession();
           Render.Pulse( true ); 
           break;
        
          case Keys.Home:
           
           ScrollHome();
           Render.Pulse( true );
           break;
        
          case Keys.End:
           
           ScrollEnd();
           Render.Pulse( true );
           break;
        
          case Keys.Tab:
                                
           // Ignores auto-repeated KeyDown events until the Tab key has been released.
           if ( Tab_KeyUp == false )
           {
            return;
           }
           
           Tab_KeyUp = false;
           
           if ( e.Shift )
           {
            // Trimming drops the space that the previous completion appended, so repeated Tab
            // presses cycle through candidates. Shift cycles backwards. The result always ends
            // with one space, and the cursor goes after it.
            cmdBuffer = CommandManager.GetPrevNearest( cmdBuffer.Trim() ) + ' '; 
           }
           else
           {
            cmdBuffer = CommandManager.GetNextNearest( cmdBuffer.Trim() ) + ' ';
           }
           
           cmdBuffer_Len = cmdBuffer.Length;

                CursorPosition = cmdBuffer_Len;
           Selection.StartIndex = CursorPosition;
           Selection.Length = 0;
           
           Render.Pulse( false );
           break;
             
          case Keys.Enter:
           
           // Alt+Enter only toggles fullscreen and does not execute the line.
           if ( e.Alt )
           {
            ToggleFullscreen();
            return;
           }
     
           // The '\r' that follows in KeyPress is ignored there.
           Execute_cmd();           
           break;
        
          case Keys.Escape:

           // Collapses the selection where the cursor is, without editing the text.
           e.SuppressKeyPress = true;
           Selection.Length = 0;
           Selection.StartIndex = CursorPosition;
           Render.Pulse( false );
           break;
     
          case Keys.Back:
           
           // Suppressed so that the '\b' char is not inserted by KeyPress.
           e.SuppressKeyPress = true;
           Input_Backspace();
           Render.Pulse( false );
           break;
        
          case Keys.Delete:
           
           e.SuppressKeyPress = true;
           Input_Delete();
           Render.Pulse( false );
           break;
         }
        }
        
        /// <summary>
        /// Releasing PageUp or PageDown ends the acceleration run, and releasing Tab re-arms
        /// completion.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        private void CConsole_KeyUp( object sender, KeyEventArgs e )
        {
         if ( e.KeyCode == Keys.PageUp || e.KeyCode == Keys.PageDown )
         {
          scrollDelta = 1;
                scrollSession = 0;
            }
         else if ( e.KeyCode == Keys.Tab )
         {
          Tab_KeyUp = true;
         }
        }
        
        /// <summary>
        /// Inserts typed chars. Tab and Enter arrive here too and are skipped, because KeyDown
        /// already handled them.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        private void CConsole_KeyPress( object sender, KeyPressEventArgs e )
     {
      switch ( e.KeyChar )
      {
       case '\t':
       case '\r':
       {
        break;
       }
      
       default:
       {
        // A selection is replaced by the typed char. For example, in "abcd" with start 1, length 2
        // and cursor 3, typing 'x' deletes "bc" to leave cursor 1 in "ad", then inserts to give
        // "axd" with cursor 2.
        if ( Selection.Length == 1 )
        {
         Input_Delete();
         cmdBuffer = cmdBuffer.Insert( CursorPosition, e.KeyChar.ToString() );
         ++cmdBuffer_Len;
         MoveCursorRight();
        }
        else if ( Selection.Length != 0 )
        {
         Input_Delete();
         cmdBuffer = cmdBuffer.Insert( CursorPosition, e.KeyChar.ToString() );
         ++cmdBuffer_Len;
         MoveCursorRight();
        }
        else
        {
         cmdBuffer = cmdBuffer.Insert( CursorPosition, e.KeyChar.ToString() );
         ++cmdBuffer_Len;
         MoveCursorRight();
        }
        
        Selection.StartIndex = CursorPosition;
     Selection.Length = 0;
     
     Render.Pulse( false );
        break;
       }
      } 
        }        
        
        /// <summary>
        /// Removes the selection and moves the cursor to its start. Without a selection, it removes
        /// the char at the cursor and does nothing at the end of the line. The selection always
        /// ends collapsed at the cursor.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        private void Input_Delete()
        {
         if ( CursorPosition == cmdBuffer_Len && Selection.Length == 0 )
         {
          return;
         }
         
         if ( cmdBuffer_Len > 0 )
         {
          if ( Selection.Length != 0 )
          {
           cmdBuffer_Len -= Selection.Length;
           CursorPosition = Selection.StartIndex;
           cmdBuffer = cmdBuffer.Remove( Selection.StartIndex, Selection.Length );
          }
          else
          {
           --cmdBuffer_Len;
           cmdBuffer = cmdBuffer.Remove( CursorPosition, 1 );
          }
         } 
        
         Selection.StartIndex = CursorPosition;
         Selection.Length = 0;
        }
     
        /// <summary>
        /// Removes the selection, or the char before the cursor. For example, "abc" with the cursor
        /// at 2 becomes "ac" with the cursor at 1. It does nothing at position 0 when there is no
        /// selection.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        private void Input_Backspace()
        {
         if ( CursorPosition == 0 && Selection.Length == 0 )
         {
          return;
         }
      
      if ( cmdBuffer_Len > 0 )
         {
          if ( Selection.Length != 0 )
          {
           cmdBuffer_Len -= Selection.Length;
           CursorPosition = Selection.StartIndex;
           cmdBuffer = cmdBuffer.Remove( Selection.StartIndex, Selection.Length );
          }
          else
          {
           --cmdBuffer_Len;
           cmdBuffer = cmdBuffer.Remove( CursorPosition - 1, 1 );
           MoveCursorLeft();
          }
         }
         
         Selection.StartIndex = CursorPosition;
         Selection.Length = 0;
        }
     
        /// <summary>
        /// Selects the whole line but leaves the cursor where it is.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        private void Input_SelectAll()
        {
         Selection.StartIndex = 0;
         Selection.Length = cmdBuffer_Len;
        }
     
        [MethodImpl( MethodImplOptions.NoInlining )]
        private void Input_Copy()
        {
         if ( Selection.Length > 0 )
         {
          Clipboard.SetText( cmdBuffer.Substring( Selection.StartIndex, Selection.Length ) );
         }
        }
        
        /// <summary>
        /// Replaces any selection, then inserts the clipboard text at the cursor. The cursor
        /// advances by the growth in length. For example, "ad" with the cursor at 1 and "xyz"
        /// pasted becomes "axyzd" with the cursor at 1 + (5 - 2) = 4.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        private void Input_Paste()
        {
         if ( Clipboard.ContainsText() )
         {
          if ( Selection.Length > 0 )
          {
           Input_Delete();
          }
          
          cmdBuffer = cmdBuffer.Insert( CursorPosition, Clipboard.GetText() );
          int newBufferLen = cmdBuffer.Length;
          
          CursorPosition += ( newBufferLen - cmdBuffer_Len ); 
          cmdBuffer_Len = newBufferLen;
         
          Selection.StartIndex = CursorPosition;
         }
        }
    
        /// <summary>
        /// Copies a non-empty selection to the clipboard, then deletes it.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        private void Input_Cut()
        {
         if ( Selection.Length > 0 )
         {
          Clipboard.SetText( cmdBuffer.Substring( Selection.StartIndex, Selection.Length ) );
          Input_Delete();
         }
        }
        
        [MethodImpl( MethodImplOptions.NoInlining )]
        private void MoveCursorRight()
        {
         if ( CursorPosition != cmdBuffer_Len )
         {
          ++CursorPosition;
         }
        }
     
        /// <summary>
        /// Moves right by shift but stops at the end of the line. For example, with the cursor at 2
        /// and length 4, shift 5 lands at 4.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        private void MoveCursorRight( int shift )
        {
         if ( CursorPosition == cmdBuffer_Len )
         {
          return;
         }
      
      if ( ( cmdBuffer_Len - CursorPosition ) >= shift )
        {
         CursorPosition += shift;
        }
        else
        {
         CursorPosition = cmdBuffer_Len;
        }
        }
     
        [MethodImpl( MethodImplOptions.NoInlining )]
        private void MoveCursorLeft()
        {
         if ( CursorPosition != 0 )
         {
          --CursorPosition;
         }
        }
     
        /// <summary>
        /// Moves left by shift but stops at 0. For example, shift 5 from 3 gives 0.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        private void MoveCursorLeft( int shift )
        {
         if ( CursorPosition == 0 )
         {
          return;
         }
         
         if ( ( CursorPosition - shift ) >= 0 )
         {
          CursorPosition -= shift;
         }
         else
         {
          CursorPosition = 0;
         }
        }

        /// <summary>
        /// While false, which is the value the constructor sets, ConsoleWindow_FormClosing hides
        /// the window instead of letting it close.
        /// </summary>
        public bool AcceptClose
        {   
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return acceptClose; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { acceptClose = value; }
        }

        /// <summary>
        /// Set to true by ConsoleWindow_FormClosing once a close passes the AcceptClose check.
        /// </summary>
        public bool _Closed
        {   
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return closed; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { closed = value; }
        }
    }
}
