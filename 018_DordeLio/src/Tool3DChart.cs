 /*
  * Shows a grid of temperature samples as a rotatable 3D chart in a dockable tool window, in one
  * of three modes. In Lines and Walls modes, CalcCurrent turns each sample into a screen point and
  * a palette colour, and the Paint handler draws them with GDI+. In Layers mode,
  * CreateHeightfieldMesh writes a Direct3D vertex and index buffer and Render draws it on the
  * device made by Init3D. Setting TempsData, PaletteData or Resolution starts the recalculation.
  * Mouse drags and the wheel change the angles and distance in Conf.Chart. The Resize handler
  * keeps a 24bpp bitmap and its byte buffer at client size.
  */
 using System;
 using System.Windows.Forms;
 using System.Drawing;
 using System.Drawing.Imaging;
 using DordeLio.ConfigConf;
 using DordeLio.Temperature;
 using WeifenLuo.WinFormsUI.Docking;
 using System.Runtime.InteropServices;
 using System.ComponentModel;
 using Microsoft.DirectX.Direct3D;
 
namespace DordeLio
{
 public partial class Tool3DChart : DockContent
 {
     #region Fields (18) 
 
     protected System.Drawing.Pen pen;
     protected System.Drawing.SolidBrush brush;
     protected Rectangle ClientRect;
     /// <summary>
     /// Four corner points that Paint outlines and labels 0 to 3.
     /// </summary>
     protected Point[] cuboid;
     /// <summary>
     /// Pixel bytes of the client-sized 24bpp bitmap, Height * Stride long; SetPixel writes into
     /// it.
     /// </summary>
     protected byte[] rgbValues;
     /// <summary>
     /// Rotation angles captured at mouse down; a drag adds its pixel offset to these, not to the
     /// live values.
     /// </summary>
     protected double alphaXStart = 0d;
     protected double alphaYStart = 0d;
     /// <summary>
     /// Start of the current drag; (-1, -1) after mouse up means no drag is active.
     /// </summary>
     protected Point StartLoc;
     protected Size resolution;
     /// <summary>
     /// Screen position of each grid point at the minimum and maximum value; Walls mode places a
     /// point between the two by its value fraction.
     /// </summary>
     protected PointF[,] MinCoord;
     protected PointF[,] MaxCoord;
     /// <summary>
     /// Current screen position per grid point; the third dimension is 4 in Layers mode and 1
     /// otherwise.
     /// </summary>
     protected PointF[,,] CurCoord;
     protected float m_Min;
     protected float m_Max;
     protected Color[,] colorData;
     /// <summary>
     /// Palette index chosen for each grid point, kept beside the colour itself.
     /// </summary>
     protected byte[,] colorIndexData;
     protected Bitmap bmp;
     private DordeLio.Temperature.Temperature Temperature;
     /// <summary>
     /// Cached length of paletteData, set by the PaletteData setter and used to scale value
     /// fractions to indices.
     /// </summary>
     protected int PaletteLen;
     protected int VertexCount;
     protected int IndexCount;
     protected int MaxPrimitiveCount;
     protected Microsoft.DirectX.Direct3D.Device device;
     /// <summary>
     /// Holds the chart angles AlphaX and AlphaY and the view distance DistZ that the mouse
     /// handlers change.
     /// </summary>
     private Config Conf;
     /// <summary>
     /// Visibility recorded by HideExt so that ShowExt brings the window back only if it was shown.
     /// </summary>
     private bool MustRestore;
     protected float fAngle = 0f;
     private System.ComponentModel.IContainer components;
     
     #region Enums (2) 
 
     private enum Mode { Lines, Layers, Walls }
     /// <summary>
     /// Cell traversal order in Walls mode; each value picks which index runs in the outer loop and
     /// which one counts down.
     /// </summary>
     private enum PaintOrder { X0Z0, Z0X0, Z0XE, X0ZE }
 
     #endregion Enums
     
     #endregion Fields 
 
     #region Properties (25) 
 
