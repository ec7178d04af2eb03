// Stands in for Managed DirectX 9 (Microsoft.DirectX, Microsoft.DirectX.Direct3D), used by 018's Tool3DChart.
// There is no Direct3D here (Mono, no Windows graphics driver): creating a Device fails with a DirectXException,
// as it does on a machine without a Direct3D adapter, and the caller falls back to its own GDI+ drawing.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.DirectX
{
    public class DirectXException : Exception
    {
        public DirectXException(string message) : base(message) { }
    }
}

namespace Microsoft.DirectX.Direct3D
{
    public enum DeviceType { Hardware = 1, Reference = 2, Software = 3 }
    [Flags]
    public enum CreateFlags { SoftwareVertexProcessing = 0x20, HardwareVertexProcessing = 0x40 }
    public enum SwapEffect { Discard = 1, Flip = 2, Copy = 3 }
    public enum DepthFormat { Unknown = 0, D16 = 80 }
    public enum Cull { None = 1, Clockwise = 2, CounterClockwise = 3 }
    [Flags]
    public enum VertexFormats { None = 0, Position = 0x002, Diffuse = 0x040 }

    public class PresentParameters
    {
        public bool Windowed;
        public SwapEffect SwapEffect;
        public bool EnableAutoDepthStencil;
        public DepthFormat AutoDepthStencilFormat;
    }

    public struct Material
    {
        public Color Diffuse;
        public Color Ambient;
    }

    public class RenderStates
    {
        public Cull CullMode;
        public bool Lighting;
    }

    public class Device : IDisposable
    {
        public Material Material;
        public RenderStates RenderState = new RenderStates();
        public VertexFormats VertexFormat;

        public Device(int adapter, DeviceType deviceType, Control renderWindow, CreateFlags behaviorFlags,
            params PresentParameters[] presentationParameters)
        {
            throw new DirectXException("No Direct3D adapter is available.");
        }

        public void Dispose()
        {
        }
    }
}
