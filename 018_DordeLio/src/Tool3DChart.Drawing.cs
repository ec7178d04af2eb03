 using System;
 using System.Drawing;
 using System.Runtime.InteropServices;
 using DordeLio.ConfigConf;
 using DordeLio.Temperature;
 
namespace DordeLio
{
 public partial class Tool3DChart
 {
     private Mode mode = Mode.Layers;
     private PaintOrder paintOrder;
 
     public Tool3DChart(Config conf, Units units, TUnit unit)
     {
         InitializeComponent();
         MouseWheel += new System.Windows.Forms.MouseEventHandler(Tool3DChart_MouseWheel);
         Conf = conf;
         Temperature = new DordeLio.Temperature.Temperature(units, unit, false);
         pen = new Pen(Color.Black);
         brush = new SolidBrush(Color.White);
         StartLoc = new Point(-1, -1);
         cuboid = new Point[8];
         DoubleBuffered = true;
     }
 
     // Direct3D draws the height field as a mesh; without a device the chart falls back to GDI+ walls.
     private void InitD3D9(bool first)
     {
         Init3D(first);
         if (device == null)
         {
             mode = Mode.Walls;
             SetupWalls();
         }
         else
         {
             SetupLayers();
             CalcCurrent();
         }
     }
 
     protected void SetupLayers()
     {
         // One vertex per grid point plus eight more. Example: a 64×48 grid needs 3080 vertices.
         VertexCount = resolution.Width * resolution.Height + 8;
         // Each grid cell is two triangles of three indices. Math.Max keeps the count at zero for
         // an empty resolution instead of letting it go negative. Example: 64×48 gives 63·47·6 =
         // 17766 indices and 5922 primitives.
         IndexCount = Math.Max(resolution.Width - 1, 0) * Math.Max(resolution.Height - 1, 0) * 6;
         MaxPrimitiveCount = IndexCount / 3;
         // The previous buffers are freed before reallocation, so a second setup does not leak
         // them.
         FreeMesh();
         // 16 bytes per vertex and 2 bytes per index. The index buffer gets at least one slot, so
         // it is never a zero-size allocation.
         Module1.pQuad = Marshal.AllocHGlobal(VertexCount * 16);
         Module1.QUAD_INDICES = Marshal.AllocHGlobal(Math.Max(IndexCount, 1) * 2);
     }
 
     private void FreeMesh()
     {
         // Pointers are zeroed after freeing, so repeated calls and a later SetupLayers never free
         // the same block twice.
         if (Module1.pQuad != IntPtr.Zero)
         {
             Marshal.FreeHGlobal(Module1.pQuad);
             Module1.pQuad = IntPtr.Zero;
         }
         if (Module1.QUAD_INDICES != IntPtr.Zero)
         {
             Marshal.FreeHGlobal(Module1.QUAD_INDICES);
             Module1.QUAD_INDICES = IntPtr.Zero;
         }
     }
 
     // Rotates a point of the unit cube (X, Z across the grid, Y the height) by the chart angles and
     // projects it from the viewing distance onto the client area.
     private PointF Project(double x, double y, double z, out double depth)
     {
         double ay = Conf.Chart.AlphaY;
         double ax = Conf.Chart.AlphaX;
         double x1 = x * Math.Cos(ay) - z * Math.Sin(ay);
         double z1 = x * Math.Sin(ay) + z * Math.Cos(ay);
         double y2 = y * Math.Cos(ax) - z1 * Math.Sin(ax);
         double z2 = y * Math.Sin(ax) + z1 * Math.Cos(ax);
         depth = z2 + Conf.Chart.DistZ;
         // Depth is clamped to 0.1 so a point at or behind the eye cannot divide by zero or flip
         // sign. Example: a 400×300 client, DistZ 2 and depth 2 give scale 300·2·0.6/2 = 180.
         double scale = Math.Min(ClientRect.Width, ClientRect.Height) * Conf.Chart.DistZ * 0.6 / Math.Max(depth, 0.1);
         // Screen y grows downward, so the height is subtracted.
         return new PointF((float)(ClientRect.Width / 2 + x1 * scale), (float)(ClientRect.Height / 2 - y2 * scale));
     }
 
     protected void CalcCuboid()
     {
         if (Conf == null)
         {
             return;
         }
         double d;
         double[] depth = new double[4];
         double[,] corners = { { -0.5, 0.5 }, { 0.5, 0.5 }, { 0.5, -0.5 }, { -0.5, -0.5 } };
         for (int k = 0; k < 4; ++k)
         {
             // cuboid[0..3] are the bottom corners (y −0.5) and cuboid[4..7] the top corners in
             // the same order. Only the bottom depths decide the paint order.
             cuboid[k] = Point.Round(Project(corners[k, 0], -0.5, corners[k, 1], out depth[k]));
             cuboid[k + 4] = Point.Round(Project(corners[k, 0], 0.5, corners[k, 1], out d));
         }
         // Walls are painted from the farthest grid corner towards the viewer.
         int far = 0;
         for (int k = 1; k < 4; ++k)
         {
             if (depth[k] > depth[far])
             {
                 far = k;
             }
         }
         switch (far)
         {
             case 0:
                 // With corner 0 farthest, the neighbour edge with the larger depth difference
                 // decides between the two orders.
                 paintOrder = (Math.Abs(depth[0] - depth[3]) > Math.Abs(depth[0] - depth[1])) ? PaintOrder.X0Z0 : PaintOrder.Z0X0;
                 break;
             case 1:
                 paintOrder = PaintOrder.Z0XE;
                 break;
             default:
                 paintOrder = PaintOrder.X0ZE;
                 break;
         }
         // The grid outline is only projected outside layer mode and once the coordinate arrays
         // exist.
         if (mode != Mode.Layers && MinCoord != null && MinCoord.GetLength(0) > resolution.Width)
         {
             for (int i = 0; i < resolution.Width; ++i)
             {
                 for (int j = 0; j < resolution.Height; ++j)
                 {
                     // x runs from −0.5 to 0.5 across the width, and a single column sits at 0.
                     // Example: width 5 gives −0.5, −0.25, 0, 0.25, 0.5.
                     double x = (resolution.Width > 1) ? (double)i / (resolution.Width - 1) - 0.5 : 0d;
                     // z runs the other way, from 0.5 at j = 0 down to −0.5.
                     double z = (resolution.Height > 1) ? 0.5 - (double)j / (resolution.Height - 1) : 0d;
                     MinCoord[i, j] = Project(x, -0.5, z, out d);
                     MaxCoord[i, j] = Project(x, 0.5, z, out d);
                 }
             }
         }
         CalcCurrent();
         Invalidate();
     }
 
     protected void SetView()
     {
         Render();
     }
 
     protected void Render()
     {
         Invalidate();
     }
 
     private void ReleaseResources()
     {
         if (device != null)
         {
             device.Dispose();
             // The device field is nulled so later null checks see it as gone.
             device = null;
         }
         FreeMesh();
         if (pen != null)
         {
             pen.Dispose();
         }
         if (brush != null)
         {
             brush.Dispose();
         }
         if (bmp != null)
         {
             bmp.Dispose();
         }
         if (components != null)
         {
             components.Dispose();
         }
     }
 }
}