     public Color[] paletteData;
     public ExtColorsSection extColors;
     public short[] tempsData;
     public System.Resources.ResourceManager rm = DordeLio.Resources.LocalizationResource.ResourceManager;
     /// <summary>
     /// The setter compares array references, so editing the current array in place and assigning
     /// it again does not trigger CalcCurrent; a null value fails at value.Length.
     /// </summary>
     public Color[] PaletteData
     {
         get { return paletteData; }
         set 
         { 
             if (value != paletteData)
             {
                 paletteData = value;
                 PaletteLen = value.Length;
                 CalcCurrent();
             }
         }
     }
     
     /// <summary>
     /// Reference comparison as above; a new array rebuilds the cuboid rather than only the
     /// colours.
     /// </summary>
     public short[] TempsData
     {
         get { return tempsData; }
         set
         {
             if (value != tempsData)
             {
                 tempsData = value;
                 CalcCuboid();
             }
         }
     }
     
     /// <summary>
     /// A new size reallocates the per-point arrays for Layers and Walls; Lines keeps its arrays as
     /// they are.
     /// </summary>
     public Size Resolution
     {
         get { return resolution; }
         set
         {
             if (value != resolution)
             {
                 resolution = value;
                 switch (mode)
                 {
                     case Mode.Lines:
                         // Nothing to do
                         break;
                     case Mode.Layers:
                         SetupLayers();
                         break;
                     case Mode.Walls:
                         SetupWalls();
                         break;
                 }
             }
         }
     }
 
     /// <summary>
     /// Only stores the bound; the new range is used the next time CalcCurrent or
     /// CreateHeightfieldMesh runs.
     /// </summary>
     public float Min
     {
         get { return m_Min; }
         set 
         { 
         	if (value != m_Min)
         	{
         		m_Min = value;
         	}
         }
     }
 
     public float Max
     {
         get { return m_Max; }
         set 
         { 
         	if (value != m_Max)
         	{
         		m_Max = value;
         	}
         }
     }
 
     public bool ShowADUs
     {
         set { Temperature.ShowADUs = value; }
     }
     
     /// <summary>
     /// Changing the unit repaints the window.
     /// </summary>
     public DordeLio.Temperature.TUnit Unit
     {
         get { return (Temperature.Unit); }
         set
         {
             if (value != Temperature.Unit)
             {
                 Temperature.Unit = value;
                 this.Invalidate();
             }
         }
     }
     
     #endregion Properties 
 
     #region Methods (34) 
 
     #region Public Methods (8) 
 
     /// <summary>
     /// Does nothing unless first is true, and any existing device is disposed before the new one
     /// is made.
     /// </summary>
     public void Init3D([MarshalAs(UnmanagedType.U1)] bool first)
     {
         if (first)
         {
             try
             {
                 PresentParameters presentParams = new PresentParameters();
                 presentParams.Windowed = true;
                 presentParams.SwapEffect = SwapEffect.Discard;
                 // A 16-bit depth buffer lets the device sort the mesh surfaces by depth.
                 presentParams.EnableAutoDepthStencil = true;
                 presentParams.AutoDepthStencilFormat = DepthFormat.D16;
                 if (device != null)
                 {
                     device.Dispose();
                 }
                 device = new Microsoft.DirectX.Direct3D.Device(0, DeviceType.Hardware, this, CreateFlags.SoftwareVertexProcessing,
                     presentParams);
                 Microsoft.DirectX.Direct3D.Material mtrl = new Microsoft.DirectX.Direct3D.Material();
                 mtrl.Diffuse = Color.White;
                 mtrl.Ambient = Color.White;
                 device.Material = mtrl;
                 // No culling, so triangles show from both sides while the chart rotates; lighting
                 // off means the per-vertex diffuse colour is drawn as stored.
                 device.RenderState.CullMode = Cull.None;
                 device.RenderState.Lighting = false;
                 // Position plus diffuse matches the 16-byte vertex layout that
                 // CreateHeightfieldMesh writes.
                 device.VertexFormat = Microsoft.DirectX.Direct3D.VertexFormats.Diffuse |
                     Microsoft.DirectX.Direct3D.VertexFormats.Position;
                 SetView();
             }
             catch (Microsoft.DirectX.DirectXException)
             {
                 // On failure the user gets a message and the method returns without setting the
                 // view.
                 MessageBox.Show("Could not initialize Direct3D.");
             }
         }
     }
     
