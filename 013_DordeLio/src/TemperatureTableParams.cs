/*
 * Managed copy of the native TTParams table parameters that keeps T1, T3 and Lambda as double. It
 * can be built from a TTParams pointer, from another instance, from raw integer encodings or from
 * ready doubles. Params writes the values back into a caller-owned TTParams, narrowing the doubles
 * to float.
 */
using System;

namespace DordeLio
{
  public class TemperatureTableParams
  { 
    #region Members
    public double T1;
    public double T3;
    public Int16 E1;
    public Int16 E3;
    public double Lambda;
    public bool Normalize;
    public ushort NormtableIndex;
    public ushort NormtableFactor;
    #endregion

    #region Constructors
    /// <summary>
    /// Reads every field from the caller's struct, so the pointer must be valid. No reference to
    /// the struct is kept.
    /// </summary>
    public unsafe TemperatureTableParams(TTParams* TableParams)
    {
      T1 = TableParams->T1;
      T3 = TableParams->T3;
      E1 = TableParams->E1;
      E3 = TableParams->E3;
      Lambda = TableParams->Lambda;
      Normalize = TableParams->Normalize;
      NormtableIndex = TableParams->NormtableIndex;
      NormtableFactor = TableParams->NormtableFactor;
    }
    public TemperatureTableParams(TemperatureTableParams TableParams)
    {
      T1 = TableParams.T1;
      T3 = TableParams.T3;
      E1 = TableParams.E1;
      E3 = TableParams.E3;
      Lambda = TableParams.Lambda;
      Normalize = TableParams.Normalize;
      NormtableIndex = TableParams.NormtableIndex;
      NormtableFactor = TableParams.NormtableFactor;
    }
    public TemperatureTableParams(ushort t1, ushort t3, Int16 e1, Int16 e3, Int32 lambda, ushort normtableindex, ushort normtablefactor)
    {
      // ushort minus 1000 is done in int, so raw values below 1000 give negatives. For example, t1
      // 1250 gives 25.0 and t3 500 gives -50.0.
      T1 = (t1 - 1000) * 0.1;
      T3 = (t3 - 1000) * 0.1;
      E1 = e1;
      E3 = e3;
      // The raw value is in millionths, so lambda 8000000 gives 8.0.
      Lambda = ((double)lambda) * 0.000001;
      NormtableIndex = normtableindex;
      NormtableFactor = normtablefactor;
      // Neither value constructor takes a Normalize argument, so both start it false.
      Normalize = false;
    }
    public TemperatureTableParams(double t1, double t3, Int16 e1, Int16 e3, double lambda, ushort normtableindex, ushort normtablefactor)
    {
      T1 = t1;
      T3 = t3;
      E1 = e1;
      E3 = e3;
      Lambda = lambda;
      NormtableIndex = normtableindex;
      NormtableFactor = normtablefactor;
      Normalize = false;
    }
    public TemperatureTableParams()
    {
      T3 = 0;
      T1 = 0;
      E3 = 0;
      E1 = 0;
      Lambda = 0;
      NormtableIndex = 0;
      NormtableFactor = 1;
      Normalize = false;
    }
    #endregion

    #region Functions
    /// <summary>
    /// Narrows T1, T3 and Lambda to float, so precision beyond float is lost. It returns the same
    /// pointer so calls can be chained.
    /// </summary>
    public unsafe TTParams* Params(TTParams* p)
    {
      p->T1 = (float)T1;
      p->T3 = (float)T3;
      p->E1 = E1;
      p->E3 = E3;
      p->Lambda = (float)Lambda;
      p->Normalize = Normalize;
      p->NormtableIndex = NormtableIndex;
      p->NormtableFactor = NormtableFactor;
      return p;
    }
    #endregion
  }
}
