using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace xrServerManager
{
    public partial class CConsole
    {
        private System.ComponentModel.IContainer components;

        [MethodImpl( MethodImplOptions.NoInlining )]
        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF( 6F, 13F );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Black;
            this.ClientSize = new Size( 640, 480 );
            this.ForeColor = Color.Black;
            this.MinimumSize = new Size( 656, 518 );
            this.Name = "CConsole";
            this.Text = "Console";
            this.FormClosing += new FormClosingEventHandler( this.CConsole_FormClosing );
            this.ResizeBegin += new EventHandler( this.CConsole_ResizeBegin );
            this.ResizeEnd += new EventHandler( this.CConsole_ResizeEnd );
            this.KeyDown += new KeyEventHandler( this.CConsole_KeyDown );
            this.KeyPress += new KeyPressEventHandler( this.CConsole_KeyPress );
            this.KeyUp += new KeyEventHandler( this.CConsole_KeyUp );
            this.Resize += new EventHandler( this.CConsole_Resize );
            this.FormClosing += new FormClosingEventHandler( this.ConsoleWindow_FormClosing );
            this.MouseWheel += new MouseEventHandler( this.Window_MouseWheel );
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        public class CLogStorage
     {
      FileStream fs;
      StreamReader fs_r;
      StreamWriter fs_w;
      
      string LogFilePath;
      
      SortedList<int, List<LogLine>> LogBuffer;
      int TotalChunksCount;
      int FirstBufferedChunk;
      int LastBufferedChunk;
      
      List<LogChunkInfo> LogIndexer;

         [ MethodImpl( MethodImplOptions.NoInlining ) ]
         public CLogStorage( string filename )
         {
          LogFilePath = filename;
       fs = new FileStream( LogFilePath, FileMode.Create );
                fs_r = new StreamReader( fs, System.Text.Encoding.Default );
                fs_w = new StreamWriter( fs, System.Text.Encoding.Default );
                fs_w.AutoFlush = true;
                
                LogBuffer = new SortedList<int, List<LogLine>>( 256 );
                LogBuffer.Add( 0, new List<LogLine>( CHUNK_MAX_LINES ) );
                
                LogIndexer = new List<LogChunkInfo>( 1024 );
                LogIndexer.Add( new LogChunkInfo() );
                
                TotalChunksCount = 1;
                FirstBufferedChunk = 0;
                LastBufferedChunk = 0;
         }
    
         [ MethodImpl( MethodImplOptions.NoInlining ) ]
         public void Close()
         {
      fs.Close();  
      fs = null;
      fs_r = null;
      fs_w = null;
         }
    
         [ MethodImpl( MethodImplOptions.NoInlining ) ]
      public void WriteLine( string line, uint color )
      {
       if ( LastBufferedChunk == TotalChunksCount - 1 )
       {
                 if ( LogIndexer[ LastBufferedChunk ].LinesCount < CHUNK_MAX_LINES )
          {
           {
            LogBuffer[ LastBufferedChunk ].Add( new LogLine( line, color ) );
            ++LogIndexer[ LastBufferedChunk ].LinesCount;
                   
                   fs_w.BaseStream.Seek( 0, SeekOrigin.End );
                   LogIndexer[ LastBufferedChunk ].LastLine = fs_w.BaseStream.Position;
                   
                   fs_w.WriteLine( line );
           }
          }
       else
       {
        {
         ++TotalChunksCount;
         
         if ( ( LastBufferedChunk - FirstBufferedChunk ) > 3 )
         {
          LogBuffer.Remove( FirstBufferedChunk );
          ++FirstBufferedChunk;
         }

         ++LastBufferedChunk;

         LogBuffer.Add( LastBufferedChunk, new List<LogLine>( CHUNK_MAX_LINES ) );
         LogBuffer[ LastBufferedChunk ].Add( new LogLine( line, color ) );


                   fs_w.BaseStream.Seek( 0, SeekOrigin.End );

                   LogIndexer.Add( new LogChunkInfo 
                              { 
                               FirstLine = fs_w.BaseStream.Position,
                               LastLine = fs_w.BaseStream.Position,
                               LinesCount = 1
                              } );

                   fs_w.WriteLine( line );
        }
       }
      }
      else
      {
                if ( LogIndexer[ TotalChunksCount - 1 ].LinesCount < CHUNK_MAX_LINES )
          {
           {
            ++LogIndexer[ TotalChunksCount - 1 ].LinesCount;
                   
                   fs_w.BaseStream.Seek( 0, SeekOrigin.End );
                   LogIndexer[ TotalChunksCount - 1 ].LastLine = fs_w.BaseStream.Position;
                   
                   fs_w.WriteLine( line );
           }
          }
       else
       {
        {
         ++TotalChunksCount;

                   fs_w.BaseStream.Seek( 0, SeekOrigin.End );

                   LogIndexer.Add( new LogChunkInfo 
                              { 
                               FirstLine = fs_w.BaseStream.Position,
                               LastLine = fs_w.BaseStream.Position,
                               LinesCount = 1
                              } );

                   fs_w.WriteLine( line );
        }
       }
      }
      }

         public LogLine this[ int globalIndex ]
      {
       [MethodImpl(MethodImplOptions.NoInlining)]
       get
       {
        int chunkIndex = globalIndex / CHUNK_MAX_LINES;
        int lineLocalIndex = 0;
        
        if ( globalIndex < CHUNK_MAX_LINES )
        {
         lineLocalIndex = globalIndex;
        }
        else
        {
         lineLocalIndex = globalIndex % CHUNK_MAX_LINES;
        }

        if ( lineLocalIndex == CHUNK_MAX_LINES )
        {
         lineLocalIndex = 0;
        }
        
        return GetLogLine( chunkIndex, lineLocalIndex );
       }
      }
      
         [ MethodImpl( MethodImplOptions.NoInlining ) ]
      private void LoadNextChunk( int prevIndex )
      {
                fs_r.DiscardBufferedData();
                fs_r.BaseStream.Seek( LogIndexer[ prevIndex + 1 ].FirstLine, SeekOrigin.Begin );
                
       List<LogLine> strings = new List<LogLine>( CHUNK_MAX_LINES );
       
       
                if ( fs_r.EndOfStream )
                {
                 MessageBox.Show( "Log file is empty", "Result of LoadNextChunk()" );
                 return;
                }
       string currentLine = "";

    int i = 0;

       while ( !fs_r.EndOfStream )
       {
        // save current stream position as chunks last line
              LogIndexer[ prevIndex + 1 ].LastLine = fs_r.BaseStream.Position;
              
              currentLine = fs_r.ReadLine();
              strings.Add( new LogLine( currentLine, CConsole.GetLineColor( ref currentLine ) ) );
        
              ++i;
           
              if ( i == CHUNK_MAX_LINES )
           {
            break;
           }
       }

    LogIndexer[ prevIndex + 1 ].LinesCount = i;
                
       LogBuffer.Add( prevIndex + 1, strings );
      }
      
         [ MethodImpl( MethodImplOptions.NoInlining ) ]
      private void LoadPrevChunk( int nextIndex )
      {
       if ( nextIndex == 0 )
       {
        MessageBox.Show( "There's no chunks before this one, chunk index is zero", "Result of LoadPrevChunk()" );
        return;
       }
       
                fs_r.DiscardBufferedData();
                fs_r.BaseStream.Seek( LogIndexer[ nextIndex - 1 ].FirstLine, SeekOrigin.Begin );

       List<LogLine> strings = new List<LogLine>( CHUNK_MAX_LINES );
       
       string currentLine = "";

    int i = 0;

       while ( !fs_r.EndOfStream )
       {
        
              currentLine = fs_r.ReadLine();
              strings.Add( new LogLine( currentLine, CConsole.GetLineColor( ref currentLine ) ) );
        
              ++i;
           
              if ( i == CHUNK_MAX_LINES )
           {
            break;
           }
       }
       
       LogBuffer.Add( nextIndex - 1, strings );
      }
      
      [ MethodImpl( MethodImplOptions.NoInlining ) ]
      private LogLine GetLogLine( int iChunk, int iLocal )
      {
       if ( iChunk >= TotalChunksCount )
       {
        MessageBox.Show( "Oo", "ppp" );
        return new LogLine( "ASDASDAs", ConsoleBrushes.iDefault );
       }
       
       if ( iChunk == LastBufferedChunk )
       {
        if ( iChunk < TotalChunksCount - 1 )           // Current chunk is last, an there's some unread chunk exists.
        {
         if ( ( LastBufferedChunk - FirstBufferedChunk ) > 3 ) // unload oldest chunk if more than 3 chunks are loaded
         {
                    UnloadBufferedChunk( FirstBufferedChunk );
                    ++FirstBufferedChunk; // increment first buffered chunk
         }
         
         LoadNextChunk( LastBufferedChunk );
         ++LastBufferedChunk;
        }
        else // in other case just unload older chunk
        {
         if ( ( LastBufferedChunk - FirstBufferedChunk ) > 3 )
         {
                    UnloadBufferedChunk( FirstBufferedChunk );
                    ++FirstBufferedChunk;
         }
        }
       }
       else if ( iChunk == FirstBufferedChunk )
       {
        if ( iChunk > 0 )    // Current chunk is first, an there's some unread chunk exists.
        {
         if ( ( LastBufferedChunk - FirstBufferedChunk ) > 3 )
         {
          UnloadBufferedChunk( LastBufferedChunk );
                    --LastBufferedChunk;
         }
         
         LoadPrevChunk( FirstBufferedChunk );
                --FirstBufferedChunk;
        }
        else
        {
         if ( ( LastBufferedChunk - FirstBufferedChunk ) > 3 )
         {
          UnloadBufferedChunk( LastBufferedChunk );
                    --LastBufferedChunk;
         }
        }
       }
       
       return LogBuffer[ iChunk ][ iLocal ];
      }
      
      [MethodImpl( MethodImplOptions.NoInlining )]
      private void UnloadBufferedChunk( int iChunk )
      {
       LogBuffer[ iChunk ].Clear();
       LogBuffer[ iChunk ].Capacity = 1;
       LogBuffer[ iChunk ] = null;
       LogBuffer.Remove( iChunk );
      }
      
      [MethodImpl( MethodImplOptions.NoInlining )]
      public void ClearLogFile()
      {
       FirstBufferedChunk = 0;
          LastBufferedChunk = 0;
          TotalChunksCount = 1;
          fs_r.DiscardBufferedData();
          fs_r.BaseStream.Seek( 0, SeekOrigin.Begin );
          LogIndexer.Clear();
          LogIndexer.Add( new LogChunkInfo() );
          fs.SetLength( 0 );
          LogBuffer.Clear();
          LogBuffer.Add( 0, new List<LogLine>( CHUNK_MAX_LINES ) );
      }

      private class LogChunkInfo
      {
       public long FirstLine;
       public long LastLine;
       public int LinesCount;
      }
        }
    }
}