     public void Reset()
     {
         this.CalcCuboid();
     }
     
     /// <summary>
     /// HideExt and ShowExt work as a pair, for example around a mode switch of the main window.
     /// </summary>
     public void HideExt()
     {
         MustRestore = this.Visible;
         this.Hide();
     }
     
     public void ShowExt()
     {
         if (MustRestore)
         {
             this.Show();
         }
     }
     
     /// <summary>
     /// Runs only when both arrays are set and the sample count equals Width * Height; otherwise
     /// nothing changes.
     /// </summary>
     protected void CalcCurrent()
     {
         if ((paletteData != null) && (tempsData != null) && (tempsData.Length == resolution.Width * resolution.Height))
         {
             float clCoeff;
             float coeff;
             float delta = m_Max - m_Min;
             switch (mode)
             {
                 case Mode.Lines:
                     // Lines mode puts every point back at its minimum position, drawn in white
                     // with palette index 0.
                     for (int i = 0; i < resolution.Width; ++i)
                     {
                         for (int j = 0; j < resolution.Height; ++j)
                         {
                             CurCoord[i, j, 0].X = MinCoord[i, j].X;
                             CurCoord[i, j, 0].Y = MinCoord[i, j].Y;
                             if (mode == Mode.Layers)
                             {
                                 for (int k = 1; k < 4; ++k)
                                 {
                                     CurCoord[i, j, k].X = MinCoord[i, j].X;
                                     CurCoord[i, j, k].Y = MinCoord[i, j].Y;
                                 }
                             }
                             colorData[i, j] = Color.White;
                             colorIndexData[i, j] = 0;
                         }
                     }
                     Invalidate();
                     break;
                 case Mode.Layers:
                     // Layers mode writes the sample data into the mesh and draws it at once
                     // instead of waiting for Paint.
                     CreateHeightfieldMesh();
                     Render();
                     break;
                 case Mode.Walls:
                     // k2 walks tempsData row by row, so sample k2 is j * Width + i.
                     int k2 = 0;
                     for (int j = 0; j < resolution.Height; ++j)
                     {
                         for (int i = 0; i < resolution.Width; ++i)
                         {
                             // Int16.MinValue marks a missing sample, which is drawn as the
                             // minimum.
                             if (tempsData[k2] != Int16.MinValue)
                             {
                                 // Fraction of the range: with Min 20, Max 40 and a sample of 30,
                                 // coeff is 0.5 and the point lands halfway between MinCoord and
                                 // MaxCoord.
                                 coeff = (tempsData[k2] - m_Min) / delta;
                             }
                             else
                             {
                                 coeff = 0f;
                             }
                             clCoeff = coeff;
                             float deltaX = MaxCoord[i, j].X - MinCoord[i, j].X;
                             float newDeltaX = deltaX * clCoeff;
                             CurCoord[i, j, 0].X = MinCoord[i, j].X + newDeltaX;
                             float deltaY = MaxCoord[i, j].Y - MinCoord[i, j].Y;
                             float newDeltaY = deltaY * clCoeff;
                             CurCoord[i, j, 0].Y = MinCoord[i, j].Y + newDeltaY;
                             // Only the palette index is clamped, while the position above uses
                             // the unclamped fraction. With 256 colours, 0.5 gives index 128, and
                             // a sample of 45 (fraction 1.25) gives 320, clamped to 255.
                             coeff *= PaletteLen;
                             if (coeff < 0)
                             {
                                 coeff = 0;
                             }
                             else if (coeff >= PaletteLen)
                             {
                                 coeff = PaletteLen - 1;
                             }
                             colorData[i, j] = paletteData[(int)coeff];
                             colorIndexData[i, j] = (byte)((int)coeff);
                             ++k2;
                         }
                     }
                     Invalidate();
                     break;
             }
         }
     }
     
