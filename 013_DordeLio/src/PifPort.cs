/*
 * Sequential-layout pair of a port type and an index for interop. op_Equality and op_Inequality
 * compare both fields, but they are plain methods and not C# operators.
 */
using System;
using System.Runtime.InteropServices;

namespace DordeLio
{
  [StructLayout(LayoutKind.Sequential)]
  public struct PifPort
  {
    public PifPortType type;
    public Int16 index;
    [return: MarshalAs(UnmanagedType.U1)]
    public bool op_Equality(PifPort pp)
    {
      return ((type == pp.type && index == pp.index) ? true : false);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public bool op_Inequality(PifPort pp)
    {
      return ((type == pp.type && index == pp.index) ? false : true);
    }
  }
}
