using System;

namespace Gardanor.X3d {
    /// <summary>
    /// A 3d vector as used by the rotation maths of Quaternion; a SmallSFVec3f converts to it.
    /// </summary>
    public class Vector {
        /// <summary>
        /// Indexes 0..2 are x, y, z; any other index throws from the array.
        /// </summary>
        public double this[int i] {
          get { return val[i]; }
          set { val[i] = value; }
        }

        private double[] val = { 0, 0, 0 };

        public Vector() {

        }

        public static implicit operator Vector(SmallSFVec3f v) {
            Vector result = new Vector();
            result.val[0] = v.x;
            result.val[1] = v.y;
            result.val[2] = v.z;
            return result;
        }

        /// <summary>
        /// Scales the vector to length 1 and returns its squared length before that. A zero
        /// vector stays zero.
        /// </summary>
        public double normalize() {
            double sqr = val[0] * val[0] + val[1] * val[1] + val[2] * val[2];
            if (sqr > 0) {
                double len = Math.Sqrt(sqr);
                val[0] /= len;
                val[1] /= len;
                val[2] /= len;
            }
            return sqr;
        }
    }
}