     #endregion Public Methods 
     
     #region Protected Methods (16) 
 
     /// <summary>
     /// Each 24bpp pixel takes three bytes at y * Stride + x * 3, stored blue, green, red; with
     /// Stride 12, pixel (2, 1) fills bytes 18 to 20.
     /// </summary>
     protected void SetPixel(int x, int y, int Stride, Color cl)
     {
         int n = y * Stride + x * 3;
         if (n > 0)
         {
             int n2 = n + 2;
             // Writes whose last byte falls outside the buffer are dropped, so points off the
             // bottom of the bitmap are ignored.
             if (n2 < rgbValues.Length)
             {
                 rgbValues[n] = cl.B;
                 rgbValues[n + 1] = cl.G;
                 rgbValues[n2] = cl.R;
             }
         }
     }
     
     /// <summary>
     /// Bresenham-style integer line that steps once per pixel along the longer axis and steps
     /// diagonally whenever the error drops below zero. From (0,0) to (4,2) it sets (0,0), (1,0),
     /// (2,1), (3,1), (4,2), which is longer delta + 1 pixels.
     /// </summary>
     protected void DrawLine(int xstart, int ystart, int xend, int yend, int Stride, Color cl)
     {
         int dx, dy, incx, incy, pdx, pdy, deltaslowdirection, deltafastdirection, err;
         dx = xend - xstart;
         dy = yend - ystart;
         // Step direction per axis is -1, 0 or 1; the deltas are made positive afterwards so that
         // the error arithmetic stays unsigned in sense.
         incx = (dx > 0) ? 1 : ((dx < 0) ? -1 : 0);
         incy = (dy > 0) ? 1 : ((dy < 0) ? -1 : 0);
         if (dx < 0)
         {
             dx = -dx;
         }
         if (dy < 0)
         {
             dy = -dy;
         }
         // pdx and pdy give the straight step along the faster axis, used when no diagonal step is
         // due.
         if (dx > dy)
         {
             pdx = incx;
             pdy = 0;
             deltaslowdirection = dy;
             deltafastdirection = dx;
         }
         else
         {
             pdx = 0;
             pdy = incy;
             deltaslowdirection = dx;
             deltafastdirection = dy;
         }
         int x = xstart;
         int y = ystart;
         
         // Starting the error at half the long delta centres the slow-axis steps along the line.
         err = deltafastdirection / 2;
         SetPixel(xstart, ystart, Stride, cl);
         for (int i = 0; i < deltafastdirection; ++i)
         {
             err -= deltaslowdirection;
             if (err < 0)
             {
                 err += deltafastdirection;
                 x += incx;
                 y += incy;
             }
             else
             {
                 x += pdx;
                 y += pdy;
             }
             SetPixel(x, y, Stride, cl);
         }
     }
     
     /// <summary>
     /// Outlines a closed quad p0, p1, p2, p3 and back to p0; coordinates are truncated to whole
     /// pixels.
     /// </summary>
     protected void DrawQuad(PointF[] p, int Stride, Color cl)
     {
         DrawLine((int)p[0].X, (int)p[0].Y, (int)p[1].X, (int)p[1].Y, Stride, cl);
         DrawLine((int)p[1].X, (int)p[1].Y, (int)p[2].X, (int)p[2].Y, Stride, cl);
         DrawLine((int)p[2].X, (int)p[2].Y, (int)p[3].X, (int)p[3].Y, Stride, cl);
         DrawLine((int)p[3].X, (int)p[3].Y, (int)p[0].X, (int)p[0].Y, Stride, cl);
     }    
 
