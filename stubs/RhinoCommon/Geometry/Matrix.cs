// Stand-in for Rhino's SDK (RhinoCommon): Rhino.Geometry.Matrix, a dense rows x columns matrix.
using System;

namespace Rhino.Geometry
{
    /// <summary>A dense matrix of doubles, zero when created.</summary>
    [Serializable]
    public class Matrix
    {
        private readonly double[,] m_values;

        public Matrix(int rowCount, int columnCount)
        {
            if (rowCount < 0 || columnCount < 0) throw new ArgumentOutOfRangeException();
            m_values = new double[rowCount, columnCount];
        }

        public int RowCount => m_values.GetLength(0);
        public int ColumnCount => m_values.GetLength(1);
        public bool IsValid => RowCount > 0 && ColumnCount > 0;
        public double this[int row, int column] { get => m_values[row, column]; set => m_values[row, column] = value; }

        public Matrix Duplicate()
        {
            var m = new Matrix(RowCount, ColumnCount);
            Array.Copy(m_values, m.m_values, m_values.Length);
            return m;
        }
        public void Zero() => Array.Clear(m_values, 0, m_values.Length);
        public void Scale(double s) { for (int r = 0; r < RowCount; r++) for (int c = 0; c < ColumnCount; c++) m_values[r, c] *= s; }

        public static Matrix operator *(Matrix a, Matrix b)
        {
            if (a.ColumnCount != b.RowCount) throw new ArgumentException("Matrix sizes do not match.");
            var m = new Matrix(a.RowCount, b.ColumnCount);
            for (int r = 0; r < a.RowCount; r++)
                for (int c = 0; c < b.ColumnCount; c++)
                {
                    double v = 0;
                    for (int k = 0; k < a.ColumnCount; k++) v += a[r, k] * b[k, c];
                    m[r, c] = v;
                }
            return m;
        }
        public static Matrix operator +(Matrix a, Matrix b)
        {
            if (a.RowCount != b.RowCount || a.ColumnCount != b.ColumnCount) throw new ArgumentException("Matrix sizes do not match.");
            var m = new Matrix(a.RowCount, a.ColumnCount);
            for (int r = 0; r < a.RowCount; r++) for (int c = 0; c < a.ColumnCount; c++) m[r, c] = a[r, c] + b[r, c];
            return m;
        }
    }
}
