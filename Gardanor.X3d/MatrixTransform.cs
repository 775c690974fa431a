namespace Gardanor.X3d {
    /// <summary>
    /// A 4x4 matrix indexed [row, column]; it starts as the identity.
    /// </summary>
    public class MatrixTransform {
        private double[,] val = new double[4, 4];

        public MatrixTransform() {
            for (int i = 0; i < 4; i++)
                val[i, i] = 1;
        }

        public double this[int row, int col] {
          get { return val[row, col]; }
          set { val[row, col] = value; }
        }
    }
}