     /// <summary>
     /// Writes straight into unmanaged memory at Module1.pQuad and Module1.QUAD_INDICES, which must
     /// be large enough for 8 + Width * Height vertices and 6 indices per grid cell.
     /// </summary>
     unsafe protected void CreateHeightfieldMesh()
     {
         float coeff;
         float paletteLen;
         float delta = m_Max - m_Min;
         
         byte* vertices = (byte*)(void*)Module1.pQuad;
         if (vertices != null)
         {
             // Each vertex is 16 bytes: X, Y, Z and the diffuse color; the first 8 form the bounding box
             int n = 8;
             for (int j = 0; j < resolution.Height; ++j)
             {
                 // n2 is the first sample of row j; grid vertices follow the 8 box vertices in the
                 // same row-major order.
                 int n2 = resolution.Width * j;
                 float row = j;
                 int offset = n * 16;
                 for (int i = 0; i < resolution.Width; ++i)
                 {
                     if (tempsData[i + n2] != Int16.MinValue)
                     {
                         coeff = (tempsData[i + n2] - m_Min) / delta;
                     }
                     else
                     {
                         coeff = 0f;
                     }
                     float* vertex = (float*)(vertices + offset);
                     // The grid fills a unit square centred on the origin: with Width 5, column 2
                     // gives x = 2/4 - 0.5 = 0. Rows run from z = 0.5 down to -0.5, and height is
                     // the value fraction shifted to -0.5 to 0.5.
                     vertex[0] = (float)i / (float)(resolution.Width - 1) - 0.5f;
                     vertex[2] = 0.5f - row / (float)(resolution.Height - 1);
                     vertex[1] = coeff - 0.5f;
                     // The palette index is found and clamped the same way as in Walls mode.
                     paletteLen = PaletteLen;
                     coeff *= paletteLen;
                     if (coeff < 0f)
                     {
                         coeff = 0f;
                     }
                     else if (coeff >= paletteLen)
                     {
                         coeff = paletteLen - 1f;
                     }
                     *(int*)(vertex + 3) = paletteData[(int)coeff].ToArgb();
                     ++n;
                     offset += 16;
                 }
             }
             // All eight box vertices start at (-0.5, -0.5, -0.5) in black, 16 bytes apart.
             int n3 = 0;
             do
             {
                 float* corner = (float*)(vertices + n3);
                 corner[1] = -0.5f;
                 corner[2] = -0.5f;
                 corner[0] = -0.5f;
                 *(int*)(corner + 3) = Color.Black.ToArgb();
                 n3 += 16;
             } while (n3 < 128);
             // Indices are in floats, that is vertex * 4 + component. They move v1 and v2 to x =
             // +0.5, v3 and v4 to x = z = +0.5, and v5 and v6 to z = +0.5. The pairs v0-v1, v2-v3,
             // v4-v5 and v6-v7 then trace the four edges of the square at y = -0.5.
             float* box = (float*)vertices;
             box[4] += 1f;
             box[8] += 1f;
             box[12] += 1f;
             box[14] += 1f;
             box[16] += 1f;
             box[18] += 1f;
             box[22] += 1f;
             box[26] += 1f;
             short* indices = (short*)(void*)Module1.QUAD_INDICES;
             for (int k = 0; k < resolution.Height - 1; ++k)
             {
                 for (int j = 0; j < resolution.Width - 1; ++j)
                 {
                     // Each cell gets two triangles, (a, a+1, a+W) and (a+W, a+1, a+W+1). With
                     // Width 4, cell k=1, j=2 starts at index 30 with a = 14, giving 14, 15, 18,
                     // 18, 15, 19.
                     int n4 = ((resolution.Width - 1) * k + j) * 6;
                     int n5 = j + resolution.Width * k + 8;
                     indices[n4] = (short)n5;
                     int n6 = n5 + 1;
                     indices[n4 + 1] = (short)n6;
                     indices[n4 + 2] = (short)(resolution.Width + n5);
                     indices[n4 + 3] = (short)(resolution.Width + n5);
                     indices[n4 + 4] = (short)n6;
                     indices[n4 + 5] = (short)(n5 + resolution.Width + 1);
                 }
             }
         }
     }
 
