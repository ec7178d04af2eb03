// Stands in for the Matrix class of the third-party CSML ("C# Matrix Library", not served by any
// package registry), with what FitPolynom uses: 1-based entries read as complex numbers (.Re),
// the Gram-Schmidt QR decomposition, back substitution, transpose and product. Real values only.
using System;

namespace CompactPlusConnect.CTRatio
{
    public class Matrix
    {
        public struct Complex
        {
            public double Re;
        }

        private readonly double[,] values;

        public Matrix(double[,] values)
        {
            this.values = (double[,])values.Clone();
        }

        /// <summary>
        /// A column vector.
        /// </summary>
        public Matrix(double[] column)
        {
            values = new double[column.Length, 1];
            for (int i = 0; i < column.Length; i++)
                values[i, 0] = column[i];
        }

        public int RowCount => values.GetLength(0);
        public int ColumnCount => values.GetLength(1);

        public Complex this[int row, int column] => new Complex { Re = values[row - 1, column - 1] };

        public Matrix Transpose()
        {
            double[,] t = new double[ColumnCount, RowCount];
            for (int i = 0; i < RowCount; i++)
                for (int j = 0; j < ColumnCount; j++)
                    t[j, i] = values[i, j];
            return new Matrix(t);
        }

        public static Matrix operator *(Matrix a, Matrix b)
        {
            if (a.ColumnCount != b.RowCount)
                throw new ArgumentException("Matrix sizes do not match");
            double[,] p = new double[a.RowCount, b.ColumnCount];
            for (int i = 0; i < a.RowCount; i++)
                for (int j = 0; j < b.ColumnCount; j++)
                    for (int k = 0; k < a.ColumnCount; k++)
                        p[i, j] += a.values[i, k] * b.values[k, j];
            return new Matrix(p);
        }

        /// <summary>
        /// Q (orthonormal columns) and R (upper triangular) with this = Q R.
        /// </summary>
        public Matrix[] QRGramSchmidt()
        {
            int m = RowCount, n = ColumnCount;
            double[,] q = new double[m, n];
            double[,] r = new double[n, n];
            for (int j = 0; j < n; j++)
            {
                double[] v = new double[m];
                for (int i = 0; i < m; i++)
                    v[i] = values[i, j];
                for (int k = 0; k < j; k++)
                {
                    for (int i = 0; i < m; i++)
                        r[k, j] += q[i, k] * values[i, j];
                    for (int i = 0; i < m; i++)
                        v[i] -= r[k, j] * q[i, k];
                }
                double norm = 0;
                for (int i = 0; i < m; i++)
                    norm += v[i] * v[i];
                r[j, j] = Math.Sqrt(norm);
                if (r[j, j] == 0)
                    throw new InvalidOperationException("Columns are linearly dependent");
                for (int i = 0; i < m; i++)
                    q[i, j] = v[i] / r[j, j];
            }
            return new[] { new Matrix(q), new Matrix(r) };
        }

        /// <summary>
        /// Solves a x = b for an upper triangular a by back substitution.
        /// </summary>
        public static Matrix Solve(Matrix a, Matrix b)
        {
            int n = a.ColumnCount;
            double[] x = new double[n];
            for (int i = n - 1; i >= 0; i--)
            {
                double sum = b.values[i, 0];
                for (int k = i + 1; k < n; k++)
                    sum -= a.values[i, k] * x[k];
                x[i] = sum / a.values[i, i];
            }
            return new Matrix(x);
        }
    }
}
