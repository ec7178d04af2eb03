using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

/// <summary>
/// Wrapper class around the actual Win32 library wmvVideo
/// </summary>

public class wmvVideoCLI
{
    // private member containing the name of the unmanaged dll
    const string strDLL = "wmvVideo.dll";

    /// <summary>
    /// internal initialized flag
    /// </summary>
    bool initialized;

    /// <summary>
    /// internal isRunning flag
    /// </summary>
    bool isRunning;

    UInt32 frameRate;

    int width;

    int height;

    private System.Drawing.Bitmap bmp;

    // import the actual DLL functions
    [DllImport(strDLL, EntryPoint="Init")]
    unsafe static extern int Init( char* path, UInt32 frameRate, int width, int height);

    /// <summary>
    /// bool parameters marshal by default as 4-byte Win32 BOOL values.
    /// </summary>
    [DllImport(strDLL, EntryPoint="AppendImageToWMV")]
    unsafe static extern int AppendImageToWMV( int width, int height, void *bits32, int bitsPerPixel, bool flipX, bool flipY);

    [DllImport(strDLL, EntryPoint="Stop")]
    static extern int stop ( );

    [DllImport(strDLL, EntryPoint="Finalize")]
    static extern int finalize ( );

    [DllImport(strDLL, EntryPoint="WritingEnded")]
    static extern int writingEnded ( );

    /// <summary>
    /// Opens the WMV file for frames of the given size; 0 on success.
    /// </summary>
    unsafe public int Init ( string path, UInt32 frameRate, int width, int height )
    {
        int result;
        fixed ( char* p = path )
        {
            result = Init ( p, frameRate, width, height );
        }
        initialized = result == 0;
        isRunning = initialized;
        if ( initialized )
        {
            this.frameRate = frameRate;
            this.width = width;
            this.height = height;
        }
        return result;
    }

    /// <summary>
    /// the most important function... here we append an image to the WMV file
    /// </summary>
    /// <param name="img">the image to append</param>
    /// <returns></returns>
    unsafe public int AppendImage ( 

        Image img
        )
    {
        int result;

        // Returns a failure code without calling the DLL until the writer is initialized.
        if ( ! initialized ) 
            return unchecked((int)0x80004005);

        // grab the bitmap out of the image param
        bmp = (Bitmap) img;

        // lock all the bits down... so that they don't move during our DLL function invocation
        Rectangle bounds = new Rectangle( 0, 0, bmp.Width, bmp.Height );
        // The cast above throws InvalidCastException when img is not a Bitmap. Scan0 stays valid
        // only until UnlockBits, so the DLL must be finished with the pixels before it returns.
        BitmapData bd = bmp.LockBits ( bounds, System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

        // get an IntPtr that points to the scan0 on the bitmap
        IntPtr ptr = bd.Scan0; 

        // call the appendImage method... ok... so since the return type didn't contain anything we can use to determine
        // if something went wrong we re use the coding style from OpenGL...  set an private flag isRunning to false
        // so that clients can query for the "brokeness" of this component
        // this function parameter flips the image... so that we do 'saner' x86/AMD64/intel style coordinates
        result = AppendImageToWMV( bmp.Width, bmp.Height, ptr.ToPointer(), 32, false, true );
            
        // unlock the memory
        bmp.UnlockBits ( bd );

        // Any non-zero result is treated as a failure. The code is still passed back to the
        // caller.
        if ( result != 0 )
        {
            // hmm... something broke.. so lets keep the all the informations we have and act as if we weren't running
            isRunning = false;
        }

        return result;
    }

    /// <summary>
    /// method to stop recording
    /// </summary>
    /// <returns></returns>
    public int Stop ( )
    {
        // so we stop...
        isRunning = false;

        // isRunning is cleared even if the DLL stop call fails.
        return stop ( );
    }

    // read only properties, so that client programs may read them
    public bool Initialized
    {
        get
        {
            return initialized;
        }
    }

    public bool IsRunning
    {
        get
        {
            return isRunning;
        }
        set
        {
            isRunning = value;
        }
    }

    public int FrameRate
    {
        get
        {
            // frameRate is unsigned, so a value above int.MaxValue would come back negative.
            return (int) frameRate;
        }
    }

    public int Width
    {
        get
        {
            return width;
        }
    }

    public int Height
    {
        get
        {
            return height;
        }
    }

    /// <summary>
    /// pooling is wasteful...
    /// </summary>
    public bool WritingEnded
    {
        get
        {
            // Each read calls into the DLL, and zero means writing has ended.
            if ( writingEnded ( ) == 0 ) 
                return true;
            else
                return false;
        }
    }
}