     /// <summary>
     /// Reallocates every per-point array for the current resolution, so any earlier positions and
     /// colours are lost until CalcCuboid fills them again.
     /// </summary>
     protected void SetupWalls()
     {
         // Interesting: +1 for indexes, even if there are no such vertices
         MinCoord = new PointF[resolution.Width + 1, resolution.Height + 1];
         MaxCoord = new PointF[resolution.Width + 1, resolution.Height + 1];
         // The depth is chosen from the current mode; for Walls it is 1.
         CurCoord = new PointF[resolution.Width, resolution.Height, mode == Mode.Layers ? 4 : 1];
         colorData = new Color[resolution.Width, resolution.Height];
         colorIndexData = new byte[resolution.Width, resolution.Height];
         CalcCuboid();
     }
     
     #endregion Protected Methods 
     
     #region Private Methods (10) 
 
     /// <summary>
     /// The window can float or dock on any side, and because of HideOnClose, closing it hides it
     /// instead of disposing it.
     /// </summary>
     private void InitializeComponent()
     {
         ComponentResourceManager rm = new ComponentResourceManager(typeof(Tool3DChart));
         this.SuspendLayout();
         rm.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)(((((WeifenLuo.WinFormsUI.Docking.DockAreas.Float | WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft)
             | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight)
             | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop)
             | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom)));
         this.HideOnClose = true;
         this.Name = "Tool3DChart";
         this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Tool3DChart_MouseUp);
         this.Paint += new System.Windows.Forms.PaintEventHandler(this.Tool3DChart_Paint);
         this.Shown += new System.EventHandler(this.Tool3DChart_Shown);
         this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Tool3DChart_MouseDown);
         this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Tool3DChart_MouseMove);
         this.Resize += new System.EventHandler(this.Tool3DChart_Resize);
         this.ResumeLayout(false);
     }
     
     /// <summary>
     /// Posted with BeginInvoke from the Resize handler, so the device is rebuilt after resize
     /// handling has finished.
     /// </summary>
     private void InvokeInit(object sender, EventArgs e)
     {
         if (mode == Mode.Layers)
         {
             InitD3D9(true);
         }
     }
     
     /// <summary>
     /// Layers mode is skipped here because Direct3D draws that mode.
     /// </summary>
     private void Tool3DChart_Paint(object sender, PaintEventArgs e)
     {
         if (mode != Mode.Layers)
         {
             try
             {
                 Graphics g = e.Graphics;
                 pen.Color = Color.Black;
                 brush.Color = Color.White;
                 // Clears to white, then labels and outlines the four cuboid corners in black.
                 g.FillRectangle(brush, ClientRect);
                 brush.Color = Color.Black;
                 for (int i = 0; i < 4; ++i)
                 {
                     PointF p = cuboid[i];
                     g.DrawString(i.ToString(), this.Font, brush, (float)p.X, (float)p.Y);
                 }
                 Point[] p1 = cuboid;
                 g.DrawLine(pen, p1[0], p1[1]);
                 Point[] p2 = cuboid;
                 g.DrawLine(pen, p2[1], p2[2]);
                 Point[] p3 = cuboid;
                 g.DrawLine(pen, p3[2], p3[3]);
                 Point[] p4 = cuboid;
                 g.DrawLine(pen, p4[3], p4[0]);
                 switch (mode)
                 {
                     case Mode.Lines:
                         // Each point is joined to its right and lower neighbours in its own
                         // colour; the last row and column appear only as line ends.
                         for (int j = 0; j < resolution.Height - 1; ++j)
                         {
                             for (int i = 0; i < resolution.Width - 1; ++i)
                             {
                                 pen.Color = colorData[i, j];
                                 int i1 = i + 1;
                                 g.DrawLine(pen, CurCoord[i, j, 0].X, CurCoord[i, j, 0].Y, CurCoord[i1, j, 0].X, CurCoord[i1, j, 0].Y);
                                 int j1 = j + 1;
                                 g.DrawLine(pen, CurCoord[i, j, 0].X, CurCoord[i, j, 0].Y, CurCoord[i, j1, 0].X, CurCoord[i, j1, 0].Y);
                             }
                         }
                         break;
                     case Mode.Walls:
                         // Filled cells overlap, and later polygons cover earlier ones, so the
                         // traversal order decides which cells appear in front.
                         switch (paintOrder)
                         {
                             case PaintOrder.X0Z0:
                                 for (int j = 0; j < resolution.Height - 1; ++j)
                                 {
                                     for (int i = 0; i < resolution.Width - 1; ++i)
                                     {
                                         brush.Color = colorData[i, j];
                                         PointF[] p = new PointF[4];
                                         p[0] = CurCoord[i, j, 0];
                                         int j1 = j + 1;
                                         p[1] = CurCoord[i, j1, 0];
                                         int i1 = i + 1;
                                         p[2] = CurCoord[i1, j1, 0];
                                         p[3] = CurCoord[i1, j, 0];
                                         g.FillPolygon(brush, p);
                                     }
                                 }
                                 break;
                             case PaintOrder.Z0X0:
                                 for (int i = 0; i < resolution.Width - 1; ++i)
                                 {
                                     for (int j = 0; j < resolution.Height - 1; ++j)
                                     {
                                         brush.Color = colorData[i, j];
                                         PointF[] p = new PointF[4];
                                         p[0] = CurCoord[i, j, 0];
                                         int j1 = j + 1;
                                         p[1] = CurCoord[i, j1, 0];
                                         int i1 = i + 1;
                                         p[2] = CurCoord[i1, j1, 0];
                                         p[3] = CurCoord[i1, j, 0];
                                         g.FillPolygon(brush, p);
                                     }
                                 }
                                 break;
                             case PaintOrder.Z0XE:
                                 // Counting i down, cell i spans columns i and i-1 and takes the
                                 // colour of column i.
                                 for (int i = resolution.Width - 1; i > 0; --i)
                                 {
                                     for (int j = 0; j < resolution.Height - 1; ++j)
                                     {
                                         brush.Color = colorData[i, j];
                                         PointF[] p = new PointF[4];
                                         p[0] = CurCoord[i, j, 0];
                                         int j1 = j + 1;
                                         p[1] = CurCoord[i, j1, 0];
                                         int i1 = i - 1;
                                         p[2] = CurCoord[i1, j1, 0];
                                         p[3] = CurCoord[i1, j, 0];
                                         g.FillPolygon(brush, p);
                                     }
                                 }
                                 break;
                             case PaintOrder.X0ZE:
                                 // Counting j down, cell j spans rows j and j-1 and takes the
                                 // colour of row j.
                                 for (int j = resolution.Height - 1; j > 0; --j)
                                 {
                                     for (int i = 0; i < resolution.Width - 1; ++i)
                                     {
                                         brush.Color = colorData[i, j];
                                         PointF[] p = new PointF[4];
                                         p[0] = CurCoord[i, j, 0];
                                         int j1 = j - 1;
                                         p[1] = CurCoord[i, j1, 0];
                                         int i1 = i + 1;
                                         p[2] = CurCoord[i1, j1, 0];
                                         p[3] = CurCoord[i1, j, 0];
                                         g.FillPolygon(brush, p);
                                     }
                                 }
                                 break;
                         }
                         break;
                 }
             }
             catch (Exception)
             {}
         }
     }
     
     /// <summary>
     /// Keeps the bitmap and buffer at client size; a zero width or height, as when minimised,
     /// clears both.
     /// </summary>
     private void Tool3DChart_Resize(object sender, EventArgs e)
     {
     	Rectangle rr = this.ClientRectangle;
     	ClientRect = rr;
         if ((ClientRect.Width != 0) && (ClientRect.Height != 0))
         {
         	bmp = new Bitmap(ClientRect.Width, ClientRect.Height, PixelFormat.Format24bppRgb);
             Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
             // The lock is only used to read the stride, since rows are padded to 4 bytes; width 5
             // needs 15 bytes per row, so the stride is 16.
             BitmapData bmpData = bmp.LockBits(rect, ImageLockMode.ReadWrite, bmp.PixelFormat);
             rgbValues = new byte[bmpData.Height * bmpData.Stride];
             bmp.UnlockBits(bmpData);
         }
         else
         {
         	bmp = null;
             rgbValues = null;
         }
         // Layers mode recreates the device only while visible; the other modes recompute the
         // projected cuboid.
         if (mode == Mode.Layers)
         {
             if (Visible)
             {
                 BeginInvoke(new EventHandler(InvokeInit));
             }
         }
         else
         {
             CalcCuboid();
         }
     }
     
     // Mouse handlers
     private void Tool3DChart_MouseDown(object sender, MouseEventArgs e)
     {
     	// Starts a drag from the current angles, so the rotation continues from where the last
     	// drag stopped.
     	Point p = e.Location;
         StartLoc = p;
         alphaXStart = Conf.Chart.AlphaX;
         alphaYStart = Conf.Chart.AlphaY;
     }
 
     private void Tool3DChart_MouseUp(object sender, MouseEventArgs e)
     {
     	// Clears the drag so that later moves without a pressed button change nothing.
     	Point p = new Point(-1, -1);
         StartLoc = p;
     }
 
     private void Tool3DChart_MouseMove(object sender, MouseEventArgs e)
     {
         if ((StartLoc.X >= 0) && (StartLoc.Y >= 0))
         {
         	Point p = e.Location;
             // Each pixel adds 0.01: vertical movement changes AlphaX and horizontal movement
             // changes AlphaY, so a 50-pixel drag down adds 0.5 to AlphaX.
             double newAlphaX = (p.Y - StartLoc.Y) * 0.01 + alphaXStart;
             Conf.Chart.AlphaX = newAlphaX;
             p = e.Location;
             double newAlphaY = (p.X - StartLoc.X) * 0.01 + alphaYStart;
             Conf.Chart.AlphaY = newAlphaY;
             CalcCuboid();
             switch (mode)
             {
                 // Layers mode only needs a new view; the other modes recompute the projection
                 // again.
                 case Mode.Layers:
                     SetView();
                     break;
                 default:
                     CalcCuboid();
                     break;
             }
         }
     }
     
     private void Tool3DChart_MouseWheel(object sender, MouseEventArgs e)
     {
         if (mode == Mode.Layers)
         {
             // One notch (Delta 120) changes DistZ by 0.25, clamped to the range 1 to 10. In
             // Layers mode, scrolling forward lowers the distance and the view is rebuilt at once.
             double distZ = Conf.Chart.DistZ - e.Delta * 0.25 / 120d;
             Conf.Chart.DistZ = (distZ > 1d) ? ((distZ < 10d) ? distZ : 10d) : 1d;
             CalcCuboid();
             SetView();
         }
         else
         {
             // The other modes move the distance the opposite way and store it without recomputing
             // here.
             double distZ = Conf.Chart.DistZ + e.Delta * 0.25 / 120d;
             Conf.Chart.DistZ = (distZ > 1d) ? ((distZ < 10d) ? distZ : 10d) : 1d;
         }
     }
     
     /// <summary>
     /// The device for Layers mode is first created when the window is shown.
     /// </summary>
     private void Tool3DChart_Shown(object sender, EventArgs e)
     {
     	if (mode == Mode.Layers)
     	{
     		InitD3D9(true);
     	}
     }
 
     #endregion Private Methods 
 
     #endregion Methods 
     
     /// <summary>
     /// On an explicit dispose, ReleaseResources runs first, and the finally block makes sure the
     /// base dispose still runs if it throws.
     /// </summary>
     protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
     {
         if (disposing)
         {
             try
             {
                 this.ReleaseResources();
             }
             finally
             {
                 base.Dispose(true);
             }
         }
         else
         {
             base.Dispose(false);
         }
     }
 }
}
